/*
 * Concrete, mutable implementations of several HostViewAdapter abstract views, each overriding the
 * abstract properties with plain auto-properties. The file also holds an IMessage that carries
 * published XML text, and a helper that asks wininet.dll whether the machine reports an internet
 * connection.
 */
using System;
using System.Runtime.InteropServices;
using LorvaTro.HostViewAdapter;

namespace LorvaTro
{
    class Employer : HostViewAdapter.Employer
    {
        public override string NESTEmployerReferenceNumber { get; set; }
    }

    class Frequency : HostViewAdapter.Frequency
    {
        public override string PaymentFrequency { get; set; }
    }

    /// <summary>
    /// Serializable is repeated on the derived classes because the attribute is not inherited from
    /// the abstract base. Without it here, instances of this type could not be binary-serialized.
    /// </summary>
    [Serializable]
    class PaymentSource : HostViewAdapter.PaymentSource
    {
        public override string PaymentSourceName { get; set; }
    }

    [Serializable]
    class Group : HostViewAdapter.Group
    {
        public override string NewOrSecondGroupName { get; set; }
        public override string GroupName { get; set; }
        public override DateTime GroupChangeEffectiveDate { get; set; }
    }

    [Serializable]
    class MemberEarningsForFamilyLeave : HostViewAdapter.MemberEarningsForFamilyLeave
    {
        public override double EmployeeEarningsFamilyLeave { get; set; }
    }

    [Serializable]
    class NewOrSecondGroupContributions : HostViewAdapter.NewOrSecondGroupContributions
    {
        public override double PensionableEarnings { get; set; }
        public override double EmployerContribution { get; set; }
        public override double MemberContribution { get; set; }
    }

    [Serializable]
    class SecondEnrolmentContributions : HostViewAdapter.SecondEnrolmentContributions
    {
        public override double PensionableEarnings { get; set; }
        public override double EmployerContribution { get; set; }
        public override double MemberContribution { get; set; }
    }

    class Success : HostViewAdapter.Success
    {
        public override int SuccessRecordCount { get; set; }
    }

    /// <summary>
    /// An audit file the add-in published, as the text it sent.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class XMLFile : IMessage
    {
        public string XDoc { get; set; }

        public XMLFile(string xDoc)
        {
            XDoc = xDoc;
        }
    }

    public class Internet
    {
        /// <summary>
        /// Native wininet call. The connection flags it writes to description are not used, and the
        /// second argument is reserved and passed as 0.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int description, int reservedValue);

        public static bool Connected()
        {
            int desc;
            // Returns only the API's boolean, so callers learn whether there is a connection but
            // not what kind.
            return InternetGetConnectedState(out desc, 0);
        }
    }
}
