/*
 * Makes the lookup popup show no close button or size bar and fit its height to the filtered rows
 * whenever the filter list changes while the popup is open. The popup hides itself when no rows
 * remain.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;

namespace SqlSearch.Controls
{
  class XtraPopupLookUpEditForm : PopupLookUpEditForm
  {
    #region Fields
    Size _borderSize;
    #endregion
    #region Methods

    #region Constructor

    public XtraPopupLookUpEditForm(LookUpEdit edit)
      : base(edit)
    {
      this.fCloseButtonStyle = BlobCloseButtonStyle.None;
      this.ViewInfo.ShowSizeBar = false;
      Filter.FilteredListChanged += new EventHandler(Filter_FilteredListChanged);
      _borderSize = this.ViewInfo.CalcBorderSize();
    }

    protected override void Dispose(bool disposing)
    {
      Filter.FilteredListChanged -= new EventHandler(Filter_FilteredListChanged);
      base.Dispose(disposing);
    }

    #endregion

    void Filter_FilteredListChanged(object sender, EventArgs e)
    {
      if(this.OwnerEdit.IsPopupOpen)
      {
        // For example, 5 rows of 18 pixels with a border height of 4 give a height of 94; the
        // width is kept.
        this.Size = new Size(this.Size.Width, Filter.RowCount * this.ViewInfo.RowHeight + _borderSize.Height);
        this.Visible = Filter.RowCount > 0;
      }
    }

    #endregion
  }
}
