/*
 * Reads prayer calendar rows and maps them to view models: the per-day lists share one
 * month-and-day query, the Ramadan list selects a date range, and these lists skip rows whose
 * IsDeleted is not 0. Reads run synchronously inside completed tasks.
 */
using ALLETIXEntityFramwork;
using ALLETIXEntityFramwork.Models.Response;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ALLETIXRepository
{
    public class PrayerCalendarRepository : GenericRepository<PrayerCalendar>
    {
        public PrayerCalendarRepository(ALLETIXEntities context) : base(context)
        {
        }

        /// <summary>
        /// Both start and jamat times for each row of that month and day; the list is empty when
        /// none match.
        /// </summary>
        public Task<List<PrayerCalendarIndexVM>> GetPrayerCalendarIndexVMList(int Month, int Day)
        {
            return Task.FromResult(GetIndexVMList(GetPrayerCalendarList(Month, Day)));
        }

        /// <summary>
        /// The days from the Ramadan start to its end, both included, in date order (across the year end too).
        /// </summary>
        public Task<List<PrayerCalendarIndexVM>> GetRamadanPrayerCalendarIndexVMList()
        {
            // The row with the lowest RamadanId sets the period; with no row, the result is empty.
            var ramadan = context.RamadanMonth.OrderBy(c => c.RamadanId).FirstOrDefault();
            if (ramadan == null)
                return Task.FromResult(new List<PrayerCalendarIndexVM>());

            // Month times 100 plus day gives a sortable number, so 28 December becomes 1228 and 26
            // January becomes 126; a null part throws InvalidOperationException.
            int start = ramadan.RamadanStartMonth.Value * 100 + ramadan.RamadanStartDay.Value;
            // If start is not after end, as in 310 to 409, a day counts when it lies inside both
            // bounds; otherwise the period crosses the year end, and with 1228 to 126 a day counts
            // at or after 1228 or at or before 126.
            int end = ramadan.RamadanEndMonth.Value * 100 + ramadan.RamadanEndDay.Value;
            // Only the IsDeleted filter runs in the database. Sorting first on Date < start puts
            // 1228 to 1231 ahead of 101 to 126, then sorts by date; in an unwrapped range every
            // key is false, so this is a plain date sort.
            var days = context.PrayerCalendar.Where(c => c.IsDeleted == 0).ToList()
                .Select(c => new { Row = c, Date = c.MonthId.Value * 100 + c.DayId.Value })
                .Where(c => start <= end ? c.Date >= start && c.Date <= end : c.Date >= start || c.Date <= end)
                .OrderBy(c => c.Date < start).ThenBy(c => c.Date)
                .Select(c => c.Row);
            return Task.FromResult(GetIndexVMList(days));
        }

        public Task<List<StartTimeVM>> GetStartPrayerCalendarIndexVMList(int Month, int Day)
        {
            return Task.FromResult(GetPrayerCalendarList(Month, Day).Select(b => new StartTimeVM
            {
                PrayerId = b.PrayerId,
                DayNo = b.DayId.Value,
                MonthNo = b.MonthId.Value,
                FazarStartTime = b.FazarStartTime,
                Sunrise = b.Sunrise,
                DahwaeKubra = b.DahwaeKubra,
                ZuharStartTime = b.ZuharStartTime,
                AsarStartTime = b.AsarStartTime,
                MaghribStartTime = b.MaghribStartTime,
                IshaStartTime = b.IshaStartTime,
            }).ToList());
        }

        public Task<List<JamatTimeVM>> GetJamatPrayerCalendarIndexVMList(int Month, int Day)
        {
            return Task.FromResult(GetPrayerCalendarList(Month, Day).Select(b => new JamatTimeVM
            {
                PrayerId = b.PrayerId,
                DayNo = b.DayId.Value,
                MonthNo = b.MonthId.Value,
                FazarJamatTime = b.FazarJamatTime,
                ZuharJamatTime = b.ZuharJamatTime,
                Jumma1 = b.Jumma1,
                Jumma2 = b.Jumma2,
                AsarJamatTime = b.AsarJamatTime,
                MaghribJamatTime = b.MaghribJamatTime,
                IshaJamatTime = b.IshaJamatTime,
            }).ToList());
        }

        /// <summary>
        /// Primary-key lookup that also returns deleted rows; it returns null when no row matches.
        /// </summary>
        public PrayerCalendar GetPrayerCalendarById(int id)
        {
            return context.PrayerCalendar.Find(id);
        }

        private List<PrayerCalendar> GetPrayerCalendarList(int Month, int Day)
        {
            // An exact month and day match, so DayId and MonthId are non-null in the results; a
            // duplicated day gives several rows.
            return context.PrayerCalendar.Where(c => c.MonthId == Month && c.DayId == Day && c.IsDeleted == 0).ToList();
        }

        private static List<PrayerCalendarIndexVM> GetIndexVMList(IEnumerable<PrayerCalendar> days)
        {
            return days.Select(b => new PrayerCalendarIndexVM
            {
                PrayerId = b.PrayerId,
                DayNo = b.DayId.Value,
                MonthNo = b.MonthId.Value,
                FazarStartTime = b.FazarStartTime,
                FazarJamatTime = b.FazarJamatTime,
                Sunrise = b.Sunrise,
                DahwaeKubra = b.DahwaeKubra,
                ZuharStartTime = b.ZuharStartTime,
                ZuharJamatTime = b.ZuharJamatTime,
                Jumma1 = b.Jumma1,
                Jumma2 = b.Jumma2,
                AsarStartTime = b.AsarStartTime,
                AsarJamatTime = b.AsarJamatTime,
                MaghribStartTime = b.MaghribStartTime,
                MaghribJamatTime = b.MaghribJamatTime,
                IshaStartTime = b.IshaStartTime,
                IshaJamatTime = b.IshaJamatTime,
            }).ToList();
        }
    }
}
