using System.Collections.Generic;

namespace Gml.Launcher.Models;

public class Cabinet
{
    public string? CabinetUrl { get; set; }
    public decimal? Balance { get; set; }
    public List<ServerStat> Servers { get; set; } = new();
}

public class ServerStat
{
    public string ServerName { get; set; } = string.Empty;
    public List<string> DonateGroups { get; set; } = new();
    public int Playtime { get; set; }
}
