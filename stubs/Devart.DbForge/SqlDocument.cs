// Stand-in for the shared database layer's SQL document: a document with a connection, a
// database and the text of its editor.
using System.Windows.Forms;
using Devart.Shell;

namespace Devart.DbForge
{
    public partial interface ISqlDocument
    {
        IDataConnectionSupport ConnectionSupport { get; set; }
        string DatabaseName { get; set; }
    }

    public class SqlDocument : Document, ISqlDocument, ITextEditor
    {
        public IDataConnectionSupport ConnectionSupport { get; set; }
        public string DatabaseName { get; set; }
        public string Text { get; set; } = string.Empty;
        public ITextEditor TextEditor => this;

        public virtual DialogResult ShowWinFormsDialog(Form form) => form.ShowDialog();
    }

    public static partial class DocumentUtils
    {
        static int sqlNumber;

        /// <summary>The name of a new document: the given one, else SQL1, SQL2, ...</summary>
        public static string GenerateSqlMoniker(string name, string view)
        {
            return (string.IsNullOrEmpty(name) ? "SQL" + System.Threading.Interlocked.Increment(ref sqlNumber) : name) + (view == "Design" ? ".qb" : ".sql");
        }
    }

    public static partial class DbForgeUtils
    {
        public static void ShowNotSupportedMessage(string message)
        {
            MessageDialog.Show(message);
        }
    }
}
