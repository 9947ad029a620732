/*
 * Holds the amend-employees view and payroll data access; the constructor is the class's only
 * member.
 */
using RemotePayrollEntryComponents.Dao;

namespace RemotePayrollEntryComponents.UI
{
    public class AmendEmployeesPresenter
    {
        private IAmendEmployeesView _view;
        private IPayrollDao _dao;

        public AmendEmployeesPresenter(IAmendEmployeesView view, IPayrollDao dao)
        {
            _view = view;
            _dao = dao;
        }
    }
}
