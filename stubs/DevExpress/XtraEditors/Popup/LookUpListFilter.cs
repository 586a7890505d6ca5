// Stand-in for DevExpress's lookup list filter: keeps the items containing the text (any case).
using System;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Popup
{
    public partial class LookUpListFilter
    {
        readonly LookUpEdit edit;

        public LookUpListFilter(LookUpEdit edit)
        {
            this.edit = edit;
        }

        public List<object> Rows { get; } = new List<object>();
        public int RowCount => Rows.Count;
        public event EventHandler FilteredListChanged;

        public void Apply(string text)
        {
            Rows.Clear();
            if (edit.DataSource != null)
                foreach (object item in edit.DataSource)
                    if (string.IsNullOrEmpty(text) || (item?.ToString() ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                        Rows.Add(item);
            FilteredListChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
