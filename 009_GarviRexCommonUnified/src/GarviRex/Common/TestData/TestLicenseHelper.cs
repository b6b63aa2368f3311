/*
 * Keeps a registry of test licenses and answers lookups against it by license number, audit number
 * or email. The default and expired instances are created first and reused inside TestLicenses, so
 * IsDefault and IsExpired compare against objects the list also holds.
 */
using System.Collections.Generic;
using System.Linq;
using GarviRex.Common.TestData.Licenses;
using GarviRex.Common.Unified.TestData;
using GarviRex.Common.Unified.TestData.Licenses;

namespace GarviRex.Common.TestData;
public static class TestLicenseHelper
{
  /// <summary>
  /// Declared before TestLicenses because static initializers run in textual order; placed below
  /// it, the list would hold null and lookups would throw.
  /// </summary>
  static readonly TestLicenseBase defaultUser = new Licenses.SampleUser();

  static readonly TestLicenseBase expiredUser = new Expired();

  public static TestLicenseBase DefaultLicense => defaultUser;

  public static List<TestLicenseBase> TestLicenses { get; set; } = new List<TestLicenseBase>()
  {
    defaultUser,
    expiredUser,
    new SampleUserBoosterVaccinated(),
    new SampleUserPartiallyVaccinated(),
    new SampleUserTestResultsExpired(),
    new SampleUserTestResultsOnly(),
    new SampleUserVaccinated(),
    new RenewalClassD(),
    new RenewalClassE(),
    new Veteran(),
    new Offender(),
    new NonDomiciled(),
    new NonDomiciledUnder21(),
    new RenewalError4(),
    new RenewalError10(),
  };

  /// <summary>
  /// Computed once at type initialization, so assigning a new TestLicenses list later does not
  /// refresh it.
  /// </summary>
  public static List<string> TestEmails = TestLicenses.Select(x => x.EmailAddress).ToList();

  public static bool IsTest(string driverLicenseNumber)
  {
    return TestLicenses.Any(x => x.DriversLicenseNumber == driverLicenseNumber);
  }

  public static bool IsTest(string driverLicenseNumber, string auditNumber)
  {
    return TestLicenses.Any(x => x.DriversLicenseNumber == driverLicenseNumber && x.AuditNumber == auditNumber);
  }

  public static bool IsTestEmail(string emailAddress)
  {
    // Unlike the license-number checks, which use case-sensitive ==, email matching ignores case.
    return TestLicenses.Any(x => string.Equals(x.EmailAddress, emailAddress, System.StringComparison.OrdinalIgnoreCase));
  }

  public static TestLicenseBase Get(string driverLicenseNumber)
  {
    // Returns null when nothing matches, and the first match if numbers repeat.
    return TestLicenses.FirstOrDefault(x => x.DriversLicenseNumber == driverLicenseNumber);
  }

  public static bool IsDefault(string driverLicenseNumber)
  {
    return defaultUser.DriversLicenseNumber == driverLicenseNumber;
  }

  public static bool IsExpired(string driversLicenseNumber)
  {
    return expiredUser.DriversLicenseNumber == driversLicenseNumber;
  }
}
