/*
 * Ramadan period repository that adds a lookup by primary key, returning null when no row matches.
 */
using ALLETIXEntityFramwork;

namespace ALLETIXRepository
{
    public class RamadanRepository : GenericRepository<RamadanMonth>
    {
        public RamadanRepository(ALLETIXEntities context) : base(context)
        {
        }

        public RamadanMonth GetRamadanDatesById(int id)
        {
            return context.RamadanMonth.Find(id);
        }
    }
}
