// Stand-in for DevExpress.XtraEditors.CheckEdit (the UI suite's check box): a WinForms check box
// whose caption is set through its Properties.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public partial class CheckEdit : CheckBox, ISupportInitialize
    {
        public CheckEdit()
        {
            Properties = new Repository.RepositoryItemCheckEdit(this);
        }

        public Repository.RepositoryItemCheckEdit Properties { get; }

        /// <summary>
        /// Empty in this stub, so nothing is deferred; in DevExpress, BeginInit holds property
        /// updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemCheckEdit : ISupportInitialize
    {
        readonly CheckEdit owner;

        public RepositoryItemCheckEdit(CheckEdit owner)
        {
            this.owner = owner;
        }

        public string Caption
        {
            get => owner.Text;
            set => owner.Text = value;
        }

        public bool AutoWidth
        {
            get => owner.AutoSize;
            set => owner.AutoSize = value;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
