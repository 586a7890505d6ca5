/*
 * Opens a fixed URI. Links beginning with mailto: go to the system shell, and all others go to the
 * product's new-window opener with the parameter appended.
 */
using System;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using System.Diagnostics;
using CommandBase = Shell.Commands.AlwaysEnabledCommand;

namespace Shell.Commands
{
	# region OpenLinkCommand
	internal class OpenLinkCommand : CommandBase
	{
		string _uri;

		public OpenLinkCommand(string uri)
		{
			_uri = uri;
		}

		public override void Execute(object parameter)
		{
			string uri = _uri;
			if (!String.IsNullOrEmpty(uri))
			{
				// The mailto: prefix matches in any letter case. For other links the parameter is
				// concatenated, so a null parameter leaves the URI unchanged.
				if (uri.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
				{
					Process process = new Process();
					process.StartInfo.FileName = uri;
					process.StartInfo.UseShellExecute = true;
					process.Start();
				}
				else
					ServiceManager.Shell.ProductInfo.OpenLinkNewWindow(uri + parameter, "startpage");				    
			}
		}
	}
	# endregion
}
