/*
 * Defines the new SQL editor, query builder and not-supported commands with the shell's command
 * service, then places commands on toolbars and menus through the command bar service, and binds
 * handlers for the three commands to a command target. Many placements, and the query builder
 * command itself, depend on Features.IsAvailable checks made at call time. RegisterCommands and
 * BindCommandHandlers identify each command by the same pair of values, and the query builder
 * command is added and bound under the same feature check in both. Two handlers create a document
 * and open a window for it, and the third shows a not-supported message.
 */
using System;
using System.Runtime.CompilerServices;

namespace SqlEditorMenus
{
    #region Public Types

    /// <summary>
    ///Represents extension for DbForgeIDE used to add CreateSqlEditor and CreateQueryBuilder menu commands.
    ///</summary>
    internal class SqlEditorCommands
    {
        #region .ctor

        /// <summary>
        /// The private constructor means the class is never instantiated, so every member in use is
        /// static.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SqlEditorCommands()
        {
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterCommands()
        {
            // Both services are read once into locals, and every later step in this method goes
            // through them.
            Devart.Shell.ICommandService
                commandService = Devart.Shell.ServiceManager.Commands;
            Devart.Shell.ICommandBarService
                commandBarService = Devart.Shell.ServiceManager.CommandBars;

            #region Creating commands and commandbars
            // The pair from OlNgx34j75(896) and (912) names this command, and BindCommandHandlers
            // attaches CreateSqlEditor to that same pair.
            commandService.AddCommand(
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(896),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(932),
                Devart.DbForge.StudioSR.NewSqlEditorCmdText2,
                Devart.DbForge.StudioSR.NewSqlEditorCmdToolTip,
                800,
                Devart.Shell.CommandBehaviour.None);
            // The feature check on 944 guards this command, its menu placement further down and
            // its handler binding. If one of these checks is changed without the others, a
            // placement or handler can end up naming a command that was never added.
            if (Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(944)))
            {
                commandService.AddCommand(
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(972),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(932),
                    Devart.DbForge.SR.NewQueryBuilderNewCmdText,
                    Devart.DbForge.StudioSR.NewQueryBuilderToolCmdTooltip,
                    1900,
                    Devart.Shell.CommandBehaviour.None);
            }

            // This command gets null texts and -1, and its bound handler is NotSupportedCallback.
            commandService.AddCommand(
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(992),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                null,
                null,
                null,
                -1,
                Devart.Shell.CommandBehaviour.None);

            // Creates the toolbar identified by the value 1032, which the later placements with
            // BeginGroup, TrackBar and Button controls name as their bar.
            commandBarService.AddCommandBar(
                    Devart.Shell.CommandBarType.Toolbar,
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1032),
                    Devart.DbForge.StudioSR.Standard,
                    null,
                    10,
                    true,
                    null,
                    null,
                    Guid.Empty);

