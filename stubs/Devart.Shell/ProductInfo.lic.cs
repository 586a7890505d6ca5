// Stand-in for the shell framework's product information contract: the product version.
using System;

namespace Devart.Shell
{
    public partial interface IProductInfo
    {
        Version Version { get; }
    }
}
