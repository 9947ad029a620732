/*
 * Keeps the employee-leavers view and the payroll data-access object passed to its constructor,
 * storing both as given without checking either for null.
 */
using RemotePayrollEntryComponents.Dao;

namespace RemotePayrollEntryComponents.UI
{
    public class EmployeeInstructionsPresenter
    {
        #region private data members
        private IEmployeeLeaversView _view;
        private IPayrollDao _dao;
        #endregion

        #region ctor
        public EmployeeInstructionsPresenter(IEmployeeLeaversView view, IPayrollDao dao)
        {
            _view = view;
            _dao = dao;
        }
        #endregion
    }
}
