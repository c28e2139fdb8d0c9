/*
 * Sets up the headless Avalonia app with ReactiveUI for the tests. It also gives helpers that swap
 * the backend for an in-memory handler, build JSON replies and poll for a condition. Tests run one
 * at a time because these helpers change the shared Splat locator and the tests share theme files.
 */
using Avalonia;
using Avalonia.Headless;
using Avalonia.ReactiveUI;
using Splat;

[assembly: AvaloniaTestApplication(typeof(Gml.Launcher.Tests.TestApp))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gml.Launcher.Tests;

public static class TestApp
{
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>().UseReactiveUI().UseHeadless(new AvaloniaHeadlessPlatformOptions());

    public static string Game => Path.GetFullPath("../../../../../stubs/game/minecraft.sh", AppContext.BaseDirectory);

    /// <summary>
    /// Reads the SettingsService registered in the locator; the ! assumes that one is there.
    /// </summary>
    public static SettingsService Settings => Locator.Current.GetService<SettingsService>()!;

    /// <summary>Registers a BackendService whose requests the given function answers.</summary>
    public static void Backend(Func<HttpRequestMessage, HttpResponseMessage> answer) =>
        Locator.CurrentMutable.RegisterConstant(new BackendService(
            new HttpClient(new Handler(answer)) { BaseAddress = new Uri("http://localhost/") }));

    public static HttpResponseMessage Json(HttpStatusCode code, string json) => new(code) { Content = new StringContent(json) };

    public static async Task Until(Func<bool> done)
    {
        // Polls every 25 ms up to 200 times, about 5 s, then returns even if done is still false,
        // leaving any failure to the caller's asserts.
        for (var i = 0; i < 200 && !done(); i++)
            await Task.Delay(25);
    }

    private class Handler(Func<HttpRequestMessage, HttpResponseMessage> answer) : HttpMessageHandler
    {
        /// <summary>
        /// Answers synchronously; an exception thrown by answer reaches whoever sent the request
        /// through the HttpClient.
        /// </summary>
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token) =>
            Task.FromResult(answer(request));
    }
}
