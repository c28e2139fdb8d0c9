namespace Gml.Launcher.Tests;

public class LoginTests
{
    [AvaloniaFact]
    public async Task Good_sign_in_opens_the_overview_and_logout_returns_to_an_empty_sign_in()
    {
        TestApp.Backend(request => request.RequestUri!.AbsolutePath == "/api/v1/auth/signin"
            ? TestApp.Json(HttpStatusCode.OK, """{ "name": "Steve", "uuid": "u1", "accessToken": "t1" }""")
            : throw new HttpRequestException());
        var main = new MainWindowViewModel();
        var page = Assert.IsType<LoginPageViewModel>(main.Router.GetCurrentViewModel());
        page.Login = "steve";
        page.Password = "secret";

        await page.SignInCommand.Execute();
        var overview = Assert.IsType<OverviewPageViewModel>(main.Router.GetCurrentViewModel());
        Assert.Equal(("Steve", "u1", "t1"), (overview.User.Name, overview.User.Uuid, overview.User.AccessToken));

        await overview.LogoutCommand.Execute();
        var login = Assert.IsType<LoginPageViewModel>(Assert.Single(main.Router.NavigationStack));
        Assert.Equal("", login.Login);
    }

    [AvaloniaFact]
    public async Task Failed_sign_in_shows_a_notification_and_stays()
    {
        var calls = 0;
        HttpResponseMessage? answer = null;
        TestApp.Backend(_ => ++calls > 0 && answer is not null ? answer : throw new HttpRequestException());
        var main = new MainWindowViewModel();
        var page = (LoginPageViewModel)main.Router.GetCurrentViewModel()!;

        async Task<string> SignIn(string login)
        {
            page.Login = login;
            page.Password = "secret";
            await page.SignInCommand.Execute();
            Assert.Same(page, main.Router.GetCurrentViewModel());
            return main.Manager.Messages.Last().Message;
        }

        Assert.Equal(Resources.EmptyCredentials, await SignIn(" "));
        Assert.Equal(0, calls);
        Assert.Equal(Resources.BackendUnavailable, await SignIn("steve"));
        answer = TestApp.Json(HttpStatusCode.Unauthorized, """{ "message": "Неверный пароль" }""");
        Assert.Equal("Неверный пароль", await SignIn("steve"));
    }
}
