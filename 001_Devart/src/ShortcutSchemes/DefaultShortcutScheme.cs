/*
 * Supplies the default shortcut scheme as a stream read from a resource embedded in the assembly
 * that defines SR.
 */
#pragma warning disable     1591         // Missing XML comment for publicly visible type or member
#pragma warning disable     1587         // XML comment is not placed on a valid element

using System.IO;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.DbForge;
using System.Runtime.CompilerServices;

namespace ShortcutSchemes
{
  /// <summary>
  /// Registers this component under the scheme name Default.
  /// </summary>
  [ShortcutSchemeAddon("Default")]
  internal class DefaultShortcutScheme
    : IShortcutSchemeComponent
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Stream GetScheme()
    {
      return AssemblyUtils.FindResource(typeof(SR).Assembly, StringResources.StringLookup.HBkdSiutLw(12686));
    }
  }
}
