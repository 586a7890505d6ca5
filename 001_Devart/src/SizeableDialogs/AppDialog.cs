/*
 * Sealed sizeable dialog whose non-inlined constructor only calls the base constructor.
 */
using System.Runtime.CompilerServices;
using Devart.Shell.Controls;

namespace SizeableDialogs
{
	internal sealed class AppDialog : SizeableDialog
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AppDialog()
			: base()
		{

		}
	}
}
