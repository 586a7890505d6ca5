/*
 * Adds toolbar commands to the shared command service, looking up each command's identifying
 * strings by number through ResourceStrings.StringLookup. One command is always added. Four more
 * are added only when the feature service reports the matching feature as available. The method
 * returns nothing: its only effect is on ServiceManager.Commands.
 */
namespace CommandRegistration
{
    using Devart.DbForge;
    using Devart.Shell;

    internal class ToolbarCommandSetup
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RegisterCommands()
        {
            // The service is read once and reused, so all five registrations go to the same
            // instance.
            var svcCommands = ServiceManager.Commands;

            // This command has no feature check, so it is always added. Its third argument is
            // null.
            svcCommands.AddCommand(ResourceStrings.StringLookup.s6l7LPdt4P(2202), ResourceStrings
                .StringLookup.s6l7LPdt4P(1118), null, StudioSR.NewSqlEditorCmdText, StudioSR.NewSqlEditorToolCmdTooltip, 800, CommandBehaviour.None);

            // Each check guards one command; an unavailable feature skips only that command, and
            // the later checks still run.
            if (ServiceManager.Features.IsAvailable(ResourceStrings.StringLookup.s6l7LPdt4P(1150)))
            {
                // This is the only command with a non-null third argument and with its text taken
                // from SR instead of StudioSR.
                svcCommands.AddCommand(ResourceStrings.StringLookup.s6l7LPdt4P(2248), ResourceStrings
                    .StringLookup.s6l7LPdt4P(1118), ResourceStrings.StringLookup.s6l7LPdt4P(1138), SR.NewQueryBuilderCmdText, StudioSR.NewQueryBuilderToolCmdTooltip, 1900, CommandBehaviour.None);
            }

            if (ServiceManager.Features.IsAvailable(ResourceStrings.StringLookup.s6l7LPdt4P(1794)))
            {
                svcCommands.AddCommand(ResourceStrings.StringLookup.s6l7LPdt4P(2444), ResourceStrings
                .StringLookup.s6l7LPdt4P(1118), null, StudioSR.DataComparisonToolCmdText, StudioSR.DataComparisonToolCmdTooltip, 1831, CommandBehaviour.None);
            }

            if (ServiceManager.Features.IsAvailable(ResourceStrings.StringLookup.s6l7LPdt4P(2484)))
            {
                svcCommands.AddCommand(ResourceStrings.StringLookup.s6l7LPdt4P(2526), ResourceStrings
                    .StringLookup.s6l7LPdt4P(1118), null, StudioSR.NewQueryProfilerToolCmdText, StudioSR.NewQueryProfilerToolCmdTooltip, 1603, CommandBehaviour.None);
            }

            if (ServiceManager.Features.IsAvailable(ResourceStrings.StringLookup.s6l7LPdt4P(2328)))
            {
                svcCommands.AddCommand(ResourceStrings.StringLookup.s6l7LPdt4P(2570), ResourceStrings.StringLookup
                    .s6l7LPdt4P(1118), null, StudioSR.FindDataCmdText, StudioSR.FindDataCmdTooltip, 1303, CommandBehaviour.None);
            }
        }
    }
}
