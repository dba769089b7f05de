/*
 * Exposes two Web API endpoints that read and update a masjid record, including its contact and
 * bank details, through a unit of work built on one Entity Framework context. The GET endpoint
 * loads a record by id and copies its fields into a dtoMasjid response. The PUT endpoint checks
 * the posted dtoMasjid field by field, loads the matching record only if it is not soft-deleted,
 * copies the values over and saves. Both endpoints turn any exception into a 404 response that
 * carries the exception message.
 */
using ALLETIXContracts;
using ALLETIXEntityFramwork;
using ALLETIXEntityFramwork.Models.Request;
using ALLETIXRepository;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Cors;

namespace ALLETIX.Controllers
{
    /// <summary>
    /// Allows cross-origin calls from any origin, with any header and any HTTP method, on every
    /// action in this controller.
    /// </summary>
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    public class MasjidController : ApiController
    {
        /// <summary>
        /// Repositories reached through this field work on the same context held in db, because the
        /// constructor passes that context in.
        /// </summary>
        private UnitOfWork unitofwork;

        /// <summary>
        /// A new context is created for each controller instance, so every request works with its
        /// own context.
        /// </summary>
        private ALLETIXEntities db = new ALLETIXEntities();

        public MasjidController()
        {
            // Runs after the field initializers, so db is already set when the unit of work
            // receives it.
            this.unitofwork = new UnitOfWork(this.db);
        }

        [HttpGet]
        [Route("api/Masjid/GetMasjidById/{id}")]
        public HttpResponseMessage GetMasjidById(int id)
        {
            try
            {
                // Zero and negative ids are rejected before any repository call.
                if (id <= 0)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Input Data");
                }
                Masjid Masjid = unitofwork.MasjidMaster.GetMasjidById(id);
                if (Masjid == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No Masjid Record Found");
                }
                dtoMasjid response = new dtoMasjid();
                response.MasjidId = Masjid.MasjidId;
                response.MasjidName = Masjid.MasjidName;
                response.MasjidAddress = Masjid.MasjidAddress;
                response.MasjidEircode = Masjid.MasjidEircode;
                response.MasjidHandlingPerson = Masjid.MasjidHandlingPerson;
                response.MasjidHandlingContactNo = Masjid.MasjidHandlingContactNo;
                response.BankName = Masjid.BankName;
                response.BankAddress = Masjid.BankAddress;
                response.AccountTitle = Masjid.AccountTitle;
                response.IBAN = Masjid.IBAN;
                response.BIC = Masjid.BIC;
                response.RegisteredCharityNo = Masjid.RegisteredCharityNo;
                response.Quote = Masjid.Quote;
                response.GoogleMap = Masjid.GoogleMap;
                // Reading .Value throws if IsDeleted is null, and the catch below turns that into
                // a 404 response.
                response.IsDeleted = Masjid.IsDeleted.Value;
                return Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception ex)
            {
                // Every failure here, including database errors, returns 404 rather than 500, with
                // the exception message appended to the text.
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get Masjid has error Occurred. " + ex.Message);
            }
        }

        [HttpPut]
        [Route("api/Masjid/PutMasjid")]
        public async System.Threading.Tasks.Task<HttpResponseMessage> PutMasjid(int id, dtoMasjid vm)
        {
            try
            {
                if (id <= 0)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Input Data");
                }
                // Checks run in order and the first failure ends the request, so a body with both
                // BankName and BIC blank gets only "Invalid Masjid Bank Name". GoogleMap is the
                // only copied text field left unchecked.
                if (vm == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Data");
                }
                else if (string.IsNullOrWhiteSpace(vm.MasjidName))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Name");
                }
                else if (string.IsNullOrWhiteSpace(vm.MasjidAddress))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Address");
                }
                else if (string.IsNullOrWhiteSpace(vm.MasjidEircode))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Eircode");
                }
                else if (string.IsNullOrWhiteSpace(vm.MasjidHandlingPerson))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Handling Person");
                }
                else if (string.IsNullOrWhiteSpace(vm.MasjidHandlingContactNo))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Handling Contact No.");
                }
                else if (string.IsNullOrWhiteSpace(vm.BankName))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Bank Name");
                }
                else if (string.IsNullOrWhiteSpace(vm.BankAddress))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Bank Address");
                }
                else if (string.IsNullOrWhiteSpace(vm.AccountTitle))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Account Title");
                }
                else if (string.IsNullOrWhiteSpace(vm.IBAN))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid IBAN");
                }
                else if (string.IsNullOrWhiteSpace(vm.BIC))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid BIC");
                }
                else if (string.IsNullOrWhiteSpace(vm.RegisteredCharityNo))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Registered Charity No.");
                }
                else if (string.IsNullOrWhiteSpace(vm.Quote))
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Quote");
                }
                else if (vm.IsDeleted != 0 && vm.IsDeleted != 1)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Is Deleted");
                }
                // The filter requires IsDeleted == 0, so a record that is already soft-deleted is
                // not found here and cannot be restored through this endpoint.
                var masjids = await unitofwork.MasjidMaster.Find(c => c.MasjidId == id && c.IsDeleted == 0);
                if (masjids == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Input Data");
                }

                Masjid entity = masjids.FirstOrDefault();
                if (entity == null)
                {
                    // A missing record gets a 400 response here, while the GET endpoint answers a
                    // missing record with 404.
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Masjid Input Data");
                }
                // The entity was found by this same id, so this assignment writes back the value
                // it already holds.
                entity.MasjidId = id;
                entity.MasjidName = vm.MasjidName;
                entity.MasjidAddress = vm.MasjidAddress;
                entity.MasjidEircode = vm.MasjidEircode;
                entity.MasjidHandlingPerson = vm.MasjidHandlingPerson;
                entity.MasjidHandlingContactNo = vm.MasjidHandlingContactNo;
                entity.BankName = vm.BankName;
                entity.BankAddress = vm.BankAddress;
                entity.AccountTitle = vm.AccountTitle;
                entity.IBAN = vm.IBAN;
                entity.BIC = vm.BIC;
                entity.RegisteredCharityNo = vm.RegisteredCharityNo;
                entity.GoogleMap = vm.GoogleMap;
                entity.Quote = vm.Quote;
                entity.IsDeleted = vm.IsDeleted;
                unitofwork.MasjidMaster.Update(entity);
                // Save is awaited before the reply, so a failure while saving goes to the catch
                // block and no success response is sent.
                await unitofwork.MasjidMaster.Save();
                // A successful update answers with 201 Created and a text message rather than the
                // updated record.
                return Request.CreateResponse(HttpStatusCode.Created, "Masjid Details has been Updated successfully.");
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Update Masjid Details has error. " + ex.Message);
            }
        }
    }
}
