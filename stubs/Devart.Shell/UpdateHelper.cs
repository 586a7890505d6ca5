// Stand-in for the shell framework's update helper: the shell counts as registered for the user
// once it has kept his options (the per-user options folder exists).
using System.IO;

namespace Devart.Shell
{
    public static partial class UpdateHelper
    {
        public static bool IsShellRegistered(IProductInfo productInfo)
        {
            return Directory.Exists(OptionsService.UserFolder);
        }
    }
}
