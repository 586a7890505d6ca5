// Stand-in for the shared database layer's resource class SR: its assembly holds the shortcut
// scheme streams (Resources/*.xml); the restricted functionality texts of the product info.
namespace Devart.DbForge
{
    public static partial class SR
    {
        public static string RestrictedFunctionalityMessage => "This functionality is not available in this edition. {0}";

        public static string RestrictedFunctionalityDetails => "Upgrade to a higher edition to use it.";
    }
}
