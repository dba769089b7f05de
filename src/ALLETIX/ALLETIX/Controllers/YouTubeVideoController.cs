/*
 * Exposes video records over HTTP through the unit of work's YouTubeVideoMaster repository. Reads
 * use repository methods that return either a view-model list for a given id or a single entity,
 * which GetYouTubeVideoById copies field by field into a dtoYouTubeVideo. Insert, update and
 * delete all validate the same four text fields of a dtoYouTubeVideo. Update and delete then look
 * up a non-deleted row by VideoId and edit it, and delete only changes the IsDeleted flag, so no
 * row is removed. Every write stages the entity on the shared context and then calls Save, and
 * every action turns an exception into a 404 with its message.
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
    #region Class YouTubeVideoController

    /// <summary>
    /// Permits cross-origin calls from any origin, with any header and any HTTP method, for every
    /// action in this controller.
    /// </summary>
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    public class YouTubeVideoController : ApiController
    {
        #region Private Declared Variable

        /// <summary>
        /// Gives every action its repository access, built in the constructor around db.
        /// </summary>
        UnitOfWork unitofwork;
        /// <summary>
        /// One context per controller instance, passed to the UnitOfWork in the constructor so that
        /// its repositories and Save share change tracking.
        /// </summary>
        ALLETIXEntities db = new ALLETIXEntities();
        #endregion

        #region Constructor 
        public YouTubeVideoController()
        {
            unitofwork = new UnitOfWork(db);
        }
        #endregion

        #region Action Result Method

        #region HttpGet Methods

        /// <summary>
        /// Get YouTubeVideo Index List Method
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("api/YouTubeVideo/GetYouTubeVideoIndexVMList/{id}")]
        public async Task<HttpResponseMessage> GetYouTubeVideoIndexVMList(int id)
        {
            // This initial empty list is replaced by the repository result before it is read.
            List<YouTubeVideoVM> lstYouTubeVideos = new List<YouTubeVideoVM>();

            try
            {
                // What id selects is decided inside GetYouTubeVideoVMList; the controller passes
                // it through without a range check, so zero or negative ids reach the repository.
                lstYouTubeVideos = await unitofwork.YouTubeVideoMaster.GetYouTubeVideoVMList(id);
                // Only a null result becomes a 404; an empty list passes this check and is
                // returned as 200 with an empty JSON array.
                if (lstYouTubeVideos == null)
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No YouTube Video Index Record Found");

                return Request.CreateResponse(HttpStatusCode.OK, lstYouTubeVideos);
            }
            catch (Exception ex)
            {
                // Any exception, from the repository or elsewhere, is returned as 404 with its
                // message appended.
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get YouTube Video Index has error Occurred. " + ex.Message);
            }
        }

        /// <summary>
        /// Get YouTubeVideo By id Method
        /// </summary>
        /// <param id="id"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("api/YouTubeVideo/GetYouTubeVideoById/{id}")]
        public HttpResponseMessage GetYouTubeVideoById(int id)
        {
            try
            {
                #region Backend Validation
                // Ids below 1 are rejected with 400 before the repository is called, unlike the
                // list action above.
                if (id <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid YouTube Video Input Data");
                #endregion

                // Declare Variable
                var dtoYouTubeVideos = new dtoYouTubeVideo();

                // Check Condition // 
                YouTubeVideo objYouTubeVideo = unitofwork.YouTubeVideoMaster.GetYouTubeVideoById(id);
                // A null entity from the repository becomes 404; the repository call here is
                // synchronous and this action is not async.
                if (objYouTubeVideo == null)
                    return Request.CreateErrorResponse(HttpStatusCode.NotFound, "No YouTube Video Record Found");

                // revert information to View Model //
                dtoYouTubeVideos.VideoId = objYouTubeVideo.VideoId;
                dtoYouTubeVideos.VideoTitle = objYouTubeVideo.VideoTitle;
                dtoYouTubeVideos.VideoDescription = objYouTubeVideo.VideoDescription;
                dtoYouTubeVideos.VideoLink = objYouTubeVideo.VideoLink;
                // These casts convert the entity values to the DTO's int fields; an exception
                // thrown while copying ends in the catch below as 404.
                dtoYouTubeVideos.VideoNumber = (int)objYouTubeVideo.VideoNumber;
                dtoYouTubeVideos.VideoThumbnail = objYouTubeVideo.VideoThumbnail;
                dtoYouTubeVideos.VideoType = (int)objYouTubeVideo.VideoType;
                // VideoDate is copied as stored; insert and every update set it to the server's
                // current time.
                dtoYouTubeVideos.VideoDate = objYouTubeVideo.VideoDate;
                dtoYouTubeVideos.LanguageId = (int)objYouTubeVideo.LanguageId;
                dtoYouTubeVideos.IsActive = (int)objYouTubeVideo.IsActive;
                dtoYouTubeVideos.IsDeleted = (int)objYouTubeVideo.IsDeleted;

                // return success information in response //
                return Request.CreateResponse(HttpStatusCode.OK, dtoYouTubeVideos);
            }
            catch (Exception ex)
            {
                // Errors return 404 with the exception message appended.
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Get Prayer TimeTable has error Occurred. " + ex.Message);
            }
        }
        #endregion

        #region HttpPost Methods

        /// <summary>
        /// POST: Add/Post to YouTubeVideo Register
        /// </summary>
        /// <Viewmodel ViewMode="vm"></Viewmodel>
        /// <returns></returns>
        [HttpPost]
        [Route("api/YouTubeVideo/PostYouTubeVideo")]
        public async Task<HttpResponseMessage> PostAddYouTubeVideo(dtoYouTubeVideo vm)
        {
            try
            {
                #region Backend Validation
                // Checks run in order and the first failure returns 400: null body, then blank
                // description, link, title and thumbnail; VideoNumber and VideoType are taken as
                // sent without checks.
                if (vm == null)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid YouTube Video Data");

                if (string.IsNullOrWhiteSpace(vm.VideoDescription))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Video Description");

                if (string.IsNullOrWhiteSpace(vm.VideoLink))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Video Link");

                if (string.IsNullOrWhiteSpace(vm.VideoTitle))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Video Title");

                if (string.IsNullOrWhiteSpace(vm.VideoThumbnail))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Video Thumbnail");

                // Bind YouTube Video Entity//
                YouTubeVideo objYouTubeVideo = new YouTubeVideo();

                objYouTubeVideo.VideoTitle = vm.VideoTitle;
                // The date comes from the server's local clock at insert time; any date in the
                // request is ignored.
                objYouTubeVideo.VideoDate = DateTime.Now;
                objYouTubeVideo.VideoType = vm.VideoType;
                objYouTubeVideo.VideoDescription = vm.VideoDescription;
                objYouTubeVideo.VideoLink = vm.VideoLink;
                objYouTubeVideo.VideoNumber = vm.VideoNumber;
                // Language, deleted and active flags are fixed on insert, to language 1, not
                // deleted and active, whatever the request carries.
                objYouTubeVideo.LanguageId = 1;
                objYouTubeVideo.IsDeleted = 0;
                objYouTubeVideo.IsActive = 1;
                objYouTubeVideo.VideoThumbnail = vm.VideoThumbnail;
                // Call Method For Insertion //
                unitofwork.YouTubeVideoMaster.Add(objYouTubeVideo);
                // Add only stages the new entity; this Save writes it, and a failure here is
                // caught and returned as 404.
                await unitofwork.YouTubeVideoMaster.Save();

                // return success information in response //
                return Request.CreateResponse(HttpStatusCode.Created, "YouTube Video has been Inserted successfully.");
                #endregion
            }
            catch (Exception ex)
            {
                #region return Error Mesage
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Add YouTube Video has error. " + ex.Message);
                #endregion
            }
        }

        /// <summary>
        /// PUT: Update/Put to YouTubeVideo
        /// </summary>
        /// <Viewmodel YouTubeVideo ="YouTubeVideo"></Viewmodel>
        /// <returns></returns>
        [HttpPut]
        [Route("api/YouTubeVideo/PutYouTubeVideo")]
        public async Task<HttpResponseMessage> PutYouTubeVideo(int id, dtoYouTubeVideo vm)
        {
            // id binds from the query string because the route has no {id} segment, for example
            // PutYouTubeVideo?id=5, and the video data comes from the body.
            try
            {
                #region Backend Validation
                // Validation matches the insert action, with id below 1 rejected first.
                if (id <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid YouTube Video Input Data");

                if (vm == null)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid YouTube Video Data");

                if (string.IsNullOrWhiteSpace(vm.VideoDescription))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Video Description");

                if (string.IsNullOrWhiteSpace(vm.VideoLink))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Video Link");

                if (string.IsNullOrWhiteSpace(vm.VideoTitle))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Video Title");

                if (string.IsNullOrWhiteSpace(vm.VideoThumbnail))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Video Thumbnail");



                // Only rows still marked IsDeleted 0 are found, so a soft-deleted video cannot be
                // updated again and the caller gets 400.
                var objYouTubeVideos = await unitofwork.YouTubeVideoMaster.Find(c => c.VideoId == id && c.IsDeleted == 0);
                if (objYouTubeVideos == null)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid YouTube Video Input Data");

                // The first matching row is edited in place; a null or empty result both give 400.
                YouTubeVideo objYouTubeVideo = objYouTubeVideos.FirstOrDefault();
                if (objYouTubeVideo == null)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid YouTube Video Input Data");

                // Bind YouTube Video Entity//
                objYouTubeVideo.VideoTitle = vm.VideoTitle;
                // Each update resets VideoDate to the current server time, so the stored date
                // reflects the last edit, not the insert.
                objYouTubeVideo.VideoDate = DateTime.Now;
                objYouTubeVideo.VideoType = vm.VideoType;
                objYouTubeVideo.VideoDescription = vm.VideoDescription;
                objYouTubeVideo.VideoLink = vm.VideoLink;
                objYouTubeVideo.VideoNumber = vm.VideoNumber;
                // LanguageId is set back to 1 on every update, as on insert.
                objYouTubeVideo.LanguageId = 1;
                // Unlike the insert, IsDeleted and IsActive come from the request, so this update
                // can also deactivate or soft-delete a video; sending IsDeleted 1 hides the row
                // from later updates and deletes.
                objYouTubeVideo.IsDeleted = vm.IsDeleted;
                objYouTubeVideo.IsActive = vm.IsActive;
                objYouTubeVideo.VideoThumbnail = vm.VideoThumbnail;
                // Call Method For Update //
                unitofwork.YouTubeVideoMaster.Update(objYouTubeVideo);
                // Update marks the entity as changed and Save writes it; success replies 201
                // Created.
                await unitofwork.YouTubeVideoMaster.Save();

                // return success information in response //
                return Request.CreateResponse(HttpStatusCode.Created, "YouTube Video has been Updated successfully.");
                #endregion
            }
            catch (Exception ex)
            {
                // Failures, including failed saves, return 404 with the exception text.
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Update YouTube Video has error. " + ex.Message);
            }
        }

        /// <summary>
        /// PUT: Delete/Put to YouTubeVideo
        /// </summary>
        /// <Viewmodel YouTubeVideo ="YouTubeVideo"></Viewmodel>
        /// <returns></returns>
        [HttpPut]
        [Route("api/YouTubeVideo/DeleteYouTubeVideo")]
        public async Task<HttpResponseMessage> DeleteYouTubeVideo(int id, dtoYouTubeVideo vm)
        {
            // Delete is a PUT that flags the row instead of removing it; id comes from the query
            // string, and the body must pass the same text checks as an update even though only
            // its IsDeleted is read.
            try
            {
                #region Backend Validation
                if (id <= 0)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid YouTubeVideo Input Data");

                if (vm == null)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid YouTube Video Data");

                if (string.IsNullOrWhiteSpace(vm.VideoDescription))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Video Description");

                if (string.IsNullOrWhiteSpace(vm.VideoLink))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Video Link");

                if (string.IsNullOrWhiteSpace(vm.VideoTitle))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Video Title");

                if (string.IsNullOrWhiteSpace(vm.VideoThumbnail))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid Video Thumbnail");



                // Same lookup as the update: only a non-deleted row with this VideoId qualifies,
                // otherwise 400.
                var objYouTubeVideos = await unitofwork.YouTubeVideoMaster.Find(c => c.VideoId == id && c.IsDeleted == 0);
                if (objYouTubeVideos == null)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid YouTube Video Input Data");

                YouTubeVideo objYouTubeVideo = objYouTubeVideos.FirstOrDefault();
                if (objYouTubeVideo == null)
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Invalid YouTube Video Input Data");

                // Bind YouTube Video Entity//
                objYouTubeVideo.IsDeleted = vm.IsDeleted;
                // Call Method For Update //
                unitofwork.YouTubeVideoMaster.Update(objYouTubeVideo);
                // Saves the IsDeleted value copied from the request, so the row counts as deleted
                // only when the body sends a value other than 0; sending 0 saves it unchanged and
                // still reports success.
                await unitofwork.YouTubeVideoMaster.Save();

                // return success information in response //
                return Request.CreateResponse(HttpStatusCode.Created, "YouTube Video has been deleted successfully.");
                #endregion
            }
            catch (Exception ex)
            {
                // Failures return 404 with the exception message appended.
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, "Delete YouTube Video has error. " + ex.Message);
            }
        }
        #endregion

        #endregion

    }
    #endregion

}
