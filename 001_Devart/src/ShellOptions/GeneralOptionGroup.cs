/*
 * Registers the options of the "Shell" group. It adds options with their default values, adds one
 * more only when a feature is available, and changes two inherited defaults to true. SetDefaults
 * also forces one more value to true after the base reset.
 */
using System.Runtime.CompilerServices;
using Devart.Shell.Studio;
using Devart.Shell;


namespace ShellOptions
{
    [OptionGroup(Name = "Shell")]
    internal class GeneralOptionGroup : StudioShellOptionGroup
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeneralOptionGroup()
        {
            AddOption(StringResources.StringLookup.HBkdSiutLw(16310), OptionValue.LLGt0mpMyUohShtx0dU.ShowStartPage);
            AddOption(StringResources.StringLookup.HBkdSiutLw(5344), true);
            // This option exists only when the feature check succeeds.
            if (ServiceManager.Features.IsAvailable(StringResources.StringLookup.HBkdSiutLw(12026)))
            {
                AddOption(StringResources.StringLookup.HBkdSiutLw(13470), true);
            }
            ChangeDefaultValue(StringResources.StringLookup.HBkdSiutLw(184), true);
            ChangeDefaultValue(StringResources.StringLookup.HBkdSiutLw(16244), true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetDefaults()
        {
            // The base reset runs first, so the value set after it is not overwritten by that
            // reset.
            base.SetDefaults();
            SetValue(StringResources.StringLookup.HBkdSiutLw(17582), true);
        }
    }
}
