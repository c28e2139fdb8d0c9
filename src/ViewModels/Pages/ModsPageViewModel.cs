using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gml.Launcher.Core.Services;
using Gml.Launcher.ViewModels.Base;

namespace Gml.Launcher.ViewModels.Pages;

public class ModsPageViewModel : PageViewModelBase
{
    public ModsPageViewModel(MainWindowViewModel screen) : base(screen)
    {
        var folder = Path.Combine(Path.GetDirectoryName(GetService<SettingsService>().GamePath)!, "mods");
        Mods = Directory.Exists(folder)
            ? Directory.GetFiles(folder, "*.jar").Select(Path.GetFileName).Order().ToList()!
            : new List<string>();
    }

    public IReadOnlyList<string> Mods { get; }
    public bool IsEmpty => Mods.Count == 0;
}
