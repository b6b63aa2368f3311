/*
 * Checks a mobile driving licence (mDL) end to end: issuing and signing it, a CBOR round trip,
 * checking digests and the signature, and trust in the issuing authority. The tests share one set
 * of CBOR mappers. Other tests pin down the CBOR encoding of arrays and null, the length of
 * key-agreement secrets, and the NFC handover-select message, both byte for byte and as a parse
 * round trip.
 */
using System;
using System.Linq;
using Common.Cbor;
using Common.Cbor.ModelConfiguration;
using Common.Iso18013.Certificates;
using Common.Iso18013.Crypto;
using Common.Iso18013.Engagement;
using Common.Iso18013.Ndef;
using Common.Iso18013.OfflineRetrieval;
using Common.Iso18013.OfflineRetrieval.Mso;
using Common.Iso18013.OfflineRetrieval.Response;
using Xunit;

namespace GarviRex.Tests
{
    // An mDL as issued, presented over an NFC handover, and checked by a reader (003).
    public class MdlTests
    {
        /// <summary>
        /// Built once for the class and shared by every test, so serializer and deserializer always
        /// come from the same scanned models.
        /// </summary>
        private static readonly ConfigurationScanner.CborMappers Models = Build();

        private static ConfigurationScanner.CborMappers Build()
        {
            var scanner = new ConfigurationScanner();
            // Scan must run before Build; scanning the assembly that holds IssuerSigned registers
            // its model types for both directions.
            scanner.Scan(typeof(IssuerSigned).Assembly);
            return scanner.Build();
        }

        [Fact]
        public void IssuedMdlSurvivesCborAndVerifiesAgainstItsIssuer()
        {
            var iaca = CertGeneration.GenerateIssuingAuthorityCert(new IaCaRequest());
            var signerCert = CertGeneration.GenerateDocumentSignerCert(new DocumentSignerRequest { IssuingAuthorityCert = iaca });
            var issuerSigned = new IssuerSigned { NameSpaces = new IssuerNameSpaces { AamvaDataElements = new AamvaIssuerSignedItems() } };
            issuerSigned.NameSpaces.MdlDataElements.Values.Add(new IsoIssuerSignedItem { ElementIdentifier = "family_name", ElementValue = "Doe" });
            issuerSigned.NameSpaces.MdlDataElements.Values.Add(new IsoIssuerSignedItem { ElementIdentifier = "age_over_21", ElementValue = true });
            issuerSigned.NameSpaces.AamvaDataElements.Values.Add(new AamvaIssuerSignedItem { ElementIdentifier = "DHS_compliance", ElementValue = "F" });
            // Signing has to come before serialization, because the bytes below are expected to
            // carry IssuerAuth.
            issuerSigned.Sign(signerCert, CertGeneration.GenerateRandom(KnownCurves.P256), Models.Serializer, DateTimeOffset.UtcNow);

            var bytes = Models.Serializer.Serialize(issuerSigned);
            var received = Models.Deserializer.Deserialize<IssuerSigned>(bytes);
            // The payload is encoded twice: IssuerAuth.Payload decodes to a wrapper whose Data
            // holds the security object's own CBOR, hence two deserialize steps.
            var payload = Models.Deserializer.Deserialize<DoubleEncodedCborBytes>(received.IssuerAuth.Payload);
            var mso = Models.Deserializer.Deserialize<MobileSecurityObject>(payload.Data);
            // The signer certificate is read back from the received unprotected header, not taken
            // from signerCert, so the checks cover what actually travelled in the bytes.
            var signer = new BcCertificateHelper(received.IssuerAuth.Unprotected[33u]);

            Assert.Equal("F", received.NameSpaces.AamvaDataElements.SignedItems.Single().ElementValue);
            Assert.True(mso.VerifyMdlDigests(received.NameSpaces.MdlDataElements, Models.Serializer));
            Assert.True(received.IssuerAuth.Verify(signer.CurveKeys, Models.Deserializer, Models.Serializer));

            var trust = new InMemoryIssuingAuthorityTrustProvider(new DefaultClockProvider());
            // A new trust provider has no CAs, so the same signer is UnknownIssuer until the IACA
            // is added with CanIssueMdls set.
            Assert.Equal(TrustError.UnknownIssuer, trust.IsTrustedForDocumentIssuance(signer).TrustError);
            trust.AddTrustedCa(new TrustConfig { Certificate = iaca, CanIssueMdls = true });
            var trusted = trust.IsTrustedForDocumentIssuance(signer);
            Assert.Null(trusted.TrustError);
            Assert.NotNull(trusted.AuthorityInfo);

            // In CBOR the byte 'c' (0x63) heads a three-byte text string, so "cDoe" is the encoded
            // family_name value.
            var doe = System.Text.Encoding.ASCII.GetBytes("cDoe");
            // The range stops three short of the end so each four-byte window fits; First throws
            // if the value is not found.
            var at = Enumerable.Range(0, bytes.Length - 3).First(i => bytes.Skip(i).Take(4).SequenceEqual(doe));
            // at + 1 is the 'D'; writing 'R' gives "Roe", which has the same length, so the CBOR
            // still decodes.
            bytes[at + 1] = (byte) 'R';
            var tampered = Models.Deserializer.Deserialize<IssuerSigned>(bytes);
            // mso comes from the untampered bytes, so the changed element's digest no longer
            // matches.
            Assert.False(mso.VerifyMdlDigests(tampered.NameSpaces.MdlDataElements, Models.Serializer));
        }

