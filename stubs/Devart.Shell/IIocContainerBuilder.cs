// Stand-in for the shell framework's IoC container builder contract (the method name is the framework's).
namespace Devart.Shell
{
    public partial interface IIocContainerBuilder
    {
        void RegisterSingletone<TImplementation, TService>() where TImplementation : TService;
    }
}
