/*
 * Checks the Masjid endpoints against the single seeded row: reading it, replacing its details,
 * and the messages for bad ids and bad fields. Masjid builds a complete request body with every
 * field filled, so each test varies only the name, IBAN, IsDeleted or body id. Names carry a NewNo
 * number so the update test sees its own change even though earlier runs wrote the same row.
 */
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace ALLETIX.Tests
{
    // ALLETIX.sql holds the one Masjid row, id 1.
    public class MasjidTests
    {
        /// <summary>
        /// The defaults form a body that passes every check; the refusal test overrides one field
        /// at a time to get one message each.
        /// </summary>
        static object Masjid(string name, string iban = "IE29AIBK93115212345678", int isDeleted = 0, int masjidId = 1)
        {
            return new
            {
                MasjidId = masjidId, MasjidName = name, MasjidAddress = "1 Main Street", MasjidEircode = "D01 F5P2", MasjidHandlingPerson = "Imam",
                MasjidHandlingContactNo = "0851234567", BankName = "AIB", BankAddress = "Dublin", AccountTitle = "Masjid", IBAN = iban,
                BIC = "AIBKIE2D", RegisteredCharityNo = "CHY 1", Quote = "Peace", GoogleMap = "map", IsDeleted = isDeleted,
            };
        }

        [Fact]
        public async Task GetMasjidById_GivesTheMasjid()
        {
            var masjid = await Api.Get("Masjid/GetMasjidById/1");
            Assert.Equal(1, (int)masjid["MasjidId"]);
            Assert.Equal(0, (int)masjid["IsDeleted"]);
        }

        [Fact]
        public async Task PutMasjid_ChangesTheDetails()
        {
            string name = "Masjid " + Api.NewNo();
            // A successful Put answers 201 with a bare confirmation string rather than the stored
            // row.
            Assert.Equal("Masjid Details has been Updated successfully.", (string)await Api.Put("Masjid/PutMasjid?id=1", Masjid(name)));
            var masjid = await Api.Get("Masjid/GetMasjidById/1");
            Assert.Equal(name, (string)masjid["MasjidName"]);
            Assert.Equal("AIBKIE2D", (string)masjid["BIC"]);
            // The query's id picks the row: a body without MasjidId changes it all the same.
            await Api.Put("Masjid/PutMasjid?id=1", Masjid(name + " 2", masjidId: 0));
            Assert.Equal(name + " 2", (string)(await Api.Get("Masjid/GetMasjidById/1"))["MasjidName"]);
        }

        [Fact]
        public async Task Checks_AnswerWithTheirMessages()
        {
            // Id 0 is refused as bad input with 400, while an id with no row is 404: the two cases
            // give different statuses and messages.
            await Api.Refuses(HttpMethod.Get, "Masjid/GetMasjidById/0", null, HttpStatusCode.BadRequest, "Invalid Masjid Input Data");
            await Api.Refuses(HttpMethod.Get, "Masjid/GetMasjidById/" + int.MaxValue, null, HttpStatusCode.NotFound, "No Masjid Record Found");
            // An empty IBAN is refused with its own message while every other field is valid.
            await Api.Refuses(HttpMethod.Put, "Masjid/PutMasjid?id=1", Masjid("M", iban: ""), HttpStatusCode.BadRequest, "Invalid Masjid IBAN");
            // IsDeleted 2 is refused; the default 0 passes.
            await Api.Refuses(HttpMethod.Put, "Masjid/PutMasjid?id=1", Masjid("M", isDeleted: 2), HttpStatusCode.BadRequest, "Invalid Is Deleted");
            // On Put a missing row gives 400 with the input-data message, unlike Get, which
            // answers 404 for the same case.
            await Api.Refuses(HttpMethod.Put, "Masjid/PutMasjid?id=" + int.MaxValue, Masjid("M"), HttpStatusCode.BadRequest, "Invalid Masjid Input Data");
        }
    }
}
