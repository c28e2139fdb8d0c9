using Gml.Launcher.Core.Services;
using Gml.Launcher.ViewModels.Base;

namespace Gml.Launcher.ViewModels.Pages;

public class SettingsPageViewModel(MainWindowViewModel screen) : PageViewModelBase(screen)
{
    private readonly SettingsService _settings = GetService<SettingsService>();

    public int RamSize
    {
        get => _settings.RamSize;
        set
        {
            _settings.RamSize = value;
            _settings.Save();
        }
    }
}
