/*
 * Models the reader's request for documents and the signature a reader attaches to each request,
 * with the three config classes mapping DeviceRequest, DocRequest and ItemsRequest to CBOR maps
 * with string keys. DocRequest.Sign builds a ReaderAuthentication from the session transcript and
 * the encoded ItemsRequest, signs it as a COSE_Sign1 with the reader key, then leaves the payload
 * detached. Verify rebuilds the same structure from the stored ItemsRequestBytes, attaches it for
 * the check and detaches it again. Both sides must use the same SessionTranscript, or the rebuilt
 * bytes differ and the check fails.
 */
using Common.Cbor;
using Common.Cbor.ModelConfiguration;
using Common.Cbor.Serialization;
using Common.Cbor.Deserialization;
using Common.Iso18013.Certificates;
using Common.Iso18013.COSE;
using Common.Iso18013.Crypto;
using Common.Iso18013.OfflineRetrieval.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Iso18013.OfflineRetrieval.Request
{
    public class DeviceRequest
    {
        public string Version { get; set; }
        public List<DocRequest> DocRequests { get; set; } = new List<DocRequest>();
    }

    public class DeviceRequestCborConfig : IEntityCborConfiguration<DeviceRequest>
    {
        public void Configure(EntityConfigurationBuilder<DeviceRequest> builder)
        {
            builder.Property(x => x.Version).IsRequired(false)
                .HasStringKey("version");
            builder.Property(x => x.DocRequests).IsRequired(false)
                .HasStringKey("docRequests");
        }

        public CborCompositionType CompositionType
        {
            get { return CborCompositionType.Map; }
        }
    }

    public class DocRequest
    {
        /// <summary>
        /// Set by the callback in DocRequestCborConfig when decoding; Verify builds the signed
        /// structure from these bytes rather than from ItemsRequest.
        /// </summary>
        public byte[] ItemsRequestBytes { get; set; }
        public CoseSign1 ReaderAuth { get; set; }

        public void Sign(ICborSerializer serializer, ICertificateHelper readerCertificate, SessionTranscript sessionTranscript)
        {
            var readerAuthentication = new ReaderAuthentication()
            {
                SessionTranscript = sessionTranscript,
                ItemsRequestBytes = (DoubleEncodedCborBytes)serializer.Serialize(ItemsRequest)
            };
            var curveKeys = readerCertificate.CurveKeys;
            // Takes the first algorithm the reader key allows; the cast to nullable lets
            // FirstOrDefault return null on an empty list, so the check below can tell "none"
            // apart from the enum's default value.
            var signatureAlgorithm = curveKeys.SignatureAlgorithmsAllowed.Select(x => (SignatureAlgorithm?)x).FirstOrDefault();
            if (!signatureAlgorithm.HasValue)
            {
                throw new Exception("Expected signatureAlgorithm for signing reader auth");
            }

            // The ReaderAuthentication encoding is wrapped as DoubleEncodedCborBytes and encoded
            // again, so the signed payload is the same wrapped form that Verify rebuilds.
            var readerAuthSigner = new CoseSign1()
            {
                Payload = serializer.Serialize(new DoubleEncodedCborBytes(serializer.Serialize(readerAuthentication))),
            };
            // Carries the reader certificate in the unprotected x5chain header.
            readerAuthSigner.Unprotected.Add(COSE.HeaderKeyEx.x5chain, readerCertificate.ExportCert());
            ReaderAuth = readerAuthSigner.Sign(curveKeys, signatureAlgorithm.Value, serializer);
            // The payload is cleared after signing, so the encoded ReaderAuth is detached and
            // Verify has to supply it again.
            ReaderAuth.Payload = null;
        }

        public bool Verify(ICborSerializer serializer, ICborDeserializer deserializer, SessionTranscript sessionTranscript, ICurveKeys curveKeys)
        {

            var readerAuthentication = new ReaderAuthentication()
            {
                SessionTranscript = sessionTranscript,
                ItemsRequestBytes = (DoubleEncodedCborBytes)ItemsRequestBytes
            };

            var readerAuthEncoded = serializer.Serialize(readerAuthentication);

            var readerAuthBytes = serializer.Serialize(new DoubleEncodedCborBytes(readerAuthEncoded));

            try
            {
                // In this case we create the readerAuthenticationBytes explicitly above, so we replace the payload with it before doing signature verification,
                // then set payload back to null so the encoding is the same for subsequqent re-encodings
                ReaderAuth.Payload = readerAuthBytes; 
                return ReaderAuth.Verify(curveKeys, deserializer, serializer);
            }
            finally
            {
                ReaderAuth.Payload = null;
            }
        }

        public ItemsRequest ItemsRequest { get; set; } = new ItemsRequest();
    }

    public class DocRequestCborConfig : IEntityCborConfiguration<DocRequest>
    {
        public void Configure(EntityConfigurationBuilder<DocRequest> builder)
        {
            // On decode the callback stores the bytes passed for itemsRequest in
            // ItemsRequestBytes, which Verify signs over; itemsRequest itself may be absent.
            builder.Property(x => x.ItemsRequest).HasStringKey("itemsRequest").IsRequired(false).DoubleEncoded(
                    (b, x) => x.ItemsRequestBytes = b
                );
            builder.Property(x => x.ReaderAuth)
                .HasStringKey("readerAuth");
        }

        public CborCompositionType CompositionType
        {
            get { return CborCompositionType.Map; }
        }
    }

    public class ItemsRequest
    {
        public string DocType { get; set; }
        public NameSpaces Namespaces { get; set; } = new NameSpaces();
    }

    public class ItemsRequestCborConfig : IEntityCborConfiguration<ItemsRequest>
    {
        public void Configure(EntityConfigurationBuilder<ItemsRequest> builder)
        {
            // Example of customizing serialized property name
            builder.Property(x => x.DocType).HasStringKey("docType");
            builder.Property(x => x.Namespaces).IsRequired(false).HasStringKey("nameSpaces");
        }

        public CborCompositionType CompositionType
        {
            get { return CborCompositionType.Map; }
        }
    }
}
