/*
 * Profile page view that builds its controls from XAML and registers an empty ReactiveUI
 * activation block.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.ReactiveUI;
using Gml.Launcher.Core.Converters;
using Gml.Launcher.ViewModels.Pages;
using ReactiveUI;

namespace Gml.Launcher.Views.Pages;

public partial class ProfilePageView : ReactiveUserControl<ProfilePageViewModel>
{
    
    public ProfilePageView()
    {
        this.WhenActivated(disposables => { });
        // Builds this control's child elements from its paired XAML markup.
        AvaloniaXamlLoader.Load(this);
    }
}
