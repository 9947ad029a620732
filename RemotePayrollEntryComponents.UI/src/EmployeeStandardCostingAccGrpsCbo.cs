/*
 * A single combo box for assigning one account group to an employee. Setup fills it with the
 * payroll's account groups, preselects the group that matches one of the employee's existing
 * splits, and only then clears _loading, so selection changes made before that are ignored. A user
 * change calls the dirty-flag callback and raises EmployeeSplitSelectionChanged with the
 * employee's existing split for that group or a new, unattached one. SaveEmployeeSplits replaces
 * the employee's splits with at most one split for the selected group. Errors are logged and shown
 * in a message box instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Log;


namespace RemotePayrollEntryComponents.UI
{
    public class EmployeeStandardCostingAccGrpsCbo : UserControl, IAccountGroupControl
    {
        #region Constructors

        /// <summary>
        /// _loading starts true so that selection events raised during construction and before
        /// Setup do nothing.
        /// </summary>
        public EmployeeStandardCostingAccGrpsCbo()
        {
            _loading = true;

            InitializeComponent();
        }

        /// <summary>
        /// The callback is invoked on each user change of the selected group once Setup has
        /// finished.
        /// </summary>
        public EmployeeStandardCostingAccGrpsCbo(Action dirtyFlagMethod) : this()
        {

            _dirtyFlagMethod = dirtyFlagMethod;
        }

        #endregion

        #region Properties

        private Action _dirtyFlagMethod { get; set; }

        /// <summary>
        /// True until Setup completes; SetDirtyFlag and the selection handler check it.
        /// </summary>
        private bool _loading { get; set; }

        public bool ReadOnly { get; set; }

        public UserControl Control { get { return this; } }

        private Employee _employee { get; set; }
        private Payroll _payroll { get; set; }

        /// <summary>
        /// Returns null; this control has no grid view.
        /// </summary>
        public GridView gridy { get { return null; } }

        #endregion

        #region Events

        public event System.EventHandler<EmployeeSplitSelectionEventArgs> EmployeeSplitSelectionChanged;

        public event System.EventHandler<EmployeeSplitSelectionEventArgs> EmployeeSplitSelectionDeleted;

        #endregion

        #region Public Members

        /// <summary>
        /// The combo is filled before _employee is stored and before _loading is cleared, so the
        /// preselection does not reach FindOrCreateEmployeeSplit, which reads _employee.
        /// </summary>
        public void Setup(Employee employee, Payroll payroll)
        {

            try
            {
                SetupComboBox(employee, payroll);

                _employee = employee;
                _payroll = payroll;

                _loading = false;

            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
            }
        }

        /// <summary>
        /// Passing true enables the combo and false disables it.
        /// </summary>
        public void SetControlReadOnlyState(bool enabled)
        {
            cboAccountGroups.Enabled = enabled;
        }

        /// <summary>
        /// If nothing is selected the employee's splits are left untouched; otherwise the list is
        /// replaced, and a group with AGID 0 or less leaves it empty.
        /// </summary>
        public void SaveEmployeeSplits(ref Employee employee)
        {
            try
            {
                EmployeeSplit employeeSplit = FindOrCreateEmployeeSplit();

                if (employeeSplit != null)
                {
                    // Because the list is emptied first, the split added next always gets SplitNo
                    // 1.
                    employee.EmployeeSplits = new List<EmployeeSplit>();
                    if (employeeSplit.AGID > 0) AddEmployeeSplit(employeeSplit.AGID, ref employee);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// When the employee has splits for several groups, the last matching group in payroll
        /// order is the one preselected.
        /// </summary>
        private void SetupComboBox(Employee employee, Payroll payroll)
        {
            try
            {
                DevExpress.XtraEditors.Controls.ComboBoxItemCollection comboBoxItems = this.cboAccountGroups.Properties.Items;
                AccountGroup currentSelectedAccountGroup = null;
                try
                {
                    // EndUpdate sits in finally so the item collection is released even if adding
                    // an item throws.
                    comboBoxItems.BeginUpdate();

                    if (payroll.AccountGroups != null)
                    {
                        foreach (AccountGroup accountGroup in payroll.AccountGroups)
                        {
                            //establish the current account group first, then continue the process to populate the combobox
                            if (employee.EmployeeSplits != null && employee.EmployeeSplits.Count > 0 &&
                                employee.EmployeeSplits.FirstOrDefault(x => x.AGID == accountGroup.AGID) != null)
                            {
                                currentSelectedAccountGroup = accountGroup;
                            }

                            comboBoxItems.Add(accountGroup);
                        }
                    }
                }
                finally
                {
                    comboBoxItems.EndUpdate();
                }

                // With typing disabled, SelectedItem can only be one of the AccountGroup items or
                // null, which the casts in FindOrCreateEmployeeSplit rely on.
                cboAccountGroups.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

                if (currentSelectedAccountGroup != null)
                {
                    cboAccountGroups.SelectedItem = currentSelectedAccountGroup;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
            }
        }

        /// <summary>
        /// Numbers the new split one past the highest existing SplitNo, e.g. existing 1 and 3 give
        /// 4, or 1 when there are none; AccountGroup is null when agid is 0 or less or when no
        /// group matches.
        /// </summary>
        private void AddEmployeeSplit(long agid, ref Employee employee)
        {
            try
            {
                EmployeeSplit newEmployeeSplit = new EmployeeSplit();
                int? maxEmployeeSplitNo = null;
                if (Utils.ListIsNotNullOrEmpty(employee.EmployeeSplits))
                {
                    maxEmployeeSplitNo = employee.EmployeeSplits.Select(x => x.SplitNo).Max();
                }

                if (maxEmployeeSplitNo.HasValue)
                {
                    maxEmployeeSplitNo = maxEmployeeSplitNo + 1;
                }
                else
                {
                    maxEmployeeSplitNo = 1;
                }

                newEmployeeSplit.AGID = agid;
                newEmployeeSplit.SplitNo = maxEmployeeSplitNo.Value;
                newEmployeeSplit.AccountGroup = _payroll.AccountGroups?.FirstOrDefault(acgrp => acgrp.AGID == agid && agid > 0);

                employee.AddEmployeeSplit(newEmployeeSplit);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
            }
        }

        /// <summary>
        /// Calls the callback only after loading and only if one was supplied.
        /// </summary>
        private void SetDirtyFlag()
        {
            if (!_loading)
            {
                _dirtyFlagMethod?.Invoke();
            }
        }

        /// <summary>
        /// Returns null with no selection; otherwise reuses the split of Setup's employee for the
        /// selected AGID, or builds a new one numbered max SplitNo + 1 that is not added to the
        /// employee.
        /// </summary>
        private EmployeeSplit FindOrCreateEmployeeSplit()
        {
            EmployeeSplit employeeSplit = null;

            if (cboAccountGroups.SelectedItem == null) return null;

            if (_employee.EmployeeSplits != null)
            {
                employeeSplit = _employee.EmployeeSplits.FirstOrDefault(x => x.AGID == ((AccountGroup)this.cboAccountGroups.SelectedItem).AGID);
            }

            if (employeeSplit == null)
            {
                employeeSplit = new EmployeeSplit();

                employeeSplit.AGID = ((AccountGroup)cboAccountGroups.SelectedItem).AGID;
                employeeSplit.AccountGroup = (AccountGroup)cboAccountGroups.SelectedItem;

                if (_employee.EmployeeSplits == null || _employee.EmployeeSplits.Count == 0)
                {
                    employeeSplit.SplitNo = 1;
                }
                else
                {
                    employeeSplit.SplitNo = (_employee.EmployeeSplits.Select(x => x.SplitNo).Max() + 1);
                }
            }

            return employeeSplit;
        }

        #endregion

        #region Helper Methods

        private void ShowErrorMessage(string message, string caption)
        {
            MessageBox.Show(message, caption);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Ignored while loading, so the preselection made in Setup is neither marked dirty nor
        /// reported.
        /// </summary>
        private void cboAccountGroups_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                SetDirtyFlag();

                EmployeeSplitSelectionChanged?.Invoke(sender, new EmployeeSplitSelectionEventArgs(this.FindOrCreateEmployeeSplit()));
            }
        }

        #endregion

        #region Cleanup

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Auto-Generated

        private void InitializeComponent()
        {
            this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.cboAccountGroups = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblAccountGroup = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccountGroups.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemMemoEdit2
            // 
            this.repositoryItemMemoEdit2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // cboAccountGroups
            // 
            this.cboAccountGroups.Location = new System.Drawing.Point(80, 3);
            this.cboAccountGroups.Name = "cboAccountGroups";
            this.cboAccountGroups.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboAccountGroups.Size = new System.Drawing.Size(147, 20);
            this.cboAccountGroups.TabIndex = 0;
            this.cboAccountGroups.SelectedValueChanged += new System.EventHandler(this.cboAccountGroups_SelectedValueChanged);
            // 
            // lblAccountGroup
            // 
            this.lblAccountGroup.Location = new System.Drawing.Point(3, 6);
            this.lblAccountGroup.Name = "lblAccountGroup";
            this.lblAccountGroup.Size = new System.Drawing.Size(71, 13);
            this.lblAccountGroup.TabIndex = 1;
            this.lblAccountGroup.Text = "Account Group";
            // 
            // EmployeeStandardCostingAccGrpsCbo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblAccountGroup);
            this.Controls.Add(this.cboAccountGroups);
            this.Name = "EmployeeStandardCostingAccGrpsCbo";
            this.Size = new System.Drawing.Size(232, 28);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccountGroups.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private ComboBoxEdit cboAccountGroups;
        private LabelControl lblAccountGroup;

        #endregion
    }
}
