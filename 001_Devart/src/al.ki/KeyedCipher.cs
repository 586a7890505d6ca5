using System.Text;

namespace al.ki
{
	// A keyed stream cipher (RC4 over the key's UTF-8 bytes); applying it twice gives the input back.
	internal class KeyedCipher
	{
		readonly byte[] key;

		public KeyedCipher(string key)
		{
			this.key = Encoding.UTF8.GetBytes(key);
		}

		public byte[] big(byte[] data)
		{
			byte[] s = new byte[256];
			for (int i = 0; i < 256; i++)
			{
				s[i] = (byte)i;
			}
			for (int i = 0, j = 0; i < 256; i++)
			{
				j = (j + s[i] + key[i % key.Length]) & 255;
				byte t = s[i]; s[i] = s[j]; s[j] = t;
			}
			byte[] result = new byte[data.Length];
			for (int n = 0, i = 0, j = 0; n < data.Length; n++)
			{
				i = (i + 1) & 255;
				j = (j + s[i]) & 255;
				byte t = s[i]; s[i] = s[j]; s[j] = t;
				result[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 255]);
			}
			return result;
		}
	}
}
