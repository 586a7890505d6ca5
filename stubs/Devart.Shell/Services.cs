// Stand-in for the shell framework's plain services: features, modules (discovery by [Module]
// and their life cycle), documents and windows, projects and UI contexts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Devart.Shell
{
    public interface IFeaturesContainer
    {
        void AddFeature(string feature);
    }

    public partial interface IFeaturesService
    {
        bool IsAvailable(string feature);
    }

    public class FeaturesService : IFeaturesService, IFeaturesContainer
    {
        readonly HashSet<string> features = new HashSet<string>();

        public void AddFeature(string feature) => features.Add(feature);

        public bool IsAvailable(string feature) => features.Contains(feature);
    }

    public partial interface IModulesService
    {
        bool IsModuleRegistered(Guid id);
    }

    public class ModulesService : IModulesService
    {
        readonly Dictionary<Guid, object> modules = new Dictionary<Guid, object>();

        public IEnumerable<object> Attached => modules.Values.ToList();

        /// <summary>The types of the assemblies of the attached modules (the shell's own among them).</summary>
        public IEnumerable<Type> AttachedTypes => Attached.Select(m => m.GetType().Assembly).Distinct().SelectMany(LoadableTypes);

        public bool IsModuleRegistered(Guid id) => modules.ContainsKey(id);

        public void Register(Guid id, object module) => modules[id] = module;

        /// <summary>
        /// Creates every [Module] class of the given assemblies whose feature is available and
        /// attaches it, dependencies first.
        /// </summary>
        public void LoadModules(IEnumerable<Assembly> assemblies, IFeaturesService features)
        {
            var found = assemblies.SelectMany(LoadableTypes)
                .Where(t => typeof(IModule).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => new { Type = t, Info = t.GetCustomAttribute<ModuleAttribute>(false) })
                .Where(m => m.Info != null && !modules.ContainsKey(m.Info.Id)
                    && (m.Info.Feature == null || features.IsAvailable(m.Info.Feature)))
                .ToList();
            var pending = found.ToList();
            while (pending.Count > 0)
            {
                var ready = pending.FirstOrDefault(m => m.Type.GetCustomAttributes<ModuleDependencyAttribute>()
                    .All(d => modules.ContainsKey(d.Id) || !found.Any(f => f.Info.Id == d.Id))) ?? pending[0];
                pending.Remove(ready);
                var module = (IModule)Activator.CreateInstance(ready.Type, true);
                modules[ready.Info.Id] = module;
                module.Attach();
            }
        }

        public void InitializeCommands()
        {
            foreach (var module in Attached.OfType<IModule>())
                module.InitializeCommands();
        }

        public void Setup()
        {
            foreach (var module in Attached.OfType<IModule>())
                module.Setup();
        }

        public void DetachAll()
        {
            foreach (var module in Attached.OfType<IModule>().Reverse())
                module.Detach();
            modules.Clear();
        }

        internal static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }

        public static IEnumerable<Assembly> AssembliesBeside(Assembly main)
        {
            var result = new List<Assembly> { main };
            foreach (var file in Directory.GetFiles(Path.GetDirectoryName(new Uri(main.CodeBase).LocalPath), "*.dll"))
            {
                try
                {
                    var name = AssemblyName.GetAssemblyName(file);
                    var assembly = Assembly.Load(name);
                    if (!result.Contains(assembly) && assembly.GetReferencedAssemblies().Any(r => r.Name == typeof(IModule).Assembly.GetName().Name))
                        result.Add(assembly);
                }
                catch (Exception ex) when (ex is BadImageFormatException || ex is FileLoadException || ex is FileNotFoundException)
                {
                }
            }
            return result;
        }
    }

    public partial interface IDocument
    {
        string Moniker { get; }
        string View { get; }
        IWindow Window { get; set; }
    }

    public partial interface IWindow
    {
        IDocument Document { get; }
    }

    public class Document : IDocument
    {
        public string Moniker { get; set; }
        public string View { get; set; }
        public IWindow Window { get; set; }
    }

    public class Window : IWindow
    {
        public IDocument Document { get; set; }
        public System.Windows.Forms.Control Control { get; set; }
    }

    public partial interface IDocumentsService
    {
        IDocument CreateDocument(string moniker, string view, Guid editorId, bool isNew, object arg1 = null, object arg2 = null, object arg3 = null);
    }

    public partial interface IWindowsService
    {
        IWindow ActiveWindow { get; }
        IWindow CreateDocumentWindow(IDocument document);
    }

    /// <summary>
    /// Documents are made by the factory that the shell sets (the database layer makes SQL
    /// documents); each document window becomes a tab of the main window.
    /// </summary>
    public class DocumentsService : IDocumentsService, IWindowsService
    {
        public Func<string, string, IDocument> Factory { get; set; } = (moniker, view) => new Document { Moniker = moniker, View = view };

        public List<IWindow> Windows { get; } = new List<IWindow>();

        public event Action<IWindow> WindowCreated;

        public IDocument ActiveDocument => ActiveWindow?.Document;

        public IWindow ActiveWindow { get; set; }

        public IDocument CreateDocument(string moniker, string view, Guid editorId, bool isNew, object arg1 = null, object arg2 = null, object arg3 = null)
        {
            return Factory(moniker, view);
        }

        public IWindow CreateDocumentWindow(IDocument document)
        {
            var window = new Window { Document = document };
            document.Window = window;
            Windows.Add(window);
            ActiveWindow = window;
            WindowCreated?.Invoke(window);
            return window;
        }
    }

    public class ProjectFileInfo
    {
        public ProjectFileInfo(string name, string extension, Guid providerId)
        {
            Name = name;
            Extension = extension;
            ProviderId = providerId;
        }

        public string Name { get; }
        public string Extension { get; }
        public Guid ProviderId { get; }
    }

    public partial interface IProjectsService
    {
        void RegisterProjectInfo(ProjectFileInfo info);
    }

    public class ProjectsService : IProjectsService
    {
        public List<ProjectFileInfo> ProjectInfos { get; } = new List<ProjectFileInfo>();

        public void RegisterProjectInfo(ProjectFileInfo info) => ProjectInfos.Add(info);
    }

    public interface IUIContextsService
    {
        void BindCommandBar(string barName, Guid context);
    }

    public class UIContextsService : IUIContextsService
    {
        public Dictionary<string, Guid> BarContexts { get; } = new Dictionary<string, Guid>();

        public void BindCommandBar(string barName, Guid context) => BarContexts[barName] = context;
    }
}
