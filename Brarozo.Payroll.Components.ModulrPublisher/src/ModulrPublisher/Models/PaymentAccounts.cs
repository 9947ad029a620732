/*
 * Submission for payment accounts that starts with no items.
 */
namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class PaymentAccounts : ModulrSubmission<PaymentAccount>
    {
        public PaymentAccounts() : base( null )
        {
        }
    }
}
