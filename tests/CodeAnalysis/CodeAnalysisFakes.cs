/*
 * Fakes that let code-analysis tests run without a real shell. Shell.Setup builds a FakeEditor
 * holding the SQL and gives it a document window. It then registers a FakeShell, the editor's
 * documents, options and an InlineInvoke in the process-wide ServiceManager. FakeEditor answers
 * dialogs instead of showing them.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.Shell;
using Xunit;

namespace Tests.CodeAnalysis
{
    /// <summary>
    /// This collection does not run in parallel with others, since Setup replaces shared
    /// ServiceManager state.
    /// </summary>
    [CollectionDefinition("CodeAnalysis", DisableParallelization = true)]
    public class CodeAnalysisCollection { }

    class FakeShell : IShell
    {
        public IProductInfo ProductInfo => null;
        public IdeType IdeType { get; set; }
    }

    class FakeEditor : SqlDocument
    {
        public DocumentsService Documents = new DocumentsService();
        /// <summary>
        /// Decides what a ProgressDialog returns, OK by default; a test can swap it to act out a
        /// cancelled run.
        /// </summary>
        public Func<Form, DialogResult> ProgressResult = f => DialogResult.OK;
        public object[] Shown;
        public readonly ManualResetEvent ResultsShown = new ManualResetEvent(false);
        public IDocument ActiveDocument { set => Documents.ActiveWindow = value?.Window; }

        public override DialogResult ShowWinFormsDialog(Form form)
        {
            if (form is Devart.Shell.Controls.ProgressDialog)
                return ProgressResult(form);
            // Any other dialog is taken to hold a ListBox as its first control. Its items are
            // copied into Shown, and ResultsShown is set so a waiting test can read them.
            var list = (ListBox)form.Controls[0];
            Shown = new object[list.Items.Count];
            list.Items.CopyTo(Shown, 0);
            ResultsShown.Set();
            return DialogResult.OK;
        }
    }

    class InlineInvoke : ISynchronizeInvoke
    {
        public bool InvokeRequired => false;
        /// <summary>
        /// Runs the delegate at once on the calling thread and returns null, so callers get no
        /// async result to wait on.
        /// </summary>
        public IAsyncResult BeginInvoke(Delegate method, object[] args) { method.DynamicInvoke(args); return null; }
        public object EndInvoke(IAsyncResult result) => null;
        public object Invoke(Delegate method, object[] args) => method.DynamicInvoke(args);
    }

    class FakeCommand : Command
    {
        public FakeCommand()
        {
            Name = "AnalyzeCode";
            Group = "CodeAnalysis";
        }
    }

    static class Shell
    {
        public static FakeEditor Setup(string sql, IdeType ide = IdeType.Studio)
        {
            var editor = new FakeEditor { Text = sql };
            editor.Documents.CreateDocumentWindow(editor);
            // Each call replaces the shared shell, so the IdeType given here is what the code
            // under test sees.
            ServiceManager.Shell = new FakeShell { IdeType = ide };
            ServiceManager.AddService<IDocumentsService>(editor.Documents);
            ServiceManager.AddService<IOptionsService>(new OptionsService());
            ServiceManager.AddService<ISynchronizeInvoke>(new InlineInvoke());
            return editor;
        }
    }
}
