// Stand-in for the shell framework's assembly helpers: finds a manifest resource by the end of its name.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Devart.Shell.Common.Utils
{
    public static partial class AssemblyUtils
    {
        public static Stream FindResource(Assembly assembly, string name)
        {
            var resource = assembly.GetManifestResourceNames()
                .FirstOrDefault(n => n == name || n.EndsWith("." + name, StringComparison.OrdinalIgnoreCase));
            return resource == null ? null : assembly.GetManifestResourceStream(resource);
        }
    }
}
