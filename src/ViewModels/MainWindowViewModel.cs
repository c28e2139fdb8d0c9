using System;
using System.Reactive.Subjects;
using GamerVII.Notification.Avalonia;
using Gml.Launcher.ViewModels.Base;
using Gml.Launcher.ViewModels.Pages;
using ReactiveUI;

namespace Gml.Launcher.ViewModels;

public class MainWindowViewModel : ViewModelBase, IScreen
{
    public MainWindowViewModel()
    {
        Router.Navigate.Execute(new LoginPageViewModel(this)).Subscribe();
    }

    public RoutingState Router { get; } = new();
    public NotificationMessageManager Manager { get; } = new();
    public Subject<bool> GameLaunched { get; } = new();
    public Subject<bool> OnClosed { get; } = new();
}
