/*
 * Masjid repository that adds a lookup by primary key, returning null when no row matches.
 */
using ALLETIXEntityFramwork;

namespace ALLETIXRepository
{
    public class MasjidRepository : GenericRepository<Masjid>
    {
        public MasjidRepository(ALLETIXEntities context) : base(context)
        {
        }

        public Masjid GetMasjidById(int id)
        {
            return context.Masjid.Find(id);
        }
    }
}
