/*
 * Maps HTTP requests under api/user-favorites/favorite-lists onto IFavoriteListsAppService calls.
 * Each action forwards its arguments unchanged to the service stored at construction and returns
 * the service's task without awaiting it, so this class adds no logic of its own. Actions are
 * virtual, so a derived controller can replace single endpoints.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Asp.Versioning;
using Ixtetor.Galralin.AspNetCore.Mvc;
using Ixtetor.Galralin.Application.Dtos;
using Ixtetor.Galralin.UserFavorites.FavoriteLists;
using Ixtetor.Galralin.UserFavorites.Shared;

namespace Ixtetor.Galralin.UserFavorites.FavoriteLists;

[RemoteService(true, Name = "UserFavorites")]
[Area("userFavorites")]
[ControllerName("FavoriteList")]
[Route("api/user-favorites/favorite-lists")]

public abstract class FavoriteListControllerBase : GalralinController
{
    /// <summary>
    /// Set once by the constructor; protected so subclasses can call the service from added or
    /// overridden actions.
    /// </summary>
    protected IFavoriteListsAppService _favoriteListsAppService;

    public FavoriteListControllerBase(IFavoriteListsAppService favoriteListsAppService)
    {
        _favoriteListsAppService = favoriteListsAppService;
    }

    [HttpGet]
    public virtual Task<PagedResultDto<FavoriteListDto>> GetListAsync(GetFavoriteListsInput input)
    {
        return _favoriteListsAppService.GetListAsync(input);
    }

    /// <summary>
    /// {id} has no route constraint, but the literal routes as-excel-file and download-token still
    /// win over it because ASP.NET Core ranks literal segments above parameters.
    /// </summary>
    [HttpGet]
    [Route("{id}")]
    public virtual Task<FavoriteListDto> GetAsync(Guid id)
    {
        return _favoriteListsAppService.GetAsync(id);
    }

    [HttpPost]
    public virtual Task<FavoriteListDto> CreateAsync(FavoriteListCreateDto input)
    {
        return _favoriteListsAppService.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<FavoriteListDto> UpdateAsync(Guid id, FavoriteListUpdateDto input)
    {
        return _favoriteListsAppService.UpdateAsync(id, input);
    }

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
    {
        return _favoriteListsAppService.DeleteAsync(id);
    }

    [HttpGet]
    [Route("as-excel-file")]
    public virtual Task<Ixtetor.Galralin.Content.IRemoteStreamContent> GetListAsExcelFileAsync(FavoriteListExcelDownloadDto input)
    {
        return _favoriteListsAppService.GetListAsExcelFileAsync(input);
    }

    [HttpGet]
    [Route("download-token")]
    public virtual Task<Shared.DownloadTokenResultDto> GetDownloadTokenAsync()
    {
        return _favoriteListsAppService.GetDownloadTokenAsync();
    }

}
