using System.Linq;
using System.Threading.Tasks;
using System.Runtime.InteropServices;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// Interface required for module to expose methods correctly to COM so that we can use this from our VBA code
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("86CC8549-6263-4BCA-AC05-09EE9151EC2B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAccountAPI
    {
        /// <summary>
        /// Each operation has a void form, an async Task form and a Result property, so IDispatch
        /// callers can read the outcome without handling a Task.
        /// </summary>
        void CreatePayrollAccount(string emailAddress);

        Task<string> CreatePayrollAccountAsync(string emailAddress);

        string CreatePayrollAccountResult{ get; }

        void CreateRemoteAccount(string emailAddress);
        Task<string> CreateRemoteAccountAsync(string emailAddress);

        string CreateRemoteAccountResult{ get; }

        void ResetPassword(string emailAddress);
        Task<bool> ResetPasswordAsync(string emailAddress);

        bool ResetPasswordResult{ get; }
    }
}
