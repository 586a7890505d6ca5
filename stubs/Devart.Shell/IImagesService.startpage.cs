// Stand-in for the shell framework's image service contract: images by id, as bitmaps or XAML.
namespace Devart.Shell
{
    [System.Flags]
    public enum SkinColors
    {
        None = 0,
        ColorEmphasisDonor = 1,
        ColorEmphasisReceiver = 2,
        ColorLink = 4,
        ColorBlueHeading = 8,
        All = -1,
    }

    public partial interface IImagesService
    {
        System.Drawing.Image GetImage(int id);
        string GetXaml(int id, SkinColors colors);
    }
}
