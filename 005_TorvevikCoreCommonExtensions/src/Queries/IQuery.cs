namespace Torvevik.Core.Common.Queries
{
    /// <summary>
    /// A request for data, answered by the IQueryHandler registered for its type.
    /// </summary>
    public interface IQuery<TResult>
    {
    }
}
