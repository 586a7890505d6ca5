// Stand-in for DevExpress.Utils.AppearanceObject (the UI suite's look of a control): the font a
// control uses when Options.UseFont is set.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public partial class AppearanceObject
    {
        Font font;

        public event EventHandler Changed;

        public Font Font
        {
            get => font;
            set { font = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public partial class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }
}
