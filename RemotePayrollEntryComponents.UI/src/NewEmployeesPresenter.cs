/*
 * Stores the new-employees view and payroll data access; the constructor is the class's only
 * member.
 */
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.Log;

namespace RemotePayrollEntryComponents.UI
{
    public class NewEmployeesPresenter
    {
        private INewEmployeesView _view;
        private IPayrollDao _dao;

        public NewEmployeesPresenter(INewEmployeesView view, IPayrollDao dao)
        {
            _view = view;
            _dao = dao;
        }
    }
}
