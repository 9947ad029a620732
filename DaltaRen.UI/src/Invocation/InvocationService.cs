using System.Windows.Forms;
using DaltaRen.UI.Forms;

namespace DaltaRen.UI.Invocation
{
    public class InvocationService
    {
        public enum InvokableForms
        {
            // These constants represent the invokable forms
            // in the dashboard system (application).
            Dashboard = 0x1, TaskProcessor = 0x2, Standard = Dashboard
        }

        #region properties

        /// <summary>
        /// Static, so only one set of properties is held at a time; each invoke replaces the last.
        /// </summary>
        private static InvocationProperties invocationProperties { get; set; }
        public static InvocationProperties InvokedProperties
        {
            get { return invocationProperties; }
        }

        #endregion

        #region constructor

        private InvocationService()
        {
        }
        #endregion
        public static void InvokeDashboardForm(InvokableForms invokeform, InvocationProperties properties)
        {
            // The invocationProperties are the binding interface between
            // the EE applicatin and the dashboard appplication through which,
            // all authentication, account identity, and data source objects are
            // passed.  These objects may only be on the dashbaord for the life
            // of the run time.
            invocationProperties = properties;

            switch (invokeform)
            {
                case InvokableForms.Dashboard:
                    {
                        // The dashboard is set up before it is shown, so it reads the properties
                        // stored just above.
                        BureauDashboardForm.Instance.SetupDashboard();
                        BureauDashboardForm.Instance.Show();
                        break;
                    }
                // TaskProcessor stores the properties but opens no form.
                case InvokableForms.TaskProcessor:
                    break;
            }
            return;
        }

        /// <summary>
        /// Opens the dashboard straight at a given period, pay frequency, tax year and company.
        /// </summary>
        public static void InvokeDashboardForm(InvocationProperties properties, int periodNo, string payFrequency, int taxYear, int CompanyNo)
        {
            invocationProperties = properties;
            BureauDashboardForm.Instance.SetupDashboard(periodNo, payFrequency, taxYear, CompanyNo);
            BureauDashboardForm.Instance.Show();
            return;
        }
        public static void InvokeDashboardDestroy(InvokableForms invokeform)
        {
            switch (invokeform)
            {
                case InvokableForms.Dashboard:
                    {
                        BureauDashboardForm.Instance.CloseDashboard();
                        // Lets pending window messages from the close run before the instance is
                        // cleared.
                        Application.DoEvents();
                        BureauDashboardForm.Instance = null;
                    }
                    break;

            }
        }
    }
}
