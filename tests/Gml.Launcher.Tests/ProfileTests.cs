/*
 * Drives the profile page through a stubbed backend and checks how a cabinet reply becomes
 * per-server rows, totals and the loaded, empty and error flags. OpenProfile registers the stub,
 * opens the page through the overview page's ProfileCommand, activates it and waits until
 * IsStatsLoading clears. Each assert therefore sees the finished state.
 */
namespace Gml.Launcher.Tests;

public class ProfileTests
{
    private static async Task<ProfilePageViewModel> OpenProfile(HttpStatusCode code, string cabinet)
    {
        // Only a request with the user's token t1 gets the cabinet reply and any other gets 401,
        // so a passing test also shows that the token is sent.
        TestApp.Backend(request => request.Headers.Authorization?.ToString() == "Bearer t1"
            ? TestApp.Json(code, cabinet)
            : TestApp.Json(HttpStatusCode.Unauthorized, "{}"));
        var main = new MainWindowViewModel();
        await new OverviewPageViewModel(main, new User { Name = "Steve", AccessToken = "t1" }).ProfileCommand.Execute();
        var profile = Assert.IsType<ProfilePageViewModel>(main.Router.GetCurrentViewModel());
        profile.Activator.Activate();
        await TestApp.Until(() => !profile.IsStatsLoading);
        return profile;
    }

    [AvaloniaFact]
    public async Task Cabinet_gives_a_row_per_server_and_the_totals()
    {
        var profile = await OpenProfile(HttpStatusCode.OK, """
            { "cabinetUrl": "https://portal.example/cabinet", "balance": 150, "servers": [
              { "serverName": "Survival", "donateGroups": [ "VIP", "Builder" ], "playtime": 125 },
              { "serverName": "SkyBlock", "donateGroups": [], "playtime": 40 } ] }
            """);

        Assert.Equal("http://localhost/api/v1/skins/Steve", profile.SkinUrl);
        Assert.Equal("https://portal.example/cabinet", profile.CabinetUrl);
        // Playtime 125 shows as 2 ч 5 мин and 40 as 0 ч 40 мин, and an empty donateGroups list
        // shows as a dash.
        Assert.Equal([
            new ProfileServerStatItem("Survival", "VIP, Builder", "2 ч 5 мин"),
            new ProfileServerStatItem("SkyBlock", "—", "0 ч 40 мин")
        ], profile.ServerStats);
        // The total is 125 + 40 = 165, shown as 2 ч 45 мин.
        Assert.Equal([
            new ProfileInfoItem(Resources.TotalPlayed, "2 ч 45 мин"),
            new ProfileInfoItem(Resources.Balance, "150")
        ], profile.ProfileInfoItems);
        Assert.True(profile.HasStats);
        Assert.False(profile.IsStatsEmpty);
    }

    [AvaloniaFact]
    public async Task Cabinet_without_servers_is_empty_and_a_failing_one_is_an_error()
    {
        var empty = await OpenProfile(HttpStatusCode.OK, """{ "servers": [] }""");
        Assert.True(empty.IsStatsEmpty);
        Assert.False(empty.HasStats);
        // An empty server list still gives exactly one info row.
        Assert.Single(empty.ProfileInfoItems);

        // A 500 reply must end loading, put a message in StatsError and not count as an empty
        // cabinet.
        var failing = await OpenProfile(HttpStatusCode.InternalServerError, "{}");
        Assert.False(failing.IsStatsLoading);
        Assert.False(string.IsNullOrEmpty(failing.StatsError));
        Assert.False(failing.IsStatsEmpty);
    }
}
