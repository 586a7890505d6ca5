/*
 * Converts System.Drawing bitmaps and colors into their WPF counterparts, and defines FileItem, a
 * view model that stores a file's name, path, image, position, description and tooltip. Of all its
 * members, only the Image setter raises a change notification. TooltipVisibility holds no state of
 * its own and is worked out from FilePath on each read.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using ImageExtensions;
using Devart.Common;
using FileItems;

namespace ImageExtensions
{
    internal static class BitmapExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.Imaging.BitmapSource ToBitmapSource(this System.Drawing.Bitmap c)
        {
            // GetHbitmap creates a new GDI bitmap handle that the caller owns, so this method has
            // to release it once the WPF copy exists.
            IntPtr bmpPt = c.GetHbitmap();
            // Int32Rect.Empty takes the whole bitmap and FromEmptyOptions keeps its original size,
            // so the result has the same pixel dimensions as the source.
            System.Windows.Media.Imaging.BitmapSource bitmapSource =
             System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                    bmpPt,
                    IntPtr.Zero,
                    System.Windows.Int32Rect.Empty,
                    System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

            //delete HBitmap object otherwise leads to memory leak
            UnsafeNativeMethods.DeleteObject(bmpPt);
            return bitmapSource;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ToMediaColor(this System.Drawing.Color c)
        {
            // Each channel is copied unchanged, so alpha 128 with red 10, green 20 and blue 30
            // becomes a WPF color with those same four bytes.
            return System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);
        }
    }
}

namespace FileItems
{
    internal class FileItem : Devart.Shell.Common.ViewModelBase
    {
        /// <summary>
        /// Typed as object, so whatever image form a view binds to can be stored here.
        /// </summary>
        private object image;
        private string name;
        private string filePath;
        private int position;
        private string description;
        private string tooltip;
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { name = value; }
        }

        public string FilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return filePath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { filePath = value; }
        }

        public object Image
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return image; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // For object operands this comparison is by reference, so assigning the same
                // instance again raises no notification.
                if (image != value)
                {
                    image = value;
                    // The argument passed is the value from OlNgx34j75(14076).
                    this.OnPropertyChanged(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(14076));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetPosition() { return position; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPosition(int value) { position = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDescription() { return description; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDescription(string value) { description = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetTooltip() { return tooltip; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTooltip(string value) { tooltip = value; }

        public Visibility TooltipVisibility
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Any non-empty path gives Visible, while null or "" gives Hidden, which in WPF
                // keeps the element's layout space.
                if (!String.IsNullOrEmpty(this.FilePath))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }
    }
}
