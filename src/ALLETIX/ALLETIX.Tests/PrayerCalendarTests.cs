/*
 * Exercises the prayer calendar endpoints: lookups by month and day, the start-time and jamat-time
 * views, the Ramadan list, and insert, read by id, update, soft delete and field checks. Day
 * builds a full JSON day whose fixed times let the views be told apart; AddDay posts it and reads
 * the PrayerId back through the month/day list, since insert answers only with a message.
 * RamadanDays posts days, rewrites the seeded Ramadan row's dates, and keeps only the Ramadan list
 * entries in the test's own months. That Ramadan row is also written by RamadanTests, and the
 * assembly runs tests one at a time.
 */
using ALLETIXEntityFramwork;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace ALLETIX.Tests
{
    // Each test writes its days into a month number that no other test uses.
    public class PrayerCalendarTests
    {
        /// <summary>
        /// Every time is a distinct value, so the view tests can check which fields come back. A
        /// JObject is returned so a test can change single fields before sending.
        /// </summary>
        static JObject Day(int month, int day, int isDeleted = 0)
        {
            return JObject.FromObject(new
            {
                DayNo = day, MonthNo = month, FazarStartTime = "05:00", FazarJamatTime = "05:30", Sunrise = "06:40", DahwaeKubra = "12:00",
                ZuharStartTime = "12:30", ZuharJamatTime = "13:15", Jumma1 = "13:30", Jumma2 = "14:15", AsarStartTime = "15:30", AsarJamatTime = "16:00",
                MaghribStartTime = "18:00", MaghribJamatTime = "18:05", IshaStartTime = "19:30", IshaJamatTime = "20:00", IsDeleted = isDeleted,
            });
        }

        /// <summary>
        /// Single fails if the month already held that day.
        /// </summary>
        static async Task<int> AddDay(int month, int day)
        {
            await Api.Post("PrayerCalendar/PostPrayerCalendar", Day(month, day));
            return (int)(await Api.Get($"PrayerCalendar/GetPrayerCalendarIndexVMList/{month}/{day}")).Single()["PrayerId"];
        }

        /// <summary>
        /// Each entry of days is {month, day}. Ramadan is set to run from 28/start to 2/end, so
        /// with start = m and end = m + 1 the days expected are m/28 through (m+1)/2.
        /// </summary>
        static async Task<string[]> RamadanDays(int start, int end, params int[][] days)
        {
            foreach (var day in days)
                await Api.Post("PrayerCalendar/PostPrayerCalendar", Day(day[0], day[1]));
            await Api.Put("Ramadan/PutRamadanDates?id=1", new { RamadanStartDay = 28, RamadanStartMonth = start, RamadanEndDay = 2, RamadanEndMonth = end });
            // The Ramadan list spans every month, so only rows in one of this test's months are
            // kept; their order is the server's.
            return (await Api.Get("PrayerCalendar/GetRamadanPrayerCalendarIndexVMList"))
                .Where(d => days.Any(day => (int)d["MonthNo"] == day[0])).Select(d => d["MonthNo"] + "/" + d["DayNo"]).ToArray();
        }

        [Fact]
        public async Task GetPrayerCalendarIndexVMList_GivesThatDay()
        {
            int month = Api.NewNo();
            await AddDay(month, 2);
            // Two days in the same month, so the lookup must also filter on the day.
            await AddDay(month, 3);
            var day = (await Api.Get($"PrayerCalendar/GetPrayerCalendarIndexVMList/{month}/3")).Single();
            Assert.Equal(3, (int)day["DayNo"]);
            Assert.Equal("20:00", (string)day["IshaJamatTime"]);
            // A day with no row gives 200 with an empty array, not a 404.
            Assert.Empty(await Api.Get($"PrayerCalendar/GetPrayerCalendarIndexVMList/{month}/4"));
        }

        [Fact]
        public async Task GetRamadanPrayerCalendarIndexVMList_GivesTheDaysAcrossTwoMonths()
        {
            int m = Api.NewNo();
            // Days are posted out of order. With Ramadan from m/28 to (m+1)/2, m/27 falls before
            // the start and (m+1)/3 after the end; the rest come back in date order m/28, (m+1)/1,
            // (m+1)/2 despite the insert order.
            var days = await RamadanDays(m, m + 1, new[] { m + 1, 2 }, new[] { m, 27 }, new[] { m + 1, 1 }, new[] { m, 28 }, new[] { m + 1, 3 });
            Assert.Equal(new[] { $"{m}/28", $"{m + 1}/1", $"{m + 1}/2" }, days);
        }

        [Fact]
        public async Task GetRamadanPrayerCalendarIndexVMList_GoesOnAcrossTheYearEnd()
        {
            int m = Api.NewNo();
            // Here the start month m + 1 is after the end month m, so Ramadan wraps over the year
            // end: (m+1)/28 and (m+1)/29 come first, then m/2; (m+1)/27 falls before the start and
            // m/3 after the end.
            var days = await RamadanDays(m + 1, m, new[] { m, 2 }, new[] { m + 1, 28 }, new[] { m, 3 }, new[] { m + 1, 27 }, new[] { m + 1, 29 });
            Assert.Equal(new[] { $"{m + 1}/28", $"{m + 1}/29", $"{m}/2" }, days);
        }

        [Fact]
        public async Task GetRamadanPrayerCalendarIndexVMList_ErrorGivesTheMessageAlone()
        {
            // A day written by hand without its DayId makes the list fail: the caller gets the message alone.
            using (var db = new ALLETIXEntities())
            {
                // MonthId is a fresh number and no DayNo is set; Entity is the tracked row removed
                // in the finally block.
                var day = db.PrayerCalendar.Add(new PrayerCalendar { MonthId = Api.NewNo(), IsDeleted = 0 }).Entity;
                db.SaveChanges();
                // The row is removed even if the assertion fails, since while it exists every
                // Ramadan list call fails the same way.
                try
                {
                    // The failure answers 404 with the fixed prefix and the exception's message
                    // joined by a space.
                    await Api.Refuses(HttpMethod.Get, "PrayerCalendar/GetRamadanPrayerCalendarIndexVMList", null, HttpStatusCode.NotFound,
                        "Get Ramdan Prayer Calendar Index has error Occurred. Nullable object must have a value.");
                }
                finally
                {
                    db.PrayerCalendar.Remove(day);
                    db.SaveChanges();
                }
            }
        }

        [Fact]
        public async Task GetStartPrayerCalendarIndexVMList_GivesTheStartTimes()
        {
            int month = Api.NewNo();
            await AddDay(month, 5);
            var day = (await Api.Get($"PrayerCalendar/GetStartPrayerCalendarIndexVMList/{month}/5")).Single();
            // The start view carries the seven start-side times, Sunrise and DahwaeKubra included,
            // with the values Day set.
            Assert.Equal(new[] { "05:00", "06:40", "12:00", "12:30", "15:30", "18:00", "19:30" },
                new[] { "FazarStartTime", "Sunrise", "DahwaeKubra", "ZuharStartTime", "AsarStartTime", "MaghribStartTime", "IshaStartTime" }.Select(f => (string)day[f]));
            // Indexing a JObject gives null only for a missing property, so the jamat fields must
            // be absent from this view, not just null.
            Assert.Null(day["FazarJamatTime"]);
        }

        [Fact]
        public async Task GetJamatPrayerCalendarIndexVMList_GivesTheJamatTimes()
        {
            int month = Api.NewNo();
            await AddDay(month, 6);
            var day = (await Api.Get($"PrayerCalendar/GetJamatPrayerCalendarIndexVMList/{month}/6")).Single();
            Assert.Equal(new[] { "05:30", "13:15", "13:30", "14:15", "16:00", "18:05", "20:00" },
                new[] { "FazarJamatTime", "ZuharJamatTime", "Jumma1", "Jumma2", "AsarJamatTime", "MaghribJamatTime", "IshaJamatTime" }.Select(f => (string)day[f]));
            // Likewise the start fields are absent from the jamat view.
            Assert.Null(day["FazarStartTime"]);
        }

        [Fact]
        public async Task PostPrayerCalendar_StoresTheDay()
        {
            int month = Api.NewNo();
            // Though posted with IsDeleted 1, the day is listed afterwards, where a deleted day is
            // left out.
            Assert.Equal("Prayer Calendar has been Inserted successfully.", (string)await Api.Post("PrayerCalendar/PostPrayerCalendar", Day(month, 7, isDeleted: 1)));
            var day = (await Api.Get($"PrayerCalendar/GetPrayerCalendarIndexVMList/{month}/7")).Single();
            Assert.Equal(month, (int)day["MonthNo"]);
        }

        [Fact]
        public async Task GetPrayerCalendarById_GivesThatDay()
        {
            int month = Api.NewNo();
            var day = await Api.Get("PrayerCalendar/GetPrayerCalendarById/" + await AddDay(month, 8));
            // The stored row reads IsDeleted 0.
            Assert.Equal(new[] { month, 8, 0 }, new[] { "MonthNo", "DayNo", "IsDeleted" }.Select(f => (int)day[f]));
        }

        [Fact]
        public async Task PutPrayerCalendar_ChangesTheDay()
        {
            int month = Api.NewNo();
            int id = await AddDay(month, 9);
            // The body moves the day from 9 to 10, sends DahwaeKubra empty and changes
            // FazarStartTime.
            var day = Day(month, 10);
            day["DahwaeKubra"] = "";
            day["FazarStartTime"] = "04:55";
            await Api.Put("PrayerCalendar/PutPrayerCalendar?id=" + id, day);
            var changed = await Api.Get("PrayerCalendar/GetPrayerCalendarById/" + id);
            // DahwaeKubra still reads 12:00 after being sent empty, so an empty value keeps the
            // stored one; the numeric DayNo is cast to the string "10".
            Assert.Equal(new[] { "10", "04:55", "12:00" }, new[] { "DayNo", "FazarStartTime", "DahwaeKubra" }.Select(f => (string)changed[f]));
        }

        [Fact]
        public async Task DeletePrayerCalendar_LeavesItOutOfTheLists()
        {
            int month = Api.NewNo();
            int id = await AddDay(month, 11);
            // Delete is a PUT whose body carries IsDeleted 1.
            await Api.Put("PrayerCalendar/DeletePrayerCalendar?id=" + id, Day(month, 11, isDeleted: 1));
            Assert.Empty(await Api.Get($"PrayerCalendar/GetPrayerCalendarIndexVMList/{month}/11"));
            Assert.Empty(await Api.Get($"PrayerCalendar/GetStartPrayerCalendarIndexVMList/{month}/11"));
            Assert.Empty(await Api.Get($"PrayerCalendar/GetJamatPrayerCalendarIndexVMList/{month}/11"));
            // After a delete, updating the same id is refused like an id with no row.
            await Api.Refuses(HttpMethod.Put, "PrayerCalendar/PutPrayerCalendar?id=" + id, Day(month, 11), HttpStatusCode.BadRequest, "Invalid Prayer Calendar Input Data");
        }

        [Fact]
        public async Task Checks_AnswerWithTheirMessages()
        {
            var noJumma = Day(1, 1);
            // Jumma1 of a single space is refused like a missing value.
            noJumma["Jumma1"] = " ";
            await Api.Refuses(HttpMethod.Get, "PrayerCalendar/GetPrayerCalendarById/0", null, HttpStatusCode.BadRequest, "Invalid Prayer Calendar Input Data");
            await Api.Refuses(HttpMethod.Get, "PrayerCalendar/GetPrayerCalendarById/" + int.MaxValue, null, HttpStatusCode.NotFound, "No Prayer Calendar Record Found");
            await Api.Refuses(HttpMethod.Post, "PrayerCalendar/PostPrayerCalendar", noJumma, HttpStatusCode.BadRequest, "Invalid Jumma1");
            // Day 0 is refused.
            await Api.Refuses(HttpMethod.Post, "PrayerCalendar/PostPrayerCalendar", Day(1, 0), HttpStatusCode.BadRequest, "Invalid Prayer Day");
            // The delete route checks IsDeleted too: 2 is refused.
            await Api.Refuses(HttpMethod.Put, "PrayerCalendar/DeletePrayerCalendar?id=1", Day(1, 1, isDeleted: 2), HttpStatusCode.BadRequest, "Invalid Is Deleted");
        }
    }
}
