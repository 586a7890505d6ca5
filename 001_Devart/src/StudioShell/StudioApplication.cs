/*
 * Adapts the base shell to this studio through its startup hooks, where each override calls the
 * base implementation first and then adds its own commands, features, project type, handlers or
 * activation commands. RegisterCommands wires the module-dependent and fixed command groups plus
 * menu integration. InitializeFeatures applies edition features taken from ProductInfo, and
 * OnFirstIdle adds help keywords and runs the survey check. The isDisposed flag, set by OnUnload,
 * lets Dispose run the unload step only when it has not already happened.
 */
using System;
using System.Collections;
using Devart.DbForge.Core.Trial;
using Devart.DbForge.MySql;
using Devart.DbForge.Shell;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Integration.Interfaces;
using Devart.Shell.Studio;
using App.MenuRegistration;
using App.TrialActivation;
using Features;
using MySqlStudio;
using CommandRegistration;

namespace StudioShell
{
    [Module("011FC400-086D-48E2-A9C1-C015EA7FD660", true)]
    [System.Runtime.InteropServices.Guid("011FC400-086D-48E2-A9C1-C015EA7FD660")]
    internal sealed class StudioApplication : DbForgeShell
    {
        /// <summary>
        /// Set only in OnUnload and read by Dispose so the unload step does not run a second time.
        /// </summary>
        private bool isDisposed;
        public StudioApplication(StudioInitParameters parameters)
            : base(parameters)
        {
        }

        public override void RegisterCommands(ICommandsIntegration targetIntegration)
        {
            base.RegisterCommands(targetIntegration);
            // The module and session command groups are registered only when their modules are
            // present, while every group after them is registered unconditionally.
            if (ServiceManager.Modules.IsModuleRegistered(new Guid("EC421EAB-104B-4CDD-A2A9-D1C9BF5981B5")))
            {
                CommandRegistrationHelper.RegisterModuleCommands();
            }
            if (ServiceManager.Modules.IsModuleRegistered(Devart.DbForge.Constants.MySqlSessionManagerModuleId))
            {
                CommandRegistrationHelper.RegisterSessionCommands();
            }
            CommandRegistrationHelper.RegisterScriptCommands();
            CommandRegistrationHelper.RegisterEditCommands();
            CommandRegistrationHelper.RegisterSearchCommands();
            CommandRegistrationHelper.RegisterReplaceCommands();
            CommandRegistrationHelper.RegisterNavigateCommands();
            CommandRegistrationHelper.RegisterGroupCommands();
            CommandRegistrationHelper.RegisterFilterCommands();
            CommandRegistrationHelper.RegisterLogCommands();
            CommandRegistrationHelper.RegisterSettingsCommands();
            CommandRegistrationHelper.RegisterSummaryCommands();
            CommandRegistrationHelper.RegisterDashboardsCommands();
            CommandRegistrationHelper.RegisterCollectAuditLogCommands();
            CommandRegistrationHelper.RegisterKillCommands();
            CommandRegistrationHelper.RegisterRefreshCommands();
            CommandRegistrationHelper.RegisterExportCommands();
            CommandRegistrationHelper.RegisterImportCommands();
            CommandRegistrationHelper.RegisterReportCommands();
            CommandRegistrationHelper.RegisterImportUserCommands();
            MenuRegistrar.RegisterIntegrationCommands(targetIntegration);
            MenuRegistrar.CreateDbDiagramToolbar();
        }

        protected override void InitializeFeatures(IFeaturesContainer inFeaturesContainer)
        {
            base.InitializeFeatures(inFeaturesContainer);
            FeatureRegistry.InitializeEditionFeatures(ProductInfo, inFeaturesContainer);
        }

        protected override void InitializeBaseServices()
        {
            base.InitializeBaseServices();
            // When there is no Projects service, the .mydev project type is simply not registered.
            if (ServiceManager.Projects != null)
            {
                ProjectFileInfo info = new ProjectFileInfo(MySqlSR.ProjectFileName, ".mydev", Devart.DbForge.Constants.MySqlProviderId);
                ServiceManager.Projects.RegisterProjectInfo(info);
            }
        }

        protected override void RegisterCommandHandlers()
        {
            base.RegisterCommandHandlers();
            // Documenter handlers are attached to this shell's CommandTarget after the base
            // handlers are registered.
            MenuRegistrar.RegisterDocumenterHandlers(this.CommandTarget);
        }
        protected override void OnFirstIdle()
        {
            base.OnFirstIdle();
            RegisterHelpKeywords();
            // Runs after the base first-idle work, so the survey info bar can appear only once the
            // shell has reached its first idle.
            SurveyHandler.CheckActiveSurveys();
        }

        protected override void OnUnload()
        {
            // The flag is set before the base unload, so a later Dispose sees it and skips
            // OnUnload.
            isDisposed = true;
            base.OnUnload();
        }

        public override void Dispose()
        {
            // If the shell was never unloaded, Dispose unloads it first, so base disposal always
            // follows OnUnload.
            if (!isDisposed)
            {
                OnUnload();
            }
            base.Dispose();
        }
        private void RegisterHelpKeywords()
        {
            // Builds a one-entry table mapping the start page keyword to a number and merges it
            // into the shared help keyword registry.
            Hashtable helpKeywords = new Hashtable() { { Devart.DbForge.HelpKeywords.StartPage, 14 } };
            CommonHelpKeywords.AddKeywordTable(helpKeywords);
        }

        protected override IActivationCommands CreateActivationCommands()
        {
            return new TrialActivationCommands();
        }
    }
}
