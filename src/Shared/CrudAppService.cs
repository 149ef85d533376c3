/*
 * Shared create, read, update and delete. Each subclass supplies Query, which bounds what get,
 * update and delete can find, and may override BeforeSaveAsync, which runs before each create or
 * update is saved. DTOs are mapped with Mapster's Adapt.
 */
namespace Ixtetor.Galralin.UserFavorites.Shared;

public abstract class Entity
{
    public Guid Id { get; set; }
}

public abstract class CrudAppService<TEntity, TDto, TCreateInput, TUpdateInput>(UserFavoritesDbContext dbContext)
    where TEntity : Entity
{
    protected UserFavoritesDbContext DbContext => dbContext;

    protected abstract IQueryable<TEntity> Query { get; }

    protected virtual Task BeforeSaveAsync(TEntity entity) => Task.CompletedTask;

    public virtual async Task<TDto> GetAsync(Guid id) => (await FindAsync(Query, id)).Adapt<TDto>();

    /// <summary>
    /// Add starts tracking the entity, and EF Core gives its empty Guid key a generated value.
    /// </summary>
    public virtual Task<TDto> CreateAsync(TCreateInput input) => SaveAsync(dbContext.Add(input.Adapt<TEntity>()!).Entity);

    /// <summary>
    /// Adapt copies the input onto the tracked entity found through Query, so SaveChangesAsync
    /// writes the change.
    /// </summary>
    public virtual async Task<TDto> UpdateAsync(Guid id, TUpdateInput input) => await SaveAsync(input.Adapt(await FindAsync(Query, id)));

    public virtual async Task DeleteAsync(Guid id)
    {
        dbContext.Remove(await FindAsync(Query, id));
        await dbContext.SaveChangesAsync();
    }

    private async Task<TDto> SaveAsync(TEntity entity)
    {
        await BeforeSaveAsync(entity);
        await dbContext.SaveChangesAsync();
        return entity.Adapt<TDto>();
    }

    protected static async Task<T> FindAsync<T>(IQueryable<T> query, Guid id) where T : Entity =>
        await query.FirstOrDefaultAsync(entity => entity.Id == id) ?? throw new KeyNotFoundException($"{typeof(T).Name} {id} was not found.");

    /// <summary>
    /// Runs two queries, a count of the whole query and then one page. With two rows, SkipCount 0
    /// and MaxResultCount 1, TotalCount is 2 and one item comes back.
    /// </summary>
    protected static async Task<PagedResultDto<TResult>> GetPagedAsync<TSource, TResult>(
        IQueryable<TSource> query, PagedResultRequestDto input, Func<TSource, TResult> map) =>
        new(await query.CountAsync(), (await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync()).Select(map).ToList());
}
