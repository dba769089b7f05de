/*
 * Carries the user name and password submitted to log in.
 */
namespace ALLETIXEntityFramwork.Models.Request
{
    public class MyLoginVM
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
