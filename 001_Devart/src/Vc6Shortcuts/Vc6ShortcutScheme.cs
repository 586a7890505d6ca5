/*
 * Implements IShortcutSchemeComponent for the scheme named "VC6" by returning a stream over a
 * resource in the assembly that defines Devart.DbForge.SR.
 */
using System.Runtime.CompilerServices;

namespace Vc6Shortcuts
{
    #region Public Types

    /// <summary>
	/// Provides storage for VC6 style shortcut scheme.
    /// </summary>
    [Devart.Shell.ShortcutScheme("VC6")]
    internal class Vc6ShortcutScheme : Devart.Shell.IShortcutSchemeComponent
    {
        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.IO.Stream GetScheme()
        {
            // The lookup uses the value from OlNgx34j75(12796), and FindResource's result is
            // returned unchecked.
            return Devart.Shell.Common.Utils.AssemblyUtils.FindResource(typeof(Devart.DbForge.SR).Assembly, LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(12796));
        }

        #endregion
    }

    #endregion
}
