/*
 * Covers the YouTube video endpoints: the list by video type ordered by VideoNumber, read by id,
 * insert, update, soft delete and field checks. Each test takes a fresh type number from NewNo, so
 * its list holds only its own videos. AddOne posts one video and returns the single list entry,
 * whose VideoId the update and delete tests reuse. Video fills every field the checks need with
 * fixed values.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace ALLETIX.Tests
{
    public class YouTubeVideoTests
    {
        static object Video(int type, string title, int number = 1, int isDeleted = 0)
        {
            // Link, description and thumbnail are fixed; only type, title, number and IsDeleted
            // vary.
            return new { VideoTitle = title, VideoDescription = "Tafsir", VideoLink = "https://youtu.be/x", VideoNumber = number, VideoThumbnail = "x.jpg", VideoType = type, IsActive = 1, IsDeleted = isDeleted };
        }

        static async Task<JToken> AddOne(int type, string title)
        {
            await Api.Post("YouTubeVideo/PostYouTubeVideo", Video(type, title));
            // Single fails if the type already held a video.
            return (await Api.Get("YouTubeVideo/GetYouTubeVideoIndexVMList/" + type)).Single();
        }

        [Fact]
        public async Task GetYouTubeVideoIndexVMList_GivesOneTypeByVideoNumber()
        {
            int type = Api.NewNo();
            // Second is posted before First, so the order seen must come from VideoNumber, not
            // from insert order.
            await Api.Post("YouTubeVideo/PostYouTubeVideo", Video(type, "Second", 2));
            await Api.Post("YouTubeVideo/PostYouTubeVideo", Video(type, "First", 1));
            // The third video, under type + 1, must stay out of this type's list.
            await Api.Post("YouTubeVideo/PostYouTubeVideo", Video(type + 1, "Other"));
            var list = await Api.Get("YouTubeVideo/GetYouTubeVideoIndexVMList/" + type);
            Assert.Equal(new[] { "First", "Second" }, list.Select(v => (string)v["VideoTitle"]));
            // An unused type gives 200 with an empty array rather than a 404.
            Assert.Empty(await Api.Get("YouTubeVideo/GetYouTubeVideoIndexVMList/" + Api.NewNo()));
        }

        [Fact]
        public async Task GetYouTubeVideoById_GivesThatVideo()
        {
            int id = (int)(await AddOne(Api.NewNo(), "Khutbah"))["VideoId"];
            var video = await Api.Get("YouTubeVideo/GetYouTubeVideoById/" + id);
            Assert.Equal("Khutbah", (string)video["VideoTitle"]);
            // LanguageId reads 1 though the body sends none.
            Assert.Equal(1, (int)video["LanguageId"]);
        }

        [Fact]
        public async Task PostYouTubeVideo_StoresTheVideo()
        {
            int type = Api.NewNo();
            Assert.Equal("YouTube Video has been Inserted successfully.", (string)await Api.Post("YouTubeVideo/PostYouTubeVideo", Video(type, "Dars", 4)));
            var video = (await Api.Get("YouTubeVideo/GetYouTubeVideoIndexVMList/" + type)).Single();
            Assert.Equal("https://youtu.be/x", (string)video["VideoLink"]);
            Assert.Equal(4, (int)video["VideoNumber"]);
            Assert.Equal(1, (int)video["IsActive"]);
            // VideoDate is not sent, so its value comes from the server on insert.
            Assert.NotNull((string)video["VideoDate"]);
        }

        [Fact]
        public async Task PutYouTubeVideo_ChangesTheVideo()
        {
            int type = Api.NewNo();
            int id = (int)(await AddOne(type, "Old"))["VideoId"];
            await Api.Put("YouTubeVideo/PutYouTubeVideo?id=" + id, Video(type, "New"));
            Assert.Equal("New", (string)(await Api.Get("YouTubeVideo/GetYouTubeVideoById/" + id))["VideoTitle"]);
        }

        [Fact]
        public async Task DeleteYouTubeVideo_LeavesItOutOfTheList()
        {
            int type = Api.NewNo();
            int id = (int)(await AddOne(type, "Gone"))["VideoId"];
            // Delete is a PUT whose body carries IsDeleted 1.
            await Api.Put("YouTubeVideo/DeleteYouTubeVideo?id=" + id, Video(type, "Gone", isDeleted: 1));
            Assert.Empty(await Api.Get("YouTubeVideo/GetYouTubeVideoIndexVMList/" + type));
            // A deleted video can no longer be updated; it is refused like an id with no row.
            await Api.Refuses(HttpMethod.Put, "YouTubeVideo/PutYouTubeVideo?id=" + id, Video(type, "Back"), HttpStatusCode.BadRequest, "Invalid YouTube Video Input Data");
        }

        [Fact]
        public async Task Checks_AnswerWithTheirMessages()
        {
            await Api.Refuses(HttpMethod.Get, "YouTubeVideo/GetYouTubeVideoById/0", null, HttpStatusCode.BadRequest, "Invalid YouTube Video Input Data");
            await Api.Refuses(HttpMethod.Get, "YouTubeVideo/GetYouTubeVideoById/" + int.MaxValue, null, HttpStatusCode.NotFound, "No YouTube Video Record Found");
            // A body without VideoLink is refused with the link message.
            await Api.Refuses(HttpMethod.Post, "YouTubeVideo/PostYouTubeVideo", new { VideoTitle = "T", VideoDescription = "D", VideoThumbnail = "x.jpg" }, HttpStatusCode.BadRequest, "Invalid Video Link");
            // Id 0 on the delete route is refused with 400.
            await Api.Refuses(HttpMethod.Put, "YouTubeVideo/DeleteYouTubeVideo?id=0", Video(1, "T"), HttpStatusCode.BadRequest, "Invalid YouTubeVideo Input Data");
        }
    }
}
