using System;
using System.Net.Http;
using System.Reactive;
using System.Threading.Tasks;
using Gml.Launcher.Assets.Resources;
using Gml.Launcher.Core.Exceptions;
using Gml.Launcher.Core.Services;
using Gml.Launcher.ViewModels.Base;
using ReactiveUI;

namespace Gml.Launcher.ViewModels.Pages;

public class LoginPageViewModel : PageViewModelBase
{
    private readonly BackendService _backend = GetService<BackendService>();

    public LoginPageViewModel(MainWindowViewModel screen) : base(screen)
    {
        SignInCommand = ReactiveCommand.CreateFromTask(SignIn);
    }

    public string Login { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public ReactiveCommand<Unit, Unit> SignInCommand { get; }

    private async Task SignIn()
    {
        if (string.IsNullOrWhiteSpace(Login) || string.IsNullOrEmpty(Password))
        {
            Screen.Manager.Queue(Resources.Error, Resources.EmptyCredentials);
            return;
        }

        try
        {
            var user = await _backend.SignIn(Login, Password);
            Screen.Router.Navigate.Execute(new OverviewPageViewModel(Screen, user)).Subscribe();
        }
        catch (MinecraftException exception)
        {
            Screen.Manager.Queue(Resources.Error, exception.Message);
        }
        catch (HttpRequestException)
        {
            Screen.Manager.Queue(Resources.Error, Resources.BackendUnavailable);
        }
    }
}
