/*
 * Response row for one day and month holding only the start-time fields of PrayerCalendarIndexVM,
 * Sunrise and DahwaeKubra included, with no Jamat or Jumma fields; times stay strings.
 */
namespace ALLETIXEntityFramwork.Models.Response
{
    public class StartTimeVM
    {
        public int PrayerId { get; set; }
        public int DayNo { get; set; }
        public int MonthNo { get; set; }
        public string FazarStartTime { get; set; }
        public string Sunrise { get; set; }
        public string DahwaeKubra { get; set; }
        public string ZuharStartTime { get; set; }
        public string AsarStartTime { get; set; }
        public string MaghribStartTime { get; set; }
        public string IshaStartTime { get; set; }
    }
}
