/*
 * Keeps an in-memory list of trusted issuing authority certificates and judges leaf certificates
 * against it for three uses: reader authentication, document signing and JWS signing. Each check
 * runs a fixed sequence of date, extended key usage, issuer lookup, issuer permission, signature
 * and revocation tests, and returns a TrustResult whose TrustError is left unset on success.
 * Revocation lists are held per issuer for twelve hours, either preloaded with AddCachedCrlData or
 * fetched over HTTP on demand. Authorities must be added with AddTrustedCa first, because both
 * certificate checks and CRL preloading find the issuer through the authority key identifier.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Common.Iso18013.Crypto;
using Common.Iso18013.Extensions;
using Common.Iso18013.Util;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.X509;

namespace Common.Iso18013.Certificates;

public sealed class InMemoryIssuingAuthorityTrustProvider : IIssuingAuthorityTrustProvider
{
    private readonly IClockProvider _clockProvider;

    public InMemoryIssuingAuthorityTrustProvider(IClockProvider clockProvider)
    {
        _clockProvider = clockProvider;
    }

    private class X509CrlCache
    {
        public X509Crl X509Crl;
        public DateTimeOffset CreatedUtc;

        public bool IsExpired(DateTimeOffset now)
        {
            // An entry is stale once more than 12 hours have passed since it was stored: stored at
            // 08:00 it is still used at 20:00 and refetched at 20:01. The age comes from the clock
            // provider, not from the CRL's own update dates.
            return CreatedUtc < now.Subtract(TimeSpan.FromHours(12));
        }
    }

    private readonly object sync = new object();
    /// <summary>
    /// Each usage constant must appear in the leaf's extended key usage list for the matching check
    /// to pass.
    /// </summary>
    private const string ReaderOid = "1.0.18013.5.1.6";
    private const string DocumentSignerOid = "1.0.18013.5.1.2";
    private const string JwsOid = "1.0.18013.5.1.3";
    /// <summary>
    /// Keyed by the authority's subject key identifier string, so adding a second authority with
    /// the same identifier replaces the first.
    /// </summary>
    private readonly Dictionary<string, TrustConfig> trustedCerts = new();
    /// <summary>
    /// Keyed by the certificate helper taken from the TrustConfig in trustedCerts, both when
    /// storing and when looking up.
    /// </summary>
    private readonly Dictionary<ICertificateHelper, X509CrlCache> cachedCrls = new();

    public void Clear()
    {
        lock (sync)
        {
            trustedCerts.Clear();
            cachedCrls.Clear();
        }
    }

    /// <summary>
    /// Preloads a CRL so a later check need not download it. A CRL with no authority key
    /// identifier, or whose authority is not yet trusted, is ignored silently; a bad signature
    /// makes Verify throw before anything is cached.
    /// </summary>
    public void AddCachedCrlData(byte[] crlData)
    {
        var parser = new X509CrlParser();
        var crl = parser.ReadCrl(crlData);
        var authorityKeyIdentifierBytes = crl.GetExtensionValue(X509Extensions.AuthorityKeyIdentifier)?.GetOctets();
        if (authorityKeyIdentifierBytes == null)
            return;

        var authorityKeyData = AuthorityKeyIdentifier.GetInstance(authorityKeyIdentifierBytes);
        var identifier = HexUtil.BytesAsString(authorityKeyData.GetKeyIdentifier());
        if (!trustedCerts.TryGetValue(identifier, out var issuerConfig))
            return;

        var issuer = issuerConfig!.Certificate;
        crl.Verify(issuer.GetBcCertificate().GetPublicKey());

        lock (sync)
            cachedCrls[issuer] = new X509CrlCache()
            {
                X509Crl = crl,
                CreatedUtc = _clockProvider.Now
            };
    }

    /// <summary>
    /// Accepts a CA only while the clock is inside its validity window and GetBasicConstraints
    /// reports 0, which BouncyCastle returns for a CA whose path length allows no further CAs below
    /// it (non-CA certificates report -1). A missing friendly name is filled from the subject on
    /// the passed config itself.
    /// </summary>
    public bool AddTrustedCa(TrustConfig trustConfig)
    {
        var cert = trustConfig.Certificate;
        var now = _clockProvider.Now;
        var bcCert = cert.GetBcCertificate();
        if (now < bcCert.NotBefore || now > bcCert.NotAfter)
            return false;
        if (bcCert.GetBasicConstraints() != 0)
            return false;
        var subjectKeyIdentifier = cert.GetSubjectKeyIdentifier();

        trustConfig.AuthorityFriendlyName ??= cert.GetNameInfo().SubjectDetails.ToString();
        trustedCerts[subjectKeyIdentifier] = trustConfig;
        return true;
    }

    public TrustResult IsTrustedForReaderAuth(ICertificateHelper certificate)
    {
        return CheckCertificateValid(certificate, ReaderOid);
    }
    
    public TrustResult IsTrustedForDocumentIssuance(ICertificateHelper certificate)
    {
        return CheckCertificateValid(certificate, DocumentSignerOid);
    }

    public TrustResult IsTrustedForJwt(ICertificateHelper certificate)
    {
        return CheckCertificateValid(certificate, JwsOid);
    }

    /// <summary>
    /// The issuer fields of the result are filled as soon as the issuer is found, so later failures
    /// still report which authority was involved, while earlier failures leave
    /// AuthorityFriendlyName as Unknown.
    /// </summary>
    private TrustResult CheckCertificateValid(ICertificateHelper certificate, string allowedUsage)
    {
        var result = new TrustResult()
        {
            AuthorityFriendlyName = "Unknown",
            TargetCert = certificate,
        };
        
        Trace.WriteLine("Checking reader auth for:" + certificate);
        var bcCert = certificate.GetBcCertificate();
        var authorityKeyIdentifier = certificate.GetAuthorityKeyIdentifier();
        if (authorityKeyIdentifier == null)
        {
            result.TrustError = TrustError.Invalid;
            return result;
        }

        // Check if date is valid
        var now = _clockProvider.Now;
        if (now < bcCert.NotBefore || now > bcCert.NotAfter)
        {
            result.TrustError = TrustError.Invalid;
            return result;
        }

        // Check issuer is in the list of trusted
        var issuerDn = bcCert.IssuerDN;
        var extendedKeyUsages = bcCert.GetExtendedKeyUsage();
        // A leaf with no extended key usages, or without the one for this check, is rejected
        // before the trust list is consulted.
        if (extendedKeyUsages == null || !extendedKeyUsages.Contains(allowedUsage))
        {
            Trace.WriteLine("CA is not in the trust list " + authorityKeyIdentifier);
            result.TrustError = TrustError.Invalid;
            return result;
        }
        // Only a missing issuer yields UnknownIssuingAuthority; every other failure before
        // revocation is reported as Invalid.
        if (!trustedCerts.ContainsKey(authorityKeyIdentifier))
        {
            Trace.WriteLine("CA is not in the trust list " + authorityKeyIdentifier);
            result.TrustError = TrustError.UnknownIssuingAuthority;
            return result;
        }

        var authorityConfig = trustedCerts[authorityKeyIdentifier];
        var authority = authorityConfig.Certificate;
        var authorityBc = authority.GetBcCertificate();
        var authorityKey = authorityBc.GetPublicKey();
        result.AuthorityCert = authority;
        result.IsTestOnly = authorityConfig.IsTestOnly;
        result.AuthorityFriendlyName = authorityConfig.AuthorityFriendlyName;
        result.AuthorityInfo = new TrustAuthorityInfo(authority.ExportCert(), authorityBc, authorityConfig.CanIssueMdls,
            authorityConfig.CanIssueReaders, authorityConfig.AuthorityFriendlyName, authorityConfig.IsTestOnly,
            authority.GetSubjectKeyIdentifier(), authority.GetNameInfo());

        // Check if date is valid for intermediary
        if (now < authorityBc.NotBefore || now > authorityBc.NotAfter)
        {
            Trace.WriteLine("CA is expired");
            result.TrustError = TrustError.Invalid;
            return result;
        }
        // Check CA is allowed to issue reader/mdl certs
        if (allowedUsage == ReaderOid &&
            !authorityConfig.CanIssueReaders)
        {
            Trace.WriteLine("Attempted to issue reader but we don't trust them to issue readers");
            result.TrustError = TrustError.Invalid;
            return result;
        }
        // JWS and document signer checks share the CanIssueMdls permission.
        if (allowedUsage == JwsOid || allowedUsage == DocumentSignerOid)
            if (!authorityConfig.CanIssueMdls)
            {
                Trace.WriteLine("Attempted to issue document but we don't trust them to issue documents");
                result.TrustError = TrustError.Invalid;
                return result;
            }

        // Check if sig is valid
        try
        {
            bcCert.Verify(authorityKey);
        }
        catch
        {
            Trace.WriteLine("CA Signature wrong");
            result.TrustError = TrustError.Invalid;
            return result;
        }

        // Distribution points from issuer and leaf are merged and deduplicated: if both list the
        // same URL one remains and the check goes on; none means the certificate passes with no
        // revocation check, and two or more distinct URLs fail as Invalid.
        var crlUrls = authority.GetCrlUrls().Concat(bcCert.GetCrlUrls()).Distinct().ToArray();
        // Check if cert is revoked
        if (!crlUrls.Any())
        {
            Trace.WriteLine("CA has no CRLs");
            return result;
        }
        else if (crlUrls.Length > 1)
        {
            result.TrustError = TrustError.Invalid;
            Trace.WriteLine("CA has >1 CRL");
            return result;
        }
        // The lock covers both the cache read and the refresh, so concurrent checks against the
        // same issuer download its CRL at most once per twelve-hour period.
        lock (sync)
        {
            if (cachedCrls.TryGetValue(authority, out var cachedCrl))
            {
                // An expired entry falls through to a fresh download instead of being used.
                if (!cachedCrl.IsExpired(now))
                {
                    if (cachedCrl.X509Crl.IsRevoked(bcCert))
                    {
                        Trace.WriteLine("CA revoked cert");
                        result.TrustError = TrustError.Revoked;
                        return result;
                    }
                    return result;
                }
            }

            // Get crl
            byte[] crlData;
            try
            {
                using var client = new HttpClient();
                var dataTask = Task.Run(() => client.GetByteArrayAsync(crlUrls[0]));
                dataTask.Wait();
                crlData = dataTask.Result;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error trying to access IACA's CRL");
                Trace.WriteLine(ex);
                // A download failure yields Undetermined rather than Invalid, since the revocation
                // status is simply unknown.
                result.TrustError = TrustError.Undetermined;
                return result;
            }

            X509Crl crl;
            try
            {
                var caCrlParser = new X509CrlParser();
                crl = caCrlParser.ReadCrl(crlData);
                crl.Verify(authorityKey);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("CA crl not signed");
                Trace.WriteLine(ex);
                result.TrustError = TrustError.Invalid;
                return result;
            }

            // The new CRL is cached before the revocation test, so a revoked result is also served
            // from the cache for the next twelve hours.
            cachedCrls[authority] = new X509CrlCache()
            {
                X509Crl = crl,
                CreatedUtc = now
            };

            if (crl.IsRevoked(bcCert))
            {
                Trace.WriteLine("CA revoked cert");
                result.TrustError = TrustError.Revoked;
                return result;
            }

            return result;
        }
    }
}
