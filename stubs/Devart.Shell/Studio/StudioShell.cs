// Stand-in for the shell framework's studio host: the start parameters and the shell that runs
// the module life cycle (features, base services, modules, commands, handlers, first idle) and
// shows the main window with the menus and toolbars built from the registered bars (a menu gives
// its items their commands' state as it opens); the [ToolWindow] controls of the attached modules'
// assemblies, gated by feature, each get a command that opens them (listed under View > Other
// Windows unless a bar places it), and the start page opens at first idle when the StartupAction
// option says so. A document that is a text editor shows its text in a plain text box; with toolbar
// customization on, the toolbars' context menu offers Customize.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell.Integration.Interfaces;
using HandlerRegistrator = Devart.Shell.Core.Interfaces.Services.Command.ICommandHandlerRegistrator;

namespace Devart.Shell.Studio
{
    public class StudioUISettings
    {
        public bool ToolbarsCustomization { get; set; }
    }

    public class StudioInitParameters
    {
        public StudioInitParameters(IProductInfo productInfo)
        {
            ProductInfo = productInfo;
        }

        public IProductInfo ProductInfo { get; }
        public string ApplicationName { get; set; }
        public string MainFormCaption { get; set; }
        public Assembly DefaultLayoutResourceAssembly { get; set; }
        public string DefaultLayoutResourceName { get; set; }
        public StudioUISettings UI { get; } = new StudioUISettings();
    }

    public abstract class StudioShell : IShell, IDisposable
    {
        /// <summary>The tool window id of the start page that the shell shows.</summary>
        const string StartPageId = "22FAD0BA-CC6D-49EE-9C0C-0A12BA977E93";
        bool firstIdleDone;
        Dictionary<string, Type> toolWindows;

        protected StudioShell(StudioInitParameters parameters)
        {
            Parameters = parameters;
        }

        public StudioInitParameters Parameters { get; }

        public IProductInfo ProductInfo => Parameters.ProductInfo;

        public virtual IdeType IdeType => IdeType.Studio;

        public Form MainForm { get; private set; }

        /// <summary>The default layout read from the resource that the start parameters name.</summary>
        public System.Xml.Linq.XDocument DefaultLayout { get; private set; }

        protected HandlerRegistrator CommandTarget => (HandlerRegistrator)ServiceManager.Commands;

        /// <summary>The container the [IocRegistration] classes of the attached modules register into.</summary>
        protected virtual IIocContainer RegistrationContainer => ServiceManager.Container;

        /// <summary>Raised on the UI thread once the first idle work is done.</summary>
        public event EventHandler Started;

        public void Start()
        {
            Load();
            Application.Run(MainForm);
        }

        /// <summary>Runs the life cycle up to the main window, without a message loop.</summary>
        public void Load()
        {
            ServiceManager.Shell = this;
            var features = new FeaturesService();
            var documents = new DocumentsService();
            ServiceManager.AddService<IFeaturesService>(features);
            ServiceManager.AddService<ICommandService>(new CommandService());
            ServiceManager.AddService<ICommandBarService>(new CommandBarService());
            ServiceManager.AddService<IModulesService>(new ModulesService());
            ServiceManager.AddService<IDocumentsService>(documents);
            ServiceManager.AddService<IWindowsService>(documents);
            ServiceManager.AddService<IOptionsService>(new OptionsService());
            ServiceManager.AddService<IUIContextsService>(new UIContextsService());
            ServiceManager.AddService<IIocContainer>(new IocContainer());
            ServiceManager.AddService<IConnectionsService>(new ConnectionsService());
            ServiceManager.AddService<IAnalyticsService>(new AnalyticsService());
            InitializeFeatures(features);
            InitializeBaseServices();
            var modules = (ModulesService)ServiceManager.Modules;
            modules.Register(GetType().GetCustomAttribute<ModuleAttribute>()?.Id ?? Guid.Empty, this);
            modules.LoadModules(ModulesService.AssembliesBeside(GetType().Assembly), features);
            var attachedTypes = modules.AttachedTypes.ToList();
            foreach (var type in attachedTypes.Where(t => t.IsDefined(typeof(IocRegistrationAttribute), false)))
                ((IIocModuleRegistration)Activator.CreateInstance(type, true)).Register(new IocContainerBuilder(RegistrationContainer));
            toolWindows = attachedTypes.Select(t => new { type = t, info = t.GetCustomAttribute<ToolWindowAttribute>(false) })
                .Where(w => w.info != null && (w.info.Feature == null || features.IsAvailable(w.info.Feature))).ToDictionary(w => w.info.Id, w => w.type);
            RegisterCommands((ICommandsIntegration)ServiceManager.Commands);
            modules.InitializeCommands();
            RegisterCommandHandlers();
            modules.Setup();
            var bars = (CommandBarService)ServiceManager.CommandBars;
            foreach (var window in toolWindows.Keys.Where(id => id != StartPageId && !bars.Controls.Any(c => c.CommandName == id && c.Group == "ToolWindows")))
                bars.AddBarControl(CommandBarControlType.Button, window, "ToolWindows", "CRViewOtherWindowsMenu", 1000);
            using (var layout = Parameters.DefaultLayoutResourceAssembly?.GetManifestResourceStream(Parameters.DefaultLayoutResourceName ?? string.Empty))
                DefaultLayout = layout == null ? null : System.Xml.Linq.XDocument.Load(layout);
            MainForm = CreateMainForm();
            ServiceManager.AddService<System.ComponentModel.ISynchronizeInvoke>(MainForm);
            ServiceManager.AddService(new XtraBars.Info.InfoBarService(MainForm));
            Application.Idle += OnIdle;
        }

