/*
 * Data kinds for payroll view values: string, decimal, date or single list.
 */
namespace RemotePayrollEntryComponents.UI
{
    public enum PayrollViewDataType
    {
        StringType,
        DecimalType,
        DateType,
        SingleListType
    }
}
