/*
 * Checks the launcher shell: the main window hiding while the game runs, the view chosen for each
 * page model, and the error raised when a service is missing from the Splat locator. These tests
 * change shared state, namely a shown window and the backend and locator registrations. The last
 * test puts the removed SettingsService back in a finally block.
 */
using Avalonia.Controls;
using Gml.Launcher.Core.Exceptions;
using Gml.Launcher.Core.Helpers;
using Gml.Launcher.Views;
using Gml.Launcher.Views.Pages;
using Splat;

namespace Gml.Launcher.Tests;

public class ShellTests
{
    [AvaloniaFact]
    public void Window_hides_while_the_game_runs_and_pushes_OnClosed()
    {
        var main = new MainWindowViewModel();
        var closed = new List<bool>();
        main.OnClosed.Subscribe(closed.Add);
        var window = new MainWindow { DataContext = main };
        window.Show();

        // GameLaunched true hides the window and false shows it again.
        main.GameLaunched.OnNext(true);
        Assert.False(window.IsVisible);
        main.GameLaunched.OnNext(false);
        Assert.True(window.IsVisible);

        // Closing the window pushes false into OnClosed, which the list collects.
        window.Close();
        Assert.Contains(false, closed);
    }

    [AvaloniaFact]
    public void Locators_give_each_view_model_its_view()
    {
        // Every backend request fails here, so the page view models are built without any server
        // data.
        TestApp.Backend(_ => throw new HttpRequestException());
        var main = new MainWindowViewModel();
        var user = new User { Name = "Steve" };
        var pages = new (object Model, Type View)[]
        {
            (new LoginPageViewModel(main), typeof(LoginPageView)),
            (new OverviewPageViewModel(main, user), typeof(OverviewPageView)),
            (new ProfilePageViewModel(main, user), typeof(ProfilePageView)),
            (new ModsPageViewModel(main), typeof(ModsPageView)),
            (new SettingsPageViewModel(main), typeof(SettingsPageView))
        };
        var locator = new AppViewLocator();
        foreach (var (model, view) in pages)
        {
            var resolved = locator.ResolveView(model);
            Assert.IsType(view, resolved);
            // Each resolved view must carry the same model instance as its DataContext.
            Assert.Same(model, ((Control)resolved).DataContext);
        }
        // MainWindowViewModel has no page view, so AppViewLocator throws instead of returning one.
        Assert.Throws<ArgumentOutOfRangeException>(() => locator.ResolveView(main));

        var viewLocator = new Core.Helpers.ViewLocator();
        Assert.True(viewLocator.Match(pages[0].Model));
        Assert.IsType<LoginPageView>(viewLocator.Build(pages[0].Model));
        // For a model it can't resolve, Build returns a TextBlock naming the view type it looked
        // for rather than throwing.
        Assert.Equal("Not Found: Gml.Launcher.Views.MainWindowView", ((TextBlock)viewLocator.Build(main)).Text);
    }

    [AvaloniaFact]
    public void Unregistered_service_throws_naming_its_type()
    {
        var settings = TestApp.Settings;
        Locator.CurrentMutable.UnregisterAll<SettingsService>();
        try
        {
            var exception = Assert.Throws<ServiceNotFoundException>(() => new SettingsPageViewModel(new MainWindowViewModel()));
            Assert.Equal(typeof(SettingsService), exception.NotFoundedService);
        }
        finally
        {
            // Registering the saved instance again keeps SettingsService available to later tests
            // even when an assert above fails.
            Locator.CurrentMutable.RegisterConstant(settings);
        }
    }
}
