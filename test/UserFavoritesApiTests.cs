/*
 * Runs the host in memory through WebApplicationFactory and drives it over HTTP. xUnit creates a
 * new instance for every test, so each test gets its own temporary SQLite file, which is deleted
 * on dispose. Send builds each request from a "VERB path" string, asserts the status and parses
 * the JSON body.
 */
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using MiniExcelLibs;
using Xunit;

namespace Ixtetor.Galralin.UserFavorites.Tests;

public class UserFavoritesApiTests : WebApplicationFactory<Program>
{
    /// <summary>
    /// GetTempFileName also creates the file, which SQLite opens as an empty database.
    /// </summary>
    private readonly string database = Path.GetTempFileName();

    /// <summary>
    /// Overrides the connection string that the application module reads.
    /// </summary>
    protected override void ConfigureWebHost(IWebHostBuilder builder) =>
        builder.UseSetting("ConnectionStrings:UserFavorites", $"Data Source={database}");

    public override async ValueTask DisposeAsync()
    {
        // Disposes the host first so that the database file is released before it is deleted.
        await base.DisposeAsync();
        File.Delete(database);
    }

    [Fact]
    public async Task FavoriteListsAreManaged()
    {
        // Named songs, but created as Books and renamed to Songs below.
        var songs = Id(await Send(200, "POST favorite-lists", new { name = "Books" }));
        var films = Id(await Send(200, "POST favorite-lists", new { name = "Films" }));
        await Send(200, $"PUT favorite-lists/{songs}", new { name = "Songs" });
        Assert.Equal("Songs", $"{(await Send(200, $"GET favorite-lists/{songs}"))!["name"]}");
        // Sorted by name, Films comes before Songs, so the one-item page holds films while
        // totalCount stays 2.
        var page = await Send(200, "GET favorite-lists?MaxResultCount=1");
        Assert.Equal("2", $"{page!["totalCount"]}");
        Assert.Equal(films, Id(page["items"]!.AsArray().Single()));
        await Send(200, $"DELETE favorite-lists/{films}");
        await Send(404, $"GET favorite-lists/{films}");
    }

    [Fact]
    public async Task FavoritesAreManagedWithTheirList()
    {
        var books = Id(await Send(200, "POST favorite-lists", new { name = "Books" }));
        await Send(200, "POST favorite-lists", new { name = "Films" });
        // b2 is added before b1, yet the first item is b1 because favorites sort by list name and
        // then ItemId.
        await Send(200, "POST favorites", new { favoriteListId = books, itemId = "b2" });
        var favorite = Id(await Send(200, "POST favorites", new { favoriteListId = books, itemId = "b1" }));
        // BeforeSaveAsync finds no list for this random id, so the call ends in 404.
        await Send(404, "POST favorites", new { favoriteListId = Guid.NewGuid(), itemId = "b3" });
        var first = (await Send(200, "GET favorites"))!["items"]![0]!;
        Assert.Equal((favorite, "Books"), (Id(first["favorite"]), $"{first["favoriteList"]!["name"]}"));
        Assert.Equal(books, Id((await Send(200, $"GET favorites/with-navigation-properties/{favorite}"))!["favoriteList"]));
        var lookup = await Send(200, "GET favorites/favorite-list-lookup?filter=oo");
        Assert.Equal("Books", $"{lookup!["items"]!.AsArray().Single()!["displayName"]}");
        // The test expects deleting the list to remove its favorite as well, through the cascade
        // EF Core sets up for the required FavoriteListId.
        await Send(200, $"DELETE favorite-lists/{books}");
        await Send(404, $"GET favorites/{favorite}");
    }

    [Fact]
    public async Task ListsAndFavoritesDownloadAsExcelFiles()
    {
        var books = Id(await Send(200, "POST favorite-lists", new { name = "Books" }));
        await Send(200, "POST favorites", new { favoriteListId = books, itemId = "b1" });
        // A token that was never issued gets 401.
        await Send(401, "GET favorites/as-excel-file?downloadToken=guessed");
        foreach (var (route, column, value) in new[] { ("favorite-lists", "Name", "Books"), ("favorites", "ItemId", "b1") })
        {
            var token = (await Send(200, $"GET {route}/download-token"))!["token"];
            // Fetched with a plain client because the body is xlsx, not JSON; the token node
            // prints as its raw string.
            var file = (await CreateClient().GetAsync($"api/user-favorites/{route}/as-excel-file?downloadToken={token}")).Content;
            Assert.EndsWith(".xlsx", file.Headers.ContentDisposition!.FileName);
            // Treats the first row as headers, so each data row is a dictionary keyed by column
            // name; Single requires exactly one row.
            var row = (IDictionary<string, object>)MiniExcel.Query(await file.ReadAsStreamAsync(), true).Single();
            Assert.Equal(value, row[column]);
        }
    }

    [Fact]
    public async Task SignedInUsersSeeOnlyTheirOwnListsAndFavorites()
    {
        string alice = $"{Guid.NewGuid()}", bob = $"{Guid.NewGuid()}";
        var books = Id(await Send(200, "POST my-favorite-lists", new { name = "Books" }, alice));
        // The unfiltered service shows that the owner was taken from alice's header.
        Assert.Equal(alice, $"{(await Send(200, $"GET favorite-lists/{books}"))!["userId"]}");
        await Send(200, "POST my-favorites", new { favoriteListId = books, itemId = "b1" }, alice);
        var page = await Send(200, "GET my-favorites/by-list/Books", user: alice);
        Assert.Equal("b1", $"{page!["items"]!.AsArray().Single()!["itemId"]}");
        // With no user id, CurrentUser throws and the test expects 401.
        await Send(401, "GET my-favorite-lists");
        Assert.Equal("0", $"{(await Send(200, "GET my-favorites", user: bob))!["totalCount"]}");
        // bob can neither read alice's list nor add a favorite to it; both calls end in 404.
        await Send(404, $"GET my-favorite-lists/{books}", user: bob);
        await Send(404, "POST my-favorites", new { favoriteListId = books, itemId = "b2" }, bob);
    }

    private async Task<JsonNode?> Send(int expected, string request, object? body = null, string? user = null)
    {
        var parts = request.Split(' ');
        var message = new HttpRequestMessage(new(parts[0]), $"api/user-favorites/{parts[1]}") { Content = body == null ? null : JsonContent.Create(body) };
        message.Headers.Add("X-User-Id", user);
        var response = await CreateClient().SendAsync(message);
        Assert.Equal(expected, (int)response.StatusCode);
        // Parses only a 200 response that has a body; an empty body, as DELETE returns, yields
        // null.
        return expected == 200 && response.Content.Headers.ContentLength != 0 ? await response.Content.ReadFromJsonAsync<JsonNode>() : null;
    }

    /// <summary>
    /// Interpolation prints the id node's string value without quotes.
    /// </summary>
    private static string Id(JsonNode? dto) => $"{dto!["id"]}";
}
