/*
 * Entity holding one Ramadan period as separate nullable start and end day and month numbers, with
 * no year.
 */
using System.ComponentModel.DataAnnotations;

namespace ALLETIXEntityFramwork
{
    public partial class RamadanMonth
    {
        [Key]
        public int RamadanId { get; set; }
        public int? RamadanStartDay { get; set; }
        public int? RamadanStartMonth { get; set; }
        public int? RamadanEndDay { get; set; }
        public int? RamadanEndMonth { get; set; }
    }
}
