/*
 * Two shortcut schemes, tagged "MSSMS" and "VC6", each return a stream over an XML menu-layout
 * resource looked up in the assembly that holds SR.
 */
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.DbForge;
using System.IO;

namespace MssmsShortcuts
{
	[ShortcutScheme("MSSMS")]
	class MssmsShortcutScheme : IShortcutSchemeComponent
	{
		public System.IO.Stream GetScheme()
		{
			return AssemblyUtils.FindResource(typeof(SR).Assembly, "Resources.MenuLayout-Ssms.xml");
		}
	}
}

namespace SchemeCollections
{
	[ShortcutScheme("VC6")]
	class Vc6ShortcutScheme : IShortcutSchemeComponent
	{
		public System.IO.Stream GetScheme()
		{
			return AssemblyUtils.FindResource(typeof (SR).Assembly, "Resources.MenuLayout-Vc6.xml");
		}
	}
}
