/*
 * Gives the signed-in user create, read, update and delete over the favorites in their own lists,
 * ordered by list name and then item id, with paging by list name.
 */
using Ixtetor.Galralin.UserFavorites.Favorites;

namespace Ixtetor.Galralin.UserFavorites.MyFavorites;

public class MyFavoritesAppService(UserFavoritesDbContext dbContext, CurrentUser currentUser)
    : CrudAppService<Favorite, MyFavoriteDto, MyFavoriteCreateDto, MyFavoriteUpdateDto>(dbContext), IMyFavoritesAppService
{
    protected override IQueryable<Favorite> Query
    {
        get
        {
            var userId = currentUser.Id;
            // Filters through the list's UserId without loading the list, since MyFavoriteDto
            // needs only FavoriteListId.
            return DbContext.Favorites.Where(favorite => favorite.FavoriteList.UserId == userId)
                .OrderBy(favorite => favorite.FavoriteList.Name).ThenBy(favorite => favorite.ItemId);
        }
    }

    protected override Task BeforeSaveAsync(Favorite favorite)
    {
        var userId = currentUser.Id;
        // The target list must belong to the caller; another user's list id throws
        // KeyNotFoundException, so nothing is saved.
        return FindAsync(DbContext.FavoriteLists.Where(list => list.UserId == userId), favorite.FavoriteListId);
    }

    public virtual Task<PagedResultDto<MyFavoriteDto>> GetListByListNameAsync(string listName, GetMyFavoritesInput input) =>
        GetPagedAsync(Query.Where(favorite => favorite.FavoriteList.Name == listName), input, favorite => favorite.Adapt<MyFavoriteDto>());

    public virtual Task<PagedResultDto<MyFavoriteDto>> GetListAsync(GetMyFavoritesInput input) =>
        GetPagedAsync(Query, input, favorite => favorite.Adapt<MyFavoriteDto>());
}
