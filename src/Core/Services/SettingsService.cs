using System;
using System.IO;
using Newtonsoft.Json;

namespace Gml.Launcher.Core.Services;

/// <summary>Настройки лаунчера из settings.json в папке программы.</summary>
[JsonObject(MemberSerialization.OptIn)]
public class SettingsService
{
    private static string FilePath => Path.Combine(AppContext.BaseDirectory, "settings.json");

    public SettingsService()
    {
        JsonConvert.PopulateObject(File.ReadAllText(FilePath), this);
    }

    [JsonProperty("host")]
    public string Host { get; set; } = string.Empty;

    [JsonProperty("game")]
    public string Game { get; set; } = string.Empty;

    [JsonProperty("ramSize")]
    public int RamSize { get; set; }

    /// <summary>A relative game path resolves against the current folder.</summary>
    public string GamePath => Path.GetFullPath(Game);

    public void Save() => File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
}
