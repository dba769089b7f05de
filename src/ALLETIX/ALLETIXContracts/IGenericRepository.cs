/*
 * Declares the data operations a repository offers: load all rows or those matching a predicate,
 * stage inserts and updates, then save.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace ALLETIXContracts
{
    public interface IGenericRepository<T> where T : class
    {
        Task<IEnumerable<T>> GetAll();
        Task<IEnumerable<T>> Find(Expression<Func<T, bool>> predicate);
        void Add(T entity);
        void Update(T entity);
        Task Save();
    }
}
