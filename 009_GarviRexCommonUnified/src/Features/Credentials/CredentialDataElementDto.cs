/*
 * Holds one named credential value as text with a type tag; both filling constructors pass through
 * Configure, and Type defaults to String when not given.
 */
using System;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public class CredentialDataElementDto
    {
        public CredentialDataElementDto()
        { }

        public CredentialDataElementDto(string name, string value, CredentialDataElementType type = CredentialDataElementType.String)
        {
            Configure(name, value, type);
        }

        /// <summary>
        /// A null typed as object becomes an empty string here, but a bare null literal binds to
        /// the string overload above and leaves Value null.
        /// </summary>
        public CredentialDataElementDto(string name, object value, CredentialDataElementType type = CredentialDataElementType.String)
        {
            Configure(name, value == null ? string.Empty : value.ToString(), type);
        }

        private void Configure(string name, string value, CredentialDataElementType type)
        {
            Name = name;
            Value = value;
            Type = type;
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public CredentialDataElementType Type { get; set; }
    }
}
