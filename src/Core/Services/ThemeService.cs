/*
 * Loads a theme folder under Themes beside the launcher binaries and pushes its theme.json into
 * Application resources as brushes, visibility flags, layout values and a logo path. Apply first
 * creates the bundled default files. It then picks the theme named by its argument or by
 * active.json, falls back to the default folder when theme.json is missing, and reads that
 * manifest or builds the built-in one. Resource writes run on the UI thread and are posted there
 * from other threads. File and parse errors are swallowed, so a broken theme leads to defaults or
 * leaves existing resources as they were.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Threading;
using Newtonsoft.Json;

namespace Gml.Launcher.Core.Services;

/// <summary>Владелец проекта меняет внешний вид целиком, подставляя папку темы.</summary>
public static class ThemeService
{
    /// <summary>
    /// Folder name of the theme created by EnsureBundledThemesPresent and used whenever the
    /// requested theme lacks theme.json.
    /// </summary>
    public const string DefaultThemeName = "default";
    public const string DefaultLogoPath = "/Assets/Images/logo.svg";
    public const string DefaultBrandName = "SAMPLEBRAND";
    public const string ActiveConfigFileName = "active.json";

    /// <summary>
    /// Each slot becomes a boolean resource named ThemeVisible.&lt;slot&gt;. Manifest keys not
    /// listed here are never applied.
    /// </summary>
    public static readonly string[] VisibilitySlots =
    {
        "News", "Online", "ServerInfo", "SocialLinks", "ModsListButton", "Logo",
        "ProfileButton", "LogoutButton", "Sidebar", "Footer"
    };

    /// <summary>
    /// Recomputed on every access from AppContext.BaseDirectory, so themes are read from the
    /// launcher's own folder.
    /// </summary>
    public static string ThemesRoot => Path.Combine(AppContext.BaseDirectory, "Themes");

    /// <summary>
    /// Set by Apply before the UI update runs, and null until Apply is first called.
    /// </summary>
    public static string CurrentThemeDirectory { get; private set; }
    public static string CurrentThemeName { get; private set; }

    /// <summary>Читает тему из <c>active.json</c> в папке лаунчера (настройка сборки).</summary>
    public static string ResolveActiveThemeName()
    {
        // A missing file, an I/O or JSON error, or a blank theme value all yield DefaultThemeName.
        // The value is trimmed, but whether its folder exists is not checked here.
        try
        {
            var path = Path.Combine(ThemesRoot, ActiveConfigFileName);
            if (File.Exists(path))
            {
                var json = File.ReadAllText(path);
                var config = JsonConvert.DeserializeObject<ActiveThemeConfig>(json);
                if (!string.IsNullOrWhiteSpace(config?.Theme))
                {
                    return config.Theme.Trim();
                }
            }
        }
        catch
        {
            // ignored
        }

        return DefaultThemeName;
    }

    public static void ApplyActive() => Apply(ResolveActiveThemeName());

    public static void Apply(string themeName = null)
    {
        // Runs first so the default folder and its theme.json exist before the fallback below
        // relies on them. If creation fails silently, the built-in manifest still covers the gap.
        EnsureBundledThemesPresent();

        var name = string.IsNullOrWhiteSpace(themeName)
            ? ResolveActiveThemeName()
            : themeName.Trim();

        var themeDir = Path.Combine(ThemesRoot, name);
        // Example: "my-brand" without Themes/my-brand/theme.json switches to "default". The
        // default folder is not checked again, because a null manifest is handled next.
        if (!Directory.Exists(themeDir) || !File.Exists(Path.Combine(themeDir, "theme.json")))
        {
            name = DefaultThemeName;
            themeDir = Path.Combine(ThemesRoot, name);
        }

        CurrentThemeName = name;
        CurrentThemeDirectory = themeDir;

        // A missing or unreadable theme.json yields the built-in manifest. This fallback uses the
        // folder name as its display name.
        var manifest = TryReadManifest(themeDir) ?? CreateDefaultManifest(name, name);

        // Captures manifest and themeDir, so the same values apply whether this runs immediately
        // or later on the UI thread.
        void UpdateUi()
        {
            var app = Application.Current;
            // With no application or resource dictionary nothing is applied, although
            // CurrentThemeName and CurrentThemeDirectory are already updated.
            if (app?.Resources == null)
                return;

            ApplyColors(app, manifest);
            ApplyVisibility(app, manifest);
            ApplyLayout(app, manifest);
            ApplyAssets(app, themeDir, manifest);
        }

        // Post only queues the update, so a caller on another thread returns before any resource
        // changes.
        if (Dispatcher.UIThread.CheckAccess())
            UpdateUi();
        else
            Dispatcher.UIThread.Post(UpdateUi);
    }

    private static void ApplyColors(Application app, ThemeManifest manifest)
    {
        // A manifest without colors leaves existing brush resources untouched; nothing is reset.
        if (manifest.Colors == null || manifest.Colors.Count == 0)
            return;

        // Each valid entry overwrites the resource with the same key using a new SolidColorBrush.
        // Blank keys, blank values and unparsable colors are skipped one by one, so one bad entry
        // never stops the rest.
        foreach (var (key, rawValue) in manifest.Colors)
        {
            if (string.IsNullOrWhiteSpace(key) || string.IsNullOrWhiteSpace(rawValue))
                continue;
            if (!TryParseColor(rawValue, out var color))
                continue;

            app.Resources[key] = new SolidColorBrush(color);
        }
    }

    private static void ApplyVisibility(Application app, ThemeManifest manifest)
    {
        foreach (var slot in VisibilitySlots)
        {
            // Slots default to visible. The lookup uses the dictionary's own comparer, which is
            // case-sensitive for a Json.NET-deserialized manifest and case-insensitive for the
            // built-in one.
            var isVisible = true;
            if (manifest.Visibility != null && manifest.Visibility.TryGetValue(slot, out var configured))
                isVisible = configured;

            app.Resources[$"ThemeVisible.{slot}"] = isVisible;
        }
    }

    private static void ApplyLayout(Application app, ThemeManifest manifest)
    {
        // A missing layout section is treated as empty, which gives a left sidebar and the default
        // brand name.
        var layout = manifest.Layout ?? new ThemeLayout();

        // Only "Right", in any letter case, docks the sidebar right; null or any other text gives
        // Left. Both a string resource and a Dock resource are published for bindings.
        var sidebarRight = string.Equals(layout.SidebarPosition, "Right", StringComparison.OrdinalIgnoreCase);
        app.Resources["ThemeLayout.SidebarPosition"] = sidebarRight ? "Right" : "Left";
        app.Resources["ThemeLayout.SidebarDock"] = sidebarRight ? Dock.Right : Dock.Left;
        app.Resources["ThemeLayout.BrandName"] = string.IsNullOrWhiteSpace(layout.BrandName)
            ? DefaultBrandName
            : layout.BrandName.Trim();
    }

    private static void ApplyAssets(Application app, string themeDir, ThemeManifest manifest)
    {
        var logoPath = DefaultLogoPath;

        // Candidates are tried in order: the manifest logo, then logo.svg, logo.png and their
        // Assets/ forms. A missing assets section just makes the first candidate null, and it is
        // skipped.
        var candidates = new[]
        {
            manifest.Assets?.Logo,
            "logo.svg",
            "logo.png",
            "Assets/logo.svg",
            "Assets/logo.png"
        };

        foreach (var candidate in candidates)
        {
            if (string.IsNullOrWhiteSpace(candidate))
                continue;

            // A rooted manifest path is used as given, so it can point outside the theme folder.
            // Relative paths resolve against themeDir.
            var full = Path.IsPathRooted(candidate)
                ? candidate
                : Path.Combine(themeDir, candidate);

            if (File.Exists(full))
            {
                logoPath = full;
                break;
            }
        }

        // The first existing file wins; a theme with only Assets/logo.png publishes that full
        // path. If no file exists, DefaultLogoPath is published.
        app.Resources["ThemeLogoPath"] = logoPath;
    }

    /// <summary>Создаёт встроенный шаблон, если папку Themes ещё не заполнили при сборке.</summary>
    public static void EnsureBundledThemesPresent()
    {
        try
        {
            // Each step only creates what is missing, so an existing active.json,
            // default/theme.json or README.md is never overwritten. Any exception silently skips
            // the remaining steps.
            Directory.CreateDirectory(ThemesRoot);

            var activePath = Path.Combine(ThemesRoot, ActiveConfigFileName);
            if (!File.Exists(activePath))
            {
                var config = new ActiveThemeConfig { Theme = DefaultThemeName };
                File.WriteAllText(activePath, JsonConvert.SerializeObject(config, Formatting.Indented));
            }

            var defaultDir = Path.Combine(ThemesRoot, DefaultThemeName);
            Directory.CreateDirectory(defaultDir);

            var manifestPath = Path.Combine(defaultDir, "theme.json");
            if (!File.Exists(manifestPath))
            {
                // Written to disk with the display name "Gml Default", whereas the in-memory
                // fallback in Apply uses the theme name.
                var manifest = CreateDefaultManifest(DefaultThemeName, "Gml Default");
                File.WriteAllText(manifestPath, JsonConvert.SerializeObject(manifest, Formatting.Indented));
            }

            var readmePath = Path.Combine(ThemesRoot, "README.md");
            if (!File.Exists(readmePath))
            {
                File.WriteAllText(readmePath,
                    "# Шаблоны лаунчера (для владельца проекта)\n\n" +
                    "Игрок тему НЕ выбирает. Какой шаблон использовать — решает `active.json` при сборке.\n\n" +
                    "1. Скопируйте папку `default` → `my-brand`\n" +
                    "2. Отредактируйте `my-brand/theme.json` (+ logo.svg)\n" +
                    "3. В `active.json` укажите: `{ \"theme\": \"my-brand\" }`\n" +
                    "4. Соберите / опубликуйте лаунчер\n\n" +
                    "Документация: `docs/THEMES.md` в репозитории.");
            }
        }
        catch
        {
            // ignored
        }
    }

    /// <summary>
    /// Used both as the file written for the default theme and as the in-memory fallback. Color
    /// keys match the resources that ApplyColors overwrites, and every visibility slot is true.
    /// </summary>
    private static ThemeManifest CreateDefaultManifest(string name, string displayName)
    {
        return new ThemeManifest
        {
            Name = name,
            DisplayName = displayName,
            Colors = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                ["PrimaryColor"] = "#008C45",
                ["PrimaryColorHover"] = "#01763B",
                ["PrimaryTransparentColor"] = "#101412",
                ["HeadlineColor"] = "#FFFFFF",
                ["ContentColor"] = "#969696",
                ["BackgroundColor"] = "#0E0E0E",
                ["FrameBackgroundColor"] = "#111111",
                ["FrameBackgroundBorderColor"] = "#2E2E2E",
                ["SecondaryColor"] = "#060B0D",
                ["SecondaryColorHover"] = "#131719",
                ["FormBackgroundColor"] = "#151515",
                ["FormBackgroundHoverColor"] = "#1C1C1C",
                ["FormBorderColor"] = "#212121",
                ["FormBorderHoverColor"] = "#2C2C2C",
                ["BadgeBorder"] = "#20FFFFFF"
            },
            Visibility = VisibilitySlots.ToDictionary(s => s, _ => true, StringComparer.OrdinalIgnoreCase),
            Layout = new ThemeLayout
            {
                SidebarPosition = "Left",
                BrandName = DefaultBrandName
            },
            Assets = new ThemeAssets()
        };
    }

    /// <summary>
    /// Returns null for a missing file, a read failure, malformed JSON or a literal null. Partial
    /// JSON still returns a manifest whose absent sections are null, and each Apply step handles
    /// those nulls.
    /// </summary>
    private static ThemeManifest TryReadManifest(string themeDir)
    {
        try
        {
            var path = Path.Combine(themeDir, "theme.json");
            if (!File.Exists(path))
                return null;

            var json = File.ReadAllText(path);
            return JsonConvert.DeserializeObject<ThemeManifest>(json);
        }
        catch
        {
            return null;
        }
    }

    private static bool TryParseColor(string value, out Color color)
    {
        color = default;
        try
        {
            // A missing "#" is added, so "008C45" parses like "#008C45". Named colors such as
            // "Red" become "#Red" and fail, returning false with color left at default.
            var normalized = value.Trim();
            if (!normalized.StartsWith('#'))
                normalized = "#" + normalized;

            color = Color.Parse(normalized);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Shape of active.json, for example {"theme": "my-brand"}.
    /// </summary>
    private sealed class ActiveThemeConfig
    {
        [JsonProperty("theme")]
        public string Theme { get; set; }
    }

    /// <summary>
    /// Shape of theme.json, as read by TryReadManifest and as written for the default theme; any
    /// section may be absent.
    /// </summary>
    private sealed class ThemeManifest
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("colors")]
        public Dictionary<string, string> Colors { get; set; }

        [JsonProperty("visibility")]
        public Dictionary<string, bool> Visibility { get; set; }

        [JsonProperty("layout")]
        public ThemeLayout Layout { get; set; }

        [JsonProperty("assets")]
        public ThemeAssets Assets { get; set; }
    }

    private sealed class ThemeLayout
    {
        [JsonProperty("sidebarPosition")]
        public string SidebarPosition { get; set; }

        [JsonProperty("brandName")]
        public string BrandName { get; set; }
    }

    /// <summary>
    /// Logo may be a path relative to the theme folder or a rooted path.
    /// </summary>
    private sealed class ThemeAssets
    {
        [JsonProperty("logo")]
        public string Logo { get; set; }
    }
}
