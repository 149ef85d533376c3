/*
 * Declares per-user favorite operations; the DTOs match the unfiltered ones, but the service
 * reaches only favorites whose list belongs to the caller.
 */
namespace Ixtetor.Galralin.UserFavorites.MyFavorites;

public interface IMyFavoritesAppService
{
    /// <summary>
    /// listName must equal the list's name exactly.
    /// </summary>
    Task<PagedResultDto<MyFavoriteDto>> GetListByListNameAsync(string listName, GetMyFavoritesInput input);

    Task<PagedResultDto<MyFavoriteDto>> GetListAsync(GetMyFavoritesInput input);

    Task<MyFavoriteDto> GetAsync(Guid id);

    Task<MyFavoriteDto> CreateAsync(MyFavoriteCreateDto input);

    Task<MyFavoriteDto> UpdateAsync(Guid id, MyFavoriteUpdateDto input);

    Task DeleteAsync(Guid id);
}

public record MyFavoriteDto(Guid Id, Guid FavoriteListId, string ItemId);

public record MyFavoriteCreateDto(Guid FavoriteListId, string ItemId);

public record MyFavoriteUpdateDto(Guid FavoriteListId, string ItemId);

public class GetMyFavoritesInput : PagedResultRequestDto;
