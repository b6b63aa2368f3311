using Common.Cbor;
using Common.Cbor.ModelConfiguration;
using System.Collections.Generic;

namespace Common.Iso18013.OfflineRetrieval.Response
{
    /// <summary>
    /// Information about privilege to drive vehicles
    /// </summary>
    public class DrivingPrivilege
    {
        /// <summary>
        /// tstr
        /// </summary>
        [MapKey("vehicle_category_code")]
        public string CategoryCode { get; set; }

        /// <summary>
        /// full-date tag 1004
        /// </summary>
        [MapKey("issue_date", false)]
        public Iso18013DateOnly? IssueDate { get; set; }

        /// <summary>
        /// full-date tag 1004
        /// </summary>
        [MapKey("expiry_date", false)]
        public Iso18013DateOnly? ExpiryDate { get; set; }

        /// <summary>
        /// [ + PrivilegeCode ]
        /// </summary>
        [MapKey("codes", false)]
        public List<PrivilegeCode> Codes { get; set; }
    }

    /// <summary>
    /// Configure is empty, so the encoded keys come from the MapKey attributes on DrivingPrivilege.
    /// Renaming a property leaves its key unchanged, while changing a MapKey changes the encoding.
    /// The nullable dates let an absent issue or expiry date stay distinct from a set one.
    /// </summary>
    public class DrivingPrivilegeCborConfig : IEntityCborConfiguration<DrivingPrivilege>
    {
        public void Configure(EntityConfigurationBuilder<DrivingPrivilege> builder)
        {
            // we'll use default / reflection implementations for configure;

        }

        public CborCompositionType CompositionType
        {
            get { return CborCompositionType.Map; }
        }
    }

    /// <summary>
    /// Information about restrictions to driving privileges
    /// </summary>
    public class PrivilegeCode
    {
        /// <summary>
        /// tstr
        /// </summary>
        [MapKey("code")]
        public string Code { get; set; }
        /// <summary>
        /// tstr .optional
        /// </summary>
        [MapKey("sign", false)]
        public string Sign { get; set; }
        /// <summary>
        /// tstr .optional
        /// </summary>
        [MapKey("value", false)]
        public string Value { get; set; }
    }

    /// <summary>
    /// Uses the same reflection mapping as DrivingPrivilege, with keys taken from the MapKey
    /// attributes on PrivilegeCode.
    /// </summary>
    public class PrivilegeCodeCborConfig : IEntityCborConfiguration<PrivilegeCode>
    {
        public void Configure(EntityConfigurationBuilder<PrivilegeCode> builder)
        {
            // we'll use default / reflection implementations for configure;

        }

        public CborCompositionType CompositionType
        {
            get { return CborCompositionType.Map; }
        }
    }
}
