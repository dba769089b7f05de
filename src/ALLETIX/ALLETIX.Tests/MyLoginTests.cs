/*
 * Checks the login action against users the test inserts straight through the entity context, each
 * with a fresh NewNo name and the password "secret". An active, undeleted user is accepted with
 * 200; a wrong-case password, an inactive user and a deleted user all get one shared message, and
 * a body without a password gets its own.
 */
using ALLETIXEntityFramwork;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace ALLETIX.Tests
{
    public class MyLoginTests
    {
        // No action adds users: the test writes them as the admin would, straight into the database.
        static string AddUser(bool isActive, int isDeleted)
        {
            // The number keeps each inserted name apart from rows left by earlier runs.
            string name = "admin" + Api.NewNo();
            // The context is disposed once the row is saved, before any request reads it.
            using (var db = new ALLETIXEntities())
            {
                db.User.Add(new User { UserName = name, UserPassword = "secret", IsActive = isActive, IsDeleted = isDeleted });
                db.SaveChanges();
            }
            return name;
        }

        [Fact]
        public async Task PostMyLogin_AcceptsAnActiveUser()
        {
            // Login answers 200 OK rather than 201, so Send is called with the status given.
            var answer = await Api.Send(HttpMethod.Post, "MyLogin/PostMyLogin", new { UserName = AddUser(true, 0), Password = "secret" }, HttpStatusCode.OK);
            Assert.Equal("You are authenticate user.", (string)answer);
        }

        [Fact]
        public async Task PostMyLogin_RefusesWrongInactiveOrDeletedUsers()
        {
            const string url = "MyLogin/PostMyLogin";
            // The password differs only in case, so a case-insensitive match would make this pass
            // wrongly.
            await Api.Refuses(HttpMethod.Post, url, new { UserName = AddUser(true, 0), Password = "Secret" }, HttpStatusCode.BadRequest, "Invalid User Details");
            await Api.Refuses(HttpMethod.Post, url, new { UserName = AddUser(false, 0), Password = "secret" }, HttpStatusCode.BadRequest, "Invalid User Details");
            await Api.Refuses(HttpMethod.Post, url, new { UserName = AddUser(true, 1), Password = "secret" }, HttpStatusCode.BadRequest, "Invalid User Details");
            // A body with no Password is refused with its own message.
            await Api.Refuses(HttpMethod.Post, url, new { UserName = "admin" }, HttpStatusCode.BadRequest, "Invalid Password");
        }
    }
}
