// The example host. Its sign-in is a stand-in: the X-User-Id header becomes the NameIdentifier claim.
using System.Security.Claims;
using Ixtetor.Galralin.Modularity;
using Ixtetor.Galralin.UserFavorites;

// Builds the host from UserFavoritesHostModule, creates the SQLite schema at startup, then
// attaches a user identity to each request before the controllers run.
var builder = WebApplication.CreateBuilder(args);
builder.Services.AddApplication<UserFavoritesHostModule>();
var app = builder.Build();
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<UserFavoritesDbContext>().Database.EnsureCreated();
}
app.Use((context, next) =>
{
    // Matches only a single non-empty header value; no value, several values or an empty one leave
    // the request anonymous.
    if (context.Request.Headers["X-User-Id"] is [{ Length: > 0 } userId])
    {
        context.User = new(new ClaimsIdentity([new Claim(ClaimTypes.NameIdentifier, userId)], "X-User-Id"));
    }
    return next();
});
app.MapControllers();
app.Run();

[DependsOn(typeof(GalralinUserFavoritesHttpApiModule), typeof(GalralinUserFavoritesApplicationModule))]
public class UserFavoritesHostModule : GalralinModule;
