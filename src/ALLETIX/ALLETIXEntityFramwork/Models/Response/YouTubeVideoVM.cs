/*
 * Output shape for a video row, filled by YouTubeVideoRepository.GetYouTubeVideoVMList; its number
 * fields are plain ints cast from the entity, while VideoDate stays nullable.
 */
using System;

namespace ALLETIXEntityFramwork.Models.Response
{
    public class YouTubeVideoVM
    {
        public int VideoId { get; set; }
        public string VideoTitle { get; set; }
        public string VideoDescription { get; set; }
        public string VideoLink { get; set; }
        public int VideoNumber { get; set; }
        public string VideoThumbnail { get; set; }
        public int VideoType { get; set; }
        public DateTime? VideoDate { get; set; }
        public int IsActive { get; set; }
    }
}
