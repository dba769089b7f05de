/*
 * Covers the prayer time table: the full list ordered by priority, the farz-only list, insert,
 * read by id, update, soft delete and field checks. Prayer builds a body with valid defaults; Add
 * posts one under a NewNo name and returns the name, and Find scans a whole list for it. Ids are
 * taken from the list entry's PrayerTimeId, since insert answers only with a message.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace ALLETIX.Tests
{
    // The time table is one list for all: each test finds its own rows by their unique names.
    public class PrayerTimeTableTests
    {
        /// <summary>
        /// Defaults are type 1, active, not deleted, time 05:00; the refusal test overrides one
        /// field at a time.
        /// </summary>
        static object Prayer(string name, int priorityNo = 1, int typeId = 1, int isActive = 1, int isDeleted = 0, string time = "05:00")
        {
            return new { PrayerName = name, PrayerTime = time, PrayerPriorityNo = priorityNo, PrayerTypeId = typeId, IsActive = isActive, IsDeleted = isDeleted };
        }

        static async Task<string> Add(int priorityNo = 1, int typeId = 1)
        {
            string name = "Prayer " + Api.NewNo();
            await Api.Post("PrayerTimeTable/PostPrayerTimeTable", Prayer(name, priorityNo, typeId));
            return name;
        }

        static async Task<JToken> Find(string list, string name)
        {
            // SingleOrDefault gives null when the name is absent and throws if it appears twice.
            return (await Api.Get("PrayerTimeTable/" + list)).SingleOrDefault(p => (string)p["PrayerName"] == name);
        }

        [Fact]
        public async Task GetPrayerTimeTableIndexVMList_GivesAllByPriorityNo()
        {
            // The later priority is added first, so only ordering by priority, not by insertion,
            // can put first ahead of second.
            string second = await Add(900000002, 2);
            string first = await Add(900000001, 1);
            var names = (await Api.Get("PrayerTimeTable/GetPrayerTimeTableIndexVMList")).Select(p => (string)p["PrayerName"]).ToList();
            // IndexOf is -1 for a missing name, so first is checked to be present; a missing
            // second makes the comparison fail as well.
            Assert.True(names.IndexOf(first) >= 0 && names.IndexOf(first) < names.IndexOf(second));
        }

        [Fact]
        public async Task GetFarzPrayerTimeTableIndexVMList_GivesOnlyFarz()
        {
            // Type 1 must show in the farz list and type 2 must not.
            string farz = await Add(typeId: 1);
            string sunnah = await Add(typeId: 2);
            Assert.NotNull(await Find("GetFarzPrayerTimeTableIndexVMList", farz));
            Assert.Null(await Find("GetFarzPrayerTimeTableIndexVMList", sunnah));
        }

        [Fact]
        public async Task PostPrayerTimeTable_StoresThePrayer()
        {
            string name = "Prayer " + Api.NewNo();
            // Posted with IsActive 0 yet listed with IsActive 1, so insert sets the prayer active.
            Assert.Equal("Prayer TimeTable has been Inserted successfully.", (string)await Api.Post("PrayerTimeTable/PostPrayerTimeTable", Prayer(name, 3, 1, isActive: 0)));
            var prayer = await Find("GetPrayerTimeTableIndexVMList", name);
            Assert.Equal("05:00", (string)prayer["PrayerTime"]);
            Assert.Equal(1, (int)prayer["IsActive"]);
        }

        [Fact]
        public async Task GetPrayerTimeTableById_GivesThatPrayer()
        {
            string name = await Add(5, 2);
            int id = (int)(await Find("GetPrayerTimeTableIndexVMList", name))["PrayerTimeId"];
            var prayer = await Api.Get("PrayerTimeTable/GetPrayerTimeTableById/" + id);
            Assert.Equal(name, (string)prayer["PrayerName"]);
            Assert.Equal(2, (int)prayer["PrayerTypeId"]);
        }

        [Fact]
        public async Task PutPrayerTimeTable_ChangesThePrayer()
        {
            string name = await Add();
            int id = (int)(await Find("GetPrayerTimeTableIndexVMList", name))["PrayerTimeId"];
            // The body repeats the name with only the time changed.
            await Api.Put("PrayerTimeTable/PutPrayerTimeTable?id=" + id, Prayer(name, time: "05:15"));
            Assert.Equal("05:15", (string)(await Api.Get("PrayerTimeTable/GetPrayerTimeTableById/" + id))["PrayerTime"]);
        }

        [Fact]
        public async Task DeletePrayerTimeTable_LeavesItOutOfTheLists()
        {
            string name = await Add();
            int id = (int)(await Find("GetPrayerTimeTableIndexVMList", name))["PrayerTimeId"];
            // Delete is a PUT whose body carries IsDeleted 1.
            await Api.Put("PrayerTimeTable/DeletePrayerTimeTable?id=" + id, Prayer(name, isDeleted: 1));
            Assert.Null(await Find("GetPrayerTimeTableIndexVMList", name));
            Assert.Null(await Find("GetFarzPrayerTimeTableIndexVMList", name));
        }

        [Fact]
        public async Task Checks_AnswerWithTheirMessages()
        {
            await Api.Refuses(HttpMethod.Get, "PrayerTimeTable/GetPrayerTimeTableById/0", null, HttpStatusCode.BadRequest, "Invalid Prayer TimeTable Input Data");
            await Api.Refuses(HttpMethod.Get, "PrayerTimeTable/GetPrayerTimeTableById/" + int.MaxValue, null, HttpStatusCode.NotFound, "No Prayer TimeTable Record Found");
            // Priority number 0 is refused.
            await Api.Refuses(HttpMethod.Post, "PrayerTimeTable/PostPrayerTimeTable", Prayer("Fajr", priorityNo: 0), HttpStatusCode.BadRequest, "Invalid Prayer Priority No.");
            // IsActive 2 is refused.
            await Api.Refuses(HttpMethod.Put, "PrayerTimeTable/PutPrayerTimeTable?id=1", Prayer("Fajr", isActive: 2), HttpStatusCode.BadRequest, "Invalid Is Active");
            // The delete route checks the body's fields too: a blank name gives the name message.
            await Api.Refuses(HttpMethod.Put, "PrayerTimeTable/DeletePrayerTimeTable?id=1", Prayer(" "), HttpStatusCode.BadRequest, "Invalid Prayer Name");
        }
    }
}
