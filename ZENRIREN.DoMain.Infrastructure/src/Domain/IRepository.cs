/*
 * The model repositories extend this together with IReadOnlyRepository, using the same entity and
 * key types.
 */
namespace ZENRIREN.DoMain.Infrastructure.Domain
{
    /// <summary>
    /// 仓储的写操作。每个操作返回是否成功。
    /// </summary>
    public interface IRepository<T, TId>
    {
        bool Add(T entity);

        bool Save(T entity);

        bool Remove(T entity);
    }
}
