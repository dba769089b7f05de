/*
 * Mapped user row; IsActive is a bool, while IsDeleted is an integer flag.
 */
namespace ALLETIXEntityFramwork
{
    public partial class User
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public bool IsActive { get; set; }
        public int IsDeleted { get; set; }
    }
}
