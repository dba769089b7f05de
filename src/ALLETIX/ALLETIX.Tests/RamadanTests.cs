/*
 * Reads and rewrites the seeded Ramadan row's start and end day and month, and checks the id and
 * month messages. PrayerCalendarTests also rewrites this row, so the read test checks only that
 * the values are positive, not fixed dates.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace ALLETIX.Tests
{
    // ALLETIX.sql holds the one RamadanMonth row, id 1.
    public class RamadanTests
    {
        [Fact]
        public async Task GetRamadanById_GivesTheDates()
        {
            var ramadan = await Api.Get("Ramadan/GetRamadanById/1");
            Assert.Equal(1, (int)ramadan["RamadanId"]);
            Assert.True((int)ramadan["RamadanStartMonth"] > 0 && (int)ramadan["RamadanEndDay"] > 0);
        }

        [Fact]
        public async Task PutRamadanDates_ChangesTheDates()
        {
            // Put answers 201; the four values come back under names prefixed with "Ramadan".
            await Api.Put("Ramadan/PutRamadanDates?id=1", new { RamadanStartDay = 17, RamadanStartMonth = 2, RamadanEndDay = 18, RamadanEndMonth = 3 });
            var ramadan = await Api.Get("Ramadan/GetRamadanById/1");
            // Field names are built as "Ramadan" + suffix, e.g. RamadanStartDay.
            Assert.Equal(new[] { 17, 2, 18, 3 }, new[] { "StartDay", "StartMonth", "EndDay", "EndMonth" }.Select(f => (int)ramadan["Ramadan" + f]));
        }

        [Fact]
        public async Task Checks_AnswerWithTheirMessages()
        {
            await Api.Refuses(HttpMethod.Get, "Ramadan/GetRamadanById/0", null, HttpStatusCode.BadRequest, "Invalid Ramadan Prayer TimeTable Input Data");
            await Api.Refuses(HttpMethod.Get, "Ramadan/GetRamadanById/" + int.MaxValue, null, HttpStatusCode.NotFound, "No Ramadan Prayer TimeTable Record Found");
            // Start month 0 is refused while the other three values are valid.
            await Api.Refuses(HttpMethod.Put, "Ramadan/PutRamadanDates?id=1", new { RamadanStartDay = 1, RamadanStartMonth = 0, RamadanEndDay = 1, RamadanEndMonth = 1 }, HttpStatusCode.BadRequest, "Invalid Start Month");
        }
    }
}
