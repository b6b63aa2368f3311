/*
 * Keeps the five mock vehicle registrations as shared static instances. Each one is exposed
 * through a named accessor and through the settable TestVehicleRegistrations list. IsTest checks
 * whether a VIN belongs to any entry in that list.
 */
using System.Collections.Generic;
using System.Linq;
using GarviRex.Common.Unified.TestData.VehicleRegistrations.Data;

namespace GarviRex.Common.Unified.TestData.VehicleRegistrations;

/// <summary>
///     Holds the mock vehicle registrations used for testing purposes
/// </summary>
public class TestVehicleRegistrationHelper
{

    #region Private Variables

    /// <summary>
    /// Each instance is created once, so the list and the accessors return the same objects and can
    /// be compared by reference.
    /// </summary>
    private static readonly TestVehicleRegistrationBase active = new ActiveVehicleRegistration();
    private static readonly TestVehicleRegistrationBase expired = new ExpiredVehicleRegistration();
    private static readonly TestVehicleRegistrationBase expiring = new ExpiringSoonVehicleRegistration();
    private static readonly TestVehicleRegistrationBase cancelled = new CancelledPlateVehicleRegistration();
    private static readonly TestVehicleRegistrationBase disallowed = new DisallowedVehicleRegistration();

    #endregion

    #region Accessors

    /// <summary>
    /// Replacing this list changes what IsTest matches, but the named accessors keep returning the
    /// original instances.
    /// </summary>
    public static List<TestVehicleRegistrationBase> TestVehicleRegistrations { get; set; } = new()
    {
        active,
        expired,
        expiring,
        cancelled,
        disallowed
    };

    #endregion

    #region Public Methods

    public static TestVehicleRegistrationBase Active => active;
    public static TestVehicleRegistrationBase Expired => expired;
    public static TestVehicleRegistrationBase Expiring => expiring;
    public static TestVehicleRegistrationBase Cancelled => cancelled;
    public static TestVehicleRegistrationBase Disallowed => disallowed;

    public static bool IsTest(string vin)
    {
        // Upper-casing both sides makes the match ignore letter case. A null vin throws
        // NullReferenceException, and so does a listed entry with a null VIN if it is reached
        // before a match.
        return TestVehicleRegistrations.Any(x => x.VIN.ToUpper() == vin.ToUpper());
    }

    #endregion
}
