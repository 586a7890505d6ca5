using System.Drawing;
using MySqlStudio.Properties;

namespace aDKJHxWOJLFHWHXXTy
{
	/// <summary>
	/// The product's images under their other version's names: the placeholders of Resources.
	/// </summary>
	internal static class ProductResources
	{
		internal static string l6FcT65d8() => Resources.Logo;

		internal static string JJoJhgns9() => Resources.Logo;

		internal static Image rNL7PpI5R() => Resources.About;

		internal static Icon Studio => Resources.Studio;
	}
}
