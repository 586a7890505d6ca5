using System;
using System.Reflection;
using System.Security.Cryptography;

namespace Support
{
	// Helpers the licence check uses: the hidden-string lookup (no table ships), the hash and the
	// cipher of the licence data, and an assembly's location.
	internal static class FeatureFlags
	{
		internal static string avc(int id)
		{
			throw new NotSupportedException("The hidden string table is not shipped (string " + id + ").");
		}

		internal static byte[] ava(byte[] data)
		{
			using (SHA1 sha = SHA1.Create())
			{
				return sha.ComputeHash(data);
			}
		}

		internal static SymmetricAlgorithm auz()
		{
			return Rijndael.Create();
		}

		internal static SymmetricAlgorithm CreateCipher()
		{
			return Rijndael.Create();
		}

		internal static object GetAssemblyLocation(Assembly assembly)
		{
			return assembly.Location;
		}
	}
}
