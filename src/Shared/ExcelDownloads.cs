/*
 * Issues short-lived download tokens and turns a query into an xlsx file when a valid token is
 * presented.
 */
using Microsoft.Extensions.Caching.Memory;
using MiniExcelLibs;

namespace Ixtetor.Galralin.UserFavorites.Shared;

public class ExcelDownloads(IMemoryCache memoryCache)
{
    public Task<DownloadTokenResultDto> CreateTokenAsync()
    {
        var token = Guid.NewGuid().ToString("N");
        // The token expires 30 seconds after creation and is not removed when used.
        memoryCache.Set(token, true, TimeSpan.FromSeconds(30));
        return Task.FromResult(new DownloadTokenResultDto(token));
    }

    public async Task<IRemoteStreamContent> ToFileAsync<T>(string? token, IQueryable<T> rows, string fileName)
    {
        // A null, unknown or expired token throws before the rows are queried.
        if (token == null || !memoryCache.TryGetValue(token, out _))
        {
            throw new UnauthorizedAccessException("No valid download token.");
        }
        var stream = new MemoryStream();
        await stream.SaveAsAsync(await rows.ToListAsync());
        // Rewinds the stream so the response is read from the start.
        stream.Position = 0;
        return new RemoteStreamContent(stream, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet") { FileDownloadName = fileName };
    }
}
