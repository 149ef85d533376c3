/*
 * Serves every user's favorite lists with no owner filter, sorted by name, and exports them to
 * Excel once a download token has been issued.
 */
namespace Ixtetor.Galralin.UserFavorites.FavoriteLists;

public class FavoriteList : Entity
{
    public Guid UserId { get; set; }

    public string Name { get; set; } = "";
}

public class FavoriteListsAppService(UserFavoritesDbContext dbContext, ExcelDownloads excelDownloads)
    : CrudAppService<FavoriteList, FavoriteListDto, FavoriteListCreateDto, FavoriteListUpdateDto>(dbContext), IFavoriteListsAppService
{
    /// <summary>
    /// Also bounds the inherited get, update and delete, so any list id can be reached.
    /// </summary>
    protected override IQueryable<FavoriteList> Query => DbContext.FavoriteLists.OrderBy(list => list.Name);

    public virtual Task<PagedResultDto<FavoriteListDto>> GetListAsync(GetFavoriteListsInput input) =>
        GetPagedAsync(Query, input, list => list.Adapt<FavoriteListDto>());

    /// <summary>
    /// Exports the Id, UserId and Name columns in name order.
    /// </summary>
    public virtual Task<IRemoteStreamContent> GetListAsExcelFileAsync(FavoriteListExcelDownloadDto input) =>
        excelDownloads.ToFileAsync(input.DownloadToken, Query.Select(list => new { list.Id, list.UserId, list.Name }), "FavoriteLists.xlsx");

    public virtual Task<DownloadTokenResultDto> GetDownloadTokenAsync() => excelDownloads.CreateTokenAsync();
}
