/*
 * Pulls the issuer and subject distinguished names out of a BouncyCastle certificate, either
 * directly or through ICertificateHelper, into an AllNameInfo. Each NameInfo keeps the full name
 * string plus the CN, O, ST and C values. Matching compares only the full strings, and it needs
 * both the issuer and the subject to agree.
 */
using Common.Iso18013.Certificates;
using Org.BouncyCastle.X509;

namespace Common.Iso18013.Certificates;
public static class Extensions
{
    /// <summary>
    /// Fetches the BouncyCastle certificate and then fills the result the same way as the
    /// X509Certificate overload.
    /// </summary>
    public static AllNameInfo GetNameInfo(this ICertificateHelper certificateHelper)
    {
        var bcCertificate = certificateHelper.GetBcCertificate();
        var result = new AllNameInfo();
        // When a name is null, that NameInfo keeps its empty-string defaults.
        if (bcCertificate.IssuerDN != null)
        {
            result.IssuerDetails.SetData(bcCertificate.IssuerDN);
        }
        if (bcCertificate.SubjectDN != null)
        {
            result.SubjectDetails.SetData(bcCertificate.SubjectDN);
        }
        return result;
    }
    public static AllNameInfo GetNameInfo(this X509Certificate certificateHelper)
    {
        var result = new AllNameInfo();
        if (certificateHelper.IssuerDN != null)
        {
            result.IssuerDetails.SetData(certificateHelper.IssuerDN);
        }
        if (certificateHelper.SubjectDN != null)
        {
            result.SubjectDetails.SetData(certificateHelper.SubjectDN);
        }
        return result;
    }
}
public class AllNameInfo
{
    /// <summary>
    /// Both issuer and subject must match; a null argument throws.
    /// </summary>
    public bool Matches(AllNameInfo nameInfo)
    {
        return IssuerDetails.Matches(nameInfo.IssuerDetails) && SubjectDetails.Matches(nameInfo.SubjectDetails);
    }

    public NameInfo IssuerDetails { get; } = new();
    public NameInfo SubjectDetails { get; } = new();
}
public class NameInfo
{
    public bool Matches(NameInfo nameInfoIssuerDetails)
    {
        // Exact string equality, so names with the same attributes in another order or another
        // format do not match.
        return Raw.Equals(nameInfoIssuerDetails.Raw);
    }

    /// <summary>
    /// Internal, so only this assembly can fill the values; the GetNameInfo extensions call it.
    /// </summary>
    internal void SetData(Org.BouncyCastle.Asn1.X509.X509Name info)
    {
        Raw = info.ToString();
        CommonName = GetData(info, Org.BouncyCastle.Asn1.X509.X509ObjectIdentifiers.CommonName);
        Organization = GetData(info, Org.BouncyCastle.Asn1.X509.X509ObjectIdentifiers.Organization);
        StateOrProvinceName = GetData(info, Org.BouncyCastle.Asn1.X509.X509ObjectIdentifiers.StateOrProvinceName);
        CountryName = GetData(info, Org.BouncyCastle.Asn1.X509.X509ObjectIdentifiers.CountryName);
    }

    /// <summary>
    /// The empty defaults keep Matches and ToString from meeting null when a name was absent.
    /// </summary>
    public string Raw { get; private set; } = string.Empty;
    public string CommonName { get; private set; } = string.Empty;
    public string CountryName { get; private set; } = string.Empty;
    public string StateOrProvinceName { get; private set; } = string.Empty;
    public string Organization { get; private set; } = string.Empty;

    /// <summary>
    /// Prints only the non-blank parts, one per line. Raw is not included, and if every part is
    /// blank the result is empty.
    /// </summary>
    public override string ToString()
    {
        var sb = new System.Text.StringBuilder();
        if (!string.IsNullOrWhiteSpace(CommonName))
        {
            sb.AppendLine("Name: " + CommonName);
        }
        if (!string.IsNullOrWhiteSpace(Organization))
        {
            sb.AppendLine("Organization: " + Organization);
        }
        if (!string.IsNullOrWhiteSpace(StateOrProvinceName))
        {
            sb.AppendLine("State/Province: " + StateOrProvinceName);
        }
        if (!string.IsNullOrWhiteSpace(CountryName))
        {
            sb.AppendLine("Country: " + CountryName);
        }
        return sb.ToString();
    }



    /// <summary>
    /// The second parameter takes any attribute OID. Multiple values are joined, so two O values
    /// "A" and "B" give "A, B"; no values give an empty string.
    /// </summary>
    private string GetData(Org.BouncyCastle.Asn1.X509.X509Name info, Org.BouncyCastle.Asn1.DerObjectIdentifier commonName)
    {
        var values = new System.Collections.Generic.List<string>();
        var obj = info.GetValueList(commonName);
        foreach (object objValue in obj)
        {
            string convertedValue = objValue?.ToString();

            if (!string.IsNullOrWhiteSpace(convertedValue))
            {
                values.Add(convertedValue);
            }
        }

        return string.Join(", ", values);
    }
}
