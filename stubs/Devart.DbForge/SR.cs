// Stand-in for the shared database layer's resource class SR: its assembly holds the shortcut
// scheme streams (Resources/*.xml).
namespace Devart.DbForge
{
    public static partial class SR
    {
    }
}
