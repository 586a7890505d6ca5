/*
 * Provides a shortcut scheme registered as "Default" by returning the "Default.xml" resource
 * stream found in its own assembly.
 */
using System.IO;
using System.Runtime.CompilerServices;
using Devart.Shell.Common.Utils;
using Devart.Shell;

namespace ShortcutSchemes
{
    [ShortcutSchemeAddon("Default")]
    class DefaultShortcutScheme: IShortcutSchemeComponent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream GetScheme()
        {
            // GetType() resolves the runtime type, so a derived class would search its own
            // assembly instead.
            return AssemblyUtils.FindResource(GetType().Assembly, "Default.xml");
        }
    }
}
