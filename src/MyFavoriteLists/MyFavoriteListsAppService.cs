/*
 * Gives the signed-in user create, read, update and delete over their own favorite lists only,
 * sorted by name.
 */
using Ixtetor.Galralin.UserFavorites.FavoriteLists;

namespace Ixtetor.Galralin.UserFavorites.MyFavoriteLists;

public class MyFavoriteListsAppService(UserFavoritesDbContext dbContext, CurrentUser currentUser)
    : CrudAppService<FavoriteList, MyFavoriteListDto, MyFavoriteListCreateDto, MyFavoriteListUpdateDto>(dbContext), IMyFavoriteListsAppService
{
    protected override IQueryable<FavoriteList> Query
    {
        get
        {
            var userId = currentUser.Id;
            // Also bounds the inherited get, update and delete, so another user's list id throws
            // KeyNotFoundException.
            return DbContext.FavoriteLists.Where(list => list.UserId == userId).OrderBy(list => list.Name);
        }
    }

    protected override Task BeforeSaveAsync(FavoriteList list)
    {
        // Runs on both create and update, so the stored owner is always the caller.
        list.UserId = currentUser.Id;
        return Task.CompletedTask;
    }

    public virtual Task<PagedResultDto<MyFavoriteListDto>> GetListAsync(GetMyFavoriteListsInput input) =>
        GetPagedAsync(Query, input, list => list.Adapt<MyFavoriteListDto>());
}
