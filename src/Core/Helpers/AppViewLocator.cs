/*
 * Resolves each page view model to its view for ReactiveUI. Every call creates a new view instance
 * and sets the view model as its DataContext.
 */
using System;
using ReactiveUI;
using Gml.Launcher.ViewModels.Pages;
using Gml.Launcher.Views.Pages;
using Splat;

namespace Gml.Launcher.Core.Helpers;

public class AppViewLocator : IViewLocator
{
    public IViewFor? ResolveView<T>(T? viewModel, string? contract = default)
    {
        // The view is chosen by the view model's runtime type. Any other type, including null,
        // throws ArgumentOutOfRangeException, and contract is ignored.
        return viewModel switch
        {
            ModsPageViewModel modsPageViewModel => new ModsPageView() { DataContext = modsPageViewModel },
            OverviewPageViewModel overviewPageViewModel => new OverviewPageView() { DataContext = overviewPageViewModel },
            ProfilePageViewModel profilePageViewModel => new ProfilePageView() { DataContext = profilePageViewModel },
            SettingsPageViewModel settingsPageViewModel => new SettingsPageView()
                { DataContext = settingsPageViewModel },
            LoginPageViewModel loginPageViewModel => new LoginPageView() { DataContext = loginPageViewModel },
            _ => throw new ArgumentOutOfRangeException(nameof(viewModel))
        };
    }
}
