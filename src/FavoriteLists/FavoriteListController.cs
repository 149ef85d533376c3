/*
 * Exposes the favorite-list endpoints as a concrete controller; all actions come from
 * FavoriteListControllerBase, whose public members also satisfy the IFavoriteListsAppService
 * interface this class declares.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Asp.Versioning;
using Microsoft.Extensions.DependencyInjection;
using Ixtetor.Galralin.AspNetCore.Mvc;
using Ixtetor.Galralin.Application.Dtos;
using Ixtetor.Galralin.UserFavorites.FavoriteLists;
using Ixtetor.Galralin.UserFavorites.Shared;

namespace Ixtetor.Galralin.UserFavorites.FavoriteLists;

[RemoteService(true, Name = "UserFavorites")]
[Area("userFavorites")]
[ControllerName("FavoriteList")]
[Route("api/user-favorites/favorite-lists")]

public class FavoriteListController : FavoriteListControllerBase, IFavoriteListsAppService
{
    /// <summary>
    /// Only hands the injected service to the base constructor.
    /// </summary>
    public FavoriteListController(IFavoriteListsAppService favoriteListsAppService) 
        : base(favoriteListsAppService) 
    {
    }
}
