// Stand-in for the shell framework's progress dialog: a title, a bar and a Cancel button.
using System.Windows.Forms;

namespace Devart.Shell.Controls
{
    public partial class ProgressDialog : Form
    {
        readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Top };

        public ProgressDialog()
        {
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(bar);
            Controls.Add(cancel);
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 60);
        }

        public string Title { get => Text; set => Text = value; }
        public ProgressBarStyle Style { get => bar.Style; set => bar.Style = value; }
        public int Progress { get => bar.Value; set => bar.Value = value; }
    }
}
