/*
 * Turns Employee models into flat display rows. The base view model copies surname, forenames,
 * department, account group and code, and the derived one adds address lines, a postcode and a
 * composed display name.
 */
using RemoteEntryWebModels;
using System;


namespace RemotePayrollEntryComponents.UI
{
    public class EmployeeViewModel
    {

        public Employee Employee { get; set; }

        public string Surname { get; set; }
        public string Forename1 { get; set; }
        public string Forename2 { get; set; }
        public string Department { get; set; }
        public string AccountGroup { get; set; }
        public string AccountGroupDisplay { get; set; }
        public bool isLocked { get; set; }
        public string Code { get; set; }

        /// <summary>
        /// A null employee leaves every property at its default (null or false). isLocked and
        /// AccountGroupDisplay are never set by this constructor.
        /// </summary>
        public EmployeeViewModel(Employee employee)
        {
            if(employee == null)
            {
                return;
            }
            Employee = employee;
            Surname = employee.Surname;
            Forename1 = employee.Forename;
            // Null department and account group become empty strings; the other copied fields keep
            // nulls.
            Department = employee.Dept == null ? "" : employee.Dept;
            AccountGroup = employee.AccountGroup == null ? "" : employee.AccountGroup;
            Code = employee.Code;

            if (employee.BasicDetails != null) 
            {
                Forename2 = employee.BasicDetails.Forename2;
            }
        }


    }

    public class NewEmployeeViewModel : EmployeeViewModel
    {

        /// <summary>
        /// Surname, then first forename, then the initial of the second forename, each trimmed.
        /// Example: Surname " Ab ", Forename1 "Cd", Forename2 "Ef" gives "Ab Cd E".
        /// </summary>
        public string Name { get
            {
                string name = "";
                if (Surname != null)
                {
                    name += Surname.Trim();
                }
                if (Forename1 != null && Forename1.Length > 0)
                {
                    name += " " + Forename1.Trim();
                }
                if (Forename2 != null && Forename2.Length > 0)
                {
                    name += " " + Forename2.Substring(0, 1);
                }
                return name.Trim();
            }
        }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string PostCode { get; set; }

        public NewEmployeeViewModel(Employee emp) : base(emp)
        {
            // Address fields stay null when the employee has no BasicDetails.
            if (emp.BasicDetails != null) 
            {
                Address1 = emp.BasicDetails.AddressLine1;
                Address2 = emp.BasicDetails.AddressLine2;
                Address3 = emp.BasicDetails.AddressLine3;
                Address4 = emp.BasicDetails.AddressLine4;
                PostCode = emp.BasicDetails.PostCode;
            }
        }
    }

}
