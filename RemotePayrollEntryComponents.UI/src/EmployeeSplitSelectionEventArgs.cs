/*
 * Event data carrying the EmployeeSplit picked in an account-group control, set once in the
 * constructor.
 */
using System.Windows.Forms;

using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{
    public class EmployeeSplitSelectionEventArgs
    {
        public EmployeeSplit EmployeeSplit { get; private set; }

        public EmployeeSplitSelectionEventArgs(EmployeeSplit employeeSplit)
        {
            this.EmployeeSplit = employeeSplit;
        }
    }
}
