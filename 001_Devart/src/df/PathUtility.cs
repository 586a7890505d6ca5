using System.IO;
using System.Reflection;

namespace df
{
    internal static class PathUtility
    {
        public static string GetAssemblyDirectory(Assembly assembly)
        {
            return Path.GetDirectoryName(assembly.Location);
        }
    }
}
