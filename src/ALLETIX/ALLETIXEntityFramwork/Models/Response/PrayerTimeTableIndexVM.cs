/*
 * Response row for a PrayerTimeTable entry, with non-nullable ints and without IsDeleted or
 * InsertDateTime.
 */
namespace ALLETIXEntityFramwork.Models.Response
{
    public class PrayerTimeTableIndexVM
    {
        public int PrayerTimeId { get; set; }
        public string PrayerName { get; set; }
        public string PrayerTime { get; set; }
        public int PrayerPriorityNo { get; set; }
        public int PrayerTypeId { get; set; }
        public int IsActive { get; set; }
    }
}
