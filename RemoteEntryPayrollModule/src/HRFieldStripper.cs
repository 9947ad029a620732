/*
 * Clears certain HR-owned employment fields on an existing employee when the HR field
 * configuration says those fields are not sent from HR to payroll. The configuration must be
 * supplied through the constructor or through Initialise before RemoveFieldsIfNeeded is called.
 * New employees and null employees are left untouched.
 */
using RemoteEntryWebModels;
using System;
using System.Runtime.InteropServices;

namespace RemoteEntryPayrollModule
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("5C31F225-3C25-423D-A467-389FD8C12D00")]
    public class HRFieldStripper
    {
        /// <summary>
        /// Read by RemoveFieldsIfNeeded. It stays null after the parameterless constructor until
        /// Initialise is called.
        /// </summary>
        RemoteEntryWebModels.HRFieldConfigs HRFieldConfigs;

        public HRFieldStripper()
        {

        }

        /// <summary>
        /// Supports COM clients, which create the object through the parameterless constructor and
        /// then supply the configuration here.
        /// </summary>
        public void Initialise(HRFieldConfigs hrFieldConfigs)
        {
            HRFieldConfigs = hrFieldConfigs;
        }

        public HRFieldStripper(HRFieldConfigs hrFieldConfigs)
        {
            HRFieldConfigs = hrFieldConfigs;
        }

        /// <summary>
        /// For each config whose HRtoPayroll is false, the matching fields are set to null. Field
        /// types other than tax code and student loan are ignored.
        /// </summary>
        public void RemoveFieldsIfNeeded(Employee employee)
        {
            //Only strip if we have an existing record.
            if (employee!=null && !employee.IsNewEmployee)
            {
                foreach(var config in HRFieldConfigs.Configs)
                {
                    //If we dont send back the HR Field, Empty it out
                    if (!config.HRtoPayroll)
                    {
                        switch (config.FieldType)
                        {
                            case FieldSelectionConfigType.TaxCode:
                                DealWithTaxCode(employee);
                                break;

                            case FieldSelectionConfigType.StudentLoan:
                                DealWithStudentLoans(employee);
                                break;
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Requires EmploymentDetails to be non-null. It clears the tax code and the tax basis
        /// together.
        /// </summary>
        private void DealWithTaxCode(Employee employee)
        {
            employee.EmploymentDetails.TaxCode = null;
            employee.EmploymentDetails.TaxBasis = null;
        }

        /// <summary>
        /// Requires EmploymentDetails to be non-null. It clears the student loan plan type and the
        /// start date together.
        /// </summary>
        private void DealWithStudentLoans(Employee employee)
        {
            employee.EmploymentDetails.StudentLoanPlanType = null;
            employee.EmploymentDetails.StudentLoanStartDate = null;
        }
    }
}
