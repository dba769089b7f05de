/*
 * Response row for one day and month with only the Jamat-time and Jumma fields of
 * PrayerCalendarIndexVM; every time is a string, passed through with no parsing.
 */
namespace ALLETIXEntityFramwork.Models.Response
{
    public class JamatTimeVM
    {
        public int PrayerId { get; set; }
        public int DayNo { get; set; }
        public int MonthNo { get; set; }
        public string FazarJamatTime { get; set; }
        public string ZuharJamatTime { get; set; }
        public string Jumma1 { get; set; }
        public string Jumma2 { get; set; }
        public string AsarJamatTime { get; set; }
        public string MaghribJamatTime { get; set; }
        public string IshaJamatTime { get; set; }
    }
}
