/*
 * Concrete controller for favorites; every action and the api/user-favorites/favorites routes come
 * from FavoriteControllerBase, whose public members also fulfil IFavoritesAppService.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Asp.Versioning;
using Microsoft.Extensions.DependencyInjection;
using Ixtetor.Galralin.AspNetCore.Mvc;
using Ixtetor.Galralin.Application.Dtos;
using Ixtetor.Galralin.UserFavorites.Favorites;
using Ixtetor.Galralin.UserFavorites.Shared;

namespace Ixtetor.Galralin.UserFavorites.Favorites;

[RemoteService(true, Name = "UserFavorites")]
[Area("userFavorites")]
[ControllerName("Favorite")]
[Route("api/user-favorites/favorites")]

public class FavoriteController : FavoriteControllerBase, IFavoritesAppService
{
    /// <summary>
    /// Passes the injected service up to the base, which keeps it.
    /// </summary>
    public FavoriteController(IFavoritesAppService favoritesAppService) 
        : base(favoritesAppService) 
    {
    }
}
