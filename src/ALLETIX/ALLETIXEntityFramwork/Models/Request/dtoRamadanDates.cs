/*
 * Input shape for the Ramadan period, given as separate day and month numbers for its first and
 * last days.
 */
namespace ALLETIXEntityFramwork.Models.Request
{
    public class dtoRamadanDates
    {
        public int RamadanId { get; set; }
        public int RamadanStartDay { get; set; }
        public int RamadanStartMonth { get; set; }
        public int RamadanEndDay { get; set; }
        public int RamadanEndMonth { get; set; }
    }
}
