// Stand-in for the shell framework's module contract: modules are found by [Module]
// in the loaded assemblies, attached when their feature is available, then detached.
using System;

namespace Devart.Shell
{
    public partial interface IModule
    {
        void Attach();
        void Detach();
        void InitializeCommands();
        void Setup();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class ModuleAttribute : Attribute
    {
        public ModuleAttribute(string id, bool autoLoad)
        {
            Id = new Guid(id);
            AutoLoad = autoLoad;
        }

        public Guid Id { get; }
        public bool AutoLoad { get; }
        public string Feature { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public partial class ModuleDependencyAttribute : Attribute
    {
        public ModuleDependencyAttribute(string id)
        {
            Id = new Guid(id);
        }

        public Guid Id { get; }
    }
}