            // This and the next three calls place four controls of group 912 on bar 1094, with the
            // integers 1010, 3020, 3025 and 3030.
            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.BarCommandWithText,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1066),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1094),
                1010);
            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.BarCommandWithText,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1118),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1094),
                3020);
            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.BarCommandWithText,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1138),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1094),
                3025);
            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.BarCommandWithText,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1170),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1094),
                3030);
            // Each of the next three placements depends on its own feature check, so any of them
            // can be absent while the rest still appear.
            if (Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1198)))
            {
                commandBarService.AddBarControl(
                    Devart.Shell.CommandBarControlType.BarCommandWithText,
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1234),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1262),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1294),
                    1010);
            }

            if (Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1318)))
            {
                commandBarService.AddBarControl(
                    Devart.Shell.CommandBarControlType.BarCommandWithText,
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1348),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1374),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1294),
                    1040);
            }

            if (Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1392)))
            {
                commandBarService.AddBarControl(
                    Devart.Shell.CommandBarControlType.BarCommandWithText,
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1426),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1374),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1294),
                    1530);
            }

            // The same control, 1458, is placed twice: on bar 1494 with 510 and on bar 1526 with
            // 505.
            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.BarCommandWithText,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1458),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1374),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1494),
                510);
            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.BarCommandWithText,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1458),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1374),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1526),
                505);
            // The feature value 1566 is also passed as the control, which is placed on both bars
            // 1494 and 1526 with 520.
            if (Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1566)))
            {
                commandBarService.AddBarControl(
                    Devart.Shell.CommandBarControlType.BarCommandWithText,
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1566),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1374),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1494),
                    520);
                commandBarService.AddBarControl(
                    Devart.Shell.CommandBarControlType.BarCommandWithText,
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1566),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1374),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1526),
                    520);
            }
            // Creates the menu bar whose value, 1494, the controls above were already placed on;
            // this call passes 1604 and 540 alongside the display name.
            commandBarService.AddCommandBar(
                Devart.Shell.CommandBarType.Menu,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1494),
                Devart.DbForge.StudioSR.DatabaseBar_DisplayName,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1604),
                540,
                true,
                null,
                null,
                Guid.Empty);

            // These two locals are only used by the two BeginGroup placements that follow.
            int cmdSeparatorIndex = 510;
            int cmdIndex = 520;
            commandBarService.AddBarControl(
                    Devart.Shell.CommandBarControlType.BarCommandWithText,
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(896),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1032),
                    cmdSeparatorIndex,
                    Devart.Shell.CommandBarItemFlags.BeginGroup);

            // Control 1688 is added only when feature 944 is available and at least one of 1628 or
            // 1656 is too, so both conditions must hold.
            if (Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(944)))
            {
                commandBarService.AddBarControl(
                    Devart.Shell.CommandBarControlType.BarCommandWithText,
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(972),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1032),
                    cmdIndex,
                    Devart.Shell.CommandBarItemFlags.BeginGroup);
                if (Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1628)) || Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1656)))
                {
                    commandBarService.AddBarControl(
                        Devart.Shell.CommandBarControlType.BarCommandWithText,
                        LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1688),
                        LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                        LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1032),
                        540);
                }
            }

            // Unlike the text commands, the TrackBar and Button controls below take an extra
            // trailing argument.
            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.TrackBar,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1706),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1032),
                1010,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1718));
            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.BarCommandWithText,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1754),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1032),
                1020);
            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.BarCommandWithText,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1766),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1032),
                1030);
            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.BarCommandWithText,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1784),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1032),
                1510);
            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.BarCommandWithText,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1794),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1032),
                1520);
            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.BarCommandWithText,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1806),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1032),
                1530);

            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.Button,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1820),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1032),
                2010,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1832));
            commandBarService.AddBarControl(
                Devart.Shell.CommandBarControlType.Button,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1862),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1032),
                2020,
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1874));
            // Exactly one branch runs. If either feature 1904 or 1956 is available, the SQL editor
            // command goes on bar 2012 with 420; otherwise control 2036 goes on bar 2060 with
            // 1010.
            if (Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1904)) ||
                Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1956)))
            {
                commandBarService.AddBarControl(
                    Devart.Shell.CommandBarControlType.BarCommandWithText,
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(896),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(2012),
                    420);
            }
            else
            {
                commandBarService.AddBarControl(
                    Devart.Shell.CommandBarControlType.BarCommandWithText,
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(2036),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(2060),
                    1010);
            }

            // This check does not depend on the branch above, so 2082 can join bar 2060 whichever
            // branch ran.
            if (Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(944)))
            {
                commandBarService.AddBarControl(
                    Devart.Shell.CommandBarControlType.BarCommandWithText,
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(2082),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(2060),
                    1020);
            }
            // Each of the last two placements has a single feature check of its own.
            if (Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(2110)))
            {
                commandBarService.AddBarControl(
                    Devart.Shell.CommandBarControlType.BarCommandWithText,
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(2132),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1294),
                    900);
            }
            if (Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(2162)))
            {
                commandBarService.AddBarControl(
                    Devart.Shell.CommandBarControlType.BarCommandWithText,
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(2178),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1374),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(1494),
                    2515);
            }

            #endregion Creating commands and commandbars
        }

        /// <summary>
        /// Attaches handlers to the given target for the three commands added in RegisterCommands,
        /// using the same identifying pairs. The trailing argument is null in each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BindCommandHandlers(Devart.Shell.ICommandTarget target)
        {
            #region Registering commands
            target.RegisterCommandHandlers(
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(896),
                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                CreateSqlEditor,
                null);
            if (Devart.Shell.ServiceManager.Features.IsAvailable(LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(944)))
            {
                target.RegisterCommandHandlers(
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(972),
                    LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                    CreateQueryBuilder,
                    null);
            }
            target.RegisterCommandHandlers(
                                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(992),
                                LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(912),
                                NotSupportedCallback,
                                null);
            #endregion
        }

        #endregion

        #region Command

        /// <summary>
        /// Opens a new SQL editor and carries over the connection and database name from the active
        /// document, but only when that document's window is the active window and the document is
        /// an ISqlDocument. For example, if a tool window has focus, ActiveWindow differs, nothing
        /// is copied, and the new editor starts without them. The command, status and extra
        /// arguments are ignored, and the status is left as the caller passed it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateSqlEditor(
            Devart.Shell.ICommand c,
            ref Devart.Shell.CommandStatus e,
            object o)
        {
            Devart.DbForge.ISqlDocument
                docToCopyProperties = null;
            if (Devart.Shell.ServiceManager.Documents.ActiveDocument != null && Devart.Shell.ServiceManager.Windows.ActiveWindow == Devart.Shell.ServiceManager.Documents.ActiveDocument.Window)
            {
                docToCopyProperties = Devart.Shell.ServiceManager.Documents.ActiveDocument as Devart.DbForge.ISqlDocument;
            }

            // The moniker is generated from String.Empty and the value 2210, and that same value
            // is passed again as the second argument. The casts below need the created document to
            // implement ISqlDocument, since a direct cast throws InvalidCastException otherwise.
            Devart.Shell.IDocument
                doc = Devart.Shell.ServiceManager.Documents.CreateDocument(Devart.DbForge.DocumentUtils.GenerateSqlMoniker(String.Empty, LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(2210)), LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(2210), Guid.Empty, true);
            if (docToCopyProperties != null)
            {
                ((Devart.DbForge.ISqlDocument)doc).ConnectionSupport = docToCopyProperties.ConnectionSupport;
                ((Devart.DbForge.ISqlDocument)doc).DatabaseName = docToCopyProperties.DatabaseName;
            }
            // The window is created only after the properties are copied, so it opens on a
            // document that already holds them.
            Devart.Shell.ServiceManager.Windows.CreateDocumentWindow(
                doc);
        }

        /// <summary>
        /// Follows the same document-then-window steps as CreateSqlEditor, using the value 2222,
        /// but copies nothing from the active document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateQueryBuilder(
            Devart.Shell.ICommand c,
            ref Devart.Shell.CommandStatus e,
            object o)
        {
            Devart.Shell.IDocument
                doc = Devart.Shell.ServiceManager.Documents.CreateDocument(Devart.DbForge.DocumentUtils.GenerateSqlMoniker(String.Empty, LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(2222)), LCAv4Mnncjt0LaodtQb.MBWh4WnReTiw1SQJC3E.OlNgx34j75(2222), Guid.Empty, true);
            Devart.Shell.ServiceManager.Windows.CreateDocumentWindow(
                doc);
        }

        /// <summary>
        /// Ignores its arguments and only shows the message built from
        /// ErrorsRes.FeatureNotSupported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void NotSupportedCallback(Devart.Shell.ICommand c, ref Devart.Shell.CommandStatus e, object o)
        {
            Devart.DbForge.DbForgeUtils.ShowNotSupportedMessage(Devart.Shell.ErrorsRes.FeatureNotSupported);
        }

        #endregion
    }

    #endregion
}
