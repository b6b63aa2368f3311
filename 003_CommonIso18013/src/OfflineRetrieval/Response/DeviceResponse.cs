/*
 * Models the holder's response to a device request and computes or checks its device
 * authentication. Auth chooses between a MAC based on key agreement with the reader key and a
 * signature from the device key. Both paths go through the private DeviceAuthentication helper,
 * which pairs the session transcript with a fixed namespaces encoding and gives the document a new
 * DeviceSigned whose DeviceAuth then receives the result. VerifyDeviceAuth builds the same
 * structure without touching DeviceSigned, so a decoded response keeps its DeviceAuth for the
 * check. The calculate and verify methods all expect Documents to hold exactly one document.
 */
using Common.Cbor.ModelConfiguration;
using Common.Iso18013.COSE;
using Common.Iso18013.Crypto;
using System;
using System.Linq;
using System.Collections.Generic;
using Common.Cbor;
using Common.Cbor.Serialization;
using Common.Cbor.Deserialization;

namespace Common.Iso18013.OfflineRetrieval.Response
{
    public class DeviceResponse
    {
        /// <summary>
        /// tstr
        /// </summary>
        [MapKey("version")]
        public string Version { get; set; }
        /// <summary>
        /// [+] Document
        /// </summary>
        [MapKey("documents", false)]
        public List<Document> Documents { get; set; }
        /// <summary>
        /// [+] DocumentErrors
        /// </summary>
        [MapKey("documentErrors", false)]
        public List<Dictionary<string, int>> DocumentErrors { get; set; }
        /// <summary>
        /// uint .size 1
        /// </summary>
        [MapKey("status")]
        public uint Status { get; set; }

        /// <summary>
        /// The MAC path is taken only when the device key allows key agreement, its curve is marked
        /// for key agreement and it matches the reader key's curve. Otherwise a signature is used
        /// if signatureAlgorithm is allowed for the device key and its curve is marked for ECDSA or
        /// EdDSA signing. If neither holds, Auth throws. The reader key wrapper is disposed when
        /// Auth returns.
        /// </summary>
        public void Auth(SessionTranscript sessionTranscript, ICurveKeys mdlDeviceKey, CoseKeyCommon readerPublicKey, SignatureAlgorithm signatureAlgorithm, ICborSerializer cborSerializer, bool debugDoubleSign = false)
        {
            using var readKey = new BcCurveKeys(readerPublicKey);

            if (mdlDeviceKey.KeyAgreementAllowed && mdlDeviceKey.Curve.V1CurvePurpose.HasFlag(CurvePurpose.KeyAgreement) && mdlDeviceKey.Curve == readKey.Curve)
            {
                CalculateDeviceMac(sessionTranscript, mdlDeviceKey, readerPublicKey, cborSerializer, debugDoubleSign);
            }
            else if (mdlDeviceKey.SignatureAlgorithmsAllowed.Contains(signatureAlgorithm) && (mdlDeviceKey.Curve.V1CurvePurpose & (CurvePurpose.SigningEcdsa | CurvePurpose.SigningEd)) != 0)
            {
                CalculateDeviceSignature(sessionTranscript, mdlDeviceKey, signatureAlgorithm, cborSerializer, debugDoubleSign);
            }
            else
            {
                throw new Exception("Cannot figure out how to sign this");
            }
        }

        public void CalculateDeviceMac(SessionTranscript sessionTranscript, ICurveKeys mdlDeviceKey, CoseKeyCommon readerPublicKey, ICborSerializer cborSerializer, bool debugDoubleSign = false)
        {
            // Single throws unless Documents holds exactly one entry, and it also throws when
            // Documents is null.
            var doc = Documents.Single();

            // Must run before the next line, because the helper replaces doc.DeviceSigned with a
            // new instance whose DeviceAuth is the object that receives the MAC.
            var deviceAuthentication = DeviceAuthentication(sessionTranscript, doc);
            doc.DeviceSigned.DeviceAuth.CalculateDeviceMac(deviceAuthentication, mdlDeviceKey, readerPublicKey, cborSerializer, debugDoubleSign);
        }

        public void CalculateDeviceSignature(SessionTranscript sessionTranscript, ICurveKeys mdlDeviceKey, SignatureAlgorithm signatureAlgorithm, ICborSerializer cborSerializer, bool debugDoubleSign = false)
        {
            var doc = Documents.Single();

            // As on the MAC path, this call resets doc.DeviceSigned, so any existing device-signed
            // namespaces or auth are discarded before the signature is stored.
            var deviceAuthentication = DeviceAuthentication(sessionTranscript, doc);
            doc.DeviceSigned.DeviceAuth.CalculateDeviceSignature(deviceAuthentication, mdlDeviceKey, signatureAlgorithm, cborSerializer, debugDoubleSign);
        }

