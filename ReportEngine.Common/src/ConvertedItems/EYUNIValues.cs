/*
 * Holds one NI category row for COM readers: a numeric Letter and its NILetter text, the NI-able
 * gross, earnings bands 1A to 1D, and the employer and employee NI amounts.
 */
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("CED0278E-D570-420A-87F1-8ECDF5CD22F9")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class EYUNIValues
    {
        public int Letter { get; set; }
        public string NILetter { get; set; }
        public double NIableGross { get; set; }
        public double NI1A { get; set; }
        public double NI1B { get; set; }
        public double NI1C { get; set; }
        public double NI1D { get; set; }
        public double EmployersNI { get; set; }
        public double EmployeesNI { get; set; }
    }
}
