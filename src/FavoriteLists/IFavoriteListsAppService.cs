/*
 * Declares the list operations and their DTOs; create and update take UserId from the caller, so
 * the caller picks the owner.
 */
namespace Ixtetor.Galralin.UserFavorites.FavoriteLists;

public interface IFavoriteListsAppService
{
    Task<PagedResultDto<FavoriteListDto>> GetListAsync(GetFavoriteListsInput input);

    Task<FavoriteListDto> GetAsync(Guid id);

    Task<FavoriteListDto> CreateAsync(FavoriteListCreateDto input);

    Task<FavoriteListDto> UpdateAsync(Guid id, FavoriteListUpdateDto input);

    Task DeleteAsync(Guid id);

    Task<IRemoteStreamContent> GetListAsExcelFileAsync(FavoriteListExcelDownloadDto input);

    Task<DownloadTokenResultDto> GetDownloadTokenAsync();
}

public record FavoriteListDto(Guid Id, Guid UserId, string Name);

public record FavoriteListCreateDto(Guid UserId, string Name);

public record FavoriteListUpdateDto(Guid UserId, string Name);

/// <summary>
/// Adds no filter to paging, so a request carries only SkipCount and MaxResultCount.
/// </summary>
public class GetFavoriteListsInput : PagedResultRequestDto;

/// <summary>
/// ExcelDownloads refuses a null token.
/// </summary>
public record FavoriteListExcelDownloadDto(string? DownloadToken);
