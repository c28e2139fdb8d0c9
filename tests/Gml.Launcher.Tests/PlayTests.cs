namespace Gml.Launcher.Tests;

public class PlayTests
{
    private static async Task<(MainWindowViewModel Main, List<bool> Launched)> Play(string game)
    {
        TestApp.Settings.Game = game;
        var main = new MainWindowViewModel();
        var launched = new List<bool>();
        main.GameLaunched.Subscribe(launched.Add);
        await new OverviewPageViewModel(main, new User { Name = "Steve", Uuid = "u1", AccessToken = "t1" })
            .PlayCommand.Execute();
        return (main, launched);
    }

    [AvaloniaFact]
    public async Task Play_runs_the_game_with_the_user_and_the_ram_setting()
    {
        Environment.SetEnvironmentVariable("GAME_SECONDS", "0");
        TestApp.Settings.RamSize = 3072;

        var (_, launched) = await Play(TestApp.Game);

        Assert.Equal([true, false], launched);
        Assert.Equal("-Xmx3072M --username Steve --uuid u1 --accessToken t1",
            File.ReadAllText(Path.Combine(Path.GetDirectoryName(TestApp.Game)!, "last-run.txt")).Trim());
    }

    [AvaloniaFact]
    public async Task Missing_game_shows_the_message_and_never_launches()
    {
        var (main, launched) = await Play("/missing/minecraft.sh");

        Assert.Empty(launched);
        Assert.StartsWith(Resources.GameNotStarted, Assert.Single(main.Manager.Messages).Message);
    }
}
