/*
 * Serves HTTP endpoints that list, fetch, add and update month records, each tied to a language
 * id. Each controller instance creates its own entity context and a unit of work on it, and all
 * reads and writes go through the unit of work's MonthMaster repository. The two read endpoints
 * take what GetAll returns, filter it in memory and map matching rows to MonthVM objects. The
 * write endpoints check the posted dtoMonth, copy its fields onto an entity and call Save. Any
 * exception is caught and returned as an error response carrying the exception message.
 */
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

namespace ALLETIX.Controllers
{
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    public class MonthController : ApiController
    {
        /// <summary>
        /// The unit of work is built on the db context declared below, so repository changes are
        /// saved through that context.
        /// </summary>
        UnitOfWork unitofwork;
        ALLETIXEntities db = new ALLETIXEntities();
        public MonthController()
        {
            unitofwork = new UnitOfWork(db);
        }
        #region Method For get Month Details
        [HttpGet]
        [Route("api/Month/GetMonthList/{LanguageId}")]
        public async Task<HttpResponseMessage> GetMonthList(int LanguageId)
        {
            try
            {
                IEnumerable<Month> lstGetMonthList = await unitofwork.MonthMaster.GetAll();

                // A null result and an empty filtered result both give the same "No Month Record
                // Found" response.
                if (lstGetMonthList == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Month Record Found");
                }

                // ToList runs the filter once, so Any and the Select below work on the same
                // materialized list and do not filter again.
                lstGetMonthList = lstGetMonthList.Where(c => c.LanguageId == LanguageId).ToList();
                if (!lstGetMonthList.Any())
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Month Record Found");
                }

                // MonthNo and PriorityNo are read with .Value, so a row with either one null
                // throws here. A null MonthName also throws. The catch below turns these
                // exceptions into an error response.
                var lstMonthVM = lstGetMonthList.Select(b => new MonthVM
                {
                    MonthId = b.MonthId,
                    MonthName = b.MonthName.ToString(),
                    MonthNo = b.MonthNo.Value,
                    PriorityNo = b.PriorityNo.Value,
                    LanguageId = b.LanguageId,
                }).ToList();
                return Request.CreateResponse(HttpStatusCode.OK, lstMonthVM);
            }
            catch (Exception ex)
            {
                // Every exception in this method, including mapping failures, reaches the caller
                // as a NotFound response with the exception text appended.
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get Month has error Occurred. " + ex.Message);
            }
        }
        #endregion

        [HttpGet]
        [Route("api/Month/GetMonthById/{LanguageId}/{id}")]
        public async Task<HttpResponseMessage> GetMonthById(int LanguageId, int id)
        {
            try
            {
                // An id of zero or below is rejected before any data access.
                if (id <= 0)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Invalid Month Data");
                }

                IEnumerable<Month> lstGetMonthList = await unitofwork.MonthMaster.GetAll();

                if (lstGetMonthList == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Month Record Found");
                }

                // Both the language and the id must match. The response is still a list of
                // MonthVM, not a single object.
                lstGetMonthList = lstGetMonthList.Where(c => c.LanguageId == LanguageId && c.MonthId == id).ToList();
                if (!lstGetMonthList.Any())
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Month Record Found");
                }

                var lstMonthVM = lstGetMonthList.Select(b => new MonthVM
                {
                    MonthId = b.MonthId,
                    MonthName = b.MonthName.ToString(),
                    MonthNo = b.MonthNo.Value,
                    PriorityNo = b.PriorityNo.Value,
                    LanguageId = b.LanguageId,
                }).ToList();
                return Request.CreateResponse(HttpStatusCode.OK, lstMonthVM);
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get Month has error Occurred. " + ex.Message);
            }
        }

        #region Mehtod use for add the Month
        /// <summary>
        /// Add the Month
        /// </summary>
        /// <param name="vm"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("api/Month/PostAddMonth")]
        public async Task<HttpResponseMessage> PostAddMonth(dtoMonth vm)
        {
            try
            {
                // The checks run in this order and the first failure decides the message. For
                // example, a body with Name "  " and No 0 gets "Invalid Month Name", because blank
                // names are checked before the month number.
                if (vm == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Month Data");
                }
                else if (string.IsNullOrWhiteSpace(vm.Name))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Month Name");
                }
                else if (vm.No <= 0)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Month No.");
                }
                else if (vm.PriorityNo <= 0)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Month Priority No.");
                }

                Month objMonth = new Month();
                objMonth.MonthName = vm.Name;
                objMonth.MonthNo = vm.No;
                objMonth.PriorityNo = vm.PriorityNo;
                // Zero marks the row as not deleted. PutUpdateMonth only finds rows whose
                // IsDeleted is 0.
                objMonth.IsDeleted = 0;
                objMonth.LanguageId = vm.LanguageId;

                // Add only stages the new entity. Nothing reaches the store until Save completes.
                unitofwork.MonthMaster.Add(objMonth);
                await unitofwork.MonthMaster.Save();

                return Request.CreateResponse(HttpStatusCode.Created, "Month Details have been Inserted successfully.");
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Add Month has error. " + ex.Message);
            }
        }
        #endregion

        #region Method For Update Month Details
        [HttpPut]
        [Route("api/Month/PutUpdateMonth")]
        public async Task<HttpResponseMessage> PutUpdateMonth(int id, dtoMonth vm)
        {
            try
            {
                if (id <= 0)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Month Input Data");
                }
                if (vm == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Month Data");
                }
                else if (string.IsNullOrWhiteSpace(vm.Name))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Month Name");
                }
                else if (vm.No <= 0)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Month No.");
                }
                else if (vm.PriorityNo <= 0)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Month Priority No.");
                }

                // Only rows with this id that are not deleted are returned. If several match,
                // FirstOrDefault below takes the first one.
                IEnumerable<Month> lstMonth = await unitofwork.MonthMaster.Find(c => c.MonthId == id && c.IsDeleted == 0);

                if (lstMonth == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Month Input Data");
                }

                Month objMonth = lstMonth.FirstOrDefault();
                if (objMonth == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Month Input Data");
                }

                objMonth.MonthName = vm.Name;
                objMonth.MonthNo = vm.No;
                objMonth.PriorityNo = vm.PriorityNo;
                objMonth.IsDeleted = 0;
                // The language id is overwritten from the body, so an update can move a month to a
                // different language.
                objMonth.LanguageId = vm.LanguageId;

                unitofwork.MonthMaster.Update(objMonth);
                await unitofwork.MonthMaster.Save();

                // A successful update answers with the Created status and a text message, not the
                // updated record.
                return Request.CreateResponse(HttpStatusCode.Created, "Month Details have been Updated successfully.");
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Update Month has error. " + ex.Message);
            }
        }
        #endregion
    }
}
