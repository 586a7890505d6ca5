// Stand-in for DevExpress.XtraEditors.Popup.PopupLookUpEditForm: a borderless WinForms form under the edit.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public partial class PopupLookUpEditForm : Form
    {
        protected BlobCloseButtonStyle fCloseButtonStyle = BlobCloseButtonStyle.Caption;

        public PopupLookUpEditForm(LookUpEdit ownerEdit)
        {
            OwnerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            ViewInfo = new PopupLookUpEditViewInfo(this);
            Filter = new LookUpListFilter(ownerEdit);
        }

        public LookUpEdit OwnerEdit { get; }
        public PopupLookUpEditViewInfo ViewInfo { get; }
        public LookUpListFilter Filter { get; }
        public BlobCloseButtonStyle CloseButtonStyle => fCloseButtonStyle;
    }
}
