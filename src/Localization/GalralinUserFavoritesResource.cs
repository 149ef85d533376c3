/*
 * An empty type with no members, declared in this namespace.
 */
namespace Ixtetor.Galralin.UserFavorites.Localization;

public class GalralinUserFavoritesResource;
