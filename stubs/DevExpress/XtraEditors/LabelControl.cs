// Stand-in for DevExpress.XtraEditors.LabelControl (the UI suite's label): a WinForms label with
// an appearance font and a line drawn beside its text.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        Vertical,
    }

    public enum LineLocation
    {
        Bottom,
    }

    public partial class LabelControl : Label
    {
        public LabelControl()
        {
            Appearance.Changed += (s, e) => Font = Appearance.Font ?? Font;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public LabelAutoSizeMode AutoSizeMode { get; set; }

        public LineLocation LineLocation { get; set; }

        public bool LineVisible { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (LineVisible && LineLocation == LineLocation.Bottom)
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
        }
    }
}
