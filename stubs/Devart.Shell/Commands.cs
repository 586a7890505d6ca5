// Stand-in for the shell framework's command model: commands, their status and handlers.
namespace Devart.Shell
{
    [System.Flags]
    public enum CommandStatus
    {
        NotSupported = 0,
        Supported = 1,
        Enabled = 3,
        Invisible = 4,
        Checked = 8,
    }

    public delegate void CommandHandler(ICommand command, ref CommandStatus status, object args);

    public partial interface ICommand
    {
        string Name { get; }
        string Group { get; }
    }

    public partial interface ICommandTarget
    {
        CommandStatus InvokeCommand(ICommand command, object args);
        CommandStatus UpdateCommand(ICommand command, object args);
        void RegisterCommandHandlers(string name, string group, CommandHandler invoke, CommandHandler update);
        string ShortcutContext { get; }
    }
}
