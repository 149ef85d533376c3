// Stand-in for the Galralin framework.
namespace Ixtetor.Galralin;

public class RemoteServiceAttribute(bool isEnabled) : Attribute
{
    public bool IsEnabled => isEnabled;

    public string? Name { get; set; }
}
