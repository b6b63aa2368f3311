/*
 * Decides whether a license details record is complete enough to use: it must exist, have a real
 * issue date rather than either DateTime extreme, and carry both a credential and a Real ID flag.
 */
using System;
using GarviRex.Common.Unified;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Common.Unified.Features.Rendering;
using SimpleInjector;

namespace GarviRex.Forms.Features.License.Extensions;

public static class LicenseStateExtensions
{
    public static bool IsUpToDate(this LicenseDetailsContract? dto)
    {
        return dto is not null &&
               dto.IssueDate != DateTime.MinValue &&
               dto.IssueDate != DateTime.MaxValue &&
               dto.DornetoCredential is not null &&
               dto.IsRealID is not null;
    }
}
