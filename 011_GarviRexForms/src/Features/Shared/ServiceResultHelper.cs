/*
 * Builds failed ServiceResult<T> values whose Errors hold the given messages, logging each message
 * first; Result stays at T's default.
 */
using System.Collections.Generic;
using System.Linq;
using GarviRex.Forms.Configuration;

namespace GarviRex.Forms.Features.Shared;

public static class ServiceResultHelper
{
    public static ServiceResult<T> AddErrorWithLog<T>(string error)
    {
        App.Logger.LogError(error);

        return new ServiceResult<T> { Errors = new List<string> { error } };
    }

    public static ServiceResult<T> AddErrorsWithLog<T>(IEnumerable<string> errors)
    {
        foreach (var error in errors)
        {
            App.Logger.LogError(error);
        }

        // ToList copies the messages, so later changes to the caller's collection leave this
        // result unchanged.
        return new ServiceResult<T> { Errors = errors.ToList() };
    }
}
