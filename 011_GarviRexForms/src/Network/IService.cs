/*
 * Runs calls on TApi that are passed as expression trees, so an implementation can inspect a call
 * and not only invoke it. Loading and error display are on by default, and the throttled variant
 * also takes an IThrottledState object.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using GarviRex.Forms.Data;

namespace GarviRex.Forms.Network
{
    public interface IService<TApi>
    {
        Task<T> ExecWithThrottle<T, TState>(
            Expression<Func<TApi, Task<T>>> apiCall,
            TState state,
            bool forceSync = false,
            bool showLoading = true,
            bool showErrors = true) where TState : class, IThrottledState;
        
        Task<T> Execute<T>(
            Expression<Func<TApi, Task<T>>> apiCall, 
            bool showLoading = true,
            bool showErrors = true,
            string validationErrorPopupTitle = "Oops");
    }
}
