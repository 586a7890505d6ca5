// Stand-in for the shell framework's command service: the registered commands, their handlers
// (the shell's own, then each attached module that is a command target) and their invocation.
using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell.Common;
using Devart.Shell.Integration.Interfaces;
using HandlerRegistrator = Devart.Shell.Core.Interfaces.Services.Command.ICommandHandlerRegistrator;

namespace Devart.Shell
{
    public partial interface ICommand
    {
        string Text { get; }
        string ToolTip { get; }
        string Category { get; }
        int Order { get; }
        bool Enabled { get; set; }
        bool Visible { get; set; }
    }

    public partial interface ICommandService
    {
        ICommand AddCommand(string name, string group, string category, string text, string toolTip, int order);
        ICommand FindCommand(string name, string group);
        CommandStatus InvokeCommand(string name, string group, object args);
    }

    public class Command : ICommand
    {
        public string Name { get; set; }
        public string Group { get; set; }
        public string Category { get; set; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
        public int Order { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
    }

    public partial class CommandService : ICommandService, HandlerRegistrator, ICommandsIntegration
    {
        readonly Dictionary<string, Command> commands = new Dictionary<string, Command>();
        readonly CommandTargetHelper handlers = new CommandTargetHelper();

        static string Key(string name, string group) => group + "." + name;

        public string ShortcutContext => null;

        public IEnumerable<ICommand> Commands => commands.Values;

        public void RegisterCommandGroup(string group, Guid id)
        {
        }

        public ICommand AddCommand(string name, string group, string category, string text, string toolTip, int order)
        {
            var command = new Command { Name = name, Group = group, Category = category, Text = text, ToolTip = toolTip, Order = order };
            commands[Key(name, group)] = command;
            return command;
        }

        public void AddCommand(string name, string group, string category, string text, string toolTip, int order, CommandBehaviour behaviour)
        {
            AddCommand(name, group, category, text, toolTip, order);
        }

        public void Add(string name, string group, string category, string text, string toolTip, int imageIndex)
        {
            AddCommand(name, group, category, text, toolTip, imageIndex);
        }

        public ICommand FindCommand(string name, string group)
        {
            return commands.TryGetValue(Key(name, group), out Command command) ? command : null;
        }

        public CommandStatus InvokeCommand(string name, string group, object args)
        {
            ICommand command = FindCommand(name, group);
            return command == null ? CommandStatus.NotSupported : InvokeCommand(command, args);
        }

        public void RegisterCommandHandlers(string name, string group, CommandHandler invoke, CommandHandler update)
        {
            handlers.RegisterCommandHandlers(name, group, invoke, update);
        }

        public void RegisterCommandHandlers(string name, string group, Core.Interfaces.Services.Command.CommandHandler invoke, Core.Interfaces.Services.Command.CommandHandler update)
        {
            handlers.RegisterCommandHandlers(name, group, invoke == null ? null : new CommandHandler(invoke), update == null ? null : new CommandHandler(update));
        }

        public CommandStatus InvokeCommand(ICommand command, object args)
        {
            return Route(command, target => target.InvokeCommand(command, args));
        }

        public CommandStatus UpdateCommand(ICommand command, object args)
        {
            return Route(command, target => target.UpdateCommand(command, args));
        }

        CommandStatus Route(ICommand command, Func<ICommandTarget, CommandStatus> call)
        {
            CommandStatus status = call(new HelperTarget(handlers));
            if (status != CommandStatus.NotSupported)
                return status;
            foreach (var target in ((ModulesService)ServiceManager.Modules)?.Attached.OfType<ICommandTarget>() ?? Enumerable.Empty<ICommandTarget>())
            {
                status = call(target);
                if (status != CommandStatus.NotSupported)
                    return status;
            }
            return status;
        }

        sealed class HelperTarget : ICommandTarget
        {
            readonly CommandTargetHelper helper;

            public HelperTarget(CommandTargetHelper helper) => this.helper = helper;

            public string ShortcutContext => null;

            public CommandStatus InvokeCommand(ICommand command, object args) => helper.InvokeCommand(command, args);

            public CommandStatus UpdateCommand(ICommand command, object args) => helper.UpdateCommand(command, args);

            public void RegisterCommandHandlers(string name, string group, CommandHandler invoke, CommandHandler update) => helper.RegisterCommandHandlers(name, group, invoke, update);
        }
    }
}

namespace Devart.Shell.Integration.Interfaces
{
    public interface ICommandsIntegration
    {
        void Add(string name, string group, string category, string text, string toolTip, int imageIndex);
    }
}

namespace Devart.Shell.Core.Interfaces.Services.Command
{
    public delegate void CommandHandler(ICommand command, ref CommandStatus status, object args);

    public interface ICommandHandlerRegistrator : ICommandTarget
    {
        void RegisterCommandHandlers(string name, string group, CommandHandler invoke, CommandHandler update);
    }
}
