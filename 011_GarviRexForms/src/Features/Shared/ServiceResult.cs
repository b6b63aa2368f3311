/*
 * Carries either a value of type T or a list of error strings. HasErrors is false when Errors is
 * null or empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Forms.Features.Shared;

public class ServiceResult<T>
{
    public T Result { get; set; }
    public List<string> Errors { get; set; }
    public bool HasErrors => Errors?.Count > 0;

    public ServiceResult() { }

    public ServiceResult(T result)
    {
        Result = result;
    }

    public ServiceResult(string error)
    {
        Errors = new List<string> { error };
    }

    public ServiceResult(List<string> errors)
    {
        Errors = errors;
    }
}

public static class ServiceResultExtensions
{
    public static string GetErrorMessage<T>(this ServiceResult<T> result)
    {
        // Unlike HasErrors, this needs Errors to be non-null; repeated messages appear once, so
        // "x", "x" gives "x".
        return string.Join("\n", result.Errors.Distinct());
    }
}
