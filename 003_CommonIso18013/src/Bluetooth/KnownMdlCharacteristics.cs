/*
 * Fixed GUIDs for the State, Client2Server and Server2Client characteristics; they differ from the
 * reader set only in the first group.
 */
using System;

namespace Common.Iso18013.Bluetooth;

public static class KnownMdlCharacteristics
{
    public static readonly Guid State = Guid.Parse("00000001-A123-48CE-896B-4C76973373E6");
    public static readonly Guid Client2Server = Guid.Parse("00000002-A123-48CE-896B-4C76973373E6");
    public static readonly Guid Server2Client = Guid.Parse("00000003-A123-48CE-896B-4C76973373E6");
}
