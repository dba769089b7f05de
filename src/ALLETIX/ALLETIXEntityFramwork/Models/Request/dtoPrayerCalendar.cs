/*
 * Input shape for one calendar day's prayer times, keyed by PrayerId and placed by day and month
 * numbers; every time is held as a string, so no time format is checked here.
 */
namespace ALLETIXEntityFramwork.Models.Request
{
    public class dtoPrayerCalendar
    {
        public int PrayerId { get; set; }
        public int DayNo { get; set; }
        public int MonthNo { get; set; }
        public string FazarStartTime { get; set; }
        public string FazarJamatTime { get; set; }
        public string Sunrise { get; set; }
        public string DahwaeKubra { get; set; }
        public string ZuharStartTime { get; set; }
        public string ZuharJamatTime { get; set; }
        public string Jumma1 { get; set; }
        public string Jumma2 { get; set; }
        public string AsarStartTime { get; set; }
        public string AsarJamatTime { get; set; }
        public string MaghribStartTime { get; set; }
        public string MaghribJamatTime { get; set; }
        public string IshaStartTime { get; set; }
        public string IshaJamatTime { get; set; }
        /// <summary>
        /// An integer flag, matching the entity field for which the repositories keep only rows
        /// with 0.
        /// </summary>
        public int IsDeleted { get; set; }
    }
}
