/*
 * Provides five sample VINs and five reference ids as parallel public static arrays; SampleUser
 * pairs index i of one with index i of the other when it builds its credentials.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Common.Unified.TestData.VehicleRegistrations;
public class CredentialSampleData
{
  public static string[] VINs = { "00000000000000001", "00000000000000002", "00000000000000003", "00000000000000004", "00000000000000005" };
  public static Guid[] ReferenceIds = { Guid.Parse("09eef2e9-9538-49f5-b54c-a470dda8d3f8"), Guid.Parse("f5e01267-4d76-4223-9858-946cbedab9d7"), Guid.Parse("449e71c0-44a5-43e8-9c32-7c61ebefa870"), Guid.Parse("f2fbc39e-cee4-4cac-9ba1-424968ade748"), Guid.Parse("854fe24e-020a-4f1c-b65b-5af3972a3d8e") };
}
