/*
 * Kinds of payroll view column: element, variation or rate.
 */
namespace RemotePayrollEntryComponents.UI
{
    public enum PayrollViewColumnType
    {
        ElementType,
        VariationType,
        RateType
    }
    
}
