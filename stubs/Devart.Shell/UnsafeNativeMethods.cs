// Stand-in for Devart.Common.UnsafeNativeMethods (user32 calls). GetFocus/SetFocus work on this
// process's own WinForms controls, so they also run under Mono where user32 is absent.
using System;
using System.Windows.Forms;

namespace Devart.Common
{
    public static partial class UnsafeNativeMethods
    {
        public static IntPtr GetFocus()
        {
            Control control = Form.ActiveForm;
            while (control is ContainerControl container && container.ActiveControl != null)
            {
                control = container.ActiveControl;
            }
            return control == null ? IntPtr.Zero : control.Handle;
        }

        public static IntPtr SetFocus(IntPtr hWnd)
        {
            IntPtr previous = GetFocus();
            Control.FromHandle(hWnd)?.Focus();
            return previous;
        }
    }
}
