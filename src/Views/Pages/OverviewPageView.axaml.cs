using Avalonia;
using Avalonia.Controls;
using Avalonia.ReactiveUI;
using Gml.Launcher.Core.Helpers;
using Gml.Launcher.Core.Services;
using Gml.Launcher.ViewModels.Pages;

namespace Gml.Launcher.Views.Pages;

public partial class OverviewPageView : ReactiveUserControl<OverviewPageViewModel>
{
    public OverviewPageView()
    {
        InitializeComponent();
        // ThemeLogoPath is a file path or the built-in /Assets path, an .svg or a picture.
        var path = Application.Current?.FindResource("ThemeLogoPath") as string ?? ThemeService.DefaultLogoPath;
        Logo.Source = ImageLoader.Load(path);
    }
}
