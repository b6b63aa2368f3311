/*
 * Catalogue of mobile driving licence data element identifiers. Each one is a public string
 * constant tagged with the CLR type of its value, a display label with a sort value, and
 * optionally the namespaces it may appear in. The static constructor reflects over those constants
 * once to build the read-only All list, then filters it into one list per namespace. AgeOver
 * builds age_over_NN identifiers at run time, so they never appear in All.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Common.Cbor;
using Common.Iso18013.OfflineRetrieval.Response;

namespace Common.Iso18013.OfflineRetrieval
{
    public static class KnownDataElements
    {
        /// <summary>
        /// Private int bases for the sort values: person fields count from 100, licence fields from
        /// 200 and authority fields from 300. Being private and not strings, they are skipped by
        /// the reflection scan.
        /// </summary>
        private const int PersonInformation = 100;
        private const int LicenseInformation = 200;
        private const int AuthorityInformation = 300;


        #region Person Information

        /// <summary>
        /// Every public string constant here must carry both HasType and HumanizedDescription. The
        /// static constructor reads .Type and .HumanizedDescription without a null check, and an
        /// exception there surfaces as TypeInitializationException on first use of the class.
        /// </summary>
        [HasType(typeof(string))]
        [HumanizedDescription("Last Name", PersonInformation)]
        public const string FamilyName = "family_name";

        [HasType(typeof(string))]
        [HumanizedDescription("First Name", PersonInformation + 1)]
        public const string GivenName = "given_name";

        [HasType(typeof(string))]
        [HumanizedDescription("Full Name", PersonInformation + 2)]
        public const string FamilyNameFull = "family_name_national_character";

        [HasType(typeof(string))]
        [HumanizedDescription("Full Name", PersonInformation + 3)]
        public const string GivenNameFull = "given_name_national_character";

        [HasType(typeof(Iso18013DateOnly))]
        [HumanizedDescription("DOB", PersonInformation + 4)]
        public const string BirthDate = "birth_date";

        #endregion

        #region License Information

        [HasType(typeof(DateOnlyOrDateTime))]
        [HumanizedDescription("Issue Date", LicenseInformation + 0)]
        public const string IssueDate = "issue_date";

        [HasType(typeof(DateOnlyOrDateTime))]
        [HumanizedDescription("Expiration Date", LicenseInformation + 1)]
        public const string ExpiryDate = "expiry_date";

        /// <summary>
        /// IssuingCountry sits in the licence region, but its sort value is AuthorityInformation +
        /// 1 = 301, just after IssuingAuthority at 300; the region markers have no effect on
        /// ordering.
        /// </summary>
        [HasType(typeof(string))]
        [HumanizedDescription("Issuing Country", AuthorityInformation + 1)]
        public const string IssuingCountry = "issuing_country";

        [HasType(typeof(string))]
        [HumanizedDescription("Issuing Authority", AuthorityInformation)]
        public const string IssuingAuthority = "issuing_authority";

        [HasType(typeof(string))]
        [HumanizedDescription("License Number", LicenseInformation + 2)]
        public const string DocumentNumber = "document_number";

        [HasType(typeof(string))]
        [HumanizedDescription("Audit Number", LicenseInformation + 3)]
        public const string AdministrativeNumber = "administrative_number";

        [HasType(typeof(List<DrivingPrivilege>))]
        [HumanizedDescription("License Class", LicenseInformation + 4)]
        public const string DrivingPrivileges = "driving_privileges";

        /// <summary>
        /// UnDistinguishingSign sorts at 210, after every other licence field (200 to 206), and
        /// shares its "Country" label with ResidentCountry.
        /// </summary>
        [HasType(typeof(string))]
        [HumanizedDescription("Country", LicenseInformation + 10)]
        public const string UnDistinguishingSign = "un_distinguishing_sign";

        #endregion

        #region Physical Information

        [HasType(typeof(uint))]
        [HumanizedDescription("Sex", PersonInformation + 5)]
        public const string Sex = "sex";

        [HasType(typeof(uint))]
        [HumanizedDescription("Height", PersonInformation + 6)]
        public const string Height = "height";

        [HasType(typeof(uint))]
        [HumanizedDescription("Weight", PersonInformation + 7)]
        public const string Weight = "weight";

        [HasType(typeof(string))]
        [HumanizedDescription("Eye Color", PersonInformation + 8)]
        public const string EyeColor = "eye_colour";

        [HasType(typeof(string))]
        [HumanizedDescription("Hair Color", PersonInformation + 9)]
        public const string HairColor = "hair_colour";

        [HasType(typeof(string))]
        [HumanizedDescription("Birth Place", PersonInformation + 10)]
        public const string BirthPlace = "birth_place";

        #endregion

        #region Address

        [HasType(typeof(string))]
        [HumanizedDescription("Address", PersonInformation + 11)]
        public const string ResidentAddress = "resident_address";

        [HasType(typeof(string))]
        [HumanizedDescription("City", PersonInformation + 12)]
        public const string ResidentCity = "resident_city";

        [HasType(typeof(string))]
        [HumanizedDescription("State", PersonInformation + 13)]
        public const string ResidentState = "resident_state";

        [HasType(typeof(string))]
        [HumanizedDescription("Zip", PersonInformation + 14)]
        public const string ResidentPostalCode = "resident_postal_code";

        /// <summary>
        /// ResidentCountry shares sort value 114 with ResidentPostalCode and Nationality, just as
        /// AgeInYears and BirthYear share 104 with BirthDate; nothing here breaks such ties.
        /// </summary>
        [HasType(typeof(string))]
        [HumanizedDescription("Country", PersonInformation + 14)]
        public const string ResidentCountry = "resident_country";

        #endregion

        #region Remaining Data Elements

        /// <summary>
        /// Portrait (98) and Signature (99) sort just before FamilyName (100), and both carry raw
        /// bytes.
        /// </summary>
        [HasType(typeof(byte[]))]
        [HumanizedDescription("Portrait", PersonInformation - 2)]
        public const string Portrait = "portrait";

        [HasType(typeof(DateTimeOffset))]
        [HumanizedDescription("Portrait Taken", PersonInformation + 40)]
        public const string PortraitTimestamp = "portrait_capture_date";

        [HasType(typeof(uint))]
        [HumanizedDescription("Age In Years", PersonInformation + 4)]
        public const string AgeInYears = "age_in_years";

        [HasType(typeof(uint))]
        [HumanizedDescription("Birth Year", PersonInformation + 4)]
        public const string BirthYear = "age_birth_year";

        /// <summary>
        /// IssuingJurisdiction's sort value is 100 - 85 = 15, the lowest of all elements, so it
        /// sorts first.
        /// </summary>
        [HasType(typeof(string))]
        [HumanizedDescription("Issuing Jurisdiction", PersonInformation - 85)]
        public const string IssuingJurisdiction = "issuing_jurisdiction";

        [HasType(typeof(string))]
        [HumanizedDescription("Nationality", PersonInformation + 14)]
        public const string Nationality = "nationality";

        [HasType(typeof(byte[]))]
        [HumanizedDescription("Signature", PersonInformation - 1)]
        public const string Signature = "signature_usual_mark";

        #endregion

        #region AAMVA Data Elements

        /// <summary>
        /// AllowedNamespaces ties these two elements to the AAMVA namespace; an element without it
        /// falls back to the ISO namespace in the static constructor.
        /// </summary>
        [HasType(typeof(List<DomesticDrivingPrivilege>))]
        [HumanizedDescription("U.S.A. License Class", LicenseInformation + 5)]
        [AllowedNamespaces(KnownNameSpaces.AamvaMdl)]
        public const string DomesticDrivingPrivileges = "domestic_driving_privileges";

        [HasType(typeof(string))]
        [HumanizedDescription("DHS Compliance", LicenseInformation + 6)]
        [AllowedNamespaces(KnownNameSpaces.AamvaMdl)]
        public const string DhsCompliance = "DHS_compliance";

        #endregion

        /// <summary>
        /// Const fields count as public static fields, so GetFields picks up every constant above,
        /// and GetValue(null) reads its literal. GetFields does not promise declaration order, so
        /// any ordering has to come from SortOrder rather than from the position in All.
        /// </summary>
        static KnownDataElements()
        {
            All = new ReadOnlyCollection<KnownDataElementConfig>(typeof(KnownDataElements).GetFields(BindingFlags.Static | BindingFlags.Public).Where(x => x.FieldType == typeof(string)).Select(x => new KnownDataElementConfig
            {
                Key = (string)x.GetValue(null),
                DataType = x.GetCustomAttribute<HasTypeAttribute>().Type,
                HumanizedDescription = x.GetCustomAttribute<HumanizedDescriptionAttribute>().HumanizedDescription,
                SortOrder = x.GetCustomAttribute<HumanizedDescriptionAttribute>().SortOrder,
                AllowedNamespaces = x.GetCustomAttribute<AllowedNamespacesAttribute>()?.AllowedNamespaces ?? new[] { KnownNameSpaces.IsoMdl }
            }).ToArray());
            // IsoElements and AamvaElements are filtered from All, so All has to be assigned
            // first; an element whose AllowedNamespaces lists both namespaces lands in both lists.
            IsoElements = new ReadOnlyCollection<KnownDataElementConfig>(All.Where(x => x.AllowedNamespaces.Contains(KnownNameSpaces.IsoMdl)).ToArray());
            AamvaElements = new ReadOnlyCollection<KnownDataElementConfig>(All.Where(x => x.AllowedNamespaces.Contains(KnownNameSpaces.AamvaMdl)).ToArray());
        }

        public static ReadOnlyCollection<KnownDataElementConfig> All { get; }

        /// <summary>
        /// The elements of each namespace; an element without AllowedNamespaces belongs to the ISO one.
        /// </summary>
        public static ReadOnlyCollection<KnownDataElementConfig> IsoElements { get; }
        public static ReadOnlyCollection<KnownDataElementConfig> AamvaElements { get; }

        /// <summary>
        /// Pads the age to two digits, so AgeOver(5) returns "age_over_05" and AgeOver(21) returns
        /// "age_over_21". Values outside 1 to 99 throw ArgumentException, which rejects zero as
        /// well as any three-digit age.
        /// </summary>
        public static string AgeOver(uint i)
        {
            if (i is < 1 or > 99)
            {
                throw new ArgumentException("age only can only between 1 and 99 inclusive");
            }

            return string.Format("age_over_{0:00}", i);
        }
    }

    /// <summary>
    /// Holds the display label and integer sort value of a data element; the static constructor
    /// copies both into KnownDataElementConfig.
    /// </summary>
    public class HumanizedDescriptionAttribute : Attribute
    {
        public HumanizedDescriptionAttribute(string humanizedDescription, int sortOrder)
        {
            HumanizedDescription = humanizedDescription;
            SortOrder = sortOrder;
        }

        public string HumanizedDescription { get; }
        public int SortOrder { get; }
    }

    /// <summary>
    /// Metadata for one element as gathered by the static constructor; Key is the identifier string
    /// itself. Only SortOrder has a public setter, so code outside the assembly can reorder entries
    /// but not change the rest.
    /// </summary>
    public class KnownDataElementConfig
    {
        public string Key { get; internal set; }
        public Type DataType { get; internal set; }
        public string HumanizedDescription { get; internal set; }
        public int SortOrder { get; set; }
        public string[] AllowedNamespaces { get; internal set; }
    }
}
