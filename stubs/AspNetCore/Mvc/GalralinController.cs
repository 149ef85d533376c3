// Stand-in for the Galralin framework.
using Microsoft.AspNetCore.Mvc;

namespace Ixtetor.Galralin.AspNetCore.Mvc;

public abstract class GalralinControllerBase : ControllerBase
{
    protected Type? LocalizationResource { get; set; }
}

public abstract class GalralinController : GalralinControllerBase;
