/*
 * Adds task-returning versions of the reflection mediator's calls. Each method runs the base
 * synchronous Execute or Request inside Task.Factory.StartNew and awaits it, so a handler's
 * exception surfaces at the caller's await.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Compatibility;
using Torvevik.Core.Common.Mediator;
using Torvevik.Core.Common.Queries;

namespace GarviRex.Forms.Mediator
{
    public class AsyncMediator : ReflectionMediator, IAsyncMediator
    {
        /// <summary>
        /// The Type-to-object lookup is handed unchanged to the base mediator.
        /// </summary>
        public AsyncMediator(Func<Type, object> getHandler) : base(getHandler)
        {
        }

        public async Task<CommandResultBase> ExecuteAsync(ICommand commandRequest)
        {
            return await Task.Factory.StartNew(() => Execute(commandRequest));
        }

        public async Task<CommandResultBase<TResult>> ExecuteAsync<TResult>(ICommand<TResult> commandRequest)
        {
            return await Task.Factory.StartNew(() => Execute(commandRequest));
        }

        public async Task<TResult> RequestAsync<TResult>(IQuery<TResult> queryRequest)
        {
            return await Task.Factory.StartNew(() => Request(queryRequest));
        }
    }
}
