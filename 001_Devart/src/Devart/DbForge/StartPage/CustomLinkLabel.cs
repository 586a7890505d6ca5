/*
 * Turns the label into a clickable link. It starts with a blue link colour and raises LinkClicked
 * each time a mouse button is released on the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.DbForge.StartPage
{
    public class CustomLinkLabel : CustomLabel
    {
        Color linkColor;
        Color focusedLinkColor;
        Color pressedLinkColor;

        public CustomLinkLabel()
        {
            LinkColor = Color.FromArgb(82, 127, 189);
        }

        public Color LinkColor
        {
            get { return linkColor; }
            set { linkColor = value; }
        }

        public Color FocusedLinkColor
        {
            get { return focusedLinkColor; }
            set { focusedLinkColor = value; }
        }

        public Color PressedLinkColor
        {
            get { return pressedLinkColor; }
            set { pressedLinkColor = value; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Raised on the release of any mouse button; handlers get EventArgs.Empty, so nothing
            // tells them which button was used or where the pointer was.
            if (linkClicked != null)
                linkClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Backing delegate for LinkClicked, null until a handler is added.
        /// </summary>
        private EventHandler linkClicked;
        public event EventHandler LinkClicked
        {
            add { linkClicked += value; }
            remove { linkClicked -= value; }
        }        
    }
}
