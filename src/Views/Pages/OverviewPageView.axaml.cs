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
        var path = this.TryFindResource("ThemeLogoPath", out var value) ? (string)value! : ThemeService.DefaultLogoPath;
        Logo.Source = ImageLoader.Load(path);
    }
}
