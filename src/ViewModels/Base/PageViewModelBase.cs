using System.Diagnostics;
using System.Windows.Input;
using ReactiveUI;

namespace Gml.Launcher.ViewModels.Base;

public abstract class PageViewModelBase : ViewModelBase, IRoutableViewModel
{
    protected PageViewModelBase(MainWindowViewModel screen)
    {
        Screen = screen;
        OpenLinkCommand = ReactiveCommand.Create<string>(url =>
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true }));
    }

    protected MainWindowViewModel Screen { get; }
    public IScreen HostScreen => Screen;
    public string UrlPathSegment => GetType().Name;
    public ICommand GoBackCommand => Screen.Router.NavigateBack;
    public ICommand OpenLinkCommand { get; }
}
