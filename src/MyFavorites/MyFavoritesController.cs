/*
 * Maps HTTP requests under api/user-favorites/my-favorites onto IMyFavoritesAppService, each
 * action forwarding its arguments unchanged and returning the service's task. Besides the usual
 * create, read, update and delete actions, it can list favorites for a list name taken from the
 * URL.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Asp.Versioning;
using Ixtetor.Galralin.AspNetCore.Mvc;
using Ixtetor.Galralin.Application.Dtos;
using Ixtetor.Galralin.UserFavorites.MyFavorites;

namespace Ixtetor.Galralin.UserFavorites.MyFavorites;

[RemoteService(true, Name = "UserFavorites")]
[Area("userFavorites")]
[ControllerName("MyFavorite")]
[Route("api/user-favorites/my-favorites")]

public class MyFavoritesController : GalralinUserFavoritesController, IMyFavoritesAppService
{
    /// <summary>
    /// Set once by the constructor and never replaced.
    /// </summary>
    private readonly IMyFavoritesAppService appService;

    public MyFavoritesController(IMyFavoritesAppService appService)
    {
        this.appService = appService;
    }

    /// <summary>
    /// For GET .../my-favorites/by-list/Books, listName is "Books" after URL decoding, and input is
    /// bound from the rest of the request; the two-segment path cannot match the single-segment
    /// {id} route.
    /// </summary>
    [HttpGet]
    [Route("by-list/{listName}")]
    public virtual Task<PagedResultDto<MyFavoriteDto>> GetListByListNameAsync(string listName, GetMyFavoritesInput input)
    {
        return appService.GetListByListNameAsync(listName, input);
    }

    [HttpGet]
    public virtual Task<PagedResultDto<MyFavoriteDto>> GetListAsync(GetMyFavoritesInput input)
    {
        return appService.GetListAsync(input);
    }

    [HttpGet]
    [Route("{id}")]
    public virtual Task<MyFavoriteDto> GetAsync(Guid id)
    {
        return appService.GetAsync(id);
    }

    [HttpPost]
    public virtual Task<MyFavoriteDto> CreateAsync(MyFavoriteCreateDto input)
    {
        return appService.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<MyFavoriteDto> UpdateAsync(Guid id, MyFavoriteUpdateDto input)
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
