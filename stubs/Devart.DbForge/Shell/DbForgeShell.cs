// Stand-in for the shared database layer's shell: the studio host with SQL documents and the
// trial activation commands of the product; the MySQL provider's container holds its name converter
// and the services the modules register. Its NewConnectionNew command opens the connection dialog.
using Devart.DbForge.Core.Trial;
using Devart.Shell;
using Devart.Shell.Studio;

namespace Devart.DbForge.Shell
{
    public abstract class DbForgeShell : StudioShell
    {
        protected DbForgeShell(StudioInitParameters parameters)
            : base(parameters)
        {
        }

        public IActivationCommands ActivationCommands { get; private set; }

        protected override void InitializeBaseServices()
        {
            base.InitializeBaseServices();
            ((DocumentsService)ServiceManager.Documents).Factory = (moniker, view) => new SqlDocument { Moniker = moniker, View = view };
            ActivationCommands = CreateActivationCommands();
            RegistrationContainer.RegisterInstance(typeof(ISchemaObjectNameConverter), new MySql.MySqlSchemaObjectNameConverter());
        }

        public override void RegisterCommands(Devart.Shell.Integration.Interfaces.ICommandsIntegration targetIntegration)
        {
            base.RegisterCommands(targetIntegration);
            ServiceManager.Commands.AddCommand("NewConnectionNew", "DbForge", "Database", "New &Connection...", "Connects to a MySQL server", 110);
        }

        protected override void RegisterCommandHandlers()
        {
            base.RegisterCommandHandlers();
            CommandTarget.RegisterCommandHandlers("NewConnectionNew", "DbForge", (ICommand c, ref CommandStatus s, object a) =>
            {
                using (var dialog = new ConnectionDialog())
                    dialog.ShowDialog(MainForm);
            }, null);
        }

        protected override IIocContainer RegistrationContainer => ServiceManager.GetContainer(Constants.MySqlProviderId);

        protected virtual IActivationCommands CreateActivationCommands()
        {
            return null;
        }
    }
}
