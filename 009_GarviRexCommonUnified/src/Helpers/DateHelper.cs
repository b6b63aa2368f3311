/*
 * Parses a string into a DateTime, giving null for null, empty or unparseable input; TryParse here
 * uses the current culture.
 */
using System;

namespace GarviRex.Common.Unified.Helpers;

public static class DateHelper
{
    public static DateTime? ParseNullableDateTime(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return null;
        }

        if (DateTime.TryParse(value, out var valueAsDateTime))
        {
            return valueAsDateTime;
        }

        return null;
    }
}
