// Stand-in for the shared database layer's application shell (the "App" version of a product): a
// studio shell on the product's information that registers the web browser service and loads the
// product's provider module, the module of the product's own assembly whose [Guid] is the
// product's ApplicationId, taken through its static Instance.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Devart.Shell;
using Devart.Shell.Studio;

namespace Devart.DbForge.App
{
    public abstract class AppShell : StudioShell
    {
        protected AppShell(IProductInfo productInfo)
            : base(new StudioInitParameters(productInfo) { MainFormCaption = productInfo.GetString(ProductInfoString.ApplicationName) })
        {
        }

        protected override void InitializeBaseServices()
        {
            base.InitializeBaseServices();
            ServiceManager.AddService<IWebBrowserService>(new WebBrowserService());
            var id = new Guid(ProductInfo.GetString(ProductInfoString.ApplicationId));
            Type type = GetType().Assembly.GetTypes().First(t => typeof(IModule).IsAssignableFrom(t)
                && t.GetCustomAttribute<GuidAttribute>() is GuidAttribute guid && new Guid(guid.Value) == id);
            var provider = (IModule)type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).GetValue(null);
            ((ModulesService)ServiceManager.Modules).Register(id, provider);
            provider.Attach();
        }

        sealed class WebBrowserService : IWebBrowserService
        {
        }
    }
}
