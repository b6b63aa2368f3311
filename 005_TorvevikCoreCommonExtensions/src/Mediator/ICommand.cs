namespace Torvevik.Core.Common.Mediator
{
    /// <summary>
    /// A request that changes state, carried out by the command handler registered for its type.
    /// </summary>
    public interface ICommand
    {
    }

    /// <summary>
    /// A command whose handler also gives back a result.
    /// </summary>
    public interface ICommand<TResult>
    {
    }
}
