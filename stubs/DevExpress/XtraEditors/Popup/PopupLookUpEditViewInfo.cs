// Stand-in for DevExpress's popup view info: row height from the font, border from the form's frame.
using System.Drawing;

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

        public Size CalcBorderSize() => new Size(form.Width - form.ClientSize.Width, form.Height - form.ClientSize.Height);
    }
}
