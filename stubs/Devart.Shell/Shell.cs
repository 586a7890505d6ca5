// Stand-in for the shell framework's running shell, as the parts see it.
namespace Devart.Shell
{
    public enum IdeType
    {
        Studio,
        StudioShell,
        Vs2010,
    }

    public partial interface IShell
    {
        IProductInfo ProductInfo { get; }
        IdeType IdeType { get; }
    }
}
