/*
 * Exposes a prayer-time calendar over HTTP as Web API routes that read, insert, update and
 * soft-delete rows of one table. Every action goes through a single UnitOfWork built on this
 * controller's own entity context, reaching the repository exposed as PrayerCalendarMaster. The
 * read routes pass month and day numbers straight to repository queries and return whatever list
 * comes back. The write routes validate the posted dtoPrayerCalendar field by field, copy it onto
 * a PrayerCalendar entity and then call Save. Every action catches every exception and turns it
 * into an error response that carries the exception message, so no exception leaves the
 * controller.
 */
#region Using namespaces
using ALLETIXContracts;
using ALLETIXEntityFramwork;
using ALLETIXEntityFramwork.Models.Request;
using ALLETIXEntityFramwork.Models.Response;
using ALLETIXRepository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Cors;
#endregion

namespace ALLETIX.Controllers
{
    /// <summary>
    /// Allows calls from any origin, with any header and any HTTP method, so browser clients on
    /// other hosts can call every route below.
    /// </summary>
    [EnableCorsAttribute("*", "*", "*")]
    public class PrayerCalendarController : ApiController
    {
        /// <summary>
        /// Repository gateway used by every action; it is built in the constructor around db, so
        /// all repository calls within one request share that context.
        /// </summary>
        private UnitOfWork unitofwork;
        /// <summary>
        /// Entity context created with each controller instance; Web API creates a controller per
        /// request, so each request gets its own context and tracked changes.
        /// </summary>
        private ALLETIXEntities db = new ALLETIXEntities();

        /// <summary>
        /// Wires the unit of work to the field-initialized context; the field initializer runs
        /// before this body, so db is never null here.
        /// </summary>
        public PrayerCalendarController()
        {
            unitofwork = new UnitOfWork(db);
        }
        /// <summary>
        /// Returns the list for one month and day. Only a null result from the repository yields
        /// 404; an empty list is sent as 200 with an empty array.
        /// </summary>
        [HttpGet]
        [Route("api/PrayerCalendar/GetPrayerCalendarIndexVMList/{Month}/{Day}")]
        public async Task<HttpResponseMessage> GetPrayerCalendarIndexVMList(int Month, int Day)
        {
            // The empty list is always replaced by the awaited result, so it never reaches the
            // response by itself.
            List<PrayerCalendarIndexVM> vm = new List<PrayerCalendarIndexVM>();
            try
            {

                vm = await unitofwork.PrayerCalendarMaster.GetPrayerCalendarIndexVMList(Month, Day);

                if (vm == null)
                {
                    // The 404 text is shared in shape by the sibling read routes, so clients tell
                    // which route failed only by the wording.
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Prayer Calendar Index Record Found");
                }
                else
                    return Request.CreateResponse(HttpStatusCode.OK, vm);
            }
            catch (Exception ex)
            {
                // A repository failure is reported as 404 rather than a server error, with the
                // exception text appended, e.g. "...has error Occurred. " followed by the message.
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get Prayer Calendar Index has error Occurred. " + ex.Message);
            }
        }

        /// <summary>
        /// Takes no date parameters; the repository alone decides which rows make up the Ramadan
        /// list.
        /// </summary>
        [HttpGet]
        [Route("api/PrayerCalendar/GetRamadanPrayerCalendarIndexVMList")]
        public async Task<HttpResponseMessage> GetRamadanPrayerCalendarIndexVMList()
        {
            List<PrayerCalendarIndexVM> vm = new List<PrayerCalendarIndexVM>();
            try
            {

                // Same null-means-404 rule as the month and day route; an empty result is still
                // 200.
                vm = await unitofwork.PrayerCalendarMaster.GetRamadanPrayerCalendarIndexVMList();

                if (vm == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Ramdan Prayer Calendar Index Record Found");
                }
                else
                    return Request.CreateResponse(HttpStatusCode.OK, vm);
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get Ramdan Prayer Calendar Index has error Occurred. " + ex.Message);
            }
        }
        /// <summary>
        /// Returns StartTimeVM items for the given month and day, using the same request shape and
        /// status codes as the full index route.
        /// </summary>
        [HttpGet]
        [Route("api/PrayerCalendar/GetStartPrayerCalendarIndexVMList/{Month}/{Day}")]
        public async Task<HttpResponseMessage> GetStartPrayerCalendarIndexVMList(int Month, int Day)
        {
            List<StartTimeVM> vm = new List<StartTimeVM>();
            try
            {

                // Month and Day are passed on without range checks, so values such as 13 or 0
                // reach the repository unchanged.
                vm = await unitofwork.PrayerCalendarMaster.GetStartPrayerCalendarIndexVMList(Month, Day);

                if (vm == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Start Time Prayer Calendar Index Record Found");
                }
                else
                    return Request.CreateResponse(HttpStatusCode.OK, vm);
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get Start Time Prayer Calendar Index has error Occurred. " + ex.Message);
            }
        }

