/*
 * Stores the employee-leavers view and payroll data access; the constructor is the class's only
 * member.
 */
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.Log;

namespace RemotePayrollEntryComponents.UI
{
    public class EmployeeLeaversPresenter
    {
        private IEmployeeLeaversView _view;
        private IPayrollDao _dao;

        public EmployeeLeaversPresenter(IEmployeeLeaversView view, IPayrollDao dao)
        {
            _view = view;
            _dao = dao;
        }
    }
}
