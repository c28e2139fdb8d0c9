/*
 * Checks that the theme chosen in active.json under ThemeService.ThemesRoot becomes application
 * resources. It also checks that a theme without theme.json falls back to a freshly written
 * default. Both tests choose the theme by rewriting active.json and switch it back to default when
 * done.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;

namespace Gml.Launcher.Tests;

public class ThemeTests
{
    private static readonly string Root = ThemeService.ThemesRoot;

    private static void Activate(string theme) =>
        File.WriteAllText(Path.Combine(Root, "active.json"), $$"""{ "theme": "{{theme}}" }""");

    [AvaloniaFact]
    public void Active_theme_sets_the_application_resources()
    {
        var folder = Directory.CreateDirectory(Path.Combine(Root, "my-brand")).FullName;
        // An empty logo.png is enough, since only its path has to reach ThemeLogoPath.
        File.WriteAllText(Path.Combine(folder, "logo.png"), "");
        File.WriteAllText(Path.Combine(folder, "theme.json"), """
            { "colors": { "PrimaryColor": "#FF0000" }, "visibility": { "ProfileButton": false },
              "layout": { "sidebarPosition": "right", "brandName": "MYBRAND" } }
            """);
        Activate("my-brand");

        ThemeService.ApplyActive();
        var resources = Application.Current!.Resources;
        // The default is chosen again before the asserts, so a failing assert does not leave
        // my-brand active for the next test.
        Activate("default");

        // #FF0000 from theme.json parses to Colors.Red.
        Assert.Equal(Colors.Red, ((SolidColorBrush)resources["PrimaryColor"]!).Color);
        Assert.False((bool)resources["ThemeVisible.ProfileButton"]!);
        // Every slot the theme leaves out stays visible.
        Assert.All(ThemeService.VisibilitySlots.Where(slot => slot != "ProfileButton"),
            slot => Assert.True((bool)resources[$"ThemeVisible.{slot}"]!));
        Assert.Equal(Dock.Right, resources["ThemeLayout.SidebarDock"]);
        Assert.Equal("MYBRAND", resources["ThemeLayout.BrandName"]);
        Assert.Equal(Path.Combine(folder, "logo.png"), resources["ThemeLogoPath"]);
    }

    [AvaloniaFact]
    public void Theme_without_theme_json_falls_back_to_the_written_default()
    {
        // Deleting the whole root removes any default theme too, so the fallback must write
        // default/theme.json and README.md again.
        Directory.Delete(Root, true);
        // This folder has no theme.json, which forces the fallback.
        Directory.CreateDirectory(Path.Combine(Root, "broken"));
        Activate("broken");

        ThemeService.ApplyActive();

        Assert.Equal(ThemeService.DefaultThemeName, ThemeService.CurrentThemeName);
        Assert.True(File.Exists(Path.Combine(Root, "default", "theme.json")));
        Assert.True(File.Exists(Path.Combine(Root, "README.md")));
        Assert.Equal(ThemeService.DefaultBrandName, Application.Current!.Resources["ThemeLayout.BrandName"]);
        Activate("default");
    }
}
