namespace Common.Cbor
{
    /// <summary>
    /// Names a value that is either a full date or a date-time. It is only used as a type: the
    /// deserializer reads a tag 1004 string as an Iso18013DateOnly and anything else as a
    /// DateTimeOffset.
    /// </summary>
    public static class DateOnlyOrDateTime
    {
    }
}
