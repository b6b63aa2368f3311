/*
 * Sets up the encrypted channel of an offline session. The constructor runs key agreement between
 * the local key and the other party's COSE key, hashes the encoded session transcript, and derives
 * two 32-byte HKDF keys, one per direction. Each Encrypt or Decrypt call runs AES-GCM with a
 * 128-bit tag under the chosen key and a nonce built from that key's own counter. The counters
 * start at 1 and advance on every call for that key, encrypt and decrypt alike, so both sides must
 * process the same messages in the same order.
 */
using System;
using System.Diagnostics;
using System.Text;
using Common.Cbor;
using Common.Cbor.Serialization;
using Common.Iso18013.COSE;
using Common.Iso18013.Crypto;
using Common.Iso18013.OfflineRetrieval.Response;
using Common.Iso18013.Util;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Common.Iso18013.OfflineRetrieval
{
    public sealed class OfflineEncryptedSession
    {
        private readonly ICurveKeys myKey;
        private readonly ICurveKeys otherPartyKey;
        private readonly byte[] skDevice;
        private readonly byte[] skReader;
        private uint skDeviceCount = 1;
        private uint skReaderCount = 1;

        public OfflineEncryptedSession(ICurveKeys myKey, CoseKeyCommon otherPartyKey, SessionTranscript sessionTranscript, ICborSerializer serializer)
        {
            this.myKey = myKey;
            this.otherPartyKey = new BcCurveKeys(otherPartyKey);
            var zab = myKey.CalculateAgreementWith(this.otherPartyKey);

            // The transcript is serialized, wrapped in DoubleEncodedCborBytes and serialized
            // again, and SHA-256 is taken over that outer encoding.
            // DeviceAuth.GetSessionTranscriptHash builds the same bytes, so the two must stay in
            // step.
            var sessionTranscriptBytes = serializer.Serialize(new DoubleEncodedCborBytes(serializer.Serialize(sessionTranscript)));
            Trace.WriteLine("OfflineEncryptedSession - Session Transcript Bytes - " + HexUtil.BytesAsString(sessionTranscriptBytes));
            var digest = DigestUtilities.GetDigest("SHA-256");
            var sessionTranscriptHash = new byte[digest.GetByteLength()];
            digest.BlockUpdate(sessionTranscriptBytes, 0, sessionTranscriptBytes.Length);
            digest.DoFinal(sessionTranscriptHash, 0);
            digest.Reset();

            // Both keys share the agreement secret and the transcript-hash salt and differ only in
            // the info label, which gives each direction its own key.
            skDevice = CryptoHelpers.ComputeHkdf(zab, sessionTranscriptHash, Encoding.UTF8.GetBytes("SKDevice"), 32);
            skReader = CryptoHelpers.ComputeHkdf(zab, sessionTranscriptHash, Encoding.UTF8.GetBytes("SKReader"), 32);
        }

        public ICurveKeys MyKey => myKey;

        public ICurveKeys OtherPartyKey => otherPartyKey;

        public byte[] EncryptWithSkReader(byte[] message)
        {
            var nonce = UseSkReaderNonce();
            return EncryptData(new KeyParameter(skReader), message, nonce);
        }

        public byte[] DecryptWithSkReader(byte[] message)
        {
            var nonce = UseSkReaderNonce();
            return DecryptData(new KeyParameter(skReader), message, nonce);
        }

        public byte[] EncryptWithSkDevice(byte[] message)
        {
            var nonce = UseSkDeviceNonce();
            return EncryptData(new KeyParameter(skDevice), message, nonce);
        }

        public byte[] DecryptWithSkDevice(byte[] message)
        {
            var nonce = UseSkDeviceNonce();
            return DecryptData(new KeyParameter(skDevice), message, nonce);
        }

        /// <summary>
        /// The 12-byte nonce is an 8-byte identifier followed by the 4-byte big-endian counter; the
        /// identifier ends in 1 for the device key and is all zero for the reader key. The first
        /// device nonce is therefore seven zero bytes, 01, then 00 00 00 01. The counter advances
        /// here, before the cipher runs, so a call that later throws still uses up its count.
        /// </summary>
        private byte[] UseSkDeviceNonce()
        {
            var nonceCount = GetMessageCount(skDeviceCount);
            var nonce = new byte[]
            {
                0, 0, 0, 0, 0, 0, 0, 1, nonceCount[0], nonceCount[1], nonceCount[2], nonceCount[3]
            };
            skDeviceCount++;
            return nonce;
        }

        private byte[] UseSkReaderNonce()
        {
            var nonceCount = GetMessageCount(skReaderCount);
            var nonce = new byte[]
            {
                0, 0, 0, 0, 0, 0, 0, 0, nonceCount[0], nonceCount[1], nonceCount[2], nonceCount[3]
            };
            skReaderCount++;
            return nonce;
        }

        private static byte[] EncryptData(KeyParameter keyParameter, byte[] message, byte[] nonce)
        {
            var cipher = new Org.BouncyCastle.Crypto.Modes.GcmBlockCipher(new Org.BouncyCastle.Crypto.Engines.AesEngine());
            cipher.Init(true, new AeadParameters(keyParameter, 128, nonce));

            // The buffer holds the ciphertext plus the 16-byte tag that DoFinal appends.
            var cipherBytes = new byte[cipher.GetOutputSize(message.Length)];
            var retLen = cipher.ProcessBytes(message, 0, message.Length, cipherBytes, 0);
            cipher.DoFinal(cipherBytes, retLen);
            return cipherBytes;
        }

        private static byte[] DecryptData(KeyParameter keyParameter, byte[] message, byte[] nonce)
        {
            var cipher = new Org.BouncyCastle.Crypto.Modes.GcmBlockCipher(new Org.BouncyCastle.Crypto.Engines.AesEngine());
            // On decryption, DoFinal checks the trailing tag and throws InvalidCipherTextException
            // if it does not match the key, nonce and data.
            cipher.Init(false, new AeadParameters(keyParameter, 128, nonce));

            var clearBytes = new byte[cipher.GetOutputSize(message.Length)];
            var retLen = cipher.ProcessBytes(message, 0, message.Length, clearBytes, 0);
            cipher.DoFinal(clearBytes, retLen);
            return clearBytes;
        }

        /// <summary>
        /// BitConverter follows machine byte order, so the bytes are reversed on little-endian
        /// machines to give big-endian order: 1 becomes 00 00 00 01.
        /// </summary>
        private static byte[] GetMessageCount(uint x)
        {
            var bytes = BitConverter.GetBytes(x);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            return bytes;
        }
    }
}
