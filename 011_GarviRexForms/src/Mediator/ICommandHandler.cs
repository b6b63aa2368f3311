using GarviRex.Common.Unified.Compatibility;
using Torvevik.Core.Common.Mediator;

namespace Torvevik.Core.Common.Commands
{
    /// <summary>
    /// Carries out one command type. Kept with the app rather than in
    /// Torvevik.Core.Common.Extensions because its result type lives in GarviRex.Common.Unified.
    /// </summary>
    public interface ICommandHandler<TCommand>
        where TCommand : ICommand
    {
        CommandResultBase Handle(TCommand command);
    }

    public interface ICommandHandler<TCommand, TResult>
        where TCommand : ICommand<TResult>
    {
        CommandResultBase<TResult> Handle(TCommand command);
    }
}
