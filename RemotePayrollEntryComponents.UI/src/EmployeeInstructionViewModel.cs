/*
 * Adds to the leaver view model an editable instruction that is taken from the employee's
 * employment notes on first read and written back on save. Setting it marks the model dirty only
 * when the value differs, and Save stores the trimmed text only while dirty, then clears the flag.
 */
using System;
using System.Collections.Generic;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{
    public class EmployeeInstructionViewModel : EmployeeLeaverViewModel
    {
        protected string _instruction;
        public string Instruction
        {
            get
            {
                // Null means not yet loaded; once a non-null value is cached, later changes to the
                // notes are not picked up.
                if (_instruction == null)
                {
                    if (Employee.EmploymentDetails == null)
                    {
                        _instruction = "";
                    }
                    else
                    {
                        _instruction = Employee.EmploymentDetails.Notes;
                    }
                }
                return _instruction;
            }
            set
            {
                if (Comparer.HasChanged(_instruction, value))
                {
                    _instruction = value;
                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// View Model for an Employee where there is an Instruction to view
        /// </summary>
        /// <param name="emp"></param>
        public EmployeeInstructionViewModel(Employee emp)
            : base(emp) 
        {
        }

        public override void Save()
        {
            if (IsDirty)
            {
                this.Employee.EmploymentDetails.StartTrackingChanges();

                // An instruction set to null is stored as an empty string.
                if (_instruction == null)
                {
                    Employee.EmploymentDetails.Notes = "";
                }
                else
                {
                    Employee.EmploymentDetails.Notes = _instruction.Trim();
                }
                this.IsDirty = false;
            }
        }
    }
}
