/*
 * Describes dynamic form controls for the employee tab cards. `TabControl` holds a control's grid
 * position, type, data binding, length, value and regex limits, and any child controls.
 * `MultilineOption` describes one line of a multi-line text box. `TabControlSelection` is one
 * radio or combo choice, with an optional show condition and rules. `TabControlSelectionRule`
 * names a rule type, its targets and an optional combo item to remove.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace RemoteEntryWebModels
{
    public class TabControl
    {
        public TabControl() { }

        /* currency/decimal */
        public TabControl(string caption, int colIndex, int rowIndex, TabControlType type, string dataObjectName, decimal? maxValue)
        {
            this.Caption = caption;
            this.ColumnIndex = colIndex;
            this.RowIndex = rowIndex;
            this.ControlType = type;
            this.DataObjectName = dataObjectName;
            this.MaxValue = maxValue;
        }

        /// <summary>
        /// Base constructor for text-like and container controls. The radio/combo constructor
        /// chains to it. With the defaults, `MinLength` and `MaxLength` are 0 and
        /// `RegularExpression` and `Controls` are null.
        /// </summary>
        public TabControl(string caption, int colIndex, int rowIndex, TabControlType type, string dataObjectName, int minLength = 0, int maxLength = 0, string regExp = null, List<TabControl> controls = null)
        {
            this.Caption = caption;
            this.ColumnIndex = colIndex;
            this.RowIndex = rowIndex;
            this.ControlType = type;
            this.DataObjectName = dataObjectName;
            this.MinLength = minLength;
            this.MaxLength = maxLength;
            this.RegularExpression = regExp;
            this.Controls = controls;
        }


        /* radio/combo*/
        public TabControl(string caption, int colIndex, int rowIndex, TabControlType type, string dataObjectName, List<TabControlSelection> availableSelections, bool requiredField = false, int minLength = 0, int maxLength = 0, string regExp = null, string employeePropertyToAddToSelections = "", string payrollPropertyToAddToSelections = "")
            : this(caption, colIndex, rowIndex, type, dataObjectName, minLength, maxLength, regExp)
        {
            this.AvailableSelections = availableSelections;
            this.RequiredField = requiredField;
            this.EmployeePropertyToAddToSelections = employeePropertyToAddToSelections;
            this.PayrollPropertyToAddToSelections = payrollPropertyToAddToSelections;
        }

        /// <summary>
        /// Always switches the control to `MultilineTextBox` and replaces any earlier options.
        /// `Caption`, `DataObjectName` and the length limits set before are kept.
        /// </summary>
        public void SetupForMultiline(int colIndex, int rowIndex, List<MultilineOption> lineAndDataObjectNames, string multiLineDataSourceName)
        {
            this.ColumnIndex = colIndex;
            this.RowIndex = rowIndex;
            this.MultilineOptions = lineAndDataObjectNames;
            this.ControlType = TabControlType.MultilineTextBox;
            this.MultiLineDataSource = multiLineDataSourceName;
        }

        public string PayrollPropertyToAddToSelections { get; set; }

        public string RegularExpression { get; set; }

        public List<MultilineOption> MultilineOptions { get; set; }

        public string MultiLineDataSource { get; set; }

        public bool NewEmpsOnly { get; set; }

        public bool ExistingEmpsOnly { get; set; }

        //radio selections
        public List<TabControlSelection> AvailableSelections { get; set; }
        
        public string Caption { get; set; }
        
        public int ColumnIndex { get; set; }
        
        public TabControlType ControlType { get; set; }

        public string DataObjectName { get; set; }
        
        public int MaxLength { get; set; }

        public int MinLength { get; set; }
        
        public bool RequiredField { get; set; }
        
        public int RowIndex { get; set; }

        public decimal? MaxValue { get; set; }

        public List<TabControl> Controls { get; set; }

        public string EmployeePropertyToAddToSelections { get; set; }


    }

    public class MultilineOption
    {
        public MultilineOption() { }

        public MultilineOption(int line, string caption, string dataObjectName, bool requiredField = false, int minLength = 0, int maxLength = 0)
        {
            this.Line = line;
            this.Caption = caption;
            this.DataObjectName = dataObjectName;
            this.RequiredField = requiredField;
            this.MinLength = minLength;
            this.MaxLength = maxLength;
        }

        public int Line { get; set; }

        public bool RequiredField { get; set; }

        public string Caption { get; set; }

        public int MaxLength { get; set; }

        public int MinLength { get; set; }

        public string DataObjectName { get; set; }

    }

    public class TabControlSelection
    {

        public TabControlSelection() { }

        public Object Value { get; set; }

        public string Display { get; set; }

        public bool IsDefault { get; set; }

        public string ConditionToShowProperty { get; set; }

        public Object ConditiontoShowValue { get; set; }

        
        /* V2 */
        public List<TabControlSelectionRule> RulesToApply { get; set; }

        public bool ExistingEmpsOnly { get; set; }

        /// <summary>
        /// Lets a combo box show the choice by its `Display` text. This returns null if `Display`
        /// was never set.
        /// </summary>
        public override string ToString()
        {
            return this.Display;
        }

        /// <summary>
        /// `ConditionToShowProperty`, `ConditiontoShowValue` and `RulesToApply` are left null.
        /// </summary>
        public TabControlSelection(string display, object value, bool isDefault = false, bool existingEmpsOnly = false)
        {
            this.Display = display;
            this.Value = value;
            this.IsDefault = isDefault;
            //v2 only
            this.ExistingEmpsOnly = existingEmpsOnly;
           
        }
    }
    

    public class TabControlSelectionRule
    {
        public TabControlSelectionRuleType Type { get; set; }

        public List<string> Targets { get; set; }

        //cbo to remove when there is a match
        public TabControlSelection TargetCboItemToRemove { get; set; }

        public TabControlSelectionRule(TabControlSelectionRuleType type, List<string> targets)
        {
            this.Type = type;
            this.Targets = targets;
        }

        /// <summary>
        /// Runs the two-argument constructor first, then sets the combo item to remove.
        /// </summary>
        public TabControlSelectionRule(TabControlSelectionRuleType type, List<string> targets, TabControlSelection targetCboItemToRemove) : this(type, targets)
        {
            this.TargetCboItemToRemove = targetCboItemToRemove;
        }

        public TabControlSelectionRule() { }
    }
}
