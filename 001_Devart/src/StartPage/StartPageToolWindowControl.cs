/*
 * Builds a tool-window start page: a WinForms control hosts a WPF start page view through an
 * ElementHost and fills a StartPageModel with link commands, shell menu commands and five groups
 * of tiles. The constructor does everything in a fixed order. First, designer setup creates the
 * host and its child view. Then the model is created, given a recent-object data source, and
 * receives its commands, groups and tiles. Only after that is the view initialised with the
 * finished model. Each tile pairs a shell command (a group name plus a command name) with resource
 * strings and a normal and a hover image, and Dispose releases the model along with the designer
 * container.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms.Integration;
using Devart.DbForge;
using Devart.DbForge.MySql;
using Devart.DbForge.Resources.MySql;
using Devart.Shell;
using Devart.Shell.Controls;
using StartPageItem = StartPage.JumpToViewModel;
using StartPageGroup = ProductCatalog.ProductTile;
using MenuCommand = Shell.Commands.ShellCommandInvoker;
using LinkCommand = Shell.Commands.OpenLinkCommand;

namespace StartPage
{
    /// <summary>
    /// Summary description for StartPageToolWindowControl.
    /// </summary>
    internal class StartPageToolWindowControl : ScalableControl, IToolWindowControl
    {
        /// <summary>
        /// The view model shared with startPageControl: created in the constructor, handed to the
        /// view by Init at the end, and disposed and set to null in Dispose.
        /// </summary>
        private StartPageModel _startPage;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Docked to fill this control in InitializeComponent, and its Child is startPageControl,
        /// so the WPF start page is drawn inside this WinForms tool window.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost elementHost;
        /// <summary>
        /// The hosted start page view; it gets the model only through Init, after every group and
        /// item has been added.
        /// </summary>
        private Devart.DbForge.StartPage.StartPageControl startPageControl;

        /// <summary>
        /// Builds the whole start page in one pass. InitializeComponent must run first because
        /// elementHost and startPageControl are created there, and Init must run last so the view
        /// receives a complete model. Groups and tiles are added in source order, one block after
        /// another. NoInlining keeps the JIT from inlining this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartPageToolWindowControl()
        {
            // Creates elementHost and startPageControl and turns on auto-scroll with a minimum
            // scroll size of 1080 by 600, so a window smaller than that shows scroll bars.
            InitializeComponent();

            // Swaps the host font for one of the same family at 8.8 points, regular style; the
            // family is read from the current font before the new Font replaces it.
            elementHost.Font = new Font(elementHost.Font.FontFamily, 8.8f, FontStyle.Regular);

            // The model must exist before any command or group below is set on it.
            _startPage = new StartPageModel();
            // Supplies the source behind the recent-object list; each control gets its own
            // StartPageDataSource.
            _startPage.SetRecentObjectRepository(new StartPageDataSource());

            // The shell's product information service supplies the addresses for most link
            // commands below, each looked up by a ProductInfoString key rather than written here.
            var productInfo = ServiceManager.Shell.ProductInfo;

            // Each LinkCommand wraps one address string; the key names the page, for example
            // SupportBlogUri for the blog command.
            _startPage.BlogCommand = new LinkCommand(productInfo.GetString(ProductInfoString.SupportBlogUri));
            _startPage.BuyCommand = new LinkCommand(productInfo.GetString(ProductInfoString.BuyNowUri));
            _startPage.SupportCommand = new LinkCommand(productInfo.GetString(ProductInfoString.SupportUri));
            _startPage.ForumCommand = new LinkCommand(productInfo.GetString(ProductInfoString.ForumUri));
            _startPage.TourCommand = new LinkCommand(productInfo.GetString(ProductInfoString.TourUri));
            // Help is not a link: the command invoker runs the shell command identified by the
            // group "Help" and the command name "ShowContents".
            _startPage.HelpCommand = new MenuCommand("Help", "ShowContents");
            // Unlike its neighbours, the upgrade address is a literal and is set through a method
            // rather than a property.
            _startPage.SetUpgradeCommand(new LinkCommand("www.vendor.example"));
            _startPage.FeedbackCommand = new LinkCommand(productInfo.GetString(ProductInfoString.FeedbackUri));
            // Reused for each group in turn; items are added through cont to whichever group it
            // holds, so it must be reassigned before the next group's items begin.
            StartPageGroup cont;
            // Reused for every tile, but a new StartPageItem is created before each one, so no two
            // tiles share an object even when their contents are identical.
            StartPageItem item;

            #region SqlDev

            // Group pattern: create the group, set its name and its normal and hover images, add
            // it to the model's containers, then append items. Adding the group before filling it
            // works because the model holds the same object that cont.GetItems() fills afterwards.
            cont = new StartPageGroup();
            cont.Name = MySqlSR.StartPage_SqlDevGroup;
            cont.Image = ImageConverter.LoadFromResource(Resource.SqlDev);
            cont.ImageHot = ImageConverter.LoadFromResource(Resource.SqlDev_hot);
            _startPage.GetContainers().Add(cont);

            // Item pattern for every tile below: SetCommand with a shell group and command name,
            // Name and Description from string resource classes, Image and ImageHot loaded from
            // resources by ImageConverter, then Add to the current group.
            item = new StartPageItem();
            item.SetCommand(new MenuCommand("Standard", "NewSqlTool"));
            item.Name = StudioSR.StartPage_NewSqlEditorName;
            item.Description = StudioSR.NewSqlEditorToolCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandSqlEditor);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandSqlEditor_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("Standard", "NewQueryProfilerTool"));
            item.Name = StudioSR.NewQueryProfilerToolCmdText;
            item.Description = StudioSR.NewQueryProfilerToolCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandQueryProfiler);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandQueryProfiler_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("Standard", "NewQueryBuilderTool"));
            item.Name = StudioSR.NewQueryBuilderToolCmdText;
            item.Description = StudioSR.NewQueryBuilderToolCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandQueryBuilder);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandQueryBuilder_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            // This tile draws its command group and its strings (DebuggerSR) from a different
            // source than the StudioSR tiles around it.
            item.SetCommand(new MenuCommand("DebuggerMySql", "CodeDebugger"));
            item.Name = DebuggerSR.CodeDebuggerCmdText;
            item.Description = DebuggerSR.CodeDebuggerCmdToolTip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandCodeDebugger);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandCodeDebugger_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("Database", "ExecuteScript"));
            item.Name = StudioSR.StartPage_ExecuteScriptName;
            // Description comes from SR while Name comes from StudioSR; one tile can mix strings
            // from different resource classes.
            item.Description = SR.FileExecuteScriptCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandExecuteScript);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandExecuteScript_hot);
            cont.GetItems().Add(item);

            #endregion

            #region DbDesign

            // Second group; five tiles follow, each added through the reassigned cont.
            cont = new StartPageGroup();
            cont.Name = MySqlSR.StartPage_DbDesignGroup;
            cont.Image = ImageConverter.LoadFromResource(Resource.DbDesign);
            cont.ImageHot = ImageConverter.LoadFromResource(Resource.DbDesign_hot);
            _startPage.GetContainers().Add(cont);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("MySqlDatabaseDiagram", "NewDatabaseDiagram"));
            item.Name = StudioSR.StartPage_NewDbDiagramName;
            item.Description = StudioSR.StartPage_NewDbDiagramDescription;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandDbDiagram);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandDbDiagram_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("Standard", "NewObjectNew"));
            item.Name = SR.NewObjectNewCmdText;
            item.Description = SR.NewObjectNewCmdToolTip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandNewObject);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandNewObject_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            // Schema compare runs ("DatabaseCompare", "SchemaComparisonMenu"); the data compare
            // tiles later use the same group with "DataComparisonMenu".
            item.SetCommand(new MenuCommand("DatabaseCompare", "SchemaComparisonMenu"));
            item.Name = CompareSR.SchemaComparisonNewCmdText;
            item.Description = StudioSR.StartPage_SchemaCompareDescription;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandSchemaCompare);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandSchemaCompare_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            // The find-object command belongs to the "DbForge" command group, which differs from
            // the "Standard" and "Database" groups used by its neighbours.
            item.SetCommand(new MenuCommand("DbForge", "FindObjectMenu"));
            item.Name = StudioSR.StartPage_FindDbObjectName;
            item.Description = StudioSR.StartPage_FindDbObjectDescription;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandFindObject);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandFindObject_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("Database", "NewProject"));
            item.Name = StudioSR.StartPage_NewProjectName;
            item.Description = SR.FileProjectNewCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandDbProject);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandDbProject_hot);
            cont.GetItems().Add(item);

            #endregion

            #region Administration

            // Third group; eight tiles follow, most of them running commands in the "Database"
            // group or a dedicated manager group.
            cont = new StartPageGroup();
            cont.Name = MySqlSR.StartPage_AdminGroup;
            cont.Image = ImageConverter.LoadFromResource(Resource.Administration);
            cont.ImageHot = ImageConverter.LoadFromResource(Resource.Administration_hot);
            _startPage.GetContainers().Add(cont);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("SecurityManager", "Security"));
            item.Name = StudioSR.StartPage_SecurityManagerName;
            item.Description = StudioSR.StartPage_SecurityManagerDescription;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandSecurityManager);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandSecurityManager_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("Database", "Services"));
            item.Name = MySqlSR.StartPage_ServiceManagerName;
            item.Description = MySqlSR.StartPage_ServiceManagerDescription;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandServiceManager);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandServiceManager_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("SessionManager", "Sessions"));
            item.Name = StudioSR.StartPage_SessionManagerName;
            item.Description = StudioSR.StartPage_SessionManagerDescription;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandSessionManager);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandSessionManager_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("Database", "Variables"));
            item.Name = MySqlSR.StartPage_ServerVariablesName;
            item.Description = MySqlSR.ServerHealthCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandServerVariables);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandServerVariables_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            // These backup and restore tiles are built again in the data pump group with the same
            // commands, strings and images; each group gets its own item objects.
            item.SetCommand(new MenuCommand("SchemaExport", "SchemaExportMenu"));
            item.Name = MySqlSR.DatabaseBackupCmdText;
            item.Description = MySqlSR.DatabaseBackupCmdToolTip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandBackup);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandBackup_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("SchemaExport", "SchemaImportMenu"));
            item.Name = MySqlSR.StartPage_DatabaseRestoreName;
            item.Description = MySqlSR.DatabaseRestoreCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandRestore);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandRestore_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("Database", "MaintenanceMenu"));
            item.Name = MySqlSR.StartPage_TableMaintenanceName;
            item.Description = MySqlSR.StartPage_TableMaintenanceDescription;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandMaintenance);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandMaintenance_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("Database", "FlushMenu"));
            item.Name = MySqlSR.StartPage_FlushName;
            item.Description = MySqlSR.StartPage_FlushDescription;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandFlush);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandFlush_hot);
            cont.GetItems().Add(item);

            #endregion

            #region DataPump

            // Fourth group: export, backup, import, restore and data compare, added in that order.
            cont = new StartPageGroup();
            cont.Name = MySqlSR.StartPage_DataPumpGroup;
            cont.Image = ImageConverter.LoadFromResource(Resource.DataPump);
            cont.ImageHot = ImageConverter.LoadFromResource(Resource.DataPump_hot);
            _startPage.GetContainers().Add(cont);

            item = new StartPageItem();
            // Name comes from DataEditorSR and Description from StudioSR for the export tile.
            item.SetCommand(new MenuCommand("DataEditor", "ExportDataMenu"));
            item.Name = DataEditorSR.ExportDataCmdText;
            item.Description = StudioSR.DataExportToolCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandExportData);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandExportData_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("SchemaExport", "SchemaExportMenu"));
            item.Name = MySqlSR.DatabaseBackupCmdText;
            item.Description = MySqlSR.DatabaseBackupCmdToolTip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandBackup);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandBackup_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("DataImport", "DataImportMenu"));
            item.Name = StudioSR.DataImportToolCmdText;
            item.Description = StudioSR.DataImportToolCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandImportData);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandImportData_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("SchemaExport", "SchemaImportMenu"));
            item.Name = MySqlSR.StartPage_DatabaseRestoreName;
            item.Description = MySqlSR.DatabaseRestoreCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandRestore);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandRestore_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("DatabaseCompare", "DataComparisonMenu"));
            item.Name = StudioSR.StartPage_NewDataCompareName;
            item.Description = StudioSR.CompareDataCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandDataCompare);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandDataCompare_hot);
            cont.GetItems().Add(item);

            #endregion

            #region DataAnalysis
            // Fifth group; its data compare and export tiles repeat those in the data pump group,
            // as separate objects.
            cont = new StartPageGroup();
            cont.Name = MySqlSR.StartPage_DataAnalysisGroup;
            cont.Image = ImageConverter.LoadFromResource(Resource.Analysis);
            cont.ImageHot = ImageConverter.LoadFromResource(Resource.Analysis_hot);
            _startPage.GetContainers().Add(cont);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("MasterDetail", "NewMasterDetail"));
            item.Name = StudioSR.StartPage_MasterDetailName;
            item.Description = StudioSR.StartPage_MasterDetailDescription;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandMasterDetail);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandMasterDetail_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("DatabaseCompare", "DataComparisonMenu"));
            item.Name = StudioSR.StartPage_NewDataCompareName;
            item.Description = StudioSR.CompareDataCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandDataCompare);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandDataCompare_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("DataReport", "NewReportWizard"));
            item.Name = StudioSR.DesignNewReportCmdText;
            item.Description = StudioSR.DesignNewReportCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandReport);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandReport_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("PivotGrid", "NewPivotGrid"));
            item.Name = StudioSR.BuildPivotTableCmdText;
            item.Description = StudioSR.BuildPivotTableCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandPivotTable);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandPivotTable_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            item.SetCommand(new MenuCommand("DataEditor", "ExportDataMenu"));
            item.Name = DataEditorSR.ExportDataCmdText;
            item.Description = StudioSR.DataExportToolCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandExportData);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandExportData_hot);
            cont.GetItems().Add(item);

            item = new StartPageItem();
            // Find data reuses the find-object images from the database design group but runs a
            // different command, ("Standard", "FindData").
            item.SetCommand(new MenuCommand("Standard", "FindData"));
            item.Name = StudioSR.FindDataCmdText;
            item.Description = StudioSR.FindDataCmdTooltip;
            item.Image = ImageConverter.LoadFromResource(Resource.CommandFindObject);
            item.ImageHot = ImageConverter.LoadFromResource(Resource.CommandFindObject_hot);
            cont.GetItems().Add(item);

            #endregion

            // Hands the finished model to the WPF view; every group and tile added to _startPage
            // above is already in place when the view receives it.
            startPageControl.Init(_startPage);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose call, not during
            // finalization, following the standard dispose pattern.
            if (disposing)
            {
                // Checking for null and then clearing the field means a second Dispose call skips
                // the model instead of disposing it again.
                if (_startPage != null)
                {
                    _startPage.Dispose();
                    _startPage = null;
                }
                // Guarded because components may be null.
                if (components != null)
                    components.Dispose();
            }
            // Base disposal runs in both cases, after the model and container are released;
            // Control.Dispose also disposes child controls such as elementHost.
            base.Dispose(disposing);
        }

        #region IToolWindowControl Members
        public event EventHandler Activated;

        /// <summary>
        /// Always reports Size.Empty, a width and height of zero.
        /// </summary>
        public Size FloatingSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Size.Empty; }
        }

        public event EventHandler FloatingSizeChanged;

        /// <summary>
        /// Activation and close callbacks from the tool window have empty bodies; nothing in this
        /// control reacts to them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnToolWindowActivated()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnToolWindowClosed()
        {
        }

        /// <summary>
        /// Returns true on every call without checking any state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool OnToolWindowClosing()
        {
            return true;
        }

        /// <summary>
        /// Always returns the empty string.
        /// </summary>
        public string UIContext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return string.Empty; }
        }

        /// <summary>
        /// The getter returns null on every call and the setter discards its value, so nothing
        /// assigned here can be read back.
        /// </summary>
        public IToolWindow Window 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.elementHost = new System.Windows.Forms.Integration.ElementHost();
            this.startPageControl = new Devart.DbForge.StartPage.StartPageControl();
            this.SuspendLayout();
            // 
            // elementHost
            // 
            this.elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost.Location = new System.Drawing.Point(0, 0);
            this.elementHost.Name = "elementHost";
            this.elementHost.Size = new System.Drawing.Size(796, 530);
            this.elementHost.TabIndex = 0;
            this.elementHost.Child = startPageControl;
            // 
            // StartPageToolWindowControl
            // 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(1080, 600);
            this.Controls.Add(this.elementHost);
            this.Name = "StartPageToolWindowControl";
            this.Size = new System.Drawing.Size(796, 530);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
