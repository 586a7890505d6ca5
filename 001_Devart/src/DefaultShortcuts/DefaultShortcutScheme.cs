/*
 * Implements IShortcutSchemeComponent for the scheme named "Default" in its attribute, returning a
 * stream over a resource in the assembly that defines Devart.DbForge.SR.
 */
using Devart.Shell;
using System.ComponentModel.Design;
using System.IO;
using System.Runtime.CompilerServices;

namespace DefaultShortcuts
{
    #region Public Types

    /// <summary>
    /// Provides storage for shortcut scheme.
    /// </summary>
    [ShortcutSchemeAddon("Default")]
    internal class DefaultShortcutScheme : IShortcutSchemeComponent
    {
        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.IO.Stream GetScheme()
        {
            // The resource is located by the value from OlNgx34j75(12292), and FindResource's
            // result is returned as is, with no check here.
            return Devart.Shell.Common.Utils.AssemblyUtils.FindResource(typeof(Devart.DbForge.SR).Assembly, LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(12292));
        }

        #endregion
    }

    #endregion
}
