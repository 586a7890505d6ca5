/*
 * Implements IShortcutSchemeComponent for the scheme named "SqlNavigator" by returning a stream
 * over a resource in the assembly that defines Devart.DbForge.SR.
 */
using System.Runtime.CompilerServices;

namespace SqlNavigatorShortcuts
{
    #region Public Types

    /// <summary>
    /// Provides storage for SqlNavigator style shortcut scheme.
    /// </summary>
    [Devart.Shell.ShortcutScheme("SqlNavigator")]
    internal class SqlNavigatorShortcutScheme : Devart.Shell.IShortcutSchemeComponent
    {
        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.IO.Stream GetScheme()
        {
            // The resource is located by the value from OlNgx34j75(12652), and FindResource's
            // result is returned unchecked.
            return Devart.Shell.Common.Utils.AssemblyUtils.FindResource(typeof(Devart.DbForge.SR).Assembly, LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(12652));
        }

        #endregion
    }

    #endregion
}
