/*
 * Entity Framework Core context that exposes one set per table used by the repositories and
 * connects to PostgreSQL through the Npgsql provider.
 */
using Microsoft.EntityFrameworkCore;
using System.Configuration;

namespace ALLETIXEntityFramwork
{
    public partial class ALLETIXEntities : DbContext
    {
        public virtual DbSet<Month> Month { get; set; }
        public virtual DbSet<User> User { get; set; }
        public virtual DbSet<WeekDay> WeekDay { get; set; }
        public virtual DbSet<YouTubeVideo> YouTubeVideo { get; set; }
        public virtual DbSet<Masjid> Masjid { get; set; }
        public virtual DbSet<PrayerTimeTable> PrayerTimeTable { get; set; }
        public virtual DbSet<RamadanMonth> RamadanMonth { get; set; }
        public virtual DbSet<PrayerCalendar> PrayerCalendar { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // The connection string comes from the application config entry named ALLETIXEntities;
            // if that entry is absent, the indexer yields null and this line throws.
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["ALLETIXEntities"].ConnectionString);
        }
    }
}
