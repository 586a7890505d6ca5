/*
 * Plugs the MySQL feature set into the studio shell through the StudioModuleBase lifecycle hooks,
 * registering commands, features, a project file type and command handlers during initialization.
 * When the IDE first goes idle, a WCF service host is started if a feature keyed by a lookup
 * string is available. The same check decides whether the host is stopped before the IDE closes.
 * The host lives in a field between these two hooks.
 */
using System;
using System.Collections;
using BKhVnupbpcOXILMcC39;
using Devart.DbForge;
using Devart.DbForge.MySql;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.DbForge.Wcf;
using Devart.DbForge.Wcf.MySql;
using Devart.Shell.Common;
using jlFdtrTbFQDK4bX23h;
using Km6YubrNiWB06TsyGN;
using NuCop2pyfxIoGSplqbX;

namespace StudioModule
{
    [Module("011FC400-086D-48E2-A9C1-C015EA7FD660", true)]
    internal sealed class MySqlModule : StudioModuleBase
    {
        public MySqlModule(StudioInitParameters info) : base(info)
        {
        }

        /// <summary>
        /// Two registrations depend on other modules being registered: one found by a GUID from the
        /// string table, the other by the session manager module id. The rest run unconditionally
        /// after base setup.
        /// </summary>
        public override void InitializeCommands()
        {
            base.InitializeCommands();

            if (ServiceManager.Modules.IsModuleRegistered(new Guid(StringResources.StringLookup.HBkdSiutLw(23496))))
            {
                CommandRegistrar.yMOZce1Aoe();
            }

            if (ServiceManager.Modules.IsModuleRegistered(Constants.MySqlSessionManagerModuleId))
            {
                CommandRegistrar.ct8Z1nmhNj();
            }

            CommandRegistrar.rmZO3UX013();
            CommandRegistrar.SL4O8I4rn9();
            CommandRegistrar.PWfOsFMvBu();
            CommandRegistrar.nlJOyVQmVd();
            CommandRegistrar.E2COS4qtAH();
            CommandRegistrar.PrXObWgPRf();
            CommandRegistrar.W4qOrYKchL();
            CommandRegistrar.C2nO5r2pW6();
            CommandRegistrar.AvmOqjMRU7();
            CommandRegistrar.XqBZOXbJ8r();
            CommandRegistrar.d5lZZvJ6iO();
            CommandRegistrar.bbbZvuhc2Z();
            CommandRegistrar.m4XZtoRuRn();
            CommandRegistrar.gSCZ7IGiLA();
            CommandRegistrar.QccZXXiox6();
            CommandRegistrar.gHMZJaBNV0();
            CommandRegistrar.fUVZiogcQS();
            CommandRegistrar.c7uOAgycCx();
            CommandRegistrar.aCsOzUdr4A();
            CommandRegistrar.Y52ODJJX2E();
            HandlerRegistry.sQPZM2kVsI();
            HandlerRegistry.lUQZCZVQuD();
        }

        protected override void InitializeFeatures(IFeaturesContainer featuresContainer)
        {
            base.InitializeFeatures(featuresContainer);
            FeatureRegistration.KNti6YhdiG(featuresContainer);
        }

        internal bool HasRegisteredProduct()
        {
            return base.IsRegisteredProduct(base.ProductInfo);
        }

        protected override void InitializeBaseServices()
        {
            base.InitializeBaseServices();
            // When Projects is null, the project file type is simply not registered.
            if (ServiceManager.Projects != null)
            {
                var projectFileInfo = new ProjectFileInfo(MySqlSR.ProjectFileName, StringResources.StringLookup.HBkdSiutLw(23572), Constants.MySqlProviderId);
                ServiceManager.Projects.RegisterProjectInfo(projectFileInfo);
            }
        }

        protected override void RegisterCommandHandlers()
        {
            base.RegisterCommandHandlers();
            HandlerRegistry.gnfZL5AZZV(this);
        }

        /// <summary>
        /// Help keywords are registered before the base handler runs.
        /// </summary>
        protected override void OnAfterFirstIdle()
        {
            RegisterHelpKeywords();
            base.OnAfterFirstIdle();
        }

        protected override void PromptAndAddConnection(IDataConnectionService dataConnectionService)
        {
            // The base prompt runs only when adding local MySQL connections returns false.
            if (!ServiceManager.GetService<IMySqlServiceManager>().AddLocalMySqlConnections(dataConnectionService))
                base.PromptAndAddConnection(dataConnectionService);
        }

        protected override void OnFirstIdle()
        {
            base.OnFirstIdle();
            if (ServiceManager.Features.IsAvailable(StringResources.StringLookup.HBkdSiutLw(18514)))
            {
                StartWcfService();
            }
        }

        protected override void OnBeforeIdeClosed()
        {
            base.OnBeforeIdeClosed();
            if (ServiceManager.Features.IsAvailable(StringResources.StringLookup.HBkdSiutLw(18514)))
            {
                StopWcfService();
            }
        }

        private void StartWcfService()
        {
            // The host is created once and reused. StopWcfService does not clear the field, so a
            // later start reuses the same instance.
            if (wcfServiceHost == null)
            {
                wcfServiceHost = new WcfServiceHost(typeof(MySqlWcfService), StringResources.StringLookup.HBkdSiutLw(23588));
            }

            ((WcfServiceHost)wcfServiceHost).Start();
        }

        private void StopWcfService()
        {
            // Does nothing if the host was never created, for example when the feature was
            // unavailable at first idle.
            if (this.wcfServiceHost != null)
            {
                ((WcfServiceHost)this.wcfServiceHost).Stop();
            }
        }

        /// <summary>
        /// Holds the WcfServiceHost typed as object, so each use casts it back.
        /// </summary>
        private object wcfServiceHost;

        private void RegisterHelpKeywords()
        {
            // Maps the start-page help keyword to the number 14 in the shared keyword table.
            CommonHelpKeywords.AddKeywordTable(new Hashtable
            {
                {
                    HelpKeywords.StartPage,
                    14
                }
            });
        }
    }
}
