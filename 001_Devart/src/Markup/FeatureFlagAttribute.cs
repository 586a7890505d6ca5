/*
 * Defines an attribute for types and members that carries two public flags, Enabled and Visible,
 * each false unless set where the attribute is applied.
 */
namespace Markup
{
	[System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Enum |
				  System.AttributeTargets.Constructor | System.AttributeTargets.Method | System.AttributeTargets.Property |
				  System.AttributeTargets.Field | System.AttributeTargets.Event | System.AttributeTargets.Interface | System.AttributeTargets.Delegate)]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	internal sealed class FeatureFlagAttribute : System.Attribute
	{
		public bool Enabled = false;
		public bool Visible = false;
	}
}
