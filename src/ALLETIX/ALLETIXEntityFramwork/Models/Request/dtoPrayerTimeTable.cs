/*
 * Input shape for one named prayer time; IsActive and IsDeleted are integer flags, and
 * PrayerPriorityNo is the field the repository sorts by.
 */
namespace ALLETIXEntityFramwork.Models.Request
{
    public class dtoPrayerTimeTable
    {
        public int PrayerTimeId { get; set; }
        public string PrayerName { get; set; }
        public string PrayerTime { get; set; }
        public int PrayerPriorityNo { get; set; }
        public int PrayerTypeId { get; set; }
        public int IsActive { get; set; }
        public int IsDeleted { get; set; }
    }
}
