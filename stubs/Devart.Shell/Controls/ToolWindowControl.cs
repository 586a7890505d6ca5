// Stand-in for the shell framework's tool windows: the contract of a tool window's control, its
// base class, and the attribute that names it (id, caption from a resource class, image, feature).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell
{
    public partial interface IToolWindow
    {
    }

    public partial interface IToolWindowControl
    {
        event EventHandler Activated;
        Size FloatingSize { get; }
        event EventHandler FloatingSizeChanged;
        void OnToolWindowActivated();
        void OnToolWindowClosed();
        bool OnToolWindowClosing();
        string UIContext { get; }
        IToolWindow Window { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ToolWindowAttribute : Attribute
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Type Resource { get; set; }
        public int ImageId { get; set; }
        public string Feature { get; set; }

        /// <summary>The caption: the Name property of the resource class, else Name itself.</summary>
        public string Caption => Resource?.GetProperty(Name)?.GetValue(null) as string ?? Name;
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ToolWindowLayoutAttribute : Attribute
    {
        public bool RestoreVisibility { get; set; }
        public bool Pinned { get; set; }
    }
}

namespace Devart.Shell.Controls
{
    public class ScalableControl : UserControl
    {
    }

    public class ToolWindowControl : ScalableControl, IToolWindowControl
    {
        public event EventHandler Activated;
        public event EventHandler FloatingSizeChanged;
        public virtual Size FloatingSize => Size.Empty;
        public virtual string UIContext => string.Empty;
        public IToolWindow Window { get; set; }
        public virtual void OnToolWindowActivated() => Activated?.Invoke(this, EventArgs.Empty);
        public virtual void OnToolWindowClosed() { }
        public virtual bool OnToolWindowClosing() => true;
    }
}