        public bool VerifyDeviceAuth(SessionTranscript sessionTranscript, ICurveKeys readerPrivateKey, CoseKeyCommon mdlDeviceKey, ICborSerializer cborSerializer, ICborDeserializer cborDeserializer, bool debugDoubleSign = false)
        {
            var doc = Documents.Single();

            // Rebuilt with the same fixed namespaces bytes the signing side uses, so the structure
            // checked matches what was MACed or signed, while the document's DeviceSigned is left
            // as decoded.
            var deviceAuthentication = new DeviceAuthentication()
            {
                SessionTranscript = sessionTranscript,
                DeviceSignedNameSpacesBytes = new DoubleEncodedCborBytes(new byte[] { 0xA0 }),
            };
            return doc.DeviceSigned.DeviceAuth.Verify(deviceAuthentication, readerPrivateKey, mdlDeviceKey, cborSerializer, cborDeserializer, debugDoubleSign);
        }

        /// <summary>
        /// Returns the DeviceAuthentication to be authenticated and, as a side effect, gives
        /// document a fresh DeviceSigned with a new DeviceAuth and an empty DeviceNameSpaces.
        /// </summary>
        private static DeviceAuthentication DeviceAuthentication(SessionTranscript sessionTranscript, Document document)
        {
            var deviceAuthentication = new DeviceAuthentication()
            {
                SessionTranscript = sessionTranscript,
                DeviceSignedNameSpacesBytes = new DoubleEncodedCborBytes(new byte[] { 0xA0 }),
            };

            document.DeviceSigned = new DeviceSigned()
            {
                DeviceAuth = new DeviceAuth(),
                NameSpaces = new DeviceNameSpaces()
            };

            return deviceAuthentication;
        }
    }

    /// <summary>
    /// An empty Configure leaves the MapKey attributes on DeviceResponse to drive the CBOR map
    /// layout.
    /// </summary>
    public class DeviceResponseCborConfig : IEntityCborConfiguration<DeviceResponse>
    {
        public void Configure(EntityConfigurationBuilder<DeviceResponse> builder)
        {
            // we'll use default / reflection implementations for configure;

        }

        public CborCompositionType CompositionType
        {
            get { return CborCompositionType.Map; }
        }
    }

    public class Document
    {
        /// <summary>
        /// tstr
        /// </summary>
        [MapKey("docType", false)]
        public string DocType { get; set; }
        /// <summary>
        /// IssuerSigned
        /// </summary>
        [MapKey("issuerSigned", false)]
        public IssuerSigned IssuerSigned { get; set; }
        /// <summary>
        /// DeviceSigned
        /// </summary>
        [MapKey("deviceSigned", false)]
        public DeviceSigned DeviceSigned { get; set; }
        /// <summary>
        /// Errors .optional
        /// </summary>
        [MapKey("errors", false)]
        public Errors Errors { get; set; }

    }

    public class DocumentCborConfig : IEntityCborConfiguration<Document>
    {
        public void Configure(EntityConfigurationBuilder<Document> builder)
        {
            // we'll use default / reflection implementations for configure;

        }

        public CborCompositionType CompositionType
        {
            get { return CborCompositionType.Map; }
        }
    }

    public class Errors
    {
        /// <summary>
        /// [+] ErrorItems
        /// </summary>
        [MapKey("org.iso.18013.5.1", false)]
        public List<Dictionary<string, int>> MdlErrorItems { get; set; }
    }

    public class DeviceSigned
    {
        /// <summary>
        /// Set by the double-encoded callback in DeviceSignedCborConfig when nameSpaces is decoded.
        /// </summary>
        public byte[] NameSpacesBytes { get; set; }
        /// <summary>
        /// #6.24(bstr.cbor DeviceNameSpaces) .cbor DeviceNameSpaces, optional
        /// </summary>
        [MapKey("nameSpaces", true)]
        public DeviceNameSpaces NameSpaces { get; set; } = new DeviceNameSpaces();
        /// <summary>
        /// DeviceAuth
        /// </summary>
        [MapKey("deviceAuth", true)]
        public DeviceAuth DeviceAuth { get; set; }

    }

    public class DeviceSignedCborConfig : IEntityCborConfiguration<DeviceSigned>
    {
        public void Configure(EntityConfigurationBuilder<DeviceSigned> builder)
        {
            // nameSpaces is optional; on decode, the bytes handed to the callback are kept in
            // NameSpacesBytes alongside the decoded object.
            builder.Property(x => x.NameSpaces).IsRequired(false).DoubleEncoded(
                (b, x) => x.NameSpacesBytes = b
            );
        }

        public CborCompositionType CompositionType
        {
            get { return CborCompositionType.Map; }
        }
    }
}
