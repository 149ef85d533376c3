// Stand-in for the Galralin framework.
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;

namespace Ixtetor.Galralin.Modularity;

public class DependsOnAttribute(params Type[] dependedModuleTypes) : Attribute
{
    public Type[] DependedModuleTypes => dependedModuleTypes;
}

public class ServiceConfigurationContext(IServiceCollection services)
{
    public IServiceCollection Services => services;

    internal List<Delegate> PreConfigureActions { get; } = [];
}

public abstract class GalralinModule
{
    internal ServiceConfigurationContext Context { get; set; } = null!;

    public virtual void PreConfigureServices(ServiceConfigurationContext context)
    {
    }

    public virtual void ConfigureServices(ServiceConfigurationContext context)
    {
    }

    protected void PreConfigure<T>(Action<T> configureAction) => Context.PreConfigureActions.Add(configureAction);

    protected void Configure<TOptions>(Action<TOptions> configureOptions) where TOptions : class =>
        Context.Services.Configure(configureOptions);
}

public static class GalralinApplication
{
    public static IServiceCollection AddApplication<TModule>(this IServiceCollection services) where TModule : GalralinModule
    {
        var context = new ServiceConfigurationContext(services);
        var modules = new List<GalralinModule>();
        Load(typeof(TModule));
        modules.ForEach(module => module.PreConfigureServices(context));
        modules.ForEach(module => module.ConfigureServices(context));
        return services;

        void Load(Type moduleType)
        {
            if (modules.Any(module => module.GetType() == moduleType))
            {
                return;
            }
            foreach (var dependsOn in moduleType.GetCustomAttributes<DependsOnAttribute>())
            {
                Array.ForEach(dependsOn.DependedModuleTypes, Load);
            }
            modules.Add((GalralinModule)Activator.CreateInstance(moduleType)!);
            modules[^1].Context = context;
        }
    }
}
