// Stand-in for the shell framework's image service contract: images by id, as bitmaps or XAML.
namespace Devart.Shell
{
    [System.Flags]
    public enum SkinColors
    {
        None = 0,
        All = -1,
    }

    public partial interface IImagesService
    {
        System.Drawing.Image GetImage(int id);
        string GetXaml(int id, SkinColors colors);
    }
}
