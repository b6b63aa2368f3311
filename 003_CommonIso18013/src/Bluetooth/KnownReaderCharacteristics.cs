/*
 * Fixed GUIDs for the State, Client2Server, Server2Client and Ident characteristics, sharing every
 * group after the first with the mdl set.
 */
using System;

namespace Common.Iso18013.Bluetooth;

public static class KnownReaderCharacteristics
{
    public static readonly Guid State = Guid.Parse("00000005-A123-48CE-896B-4C76973373E6");
    public static readonly Guid Client2Server = Guid.Parse("00000006-A123-48CE-896B-4C76973373E6");
    public static readonly Guid Server2Client = Guid.Parse("00000007-A123-48CE-896B-4C76973373E6");
    public static readonly Guid Ident = Guid.Parse("00000008-A123-48CE-896B-4C76973373E6");
}
