/*
 * Reads X.509 extensions from BouncyCastle certificates: the key identifiers as hex strings, the
 * issuer alternative name URI and the CRL distribution point URIs. Each method takes the
 * extension's raw bytes and returns null, or an empty array, when the extension is absent.
 * Otherwise it parses the ASN.1 structure.
 */
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.X509;
using System;
using System.Linq;

namespace Common.Iso18013.Extensions;

public static class BcCertificateExtensions
{
    public static string GetAuthorityKeyIdentifier(this X509Certificate bcCertificate)
    {
        // GetExtensionValue returns the OCTET STRING wrapper, and GetOctets yields the inner DER
        // that GetInstance parses.
        var extensionValue = bcCertificate.GetExtensionValue(X509Extensions.AuthorityKeyIdentifier)?.GetOctets();

        if (extensionValue is null)
        {
            return null;
        }

        return Util.HexUtil.BytesAsString(AuthorityKeyIdentifier.GetInstance(extensionValue).GetKeyIdentifier());
    }

    public static string GetSubjectKeyIdentifier(this X509Certificate bcCertificate)
    {
        var extensionValue = bcCertificate.GetExtensionValue(X509Extensions.SubjectKeyIdentifier)?.GetOctets();

        if (extensionValue is null)
        {
            return null;
        }

        return Util.HexUtil.BytesAsString(SubjectKeyIdentifier.GetInstance(extensionValue).GetKeyIdentifier());
    }
    public static string GetIssuerAlternativeNameUrl(this X509Certificate bcCertificate)
    {
        var extensionValue = bcCertificate.GetExtensionValue(X509Extensions.IssuerAlternativeName)?.GetOctets();
        if (extensionValue is null)
        {
            return null;
        }

        // Keeps only URI names. SingleOrDefault returns null when there are none and throws when
        // more than one non-blank URI is present.
        var result = GeneralNames.GetInstance(extensionValue).GetNames().Where(x => x.TagNo == GeneralName.UniformResourceIdentifier).Select(x => DerIA5String.GetInstance(x.Name)).Select(x => x.GetString()).Where(x => !string.IsNullOrWhiteSpace(x)).SingleOrDefault();
        if (!string.IsNullOrWhiteSpace(result))
        {
            return result;
        }

        return null;
    }

    public static string[] GetCrlUrls(this X509Certificate bcCertificate)
    {
        var extensionValue = bcCertificate.GetExtensionValue(X509Extensions.CrlDistributionPoints)?.GetOctets();
        if (extensionValue is null)
        {
            return Array.Empty<string>();
        }

        // Skips distribution points without a name and collects every non-blank URI in order, so
        // two points with one URI each give two entries.
        return CrlDistPoint.GetInstance(extensionValue).GetDistributionPoints().Select(x => x.DistributionPointName).Where(x => x != null).Select(x => GeneralNames.GetInstance(x.Name)).SelectMany(x => x.GetNames()).Where(x => x.TagNo == GeneralName.UniformResourceIdentifier).Select(x => DerIA5String.GetInstance(x.Name)).Select(x => x.GetString()).Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
    }
}
