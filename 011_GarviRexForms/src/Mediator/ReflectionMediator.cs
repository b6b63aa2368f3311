/*
 * Dispatches commands and queries by closing the matching handler interface over the request's
 * runtime type, resolving a handler through the supplied function, and invoking Handle by
 * reflection. The public methods differ only in which interface they close and how they cast the
 * result.
 */
using System;
using GarviRex.Common.Unified.Compatibility;
using Torvevik.Core.Common.Commands;
using Torvevik.Core.Common.Queries;

namespace Torvevik.Core.Common.Mediator
{
    /// <summary>
    /// Finds the handler for a command or query by its runtime type, through getHandler (the
    /// container), and calls its Handle method.
    /// </summary>
    public class ReflectionMediator
    {
        private readonly Func<Type, object> getHandler;

        public ReflectionMediator(Func<Type, object> getHandler)
        {
            this.getHandler = getHandler;
        }

        public CommandResultBase Execute(ICommand commandRequest)
        {
            // Using the runtime type means a request passed as ICommand still resolves the handler
            // interface closed over its concrete class.
            var handlerType = typeof(ICommandHandler<>).MakeGenericType(commandRequest.GetType());
            return (CommandResultBase)Handle(handlerType, commandRequest);
        }

        public CommandResultBase<TResult> Execute<TResult>(ICommand<TResult> commandRequest)
        {
            var handlerType = typeof(ICommandHandler<,>).MakeGenericType(commandRequest.GetType(), typeof(TResult));
            return (CommandResultBase<TResult>)Handle(handlerType, commandRequest);
        }

        public TResult Request<TResult>(IQuery<TResult> queryRequest)
        {
            var handlerType = typeof(IQueryHandler<,>).MakeGenericType(queryRequest.GetType(), typeof(TResult));
            return (TResult)Handle(handlerType, queryRequest);
        }

        private object Handle(Type handlerType, object request)
        {
            var handler = getHandler(handlerType);
            // Exceptions thrown inside Handle reach the caller wrapped in
            // TargetInvocationException, as Invoke does.
            return handlerType.GetMethod("Handle").Invoke(handler, new[] { request });
        }
    }
}
