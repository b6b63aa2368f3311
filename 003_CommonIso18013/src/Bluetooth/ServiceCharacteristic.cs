/*
 * Describes one GATT characteristic: its Guid, properties, optional write callback and optional
 * initial value.
 */
using System;

namespace Common.Iso18013.Bluetooth;
public class ServiceCharacteristic
{
    public Guid CharacteristicGuid { get; set; }
    public CharacteristicProperties CharacteristicProperties { get; set; }
    public Action<ReceivedDataEvent>? OnCharacteristicWritten { get; set; }
    public byte[]? InitialValue { get; set; }
};
