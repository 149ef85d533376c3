// Stand-in for the Galralin framework.
namespace Localization.Resources.GalralinUi;

public class GalralinUiResource;
