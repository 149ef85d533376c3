/*
 * Base for this module's controllers; its constructor sets their localization resource to
 * GalralinUserFavoritesResource.
 */
using Ixtetor.Galralin.AspNetCore.Mvc;
using Ixtetor.Galralin.UserFavorites.Localization;

namespace Ixtetor.Galralin.UserFavorites;

public abstract class GalralinUserFavoritesController : GalralinControllerBase
{
    protected GalralinUserFavoritesController()
    {
        LocalizationResource = typeof(GalralinUserFavoritesResource);
    }
}
