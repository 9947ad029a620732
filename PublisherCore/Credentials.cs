/*
 * Plain settable strings for two separate credential pairs: one for a system account and one for a
 * user.
 */
namespace Brarozo.Payroll.Components.PublisherCore
{
    public class Credentials
    {
        public string UsernameSystemAccount { get; set; }
        public string PasswordSystemAccount { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
