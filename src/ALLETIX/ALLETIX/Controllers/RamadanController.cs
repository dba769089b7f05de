/*
 * Reads and updates the stored Ramadan date range, which is kept as four separate numbers: start
 * day, start month, end day and end month. The controller sets up its UnitOfWork over a fresh
 * ALLETIXEntities context the same way as the prayer timetable controller and works through
 * unitofwork.RamadanMaster. The read action maps the entity to a dtoRamadanDates. The update
 * action checks that the id and the four numbers are positive, changes the matching row and then
 * awaits Save. Exceptions are caught and returned as error responses with the exception message.
 */
using ALLETIXEntityFramwork;
using ALLETIXEntityFramwork.Models.Request;
using ALLETIXEntityFramwork.Models.Response;
using ALLETIXRepository;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Cors;
using System.Web.UI.WebControls;

namespace ALLETIX.Controllers
{   
    /// <summary>
    /// Allows any origin, header and method to call these actions from a browser.
    /// </summary>
    [EnableCorsAttribute("*", "*", "*")]
    public class RamadanController : ApiController
    {
        UnitOfWork unitofwork;
        /// <summary>
        /// Initialized before the constructor body runs, so UnitOfWork always gets a context.
        /// </summary>
        ALLETIXEntities db = new ALLETIXEntities();
        public RamadanController()
        {
            unitofwork = new UnitOfWork(db);
        }
        
        /// <summary>
        /// The id must be 1 or more; 0 or a negative id returns 400 without reading the repository.
        /// </summary>
        [HttpGet,Route("api/Ramadan/GetRamadanById/{id}")]
        public HttpResponseMessage GetRamadanById(int id)
        {                      
            try
            {
                if (id <= 0)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Ramadan Prayer TimeTable Input Data");
                }

                // The repository call is synchronous, so this action returns a plain
                // HttpResponseMessage rather than a Task.
                var obj = unitofwork.RamadanMaster.GetRamadanDatesById(id);

                if (obj == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Ramadan Prayer TimeTable Record Found");
                }
                
                // Only the id and the four day and month numbers are sent back; for example a
                // range of 1/3 to 30/3 is returned as StartDay 1, StartMonth 3, EndDay 30,
                // EndMonth 3.
                dtoRamadanDates vm = new dtoRamadanDates();

                vm.RamadanId              = obj.RamadanId;
                vm.RamadanEndDay          = (int)obj.RamadanEndDay;
                vm.RamadanEndMonth        = (int)obj.RamadanEndMonth;
                vm.RamadanStartDay        = (int)obj.RamadanStartDay;
                vm.RamadanStartMonth      = (int)obj.RamadanStartMonth;

                return Request.CreateResponse(HttpStatusCode.OK, vm);
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get Ramadan Prayer TimeTable has error Occurred. " + ex.Message);
            }
        }    
        
            
        /// <summary>
        /// As in the prayer timetable update, id is bound from the query string and vm from the
        /// JSON body.
        /// </summary>
        [HttpPut, Route("api/Ramadan/PutRamadanDates")]
        public async Task<HttpResponseMessage> PutRamadanDates(int id, dtoRamadanDates vm)
        {
            try
            {
                if (id <= 0)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Ramadan Prayer TimeTable Input Data");
                }

                if (vm == null)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer TimeTable Data");
                }
                
                // Each of the four numbers only has to be positive: StartDay 1 passes, while 0 or
                // -3 returns 400. The checks run in order, and the first failure is the one
                // reported.
                if (vm.RamadanStartDay <= 0)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Start Day Prayer Name");
                }

                if (vm.RamadanStartMonth <= 0)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Start Month");
                }
                
                if (vm.RamadanEndDay <= 0)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid End Day Prayer Name");
                }

                if (vm.RamadanEndMonth <= 0)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid End Month");
                }
                
                // The match is on RamadanId alone, with no deleted-flag filter.
                var lstRamadanMonth = await unitofwork.RamadanMaster.Find(c => c.RamadanId == id);

                if (lstRamadanMonth == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer TimeTable Input Data");
                }

                // Find can return a collection; the first match is the one changed.
                RamadanMonth obj = lstRamadanMonth.FirstOrDefault();

                // All four date parts are overwritten from the body, so a partial update is not
                // possible and the caller must send the full range.
                obj.RamadanStartDay               = vm.RamadanStartDay;
                obj.RamadanStartMonth             = vm.RamadanStartMonth;
                obj.RamadanEndDay                 = vm.RamadanEndDay;
                obj.RamadanEndMonth               = vm.RamadanEndMonth;

                unitofwork.RamadanMaster.Update(obj);

                await unitofwork.PrayerTimeTableMaster.Save();

                return Request.CreateResponse(HttpStatusCode.Created, "Ramadan Details has been Updated successfully.");
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Update Ramadan Prayer TimeTable has error. " + ex.Message);
            }
        } 
    }
}
