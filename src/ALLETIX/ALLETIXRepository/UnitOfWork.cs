/*
 * Builds one repository per entity type over a single context and exposes each one as a property
 * that only the constructor sets.
 */
using ALLETIXContracts;
using ALLETIXEntityFramwork;

namespace ALLETIXRepository
{
    // All masters share the one context, so Save() on any of them writes every change.
    public class UnitOfWork
    {
        /// <summary>
        /// The caller owns the context; nothing here disposes it, and every repository keeps the
        /// same reference.
        /// </summary>
        public UnitOfWork(ALLETIXEntities context)
        {
            MonthMaster = new GenericRepository<Month>(context);
            UserMaster = new GenericRepository<User>(context);
            WeekDayMaster = new GenericRepository<WeekDay>(context);
            YouTubeVideoMaster = new YouTubeVideoRepository(context);
            MasjidMaster = new MasjidRepository(context);
            PrayerTimeTableMaster = new PrayerTimeTableRepository(context);
            RamadanMaster = new RamadanRepository(context);
            PrayerCalendarMaster = new PrayerCalendarRepository(context);
        }

        /// <summary>
        /// Month, User and WeekDay are typed as the interface, so callers reach only the generic
        /// operations; the other masters are concrete types that also expose their extra queries.
        /// </summary>
        public IGenericRepository<Month> MonthMaster { get; private set; }
        public IGenericRepository<User> UserMaster { get; private set; }
        public IGenericRepository<WeekDay> WeekDayMaster { get; private set; }
        public YouTubeVideoRepository YouTubeVideoMaster { get; private set; }
        public MasjidRepository MasjidMaster { get; private set; }
        public PrayerTimeTableRepository PrayerTimeTableMaster { get; private set; }
        public RamadanRepository RamadanMaster { get; private set; }
        public PrayerCalendarRepository PrayerCalendarMaster { get; private set; }
    }
}
