/*
 * Draws a label that never takes tab focus, made of an optional image at the left edge followed by
 * text, both centred vertically. While AutoSize is on, the label resizes itself to fit them.
 * Setting ImageId, Text, Font or AutoSize, and any size change, all go through GrowSize. GrowSize
 * measures the text on a Graphics made from the window handle and adds the image width plus a
 * 4-pixel gap. WndProc takes over message 0x0F to call OnPaint with its own update rectangle. For
 * message 0x14 it either fills BackColor itself or leaves the background to PaintBackground
 * subscribers, whom OnPaint calls first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Devart.Common;
using Devart.Shell;
namespace Devart.DbForge.StartPage
{
    public class CustomLabel : Control
    {
        /// <summary>
        /// Image looked up for ImageId and read by CalculateSize; OnPaint looks the image up again
        /// by id instead of using this field.
        /// </summary>
        Image img;
        bool autoSize;

        
        public CustomLabel() : base()
        {
            // Turning AutoSize on first makes the Font assignment below resize the control at
            // once, measuring on a Graphics made from Handle.
            this.AutoSize = true;
			Devart.Shell.Utils.WinUtils.FixFPU();
			this.Font = new Font("Tahoma", 11, FontStyle.Regular, GraphicsUnit.Pixel);
			this.TabStop = false;
        }

        
        /// <summary>
        /// -1 means no image; OnPaint draws one only for ids of 0 or more.
        /// </summary>
        int imageId = -1;
        public int ImageId
        {
            get { return imageId; } 
            set
            {
                imageId = value;
                // The lookup may give null, in which case sizing counts the text only.
                img = ServiceManager.Images.GetImage(imageId);
                GrowSize();
            }
        }

        public Image Icon
        {
            get { return img; }
        }

        public override bool AutoSize 
        {
            get { return autoSize; }
            set
            {
                autoSize = value;
                if (autoSize)
                    GrowSize();
            }
        }


        public override string Text
        {
            get { return base.Text; }
            set 
            {
                base.Text = value;
                GrowSize();
            }
        }

        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                GrowSize();
            }
        }

        /// <summary>
        /// Example: text measuring 60x13 with a 16x16 image gives 60 + 16 + 4 = 80 wide and 16
        /// high.
        /// </summary>
        protected Size CalculateSize()
        {
            Graphics g = Graphics.FromHwnd(this.Handle);

            Size size = GetTextExt(g);
            g.Dispose();

            if (img != null)
            {
                size.Width += img.Width + 4;
                if (img.Height > size.Height)
                    size.Height = img.Height;
            }

            return size;
        }

        protected Size GetTextExt(Graphics g)
        {
            // A width of int.MaxValue keeps the text from wrapping, so it is measured as one line
            // unless it has its own line breaks.
            SizeF sz = g.MeasureString(this.Text, this.Font, int.MaxValue);

            // The cast truncates fractions, so a width of 60.8 becomes 60.
            return new Size((int)sz.Width, (int)sz.Height);
        }

        protected virtual Color GetTextColor()
        {
            return this.ForeColor;
        }

        private void GrowSize()
        {
            // Does nothing when AutoSize is off, keeping whatever size the caller set.
            if (autoSize)
                Size = CalculateSize();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // While AutoSize is on, an outside size change is replaced by the measured size.
            GrowSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Subscribers paint the background first, so the image and text are drawn over it.
            if (paintBackground != null)
                paintBackground(this, e);

            int offsetX = 0;

            if (imageId >= 0)
            {
                Image img = ServiceManager.Images.GetImage(imageId);
                if (img != null)
                {
                    // The image sits at the control's left edge, centred on its height like the
                    // text, whatever part of it is repainted.
                    e.Graphics.DrawImage(img,
                        0,
                        (this.Height-img.Height)/2,
                        img.Width,
                        img.Height);

                    // The text starts after the image plus the same 4-pixel gap that CalculateSize
                    // reserves.
                    offsetX = img.Width + 4;
                }
            }

            Size sz = GetTextExt(e.Graphics);
            using (SolidBrush br = new SolidBrush(GetTextColor()))
            {
                // Centred with the measured height: a 13-pixel line in a 21-pixel control starts
                // at y = 4.
                e.Graphics.DrawString(Text, Font, br, offsetX, (this.Height - sz.Height) / 2);
            }
        }

        protected override void WndProc(ref Message m)
        {
			// When GetUpdateRect returns nonzero, the control runs its own BeginPaint/EndPaint
			// cycle around OnPaint instead of base handling, then returns 0.
			if (m.Msg == 0x0F)
			{
				Rectangle rc = Rectangle.Empty;
				if (UnsafeNativeMethods.GetUpdateRect(this.Handle, ref rc, 0) != 0)
				{
					NativeMethods.PAINTSTRUCT ps = new NativeMethods.PAINTSTRUCT();
					IntPtr hDC = UnsafeNativeMethods.BeginPaint(this.Handle, ref ps);

					if (hDC != IntPtr.Zero)
					{
						// An empty update size falls back to the whole client area.
						if (rc.Size == Size.Empty)
							rc = new Rectangle(Point.Empty, this.Size);

						Graphics g = Graphics.FromHdc(hDC);
						this.OnPaint(new PaintEventArgs(g, rc));
						g.Dispose();
					}

					// EndPaint runs even when BeginPaint gave no device context, closing the cycle
					// it opened.
					UnsafeNativeMethods.EndPaint(this.Handle, ref ps);

					m.Result = (IntPtr)0;

					return;
				}
			}
			else if (0x14 == m.Msg)
			{
			    // When there are subscribers, nothing is filled here, because OnPaint has them
			    // draw the background.
			    if (paintBackground == null)
			    {
			        using (Graphics g = Graphics.FromHwnd(m.HWnd))
					{
						using (SolidBrush brush = new SolidBrush(this.BackColor))
						{
							g.FillRectangle(brush, new Rectangle(Point.Empty, this.Size));
						}
					}
			    }
				// Returning without calling base.WndProc keeps the default handling of this
				// message from running.
				m.Result = (IntPtr)0;
				return;
			}

            base.WndProc(ref m);
        }

        /// <summary>
        /// Backing delegate for PaintBackground; OnPaint raises it with the same PaintEventArgs it
        /// received.
        /// </summary>
        private event PaintEventHandler paintBackground = null;
        public event PaintEventHandler PaintBackground
        {
            add { paintBackground += value; }
            remove { paintBackground -= value; }
        } 
    }
}
