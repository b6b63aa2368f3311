/*
 * Answers a query of one type with its declared result.
 */
namespace Torvevik.Core.Common.Queries
{
    public interface IQueryHandler<TQuery, TResult>
        where TQuery : IQuery<TResult>
    {
        TResult Handle(TQuery query);
    }
}
