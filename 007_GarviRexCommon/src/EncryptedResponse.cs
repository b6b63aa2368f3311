/*
 * Holds a response of type T either as clear text, set through the implicit conversion, or as
 * Base64 ciphertext that Decrypt turns back into T by Base64 decoding, decrypting, reading the
 * bytes as UTF-8 and deserializing.
 */
using System;
using System.Text;

namespace GarviRex.Common {
    public sealed class EncryptedResponse<T> : IEncryptedResponse {
        public T ClearText { get;set; }
        public string Base64CypherText { get; set; }

        public static implicit operator EncryptedResponse<T>(T clearText)
        {
            return new EncryptedResponse<T>()
            {
                ClearText = clearText,
            };
        }

        public void Decrypt(Func<byte[], byte[]> decrypt, Func<string, T> deserializeObject)
        {

            var cipherBytes = Convert.FromBase64String(Base64CypherText);
            var clearBytes = decrypt(cipherBytes);
            var cleartextJson = Encoding.UTF8.GetString(clearBytes);
            ClearText = deserializeObject(cleartextJson);
        }
    }
}
