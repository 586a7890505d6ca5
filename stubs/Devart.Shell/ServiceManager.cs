// Stand-in for the shell framework's service locator (Devart.Shell.ServiceManager).
// A small real shell: each service is a plain in-process object; parts extend the
// partial interfaces below with the members they call.
using System;
using System.Collections.Generic;

namespace Devart.Shell
{
    public static partial class ServiceManager
    {
        static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        static readonly Dictionary<Guid, IIocContainer> containers = new Dictionary<Guid, IIocContainer>();

        public static IShell Shell { get; set; }
        public static ICommandService Commands => GetService<ICommandService>();
        public static ICommandBarService CommandBars => GetService<ICommandBarService>();
        public static IFeaturesService Features => GetService<IFeaturesService>();
        public static IWindowsService Windows => GetService<IWindowsService>();
        public static IDocumentsService Documents => GetService<IDocumentsService>();
        public static IModulesService Modules => GetService<IModulesService>();
        public static IVisualStyleService VisualStyle => GetService<IVisualStyleService>();
        public static IConnectionsService Connections => GetService<IConnectionsService>();
        public static IProjectsService Projects => GetService<IProjectsService>();
        public static IOptionsService Options => GetService<IOptionsService>();
        public static IImagesService Images => GetService<IImagesService>();
        public static IHelpService Help => GetService<IHelpService>();
        public static IAnalyticsService Analytics => GetService<IAnalyticsService>();
        public static IIocContainer Container => GetService<IIocContainer>();
        public static System.ComponentModel.ISynchronizeInvoke SyncInvoke => GetService<System.ComponentModel.ISynchronizeInvoke>();

        public static T GetService<T>() where T : class
        {
            lock (services)
            {
                return services.TryGetValue(typeof(T), out object service) ? (T)service : null;
            }
        }

        public static bool IsServiceRegistered(Type serviceType)
        {
            lock (services)
            {
                return services.ContainsKey(serviceType);
            }
        }

        public static void AddService<T>(T service) where T : class
        {
            lock (services)
            {
                services[typeof(T)] = service;
            }
        }

        public static void RemoveService<T>() where T : class
        {
            lock (services)
            {
                services.Remove(typeof(T));
            }
        }

        public static IIocContainer GetContainer(Guid providerId)
        {
            lock (containers)
            {
                if (!containers.TryGetValue(providerId, out IIocContainer container))
                {
                    container = new IocContainer();
                    containers[providerId] = container;
                }
                return container;
            }
        }

        public static void TraceException(object sender, Exception exception)
        {
            Common.Tracer.WriteException(exception);
        }
    }

    public partial interface IShell { }
    public partial interface ICommandService { }
    public partial interface ICommandBarService { }
    public partial interface IFeaturesService { }
    public partial interface IWindowsService { }
    public partial interface IDocumentsService { }
    public partial interface IModulesService { }
    public partial interface IVisualStyleService { System.Drawing.Color GetColor(SkinColors color); }
    public partial interface IConnectionsService { }
    public partial interface IProjectsService { }
    public partial interface IOptionsService { }
    public partial interface IImagesService { }
    public partial interface IHelpService { }
    public partial interface IAnalyticsService { }
}
