/*
 * DTOs shared by the services: download tokens and id-with-name lookups.
 */
namespace Ixtetor.Galralin.UserFavorites.Shared;

public record DownloadTokenResultDto(string Token);

public record LookupDto<TKey>(TKey Id, string DisplayName);

public class LookupRequestDto : PagedResultRequestDto
{
    public string? Filter { get; set; }
}
