using Avalonia.Markup.Xaml;
using Avalonia.ReactiveUI;
using Gml.Launcher.ViewModels.Pages;

namespace Gml.Launcher.Views.Pages;

public partial class LoginPageView : ReactiveUserControl<LoginPageViewModel>
{
    public LoginPageView() => AvaloniaXamlLoader.Load(this);
}
