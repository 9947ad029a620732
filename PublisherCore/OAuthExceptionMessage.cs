/*
 * Holds one settable string carrying an exception message text.
 */
namespace Brarozo.Payroll.Components.PublisherCore {
     public class OAuthExceptionMessage {
        public string ExceptionMessage { get; set; }
    }
}
