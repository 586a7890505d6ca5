/*
 * Holds the data for one tile: a name, a normal image and a hot image, and a list of items typed
 * by the alias for StartPage.JumpToViewModel. Callers fill the list by adding to the instance that
 * GetItems returns.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Media;

using ProductItem = StartPage.JumpToViewModel;

namespace ProductCatalog
{
    internal class ProductTile
    {
        /// <summary>
        /// This stays null until GetItems is first called; after that the same list is handed out
        /// every time.
        /// </summary>
        private List<ProductItem> items;

        private string name;

        private ImageSource image;

        /// <summary>
        /// Holds a second image next to Image; this class stores both and never chooses between
        /// them.
        /// </summary>
        private ImageSource imageHot;

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                name = value;
            }
        }

        public ImageSource Image
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return image;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                image = value;
            }
        }

        public ImageSource ImageHot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return imageHot;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                imageHot = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public List<ProductItem> GetItems()
        {
            // The list is created lazily, so callers always get a non-null list and their
            // additions stay visible to later calls.
            if (items == null)
            {
                items = new List<ProductItem>();
            }
            return items;
        }
    }
}
