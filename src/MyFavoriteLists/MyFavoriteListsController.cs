/*
 * Maps HTTP requests under api/user-favorites/my-favorite-lists onto IMyFavoriteListsAppService.
 * Unlike the favorite-list controllers, it derives from GalralinUserFavoritesController, so it
 * gets this module's localization resource. It implements the interface itself, with actions that
 * forward arguments unchanged and return the service's task.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Asp.Versioning;
using Ixtetor.Galralin.AspNetCore.Mvc;
using Ixtetor.Galralin.Application.Dtos;
using Ixtetor.Galralin.UserFavorites.MyFavoriteLists;

namespace Ixtetor.Galralin.UserFavorites.MyFavoriteLists;

[RemoteService(true, Name = "UserFavorites")]
[Area("userFavorites")]
[ControllerName("MyFavoriteList")]
[Route("api/user-favorites/my-favorite-lists")]

public class MyFavoriteListsController : GalralinUserFavoritesController, IMyFavoriteListsAppService
{
    /// <summary>
    /// Private and readonly, so subclasses overriding the virtual actions cannot reach the service
    /// through this field.
    /// </summary>
    private readonly IMyFavoriteListsAppService appService;

    public MyFavoriteListsController(IMyFavoriteListsAppService appService)
    {
        this.appService = appService;
    }

    [HttpGet]
    public virtual Task<PagedResultDto<MyFavoriteListDto>> GetListAsync(GetMyFavoriteListsInput input)
    {
        return appService.GetListAsync(input);
    }

    /// <summary>
    /// GET, PUT and DELETE share the {id} template and differ only by HTTP method.
    /// </summary>
    [HttpGet]
    [Route("{id}")]
    public virtual Task<MyFavoriteListDto> GetAsync(Guid id)
    {
        return appService.GetAsync(id);
    }

    [HttpPost]
    public virtual Task<MyFavoriteListDto> CreateAsync(MyFavoriteListCreateDto input)
    {
        return appService.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<MyFavoriteListDto> UpdateAsync(Guid id, MyFavoriteListUpdateDto input)
    {
        return appService.UpdateAsync(id, input);
    }

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
    {
        return appService.DeleteAsync(id);
    }

}
