/*
 * Maps HTTP requests under api/user-favorites/favorites onto IFavoritesAppService calls,
 * forwarding each argument unchanged and returning the service's task without awaiting it. Beside
 * the usual create, read, update and delete actions, it offers a read that includes navigation
 * properties, a favorite-list lookup, and an Excel export with its download token.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Asp.Versioning;
using Ixtetor.Galralin.AspNetCore.Mvc;
using Ixtetor.Galralin.Application.Dtos;
using Ixtetor.Galralin.UserFavorites.Favorites;
using Ixtetor.Galralin.UserFavorites.Shared;

namespace Ixtetor.Galralin.UserFavorites.Favorites;

[RemoteService(true, Name = "UserFavorites")]
[Area("userFavorites")]
[ControllerName("Favorite")]
[Route("api/user-favorites/favorites")]

public abstract class FavoriteControllerBase : GalralinController
{
    /// <summary>
    /// Assigned once in the constructor and shared by all actions; protected so subclasses can
    /// reach it.
    /// </summary>
    protected IFavoritesAppService _favoritesAppService;

    public FavoriteControllerBase(IFavoritesAppService favoritesAppService)
    {
        _favoritesAppService = favoritesAppService;
    }

    /// <summary>
    /// The list items carry navigation properties, unlike GetAsync, which returns the plain
    /// FavoriteDto.
    /// </summary>
    [HttpGet]
    public virtual Task<PagedResultDto<FavoriteWithNavigationPropertiesDto>> GetListAsync(GetFavoritesInput input)
    {
        return _favoritesAppService.GetListAsync(input);
    }

    /// <summary>
    /// Two segments, so GET with-navigation-properties/{guid} never collides with the
    /// single-segment {id} route.
    /// </summary>
    [HttpGet]
    [Route("with-navigation-properties/{id}")]
    public virtual Task<FavoriteWithNavigationPropertiesDto> GetWithNavigationPropertiesAsync(Guid id)
    {
        return _favoritesAppService.GetWithNavigationPropertiesAsync(id);
    }

    [HttpGet]
    [Route("{id}")]
    public virtual Task<FavoriteDto> GetAsync(Guid id)
    {
        return _favoritesAppService.GetAsync(id);
    }

    /// <summary>
    /// Literal route, ranked above {id}, so a request for favorite-list-lookup is not parsed as an
    /// id.
    /// </summary>
    [HttpGet]
    [Route("favorite-list-lookup")]
    public virtual Task<PagedResultDto<LookupDto<Guid>>> GetFavoriteListLookupAsync(LookupRequestDto input)
    {
        return _favoritesAppService.GetFavoriteListLookupAsync(input);
    }

    [HttpPost]
    public virtual Task<FavoriteDto> CreateAsync(FavoriteCreateDto input)
    {
        return _favoritesAppService.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<FavoriteDto> UpdateAsync(Guid id, FavoriteUpdateDto input)
    {
        return _favoritesAppService.UpdateAsync(id, input);
    }

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
    {
        return _favoritesAppService.DeleteAsync(id);
    }

    [HttpGet]
    [Route("as-excel-file")]
    public virtual Task<Ixtetor.Galralin.Content.IRemoteStreamContent> GetListAsExcelFileAsync(FavoriteExcelDownloadDto input)
    {
        return _favoritesAppService.GetListAsExcelFileAsync(input);
    }

    [HttpGet]
    [Route("download-token")]
    public virtual Task<DownloadTokenResultDto> GetDownloadTokenAsync()
    {
        return _favoritesAppService.GetDownloadTokenAsync();
    }

}
