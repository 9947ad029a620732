/*
 * Prepares and drives the add/edit employee dialog for the selected payroll period. Building the
 * presenter calls InitView at once. InitView makes sure the period has a schema: it tries the
 * service first, unless in file-only mode, and otherwise reads the storage directory. It then
 * makes sure the "Employment" tab has an "Off Payroll Worker" checkbox and passes the employee
 * fields to the view. The navigation helpers wrap around the given list. Saving is handed to the
 * view's event, and failures are logged and shown as an error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.Log;
using RemoteEntryPayrollModule;

namespace RemotePayrollEntryComponents.UI
{
    public class AddEditEmployeePresenter
    {
        private IAddEditEmployeeView _view;
        private IPayrollDao _dao;

        public List<Employee> SelectedPayrollPeriodEmployees
        {
            get
            {
                // Returns the period's own list rather than a copy, so RemoveEmployeeFromPeriod is
                // seen through this property.
                return _dao.SelectedPayrollPeriod.Employees;
            }
        }

        public AddEditEmployeePresenter(IAddEditEmployeeView view, IPayrollDao dao)
        {
            this._view = view;
            this._dao = dao;

            // The view must already be able to show the wait indicator and take fields, because
            // this runs during construction.
            this.InitView();
        }

        /// <summary>
        /// loads the schema from the service, or from file, if not already loaded
        /// </summary>
        public void InitView(int selectedTabPageIndex = 0)
        {
            try
            {
                _view.ShowPleaseWait();

                //load the schema if needed (generally wont need to since were probably coming from Edit dialog)
                if (_dao.SelectedPayrollPeriod.Schema == null)
                {
                    if(!_dao.FileOnlyMode)
                    {
                        var waiter = _dao.LoadPayrollPeriodSettings(_dao.SelectedPayrollPeriod);
                        try
                        {
                            // If the wait times out after 5 seconds, Schema stays null. If the
                            // task faulted, Wait throws an AggregateException, which is logged.
                            // Either way, control falls through to the directory load below.
                            if (waiter.Wait(5000))
                            {
                                _dao.SelectedPayrollPeriod.Schema = waiter.Result;
                            }
                        }
                        catch (AggregateException ex)
                        {
                            Logger.LogException(ex);
                        }
                    }

                    //try file mode if service mode failed
                    if (_dao.SelectedPayrollPeriod.Schema == null)
                    {
                        // Also reached in file-only mode and whenever the service gave no schema.
                        var controller = new RemoteEntryPayrollController();
                        _dao.SelectedPayrollPeriod.Schema = controller.LoadSchemaFromDirectory(_dao.FileStorageDir);
                    }
                }


                // SingleOrDefault returns null when no tab has this caption, which skips the
                // insertion. It throws if two tabs match, and the outer catch handles that.
                var closeTab = _dao.SelectedPayrollPeriod.Schema.EmployeeFields
                    .Where(x => x.Caption == "Employment")
                    .SingleOrDefault();
                // The schema stays on the period, so checking DataObjectName stops repeated
                // InitView calls from adding a second checkbox.
                if (closeTab != null && !closeTab.Controls.Any(c => c.DataObjectName == "EmploymentDetails.OffPayrollWorker"))
                {
                    var offPayrollWorker = new RemoteEntryWebModels.TabControl()
                    {
                        Caption = "Off Payroll Worker",
                        ColumnIndex = 1,
                        ControlType = RemoteEntryWebModels.TabControlType.CheckBox,
                        DataObjectName = "EmploymentDetails.OffPayrollWorker",
                        ExistingEmpsOnly = false,
                        MaxLength = 0,
                        MinLength = 0,
                        NewEmpsOnly = false,
                        RequiredField = false,
                        RowIndex = 10
                    };
                    closeTab.Controls.Add(offPayrollWorker);
                }

                _view.InitView(_dao.SelectedPayrollPeriod.Schema.EmployeeFields, selectedTabPageIndex);

                _view.HidePleaseWait();
            }
            catch(Exception ex)
            {
                Logger.LogException(ex);

                _view.ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
            }
        }

        internal void SaveEmployee(Employee employee)
        {
            try
            {
                // Nothing is stored here. The view's event handlers do the saving, and any
                // exception they throw is logged and shown.
                _view.RaiseEmployeeSaved(employee);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);

                _view.ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
            }
        }

        /// <summary>
        /// Wraps to the start. With 3 employees, index 2 gives index 0 and index 1 gives index 2.
        /// An employee not in the list gives IndexOf -1, which becomes index 0. An empty list
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        internal Employee MoveForwardEmployee(Employee employee, List<Employee> allEmployees)
        {
            int index = 0;
            if(!IsLastEmployee(employee, allEmployees))
            {
                index = allEmployees.IndexOf(employee) + 1;
            }
            else
            {
                index = 0; //start at first employee
            }

            return allEmployees[index];
        }

        /// <summary>
        /// Wraps to the end. Index 0 gives Count-1, and an employee not in the list (-1) also gives
        /// the last one.
        /// </summary>
        internal Employee MoveBackEmployee(Employee employee, List<Employee> allEmployees)
        {
            var index = 0;
            if (allEmployees.IndexOf(employee) > 0)
            {
                 index = allEmployees.IndexOf(employee) - 1;
            }
            else
            {
                index = allEmployees.Count - 1;
            }
            return allEmployees[index];
        }

        internal bool IsLastEmployee(Employee employee, List<Employee> allEmployees)
        {
            // An absent employee (-1) counts as last only when the list is empty.
            return allEmployees.IndexOf(employee) == allEmployees.Count - 1;
        }

        internal bool IsFirstEmployee(Employee employee, List<Employee> allEmployees)
        {
            return allEmployees.IndexOf(employee) == 0;
        }

        internal void RemoveEmployeeFromPeriod(Employee employee)
        {
            // Removes the first matching entry from the live period list and does nothing if the
            // employee is absent.
            _dao.SelectedPayrollPeriod.Employees.Remove(employee);
        }
    }
}
