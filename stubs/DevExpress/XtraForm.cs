// Stand-in for DevExpress.XtraEditors.XtraForm (the UI suite's skinned form): a plain WinForms form.
namespace DevExpress.XtraEditors
{
    public partial class XtraForm : System.Windows.Forms.Form
    {
    }
}
