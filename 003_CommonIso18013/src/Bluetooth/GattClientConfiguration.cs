/*
 * Describes a GATT client setup: one primary service and its characteristics.
 */
using System;
using System.Collections.Generic;

namespace Common.Iso18013.Bluetooth;

public class GattClientConfiguration
{
    public Guid PrimaryService { get; set; }
    public List<ServiceCharacteristic> ServiceCharacteristics { get; } = new();
}
