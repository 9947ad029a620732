/*
 * Presenter that holds the delete-history view and the payroll DAO; InitView does nothing, and
 * PayrollMode only reports the DAO's FileOnlyMode flag.
 */
using RemotePayrollEntryComponents.Dao;

namespace RemotePayrollEntryComponents.UI
{
    public class DeleteHistoryPresenter
    {
        private IDeleteHistoryView _view;
        private IPayrollDao _dao;

        public DeleteHistoryPresenter(IDeleteHistoryView view, IPayrollDao dao)
        {
            this._view = view;
            this._dao = dao;
        }

        #region Initialization Methods

        public void InitView()
        {
        }

        #endregion



        internal bool PayrollMode()
        {
            return this._dao.FileOnlyMode;
        }
    }
}
