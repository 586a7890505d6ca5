using System;

namespace b
{
	// Resolves a metadata token of this assembly to its type handle.
	internal static class TypeHandleResolver
	{
		internal static RuntimeTypeHandle e53w34m968awCm9P85taUZe(int token)
		{
			return typeof(TypeHandleResolver).Module.ResolveType(token).TypeHandle;
		}
	}
}
