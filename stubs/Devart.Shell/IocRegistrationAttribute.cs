// Stand-in for the shell framework's IoC registration marker: classes so marked register services in a container.
using System;

namespace Devart.Shell
{
    [AttributeUsage(AttributeTargets.Class)]
    public partial class IocRegistrationAttribute : Attribute
    {
    }
}
