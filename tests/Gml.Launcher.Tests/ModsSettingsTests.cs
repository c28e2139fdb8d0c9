namespace Gml.Launcher.Tests;

public class ModsSettingsTests
{
    [AvaloniaFact]
    public async Task Mods_page_lists_the_jar_files_and_is_empty_without_a_folder()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        var mods = Directory.CreateDirectory(Path.Combine(folder, "mods")).FullName;
        foreach (var name in new[] { "b.jar", "a.jar", "notes.txt" })
            File.WriteAllText(Path.Combine(mods, name), "");
        TestApp.Settings.Game = Path.Combine(folder, "minecraft.sh");
        var main = new MainWindowViewModel();

        await new OverviewPageViewModel(main, new User()).ModsCommand.Execute();
        var page = Assert.IsType<ModsPageViewModel>(main.Router.GetCurrentViewModel());
        Assert.Equal(["a.jar", "b.jar"], page.Mods);
        Assert.False(page.IsEmpty);

        Directory.Delete(mods, true);
        Assert.True(new ModsPageViewModel(main).IsEmpty);
    }

    [AvaloniaFact]
    public void Ram_change_is_saved_to_settings_json()
    {
        new SettingsPageViewModel(new MainWindowViewModel()).RamSize = 4096;

        Assert.Equal(4096, new SettingsService().RamSize);
    }
}
