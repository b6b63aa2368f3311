/*
 * Holds the issuer-signed namespaces of a document and signs them into a mobile security object
 * (MSO). Sign first shuffles each namespace's items, then draws the digest IDs 1 to 99 in random
 * order. Each item gets the next ID plus 32 random bytes, so neither the IDs nor the order follow
 * the element list. It then builds the MSO from the device public key and the document signer
 * certificate, has the MSO compute digests per namespace, double-encodes it and signs it as a
 * COSE_Sign1 stored in IssuerAuth.
 */
using Common.Iso18013.COSE;
using Common.Cbor;
using Common.Cbor.ModelConfiguration;
using Common.Cbor.Serialization;
using System.Collections.Generic;
using System.Security.Cryptography;
using Common.Iso18013.OfflineRetrieval.Mso;
using Common.Iso18013.Crypto;
using System;
using Common.Iso18013.Certificates;
using System.Linq;

namespace Common.Iso18013.OfflineRetrieval.Response
{
    public class IssuerSigned
    {
        /// <summary>
        /// -> IssuerNamespaces .cbor IssuerNameSpaces
        /// </summary>
        [MapKey("nameSpaces", false)]
        public IssuerNameSpaces NameSpaces { get; set; }
        /// <summary>
        /// IssuerAuth
        /// </summary>
        [MapKey("issuerAuth", false)]
        public CoseSign1 IssuerAuth { get; set; }

        /// <summary>
        /// Size of the digest ID pool; Sign indexes digestList by item position, so at most this
        /// many items across both namespaces can be signed.
        /// </summary>
        public const int DigestCount = 99;

        public void Sign(ICertificateHelper documentSignerCert, ICurveKeys deviceKey, ICborSerializer serializer, DateTimeOffset now)
        {
            uint[] digestList;
            using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
            {
                ShuffleAllSignedItems(random);
                digestList = GetRandomDigestList(random);
                // assign digest ids and random values
                var signedItems = NameSpaces.MdlDataElements.SignedItems.Concat(NameSpaces.AamvaDataElements?.SignedItems ?? Enumerable.Empty<IIssuerSignedItem>()).ToList();
                // ISO items come first, then AAMVA items if present; with three items, they
                // receive the first three entries of the shuffled list, for example 57, 4 and 88.
                for (int i = 0; i < signedItems.Count; i++)
                {
                    var item = signedItems[i];
                    item.DigestId = digestList[i];
                    // Each item gets its own 32 bytes from the same generator.
                    byte[] rnd = new byte[32];
                    random.GetBytes(rnd, 0, rnd.Length);
                    item.Random = rnd;
                }
            }

            // create MSO
            var mso = new MobileSecurityObject()
            {
                Version = "1.0",
                DeviceKeyInfo = new DeviceKeyInfo() { DeviceKey = deviceKey.CosePublic },
                DigestAlgorithm = documentSignerCert.SignatureAlgorithm.GetDigestName(),
                DocType = "org.iso.18013.5.1.mDL",
                ValidityInfo = new ValidityInfo()
                {
                    ValidFrom = documentSignerCert.GetNotBeforeUtc(),
                    ValidUntil = documentSignerCert.GetNotAfterUtc()
                }
            };
            // guard against signing time being before valid from
            var signedTime = now.Date;
            // now.Date drops the time of day; if that start of day precedes ValidFrom, the date of
            // one second past ValidFrom is used instead.
            if (signedTime < mso.ValidityInfo.ValidFrom) signedTime = mso.ValidityInfo.ValidFrom.AddSeconds(1).Date;
            mso.ValidityInfo.Signed = signedTime;
            // calculate and set digests for items to be signed
            mso.SetDigestsFor(NameSpaces.MdlDataElements, serializer); // sets prop in MobileSecurityObject object
            // The AAMVA namespace is optional, and when present its digests are stored under
            // KnownNameSpaces.AamvaMdl.
            if (NameSpaces.AamvaDataElements != null) mso.SetDigestsFor(NameSpaces.AamvaDataElements, serializer, KnownNameSpaces.AamvaMdl);

            var unlabeledEncodedMso = serializer.Serialize(mso);
            // The encoded MSO is wrapped as DoubleEncodedCborBytes and encoded again, and that
            // outer encoding is the COSE payload.
            var encodedMso = serializer.Serialize(new DoubleEncodedCborBytes(unlabeledEncodedMso));

            var msoSigner = new CoseSign1()
            {
                Payload = encodedMso,
            };

            // The document signer certificate is placed in the unprotected x5chain header before
            // signing.
            msoSigner.Unprotected.Add(COSE.HeaderKeyEx.x5chain, documentSignerCert.ExportCert());

            IssuerAuth = msoSigner.Sign(documentSignerCert, serializer);
        }

        // Returns the 99 digest IDs, in a random order
        private static uint[] GetRandomDigestList(RNGCryptoServiceProvider random)
        {
            // Shuffles 1 to 99 by sorting on a fresh random 32-bit key per element; because
            // OrderBy is stable, elements with equal keys keep their relative order.
            return Enumerable.Range(1, DigestCount)
                .OrderBy(x => 
                { 
                    byte[] rnd = new byte[4]; 
                    random.GetBytes(rnd, 0, rnd.Length); 
                    return BitConverter.ToUInt32(rnd, 0); 
                })
                .Select(x => (uint)x)
                .ToArray();
        }

        /// <summary>
        /// Delegates to each namespace's own Shuffle, and the AAMVA set is skipped when it is null.
        /// </summary>
        private void ShuffleAllSignedItems(RNGCryptoServiceProvider random)
        {
            // re-order items for signing randomly
            NameSpaces.MdlDataElements.Shuffle();
            NameSpaces.AamvaDataElements?.Shuffle();
        }
    }

    public class IssuerSignedCborConfig : IEntityCborConfiguration<IssuerSigned>
    {
        public void Configure(EntityConfigurationBuilder<IssuerSigned> builder)
        {
            // we'll use default / reflection implementations for configure;
        }

        public CborCompositionType CompositionType
        {
            get { return CborCompositionType.Map; }
        }
    }

    public class IssuerNameSpaces
    {
        /// <summary>
        /// [+] IssuerSignedItemBytes
        /// </summary>
        [MapKey("org.iso.18013.5.1", false)]
        public IsoIssuerSignedItems MdlDataElements { get; set; } = new IsoIssuerSignedItems();

        /// <summary>
        /// Null unless an AAMVA namespace is present; Sign checks for null before using it.
        /// </summary>
        [MapKey("org.iso.18013.5.1.aamva", false)]
        public AamvaIssuerSignedItems AamvaDataElements { get; set; }
    }

    public class IssuerNameSpacesCborConfig : IEntityCborConfiguration<IssuerNameSpaces>
    {
        public void Configure(EntityConfigurationBuilder<IssuerNameSpaces> builder)
        {
            // we'll use default / reflection implementations for configure;

        }

        public CborCompositionType CompositionType
        {
            get { return CborCompositionType.Map; }
        }
    }

    /// <summary>
    /// The signed items of one namespace; IsoIssuerSignedItems and AamvaIssuerSignedItems hold them.
    /// </summary>
    public abstract class IssuerSignedItems
    {
        /// <summary>
        /// Sign enumerates this after Shuffle to assign each item a digest ID and random value.
        /// </summary>
        public abstract IEnumerable<IIssuerSignedItem> SignedItems { get; }
        public List<byte[]> SignedItemBytes { get; } = new List<byte[]>();
        public abstract void Shuffle();
    }

}
