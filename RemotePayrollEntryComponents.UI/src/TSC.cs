/*
 * Lets the user edit one timesheet configuration: employee grouping, sort order and sub-totals,
 * email reminders, and the ordered list of timesheet fields taken from a tree of available fields.
 * The caller fills the field pool with AddAvailableField or AddDefaultFields and sets
 * ShowAnalysisLevels, then calls Initialise, which builds the combos, snapshots the configured
 * fields, fills the controls and clears IsDirty. Fields move between the tree and the list by
 * arrow buttons, double-clicks and drag-and-drop. Each move changes TSConfig.TimesheetFields and
 * the display numbers, and removals rebuild the tree. OK, Save and Cancel copy the combo values
 * into TSConfig and then raise their events for the host to act on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RemoteEntryWebModels;
using DevExpress.XtraGrid;
using RemoteEntryPayrollModule;
using RemotePayrollEntryComponents.Log;
using DevExpress.Xpf.Grid;

namespace RemotePayrollEntryComponents.UI
{
    public partial class TSC : UserControl
    {
        public delegate void ShowCalendar();
        public event ShowCalendar ShowCalendarEvent;

        /// <summary>
        /// Raised by the Cancel button after the sort and grouping combos have been copied into
        /// TSConfig.
        /// </summary>
        public delegate void CancelClicked();
        public event CancelClicked CancelClickedEvent;

        /// <summary>
        /// Raised by the OK button after the same copy of the sort and grouping values.
        /// </summary>
        public delegate void OKClicked();
        public event OKClicked OKClickedEvent;

        /// <summary>
        /// Raised by the Save button. The host decides what saving means; this control only updates
        /// TSConfig in memory.
        /// </summary>
        public delegate void SaveClicked();
        public event SaveClicked SaveClickedEvent;

        /// <summary>
        /// The configuration being edited. Every handler writes into this object in place, so the
        /// host sees changes without any explicit commit step.
        /// </summary>
        public TimesheetConfiguration TSConfig { get; set; }
        /// <summary>
        /// Read only while the grouping combo is built in SetupView, so it must be set before
        /// Initialise to take effect.
        /// </summary>
        public bool ShowAnalysisLevels { get; set; }
        /// <summary>
        /// Set to true by almost every edit handler. In this control only Initialise resets it to
        /// false.
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// When false, RemoveItemFromListBox refuses to remove any field whose key was in the
        /// configuration when Initialise ran.
        /// </summary>
        public bool AllowRemovalOfFieldsFromTimesheet { get; set; }
        
        /// <summary>
        /// Pool of every field the user may pick from. It survives repeated Initialise calls until
        /// ResetAvailableFields clears it.
        /// </summary>
        private List<TimesheetField> AvailableFields { get; set; }
        /// <summary>
        /// Point of the last mouse press in the selected list. MouseMove compares against it to
        /// decide whether a drag has started.
        /// </summary>
        private Point MouseDownPos { get; set; }
        public object item { get; private set; }
        /// <summary>
        /// Snapshot taken by Initialise. It is a separate list holding the same field objects, and
        /// removal checks compare against it by UniqueIdentifierKey.
        /// </summary>
        private List<TimesheetField> OriginalTSConfigFields {get;set;}

        /// <summary>
        /// True only while the overwrite combo is filled from a field's stored value. This stops
        /// its change handler from marking the control dirty for a display-only change.
        /// </summary>
        bool userClickedOnSelectedFieldsList;
        /// <summary>
        /// Set when any combo opens its drop-down and cleared by selection handlers. While it is
        /// true, mouse moves over the selected list do not start a drag.
        /// </summary>
        bool ComboOpen;

        /// <summary>
        /// Only drops the pool, so the next AddAvailableField starts a new list. Nodes already in
        /// the tree are left as they are.
        /// </summary>
        public void ResetAvailableFields()
        { 
            AvailableFields = null;
        }
        public TSC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caller must have filled the field pool first; otherwise the tree step reports
        /// "Available Fields not populated" in a message box and the selected list stays empty.
        /// </summary>
        public void Initialise(TimesheetConfiguration tsConfig)
        {
            try
            {
                // Runs before TSConfig is assigned, so any change events raised while the combos
                // are bound act on the previous TSConfig, or on nothing the first time.
                SetupView();
                TSConfig = tsConfig;
                
                // The snapshot copies the list, so later Add and Remove calls on
                // TSConfig.TimesheetFields leave it unchanged, while the field objects themselves
                // are shared.
                OriginalTSConfigFields = new List<TimesheetField>();
                if ((TSConfig != null) && (TSConfig.TimesheetFields != null))
                {
                    foreach (TimesheetField tsc in TSConfig.TimesheetFields)
                    {
                        OriginalTSConfigFields.Add(tsc);
                    }
                }
                
                PopulateControls();
                // Filling the combos and check boxes fires their change handlers, which set
                // IsDirty. Resetting it here makes a freshly loaded configuration count as
                // unchanged.
                IsDirty = false;
                // No field is selected yet, so the column property controls start cleared and
                // disabled.
                DisableColumnProperties();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Creates the pool on first use. Duplicates are not filtered, so adding the same field
        /// twice shows it twice in the tree.
        /// </summary>
        public void AddAvailableField(TimesheetField tsField)
        {
            try
            {
                if (AvailableFields == null)
                {
                    AvailableFields = new List<TimesheetField>();
                }
                AvailableFields.Add(tsField);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Adds the fixed, non-hours fields. The two Annual Salary entries differ only in ReadOnly
        /// and Overwrite, and the read-only one is later treated as having no editable column
        /// properties.
        /// </summary>
        public void AddDefaultFields()
        {
            AddAvailableField(new TimesheetField { Type = ElementType.AnnualSalary, ColumnAlias = "Annual Salary (Display Only)", ReadOnly = true });
            AddAvailableField(new TimesheetField { Type = ElementType.AnnualSalary, ColumnAlias = "Annual Salary", ReadOnly=false,Overwrite=true});
            AddAvailableField(new TimesheetField { Type = ElementType.PeriodSalary, ColumnAlias = "Period Salary" });
            AddAvailableField(new TimesheetField { Type = ElementType.HolidayDates, ColumnAlias = "Holiday Dates" });
            AddAvailableField(new TimesheetField { Type = ElementType.HolidayPay, ColumnAlias = "Holiday Pay" });
            AddAvailableField(new TimesheetField { Type = ElementType.HolidayPeriodsToAdvance, ColumnAlias = "Holiday Periods To Advance" });
            AddAvailableField(new TimesheetField { Type = ElementType.SAP, ColumnAlias = "SAP" });
            AddAvailableField(new TimesheetField { Type = ElementType.ShPP, ColumnAlias = "ShPP" });
            AddAvailableField(new TimesheetField { Type = ElementType.SMP, ColumnAlias = "SMP" });
            AddAvailableField(new TimesheetField { Type = ElementType.SPP, ColumnAlias = "SPP" });
            AddAvailableField(new TimesheetField { Type = ElementType.SSP, ColumnAlias = "SSP" });
            AddAvailableField(new TimesheetField { Type = ElementType.SSPDates, ColumnAlias = "SSP Dates" });
        }

        #region "AvailableSelectionDisplay"

        /// <summary>
        /// Template settings come first, then the field tree and list. Failures inside are shown
        /// and logged instead of being passed to the caller.
        /// </summary>
        private void PopulateControls()
        {
            try
            {
                PopulateTemplateSettingsControls();
                PopulateInputDataSettings();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        internal void SetControlBackgroundColour(Color backgroundCol)
        {
            BackColor = backgroundCol;
        }

        /// <summary>
        /// Thin wrapper, so input-data failures are reported separately from template failures.
        /// </summary>
        private void PopulateInputDataSettings()
        {
            try
            {
                PopulateAvailableFieldsTreeView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        #region AvailableFieldsTreeView

        private void PopulateAvailableFieldsTreeView()
        {
            try
            {
                // Throwing inside the try sends the error to the catch below, which shows it; the
                // selected list and the tree are then both left unfilled.
                if ((AvailableFields == null) || (AvailableFields.Count == 0))
                {
                    throw new Exception("Available Fields not populated");
                }

                PopulateSelectedList();
                RefreshAvailableTreeView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the right-hand list from TSConfig, ordered by each field's stored DisplayNo.
        /// </summary>
        private void PopulateSelectedList()
        {
            try
            {
                lbSelectedFields.Items.Clear();
                if (TSConfig != null && TSConfig.TimesheetFields != null)
                {
                    foreach (TimesheetField field in TSConfig.TimesheetFields.OrderBy(x => x.DisplayNo))
                    {
                        // The item's Tag is the field object from TSConfig itself. Later handlers
                        // find the matching configuration entry by comparing this Tag with ==
                        // against TSConfig.TimesheetFields.
                        lbSelectedFields.Items.Add(ObjectToListViewItem(field));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Raises the flag around the assignment so cboOverwriteAppend_SelectedIndexChanged still
        /// stores the value but does not set IsDirty.
        /// </summary>
        private void PopulateAppendOverwriteWithField(TimesheetField field)
        {
            userClickedOnSelectedFieldsList = true;
            cboOverwriteAppend.SelectedValue = (field.Overwrite) ? CalculationOption.Overwrite : CalculationOption.Append;
            userClickedOnSelectedFieldsList = false;
        }

        /// <summary>
        /// Always shows two decimals; for example, a MaxValue of 7.5 appears as "7.50".
        /// </summary>
        private void PopulateMaxValueWithField(TimesheetField field)
        {
            txtMaxValue.Text = field.MaxValue.ToString("0.00");
        }

        /// <summary>
        /// The check box means "variable rate", the inverse of FixedRate. For fields that cannot
        /// have a variable rate it is forced off and disabled.
        /// </summary>
        private void PopulateVariableRateWithField(TimesheetField field)
        {
            if (!field.CanHaveVariableRate)
            {
                chkVariableRate.Enabled = false;
                chkVariableRate.Checked = false;
                return;
            }
            chkVariableRate.Enabled = true;
            chkVariableRate.Checked = !field.FixedRate;
        }

        #endregion

        #region TemplateSettings

        /// <summary>
        /// Does nothing when TSConfig is null. Each assignment raises the matching change handler,
        /// which writes the same value back into TSConfig.
        /// </summary>
        private void PopulateTemplateSettingsControls()
        {
            try
            {
                if (TSConfig != null)
                {
                    cboGrouping.SelectedValue = TSConfig.EmployeeGroupOrder;
                    cboDisplayOrder.SelectedValue = TSConfig.EmployeeSortOrder;
                    chkDisplaySubTotals.Checked = TSConfig.DisplaySubTotals;
                    // Set before the day count, because unchecking the box zeroes the day count
                    // and would otherwise overwrite the value loaded on the next line.
                    this.chkEnableEmailReminders.Checked = TSConfig.emailReminders ?? false;
                    // The designer limits the spinner to 0 through 9. A stored value outside that
                    // range makes the Value setter throw, and the catch below reports it.
                    this.numDaysBeforeDue.Value = TSConfig.daysBeforeDue ?? 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }
        #endregion

        #region "Display Setup"
        /// <summary>
        /// Rebuilds the three combos and the list layout. Both arrow buttons start disabled and are
        /// enabled as the user selects on either side.
        /// </summary>
        private void SetupView()
        {
            try
            {
                SetupGroupingCombo();
                SetupSortOrderCombo();
                SetupOverwriteCombo();
                EnableButton(btnLeft, false);
                EnableButton(btnRight, false);
                SetupListView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Clear removes both the items and the columns. A single header-less column slightly
        /// narrower than the control makes the details view look like a plain list.
        /// </summary>
        private void SetupListView()
        {
            lbSelectedFields.View = View.Details;
            lbSelectedFields.Clear();
            lbSelectedFields.Columns.Add("Name");
            lbSelectedFields.Columns[0].Width = lbSelectedFields.Width - 4;
            lbSelectedFields.HeaderStyle = ColumnHeaderStyle.None;
        }

        /// <summary>
        /// Each enum member becomes an item holding its DescriptionAttribute text and the enum
        /// value, sorted by value. A member without that attribute makes the Description access
        /// throw, and the catch below reports it.
        /// </summary>
        private void SetupSortOrderCombo()
        {
            try
            {
                cboDisplayOrder.DisplayMember = "Description";
                cboDisplayOrder.ValueMember = "Value";
                cboDisplayOrder.DataSource = Enum.GetValues(typeof(EmployeeSortOrder))
                    .Cast<Enum>()
                    .Select(value => new
                    {
                        (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionAttribute)) as DescriptionAttribute).Description,
                        value
                    })
                    .OrderBy(item => item.value)
                    .ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        private void SetupGroupingCombo()
        { 
            try
            {
                cboGrouping.DisplayMember = "Description";
                cboGrouping.ValueMember = "Value";
                // Same construction as the sort combo, except that the Analysis grouping is left
                // out unless ShowAnalysisLevels was true when this ran.
                cboGrouping.DataSource = Enum.GetValues(typeof(EmployeeGrouping))
                    .Cast<Enum>()
                    .Select(value => new
                    {
                        (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionAttribute)) as DescriptionAttribute).Description,
                        value
                    })
                    .Where(item => ShowAnalysisLevels || (EmployeeGrouping)item.value != EmployeeGrouping.Analysis)
                    .OrderBy(item => item.value)
                    .ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        private void SetupOverwriteCombo()
        {
            try
            {
                cboOverwriteAppend.DisplayMember = "Description";
                cboOverwriteAppend.ValueMember = "Value";
                // Lists the calculation options, Overwrite and Append among them, by their
                // descriptions in enum order.
                cboOverwriteAppend.DataSource = Enum.GetValues(typeof(CalculationOption))
                    .Cast<Enum>()
                    .Select(value => new
                    {
                        (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionAttribute)) as DescriptionAttribute).Description,
                        value
                    })
                    .OrderBy(item => item.value)
                    .ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }
        #endregion

        #endregion "Display Setup"

        #region "Methods"

        private TimesheetConfiguration LoadTimesheetConfiguration(string fileName, string frequency)
        {
            try
            {
                List<TimesheetConfiguration> tsConfig = new RemoteEntryPayrollController().LoadTimesheetConfigurationsFromFile(fileName);

                if (tsConfig != null && tsConfig.Count(x => x.PayFrequency.DescriptionAttr() == frequency) > 0)
                {
                    return tsConfig.First(x => x.PayFrequency.DescriptionAttr() == frequency);
                }
                else
                {
                    return new TimesheetConfiguration();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds to the existing tree instead of clearing it. Fields are grouped by their type's
        /// category, with "Other" placed after the rest and then by name. The hours category is
        /// built rate by rate, and every other category is rebuilt as a flat list.
        /// </summary>
        private void RefreshAvailableTreeView()
        {
            try
            {
                if ((AvailableFields == null) || (AvailableFields.Count == 0))
                {
                    throw new Exception("Available Fields not populated");
                }

                foreach (var group in AvailableFields.GroupBy(x => x.Type.CategoryAttr()).OrderBy(x => x.Key == "Other").ThenBy(x => x.Key))
                {
                    if (group.Key == ElementType.HoursType.CategoryAttr())
                    {
                        AddHoursToAvailableSelectionTreeView(group);
                    }
                    else
                    {
                        AddPayElementsToAvailableSelectionTreeView(group);
                    }
                }
                // With no custom sorter, Sort orders every level of the tree alphabetically by
                // node text, whatever order the groups were added in.
                tvAvailableFields.Sort();
                tvAvailableFields.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Builds one node per RateDescription under the hours category. A rate with one field
        /// becomes a leaf. A rate with several fields becomes a parent whose children are the
        /// factor variants not yet in the configuration, for example "Overtime" with children for
        /// 1.5 and 2.0. Only leaves can be moved into the list.
        /// </summary>
        private void AddHoursToAvailableSelectionTreeView(IGrouping<string,TimesheetField> group)
        { 
            TreeNode parent = tvAvailableFields.Nodes.Cast<TreeNode>().FirstOrDefault(x => x.Text == group.Key);
            if(parent == null)
            {
                parent = new TreeNode(group.Key);
                tvAvailableFields.Nodes.Add(parent);
            }

            // Maps the first field of each rate to its unselected factor fields, or to null when
            // the rate has a single field.
            Dictionary<TimesheetField,IEnumerable<TimesheetField>> rates = new Dictionary<TimesheetField,IEnumerable<TimesheetField>>();

            foreach (var rate in group.GroupBy(x => x.RateDescription))
            {
                if (rate.Count() == 1)
                {
                    rates.Add(rate.First(),null);
                }
                else
                {
                    // Matches selected fields by UniqueIdentifierKey. If every factor of a
                    // multi-field rate is already selected, the rate is left out of the map
                    // entirely.
                    var factors = rate.Where(x => TSConfig.TimesheetFields == null || !TSConfig.TimesheetFields.Select(y => y.UniqueIdentifierKey).Contains(x.UniqueIdentifierKey));

                    if (factors.Count() > 0)
                    {
                        rates.Add(rate.First(), factors);
                    }
                }
            }

            foreach (KeyValuePair<TimesheetField, IEnumerable<TimesheetField>> rate in rates)
            {
                TreeNode node = null;
                // Existing rate nodes are recognised by the key of the field in their Tag, which
                // is always the first field of that rate group.
                if (parent.Nodes.Cast<TreeNode>().FirstOrDefault(x => ((TimesheetField)x.Tag).UniqueIdentifierKey == rate.Key.UniqueIdentifierKey) == null)
                {
                    TreeNode[] factors = CreateFactorNodes(rate.Value); 
                    if(factors == null)
                    {
                        // A single-field rate that is already selected gets no leaf, so it cannot
                        // be picked twice.
                        if(TSConfig.TimesheetFields != null)
                        {
                            if(TSConfig.TimesheetFields.Select(y => y.UniqueIdentifierKey).Contains(rate.Key.UniqueIdentifierKey))
                            {
                                continue;
                            }
                        }
                        node = new TreeNode(rate.Key.RateDescription) { Tag = rate.Key };
                        parent.Nodes.Add(node);
                    }
                    else
                    {
                        // The rate node carries the first field as its Tag but has children, so
                        // CopyNodeToSelectedFields ignores it; only its factor children can be
                        // added.
                        node = new TreeNode(rate.Key.RateDescription, factors) { Tag = rate.Key };
                        parent.Nodes.Add(node);
                    }                    
                }
                else
                {
                    // When the rate node already exists, nodes are appended for the factor fields
                    // that are in exactly one of the two sets: its current children and the
                    // unselected factors.
                    node = parent.Nodes.Cast<TreeNode>().FirstOrDefault(x=> ((TimesheetField)x.Tag).UniqueIdentifierKey == rate.Key.UniqueIdentifierKey);
                    if (rate.Value != null)
                    {
                        var common = node.Nodes.Cast<TreeNode>().Select(x => x.Tag as TimesheetField).Except(rate.Value).Union(rate.Value.Except(node.Nodes.Cast<TreeNode>().Select(x => x.Tag as TimesheetField)));
                        TreeNode[] ntc = CreateFactorNodes(common);
                        if(ntc != null)
                        {
                            node.Nodes.AddRange(ntc);
                        }
                    }
                    if (rate.Value != null)
                    {
                        foreach (TimesheetField item in rate.Value.Except(node.Nodes.Cast<TreeNode>().Select(x=> x.Tag as TimesheetField)))
                        {                            
                            node.Nodes.Remove(node.Nodes.Cast<TreeNode>().First(x => x.Tag == item));
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// Returns null rather than an empty array for null or empty input, which callers use to
        /// tell a single-field rate from a rate with factors. Each node's Tag is the pool field
        /// itself.
        /// </summary>
        private TreeNode[] CreateFactorNodes(IEnumerable<TimesheetField> fields)
        {
            if (fields == null || fields.Count() == 0)
            {
                return null;
            }

            List<TreeNode> nodes = new List<TreeNode>();

            foreach (TimesheetField field in fields)
            {
                nodes.Add(new TreeNode(field.FactorDescription) { Tag = field });
            }

            return nodes.ToArray();
        }

        /// <summary>
        /// Replaces all children of the category node with its still-unselected fields, matched by
        /// UniqueIdentifierKey. A category whose fields are all selected keeps an empty parent
        /// node.
        /// </summary>
        private void AddPayElementsToAvailableSelectionTreeView(IGrouping<string,TimesheetField> group)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (TimesheetField field in group.Where(x => TSConfig.TimesheetFields == null || !TSConfig.TimesheetFields.Select(y=> y.UniqueIdentifierKey).Contains(x.UniqueIdentifierKey)))
            {
                // Unlike the hours nodes, the Tag holds what field.Clone() returns, and that
                // object is what gets added to TSConfig when the node is picked.
                nodes.Add(new TreeNode(field.ToString()) { Tag = field.Clone() });
            }
            TreeNode parent = tvAvailableFields.Nodes.Cast<TreeNode>().FirstOrDefault(x => x.Text == group.Key);
            if (parent == null)
            {
                parent = new TreeNode(group.Key, nodes.ToArray());
                tvAvailableFields.Nodes.Add(parent);
            }
            else
            {
                parent.Nodes.Clear();
                parent.Nodes.AddRange(nodes.ToArray());
            }            
        }

        private IEnumerable<TreeNode> EnumerateAllNodes()
        {
            return tvAvailableFields.Nodes.Cast<TreeNode>().SelectMany(GetNodeBranch);
        }

        private IEnumerable<TreeNode> GetNodeBranch(TreeNode node)
        {
            yield return node;

            foreach (TreeNode subnode in node.Nodes)
            {
                foreach (TreeNode ret in GetNodeBranch(subnode))
                {
                    yield return ret;
                }
            }
        }

        /// <summary>
        /// Only a leaf node whose Tag is exactly a TimesheetField is moved. Category nodes and rate
        /// nodes with factor children are ignored. A null index appends to the end of the list.
        /// </summary>
        private void CopyNodeToSelectedFields(TreeNode selectedField, int? specificIndex = null)
        {
            try
            {
                if (selectedField != null)
                {
                    if (selectedField.Tag != null && selectedField.Tag.GetType() == typeof(TimesheetField))
                    {
                        if (selectedField.Nodes.Count == 0)
                        {
                            AddItemIfNotSelected(selectedField, specificIndex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }
        #endregion "Methods"

        #region selectedFieldsListbox

        /// <summary>
        /// Moves the list item to newIndex by removing it and inserting a new item for the same
        /// field. An out-of-range index, for example up from the top (-1) or down from the bottom
        /// (Count), leaves the order unchanged and reselects a neighbouring item.
        /// </summary>
        private void MoveSelectedFields(ListViewItem item, int newIndex)
        {
            try
            {
                if (item != null)
                {
                   
                    // Set before the range check, so even a move that is refused marks the control
                    // dirty.
                    IsDirty = true;
                    if (newIndex >= 0 && newIndex < lbSelectedFields.Items.Count)
                    {
                        lbSelectedFields.Items.Remove(item);
                        AddItemToSelectedFieldsAtIndex((TimesheetField)item.Tag, newIndex);
                    }
                    else
                    {
                        //set focus back to old position instead
                        lbSelectedFields.Items[(newIndex - 1) < 0 ? 0 : (newIndex - 1)].Selected = true;
                        lbSelectedFields.Select();
                    }
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Adds the field to the list and then to TSConfig, and then removes its node from the
        /// tree. Because the list insertion renumbers before the field is in TSConfig, the new
        /// field's DisplayNo comes from its index while the others are renumbered around it.
        /// </summary>
        private void AddItemIfNotSelected(TreeNode node, int? specificIndex = null)
        {
            try
            {
                if (node.Tag != null)
                {
                    if (node.Tag.GetType() == typeof(TimesheetField))
                    {
                        if (!NodeAlreadySelected(node))
                        {
                            TimesheetField field = (TimesheetField)node.Tag;
                            AddItemToSelectedFieldsAtIndex(field, specificIndex);
                            AddFieldToTimesheetConfigurationObject(field);
                            RemoveNodeAndParentIfEmpty(node);
                        }
                    }
                }
                // Returns focus to the tree. If focus actually moves there, the tree's Enter
                // handler clears the list selection and disables the column properties.
                tvAvailableFields.Select();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Assumes the node has a parent, which holds for field nodes because they are always
        /// created under a category or rate node. If the node was the last factor under a rate, the
        /// rate node goes too, but a category node is not removed.
        /// </summary>
        private void RemoveNodeAndParentIfEmpty(TreeNode node)
        {
            TreeNode temp = node.Parent;
            tvAvailableFields.Nodes.Remove(node);
            if (temp.Nodes.Count == 0)
            {
                temp.Remove();
            }
        }

        private void DisableSubTotals()
        {
            // Unchecking raises chkDisplaySubTotals_CheckedChanged, which stores false in
            // TSConfig.DisplaySubTotals.
            chkDisplaySubTotals.Checked = false;
            chkDisplaySubTotals.Enabled = false;
        }

        private void DisableVariableRate()
        {
            // Unchecking raises chkVariableRate_CheckedChanged. That handler only changes a field
            // when an HoursType field is selected in the list.
            chkVariableRate.Checked = false;
            chkVariableRate.Enabled = false;
        }

        private void DisableOverwriteAppend(bool setToOverwrite = false)
        {
            // The value is set before the control is disabled, so the change handler still writes
            // Overwrite into any selected field. The default is Append, and true forces Overwrite,
            // which is used for variable-rate hours.
            cboOverwriteAppend.SelectedValue = setToOverwrite ? CalculationOption.Overwrite : CalculationOption.Append;
            cboOverwriteAppend.Enabled = false;
        }


        #region addselectedfields

        /// <summary>
        /// A null or negative index appends. DisplayNo is 1-based: inserting at index 1 gives
        /// DisplayNo 2, and appending to a list that now has 4 items gives DisplayNo 4.
        /// </summary>
        private void AddItemToSelectedFieldsAtIndex(TimesheetField item, int? specificIndex = null)
        {            
            try
            {
                if (specificIndex != null && specificIndex >= 0)
                {
                    lbSelectedFields.Items.Insert(specificIndex.Value, ObjectToListViewItem(item));
                    lbSelectedFields.Items[specificIndex.Value].Selected = true;
                    lbSelectedFields.Select();
                    item.DisplayNo = specificIndex.Value + 1;
                }
                else
                {
                    lbSelectedFields.Items.Add(ObjectToListViewItem(item));
                    item.DisplayNo = lbSelectedFields.Items.Count;
                }
                UpdateDisplayNumbers();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Renumbers fields 1, 2, 3 and so on in list order. A list item whose field is not yet in
        /// TSConfig still uses up a number. For example, after inserting a new field at index 1 of
        /// three items, the existing fields become 1, 3 and 4, leaving 2 for the new one.
        /// </summary>
        private void UpdateDisplayNumbers()
        { 
            if(TSConfig != null && TSConfig.TimesheetFields != null && TSConfig.TimesheetFields.Count > 0 && lbSelectedFields.Items != null && lbSelectedFields.Items.Count > 0)
            {
                int i = 1;
                foreach (ListViewItem item in lbSelectedFields.Items)
                {
                    TimesheetField tsField = TSConfig.TimesheetFields.FirstOrDefault(x=> x == (TimesheetField)item.Tag);
                    if(tsField != null)
                    {
                        tsField.DisplayNo = i;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Item text comes from the field's ToString, and the Tag keeps the field for lookups and
        /// moves.
        /// </summary>
        private ListViewItem ObjectToListViewItem(TimesheetField item)
        { 
            return new ListViewItem(item.ToString()){Tag = item};
        }

        /// <summary>
        /// Creates the field list on first use. When TSConfig is null, the list item stays on
        /// screen but nothing is recorded.
        /// </summary>
        private void AddFieldToTimesheetConfigurationObject(TimesheetField selectedItem)
        {
            try
            {
                if (TSConfig != null)
                {
                    if (TSConfig.TimesheetFields == null)
                    {
                        TSConfig.TimesheetFields = new List<TimesheetField>();
                    }
                    IsDirty = true;
                    TSConfig.TimesheetFields.Add(selectedItem);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        private bool NodeAlreadySelected(TreeNode node)
        {
            try
            {
                // Compares the item Tags with the node's Tag using ==, so a different object with
                // the same key counts as not selected.
                return lbSelectedFields.Items.Cast<ListViewItem>().Count(tf => (TimesheetField)tf.Tag == (TimesheetField)node.Tag) > 0;
            }
            catch
            {
                throw;
            }

        }

        #endregion addselectedfields

        #region removeselectedfields

        /// <summary>
        /// Removes the field from the list and from TSConfig, then rebuilds the tree so the field
        /// reappears there. Precondition: an item is selected, because the index is read from
        /// SelectedIndices[0].
        /// </summary>
        private void RemoveItemFromListBox(object selectedItem)
        {
            try
            {
                if (!AllowRemovalOfFieldsFromTimesheet && selectedItem != null)
                {
                    TimesheetField tf = (TimesheetField)((ListViewItem)selectedItem).Tag;
                    // Only fields that existed when Initialise ran are protected. Fields added
                    // during this session can always be removed.
                    if (OriginalTSConfigFields.Count(x => x.UniqueIdentifierKey == tf.UniqueIdentifierKey) > 0)
                    {
                        MessageBox.Show("You cannot remove a field from the timesheet configuration because you have sent a timesheet to the remote user and the status is 'Waiting for data'. You must download the data from the remote user before removing a field from the timesheet configuration.", @"Timesheet Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }                
                if (selectedItem != null)
                {
                    int selectedIndex = lbSelectedFields.SelectedIndices[0];

                    int decrementValue = RemoveSelectedItem(selectedItem);

                    // Moves the selection to the previous item. For example, removing B from A, B,
                    // C selects A, and removing A selects B, which is now at index 0.
                    if(selectedIndex > 0)
                    { 
                        selectedIndex -= decrementValue;
                    }

                    if (lbSelectedFields.Items.Count > 0 && selectedIndex >= 0)
                    {
                        lbSelectedFields.Items[selectedIndex].Selected = true;
                    }
                    EnableButton(btnLeft, lbSelectedFields.Items.Count > 0);

                    RefreshAvailableTreeView();
                }

                // An empty list leaves nothing to edit, so the column property controls are
                // cleared and disabled.
                if (lbSelectedFields.Items.Count <= 0)
                {
                    DisableColumnProperties();
                }
            }            
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Returns 1 when an item was given and 0 for null. The caller subtracts this to pick the
        /// item to select next.
        /// </summary>
        private int RemoveSelectedItem(object selectedItem)
        {
            try
            {
                int decrementValue = 0;
                if (selectedItem != null)
                {
                    TimesheetField selectedItemFromLb = (TimesheetField)((ListViewItem)selectedItem).Tag;

                    ListViewItem selectedTimesheetField = lbSelectedFields.Items.Cast<ListViewItem>().FirstOrDefault(item => item.Tag == selectedItemFromLb);
                    if (selectedTimesheetField != null)
                    {
                        lbSelectedFields.Items.Remove(selectedTimesheetField);
                    }

                    RemoveFieldFromTimesheetConfiguration(selectedItemFromLb);
                    decrementValue++;
                }

                return decrementValue;
            }
            catch
            {
                throw;
            }
        }

        private void RemoveFieldFromTimesheetConfiguration(TimesheetField selectedItem)
        {
            try
            {
                if ((TSConfig != null) && (TSConfig.TimesheetFields != null))
                {
                    // Removes the entry equal to the list item's Tag. IsDirty is set whether or
                    // not an entry matched.
                    TSConfig.TimesheetFields.Remove(selectedItem);
                    IsDirty = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        #endregion removeselectedfields

        #endregion selectedFieldsListbox

        /// <summary>
        /// The arrow buttons show images, so the grey background is the visible sign that a button
        /// is disabled.
        /// </summary>
        private void EnableButton(Button btn, bool enabled)
        {
            try
            {
                btn.Enabled = enabled;
                btn.BackColor = enabled ? Color.White : Color.LightGray;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        #region "events"

        #region selectedUnselectedListboxes

        private void btnLeft_Click(object sender, EventArgs e)
        {
            try
            {
                if (lbSelectedFields.SelectedItems != null && lbSelectedFields.SelectedItems.Count > 0)
                {
                    RemoveItemFromListBox(lbSelectedFields.SelectedItems[0]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// The cast assumes the combo is bound to EmployeeSortOrder values. Resetting ComboOpen
        /// lets drags from the list start again after the drop-down closes.
        /// </summary>
        private void cboDisplayOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (TSConfig != null)
                {
                    TSConfig.EmployeeSortOrder = (EmployeeSortOrder)cboDisplayOrder.SelectedValue;
                    IsDirty = true;
                }
                ComboOpen = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }
        #endregion selectedUnselectedListboxes

        #region TemplateSettings

        private void cboGrouping_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cboGrouping.SelectedValue != null)
                {
                    // The grouping whose underlying value is -1 clears and disables sub-totals.
                    // Any other grouping re-enables the check box but leaves it unchecked.
                    if ((int)cboGrouping.SelectedValue == -1)
                    {
                        DisableSubTotals();
                    }
                    else
                    {
                        if(!chkDisplaySubTotals.Enabled)
                        {
                            chkDisplaySubTotals.Enabled = true;
                        }
                    }
                    if (TSConfig != null)
                    {
                        TSConfig.EmployeeGroupOrder = (EmployeeGrouping)cboGrouping.SelectedValue;
                        IsDirty = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Also fires when DisableSubTotals unchecks the box, so the configuration follows that
        /// forced change.
        /// </summary>
        private void chkDisplaySubTotals_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (TSConfig != null)
                {
                    TSConfig.DisplaySubTotals = chkDisplaySubTotals.Checked;
                    IsDirty = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }
        #endregion TemplateSettings

        #region InputDataSettings

        #region treeviewRightHandSide

        /// <summary>
        /// Sends the tree's current selection, which CopyNodeToSelectedFields ignores unless it is
        /// a leaf field node.
        /// </summary>
        private void btnRight_Click(object sender, EventArgs e)
        {
            try
            {
                CopyNodeToSelectedFields(tvAvailableFields.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Uses SelectedNode rather than the clicked node from the event arguments.
        /// </summary>
        private void tvAvailableFields_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                CopyNodeToSelectedFields(tvAvailableFields.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        private void tvAvailableFields_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                AvailableFieldSelected();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Enables the right arrow only for a leaf field node. It also clears the list selection so
        /// that only one side is active at a time.
        /// </summary>
        private void AvailableFieldSelected()
        {
            EnableButton(btnRight, (tvAvailableFields.SelectedNode != null && (tvAvailableFields.SelectedNode.Tag != null && tvAvailableFields.SelectedNode.Tag.GetType() == typeof(TimesheetField) && tvAvailableFields.SelectedNode.Nodes.Count == 0)));
            EnableButton(btnLeft, false);
            lbSelectedFields.SelectedIndices.Clear();   
        }
        #endregion treeviewRightHandSide

        #region listviewLeftHandSide

        /// <summary>
        /// Same removal path as the left arrow, applied to the first selected item.
        /// </summary>
        private void lbSelectedFields_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (lbSelectedFields.SelectedItems != null && lbSelectedFields.SelectedItems.Count > 0)
                {
                    RemoveItemFromListBox(lbSelectedFields.SelectedItems[0]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Keeps the left arrow in step with the selection, disables the right arrow while a list
        /// item is selected, and keeps keyboard focus in the list.
        /// </summary>
        private void lbSelectedFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                EnableButton(btnLeft, (lbSelectedFields.SelectedItems != null && lbSelectedFields.SelectedItems.Count > 0));
                if (lbSelectedFields.SelectedItems.Count > 0)
                {
                    EnableButton(btnRight, false);
                }
                lbSelectedFields.Select();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        #endregion listviewLeftHandSide

        #region dragdrop

        /// <summary>
        /// Passes the TreeNode itself as drag data. The list's drop handler reads it back by its
        /// type name.
        /// </summary>
        private void tvAvailableFields_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Set the drag node and initiate the DragDrop 
            DoDragDrop((e.Item), DragDropEffects.Move);
        }

        /// <summary>
        /// Accepts any drag as a move. The drop handler decides what the data is.
        /// </summary>
        private void lbSelectedFields_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Converts the screen drop point to list coordinates. The item under the pointer gives the
        /// index; a drop on empty space appends a tree node, or passes -1 for a reorder, which only
        /// reselects.
        /// </summary>
        private void lbSelectedFields_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                Point point = ((ListView)sender).PointToClient(new Point(e.X, e.Y));
                ListViewItem indexItem = ((ListView)sender).GetItemAt(point.X, point.Y);
                int? intArray = null;

                if (indexItem != null)
                {
                    intArray = indexItem.Index;
                }

                if (e.Data.GetData("System.Windows.Forms.TreeNode") != null)
                {
                  CopyNodeToSelectedFields((TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode"), intArray);
                }
                else if (e.Data.GetData("System.Windows.Forms.ListViewItem") != null)
                {
                    ListViewItem selectedFieldItem = (ListViewItem)e.Data.GetData("System.Windows.Forms.ListViewItem");
                    MoveSelectedFields(selectedFieldItem, intArray ?? -1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Recorded on every press so MouseMove can measure the drag distance from it.
        /// </summary>
        private void lbSelectedFields_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownPos = e.Location;
        }

        /// <summary>
        /// Accepts any drag. Data that is not a ListViewItem reaches RemoveItemFromListBox as null
        /// and removes nothing.
        /// </summary>
        private void tvAvailableFields_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Dropping a list item onto the tree removes it from the configuration, using the same
        /// checks as the left arrow.
        /// </summary>
        private void tvAvailableFields_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                RemoveItemFromListBox(e.Data.GetData("System.Windows.Forms.ListViewItem"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        private void lbSelectedFields_MouseMove(object sender, MouseEventArgs e)
        {
            // Has the left mouse button button been pressed 
            if ((e.Button == MouseButtons.Left) && !(ComboOpen))
            {
                // Has the mouse been dragged a distance significantly greater than a 
                // normal press. 
                if ((Math.Abs(e.X - MouseDownPos.X) >= System.Windows.Forms.SystemInformation.DoubleClickSize.Width || (Math.Abs(e.Y - MouseDownPos.Y) >= System.Windows.Forms.SystemInformation.DoubleClickSize.Height)))
                {
                    // A drag starts only when an item is selected. The left arrow is enabled here
                    // because the drag can end in a removal.
                    if (lbSelectedFields.SelectedItems != null && lbSelectedFields.SelectedItems.Count > 0)
                    {
                        EnableButton(btnLeft, true);
                        // Start the drag drop operation 
                        DoDragDrop(lbSelectedFields.SelectedItems[0], DragDropEffects.Move);
                    }
                }
            }
        }
        #endregion dragdrop

        #region EditLabel

        /// <summary>
        /// Null, empty or whitespace labels leave the field's alias as it was. The new text is
        /// applied to the single selected item rather than to the item index in the event
        /// arguments.
        /// </summary>
        private void lbSelectedFields_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if(lbSelectedFields.SelectedItems != null && lbSelectedFields.SelectedItems.Count == 1)
            {
                if(!String.IsNullOrWhiteSpace(e.Label))
                { 
                    ((TimesheetField)lbSelectedFields.SelectedItems[0].Tag).ColumnAlias = e.Label;
                    IsDirty = true;
                }    
            }
        }

        #endregion ediutlabel

        #region btnUpDown

        /// <summary>
        /// At the top, the target index is -1, which MoveSelectedFields treats as out of range.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (lbSelectedFields.SelectedItems != null && lbSelectedFields.SelectedItems.Count > 0)
            {
                ListViewItem selectedFieldItem = lbSelectedFields.SelectedItems[0];
                MoveSelectedFields(selectedFieldItem, selectedFieldItem.Index - 1);
            }
        }

        /// <summary>
        /// At the bottom, the target equals Items.Count, which is also out of range.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (lbSelectedFields.SelectedItems != null && lbSelectedFields.SelectedItems.Count > 0)
            {
                ListViewItem selectedFieldItem = lbSelectedFields.SelectedItems[0];
                MoveSelectedFields(selectedFieldItem, selectedFieldItem.Index + 1);
            }
        }

        #endregion btnUpDown
        #endregion InputDataSettings

        #region columnproperties

        private void txtMaxValue_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Fills the column property controls from the item in the event, whether it is being
        /// selected or deselected. Date fields and the read-only annual salary have nothing to
        /// edit, hours fields add the variable-rate option, and every other field can edit the
        /// maximum value and the overwrite choice.
        /// </summary>
        private void lbSelectedFields_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.Item != null)
            {
                TimesheetField isFixed = (TimesheetField)e.Item.Tag;

                if (isFixed.Type == ElementType.SSPDates || isFixed.Type == ElementType.HolidayDates || (isFixed.Type == ElementType.AnnualSalary && isFixed.ReadOnly))
                {
                    DisableColumnProperties();
                }

                else if (isFixed.Type == ElementType.HoursType)
                {
                    PopulateVariableRateWithField(isFixed);
                    // A variable-rate hours field is locked to Overwrite. For a fixed-rate field
                    // the user can choose.
                    if (!isFixed.FixedRate)
                    {
                        DisableOverwriteAppend(true);
                    }
                    else
                    {
                        cboOverwriteAppend.Enabled = true;
                    }

                    txtMaxValue.Enabled = true;
                    PopulateMaxValueWithField(isFixed);
                    // Shows the field's stored choice with the guard flag set, so only viewing the
                    // field does not mark the control dirty.
                    PopulateAppendOverwriteWithField(isFixed);
                }
                else
                {
                    DisableVariableRate();
                    txtMaxValue.Enabled = true;
                    cboOverwriteAppend.Enabled = true;
                    PopulateMaxValueWithField(isFixed);
                    PopulateAppendOverwriteWithField(isFixed);
                }
            }
            // Resets ComboOpen after a selection change so that list drags are possible again.
            ComboOpen = false;

        }

        /// <summary>
        /// Used whenever no editable field is in view. The side effects of the overwrite and
        /// variable-rate changes are described at those methods.
        /// </summary>
        private void DisableColumnProperties()
        {
            txtMaxValue.Text = "0.00";
            txtMaxValue.Enabled = false;
            DisableOverwriteAppend();
            DisableVariableRate();
        }

        /// <summary>
        /// Applied when focus leaves the box. Blank text becomes "0.00" and is stored as 0. Text
        /// that does not parse as a double in the current culture leaves MaxValue unchanged. For
        /// example, "12.5" stores 12.5 but is not reformatted.
        /// </summary>
        private void txtMaxValue_Leave(object sender, EventArgs e)
        {
            if (lbSelectedFields.SelectedItems != null && lbSelectedFields.SelectedItems.Count > 0)
            {
                TimesheetField timesheetField = TSConfig.TimesheetFields.FirstOrDefault(x => x == (TimesheetField)lbSelectedFields.SelectedItems[0].Tag);
                if (timesheetField != null)
                {
                    if(String.IsNullOrWhiteSpace(txtMaxValue.Text))
                    {
                        txtMaxValue.Text = "0.00";
                    }
                    double maxValue = 0.0;
                    if (double.TryParse(txtMaxValue.Text, out maxValue))
                    {
                        timesheetField.MaxValue = maxValue;
                        IsDirty = true;
                    }
                }
            }
        }

        private void cboOverwriteAppend_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (lbSelectedFields.SelectedItems != null && lbSelectedFields.SelectedItems.Count > 0)
                {
                    TimesheetField timesheetField = TSConfig.TimesheetFields.FirstOrDefault(x => x == (TimesheetField)lbSelectedFields.SelectedItems[0].Tag);
                    if (timesheetField != null)
                    {
                        // Also runs when the value is set by code; in that case the field is
                        // updated but IsDirty is left alone only while the guard flag is set.
                        timesheetField.Overwrite = (CalculationOption)cboOverwriteAppend.SelectedValue == CalculationOption.Overwrite;
                        if (!userClickedOnSelectedFieldsList) { IsDirty = true; }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Only HoursType fields are changed. Checking the box makes the rate variable and forces
        /// Overwrite; unchecking restores the field's stored overwrite choice in an enabled combo.
        /// </summary>
        private void chkVariableRate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (lbSelectedFields.SelectedItems != null && lbSelectedFields.SelectedItems.Count > 0)
                {
                    TimesheetField timesheetField = TSConfig.TimesheetFields.FirstOrDefault(x => x == (TimesheetField)lbSelectedFields.SelectedItems[0].Tag);
                    if (timesheetField != null)
                    {
                        if (timesheetField.Type == ElementType.HoursType)
                        {
                            timesheetField.FixedRate = !chkVariableRate.Checked;
                            if (!timesheetField.FixedRate)
                            {
                                DisableOverwriteAppend(true);
                            }
                            else
                            {
                                cboOverwriteAppend.Enabled = true;
                                PopulateAppendOverwriteWithField(timesheetField);
                            }
                            IsDirty = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                Logger.LogException(ex);
            }
        }

        #endregion columnproperties

        #region bottomrow

        /// <summary>
        /// Entering the tree clears the list selection and disables the column properties, so they
        /// never show a field that is not selected.
        /// </summary>
        private void tvAvailableFields_Enter(object sender, EventArgs e)
        {
            AvailableFieldSelected();
            DisableColumnProperties(); 
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Copies the combos' current values into TSConfig even if no change event has already
            // stored them.
            UpdateSortAndGroupOrderOnTSConfig();
            if (OKClickedEvent != null)
            {
                OKClickedEvent();
            }
        }

        private void UpdateSortAndGroupOrderOnTSConfig()
        {
            if (TSConfig != null)
            {
                TSConfig.EmployeeSortOrder = (EmployeeSortOrder)cboDisplayOrder.SelectedValue;
                TSConfig.EmployeeGroupOrder = (EmployeeGrouping)cboGrouping.SelectedValue;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Same copy as OK before the host is told to save.
            UpdateSortAndGroupOrderOnTSConfig();
            if (SaveClickedEvent != null)
            {
                SaveClickedEvent();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel also writes the combo values into TSConfig. Discarding changes is left to the
            // host.
            UpdateSortAndGroupOrderOnTSConfig();
            if (CancelClickedEvent != null)
            {
                CancelClickedEvent();
            }
        }

        /// <summary>
        /// Tab from the Cancel button wraps focus back to the display order combo instead of
        /// leaving the control. Shift+Tab produces a different key value and takes the normal path.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                Control control = this.FindFocusedControl(this);
                if (control != null)
                {
                    if (control.Name == "btnCancel")
                    {
                        cboDisplayOrder.Focus();
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Follows ActiveControl through nested containers down to the innermost focused control.
        /// It returns null if a container has no active control, and the caller checks for that.
        /// </summary>
        private Control FindFocusedControl(Control control)
        {
            var container = control as IContainerControl;
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as IContainerControl;
            }
            return control;
        }

        void btnCancel_Leave(object sender, EventArgs e)
        {
            
        }

        void TSC_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #endregion bottomrow

        #endregion events

        /// <summary>
        /// When focus enters the list with nothing selected, the first item's properties are shown
        /// by calling the selection handler directly, without selecting the item.
        /// </summary>
        private void lbSelectedFields_Enter(object sender, EventArgs e)
        {
            if (lbSelectedFields.SelectedItems.Count == 0 && lbSelectedFields.Items.Count > 0)
            {
                lbSelectedFields_ItemSelectionChanged(sender, new ListViewItemSelectionChangedEventArgs(lbSelectedFields.Items[0], 0, true));
            }   
        }

        /// <summary>
        /// Marks a drop-down as open; selection handlers clear the flag.
        /// </summary>
        private void cboDisplayOrder_DropDown(object sender, EventArgs e)
        {
            ComboOpen = true;
        }

        private void cboGrouping_DropDown(object sender, EventArgs e)
        {
            ComboOpen = true;
        }

        private void cboOverwriteAppend_DropDown(object sender, EventArgs e)
        {
            ComboOpen = true;
        }

        /// <summary>
        /// Unchecking zeroes the day count, which through its change handler also stores 0 in
        /// daysBeforeDue, and then disables the spinner and its label.
        /// </summary>
        private void EmailReminders_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEnableEmailReminders.Checked)
            {
                lblDaysBeforeDue.Enabled = true;
                numDaysBeforeDue.Enabled = true;
            }
            else
            {
                lblDaysBeforeDue.Enabled = false;
                numDaysBeforeDue.Value = 0;
                numDaysBeforeDue.Enabled = false;
            }
            TSConfig.emailReminders = chkEnableEmailReminders.Checked;
            IsDirty = true;
        }

        /// <summary>
        /// The designer sets the spinner to read-only, so the value changes only through its
        /// arrows, in whole steps from 0 to 9.
        /// </summary>
        private void numDaysBeforeDue_ValueChanged(object sender, EventArgs e)
        {
            TSConfig.daysBeforeDue = Convert.ToInt32(numDaysBeforeDue.Value);
            IsDirty = true;
        }

        /// <summary>
        /// Clicking the label toggles the check box, which runs the same reminder handler as
        /// clicking the box itself.
        /// </summary>
        private void lblEnableEmailReminders_Click(object sender, EventArgs e)
        {
            if (chkEnableEmailReminders.Checked)
            {
                chkEnableEmailReminders.Checked = false;
            }
            else
            {
                chkEnableEmailReminders.Checked = true;
            }
        }
    }
}
