/*
 * Registers this assembly's controllers with MVC and links the module's localization resource to
 * the shared UI texts; DependsOn loads the contracts and MVC modules first.
 */
using Microsoft.Extensions.DependencyInjection;
using Ixtetor.Galralin.AspNetCore.Mvc;
using Ixtetor.Galralin.Localization;
using Ixtetor.Galralin.Modularity;
using Ixtetor.Galralin.UserFavorites.Localization;
using Localization.Resources.GalralinUi;

namespace Ixtetor.Galralin.UserFavorites;

[DependsOn(
    typeof(GalralinUserFavoritesApplicationContractsModule),
    typeof(GalralinAspNetCoreMvcModule))]
public class GalralinUserFavoritesHttpApiModule : GalralinModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        // Runs in the pre-configure phase, before MVC is built, so the assembly is present when
        // controllers are discovered; the IfNotExists form skips a second add.
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            mvcBuilder.AddApplicationPartIfNotExists(typeof(GalralinUserFavoritesHttpApiModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Adding GalralinUiResource as a base type lets keys missing from this module's resource
        // fall back to the shared UI texts.
        Configure<GalralinLocalizationOptions>(options =>
        {
            options.Resources
                .Get<GalralinUserFavoritesResource>()
                .AddBaseTypes(
                    typeof(GalralinUiResource)
                );
        });
    }
}