        [Fact]
        public void CborWritesAnArrayAsAnArrayAndReadsANullObject()
        {
            // 0x82 heads an array of two items and 0x61 a one-byte text string, so ["a","b"]
            // encodes to exactly these five bytes.
            Assert.Equal(new byte[] { 0x82, 0x61, (byte) 'a', 0x61, (byte) 'b' }, Models.Serializer.Serialize(new[] { "a", "b" }));
            // 0xf6 is CBOR null and must deserialize to a null object.
            Assert.Null(Models.Deserializer.Deserialize<object>(new byte[] { 0xf6 }));
        }

        [Fact]
        public void SessionKeyAgreementKeepsALeadingZeroByte()
        {
            // about one shared secret in 256 begins with a zero byte; the peer counts it
            var holder = CertGeneration.GenerateRandom(KnownCurves.P256);
            // With a chance of 1 in 256 per try, 10000 tries all miss with odds near e^-39.
            for (var tries = 0; tries < 10000; tries++)
            {
                var secret = holder.CalculateAgreementWith(CertGeneration.GenerateRandom(KnownCurves.P256));
                // Every secret must stay 32 bytes; a leading zero trimmed away would leave 31.
                Assert.Equal(32, secret.Length);
                if (secret[0] == 0)
                    return;
            }
            Assert.Fail("no shared secret began with a zero byte");
        }

        [Fact]
        public void HandoverSelectMessageIsByteExactAndParsesBack()
        {
            // ToHexString returns upper case, hence the lowercasing before comparing with the
            // expected hex.
            Assert.Equal(
                "91020f487315d10209616301013001046d646f631a200c016170706c69636174696f6e2f766e642e626c7565746f6f74682e6c652e6f6f6230081b28128b37282801021c015c1e580469736f2e6f72673a31383031333a646576696365656e676167656d656e746d646f63a20063312e30018201d818584ba4010220012158205a88d182bce5f42efa59943f33359d2e8a968ff289d93e5fa444b624343167fe225820b16e8cf858ddc7690407ba61d4c338237a8cfcf3de6aa672fc60a557aa32fc67",
                Convert.ToHexString(NdefMessageBuilder.BuildExampleIsoStaticHandoverSelectMessage()).ToLowerInvariant());

            // A fresh UUID each run means the parse must return the value that was written rather
            // than a fixed one.
            var uuid = Guid.NewGuid().ToByteArray();
            var message = NdefMessageBuilder.BuildIsoStaticHandoverSelectMessage(new BleOptions { SupportsPeripheralServerMode = true, PeripheralServerUuid = uuid }, new byte[] { 1, 2, 3 });
            var parsed = NdefMessageBuilder.ParseIsoStaticHandoverSelectMessage(message);

            Assert.Equal(uuid, parsed.BleOption.PeripheralServerUuid);
            Assert.Equal(new byte[] { 1, 2, 3 }, parsed.DeviceEngagementBytes);
        }
    }
}
