/*
 * Serves prayer timetable rows over HTTP: two list reads, create, read by id, update, and a soft
 * delete that only sets a flag. Web API builds a new controller for each request, and its
 * constructor wraps a fresh ALLETIXEntities context in a UnitOfWork. Every action goes through
 * unitofwork.PrayerTimeTableMaster. Write actions check the incoming dtoPrayerTimeTable field by
 * field, change or create the entity, register it with Add or Update, and then await Save.
 * Exceptions are caught and returned as error responses that carry the exception message.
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
using System.Web.UI.WebControls;

namespace ALLETIX.Controllers
{   
    /// <summary>
    /// The three "*" arguments allow any origin, any header and any HTTP method to call these
    /// actions from a browser.
    /// </summary>
    [EnableCorsAttribute("*", "*", "*")]
    public class PrayerTimeTableController : ApiController
    {
        UnitOfWork unitofwork;
        /// <summary>
        /// Field initializers run before the constructor body, so db already exists when it is
        /// handed to UnitOfWork; the context lives as long as this per-request controller.
        /// </summary>
        ALLETIXEntities db = new ALLETIXEntities();
        public PrayerTimeTableController()
        {
            unitofwork = new UnitOfWork(db);
        }

        /// <summary>
        /// Returns 404 only when the repository returns null; an empty list is sent as 200 with an
        /// empty JSON array.
        /// </summary>
        [HttpGet,Route("api/PrayerTimeTable/GetPrayerTimeTableIndexVMList")]
        public async Task<HttpResponseMessage> GetPrayerTimeTableIndexVMList()
        {            
            // This empty list is always replaced by the repository result and is never returned
            // itself.
            List<PrayerTimeTableIndexVM> obj = new List<PrayerTimeTableIndexVM>();
                     
            try
            {
                obj = await unitofwork.PrayerTimeTableMaster.GetPrayerTimeTableIndexVMList();

                if (obj == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Prayer TimeTable Index Record Found");
                }

                return Request.CreateResponse(HttpStatusCode.OK, obj);
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get Prayer TimeTable Index has error Occurred. " + ex.Message);
            }
        }     
        
        /// <summary>
        /// Same flow as the general index list, but reads the farz list method of the repository.
        /// </summary>
        [HttpGet,Route("api/PrayerTimeTable/GetFarzPrayerTimeTableIndexVMList")]
        public async Task<HttpResponseMessage> GetFarzPrayerTimeTableIndexVMList()
        {            
            List<PrayerTimeTableIndexVM> obj = new List<PrayerTimeTableIndexVM>();
                     
            try
            {
                obj = await unitofwork.PrayerTimeTableMaster.GetFarzPrayerTimeTableIndexVMList();

                if (obj == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Farz Prayer TimeTable Index Record Found");
                }

                return Request.CreateResponse(HttpStatusCode.OK, obj);
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get Farz Prayer TimeTable has error Occurred. " + ex.Message);
            }
        }       
        
        /// <summary>
        /// Checks run in a fixed order and the first failure returns 400, so a body with both a
        /// blank name and priority 0 reports only "Invalid Prayer Name".
        /// </summary>
        [HttpPost,Route("api/PrayerTimeTable/PostPrayerTimeTable")]
        public async Task<HttpResponseMessage> PostAddPrayerTimeTable(dtoPrayerTimeTable vm)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(vm.PrayerName))
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Name");
                }

                if (string.IsNullOrWhiteSpace(vm.PrayerTime))
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Time");
                }
                
                // Priority must be at least 1; for example 0 or -2 is rejected, and 1 passes.
                if (vm.PrayerPriorityNo <= 0)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Priority No.");
                }

                // IsActive and IsDeleted must each be 0 or 1 to pass, even though the values
                // stored below do not come from the request.
                if (vm.IsActive != 0 && vm.IsActive != 1)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Is Active");
                }
                
                if (vm.IsDeleted != 0 && vm.IsDeleted != 1)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Is Deleted");
                }

                // PrayerTypeId is copied without any check; only the fields above are validated.
                PrayerTimeTable obj = new PrayerTimeTable();

                obj.PrayerName                 = vm.PrayerName;
                obj.InsertDateTime             = DateTime.Now;
                obj.PrayerTime                 = vm.PrayerTime;
                obj.PrayerPriorityNo           = vm.PrayerPriorityNo;
                obj.PrayerTypeId               = vm.PrayerTypeId;
                // New rows are always stored as active (1) and not deleted (0), whatever the
                // request carried.
                obj.IsActive                   = 1;
                obj.IsDeleted                  = 0;
                obj.InsertDateTime             = DateTime.Now;

                // Add only registers the entity; the row is written when Save completes on the
                // next step.
                unitofwork.PrayerTimeTableMaster.Add(obj);

                await unitofwork.PrayerTimeTableMaster.Save();

                return Request.CreateResponse(HttpStatusCode.Created, "Prayer TimeTable has been Inserted successfully.");
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Add Prayer TimeTable has error. " + ex.Message);
            }
        }    
        
        /// <summary>
        /// Synchronous read: id must be 1 or more, otherwise 400 is returned before the repository
        /// is called.
        /// </summary>
        [HttpGet,Route("api/PrayerTimeTable/GetPrayerTimeTableById/{id}")]
        public HttpResponseMessage GetPrayerTimeTableById(int id)
        {                      
            try
            {
                if (id <= 0)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer TimeTable Input Data");
                }

                var obj  = unitofwork.PrayerTimeTableMaster.GetPrayerTimeTableById(id);

                if (obj == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Prayer TimeTable Record Found");
                }
                
                // The entity is copied into the DTO so the response carries only these seven
                // fields.
                dtoPrayerTimeTable vm = new dtoPrayerTimeTable();

                vm.PrayerTimeId          = obj.PrayerTimeId;
                vm.PrayerName            = obj.PrayerName;
                vm.PrayerPriorityNo      = (int)obj.PrayerPriorityNo;
                vm.PrayerTypeId          = (int)obj.PrayerTypeId;
                vm.PrayerTime            = obj.PrayerTime;
                vm.IsActive              = (int)obj.IsActive;
                vm.IsDeleted              = (int)obj.IsDeleted;

                return Request.CreateResponse(HttpStatusCode.OK, vm);
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get Prayer TimeTable has error Occurred. " + ex.Message);
            }
        }   
        
        /// <summary>
        /// Web API binds the simple id parameter from the query string and the complex vm from the
        /// request body, so callers send ?id=5 with the JSON body.
        /// </summary>
        [HttpPut, Route("api/PrayerTimeTable/PutPrayerTimeTable")]
        public async Task<HttpResponseMessage> PutPrayerTimeTable(int id, dtoPrayerTimeTable vm)
        {
            try
            {
                // Runs the same field checks as the create action, plus checks that id is positive
                // and the body is present.
                if (id <= 0)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer TimeTable Input Data");
                }

                if (vm == null)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer TimeTable Data");
                }

                if (string.IsNullOrWhiteSpace(vm.PrayerName))
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Name");
                }

                if (string.IsNullOrWhiteSpace(vm.PrayerTime))
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Time");
                }
                
                if (vm.PrayerPriorityNo <= 0)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Priority No.");
                }

                if (vm.IsActive != 0 && vm.IsActive != 1)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Is Active");
                }
                
                if (vm.IsDeleted != 0 && vm.IsDeleted != 1)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Is Deleted");
                }

                // Only rows whose IsDeleted is 0 match, so a soft-deleted record cannot be edited
                // through this action.
                var lstPrayerTimeTable = await unitofwork.PrayerTimeTableMaster.Find(c => c.PrayerTimeId == id && c.IsDeleted == 0);

                if (lstPrayerTimeTable == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer TimeTable Input Data");
                }

                // Find can return a collection; the first match is the one changed.
                PrayerTimeTable obj = lstPrayerTimeTable.FirstOrDefault();

                // Name, time, priority and IsActive are taken from the body; PrayerTypeId and
                // IsDeleted keep their stored values, and InsertDateTime is reset to the current
                // time.
                obj.PrayerName                 = vm.PrayerName;
                obj.PrayerTime                 = vm.PrayerTime;
                obj.PrayerPriorityNo           = vm.PrayerPriorityNo;
                obj.IsActive                   = vm.IsActive;
                obj.InsertDateTime             = DateTime.Now;

                // Update marks the tracked entity as changed; nothing reaches the database until
                // Save.
                unitofwork.PrayerTimeTableMaster.Update(obj);

                await unitofwork.PrayerTimeTableMaster.Save();

                return Request.CreateResponse(HttpStatusCode.Created, "Prayer TimeTable has been Updated successfully.");
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Update Prayer TimeTable has error. " + ex.Message);
            }
        } 
        
        /// <summary>
        /// Soft delete: the row stays in the table and only IsDeleted and InsertDateTime change.
        /// </summary>
        [HttpPut, Route("api/PrayerTimeTable/DeletePrayerTimeTable")]
        public async Task<HttpResponseMessage> DeletePrayerTimeTable(int id, dtoPrayerTimeTable vm)
        {
            try
            {
                // The whole DTO must pass the same checks as an update, although only IsDeleted is
                // used afterwards.
                if (id <= 0)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer TimeTable Input Data");
                }

                if (vm == null)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer TimeTable Data");
                }

                if (string.IsNullOrWhiteSpace(vm.PrayerName))
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Name");
                }

                if (string.IsNullOrWhiteSpace(vm.PrayerTime))
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Time");
                }
                
                if (vm.PrayerPriorityNo <= 0)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer Priority No.");
                }

                if (vm.IsActive != 0 && vm.IsActive != 1)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Is Active");
                }
                
                if (vm.IsDeleted != 0 && vm.IsDeleted != 1)
                {
                  return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Is Deleted");
                }

                // Only rows not yet deleted are matched, so the record must currently have
                // IsDeleted 0.
                var lstPrayerTimeTable = await unitofwork.PrayerTimeTableMaster.Find(c => c.PrayerTimeId == id && c.IsDeleted == 0);

                if (lstPrayerTimeTable == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Prayer TimeTable Input Data");
                }

                PrayerTimeTable obj = lstPrayerTimeTable.FirstOrDefault();

                // The flag comes from the body, so a body with IsDeleted 0 writes 0 and the row
                // stays visible to the filter above; sending 1 hides it.
                obj.IsDeleted                  = vm.IsDeleted;
                obj.InsertDateTime             = DateTime.Now;

                unitofwork.PrayerTimeTableMaster.Update(obj);

                await unitofwork.PrayerTimeTableMaster.Save();

                return Request.CreateResponse(HttpStatusCode.Created, "Prayer TimeTable has been deleted successfully.");
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Delete Prayer TimeTable has error. " + ex.Message);
            }
        }  
    }
}
