/*
 * An empty module that the application module names as its dependency.
 */
using Ixtetor.Galralin.Modularity;

namespace Ixtetor.Galralin.UserFavorites;

public class GalralinUserFavoritesApplicationContractsModule : GalralinModule;