        void OnIdle(object sender, EventArgs e)
        {
            if (firstIdleDone)
                return;
            firstIdleDone = true;
            Application.Idle -= OnIdle;
            OnFirstIdle();
            OnAfterFirstIdle();
            Started?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void InitializeFeatures(IFeaturesContainer inFeaturesContainer)
        {
        }

        protected virtual void InitializeBaseServices()
        {
            ServiceManager.AddService<IProjectsService>(new ProjectsService());
        }

        /// <summary>The shell's own menus, which the parts place their entries into.</summary>
        public virtual void RegisterCommands(ICommandsIntegration targetIntegration)
        {
            var bars = ServiceManager.CommandBars;
            bars.AddCommandBar(CommandBarType.MenuBar, "CRMainMenu", null, null, 0);
            bars.AddCommandBar(CommandBarType.MenuBar, "CRFileMenu", "&File", "CRMainMenu", 100);
            bars.AddCommandBar(CommandBarType.MenuBar, "CRFileNew", "&New", "CRFileMenu", 100);
            bars.AddCommandBar(CommandBarType.MenuBar, "PopupNewObject", "Database &Object", "CRFileNew", 1500);
            bars.AddCommandBar(CommandBarType.MenuBar, "CRViewMenu", "&View", "CRMainMenu", 300);
            bars.AddCommandBar(CommandBarType.MenuBar, "CRViewOtherWindowsMenu", "Other Windows", "CRViewMenu", 2000);
            bars.AddCommandBar(CommandBarType.MenuBar, "TasksMenu", "&Tasks", "CRMainMenu", 600);
            bars.AddCommandBar(CommandBarType.MenuBar, "CRHelpMenu", "&Help", "CRMainMenu", 900);
            foreach (var window in toolWindows)
                ServiceManager.Commands.AddCommand(window.Key, "ToolWindows", "View", window.Value.GetCustomAttribute<ToolWindowAttribute>().Caption, null, 0);
            if (toolWindows.ContainsKey(StartPageId))
                ServiceManager.Commands.AddCommand("ShowStartPage", "Standard", "View", ServiceManager.Commands.FindCommand(StartPageId, "ToolWindows").Text, null, 0);
        }

        protected virtual void RegisterCommandHandlers()
        {
            foreach (var window in toolWindows)
            {
                Core.Interfaces.Services.Command.CommandHandler show = (ICommand c, ref CommandStatus s, object a) => ServiceManager.Windows.ShowToolWindow(window.Value);
                CommandTarget.RegisterCommandHandlers(window.Key, "ToolWindows", show, null);
                if (window.Key == StartPageId)
                    CommandTarget.RegisterCommandHandlers("ShowStartPage", "Standard", show, null);
            }
        }

        protected virtual void OnFirstIdle()
        {
            if (Equals(ServiceManager.Options.GetValue("Shell", "StartupAction"), StudioSettings.StartupAction.ShowStartPage))
                ServiceManager.Commands.InvokeCommand("ShowStartPage", "Standard", null);
        }

        protected virtual void OnAfterFirstIdle()
        {
        }

        protected virtual void OnUnload()
        {
            ((ModulesService)ServiceManager.Modules)?.DetachAll();
        }

        public virtual void Dispose()
        {
            Application.Idle -= OnIdle;
            MainForm?.Dispose();
            ServiceManager.Shell = null;
        }

        Form CreateMainForm()
        {
            var form = new Form { Text = Parameters.MainFormCaption, Size = new Size(1024, 768), StartPosition = FormStartPosition.CenterScreen };
            var bars = (CommandBarService)ServiceManager.CommandBars;
            var documents = (DocumentsService)ServiceManager.Documents;
            var tabs = new TabControl { Dock = DockStyle.Fill };
            documents.WindowCreated += window =>
            {
                var page = new TabPage(window.Document.Moniker) { Tag = window };
                ((Window)window).Control = page;
                if (window.Document is ITextEditor editor)
                {
                    var box = new TextBox { Name = "Editor", Multiline = true, AcceptsTab = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = editor.Text };
                    box.TextChanged += (s, e) => editor.Text = box.Text;
                    page.Controls.Add(box);
                }
                tabs.TabPages.Add(page);
                tabs.SelectedTab = page;
            };
            tabs.SelectedIndexChanged += (s, e) => documents.ActiveWindow = tabs.SelectedTab?.Tag as IWindow;
            form.Controls.Add(tabs);
            var toolbars = new List<ToolStrip>();
            foreach (var toolbar in bars.Bars.Where(b => b.Type == CommandBarType.ToolBar && b.Visible).OrderByDescending(b => b.Order))
            {
                var strip = new ToolStrip { Name = toolbar.Name, Text = toolbar.DisplayName };
                strip.Items.AddRange(CreateItems(bars, toolbar.Name, false));
                form.Controls.Add(strip);
                toolbars.Insert(0, strip);
            }
            if (Parameters.UI.ToolbarsCustomization)
            {
                var customizeMenu = new ContextMenuStrip();
                customizeMenu.Items.Add(new ToolStripMenuItem("&Customize...", null, (s, e) =>
                {
                    using (var dialog = new CustomizeDialog(toolbars, command => CreateItem(command, false)))
                        dialog.ShowDialog(form);
                }) { Name = "Customize" });
                toolbars.ForEach(t => t.ContextMenuStrip = customizeMenu);
            }
            var menu = new MenuStrip { Name = "CRMainMenu" };
            menu.Items.AddRange(CreateItems(bars, "CRMainMenu", true));
            form.MainMenuStrip = menu;
            form.Controls.Add(menu);
            return form;
        }

        /// <summary>
        /// The items of one bar: its sub-menus and the controls whose command is registered, in
        /// order, with a separator before a control that begins a group (in a menu only between items).
        /// Empty menus are left out.
        /// </summary>
        ToolStripItem[] CreateItems(CommandBarService bars, string barName, bool menu)
        {
            var entries = new List<Tuple<int, ToolStripItem>>();
            foreach (var bar in bars.ChildBars(barName).Where(b => b.Type == CommandBarType.MenuBar))
            {
                var children = CreateItems(bars, bar.Name, true);
                if (children.Length == 0)
                    continue;
                var item = new ToolStripMenuItem(bar.DisplayName) { Name = bar.Name };
                item.DropDownItems.AddRange(children);
                item.DropDownOpening += (s, e) => UpdateItems(item.DropDownItems);
                entries.Add(Tuple.Create(bar.Order, (ToolStripItem)item));
            }
            foreach (var control in bars.ControlsOf(barName))
            {
                if (control.CommandName == null)
                {
                    entries.Add(Tuple.Create(control.Order, (ToolStripItem)new ToolStripSeparator()));
                    continue;
                }
                ICommand command = ServiceManager.Commands.FindCommand(control.CommandName, control.Group);
                if (command == null)
                    continue;
                if (control.BeginGroup)
                    entries.Add(Tuple.Create(control.Order, (ToolStripItem)new ToolStripSeparator()));
                entries.Add(Tuple.Create(control.Order, CreateItem(command, menu)));
            }
            var items = entries.OrderBy(e => e.Item1).Select(e => e.Item2).ToList();
            // In a menu a separator stands only between two items.
            if (menu)
                items = items.Where((item, i) => !(item is ToolStripSeparator)
                    || i > 0 && !(items[i - 1] is ToolStripSeparator) && items.Skip(i + 1).Any(n => !(n is ToolStripSeparator))).ToList();
            return items.ToArray();
        }

        /// <summary>A menu item or toolbar button that invokes the command.</summary>
        static ToolStripItem CreateItem(ICommand command, bool menu)
        {
            ToolStripItem item = menu ? new ToolStripMenuItem(command.Text) : (ToolStripItem)new ToolStripButton(command.Text);
            item.Name = command.Group + "." + command.Name;
            item.ToolTipText = command.ToolTip;
            item.Tag = command;
            item.Click += (s, e) => ((ICommandTarget)ServiceManager.Commands).InvokeCommand(command, null);
            return item;
        }

        /// <summary>Before a menu opens, its commands' update handlers give each item its state.</summary>
        static void UpdateItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
                if (item.Tag is ICommand command)
                {
                    ((ICommandTarget)ServiceManager.Commands).UpdateCommand(command, null);
                    item.Enabled = command.Enabled;
                    item.Available = command.Visible;
                }
        }
    }
}
