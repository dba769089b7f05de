/*
 * Input shape for a month: name, number, priority order and language id.
 */
namespace ALLETIXEntityFramwork.Models.Request
{
    public class dtoMonth
    {
        public string Name { get; set; }
        public int No { get; set; }
        public int PriorityNo { get; set; }
        public int LanguageId { get; set; }
    }
}
