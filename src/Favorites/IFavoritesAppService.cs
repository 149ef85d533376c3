/*
 * Declares the favorite operations. A favorite is returned alone as FavoriteDto or paired with its
 * list, writes refer to the list by id, and the lookup pages lists as pairs of id and display
 * name.
 */
using Ixtetor.Galralin.UserFavorites.FavoriteLists;

namespace Ixtetor.Galralin.UserFavorites.Favorites;

public interface IFavoritesAppService
{
    Task<PagedResultDto<FavoriteWithNavigationPropertiesDto>> GetListAsync(GetFavoritesInput input);

    Task<FavoriteWithNavigationPropertiesDto> GetWithNavigationPropertiesAsync(Guid id);

    Task<FavoriteDto> GetAsync(Guid id);

    /// <summary>
    /// Uses the Filter from LookupRequestDto to match part of the list name.
    /// </summary>
    Task<PagedResultDto<LookupDto<Guid>>> GetFavoriteListLookupAsync(LookupRequestDto input);

    Task<FavoriteDto> CreateAsync(FavoriteCreateDto input);

    Task<FavoriteDto> UpdateAsync(Guid id, FavoriteUpdateDto input);

    Task DeleteAsync(Guid id);

    Task<IRemoteStreamContent> GetListAsExcelFileAsync(FavoriteExcelDownloadDto input);

    Task<DownloadTokenResultDto> GetDownloadTokenAsync();
}

public record FavoriteDto(Guid Id, Guid FavoriteListId, string ItemId);

public record FavoriteWithNavigationPropertiesDto(FavoriteDto Favorite, FavoriteListDto FavoriteList);

public record FavoriteCreateDto(Guid FavoriteListId, string ItemId);

public record FavoriteUpdateDto(Guid FavoriteListId, string ItemId);

public class GetFavoritesInput : PagedResultRequestDto;

/// <summary>
/// Checked against tokens from GetDownloadTokenAsync.
/// </summary>
public record FavoriteExcelDownloadDto(string? DownloadToken);
