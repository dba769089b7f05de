/*
 * Serves week-day records over HTTP through the unit of work's WeekDayMaster repository. Two GET
 * actions read rows and map them to WeekDayVM lists. A POST action validates a dtoWeekDay and
 * inserts a new WeekDay, and a PUT action validates the same DTO and overwrites an existing,
 * non-deleted row. All actions share one ALLETIXEntities context, created with the controller and
 * handed to the UnitOfWork, so each Add or Update must be followed by Save on that same context
 * before anything is written. Each action wraps its work in a try block whose catch turns any
 * exception into a 404 carrying the exception message.
 */
#region Using namespaces

using System.Web.Http;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http.Cors;
using ALLETIXEntityFramwork;
using ALLETIXEntityFramwork.Models.Request;
using ALLETIXEntityFramwork.Models.Response;
using ALLETIXRepository;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
#endregion

namespace ALLETIX.Controllers
{
    #region Class WeekDayController

    /// <summary>
    /// Permits cross-origin calls from any origin, with any header and any HTTP method, for every
    /// action in this controller.
    /// </summary>
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    public class WeekDayController : ApiController
    {
        #region Private Declared Variable

        /// <summary>
        /// Gives every action its repository access; built in the constructor around db, so the
        /// repositories and their Save calls work on that one context.
        /// </summary>
        UnitOfWork unitofwork;
        /// <summary>
        /// Created when the controller is constructed; Web API builds a controller per request, so
        /// each request gets its own context and change tracking.
        /// </summary>
        ALLETIXEntities db = new ALLETIXEntities();
        #endregion

        #region Constructor 
        public WeekDayController()
        {
            unitofwork = new UnitOfWork(db);
        }
        #endregion

        #region Action Result Method

        #region HttpGet Methods

        /// <summary>
        /// WeekDay Method
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("api/WeekDay/GetWeekDayList/{LanguageId}")]
        public async Task<HttpResponseMessage> GetWeekDayList(int LanguageId)
        {
            try
            {
                // GetAll returns every WeekDay row, and the language filter below runs in memory
                // on the returned collection rather than in the query.
                var objWeekDay = await unitofwork.WeekDayMaster.GetAll();

                // Check Response information //
                if (objWeekDay == null)
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No WeekDay Record Found");
                // Keeps only rows of the requested language, without filtering on IsDeleted, so
                // soft-deleted days are included; for example LanguageId 2 keeps only rows whose
                // LanguageId is 2, and an unknown language leaves an empty list.
                objWeekDay = objWeekDay.Where(c => c.LanguageId == LanguageId).ToList();
                // An empty result after filtering gets the same 404 as a null result, so callers
                // cannot tell an unknown language from an empty table.
                if (!objWeekDay.Any())
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No WeekDay Record Found");

                // Maps each entity to the response shape, casting DayNo, PriorityNo and LanguageId
                // to int; any exception raised while mapping is caught below and reported as 404.
                List<WeekDayVM> lstWeekDayVM = objWeekDay.Select(b => new WeekDayVM
                                 {
                                     DayId = b.DayId,
                                     DayName = b.DayName.ToString(),
                                     DayNo = (int)b.DayNo,
                                     PriorityNo = (int)b.PriorityNo,
                                     LanguageId = (int)b.LanguageId,
                                 }).ToList();

                // return success information in response //
                return Request.CreateResponse(HttpStatusCode.OK, lstWeekDayVM);
            }
            catch (Exception ex)
            {
                // All failures, including database errors, come back as 404 with the exception
                // message appended to the text.
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get WeekDay has error Occurred. " + ex.Message);
            }
        }


