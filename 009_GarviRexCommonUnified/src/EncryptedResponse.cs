/*
 * Holds one piece of data as a typed object or as base64 cipher text, and Decrypt turns the second
 * into the first by base64-decoding it, passing the bytes to the caller's decrypt function,
 * reading the result as UTF-8 and handing that string to the caller's deserializer.
 */
using System;
using System.Text;

namespace GarviRex.Common.Unified
{
    /// <summary>
    /// Holds the same piece of data in two forms.
    /// ClearText - typed object
    /// Base64CypherText - string
    /// </summary>
    /// <typeparam name="T">ClearText</typeparam>
    public sealed class EncryptedResponse<T>
        : IEncryptedResponse
    {
        public T ClearText { get; set; }

        public string Base64CypherText { get; set; }

        /// <summary>
        /// A value wrapped this way has a null Base64CypherText, so calling Decrypt on it throws.
        /// </summary>
        public static implicit operator EncryptedResponse<T>(T clearText)
        {
            return new EncryptedResponse<T> { ClearText = clearText };
        }

        public void Decrypt(Func<byte[], byte[]> decrypt, Func<string, T> deserializeObject)
        {
            if(string.IsNullOrWhiteSpace(Base64CypherText))
            {
                throw new Exception("Missing Base64CypherText");
            }
            // Throws FormatException if the text is not valid base64.
            var cipherBytes = Convert.FromBase64String(Base64CypherText);
                       
            var decryptedBytes = decrypt(cipherBytes);
            ClearText = deserializeObject(Encoding.UTF8.GetString(decryptedBytes));
        }
    }
}
