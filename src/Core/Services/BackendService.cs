using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Gml.Launcher.Core.Exceptions;
using Gml.Launcher.Models;
using Newtonsoft.Json;

namespace Gml.Launcher.Core.Services;

public class BackendService(HttpClient client)
{
    public async Task<User> SignIn(string login, string password)
    {
        var body = JsonConvert.SerializeObject(new { login, password });
        var response = await client.PostAsync("api/v1/auth/signin",
            new StringContent(body, Encoding.UTF8, "application/json"));
        var json = await response.Content.ReadAsStringAsync();

        if (response.StatusCode == HttpStatusCode.Unauthorized)
            throw new MinecraftException(JsonConvert.DeserializeAnonymousType(json, new { message = "" })!.message);

        response.EnsureSuccessStatusCode();
        return JsonConvert.DeserializeObject<User>(json)!;
    }

    public async Task<Cabinet> GetCabinet(User user)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, "api/v1/cabinet");
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", user.AccessToken);
        var response = (await client.SendAsync(request)).EnsureSuccessStatusCode();
        return JsonConvert.DeserializeObject<Cabinet>(await response.Content.ReadAsStringAsync())!;
    }

    public string GetSkinUrl(User user) => new Uri(client.BaseAddress!, $"api/v1/skins/{user.Name}").ToString();
}
