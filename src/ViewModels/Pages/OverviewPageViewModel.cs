using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reactive;
using System.Threading.Tasks;
using Gml.Launcher.Assets.Resources;
using Gml.Launcher.Core.Exceptions;
using Gml.Launcher.Core.Services;
using Gml.Launcher.Models;
using Gml.Launcher.ViewModels.Base;
using ReactiveUI;

namespace Gml.Launcher.ViewModels.Pages;

public class OverviewPageViewModel : PageViewModelBase
{
    private readonly SettingsService _settings = GetService<SettingsService>();

    public OverviewPageViewModel(MainWindowViewModel screen, User user) : base(screen)
    {
        User = user;
        PlayCommand = ReactiveCommand.CreateFromTask(Play);
        ProfileCommand = ReactiveCommand.Create(() => Open(new ProfilePageViewModel(screen, user)));
        ModsCommand = ReactiveCommand.Create(() => Open(new ModsPageViewModel(screen)));
        SettingsCommand = ReactiveCommand.Create(() => Open(new SettingsPageViewModel(screen)));
        LogoutCommand = ReactiveCommand.Create(() =>
        {
            screen.Router.NavigateAndReset.Execute(new LoginPageViewModel(screen)).Subscribe();
        });
    }

    public User User { get; }
    public ReactiveCommand<Unit, Unit> PlayCommand { get; }
    public ReactiveCommand<Unit, Unit> ProfileCommand { get; }
    public ReactiveCommand<Unit, Unit> ModsCommand { get; }
    public ReactiveCommand<Unit, Unit> SettingsCommand { get; }
    public ReactiveCommand<Unit, Unit> LogoutCommand { get; }

    private void Open(PageViewModelBase page) => Screen.Router.Navigate.Execute(page).Subscribe();

    private async Task Play()
    {
        try
        {
            using var game = StartGame();
            Screen.GameLaunched.OnNext(true);
            await game.WaitForExitAsync();
            Screen.GameLaunched.OnNext(false);
        }
        catch (MinecraftException exception)
        {
            Screen.Manager.Queue(Resources.Error, exception.Message);
        }
    }

    private Process StartGame()
    {
        var path = _settings.GamePath;
        var info = new ProcessStartInfo(path) { WorkingDirectory = Path.GetDirectoryName(path) };
        foreach (var argument in new[]
                 {
                     $"-Xmx{_settings.RamSize}M", "--username", User.Name, "--uuid", User.Uuid,
                     "--accessToken", User.AccessToken
                 })
            info.ArgumentList.Add(argument);

        try
        {
            return Process.Start(info)!;
        }
        catch (Win32Exception exception)
        {
            throw new MinecraftException($"{Resources.GameNotStarted}: {exception.Message}");
        }
    }
}
