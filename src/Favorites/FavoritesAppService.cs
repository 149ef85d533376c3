/*
 * Manages every user's favorites together with their list. Reads load the list for sorting and
 * output, writes first check that the target list exists, and lists can be looked up by part of
 * their name. The Excel export uses the same token check as the list service.
 */
using Ixtetor.Galralin.UserFavorites.FavoriteLists;

namespace Ixtetor.Galralin.UserFavorites.Favorites;

public class Favorite : Entity
{
    public Guid FavoriteListId { get; set; }

    public FavoriteList FavoriteList { get; set; } = null!;

    public string ItemId { get; set; } = "";
}

public class FavoritesAppService(UserFavoritesDbContext dbContext, ExcelDownloads excelDownloads)
    : CrudAppService<Favorite, FavoriteDto, FavoriteCreateDto, FavoriteUpdateDto>(dbContext), IFavoritesAppService
{
    protected override IQueryable<Favorite> Query =>
        DbContext.Favorites.Include(favorite => favorite.FavoriteList).OrderBy(favorite => favorite.FavoriteList.Name).ThenBy(favorite => favorite.ItemId);

    /// <summary>
    /// Loads the list only to check that it exists; a missing id throws KeyNotFoundException before
    /// SaveChangesAsync runs, so nothing is saved.
    /// </summary>
    protected override Task BeforeSaveAsync(Favorite favorite) => FindAsync(DbContext.FavoriteLists, favorite.FavoriteListId);

    public virtual Task<PagedResultDto<FavoriteWithNavigationPropertiesDto>> GetListAsync(GetFavoritesInput input) =>
        GetPagedAsync(Query, input, WithNavigationProperties);

    public virtual async Task<FavoriteWithNavigationPropertiesDto> GetWithNavigationPropertiesAsync(Guid id) =>
        WithNavigationProperties(await FindAsync(Query, id));

    /// <summary>
    /// A null Filter becomes an empty string, which every name contains; the filter "oo" matches
    /// "Books" but not "Films".
    /// </summary>
    public virtual Task<PagedResultDto<LookupDto<Guid>>> GetFavoriteListLookupAsync(LookupRequestDto input) => GetPagedAsync(
        DbContext.FavoriteLists.Where(list => list.Name.Contains(input.Filter ?? "")).OrderBy(list => list.Name),
        input,
        list => new LookupDto<Guid>(list.Id, list.Name));

    public virtual Task<IRemoteStreamContent> GetListAsExcelFileAsync(FavoriteExcelDownloadDto input) => excelDownloads.ToFileAsync(
        input.DownloadToken, Query.Select(favorite => new { ListName = favorite.FavoriteList.Name, favorite.ItemId }), "Favorites.xlsx");

    public virtual Task<DownloadTokenResultDto> GetDownloadTokenAsync() => excelDownloads.CreateTokenAsync();

    /// <summary>
    /// Needs FavoriteList to be loaded, which the Include in Query provides.
    /// </summary>
    private static FavoriteWithNavigationPropertiesDto WithNavigationProperties(Favorite favorite) =>
        new(favorite.Adapt<FavoriteDto>(), favorite.FavoriteList.Adapt<FavoriteListDto>());
}
