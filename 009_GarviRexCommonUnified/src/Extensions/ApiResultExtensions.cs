/*
 * Flattens an ApiResult's validation failures into one comma-separated string of their error
 * messages, in the order the collection yields them.
 */
using GarviRex.Common.Unified.Features.Network;
using System.Linq;

namespace GarviRex.Common.Unified.Extensions
{
    public static class ApiResultExtensions
    {
        public static string GetValidationFailureMessage(this ApiResult apiResult)
        {
            return string.Join(",", apiResult.ValidationFailures.Select(x => x.ErrorMessage));
        }
    }
}
