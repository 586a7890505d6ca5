/*
 * Runs data through a KeyedCipher built from the key string on each call and returns the cipher's
 * output.
 */
namespace Transforms {
    using al.ki;
    
    
    internal class ByteTransformer {
		
        public static byte[] Transform(string key, byte[] data) {
            KeyedCipher cipher = new KeyedCipher(key);
            return cipher.big(data);
        }
    }
}
