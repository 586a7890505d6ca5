// Stand-in for the shell framework's command target helper: keeps invoke/update handlers per
// command (group, name) and calls them.
using System.Collections.Generic;

namespace Devart.Shell.Common
{
    public partial class CommandTargetHelper
    {
        readonly Dictionary<string, CommandHandler[]> handlers = new Dictionary<string, CommandHandler[]>();

        static string Key(string name, string group) => group + "." + name;

        public void RegisterCommandHandlers(string name, string group, CommandHandler invoke, CommandHandler update)
        {
            handlers[Key(name, group)] = new[] { invoke, update };
        }

        public CommandStatus InvokeCommand(ICommand command, object args) => Call(command, 0, args);

        public CommandStatus UpdateCommand(ICommand command, object args) => Call(command, 1, args);

        CommandStatus Call(ICommand command, int index, object args)
        {
            if (!handlers.TryGetValue(Key(command.Name, command.Group), out CommandHandler[] pair))
                return CommandStatus.NotSupported;
            var status = CommandStatus.Enabled;
            pair[index]?.Invoke(command, ref status, args);
            return status;
        }
    }
}
