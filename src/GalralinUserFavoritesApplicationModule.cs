/*
 * Registers the SQLite DbContext from the UserFavorites connection string, the shared services,
 * and every app service class in this assembly under its matching interface.
 */
using Ixtetor.Galralin.Modularity;
using Ixtetor.Galralin.UserFavorites.FavoriteLists;
using Ixtetor.Galralin.UserFavorites.Favorites;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Ixtetor.Galralin.UserFavorites;

[DependsOn(typeof(GalralinUserFavoritesApplicationContractsModule))]
public class GalralinUserFavoritesApplicationModule : GalralinModule
{
    /// <summary>
    /// Registers each application service as the interface named after it.
    /// </summary>
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // CurrentUser is scoped and reads the request's user through the HttpContext accessor;
        // ExcelDownloads holds no state of its own, because its tokens live in the memory cache.
        context.Services
            .AddDbContext<UserFavoritesDbContext>((provider, options) =>
                options.UseSqlite(provider.GetRequiredService<IConfiguration>().GetConnectionString("UserFavorites")))
            .AddMemoryCache()
            .AddHttpContextAccessor()
            .AddScoped<CurrentUser>()
            .AddSingleton<ExcelDownloads>();
        // The generic base reports its name as CrudAppService`4, so it fails the suffix test and
        // is skipped; FavoritesAppService is registered as IFavoritesAppService.
        foreach (var type in GetType().Assembly.GetTypes().Where(type => type.IsClass && type.Name.EndsWith("AppService")))
        {
            context.Services.AddTransient(type.GetInterface($"I{type.Name}")!, type);
        }
    }
}

public class UserFavoritesDbContext(DbContextOptions<UserFavoritesDbContext> options) : DbContext(options)
{
    public DbSet<FavoriteList> FavoriteLists => Set<FavoriteList>();

    public DbSet<Favorite> Favorites => Set<Favorite>();
}
