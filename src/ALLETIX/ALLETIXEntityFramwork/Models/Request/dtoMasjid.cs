/*
 * Body of a masjid update: the same fields as the Masjid class, filled from the JSON request by
 * name.
 */
namespace ALLETIXEntityFramwork.Models.Request
{
    public class dtoMasjid
    {
        public int MasjidId { get; set; }
        public string MasjidName { get; set; }
        public string MasjidAddress { get; set; }
        public string MasjidEircode { get; set; }
        public string MasjidHandlingPerson { get; set; }
        public string MasjidHandlingContactNo { get; set; }
        public string BankName { get; set; }
        public string BankAddress { get; set; }
        public string AccountTitle { get; set; }
        public string IBAN { get; set; }
        public string BIC { get; set; }
        public string RegisteredCharityNo { get; set; }
        public string Quote { get; set; }
        public string GoogleMap { get; set; }
        /// <summary>
        /// A plain int, so a body without IsDeleted arrives as 0.
        /// </summary>
        public int IsDeleted { get; set; }
    }
}
