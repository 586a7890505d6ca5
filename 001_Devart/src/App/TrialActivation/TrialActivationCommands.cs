using Devart.DbForge.Core.Trial;
using Devart.Shell;
using Devart.DbForge.Trial;

namespace App.TrialActivation
{
	/// <summary>
	/// Forwards activation and deactivation requests for a product to command objects, creating a
	/// new command for each call.
	/// </summary>
	internal class TrialActivationCommands : IActivationCommands
	{
		public void Activate(IProductInfo productInfo)
		{
			new ActivateCommand().Execute(productInfo, false);
		}

		public void Deactivate(IProductInfo productInfo)
		{
			new DeactivateCommand().Execute(productInfo);
		}
	}
}
