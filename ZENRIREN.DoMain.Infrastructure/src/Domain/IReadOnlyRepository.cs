/*
 * Read side of a repository: fetch one entity by key, fetch all of them, or test whether a key
 * exists.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Infrastructure.Domain
{
    /// <summary>
    /// 仓储的读操作，按主键 TId 查找。
    /// </summary>
    public interface IReadOnlyRepository<T, TId>
    {
        T FindBy(TId id);

        IEnumerable<T> FindAll();

        bool Exists(TId id);
    }
}
