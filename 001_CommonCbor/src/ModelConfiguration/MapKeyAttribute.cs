/*
 * Carries a string map key and a required flag; IsRequired defaults to false but stays settable
 * after construction.
 */
using System;

namespace Common.Cbor.ModelConfiguration
{
    public class MapKeyAttribute : Attribute
    {
        public MapKeyAttribute(string keyValue, bool isRequired = false)
        {
            KeyValue = keyValue;
            IsRequired = isRequired;
        }
        public bool IsRequired { get; set; }

        public string KeyValue { get; }
    }
}
