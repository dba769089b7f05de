/*
 * Generic data access for any entity type over a shared context: reads load at once and return
 * finished tasks, while Add and Update only stage changes in the context until Save writes them
 * all.
 */
using ALLETIXContracts;
using ALLETIXEntityFramwork;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace ALLETIXRepository
{
    // EF Core's async calls fail under Mono (two ValueTask types): the synchronous calls run and hand back finished tasks.
    public class GenericRepository<T> : IGenericRepository<T> where T : class
    {
        protected ALLETIXEntities context;

        public GenericRepository(ALLETIXEntities context)
        {
            this.context = context;
        }

        public Task<IEnumerable<T>> GetAll()
        {
            return Task.FromResult<IEnumerable<T>>(context.Set<T>().ToList());
        }

        public Task<IEnumerable<T>> Find(Expression<Func<T, bool>> predicate)
        {
            // The predicate stays an expression tree, so EF Core filters in SQL before ToList
            // loads the matches.
            return Task.FromResult<IEnumerable<T>>(context.Set<T>().Where(predicate).ToList());
        }

        public void Add(T entity)
        {
            context.Set<T>().Add(entity);
        }

        public void Update(T entity)
        {
            context.Set<T>().Update(entity);
        }

        public Task Save()
        {
            // The task holds the count of rows written, hidden behind the plain Task type.
            return Task.FromResult(context.SaveChanges());
        }
    }
}
