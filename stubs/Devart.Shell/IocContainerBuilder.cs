// Stand-in for the shell framework's IoC container builder: a singleton is created once, at registration,
// with the container passed to its constructor when it takes one.
namespace Devart.Shell
{
    public partial class IocContainerBuilder : IIocContainerBuilder
    {
        readonly IIocContainer container;

        public IocContainerBuilder(IIocContainer container)
        {
            this.container = container;
        }

        public void RegisterSingletone<TImplementation, TService>() where TImplementation : TService
        {
            object instance;
            try
            {
                instance = container.Resolve<TImplementation>(container);
            }
            catch (System.InvalidOperationException)
            {
                instance = container.Resolve<TImplementation>();
            }
            container.RegisterInstance(typeof(TService), instance);
        }
    }
}
