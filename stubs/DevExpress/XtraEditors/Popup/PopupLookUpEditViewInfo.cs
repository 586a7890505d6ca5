// Stand-in for DevExpress's popup view info: row height from the font; the popup draws a one-line
// frame (system border width) on each side.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public partial class PopupLookUpEditViewInfo
    {
        readonly PopupLookUpEditForm form;

        public PopupLookUpEditViewInfo(PopupLookUpEditForm form)
        {
            this.form = form;
        }

        public bool ShowSizeBar { get; set; } = true;

        public int RowHeight => form.Font.Height + 4;

        public Size CalcBorderSize() => new Size(2 * SystemInformation.BorderSize.Width, 2 * SystemInformation.BorderSize.Height);
    }
}
