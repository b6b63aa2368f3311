/*
 * Canned replies for check and process lookups on the test vehicle registrations from
 * TestVehicleRegistrationHelper. Two static dictionaries keyed by those VINs are built when the
 * class is first used. Each lookup returns the stored text, or the fixed code "ERR1" for any VIN
 * not listed. The same four registrations (active, expired, expiring, cancelled) appear in both
 * tables. Their VINs must be distinct, because a duplicate key makes the collection initializer
 * throw during type initialization.
 */
using System.Collections.Generic;
using GarviRex.Common.Unified.TestData.VehicleRegistrations;

namespace GarviRex.Common.Unified.Features.SelriVex.Helpers;

public static class OfficeOfMotorVehicleTestResponses
{
    /// <summary>
    /// Each value is one '*'-separated record whose first field is the VIN and fourth is the plate
    /// number, with text fields space-padded to fixed widths. The four records differ only in those
    /// two fields, so every test vehicle yields identical remaining fields.
    /// </summary>
    private static readonly Dictionary<string, string> checks = new()
    {
        {
            TestVehicleRegistrationHelper.Active.VIN,
            $"{TestVehicleRegistrationHelper.Active.VIN}*CHEV*2001*{TestVehicleRegistrationHelper.Active.LicensePlateNumber}*00005000*0001000*012023*JOHN TORVEVIK DOE                *100 MAIN ST               *BATON ROUGE         *LA*70806*N*                              *                         *                    *  *00000*0*0000000*0000000*000000*0000000*0000000*0000000*000000*0000000*0000000*0000000*000000*0000000*0000000*0000000*000000000001*                                                                                                                                           "
        },
        {
            TestVehicleRegistrationHelper.Expired.VIN,
            $"{TestVehicleRegistrationHelper.Expired.VIN}*CHEV*2001*{TestVehicleRegistrationHelper.Expired.LicensePlateNumber}*00005000*0001000*012023*JOHN TORVEVIK DOE                *100 MAIN ST               *BATON ROUGE         *LA*70806*N*                              *                         *                    *  *00000*0*0000000*0000000*000000*0000000*0000000*0000000*000000*0000000*0000000*0000000*000000*0000000*0000000*0000000*000000000001*                                                                                                                                           "
        },
        {
            TestVehicleRegistrationHelper.Expiring.VIN,
            $"{TestVehicleRegistrationHelper.Expiring.VIN}*CHEV*2001*{TestVehicleRegistrationHelper.Expiring.LicensePlateNumber}*00005000*0001000*012023*JOHN TORVEVIK DOE                *100 MAIN ST               *BATON ROUGE         *LA*70806*N*                              *                         *                    *  *00000*0*0000000*0000000*000000*0000000*0000000*0000000*000000*0000000*0000000*0000000*000000*0000000*0000000*0000000*000000000001*                                                                                                                                           "
        },
        {
            TestVehicleRegistrationHelper.Cancelled.VIN,
            $"{TestVehicleRegistrationHelper.Cancelled.VIN}*CHEV*2001*{TestVehicleRegistrationHelper.Cancelled.LicensePlateNumber}*00005000*0001000*012023*JOHN TORVEVIK DOE                *100 MAIN ST               *BATON ROUGE         *LA*70806*N*                              *                         *                    *  *00000*0*0000000*0000000*000000*0000000*0000000*0000000*000000*0000000*0000000*0000000*000000*0000000*0000000*0000000*000000000001*                                                                                                                                           "
        }
    };

    /// <summary>
    /// Every listed VIN maps to "Success"; VINs absent here fall through to "ERR1" in
    /// GetSampleProcessResponse.
    /// </summary>
    private static readonly Dictionary<string, string> processes = new()
    {
        { TestVehicleRegistrationHelper.Active.VIN, "Success" },
        { TestVehicleRegistrationHelper.Expired.VIN, "Success" },
        { TestVehicleRegistrationHelper.Expiring.VIN, "Success" },
        { TestVehicleRegistrationHelper.Cancelled.VIN, "Success" }
    };

    /// <summary>
    /// TryGetValue leaves response null for an unknown VIN, and IsNullOrEmpty turns that into
    /// "ERR1". Keys compare ordinally, so the same VIN in different letter case counts as unknown.
    /// vin must not be null, since Dictionary.TryGetValue throws ArgumentNullException for a null
    /// key.
    /// </summary>
    public static string GetSampleCheckResponse(string vin)
    {
        checks.TryGetValue(vin, out var response);

        return string.IsNullOrEmpty(response) ? "ERR1" : response;
    }

    /// <summary>
    /// Same lookup over the process table, with the same "ERR1" fallback, case-sensitive match and
    /// non-null requirement.
    /// </summary>
    public static string GetSampleProcessResponse(string vin)
    {
        processes.TryGetValue(vin, out var response);

        return string.IsNullOrEmpty(response) ? "ERR1" : response;
    }
}
