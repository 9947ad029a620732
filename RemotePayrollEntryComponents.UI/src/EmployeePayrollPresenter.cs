/*
 * Presenter between a payroll view and the payroll DAO; saving a template writes the configuration
 * for the DAO's selected payroll period, then reloads that period's available configurations.
 */
using RemotePayrollEntryComponents.Dao;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{
    public class EmployeePayrollPresenter
    {
        IEmployeePayrollView _view;
        IPayrollDao _dao;

        public EmployeePayrollPresenter(IEmployeePayrollView view, IPayrollDao dao)
        {
            _view = view;
            _dao = dao;
        }

        /// <summary>
        /// Both calls read SelectedPayrollPeriod from the DAO, so a period must already be selected
        /// before this is called.
        /// </summary>
        internal void SaveTemplate(TimesheetConfiguration timsheetConfig)
        {
            _dao.SaveTimesheetConfigToFile(_dao.SelectedPayrollPeriod, timsheetConfig);
            // Immediately reload the availble configurations
            _dao.LoadAvailableTimesheetConfigurationsForSelectedPeriod(_dao.SelectedPayrollPeriod);
        }
    }
}
