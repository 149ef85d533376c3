// Stand-in for the Galralin framework.
namespace Ixtetor.Galralin.Application.Dtos;

public class PagedResultRequestDto
{
    public int SkipCount { get; set; }

    public int MaxResultCount { get; set; } = 10;
}

public record PagedResultDto<T>(long TotalCount, IReadOnlyList<T> Items);
