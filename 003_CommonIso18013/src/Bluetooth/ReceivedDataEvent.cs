/*
 * Holds the characteristic Guid and the bytes passed to written callbacks.
 */
using System;

namespace Common.Iso18013.Bluetooth;

public class ReceivedDataEvent
{
    public Guid CharacteristicGuid { get; set; }
    public byte[] DataBytes { get; set; }
}
