/*
 * Bit flags for characteristic capabilities, so Read and Notify together make 2 + 16 = 18.
 */
using System;

namespace Common.Iso18013.Bluetooth
{
    [Flags]
    public enum CharacteristicProperties
    {
        PropertyRead = 1 << 1,
        PropertyWriteNoResponse = 1 << 2,
        PropertyNotify = 1 << 4
    }
}
