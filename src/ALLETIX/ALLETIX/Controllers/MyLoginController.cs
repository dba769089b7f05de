/*
 * Checks a posted user name and password against the user records returned by the UserMaster
 * repository's GetAll. It answers OK only when some user matches both values, has IsDeleted 0 and
 * IsActive true. Any other result, or an exception, gets an error response with a message.
 */
using ALLETIXEntityFramwork;
using ALLETIXEntityFramwork.Models.Request;
using ALLETIXRepository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Cors;

// <summary>
// User Login Details
// </summary>
namespace ALLETIX.Controllers
{
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    public class MyLoginController : ApiController
    {
        UnitOfWork unitofwork;
        ALLETIXEntities db = new ALLETIXEntities();
        public MyLoginController()
        {
            unitofwork = new UnitOfWork(db);
        }

        [HttpPost]
        [Route("api/MyLogin/PostMyLogin")]
        public async Task<HttpResponseMessage> PostMyLogin(MyLoginVM v)
        {
            try
            {
                // Only null is rejected here, so empty strings pass on to the lookup. If the body
                // is missing, v is null and this read throws, which the catch handles.
                if (v.UserName == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid User Name");
                }
                else if (v.Password == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Password");
                }

                IEnumerable<User> lstGetUser = await unitofwork.UserMaster.GetAll();
                // The match is done in memory with C# string equality, which is exact and
                // case-sensitive. The filter is deferred, so the Any call below is what runs it.
                lstGetUser = lstGetUser.Where(c => c.UserName == v.UserName && c.UserPassword == v.Password && c.IsDeleted == 0 && c.IsActive == true);

                if (!lstGetUser.Any())
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid User Details");
                }

                // Only a text message is returned, with no user data or token.
                return Request.CreateResponse(HttpStatusCode.OK, "You are authenticate user.");
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "My Login has error. " + ex.Message);
            }
        }
    }
}
