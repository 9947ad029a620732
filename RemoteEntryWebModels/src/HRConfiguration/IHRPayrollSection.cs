/*
 * Declares an empty class with only a parameterless constructor and no members.
 */
namespace RemoteEntryWebModels.HRConfiguration
{
    public class IHRPayrollSection
    {
        public IHRPayrollSection()
        {
        }
    }
}
