/*
 * Stores one user's preferences: job title, default pay frequency, period and tax year, whether
 * reassignment is allowed, an organisational hierarchy string and landing-page choices. All ten
 * settings, plus an optional leading ID, go into parallel column-name and value arrays whose order
 * must match.
 */
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    public class UserSettings : BaseModel
    {
        /// <summary>
        /// UserID ties the settings to a user, while the row's own key is the inherited ID.
        /// </summary>
        public int UserID { get; set; }
        public string JobTitle { get; set; }
        public string PayFrequency { get; set; }
        public int PayPeriod { get; set; }
        public int TaxYear { get; set; }
        public bool AllowReAssignment { get; set; }
        public string OrganisationalHierarchy { get; set; }
        public int LandingPageIndex { get; set; }
        public int LandingTaskType { get; set; }
        public int LandingTaskUserID { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            // Adding a setting means adding its name here and its value at the same position in
            // ToValueArray, in both branches.
            if (IncludeID)
                return new string[] { "ID", "UserID", "JobTitle", "PayFrequency", "PayPeriod", "TaxYear", "AllowReAssignment", "OrganisationalHierarchy", "LandingPageIndex", "LandingTaskType", "LandingTaskUserID" };
            else
                return new string[] { "UserID", "JobTitle", "PayFrequency", "PayPeriod", "TaxYear", "AllowReAssignment", "OrganisationalHierarchy", "LandingPageIndex", "LandingTaskType", "LandingTaskUserID" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, UserID, JobTitle, PayFrequency, PayPeriod, TaxYear, AllowReAssignment, OrganisationalHierarchy, LandingPageIndex, LandingTaskType, LandingTaskUserID };
            else
                return new object[] { UserID, JobTitle, PayFrequency, PayPeriod, TaxYear, AllowReAssignment, OrganisationalHierarchy, LandingPageIndex, LandingTaskType, LandingTaskUserID };
        }
    }
}