        /// <summary>
        /// WeekDay By id Method
        /// </summary>
        /// <param id="id"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/WeekDay/GetWeekDayById/{LanguageId}/{id}")]
        public async Task<HttpResponseMessage> GetWeekDayById(int LanguageId, int id)
        {
            // Ids of zero or below are rejected before any database call, and with 404 rather than
            // the 400 the write actions use.
            try
            {
                // Check Condition // 
                if (id <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Invalid WeekDay Data");

                // Loads all rows and filters in memory on both language and DayId; the response is
                // still a JSON array with one element per matching row, not a single object.
                var objWeekDay = await unitofwork.WeekDayMaster.GetAll();

                // Check Response information //
                if (objWeekDay == null)
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No WeekDay Record Found");
                // Both conditions must hold, so a DayId that exists only under another language
                // gives the 404 below; the IsDeleted flag is not checked.
                objWeekDay = objWeekDay.Where(c => (c.LanguageId == LanguageId) && (c.DayId == id)).ToList();
                if (!objWeekDay.Any())
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No WeekDay Record Found");

                // Same projection as GetWeekDayList, so both endpoints return the same element
                // shape.
                List<WeekDayVM> lstWeekDayVM = objWeekDay.Select(b => new WeekDayVM
                                 {
                                     DayId = b.DayId,
                                     DayName = b.DayName.ToString(),
                                     DayNo = (int)b.DayNo,
                                     PriorityNo = (int)b.PriorityNo,
                                     LanguageId = (int)b.LanguageId,
                                 }).ToList();

                // return success information in response //
                return Request.CreateResponse(HttpStatusCode.OK, lstWeekDayVM);
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get WeekDay has error Occurred. " + ex.Message);
            }
        }
        #endregion

        #region HttpPost Methods

        /// <summary>
        /// POST: Add/Post to WeekDay Register
        /// </summary>
        /// <Viewmodel ViewMode="vm"></Viewmodel>
        /// <returns></returns>
        [HttpPost]
        [Route("api/WeekDay/PostAddWeekDay")]
        public async Task<HttpResponseMessage> PostAddWeekDay(dtoWeekDay vm)
        {
            // Validation runs in order and stops at the first failure with 400: null body, blank
            // Name, then No and PriorityNo, which must each be at least 1; LanguageId is not
            // checked.
            try
            {
                // Check Condition //  
                if (vm == null)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid WeekDay Data");
                if (string.IsNullOrWhiteSpace(vm.Name))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid WeekDay Name");
                if (vm.No <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid WeekDay No.");
                if (vm.PriorityNo <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid WeekDay Priority No.");

                // bind Entity Attribute //
                WeekDay objWeekDay = new WeekDay();
                #region Bind WeekDay Entity
                // The DTO's Name and No map onto the entity's DayName and DayNo; DayId is not
                // assigned here.
                objWeekDay.DayName = vm.Name;
                objWeekDay.DayNo = vm.No;
                objWeekDay.PriorityNo = vm.PriorityNo;
                // New rows always start as not deleted, regardless of the request.
                objWeekDay.IsDeleted = 0;
                objWeekDay.LanguageId = vm.LanguageId;
                #endregion

                // Call Method For Insertion //
                unitofwork.WeekDayMaster.Add(objWeekDay);
                // Add only stages the entity; nothing is written until this Save completes, and a
                // failure here is reported through the catch as 404.
                await unitofwork.WeekDayMaster.Save();

                // return success information in response //
                return Request.CreateResponse(HttpStatusCode.Created, "WeekDay Details have been Inserted successfully.");
            }
            catch (Exception ex)
            {
                #region return Error Mesage
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Add WeekDay has error. " + ex.Message);
                #endregion
            }
        }

        /// <summary>
        /// PUT: Update/Put to WeekDay
        /// </summary>
        /// <Viewmodel ViewMode="vm"></Viewmodel>
        /// <returns></returns>
        [HttpPut]
        [Route("api/WeekDay/PutUpdateWeekDay")]
        public async Task<HttpResponseMessage> PutUpdateWeekDay(int id, dtoWeekDay vm)
        {
            // id is a simple parameter absent from the route template, so Web API binds it from
            // the query string, e.g. PutUpdateWeekDay?id=3, while vm comes from the request body.
            try
            {
                #region Backend Validation
                // Same checks as the insert, with id below 1 rejected first.
                if (id <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid WeekDay Input Data");

                if (vm == null)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid WeekDay Data");

                if (string.IsNullOrWhiteSpace(vm.Name))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid WeekDay Name");
                if (vm.No <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid WeekDay No.");
                if (vm.PriorityNo <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid WeekDay Priority No.");

                // Only rows whose IsDeleted equals 0 can be updated; a missing or deleted id
                // yields 400.
                var objWeekDay = await unitofwork.WeekDayMaster.Find(c => c.DayId == id && c.IsDeleted == 0);
                if (objWeekDay == null)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid WeekDay Input Data");
                // Find returns a collection and the first match is edited; a null collection and
                // an empty one both end in the same 400.
                WeekDay objWeekDayUpd = objWeekDay.FirstOrDefault();
                if (objWeekDayUpd == null)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid WeekDay Input Data");
                #region Bind WeekDay Entity
                objWeekDayUpd.DayName = vm.Name;
                objWeekDayUpd.DayNo = vm.No;
                objWeekDayUpd.PriorityNo = vm.PriorityNo;
                // IsDeleted is already 0 given the lookup filter, so an update never changes the
                // deleted state.
                objWeekDayUpd.IsDeleted = 0; ;
                // LanguageId is taken from the request without a check, so an update can move a
                // day to another language.
                objWeekDayUpd.LanguageId = vm.LanguageId;
                #endregion
                // Update marks the tracked entity as changed; the Save that follows writes it to
                // the database.
                unitofwork.WeekDayMaster.Update(objWeekDayUpd);
                await unitofwork.WeekDayMaster.Save();
                // A successful update replies 201 Created with a message, the same status the POST
                // uses.
                return Request.CreateResponse(HttpStatusCode.Created, "WeekDay Details have been Updated successfully.");
                #endregion
            }
            catch (Exception ex)
            {
                // Errors, including failed saves, are returned as 404 with the exception text.
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Update WeekDay has error. " + ex.Message);
            }
        }
        #endregion

        #endregion

    }
    #endregion
}
