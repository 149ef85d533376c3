// Stand-in for the Galralin framework.
namespace Ixtetor.Galralin.Localization;

public class GalralinLocalizationOptions
{
    public ResourceDictionary Resources { get; } = [];
}

public class ResourceDictionary : Dictionary<Type, BaseResourceTypes>
{
    public BaseResourceTypes Get<TResource>() =>
        TryGetValue(typeof(TResource), out var baseTypes) ? baseTypes : this[typeof(TResource)] = [];
}

public class BaseResourceTypes : List<Type>
{
    public BaseResourceTypes AddBaseTypes(params Type[] types)
    {
        AddRange(types);
        return this;
    }
}
