/*
 * Mapped month row; MonthId is its key by naming convention, and IsDeleted is an integer flag.
 */
namespace ALLETIXEntityFramwork
{
    public partial class Month
    {
        public int MonthId { get; set; }
        public string MonthName { get; set; }
        public int? MonthNo { get; set; }
        public int? PriorityNo { get; set; }
        public int LanguageId { get; set; }
        public int IsDeleted { get; set; }
    }
}
