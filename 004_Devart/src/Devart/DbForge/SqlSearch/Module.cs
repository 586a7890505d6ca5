/*
 * Plugs the Search feature into the shell as a module. Attach is the only step with an effect: it
 * registers the search help keywords. Setup, InitializeCommands and Dispose do nothing, so Detach
 * ends up with no effect and never undoes that registration.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Devart.DbForge.Definitions;
using Devart.DbForge.Interfaces;
using Devart.DbForge.MySql;
using Devart.Shell;
using System.Reflection;
using Debugger = System.Diagnostics.Debugger;

namespace Devart.DbForge.SqlSearch
{
	[Guid("F7CD709A-0AB0-4CE2-83D1-C4BE98875073")]
	[Module("F7CD709A-0AB0-4CE2-83D1-C4BE98875073", false, Feature = "Search")]
	public class Module : IModule, IDisposable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Module()
		{
		}

		#region Implementation of IDisposable

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
		}

		#endregion

		#region Implementation of IModule

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Attach()
		{
			SqlSearchHelpKeywords.Register();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Detach()
		{
			// Dispose is empty, so this call releases nothing.
			Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Setup()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InitializeCommands()
		{
		}

		#endregion
	}
}
