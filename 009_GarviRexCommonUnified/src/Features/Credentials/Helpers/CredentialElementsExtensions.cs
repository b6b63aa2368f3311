/*
 * Extension methods that treat a list of CredentialDataElementDto as a name-keyed collection.
 * Reads go through GetElement, which ignores case, then convert the string Value, falling back to
 * default, null or MinValue on missing or unparseable text. Writes go through AddOrUpdateElement,
 * which skips blank values and either replaces the element with the same exact-case name or
 * appends.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.Features.Credentials.Helpers
{
    public static class CredentialElementsExtensions
    {
        public static bool IsValidData(this List<CredentialDataElementDto> elements)
        {
            // A null list and an empty list both count as invalid; the elements themselves are not
            // inspected.
            return elements != null && elements.Any();
        }

        public static bool HasDataElement(this List<CredentialDataElementDto> elements, string name)
        {
            // True even when the found element's Value is null or empty; HasDataElementWithValue
            // also requires content.
            return elements.GetElement(name) != null;
        }

        public static bool HasDataElementWithValue(this List<CredentialDataElementDto> elements, string name)
        {
            var element = elements.GetElement(name);

            if (String.IsNullOrEmpty(element?.Value))
            {
                return false;
            }

            return true;
        }

        public static CredentialDataElementDto GetElement(this List<CredentialDataElementDto> elements, string name)
        {
            // Both names are upper-cased with the current culture, so "action" matches "Action"; a
            // null list or an element with a null Name throws instead of returning null.
            return elements.FirstOrDefault(x => x.Name.ToUpper() == name.ToUpper());
        }

        public static T GetElementValue<T>(this List<CredentialDataElementDto> elements, string name)
        {
            var value = elements.GetElementValue(name);

            if (String.IsNullOrEmpty(value))
            {
                return default(T);
            }
            try
            {
                var conversionType = typeof(T);

                // Nullable types need to use the underlying type...
                var nullableType = Nullable.GetUnderlyingType(conversionType);
                // Convert.ChangeType cannot target Nullable<T> directly, so for int? the text is
                // converted to int and then wrapped as int?; "42" gives 42.
                return nullableType == null ? (T) Convert.ChangeType(value, conversionType) : (T)Convert.ChangeType(value, nullableType);
            }
            catch (Exception)
            {
                // Any conversion failure, such as "abc" as int, yields default(T) instead of
                // throwing, so callers cannot tell bad text from a missing element.
                return default(T);
            }
        }

        public static string GetElementValue(this List<CredentialDataElementDto> elements, string name)
        {
            var element = elements.GetElement(name);

            return element?.Value;
        }

        public static DateTime? GetElementDate(this List<CredentialDataElementDto> elements, string name)
        {
            var value = elements.GetElementValue(name);

            if (String.IsNullOrEmpty(value))
            {
                return null;
            }

            // Parsing follows the current culture; text that fails to parse gives null, exactly as
            // a missing element does.
            if (!DateTime.TryParse(value, out DateTime dateTime))
            {
                return null;
            }

            return dateTime;
        }

        public static void AddOrUpdateElementSafely(this List<CredentialDataElementDto> elements, string name, 
            object value, CredentialDataElementType type = CredentialDataElementType.String)
        {
            if (value == null)
            {
                return;
            }

            // If the new element's Value is null or empty, AddOrUpdateElement drops it and any
            // existing element of that name stays unchanged.
            elements.AddOrUpdateElement(new CredentialDataElementDto(name, value, type));
        }

        public static DateTimeOffset GetElementDateTimeOffset(this List<CredentialDataElementDto> elements, string name)
        {
            var value = elements.GetElementValue(name);

            if (String.IsNullOrEmpty(value))
            {
                return DateTimeOffset.MinValue;
            }

            if (!DateTimeOffset.TryParse(value, out DateTimeOffset returnDate))
            {
                return DateTimeOffset.MinValue;
            }

            return returnDate;
        }

        public static DateTimeOffset? GetElementDateTimeOffsetNullable(this List<CredentialDataElementDto> elements, string name)
        {
            var value = elements.GetElementValue(name);

            if (String.IsNullOrEmpty(value))
            {
                return null;
            }

            // Unlike GetElementDate, bad text gives MinValue rather than null, so null means
            // missing and MinValue means unparseable.
            return DateTimeOffset.TryParse(value, out var y) ? y : DateTimeOffset.MinValue;
        }

        public static void AddOrUpdateElement(this List<CredentialDataElementDto> elements, CredentialDataElementDto element)
        {
            // do not add credential elements with blank values
            if (String.IsNullOrEmpty(element.Value))
            {
                return;
            }

            // Name matching here is exact and case-sensitive, unlike GetElement, so "action" and
            // "Action" end up as two separate elements.
            var existing = elements.FirstOrDefault(x => x.Name == element.Name);

            if (existing == null)
            {
                elements.Add(element);
                return;
            }

            var index = elements.IndexOf(existing);

            elements[index] = element;
        }

        public static void AddOrUpdateElements(this List<CredentialDataElementDto> oldElements,
            List<CredentialDataElementDto> newElements)
        {
            // Each element passes the same blank check and replace-or-append rule; a later
            // duplicate name in newElements overwrites an earlier one.
            foreach (var newElement in newElements)
            {
                oldElements.AddOrUpdateElement(newElement);
            }
        }

        public static string GetSearchResponseMessage(this List<CredentialDataElementDto> elements)
        {
            return elements.GetElementValue("SearchResponseMessage");
        }
    }
}
