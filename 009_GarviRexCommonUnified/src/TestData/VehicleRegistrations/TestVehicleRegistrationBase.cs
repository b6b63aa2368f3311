/*
 * Declares the shape that every mock vehicle registration fills in. It also derives day, month and
 * year values from the nullable expiration date.
 */
using System;
using GarviRex.Common.Unified.Features.SelriVex.Domain;

namespace GarviRex.Common.Unified.TestData.VehicleRegistrations;

public abstract class TestVehicleRegistrationBase
{
    public abstract Guid ReferenceId { get; }
    public abstract string VIN { get; }
    public abstract string LicensePlateNumber { get; }
    public abstract string PaddedLicensePlateNumber { get; }
    public abstract string Flags { get; }
    public abstract DateTime? AcquiredDate { get; }
    public abstract DateTime? ExpirationDate { get; }
    public abstract string DriversLicenseNumber { get; }
    public abstract string OwnerName { get; }
    public abstract VehicleRegistrationAddress Address { get; }
    public abstract VehicleRegistrationDescription Description { get; }

    /// <summary>
    /// A null ExpirationDate falls back to DateTime.MinValue, so the three parts read 1, 1 and 1
    /// instead of throwing.
    /// </summary>
    public int ExpirationDay => ExpirationDate.GetValueOrDefault().Day;
    public int ExpirationMonth => ExpirationDate.GetValueOrDefault().Month;
    public int ExpirationYear => ExpirationDate.GetValueOrDefault().Year;

    /// <summary>
    /// These are get-only, with no initializer and no constructor in this class, so they read false
    /// and null for every subclass.
    /// </summary>
    public bool IsEligibleForRenewal { get; }
    public DateTime? LastRenewalDate { get; }
    public DateTime? TransactionTypeADate { get; }
    public DateTime? TransactionTypeBDate { get; }

    /// <summary>
    /// Subclasses override this only when they need a value other than "0".
    /// </summary>
    public virtual string SecNameCode => "0";
}
