/*
 * Output shape for a weekday row, with non-null number fields where the WeekDay entity allows
 * nulls.
 */
namespace ALLETIXEntityFramwork.Models.Response
{
    public class WeekDayVM
    {
        public int DayId { get; set; }
        public string DayName { get; set; }
        public int DayNo { get; set; }
        public int PriorityNo { get; set; }
        public int LanguageId { get; set; }
    }
}