        /// <summary>
        /// Returns JamatTimeVM items for the given month and day, mirroring the start-time route
        /// except for the view model type.
        /// </summary>
        [HttpGet]
        [Route("api/PrayerCalendar/GetJamatPrayerCalendarIndexVMList/{Month}/{Day}")]
        public async Task<HttpResponseMessage> GetJamatPrayerCalendarIndexVMList(int Month, int Day)
        {
            List<JamatTimeVM> vm = new List<JamatTimeVM>();
            try
            {

                // As with the other reads, only a null return triggers 404.
                vm = await unitofwork.PrayerCalendarMaster.GetJamatPrayerCalendarIndexVMList(Month, Day);

                if (vm == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Jamat Time Prayer Calendar Index Record Found");
                }
                else
                    return Request.CreateResponse(HttpStatusCode.OK, vm);
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get Jamat Time Prayer Calendar Index has error Occurred. " + ex.Message);
            }
        }

        /// <summary>
        /// Inserts one calendar row. Checks run in a fixed order and the first failing one decides
        /// the 400 message, so a body missing both Sunrise and Isha times reports only "Invalid
        /// Sunrise".
        /// </summary>
        [HttpPost]
        [Route("api/PrayerCalendar/PostPrayerCalendar")]
        public async Task<HttpResponseMessage> PostAddPrayerCalendar(dtoPrayerCalendar vm)
        {
            try
            {
                // Day and month need only be positive; there is no upper bound, so DayNo 40 with
                // MonthNo 2 passes.
                if (vm.DayNo <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Day");

                if (vm.MonthNo <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Month");

                // IsNullOrWhiteSpace rejects null, empty and blank strings, e.g. "   " fails here
                // just like a missing value.
                if (string.IsNullOrWhiteSpace(vm.FazarStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Fazar StartTime");

                if (string.IsNullOrWhiteSpace(vm.FazarJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Fazar JamatTime");

                if (string.IsNullOrWhiteSpace(vm.Sunrise))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Sunrise");

                if (string.IsNullOrWhiteSpace(vm.DahwaeKubra))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid DahwaeKubra");

                if (string.IsNullOrWhiteSpace(vm.ZuharStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Zuhar StartTime");

                if (string.IsNullOrWhiteSpace(vm.ZuharJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Zuhar JamatTime");
                // Jumma1 is required but Jumma2 has no check, so Jumma2 may be null or blank and
                // is stored as sent.
                if (string.IsNullOrWhiteSpace(vm.Jumma1))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Jumma1");
                if (string.IsNullOrWhiteSpace(vm.AsarStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Asar StartTime");

                if (string.IsNullOrWhiteSpace(vm.AsarJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Asar JamatTime");

                if (string.IsNullOrWhiteSpace(vm.MaghribStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Maghrib StartTime");

                if (string.IsNullOrWhiteSpace(vm.MaghribJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Maghrib JamatTime");

                if (string.IsNullOrWhiteSpace(vm.IshaStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Isha StartTime");

                if (string.IsNullOrWhiteSpace(vm.IshaJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Isha JamatTime");

                // IsDeleted must be exactly 0 or 1; a value of 2 returns 400 even though the
                // insert below stores its own value.
                if (vm.IsDeleted != 0 && vm.IsDeleted != 1)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Is Deleted");

                // The entity is built field by field from the request; PrayerId is not copied, so
                // the key comes from the database side.
                PrayerCalendar dbPrayerCalendar = new PrayerCalendar();

                // The request's DayNo and MonthNo land in the entity's DayId and MonthId columns.
                dbPrayerCalendar.DayId = vm.DayNo;
                dbPrayerCalendar.MonthId = vm.MonthNo;
                dbPrayerCalendar.FazarStartTime = vm.FazarStartTime;
                dbPrayerCalendar.FazarJamatTime = vm.FazarJamatTime;
                dbPrayerCalendar.Sunrise = vm.Sunrise;
                dbPrayerCalendar.DahwaeKubra = vm.DahwaeKubra;
                dbPrayerCalendar.ZuharStartTime = vm.ZuharStartTime;
                dbPrayerCalendar.ZuharJamatTime = vm.ZuharJamatTime;
                dbPrayerCalendar.Jumma1 = vm.Jumma1;
                dbPrayerCalendar.Jumma2 = vm.Jumma2;
                dbPrayerCalendar.AsarStartTime = vm.AsarStartTime;
                dbPrayerCalendar.AsarJamatTime = vm.AsarJamatTime;
                dbPrayerCalendar.MaghribStartTime = vm.MaghribStartTime;
                dbPrayerCalendar.MaghribJamatTime = vm.MaghribJamatTime;
                dbPrayerCalendar.IshaStartTime = vm.IshaStartTime;
                dbPrayerCalendar.IshaJamatTime = vm.IshaJamatTime;
                // New rows always start with IsDeleted 0, whatever value passed the earlier check.
                dbPrayerCalendar.IsDeleted = 0;


                // Add only stages the entity; nothing is written until Save completes on the next
                // line.
                unitofwork.PrayerCalendarMaster.Add(dbPrayerCalendar);
                await unitofwork.PrayerCalendarMaster.Save();
                // A successful insert answers 201 with a plain text message, not the created row
                // or its id.
                return Request.CreateResponse(HttpStatusCode.Created, "Prayer Calendar has been Inserted successfully.");
            }
            catch (Exception ex)
            {
                // Failures while saving, such as database errors, come back as 404 with the
                // exception message.
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Add Prayer Calendar has error. " + ex.Message);
            }
        }

        /// <summary>
        /// Synchronous read of one row by its PrayerId, mapped back into the same dtoPrayerCalendar
        /// shape the write routes accept.
        /// </summary>
        [HttpGet]
        [Route("api/PrayerCalendar/GetPrayerCalendarById/{id}")]
        public HttpResponseMessage GetPrayerCalendarById(int id)
        {
            try
            {
                // Ids of zero or below are rejected before any database call is made.
                if (id <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Calendar Input Data");

                // The row is fetched by id alone here, with no IsDeleted condition in this
                // controller, unlike the update and delete routes.
                PrayerCalendar dbPrayerCalendar = unitofwork.PrayerCalendarMaster.GetPrayerCalendarById(id);

                if (dbPrayerCalendar == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Prayer Calendar Record Found");
                }
                else
                {
                    // The response object is filled by hand so the client sees DayNo and MonthNo
                    // rather than the entity's DayId and MonthId.
                    dtoPrayerCalendar vm = new dtoPrayerCalendar();

                    vm.PrayerId = dbPrayerCalendar.PrayerId;
                    // DayId, MonthId and IsDeleted are nullable on the entity; if any is null,
                    // Value throws and the catch below answers 404 with that exception's message.
                    vm.DayNo = dbPrayerCalendar.DayId.Value;
                    vm.MonthNo = dbPrayerCalendar.MonthId.Value;
                    vm.FazarStartTime = dbPrayerCalendar.FazarStartTime;
                    vm.FazarJamatTime = dbPrayerCalendar.FazarJamatTime;
                    vm.Sunrise = dbPrayerCalendar.Sunrise;
                    vm.DahwaeKubra = dbPrayerCalendar.DahwaeKubra;
                    vm.ZuharStartTime = dbPrayerCalendar.ZuharStartTime;
                    vm.ZuharJamatTime = dbPrayerCalendar.ZuharJamatTime;
                    vm.Jumma1 = dbPrayerCalendar.Jumma1;
                    vm.Jumma2 = dbPrayerCalendar.Jumma2;
                    vm.AsarStartTime = dbPrayerCalendar.AsarStartTime;
                    vm.AsarJamatTime = dbPrayerCalendar.AsarJamatTime;
                    vm.MaghribStartTime = dbPrayerCalendar.MaghribStartTime;
                    vm.MaghribJamatTime = dbPrayerCalendar.MaghribJamatTime;
                    vm.IshaStartTime = dbPrayerCalendar.IshaStartTime;
                    vm.IshaJamatTime = dbPrayerCalendar.IshaJamatTime;
                    vm.IsDeleted = dbPrayerCalendar.IsDeleted.Value;
                    // Returns 200 with the mapped object, PrayerId included, so a client can send
                    // it straight back to the update route.
                    return Request.CreateResponse(HttpStatusCode.OK, vm);
                }
            }
            catch (Exception ex)
            {
                // Like the other routes, any exception here is reported as 404.
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get Prayer Calendar has error Occurred. " + ex.Message);
            }
        }

        /// <summary>
        /// The route has no {id} segment, so Web API binds the simple id parameter from the query
        /// string, e.g. PutPrayerCalendar?id=5, and the dto from the body.
        /// </summary>
        [HttpPut]
        [Route("api/PrayerCalendar/PutPrayerCalendar")]
        public async Task<HttpResponseMessage> PutPrayerCalendar(int id, dtoPrayerCalendar vm)
        {
            try
            {
                // Both the id and the body are checked before the field checks, so a missing body
                // gives "Invalid Prayer Calendar Data" rather than a null access.
                if (id <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Calendar Input Data");
                if (vm == null)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Calendar Data");

                if (vm.DayNo <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Day");

                if (vm.MonthNo <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Month");

                if (string.IsNullOrWhiteSpace(vm.FazarStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Fazar StartTime");

                if (string.IsNullOrWhiteSpace(vm.FazarJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Fazar JamatTime");

                if (string.IsNullOrWhiteSpace(vm.Sunrise))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Sunrise");

                // DahwaeKubra is not required on update; see the conditional copy further down.
                if (string.IsNullOrWhiteSpace(vm.ZuharStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Zuhar StartTime");

                if (string.IsNullOrWhiteSpace(vm.ZuharJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Zuhar JamatTime");
                if (string.IsNullOrWhiteSpace(vm.Jumma1))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Jumma1");
                if (string.IsNullOrWhiteSpace(vm.AsarStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Asar StartTime");

                if (string.IsNullOrWhiteSpace(vm.AsarJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Asar JamatTime");

                if (string.IsNullOrWhiteSpace(vm.MaghribStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Maghrib StartTime");

                if (string.IsNullOrWhiteSpace(vm.MaghribJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Maghrib JamatTime");

                if (string.IsNullOrWhiteSpace(vm.IshaStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Isha StartTime");

                // IsDeleted gets no 0-or-1 check on this route, so the value sent is the value
                // stored at the end of the mapping.
                if (string.IsNullOrWhiteSpace(vm.IshaJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Isha JamatTime");


                // Only rows that are not soft-deleted match, so an id whose row has IsDeleted 1
                // finds nothing and falls into the 400 replies below.
                var dbPrayerCalendar = await unitofwork.PrayerCalendarMaster.Find(c => c.PrayerId == id && c.IsDeleted == 0);
                if (dbPrayerCalendar == null)
                {
                    // Both the null result and the empty result produce the same 400 text, so a
                    // client cannot tell them apart.
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Calendar Input Data");
                }
                // If more than one row matched, only the first is updated.
                PrayerCalendar obj = dbPrayerCalendar.FirstOrDefault();
                if (obj == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Calendar Input Data");
                }

                obj.DayId = vm.DayNo;
                obj.MonthId = vm.MonthNo;
                obj.FazarStartTime = vm.FazarStartTime;
                obj.FazarJamatTime = vm.FazarJamatTime;
                obj.Sunrise = vm.Sunrise;
                // An empty or null DahwaeKubra leaves the stored value untouched, whereas every
                // other text field is overwritten, even Jumma2 with null.
                if (!string.IsNullOrEmpty(vm.DahwaeKubra))
                    obj.DahwaeKubra = vm.DahwaeKubra;
                obj.ZuharStartTime = vm.ZuharStartTime;
                obj.ZuharJamatTime = vm.ZuharJamatTime;
                obj.Jumma1 = vm.Jumma1;
                obj.Jumma2 = vm.Jumma2;
                obj.AsarStartTime = vm.AsarStartTime;
                obj.AsarJamatTime = vm.AsarJamatTime;
                obj.MaghribStartTime = vm.MaghribStartTime;
                obj.MaghribJamatTime = vm.MaghribJamatTime;
                obj.IshaStartTime = vm.IshaStartTime;
                obj.IshaJamatTime = vm.IshaJamatTime;
                // Because IsDeleted is taken from the request, an update that sends 1 also hides
                // the row from later updates and deletes.
                obj.IsDeleted = vm.IsDeleted;

                // Update marks the tracked entity as changed, and Save on the same repository then
                // writes it using the shared context.
                unitofwork.PrayerCalendarMaster.Update(obj);
                await unitofwork.PrayerCalendarMaster.Save();
                // Answers 201 with a text message, the same status the insert route uses.
                return Request.CreateResponse(HttpStatusCode.Created, "Prayer Calendar has been Updated successfully.");
            }
            catch (Exception ex)
            {
                // Save or lookup failures are reported as 404 with the exception message.
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Update Prayer Calendar has error. " + ex.Message);
            }
        }

        /// <summary>
        /// Soft delete sent as HTTP PUT with id in the query string; it needs the complete record
        /// to pass validation, but writes back only IsDeleted.
        /// </summary>
        [HttpPut]
        [Route("api/PrayerCalendar/DeletePrayerCalendar")]
        public async Task<HttpResponseMessage> DeletePrayerCalendar(int id, dtoPrayerCalendar vm)
        {
            try
            {
                // The same id and body checks as the update route run first.
                if (id <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Calendar Input Data");
                if (vm == null)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Calendar Data");

                if (vm.DayNo <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Day");

                if (vm.MonthNo <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Month");

                if (string.IsNullOrWhiteSpace(vm.FazarStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Fazar StartTime");

                if (string.IsNullOrWhiteSpace(vm.FazarJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Fazar JamatTime");

                if (string.IsNullOrWhiteSpace(vm.Sunrise))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Sunrise");

                // Unlike the update route, DahwaeKubra is required here, so a body without it is
                // rejected even though the field is never written.
                if (string.IsNullOrWhiteSpace(vm.DahwaeKubra))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid DahwaeKubra");

                if (string.IsNullOrWhiteSpace(vm.ZuharStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Zuhar StartTime");

                if (string.IsNullOrWhiteSpace(vm.ZuharJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Zuhar JamatTime");
                if (string.IsNullOrWhiteSpace(vm.Jumma1))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Jumma1");
                if (string.IsNullOrWhiteSpace(vm.AsarStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Asar StartTime");

                if (string.IsNullOrWhiteSpace(vm.AsarJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Asar JamatTime");

                if (string.IsNullOrWhiteSpace(vm.MaghribStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Maghrib StartTime");

                if (string.IsNullOrWhiteSpace(vm.MaghribJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Maghrib JamatTime");

                if (string.IsNullOrWhiteSpace(vm.IshaStartTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Isha StartTime");

                if (string.IsNullOrWhiteSpace(vm.IshaJamatTime))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Isha JamatTime");

                // Accepts 0 or 1, so the same route can be sent 0, but the lookup below only finds
                // rows still at 0.
                if (vm.IsDeleted != 0 && vm.IsDeleted != 1)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Is Deleted");


                // Lookup is limited to rows with IsDeleted 0. Example: a first call for id 5 with
                // IsDeleted 1 marks the row; a second call for id 5 finds nothing and returns 400.
                var dbPrayerCalendar = await unitofwork.PrayerCalendarMaster.Find(c => c.PrayerId == id && c.IsDeleted == 0);
                if (dbPrayerCalendar == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Calendar Input Data");
                }
                // If several rows matched, only the first has its flag changed.
                PrayerCalendar obj = dbPrayerCalendar.FirstOrDefault();
                if (obj == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Calendar Input Data");
                }

                // Only the flag changes; every other validated field in the body is ignored, and
                // the row stays in the table.
                obj.IsDeleted = vm.IsDeleted;

                unitofwork.PrayerCalendarMaster.Update(obj);
                await unitofwork.PrayerCalendarMaster.Save();
                // Answers 201 like the other write routes, with the message stating the row was
                // deleted even when IsDeleted 0 was sent.
                return Request.CreateResponse(HttpStatusCode.Created, "Prayer Calendar has been deleted successfully.");
            }
            catch (Exception ex)
            {
                // Any failure in lookup or save comes back as 404 carrying the exception message.
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Delete Prayer Calendar has error. " + ex.Message);
            }
        }


    }
}
