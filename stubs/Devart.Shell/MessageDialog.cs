// Stand-in for the shell framework's message box: shows the message and keeps the last one
// shown, so that what a command told the user can be read back.
using System.Windows.Forms;

namespace Devart.Shell
{
    public static partial class MessageDialog
    {
        public static string LastMessage { get; private set; }

        /// <summary>When false, messages are only recorded (for runs without a user).</summary>
        public static bool Interactive { get; set; } = true;

        public static DialogResult Show(string message)
        {
            LastMessage = message;
            return Interactive ? MessageBox.Show(message) : DialogResult.OK;
        }
    }
}

namespace Devart.Shell
{
    public static partial class ErrorsRes
    {
        public static string FeatureNotSupported => "This feature is not supported in the current edition.";
    }
}
