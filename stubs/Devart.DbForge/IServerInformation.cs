// Stand-in for the shared database layer's server information.
namespace Devart.DbForge
{
    public partial interface IServerInformation
    {
        bool IsPropertySupported(string property);
        int ServerVersionNumber { get; }
    }
}
