using System.Security.Claims;
using Microsoft.AspNetCore.Http;

namespace Ixtetor.Galralin.UserFavorites.Shared;

/// <summary>
/// Read Id before a query: EF would wrap the exception that answers 401.
/// </summary>
public class CurrentUser(IHttpContextAccessor httpContextAccessor)
{
    public Guid Id => Guid.TryParse(httpContextAccessor.HttpContext?.User.FindFirstValue(ClaimTypes.NameIdentifier), out var id)
        ? id
        : throw new UnauthorizedAccessException("No user is signed in.");
}
