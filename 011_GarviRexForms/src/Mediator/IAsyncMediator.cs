/*
 * Runs commands, with or without a typed result, and queries asynchronously, wrapping command
 * outcomes in CommandResultBase.
 */
using System.Threading.Tasks;
using GarviRex.Common.Unified.Compatibility;
using Torvevik.Core.Common.Mediator;
using Torvevik.Core.Common.Queries;

namespace GarviRex.Forms.Mediator
{
    public interface IAsyncMediator
    {
        Task<CommandResultBase> ExecuteAsync(ICommand commandRequest);
        Task<CommandResultBase<TResult>> ExecuteAsync<TResult>(ICommand<TResult> commandRequest);
        Task<TResult> RequestAsync<TResult>(IQuery<TResult> queryRequest);
    }
}
