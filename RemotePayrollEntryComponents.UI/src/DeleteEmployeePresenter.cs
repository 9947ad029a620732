using RemotePayrollEntryComponents.Dao;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Holds the view and data access for the delete employee screen.
    /// </summary>
    public class DeleteEmployeePresenter
    {
        private IEmployeeLeaversView _view;
        private IPayrollDao _dao;

        public DeleteEmployeePresenter(IEmployeeLeaversView view, IPayrollDao dao)
        {
            _view = view;
            _dao = dao;
        }
    }
}
