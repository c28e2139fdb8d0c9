using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Gml.Launcher.Assets.Resources;
using Gml.Launcher.Core.Services;
using Gml.Launcher.Models;
using Gml.Launcher.ViewModels.Base;
using ReactiveUI;

namespace Gml.Launcher.ViewModels.Pages;

public record ProfileInfoItem(string Title, string Value);

public record ProfileServerStatItem(string ServerName, string DonateGroup, string PlayedTime);

public class ProfilePageViewModel : PageViewModelBase, IActivatableViewModel
{
    private readonly BackendService _backend = GetService<BackendService>();
    private string? _cabinetUrl;
    private bool _isStatsLoading = true;
    private string? _statsError;
    private IReadOnlyList<ProfileServerStatItem> _serverStats = [];
    private IReadOnlyList<ProfileInfoItem> _profileInfoItems = [];

    public ProfilePageViewModel(MainWindowViewModel screen, User user) : base(screen)
    {
        User = user;
        SkinUrl = _backend.GetSkinUrl(user);
        this.WhenActivated((CompositeDisposable disposables) => { _ = LoadCabinet(); });
    }

    public ViewModelActivator Activator { get; } = new();
    public User User { get; }
    public string SkinUrl { get; }

    public string? CabinetUrl
    {
        get => _cabinetUrl;
        private set => this.RaiseAndSetIfChanged(ref _cabinetUrl, value);
    }

    public bool IsStatsLoading
    {
        get => _isStatsLoading;
        private set => this.RaiseAndSetIfChanged(ref _isStatsLoading, value);
    }

    public string? StatsError
    {
        get => _statsError;
        private set => this.RaiseAndSetIfChanged(ref _statsError, value);
    }

    public IReadOnlyList<ProfileServerStatItem> ServerStats
    {
        get => _serverStats;
        private set => this.RaiseAndSetIfChanged(ref _serverStats, value);
    }

    public IReadOnlyList<ProfileInfoItem> ProfileInfoItems
    {
        get => _profileInfoItems;
        private set => this.RaiseAndSetIfChanged(ref _profileInfoItems, value);
    }

    public bool HasStats => ServerStats.Count > 0;
    public bool IsStatsEmpty { get; private set; }

    private async Task LoadCabinet()
    {
        try
        {
            var cabinet = await _backend.GetCabinet(User);
            CabinetUrl = cabinet.CabinetUrl;
            ServerStats = cabinet.Servers.Select(server => new ProfileServerStatItem(server.ServerName,
                server.DonateGroups.Count > 0 ? string.Join(", ", server.DonateGroups) : "—",
                FormatPlayedTime(server.Playtime))).ToList();

            var items = new List<ProfileInfoItem>
                { new(Resources.TotalPlayed, FormatPlayedTime(cabinet.Servers.Sum(server => server.Playtime))) };
            if (cabinet.Balance is { } balance)
                items.Add(new ProfileInfoItem(Resources.Balance, balance.ToString("0.##")));
            ProfileInfoItems = items;

            IsStatsEmpty = cabinet.Servers.Count == 0;
            this.RaisePropertyChanged(nameof(HasStats));
            this.RaisePropertyChanged(nameof(IsStatsEmpty));
        }
        catch (Exception exception)
        {
            StatsError = exception.Message;
        }

        IsStatsLoading = false;
    }

    private static string FormatPlayedTime(int minutes) =>
        string.Format(Resources.PlayedTimeFormat, minutes / 60, minutes % 60);
}
