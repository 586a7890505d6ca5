// Stand-in for the shell framework's IoC module registration contract.
namespace Devart.Shell
{
    public partial interface IIocModuleRegistration
    {
        void Register(IIocContainerBuilder builder);
    }
}
