/*
 * Holds display data for one start-page jump entry: a name, a description, an image loaded on
 * demand from an image id, an optional hover image and a command. Set the id and size before Image
 * is first read, because the loaded image is cached.
 */
using System.Windows.Input;
using Devart.Shell.Common;

namespace StartPage
{
	class JumpToViewModel: ViewModelBase
    {
        private string _name;
        private object _imageHot;
        private object _image;
        private string _description;
        private int _imageId;
        private int _imageSize;
        private ICommand _command;

        /// <summary>
        /// The defaults give 48-pixel images and an id of -1, which Image treats as no image to
        /// load.
        /// </summary>
        public JumpToViewModel()
        {
            SetImageSize(48);
            SetImageId(-1);
        }

        public string Name
        {
            get { return _name; }
            // Every ampersand is removed, so "&Open" is stored as "Open".
            set { _name = value.Replace("&", string.Empty); }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public int GetImageId()
        {
            return _imageId;
        }

        public void SetImageId(int value)
        {
            _imageId = value;
        }

        public int GetImageSize()
        {
            return _imageSize;
        }

        public void SetImageSize(int value)
        {
            _imageSize = value;
        }
		
        public object Image
		{
            get
            {
                if (_image != null)
                    return _image;
				// Loads a square element, GetImageSize() pixels per side, from the XAML the image
				// service returns for the id. Later reads return this cached value without raising
				// a change notification.
				if (GetImageId() != -1 && _image == null)
					_image = XamlImage.LoadFrameworkElement(Devart.Shell.ServiceManager.Images.GetXaml(GetImageId(), Devart.Shell.SkinColors.All), GetImageSize(), GetImageSize());
                return _image;
            }
            set
            {
                if (_image != value)
                {
                    _image = value;
                    OnPropertyChanged("Image");
                }
            }
        }

        public object ImageHot
        {
            get
            {
                // Without its own hover image, the entry shows its normal image on hover.
                if (_imageHot == null)
                    return Image;
                return _imageHot;
            }
            set { _imageHot = value; }
        }

        public ICommand GetCommand()
        {
            return _command;
        }

        public void SetCommand(ICommand value)
        {
            _command = value;
        }
    }
}
