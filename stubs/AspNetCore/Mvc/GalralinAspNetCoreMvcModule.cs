// Stand-in for the Galralin framework.
using System.Reflection;
using Ixtetor.Galralin.Modularity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.DependencyInjection;

namespace Ixtetor.Galralin.AspNetCore.Mvc;

public class GalralinAspNetCoreMvcModule : GalralinModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var mvcBuilder = context.Services.AddControllers(options =>
        {
            options.Conventions.Add(new BodyParameterConvention());
            options.Filters.Add(new StatusCodeExceptionFilter());
        });
        foreach (var configureAction in context.PreConfigureActions.OfType<Action<IMvcBuilder>>())
        {
            configureAction(mvcBuilder);
        }
    }

    private class BodyParameterConvention : IActionModelConvention
    {
        public void Apply(ActionModel action)
        {
            foreach (var parameter in action.Parameters.Where(p => p.ParameterType.IsClass && p.ParameterType != typeof(string)
                && action.Attributes.Any(attribute => attribute is HttpPostAttribute or HttpPutAttribute)))
            {
                parameter.BindingInfo = new BindingInfo { BindingSource = BindingSource.Body };
            }
        }
    }

    private class StatusCodeExceptionFilter : IExceptionFilter
    {
        public void OnException(ExceptionContext context)
        {
            var statusCode = context.Exception switch { KeyNotFoundException => 404, UnauthorizedAccessException => 401, _ => 0 };
            if (statusCode != 0)
            {
                context.Result = new ObjectResult(context.Exception.Message) { StatusCode = statusCode };
            }
        }
    }
}

public static class GalralinMvcBuilderExtensions
{
    public static IMvcBuilder AddApplicationPartIfNotExists(this IMvcBuilder mvcBuilder, Assembly assembly) =>
        mvcBuilder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(part => part.Assembly == assembly)
            ? mvcBuilder
            : mvcBuilder.AddApplicationPart(assembly);
}
