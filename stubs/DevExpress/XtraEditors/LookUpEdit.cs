// Stand-in for DevExpress.XtraEditors.LookUpEdit on a plain WinForms TextBox: the popup lists the
// DataSource items that contain the typed text.
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors.Popup;

namespace DevExpress.XtraEditors
{
    public partial class LookUpEdit : TextBox
    {
        PopupLookUpEditForm popupForm;

        /// <summary>
        /// This stub holds the list on the edit as an IList; DevExpress sets it through
        /// Properties.DataSource, which takes an object.
        /// </summary>
        public IList DataSource { get; set; }
        public bool IsPopupOpen { get; private set; }
        public PopupLookUpEditForm PopupForm => popupForm;

        protected virtual PopupLookUpEditForm CreatePopupForm() => new PopupLookUpEditForm(this);

        public void ShowPopup()
        {
            if (popupForm == null)
                popupForm = CreatePopupForm();
            IsPopupOpen = true;
            popupForm.Show();
            popupForm.Filter.Apply(Text);
        }

        public void ClosePopup()
        {
            IsPopupOpen = false;
            popupForm?.Hide();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (IsPopupOpen)
                popupForm.Filter.Apply(Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                popupForm?.Dispose();
            base.Dispose(disposing);
        }
    }
}
