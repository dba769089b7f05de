/*
 * Runs the same five checks against the Month and WeekDay controllers; each theory's InlineData
 * gives the controller name and the JSON field names that differ between them. Add posts a body
 * under a language number from NewNo, so each test reads back only its own rows through
 * Get{x}List/{language}. Inserts return only a message, so tests fetch the list, take the single
 * row's id, then call GetById or PutUpdate with it.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace ALLETIX.Tests
{
    // MonthController and WeekDayController are one pattern: {X}/GetXList, GetXById, PostAddX, PutUpdateX.
    public class MonthAndWeekDayTests
    {
        /// <summary>
        /// x is used twice in the route, e.g. "Month/PostAddMonth". PriorityNo is no + 1 so the two
        /// stored numbers can be told apart: no = 10 stores PriorityNo 11.
        /// </summary>
        static Task<JToken> Add(string x, int language, string name, int no = 1)
        {
            return Api.Post($"{x}/PostAdd{x}", new { Name = name, No = no, PriorityNo = no + 1, LanguageId = language });
        }

        [Theory, InlineData("Month", "MonthName"), InlineData("WeekDay", "DayName")]
        public async Task GetList_GivesOneLanguage(string x, string nameField)
        {
            int language = Api.NewNo();
            await Add(x, language, "One");
            await Add(x, language, "Two", 2);
            // The third row, under a different language, must not appear in the first language's
            // list.
            await Add(x, Api.NewNo(), "Other");
            var list = await Api.Get($"{x}/Get{x}List/{language}");
            // Names are sorted before comparing, so the test does not depend on the order the list
            // comes back in.
            Assert.Equal(new[] { "One", "Two" }, list.Select(c => (string)c[nameField]).OrderBy(n => n));
        }

        [Theory, InlineData("Month", "MonthId", "MonthName"), InlineData("WeekDay", "DayId", "DayName")]
        public async Task GetById_GivesThatOneOfItsLanguage(string x, string idField, string nameField)
        {
            int language = Api.NewNo();
            await Add(x, language, "Ramadan");
            // Single both yields the id and asserts the language holds exactly one row.
            int id = (int)(await Api.Get($"{x}/Get{x}List/{language}")).Single()[idField];
            // GetById takes language then id and answers an array, hence the Single.
            Assert.Equal("Ramadan", (string)(await Api.Get($"{x}/Get{x}ById/{language}/{id}")).Single()[nameField]);
            // The same id asked for under another language is not found, so GetById filters on
            // both values.
            await Api.Refuses(HttpMethod.Get, $"{x}/Get{x}ById/{language + 1}/{id}", null, HttpStatusCode.NotFound, $"No {x} Record Found");
        }

        [Theory, InlineData("Month", "MonthNo"), InlineData("WeekDay", "DayNo")]
        public async Task PostAdd_StoresIt(string x, string noField)
        {
            int language = Api.NewNo();
            // Add answers with a confirmation string, not the new row.
            Assert.Equal($"{x} Details have been Inserted successfully.", (string)await Add(x, language, "Shawwal", 10));
            var added = (await Api.Get($"{x}/Get{x}List/{language}")).Single();
            Assert.Equal(10, (int)added[noField]);
            Assert.Equal(11, (int)added["PriorityNo"]);
            Assert.Equal(language, (int)added["LanguageId"]);
        }

        [Theory, InlineData("Month", "MonthId", "MonthName"), InlineData("WeekDay", "DayId", "DayName")]
        public async Task PutUpdate_ChangesIt(string x, string idField, string nameField)
        {
            int language = Api.NewNo();
            await Add(x, language, "Shaban");
            int id = (int)(await Api.Get($"{x}/Get{x}List/{language}")).Single()[idField];
            // The row is named by the query's id; the body has no id field.
            await Api.Put($"{x}/PutUpdate{x}?id={id}", new { Name = "Sha'ban", No = 8, PriorityNo = 8, LanguageId = language });
            Assert.Equal("Sha'ban", (string)(await Api.Get($"{x}/Get{x}List/{language}")).Single()[nameField]);
        }

        [Theory, InlineData("Month"), InlineData("WeekDay")]
        public async Task Checks_AnswerWithTheirMessages(string x)
        {
            var valid = new { Name = "Rajab", No = 7, PriorityNo = 7, LanguageId = 1 };
            // A name of one space is refused like an empty one; neither of these bodies carries
            // LanguageId.
            await Api.Refuses(HttpMethod.Post, $"{x}/PostAdd{x}", new { Name = " ", No = 1, PriorityNo = 1 }, HttpStatusCode.BadRequest, $"Invalid {x} Name");
            // No = 0 is refused with a name that passes, so the number check is reached.
            await Api.Refuses(HttpMethod.Post, $"{x}/PostAdd{x}", new { Name = "Rajab", No = 0, PriorityNo = 1 }, HttpStatusCode.BadRequest, $"Invalid {x} No.");
            // An empty list is a 404 here, whereas YouTubeVideo answers 200 with an empty array
            // for an unused type.
            await Api.Refuses(HttpMethod.Get, $"{x}/Get{x}List/{Api.NewNo()}", null, HttpStatusCode.NotFound, $"No {x} Record Found");
            // Id 0 on GetById is a 404 with the "Invalid ... Data" message, not a 400.
            await Api.Refuses(HttpMethod.Get, $"{x}/Get{x}ById/1/0", null, HttpStatusCode.NotFound, $"Invalid {x} Data");
            // Id 0 and an id with no row both give the same 400 and message.
            await Api.Refuses(HttpMethod.Put, $"{x}/PutUpdate{x}?id=0", valid, HttpStatusCode.BadRequest, $"Invalid {x} Input Data");
            await Api.Refuses(HttpMethod.Put, $"{x}/PutUpdate{x}?id={int.MaxValue}", valid, HttpStatusCode.BadRequest, $"Invalid {x} Input Data");
        }
    }
}
