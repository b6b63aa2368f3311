/*
 * String constants naming credential data elements. Each value comes from nameof, so renaming a
 * constant also changes the string that is sent or matched, and the rename must still agree with
 * the element names used in the data.
 */
namespace GarviRex.Forms.Credentials.Helpers
{
    /// <summary>
    /// Names of the credential data elements read and sent for concealed carry permits; each value
    /// equals its constant's name.
    /// </summary>
    public static class ElementName
    {
        /// <summary>
        /// Declared const so the names can also be used where compile-time constants are required,
        /// such as switch labels and attribute arguments.
        /// </summary>
        public const string DriversLicenseNumber = nameof(DriversLicenseNumber);
        public const string PermitNumber = nameof(PermitNumber);
        public const string PermitType = nameof(PermitType);
        public const string PermitStatus = nameof(PermitStatus);
        public const string FirstName = nameof(FirstName);
        public const string MiddleName = nameof(MiddleName);
        public const string LastName = nameof(LastName);
        /// <summary>
        /// Height is carried as two separate elements, whole feet here and the remaining inches in
        /// HeightIn.
        /// </summary>
        public const string HeightFt = nameof(HeightFt);
        public const string HeightIn = nameof(HeightIn);
        public const string Weight = nameof(Weight);
        public const string EyeColor = nameof(EyeColor);
        public const string HairColor = nameof(HairColor);
        public const string Sex = nameof(Sex);
        public const string Street = nameof(Street);
        public const string City = nameof(City);
        public const string State = nameof(State);
        public const string ZipCode = nameof(ZipCode);
        public const string IssueDate = nameof(IssueDate);
        public const string ExpirationDate = nameof(ExpirationDate);
        public const string DateOfBirth = nameof(DateOfBirth);
        public const string UpdatedDateUtc = nameof(UpdatedDateUtc);
    }
}
