namespace Devart.DbForge.MySql.App
{
	using System.Drawing;
	using System.Windows.Forms;
	using Devart.Cef.WinForms;
	using Devart.Shell;

	/// <summary>
	/// The product tour: the product's tour page in the embedded browser; the page's "Close"
	/// callback closes the dialog.
	/// </summary>
	public class ProductTour : Form
	{
		public ProductTour()
		{
			Text = MySqlSR.ProductTourCmdText.Replace("&", "");
			Size = new Size(800, 600);
			StartPosition = FormStartPosition.CenterParent;
			var browser = new BrowserHost { Dock = DockStyle.Fill, StartUrl = ServiceManager.Shell.ProductInfo.GetString(ProductInfoString.TourUri) ?? "about:blank" };
			browser.WebBrowser.AddEventHandler("Close", (s, e) => Close());
			Controls.Add(browser);
		}
	}
}
