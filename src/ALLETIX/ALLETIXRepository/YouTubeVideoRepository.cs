/*
 * Reads video rows: one list for a video type, ordered by VideoNumber, and one lookup by key.
 */
using ALLETIXEntityFramwork;
using ALLETIXEntityFramwork.Models.Response;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ALLETIXRepository
{
    public class YouTubeVideoRepository : GenericRepository<YouTubeVideo>
    {
        public YouTubeVideoRepository(ALLETIXEntities context) : base(context)
        {
        }

        /// <summary>
        /// The id argument is compared with VideoType, not VideoId; rows with IsDeleted other than
        /// 0 are left out, and the projection is part of the same database query.
        /// </summary>
        public Task<List<YouTubeVideoVM>> GetYouTubeVideoVMList(int id)
        {
            return Task.FromResult(context.YouTubeVideo
                .Where(c => c.VideoType == id && c.IsDeleted == 0)
                .OrderBy(c => c.VideoNumber)
                .Select(b => new YouTubeVideoVM
                {
                    VideoId = b.VideoId,
                    VideoTitle = b.VideoTitle,
                    VideoDescription = b.VideoDescription,
                    VideoLink = b.VideoLink,
                    VideoNumber = (int)b.VideoNumber,
                    VideoThumbnail = b.VideoThumbnail,
                    VideoType = (int)b.VideoType,
                    VideoDate = b.VideoDate,
                    IsActive = (int)b.IsActive,
                }).ToList());
        }

        public YouTubeVideo GetYouTubeVideoById(int id)
        {
            // Checks tracked entities before querying, and returns null rather than throwing when
            // no row matches.
            return context.YouTubeVideo.Find(id);
        }
    }
}
