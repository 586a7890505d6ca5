// Stand-in for the shell framework's command service: command groups and commands.
using System;

namespace Devart.Shell
{
    public partial interface ICommandService
    {
        void RegisterCommandGroup(string group, Guid id);
        void AddCommand(string name, string group, string category, string text, string toolTip, int imageIndex, CommandBehaviour behaviour);
    }
}
