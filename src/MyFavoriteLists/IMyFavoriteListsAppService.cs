/*
 * Declares per-user list operations; the DTOs carry no UserId because the service fills it in from
 * the signed-in user and filters by it.
 */
namespace Ixtetor.Galralin.UserFavorites.MyFavoriteLists;

public interface IMyFavoriteListsAppService
{
    Task<PagedResultDto<MyFavoriteListDto>> GetListAsync(GetMyFavoriteListsInput input);

    Task<MyFavoriteListDto> GetAsync(Guid id);

    Task<MyFavoriteListDto> CreateAsync(MyFavoriteListCreateDto input);

    Task<MyFavoriteListDto> UpdateAsync(Guid id, MyFavoriteListUpdateDto input);

    Task DeleteAsync(Guid id);
}

public record MyFavoriteListDto(Guid Id, string Name);

public record MyFavoriteListCreateDto(string Name);

public record MyFavoriteListUpdateDto(string Name);

public class GetMyFavoriteListsInput : PagedResultRequestDto;
