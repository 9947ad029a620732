/*
 * Contract for an add or edit employee view. InitView builds tab cards and selects one by index,
 * Validate checks input, RaiseEmployeeSaved fires EmployeeSaved, and a waiting indicator can be
 * shown or hidden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{

    public interface IAddEditEmployeeView
    {
        Employee Employee { get; }

        void ShowErrorMessage(string message, string caption);

        void InitView(List<EmployeeTabCard> tabCards, int selectedTabPageIndex);

        event EventHandler<EmployeeEditEventArgs> EmployeeSaved;

        void ShowPleaseWait();

        void RaiseEmployeeSaved(Employee employee);

        bool Validate();

        void HidePleaseWait();

        void DisposeControl();

    }
}
