using System;

namespace hZdDxKpL66IupR0cfuS
{
	// A failed call to the licensing service.
	internal class LicensingException : Exception
	{
		internal LicensingException(string message) : base(message)
		{
		}

		internal LicensingException(Exception inner) : base(inner.Message, inner)
		{
		}
	}
}
