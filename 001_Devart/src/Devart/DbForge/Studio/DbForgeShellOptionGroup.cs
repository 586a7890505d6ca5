/*
 * Sets up the studio option group: the constructor first runs a reflection step over its own
 * assembly, then registers three options and changes the defaults of two inherited ones, and
 * SetDefaults adds one value after the base reset.
 */
using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Studio;
using System;
using System.Reflection;

namespace Devart.DbForge.Studio
{
    class DbForgeShellOptionGroup : StudioShellOptionGroup
    {
        public DbForgeShellOptionGroup()
        {
            Initialize();

            AddOption("StartupAction", StudioSettings.StartupAction.ShowStartPage);
            AddOption("DbSelectorEnabled", true);
            // True only when UpdateHelper.IsShellRegistered(null) returns false.
            AddOption("ShowProductTourOnStart", !UpdateHelper.IsShellRegistered(null));

            ChangeDefaultValue("CheckUpdatesOnStartup", true);
            ChangeDefaultValue("DefaultHelpType", 1);
        }

        void Initialize()
        {
            // Searches every type for a static non-public method that returns Guid and takes
            // exactly (sbyte, ushort, uint); the first match is invoked once with fixed arguments,
            // its result is discarded and the search ends, and if nothing matches nothing happens.
            foreach (var type in typeof(DbForgeShellOptionGroup).Assembly.GetTypes())
            {
                foreach (var member in type.FindMembers(MemberTypes.Method, BindingFlags.Static | BindingFlags.NonPublic, null, null))
                {
                    if (((MethodInfo)member).ReturnParameter.ParameterType == typeof(Guid))
                    {
                        var param = ((MethodInfo)member).GetParameters();
                        if (param != null && param.Length == 3 && param[0].ParameterType == typeof(sbyte) && param[1].ParameterType == typeof(ushort) && param[2].ParameterType == typeof(uint))
                        {
                            ((MethodInfo)member).Invoke(null, new object[] { (sbyte)12, (ushort)124, 325u });
                            return;
                        }
                    }
                }
            }
        }


        public override void SetDefaults()
        {
            base.SetDefaults();

            SetValue("UseEncodingFileDialog", true);
        }
    }
}
