// Stand-in for the shell framework's shortcut scheme component: supplies the scheme's XML.
using System.IO;

namespace Devart.Shell
{
    public partial interface IShortcutSchemeComponent
    {
        Stream GetScheme();
    }
}
