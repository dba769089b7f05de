/*
 * Mapped weekday row with nullable number fields.
 */
using System.ComponentModel.DataAnnotations;

namespace ALLETIXEntityFramwork
{
    public partial class WeekDay
    {
        /// <summary>
        /// Needed because DayId matches neither Id nor WeekDayId, the names EF Core takes as a key
        /// by convention.
        /// </summary>
        [Key]
        public int DayId { get; set; }
        public string DayName { get; set; }
        public int? DayNo { get; set; }
        public int? PriorityNo { get; set; }
        public int? LanguageId { get; set; }
        public int IsDeleted { get; set; }
    }
}
