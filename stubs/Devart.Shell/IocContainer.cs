// Stand-in for the shell framework's IoC container: type registrations resolved by
// the longest public constructor whose parameters fit the given arguments.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.Shell
{
    public partial interface IIocContainer
    {
        void Register(Type serviceType, Type implementationType);
        void RegisterInstance(Type serviceType, object instance);
        bool IsRegistered<T>();
        T Resolve<T>(params object[] args);
    }

    public partial class IocContainer : IIocContainer
    {
        readonly Dictionary<Type, Type> types = new Dictionary<Type, Type>();
        readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

        public void Register(Type serviceType, Type implementationType) => types[serviceType] = implementationType;

        public void RegisterInstance(Type serviceType, object instance) => instances[serviceType] = instance;

        public bool IsRegistered<T>() => instances.ContainsKey(typeof(T)) || types.ContainsKey(typeof(T));

        public T Resolve<T>(params object[] args) => (T)Resolve(typeof(T), args ?? new object[0]);

        object Resolve(Type serviceType, object[] args)
        {
            if (instances.TryGetValue(serviceType, out object instance))
            {
                return instance;
            }
            if (!types.TryGetValue(serviceType, out Type type))
            {
                if (serviceType.IsAbstract)
                {
                    throw new InvalidOperationException($"Type '{serviceType}' is not registered.");
                }
                type = serviceType;
            }
            foreach (var ctor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var parameters = ctor.GetParameters();
                if (parameters.Length == args.Length
                    && parameters.Zip(args, (p, a) => a == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(a)).All(x => x))
                {
                    return ctor.Invoke(args);
                }
            }
            throw new InvalidOperationException($"No constructor of '{type}' fits the given arguments.");
        }
    }
}
