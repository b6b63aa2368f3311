/*
 * Keeps a fixed set of mock driver licenses and tells whether a license number, a
 * license-and-audit pair or an email belongs to one of them. Named static fields hold single
 * instances that are shared between the public accessors, the TestLicenses list and the IsDefault,
 * IsExpired and IsOutOfState checks. IsTest, IsTestEmail and Get scan TestLicenses on each call.
 * The named checks compare only against their own fixed instance.
 */
using System.Collections.Generic;
using System.Linq;
using GarviRex.Common.Unified.TestData.Licenses;

namespace GarviRex.Common.Unified.TestData;

/// <summary>
///     Holds the mock licenses used for testing purposes and helps to recognize them
/// </summary>
public static class TestLicenseHelper
{

    #region Private Variables

    /// <summary>
    /// Static initializers run in textual order, so these fields must stay above TestLicenses,
    /// whose initializer reads them. If they were moved below it, the list would hold nulls in
    /// their places.
    /// </summary>
    private static readonly TestLicenseBase defaultUser = new SampleUser();
    private static readonly TestLicenseBase expiredUser = new Expired();
    private static readonly TestLicenseBase outOfState = new OutOfStateOver21();

    private static readonly TestLicenseBase sampleUserVaccinated = new SampleUserVaccinated();
    private static readonly TestLicenseBase realIdLicense = new RealIdSampleUser();

    #endregion

    #region Accessors

    public static TestLicenseBase SampleUserVaccinated => sampleUserVaccinated;
    public static TestLicenseBase DefaultLicense => defaultUser;
    public static TestLicenseBase RealIdLicense => realIdLicense;
    /// <summary>
    /// The list can be set publicly. Replacing it changes what IsTest, IsTestEmail and Get see, but
    /// not the named accessors or the IsDefault, IsExpired and IsOutOfState checks.
    /// </summary>
    public static List<TestLicenseBase> TestLicenses { get; set; } = new()
    {
        defaultUser,
        expiredUser,
        new SampleUserBoosterVaccinated(),
        new SampleUserPartiallyVaccinated(),
        realIdLicense,
        new SampleUserTestResultsExpired(),
        new SampleUserTestResultsOnly(),
        sampleUserVaccinated,
        new RenewalClassD(),
        new RenewalClassE(),
        new VehicleRegistrationTester(),
        new Veteran(),
        new DisabledVeteran(),
        new Autism(),
        new AutismWithAccommodation(),
        new Offender(),
        new NonDomiciled(),
        new NonDomiciledUnder21(),
        new RenewalError4(),
        new RenewalError10(),
        new TemporaryInstructionalPermit(),
        new DriversLicenseSuspendedOver21(),
        new DriversLicenseValidUnder21(),
        new StateIdValidUnder21(),
        new StateIdValidOver21(),
        outOfState
    };

    /// <summary>
    /// Built once from TestLicenses when the class initializes, so later edits to the list or a
    /// replacement of it do not show up here. IsTestEmail reads TestLicenses directly instead.
    /// </summary>
    public static List<string> TestEmails = TestLicenses.Select(x => x.EmailAddress).ToList();

    #endregion

    #region Public Methods

    /// <summary>
    ///     Checks if the License Number provided matches one of the Mock Licenses in
    ///     <see cref="TestLicenses" />
    /// </summary>
    public static bool IsTest(string driverLicenseNumber)
    {
        // Uses an ordinal, case-sensitive comparison, so a number that differs only in letter case
        // does not match. A null number matches only a license whose number is also null.
        return TestLicenses.Any(x => x.DriversLicenseNumber == driverLicenseNumber);
    }

    public static bool IsTest(string driverLicenseNumber, string auditNumber)
    {
        // Both values must match on the same license. A valid license number paired with another
        // entry's audit number returns false.
        return TestLicenses.Any(x => x.DriversLicenseNumber == driverLicenseNumber && x.AuditNumber == auditNumber);
    }

    public static bool IsTestEmail(string emailAddress)
    {
        // Ignores case, so an address that differs from a listed one only in letter case still
        // counts as a test email.
        return TestLicenses.Any(x => string.Equals(x.EmailAddress, emailAddress, System.StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    ///     Gets a Mock License contained in <see cref="TestLicenses" />
    /// </summary>
    public static TestLicenseBase Get(string driverLicenseNumber)
    {
        // Returns the first match in list order, or null when nothing matches, so callers must
        // check the result for null.
        return TestLicenses.FirstOrDefault(x => x.DriversLicenseNumber == driverLicenseNumber);
    }

    /// <summary>
    ///     Checks if the License Number provided matches the default Mock License
    /// </summary>
    public static bool IsDefault(string driverLicenseNumber)
    {
        // Checks only the default instance, so this still works after TestLicenses has been
        // replaced.
        return defaultUser.DriversLicenseNumber == driverLicenseNumber;
    }

    public static bool IsExpired(string driversLicenseNumber)
    {
        return expiredUser.DriversLicenseNumber == driversLicenseNumber;
    }

    public static bool IsOutOfState(string driversLicenseNumber)
    {
        return outOfState.DriversLicenseNumber == driversLicenseNumber;
    }
    #endregion
}
