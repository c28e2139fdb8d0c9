// Stand-in for the launcher's backend server: signs users in from users.json (or the file given
// with --users), serves their cabinets and the skins beside that file. Tokens live in memory.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

var file = Path.GetFullPath(app.Configuration["users"] ?? Path.Combine(AppContext.BaseDirectory, "users.json"));
var users = JsonNode.Parse(File.ReadAllText(file))!.AsArray().Select(user => user!).ToList();
var tokens = new ConcurrentDictionary<string, JsonNode>();

app.MapPost("/api/v1/auth/signin", (SignIn request) =>
{
    var user = users.FirstOrDefault(u =>
        (string?)u["login"] == request.Login && (string?)u["password"] == request.Password);
    if (user is null)
        return Results.Json(new { message = "Неверный логин или пароль" }, statusCode: 401);

    var token = Guid.NewGuid().ToString("N");
    tokens[token] = user;
    return Results.Json(new { name = (string?)user["name"], uuid = (string?)user["uuid"], accessToken = token });
});

app.MapGet("/api/v1/cabinet", (HttpRequest request) =>
{
    var token = request.Headers.Authorization.ToString().Replace("Bearer ", "");
    return tokens.TryGetValue(token, out var user) ? Results.Text(user["cabinet"]!.ToJsonString(), "application/json") : Results.Unauthorized();
});

app.MapGet("/api/v1/skins/{name}", (string name) =>
{
    var path = Path.Combine(Path.GetDirectoryName(file)!, "skins", Path.GetFileName(name) + ".png");
    return File.Exists(path) ? Results.File(path, "image/png") : Results.NotFound();
});

app.Run();

record SignIn(string Login, string Password);
