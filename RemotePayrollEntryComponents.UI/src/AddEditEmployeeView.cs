/*
 * Edits one payroll employee in a tab control whose pages, labels and editors are generated at
 * runtime from tab card definitions. The constructor prepares a working copy (_employee) of the
 * period's employee (_employeeOriginal) and creates the presenter. InitView then builds pages
 * whose editors are bound to that copy or synced into it by hand, and every edit sets IsDirty,
 * which drives the save buttons. Save runs Valid, then SaveEmployee copies the working copy back
 * and saves the whole payroll period through the DAO. The arrow buttons close the current employee
 * and load a neighbour into the same view.
 */
using System.Text;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.Log;
using RemotePayrollEntryComponents.UI.Helpers;
using RemotePayrollEntryComponents.UI.Windows_Application;
using RemotePayrollEntryComponents.UI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Data.Utils;
using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using RemoteEntryPayrollModule;
using Label = DevExpress.XtraEditors.LabelControl;
using TabControl = RemoteEntryWebModels.TabControl;

namespace RemotePayrollEntryComponents.UI
{
	public class AddEditEmployeeView : UserControl, IAddEditEmployeeView, IRemoteEntryView
	{
		private IPayrollDao _dao;
		/// <summary>
		/// Notes shown under the tabs, keyed by lower-cased tab caption; entries under the key
		/// "allpages" are appended on every tab (see tabEmployeeDetails_SelectedPageChanged).
		/// </summary>
		private Dictionary<string, List<string>> _tabPageNotes;
		private AddEditEmployeePresenter _presenter;
		/// <summary>
		/// Validation types per control ("REQUIRED", "TAXCODE", "NINUMBER", "EXISTS"), filled by
		/// CreateControl through AddValidateField. Valid walks every entry on save, and
		/// GenericControl_Validating checks one control as focus leaves it.
		/// </summary>
		private Dictionary<Control, List<string>> _validateFields = new Dictionary<Control, List<string>>();
		/// <summary>
		/// _employee is the working copy the editors bind to. _employeeOriginal is the employee
		/// object held by the payroll period, which changes only when SaveEmployee copies the
		/// working copy back. _employeeOriginalFromFile is the version returned by
		/// OriginalDataHelper for comparison and can be null.
		/// </summary>
		private Employee _employee;
		private Employee _employeeOriginal;
		private Employee _employeeOriginalFromFile = null;

		/// <summary>
		/// Default field colours, captured from the Forename editor the first time it is validated.
		/// While still Color.Empty nothing has been captured; control_Validated puts these back
		/// when the original-data check returns false.
		/// </summary>
		private Color OriginalFieldBackColour;
		private Color OriginalFieldForeColour;
		private List<Employee> _allEmployees;
		private PayrollPeriod _payrollPeriod;
		private HoursGrid _hoursGrid;
		private PayElementsGrid _eleGrid;
		private StatutorySharedParentalGrid _statSharedParentalPayGrid;
		/// <summary>
		/// Memo editors are not data-bound: each MemoEdit maps to one (owning object, property,
		/// source) tuple per line, in order, and MemoEditSync writes line i into tuple i.
		/// </summary>
		private Dictionary<MemoEdit, List<Tuple<object, PropertyInfo, object>>> _multiLineBindings { get; set; }
		/// <summary>
		/// One binding tuple per combo. Item3 holds the payroll list the selections came from when
		/// they were taken from a payroll property, otherwise null. ComboBoxEditSync writes the
		/// selection through Item1 and Item2.
		/// </summary>
		private Dictionary<ComboBoxEdit, Tuple<object, PropertyInfo, object>> _comboBoxBindings { get; set; }
		/// <summary>
		/// Per combo, a list of (item index, rules) pairs. The index is the position the selection
		/// had when it was added, and Cbo_SelectedIndexChanged compares it with SelectedIndex.
		/// </summary>
		private Dictionary<ComboBoxEdit, List<KeyValuePair<int, List<TabControlSelectionRule>>>> _comboBoxEventRules { get; set; }
		private EmployeeStandardCosting _escControl;
		private XtraTabPage _errorTab;
		private Control _errorControl;
		private bool _isNew;
		private bool _allowEdit;
		private bool _isDirty;
		private bool _isMovingEmployees;
		protected ProgressControl _savingProgress;
		private bool isHR = false;
		/// <summary>
		/// Layout grid for generated fields: each page is split into NO_COLS columns and NO_ROWS
		/// rows inside a PADDING_X by PADDING_Y margin (see PositionControl).
		/// </summary>
		private const int NO_COLS = 2;
		private const int NO_ROWS = 12;
		private const int PADDING_X = 15;
		private const int PADDING_Y = 15;
		/// <summary>
		/// Combos that carry selection rules, queued by CreateComboBox and fired once at the end of
		/// InitView. A combo is queued once per rule-bearing selection, so it can appear more than
		/// once.
		/// </summary>
		private List<Control> _controlsWithRulesToFireOnLoad = null;

		protected SerializableAppearanceObject _serializableDateAppearanceObject1 = new SerializableAppearanceObject();
		protected SerializableAppearanceObject _serializableDateAppearanceObject2 = new SerializableAppearanceObject();
		protected SerializableAppearanceObject _serializableDateAppearanceObject3 = new SerializableAppearanceObject();
		protected SerializableAppearanceObject _serializableDateAppearanceObject4 = new SerializableAppearanceObject();

		/// <summary>
		/// Easing function of transition animation.
		/// </summary>
		private DevExpress.Data.Utils.IEasingFunction myEasingFunc = new BackEase();

		public event EventHandler<EmployeeEditEventArgs> EmployeeSaved;

		public AddEditEmployeeView(IPayrollDao dao, EmployeeEditEventArgs employeeArgs, Dictionary<string, List<string>> tabPageNotes)
		{
			_tabPageNotes = tabPageNotes;

			// The designer controls must exist before CreateSaving adds the overlay and
			// UpdateEmployeeData touches the title, the tab control and the transition manager.
			InitializeComponent();
			_isDirty = false;
			_dao = dao;
			// Looked up by the selected period's payroll date. MoveEmployee replaces it each time
			// another employee is loaded.
			_employeeOriginalFromFile = OriginalDataHelper.Singleton.Instance.GetOriginalEmployee(dao.SelectedPayrollPeriod.PayrollDate, employeeArgs.Employee);

			_allEmployees = employeeArgs.EmployeesInGridOrder;
			_payrollPeriod = employeeArgs.SelectedPayrollPeriod;
			// A submitted period is shown read-only: _allowEdit gates every generated editor, the
			// grids and both save buttons.
			_allowEdit = _payrollPeriod.Status != PayrollStatus.Submitted;

			CreateSaving();

			// UpdateEmployeeData builds the working copy from the passed employee. _presenter is
			// still null here, so this call does not build the pages; the presenter is created
			// further down.
			_employee = null;
			UpdateEmployeeData(employeeArgs.Employee);
			// Lazy query over the account's payrolls for the selected period; each Count() and
			// ToList() below evaluates it again.
			IEnumerable<Payroll> payrolls = _dao.AccountSettings.Payrolls.Where(x => x.PID == _dao.SelectedPayrollPeriod.PID);

			// When the selected payroll has no department list yet but the employee has a
			// DepartmentId, a one-entry list is made from the employee's own Dept name and id. The
			// id goes through ToString and Int32.Parse, so DepartmentId 7 becomes ProductID 7.
			if (_employee.DepartmentId != null && payrolls != null && payrolls.Count() > 0 && payrolls.ToList()[0].Departments == null)
			{
				var deptId = _employee.DepartmentId == null ? "" : _employee.DepartmentId.ToString();
				(_dao.AccountSettings.Payrolls.Where(x => x.PID == _dao.SelectedPayrollPeriod.PID).SingleOrDefault()).Departments = new List<Department>
				{
					new Department
					{
						Name = _employee.Dept,
						ProductID = Int32.Parse(deptId)
					}
				};
			}

			// isHR is true when any payroll on the account, not only the selected one, has
			// RemoteSystemType JalviFen. It changes how the hours grid matches and filters rows.
			isHR = _dao.AccountSettings.Payrolls.Where(x => x.RemoteSystemType == RemoteSystemType.JalviFen).Count() > 0;
			if (isHR)
			{
				// In such sessions an employee may carry a department name without an id. The name
				// is looked up case-insensitively in the selected payroll's departments, and the
				// list is created if null. When the name is missing, a department is appended with
				// an id one above the highest ProductID, or 1 for an empty list, and the employee
				// takes that id. With existing ids 3 and 8, the new department gets 9.
				if (_employee.DepartmentId == null && !string.IsNullOrWhiteSpace(_employee.Dept))
				{
					var depts = (_dao.AccountSettings.Payrolls.Where(x => x.PID == _dao.SelectedPayrollPeriod.PID).SingleOrDefault()).Departments;
					if (depts == null)
					{
						(_dao.AccountSettings.Payrolls.Where(x => x.PID == _dao.SelectedPayrollPeriod.PID).SingleOrDefault()).Departments = new List<Department> { };
						depts = (_dao.AccountSettings.Payrolls.Where(x => x.PID == _dao.SelectedPayrollPeriod.PID).SingleOrDefault()).Departments;
					}
					var deptNameToFind = _employee.Dept;

					if (depts.Where(d => d.Name.ToLower() == deptNameToFind.ToLower()).Count() == 0)
					{
						var newId = 1;
						if (depts.Count() > 0)
						{
							var maxDept = depts.OrderByDescending(d => d.ProductID).First();
							if (maxDept != null)
							{
								newId = maxDept.ProductID + 1;
							}
						}
						(_dao.AccountSettings.Payrolls.Where(x => x.PID == _dao.SelectedPayrollPeriod.PID).SingleOrDefault()).Departments.Add(new Department
						{
							Name = deptNameToFind,
							ProductID = newId
						});

						_employee.DepartmentId = newId;
					}
				}
			}

			// Same fallback as for departments: a one-entry account group list built from the
			// employee's AccountGroup name and AccountGroupId when the payroll has none.
			if (_employee.AccountGroupId != null && payrolls != null && payrolls.Count() > 0 && payrolls.ToList()[0].AccountGroups == null)
			{
				var ddId = _employee.AccountGroupId == null ? "" : _employee.AccountGroupId.ToString();
				(_dao.AccountSettings.Payrolls.Where(x => x.PID == _dao.SelectedPayrollPeriod.PID).SingleOrDefault()).AccountGroups = new List<AccountGroup>
				{
					new AccountGroup
					{
						Name = _employee.AccountGroup,
						ProductID = Int32.Parse(ddId)
					}
				};
			}
			// _isNew decides whether RemoveEmployee drops the employee from the period when the
			// view closes without saving; SaveEmployee clears it.
			_isNew = employeeArgs.IsNewEmp;
			_presenter = new AddEditEmployeePresenter(this, dao);
			// Sets the director combo from the employee's stored calc method, if that combo exists
			// at this point.
			SelectCorrectItemInControls();

			SetButtonsState();

			btnRight.Cursor = Cursors.Hand;
			btnLeft.Cursor = Cursors.Hand;

			// Hides the off-payroll controls when no payroll has RemoteSystemType JalviFen;
			// InitView repeats this after building each page.
			HideControls();
		}

		/// <summary>
		/// Recomputes the same test as the isHR field on every call.
		/// </summary>
		private bool IsSessionHR()
		{
			return _dao.AccountSettings.Payrolls.Where(x => x.RemoteSystemType == RemoteSystemType.JalviFen).Count() > 0;
		}

		/// <summary>
		/// Controls are found by name anywhere below this view. Names come from
		/// GenerateValidControlName, which appends a count to a repeated name, so both the plain
		/// and the suffixed off-payroll check box names are looked up.
		/// </summary>
		private void HideControls()
		{
			if (!IsSessionHR())
			{
				// HIDE OFF PAYROLL CONTROLS
				var control = this.Controls.Find("chkOffPayrollWorker1", true).SingleOrDefault();
				if (control != null)
					control.Visible = false;
				control = this.Controls.Find("chkOffPayrollWorker", true).SingleOrDefault();
				if (control != null)
					control.Visible = false;
				control = this.Controls.Find("lblOffPayrollWorker", true).SingleOrDefault();
				if (control != null)
					control.Hide();
			}
		}

		/// <summary>
		/// Initialises the controls with the employee data
		/// </summary>
		/// <param name="employee"></param>
		private void UpdateEmployeeData(Employee employee)
		{
			// Each call starts new binding dictionaries because InitView rebuilds every editor and
			// the old editors go with the cleared pages. The steps run in order: store the
			// original, derive the working copy, refresh the title, register the tab control with
			// the transition manager once, then ask the presenter to rebuild the pages at the
			// current tab index.
			_multiLineBindings = new Dictionary<MemoEdit, List<Tuple<object, PropertyInfo, object>>>();
			_comboBoxBindings = new Dictionary<ComboBoxEdit, Tuple<object, PropertyInfo, object>>();
			_comboBoxEventRules = new Dictionary<ComboBoxEdit, List<KeyValuePair<int, List<TabControlSelectionRule>>>>();

			_employeeOriginal = employee;
			CreateDummyEmployee();
			DisplayTitle();
			if (trmTransitionManager.Transitions[tabEmployeeDetails] == null)
			{
				Transition transition = new Transition { Control = tabEmployeeDetails };
				trmTransitionManager.Transitions.Add(transition);
			}

			if (_presenter != null)
			{
				_presenter.InitView(tabEmployeeDetails.SelectedTabPageIndex);
			}

			SetButtonsState();
		}

		public void SelectCorrectItemInControls()
		{
			// Setting SelectedIndex raises the combo's change handlers, which set IsDirty. The
			// flag is saved first and restored afterwards, so a programmatic selection does not
			// mark the employee as changed.
			var isDirty = IsDirty;

			var customLawController = this.Controls.Find("cboDirector", true);
			if (customLawController != null && customLawController.Length > 0)
			{
				var cbo = (ComboBoxEdit)customLawController[0];
				// Index mapping: 0 = unset or Unknown, 1 = AVT525, 2 = Annual.
				// GetCurrentSelectedDirectorNICalcMethod reads it back with the same mapping, so
				// the two must change together. Any other value leaves the selection as it is.
				switch (_employee.EmploymentDetails.DirectorNICalcMethod)
				{
					case null:
					case DirectorNICalcMethod.Unknown:
						cbo.SelectedIndex = 0;
						break;
					case DirectorNICalcMethod.AVT525:
						cbo.SelectedIndex = 1;
						break;
					case DirectorNICalcMethod.Annual:
						cbo.SelectedIndex = 2;
						break;
				}
			}
			IsDirty = isDirty;
		}

		public Employee CreateDummyEmployee()
		{
			// Missing basic, employment, bank and period-data objects are first created on the
			// original itself. The new Employee gets every sub-object, including statutory
			// details, before Comparer.CopyEmployee fills it from the original.
			CreateDummyProperties(_employeeOriginal);
			Employee employee = new Employee();

			CreateDummyProperties(employee, true);
			Comparer.CopyEmployee(_employeeOriginal, employee);
			// Ensures at least one shared parental row, because CreateGroup fills its partner and
			// weeks editors from SharedParentalDetails[0].
			if (employee.StatutoryDetails.SharedParentalDetails.Count == 0) employee.StatutoryDetails.SharedParentalDetails = AddBlankStatutorySharedParentalItems();

			employee.StartTrackingObjects();
			_employee = employee;
			return employee;
		}


		private void CreateDummyProperties(Employee employee, bool createStatutoryDetails = false)
		{
			employee.BasicDetails = employee.BasicDetails ?? new EmployeeBasicDetails();
			employee.EmploymentDetails = employee.EmploymentDetails ?? new EmployeeEmploymentDetails();
			employee.BankDetails = employee.BankDetails ?? new EmployeeBankDetails();

			if (createStatutoryDetails)
			{
				CreateStatutoryDetails(employee);
			}

			employee.PeriodData = employee.PeriodData ?? new TimesheetPeriodData();
		}

		public void CreateStatutoryDetails(Employee employee)
		{
			employee.StatutoryDetails = employee.StatutoryDetails ?? new EmployeeStatutoryDetails();
			employee.StatutoryDetails.MaternityDetails = employee.StatutoryDetails.MaternityDetails ?? new EmployeeStatutoryMaternityDetails();
			employee.StatutoryDetails.PaternityDetails = employee.StatutoryDetails.PaternityDetails ?? new EmployeeStatutoryPaternityDetails();
			employee.StatutoryDetails.AdoptionDetails = employee.StatutoryDetails.AdoptionDetails ?? new EmployeeStatutoryAdoptionDetails();
			employee.StatutoryDetails.PaternityAdoptionDetails = employee.StatutoryDetails.PaternityAdoptionDetails ?? new EmployeeStatutoryPaternityAdoptionDetails();
			employee.StatutoryDetails.SharedParentalDetails = employee.StatutoryDetails.SharedParentalDetails ?? new List<EmployeeStatutorySharedParentalDetails>();

			if (employee.StatutoryDetails.WorkingPatterns == null)
			{
				employee.StatutoryDetails.WorkingPatterns = new EmployeeWorkingPatterns();
				employee.StatutoryDetails.WorkingPatterns.SSPQualifyingDays = new List<DayOfWeek>();
				// The default Monday to Friday qualifying days are applied only when the original
				// has no ProductEID (null or 0); other employees get an empty list. The test reads
				// _employeeOriginal, whichever employee is passed in.
				if (_employeeOriginal.ProductEID == null || _employeeOriginal.ProductEID == 0)
				{
					employee.StatutoryDetails.WorkingPatterns.SSPQualifyingDays.Add(DayOfWeek.Monday);
					employee.StatutoryDetails.WorkingPatterns.SSPQualifyingDays.Add(DayOfWeek.Tuesday);
					employee.StatutoryDetails.WorkingPatterns.SSPQualifyingDays.Add(DayOfWeek.Wednesday);
					employee.StatutoryDetails.WorkingPatterns.SSPQualifyingDays.Add(DayOfWeek.Thursday);
					employee.StatutoryDetails.WorkingPatterns.SSPQualifyingDays.Add(DayOfWeek.Friday);
				}
			}
		}

		public List<EmployeeStatutorySharedParentalDetails> AddBlankStatutorySharedParentalItems()
		{
			EmployeeStatutorySharedParentalDetails newItem = new EmployeeStatutorySharedParentalDetails();

			// A single blank row with zero weeks. SaveStatutaryPayments drops rows like this when
			// all their fields are empty.
			newItem.NumberOfWeeksToPay = 0;

			return new List<EmployeeStatutorySharedParentalDetails> { newItem };
		}

		/// <summary>
		/// Sets a slide-fade effect in the given direction on the transition registered for
		/// tabEmployeeDetails in UpdateEmployeeData. MoveEmployee calls it before the next
		/// employee's pages are built.
		/// </summary>
		public void CreateTransition(PushEffectOptions opt)
		{
			_ = new Transition();
			SlideFadeTransition slidingControlTransition = new SlideFadeTransition();

			slidingControlTransition.Parameters.EffectOptions = opt;
			trmTransitionManager.Transitions[tabEmployeeDetails].TransitionType = (ITransitionAnimator)slidingControlTransition;
			trmTransitionManager.FrameCount = 250;
			trmTransitionManager.FrameInterval = 5000;
		}

		/// <summary>
		/// Disposes every child control and clears the dirty flag; exceptions raised while doing so
		/// are swallowed.
		/// </summary>
		public void DisposeControl()
		{
			try
			{
				if (Controls != null)
				{
					foreach (var ctl in Controls)
					{
						((Control)ctl).Dispose();
					}
				}
				IsDirty = false;
				base.Dispose();
			}
			catch
			{
			}
			base.Dispose();
		}

		public void ShowErrorMessage(string message, string caption)
		{
			MessageBox.Show(message, caption);
		}

		/// <summary>
		/// The event carries the saved employee and the current _isNew value; the employee list
		/// argument is null.
		/// </summary>
		public void RaiseEmployeeSaved(Employee employee)
		{
			if (EmployeeSaved != null)
				EmployeeSaved(this, new EmployeeEditEventArgs(employee, null, _isNew));
		}

		public Employee Employee => _employee;

		public void ShowPleaseWait()
		{
			progressPnl.Show();
		}


		public void HidePleaseWait()
		{
			progressPnl.Hide();
		}

		/// <summary>
		/// if the employee has changes then ask if user wants to save them 
		/// if the user does not want to save remove employee from period and return true
		/// if not employee then return true;
		/// </summary>
		/// <returns></returns>
		public bool Close()
		{
			// MoveEmployee calls this as well as the host, and false keeps the view on the current
			// employee. Choosing Yes closes only if Save succeeds, so a validation failure keeps
			// the view open; Cancel also keeps it.
			if (HasChanges())
			{
				DialogResult result = MessageBox.Show("You have made changes. Do you want to save them?",
													 "Save Changes",
													 MessageBoxButtons.YesNoCancel);
				if (result == DialogResult.Yes)
				{
					if (!Save())
						return false;
				}
				else if (result == DialogResult.Cancel)
					return false;
				else
				{
					// Choosing No discards the edits: a new employee is removed from the period,
					// and the dirty flag is cleared so no further prompt appears.
					RemoveEmployee();
					IsDirty = false;
				}
			}
			else
			{
				// With no changes a new employee is removed as well, so an added employee that was
				// never edited does not stay in the period.
				RemoveEmployee();
			}
			// Lets pending UI messages run before the caller acts on the result.
			Application.DoEvents();
			return true;
		}

		public void RefreshData()
		{

		}

		private void RemoveEmployee()
		{
			if (_isNew)
			{
				_presenter.RemoveEmployeeFromPeriod(_employeeOriginal);
			}
		}

		public bool Validate()
		{
			return true;
		}

		#region ctrl creation

		/// <summary>
		/// Initialises the UI
		/// </summary>
		/// <param name="tabCards"></param>
		/// <param name="selectedTabPageIndex"></param>
		public void InitView(List<EmployeeTabCard> tabCards, int selectedTabPageIndex)
		{
			try
			{
				 // A fresh standard-costing control is made on every build and marks the view
				 // dirty through its callback. Whether costing is configured decides two things
				 // below: whether the manual StandardCosting tab is built, and whether the Account
				 // Group field is left out.
				 _escControl = new EmployeeStandardCosting(() => SetDirtyTrue());
				bool costingConfigured = _escControl.CostingConfigured(_dao.AccountSettings.Payrolls.FirstOrDefault(x => x.PID == _dao.SelectedPayrollPeriod.PID));

				// Buttons are disabled and the transition is started before the pages are cleared,
				// so the rebuild is animated and a save cannot start mid-build. EndTransition and
				// EnableButtons(true) at the end undo this.
				EnableButtons(false);
				trmTransitionManager.StartTransition(tabEmployeeDetails);
				tabEmployeeDetails.TabPages.Clear();
				// Matches the tab control's designer height. With NO_ROWS 12 and PADDING_Y 15,
				// each row is (466 - 30) / 12 = 36 pixels in integer arithmetic.
				int pageHeight = 466;

				foreach (var tabSettings in tabCards.OrderBy(t => t.Index))
				{
					if (tabSettings.ManualDesign && tabSettings.ManualDesignControl == TabCardManualDesignControl.StandardCosting && !costingConfigured)
						continue;

					var page = tabEmployeeDetails.TabPages.Add(tabSettings.Caption);
					page.Width = tabEmployeeDetails.Width;
					page.Height = pageHeight;
					// The card index is kept on the page; tabIndex below restarts at 1 on every
					// page.
					page.Tag = tabSettings.Index;
					page.AutoScroll = true;

					int tabIndex = 1;
					if (!tabSettings.ManualDesign)
					{
						tabSettings.Controls.ForEach(ctl =>
						{
							// Skip the account group field when costing is configured
							if (ctl.Caption.ToUpper().Trim() == "ACCOUNT GROUP" && costingConfigured)
								return;

							Label label = null;
							if (ctl.ControlType != TabControlType.Group && ctl.ControlType != TabControlType.Grid)
							{
								// Labels are named "lbl" plus the caption without spaces and are
								// added once per page. A field whose editor is later skipped keeps
								// its label.
								label = CreateLabel(ctl, page, pageHeight);
								label.Name = "lbl" + ctl.Caption.Replace(" ", "");
								if (page.Controls.Find(label.Name, true).Count() == 0)
									page.Controls.Add(label);
							}

							var control = CreateControl(ctl);
							if (control == null)
								return;

							control.TabIndex = tabIndex;
							tabIndex++;
							if (ctl.ControlType != TabControlType.Group && ctl.ControlType != TabControlType.Grid)
							{
								// Tag holds the data path. Selection rules, the original-data
								// check and the director start date exception all use it as their
								// key. Fields limited to existing employees are disabled for new
								// ones, and fields limited to new employees are disabled for
								// existing ones.
								control.Location = PositionControlNextToLabel(label.Location, label.Width, label.Height, control.Height, ctl.MultilineOptions != null);
								control.Tag = ctl.DataObjectName;
								control.Width = 250;
								control.Enabled = _allowEdit;
								if ((_employee.IsNewEmployee && ctl.ExistingEmpsOnly) || (!_employee.IsNewEmployee && ctl.NewEmpsOnly))
									control.Enabled = false;
							}
							else
							{
								// Groups and grids have no label and sit directly at their grid
								// cell.
								control.Location = PositionControl(page.Width, pageHeight, ctl.ColumnIndex, ctl.RowIndex);
							}

							if (page.Controls.Find(control.Name, true).Count() == 0)
								page.Controls.Add(control);

							// Original-data checks are wired only when OriginalDataHelper holds a
							// DAO. A binding-context change runs the check once the bound value is
							// present, and Validated runs it again after each edit.
							if (OriginalDataHelper.Singleton.Instance.originalDAO != null)
							{
								control.BindingContextChanged += CollectionChanged;
								control.Validated += control_Validated;

								// just for the forename because this is always the first field to be bound
								if (tabSettings.Index == 1)
								{
									CollectionChanged(control, new EventArgs());
								}
							}
						});
					}
					else
					{
						if (tabSettings.ManualDesignControl == TabCardManualDesignControl.StandardCosting)
						{
							_escControl.Setup((PayrollDao)_dao, _employee, _dao.AccountSettings.Payrolls.FirstOrDefault(x => x.PID == _dao.SelectedPayrollPeriod.PID), _allowEdit);
							_escControl.Location = PositionControl(page.Width, pageHeight, 1, 1);
							page.Controls.Add(_escControl);
						}
					}
					HideControls();

					try
					{
						page.Show();
					}
					catch
					{
					}
				}

				// Combo rules are fired only after every tab exists, because a rule's target can
				// sit on a later tab. The list is null when no combo has rules.
				foreach (var ctrl in _controlsWithRulesToFireOnLoad ?? new List<Control>())
				{
					Cbo_SelectedIndexChanged(ctrl, null);
				}
				_controlsWithRulesToFireOnLoad?.Clear();
				_controlsWithRulesToFireOnLoad = null;

				// Selects the tab the caller asked for, after all pages exist.
				tabEmployeeDetails.SelectedTabPageIndex = selectedTabPageIndex;
				Utils.RefreshFont(this);
				SetButtonsState();
				trmTransitionManager.EndTransition();

				// Building, binding and firing the rules run change handlers that set IsDirty, so
				// the flag is cleared only after everything is in place.
				IsDirty = false;
				EnableButtons(true);
			}
			catch (Exception ex)
			{
				//Log exception
				Logger.LogException(ex);
				ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
			}
		}

		private void CollectionChanged(object sender, EventArgs e)
		{
			// Runs when an editor gets its binding context, which is when its bound value becomes
			// available. It attaches the Validated check and runs it now, so the initial value is
			// checked too.
			Control ctrl = (Control)sender;
			ctrl.Validated += control_Validated;
			control_Validated(ctrl, null);
		}

		private void control_Validated(object sender, EventArgs e)
		{
			Control ctrl = (Control)sender;

			// Tag is the data path set in InitView or CreateGroup; editors without one are not
			// checked.
			if (ctrl.Tag == null) return;

			// The first validated Forename editor provides the default colours.
			if (OriginalFieldBackColour.IsEmpty && ctrl.Tag.Equals("Forename"))
			{
				OriginalFieldBackColour = ctrl.BackColor;
				OriginalFieldForeColour = ctrl.ForeColor;
			}

			// OriginalDataHelper checks the editor's text against the file employee for the field
			// named by Tag. When the check returns false, the colours go back to the captured
			// defaults.
			if (!OriginalDataHelper.Singleton.Instance.InputFieldValidatedCheck((PayrollDao)_dao, _employeeOriginalFromFile, ctrl.Tag.ToString(), ctrl.Text, ctrl))
			{
				ctrl.BackColor = OriginalFieldBackColour;
				ctrl.ForeColor = OriginalFieldForeColour;
			}
		}

		private void SetDirtyTrue()
		{
			IsDirty = true;
		}

		/// <summary>
		/// The date editors use DateTime.MinValue as their null date, so a cleared date can reach
		/// the employee as MinValue. Every DateTime? property equal to MinValue on the employee and
		/// on its basic, employment and bank details is set back to null. Statutory dates are
		/// handled in SaveStatutaryPayments.
		/// </summary>
		private void RemoveDateTimeMinimumsFromEmployee()
		{
			foreach (PropertyInfo pi in _employee.GetType().GetProperties())
			{
				if (pi.PropertyType == typeof(DateTime?))
				{
					DateTime? dateValue = (DateTime?)pi.GetValue(_employee, null);
					if (dateValue.HasValue)
					{
						if (dateValue.Value == DateTime.MinValue)
						{
							pi.SetValue(_employee, null, null);
						}
					}
				}
			}


			if (_employee.BasicDetails != null)
			{
				foreach (PropertyInfo pi in _employee.BasicDetails.GetType().GetProperties())
				{
					if (pi.PropertyType == typeof(DateTime?))
					{
						DateTime? dateValue = (DateTime?)pi.GetValue(_employee.BasicDetails, null);
						if (dateValue.HasValue)
						{
							if (dateValue.Value == DateTime.MinValue)
							{
								pi.SetValue(_employee.BasicDetails, null, null);
							}
						}
					}
				}
			}

			if (_employee.EmploymentDetails != null)
			{
				foreach (PropertyInfo pi in _employee.EmploymentDetails.GetType().GetProperties())
				{
					if (pi.PropertyType == typeof(DateTime?))
					{
						DateTime? dateValue = (DateTime?)pi.GetValue(_employee.EmploymentDetails, null);
						if (dateValue.HasValue)
						{
							if (dateValue.Value == DateTime.MinValue)
							{
								pi.SetValue(_employee.EmploymentDetails, null, null);
							}
						}
					}
				}
			}

			if (_employee.BankDetails != null)
			{
				foreach (PropertyInfo pi in _employee.BankDetails.GetType().GetProperties())
				{
					if (pi.PropertyType == typeof(DateTime?))
					{
						DateTime? dateValue = (DateTime?)pi.GetValue(_employee.BankDetails, null);
						if (dateValue.HasValue)
						{
							if (dateValue.Value == DateTime.MinValue)
							{
								pi.SetValue(_employee.BankDetails, null, null);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Every generated editor and grid reports changes here. Any change marks the view dirty,
		/// even one that restores the original value.
		/// </summary>
		private void GenericControl_Changed(object sender, EventArgs e)
		{
			IsDirty = true;
		}

		private void GenericDateControl_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Utils handles the keys typed into a date; any key press counts as a change.
			DateEdit dateEdit = (DateEdit)sender;
			Utils.GenericDate_HandleKeyPress(ref dateEdit, e);
			IsDirty = true;
		}

		private void GenericDateControl_KeyUp(object sender, KeyEventArgs e)
		{
			DateEdit dateEdit = (DateEdit)sender;
			Utils.GenericDate_HandleKeyUp(ref dateEdit, e);
			IsDirty = true;
		}

		private void GenericControl_Leave(object sender, EventArgs e)
		{
			// Runs when focus leaves an editor. Memo and combo editors are unbound, so their
			// values are written to the employee here. Grids count as changed whenever editing is
			// allowed. Bound editors compare their first binding's member between the original and
			// the working copy.
			bool changed = false;
			var control = (Control)sender;
			if (control is MemoEdit)
			{
				MemoEditSync(control, out changed);
			}
			else if (control is ComboBoxEdit)
			{
				ComboBoxEditSync(control, out changed);
			}
			else if (control is HoursGrid || control is PayElementsGrid || control is StatutorySharedParentalGrid)
			{
				if (_allowEdit)
					changed = true;
			}
			else
			{
				if (control.DataBindings.Count > 0)
					changed = Comparer.HasChanged(_employeeOriginal, _employee, control.DataBindings[0].BindingMemberInfo.BindingMember);
			}
			if (changed)
				IsDirty = true;
		}

		/// <summary>
		/// Line i of the memo goes to binding i. Missing lines become empty strings and extra lines
		/// are ignored: with two bindings and one line "1 High St", the second property is set to
		/// "" if it held anything else.
		/// </summary>
		private void MemoEditSync(Control control, out bool changed)
		{
			var memo = (MemoEdit)control;
			changed = false;
			if (_multiLineBindings.ContainsKey(memo))
			{
				var lines = memo.Lines;
				int i = 0;
				foreach (var bin in _multiLineBindings[memo])
				{
					string line = "";
					if (i < lines.Count())
						line = lines[i];
					if (Comparer.HasChanged(bin.Item2.GetValue(bin.Item1), line))
					{
						bin.Item2.SetValue(bin.Item1, line);
						changed = true;
					}
					i++;
				}
			}
		}

		private void ComboBoxEditSync(Control control, out bool changed)
		{
			// The selected item is unwrapped from TabControlSelection, converted to the property's
			// type, and written through the binding only when Comparer.HasChanged reports a
			// difference. A combo with no binding entry, or with no resolved property, is left
			// alone.
			var combo = (ComboBoxEdit)control;
			changed = false;
			if (_comboBoxBindings.ContainsKey(combo))
			{
				var bin = _comboBoxBindings[combo];
				var property = bin.Item2;
				if (property != null)
				{
					var val = combo.SelectedItem;
					if (val is TabControlSelection)
						val = ((TabControlSelection)val).Value;

					var value = ConvertObjectToType(property, val);
					if (Comparer.HasChanged(property.GetValue(bin.Item1), value))
					{
						property.SetValue(bin.Item1, value);
						changed = true;
					}
				}
			}
		}

		/// <summary>
		/// Limits the animated region to the bounds of xtraTabPage1 and applies the BackEase
		/// easing.
		/// </summary>
		private void transitionManager1_CustomTransition(ITransition transition, CustomTransitionEventArgs e)
		{
			e.Regions = new Rectangle[] { xtraTabPage1.Bounds };
			e.EasingFunction = myEasingFunc;
		}

		/// <summary>
		/// Maps a Transitions value to an animator; Push and any unlisted value give a push
		/// transition.
		/// </summary>
		private BaseTransition CreateTransitionInstance(Transitions transitionType)
		{
			switch (transitionType)
			{
				case Transitions.Dissolve:
					return new DissolveTransition();
				case Transitions.Fade:
					return new FadeTransition();
				case Transitions.Shape:
					return new ShapeTransition();
				case Transitions.Clock:
					return new ClockTransition();
				case Transitions.SlideFade:
					return new SlideFadeTransition();
				case Transitions.Cover:
					return new CoverTransition();
				case Transitions.Comb:
					return new CombTransition();
				case Transitions.Push:
				default:
					return new PushTransition();
			}
		}

		/// <summary>
		/// Adds a validation type to a control once; repeated calls with the same type are ignored.
		/// </summary>
		private void AddValidateField(Control control, string type)
		{
			if (!_validateFields.ContainsKey(control))
				_validateFields.Add(control, new List<string>());
			if (!_validateFields[control].Contains(type))
				_validateFields[control].Add(type);
		}

		/// <summary>
		/// Position control that is next to a label, centres the control relative to the label
		/// </summary>
		/// <param name="location"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="controlHeight"></param>
		/// <param name="isMultiLine"></param>
		/// <returns></returns>
		private Point PositionControlNextToLabel(Point location, int width, int height, int controlHeight, bool isMultiLine)
		{
			// X starts PADDING_X to the right of the label. For single-line editors, Y centres the
			// editor on the label: a label 36 high and an editor 21 high give (36 - 21) / 2 = 7.5,
			// which Math.Round on decimal rounds to even, 8. Multi-line editors align with the
			// label's top.
			Point point = new Point();
			point.Y = location.Y + (isMultiLine ? 0 : Convert.ToInt32(Math.Round((decimal)(height - controlHeight) / 2)));
			point.X = location.X + width + PADDING_X;
			return point;
		}

		/// <summary>
		/// Calculates where to place a control on the page
		/// </summary>
		/// <param name="tabPageWidth"></param>
		/// <param name="tabPageHeight"></param>
		/// <param name="columnIndex">1..NO_COLS</param>
		/// <param name="rowIndex">1..NO_ROWS</param>
		/// <returns></returns>
		private Point PositionControl(int tabPageWidth, int tabPageHeight, int columnIndex, int rowIndex)
		{
			// Column and row indexes are 1-based. With a page width of 984, GetRowWidth gives (984
			// - 30) / 2 = 477, so column 2, row 3 lands at X = 15 + 477 = 492 and Y = 15 + 36 × 2
			// = 87.
			Point point = new Point();
			point.X = (PADDING_X + (GetRowWidth(tabPageWidth) * (columnIndex - 1)));
			point.Y = (PADDING_Y + (GetRowHeight(tabPageHeight) * (rowIndex - 1)));
			return point;
		}

		/// <summary>
		/// Gets the width for a single column within a tab page
		/// </summary>
		/// <param name="tabPageWidth"></param>
		/// <returns></returns>
		private int GetRowWidth(int tabPageWidth)
		{
			// The division is done on ints before the decimal cast, so the result is truncated: a
			// width of 955 gives 925 / 2 = 462.
			return Convert.ToInt32(Math.Round((decimal)((tabPageWidth - (PADDING_X * 2)) / NO_COLS)));
		}

		/// <summary>
		/// Gets the height for a single row within a tab page
		/// </summary>
		/// <param name="tabPageHeight"></param>
		/// <returns></returns>
		private int GetRowHeight(int tabPageHeight)
		{
			// The same truncation applies: a height of 466 gives 436 / 12 = 36. CreateGroup also
			// calls this with a group's height.
			return Convert.ToInt32(Math.Round((decimal)((tabPageHeight - (PADDING_Y * 2)) / NO_ROWS)));
		}

		/// <summary>
		/// Used for check boxes that are not bound directly. The value is read by deep property
		/// path. A bool sets Checked; anything else is cast to List&lt;DayOfWeek&gt;, and the box
		/// is ticked when the list contains the day named by the caption in title case, so "monday"
		/// tests DayOfWeek.Monday. SaveStatutaryPayments and SaveUnboundControlData read these
		/// boxes back by name.
		/// </summary>
		private Control CreateCheckBoxUnbound(TabControl control, string currentValueObject)
		{
			var ctrl = new CheckEdit();
			var currentValue = ObjectHelper.GetDeepPropertyValue(_employee, currentValueObject);
			{
				if (currentValue == null)
				{
					ctrl.Checked = false;
				}
				else
				{
					if (currentValue.GetType().Name == "Boolean")
					{
						ctrl.Checked = bool.Parse(currentValue.ToString());
					}
					else
					{
						ctrl.Checked = ((List<DayOfWeek>)currentValue).Contains((DayOfWeek)Enum.Parse(typeof(DayOfWeek), CultureInfo.CurrentCulture.TextInfo.ToTitleCase(control.Caption.ToString())));
					}
				}
				ctrl.Text = "";
				ctrl.CheckedChanged += GenericControl_Changed;
			}
			return ctrl;
		}

		/// <summary>
		/// Binds Checked to the employee property named by DataObjectName when one is given; an
		/// empty name leaves the box unbound.
		/// </summary>
		private Control CreateCheckBox(TabControl control)
		{
			var checkBoxControl = new CheckEdit();
			if (control.DataObjectName != null &&
				!control.DataObjectName.Equals(""))
			{
				checkBoxControl.DataBindings.Clear();
				checkBoxControl.DataBindings.Add("Checked", _employee, control.DataObjectName);
			}
			checkBoxControl.Text = "ttt";
			checkBoxControl.CheckedChanged += GenericControl_Changed;
			return checkBoxControl;
		}

		/// <summary>
		/// The name is the prefix plus only the caption's letters, so "Off Payroll Worker" with
		/// "chk" gives "chkOffPayrollWorker". Only direct children of the tab pages are counted, so
		/// editors inside group controls are not. When a child already has the name, the count is
		/// appended, giving "chkOffPayrollWorker1". Any exception yields null, and the caller then
		/// keeps its default name.
		/// </summary>
		private string GenerateValidControlName(string prefix, TabControl control)
		{
			try
			{
				var chars = control.Caption.Where(s => char.IsLetter(s)).ToArray();
				var name = prefix + new string(chars);
				var count = 0;
				foreach (XtraTabPage tp in tabEmployeeDetails.TabPages)
				{
					count += tp.Controls.Cast<Control>().Count(x => x.Name == name);
				}
				if (count > 0)
					name += count.ToString();
				return name;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Builds a combo from the field's fixed selections plus, depending on the field, values
		/// found on the period's employees or on the payroll. The combo is not data-bound: its
		/// binding tuple goes into _comboBoxBindings, and ComboBoxEditSync writes it back on Leave.
		/// </summary>
		private Control CreateComboBox(TabControl control, bool edit = true)
		{
			object selectedValue = null;
			// CreateControl replaces this name through GenerateValidControlName.
			ComboBoxEdit comboBoxEditControl = new ComboBoxEdit { Name = ("cbo" + control.Caption) };
			var items = comboBoxEditControl.Properties.Items;
			object value = Utils.GetPropValue(_employee, control.DataObjectName);
			bool sync = false;
			bool? linkedProperties = null;

			try
			{
				items.BeginUpdate();

				foreach (TabControlSelection sel in control.AvailableSelections)
				{
					// Selections marked for existing employees only are not offered to a new one.
					if (_employeeOriginal.IsNewEmployee && sel.ExistingEmpsOnly)
						continue;

					// The first selection matching the employee's value wins. When the value is
					// null, the first default selection is used, and sync then writes that default
					// into the employee once the binding exists.
					if ((sel.IsDefault && value == null) || Comparer.IsSame(value, sel.Value))
					{
						if (selectedValue == null)
						{
							selectedValue = sel;
							if (value == null && sel.Value != null)
								sync = true;
						}
					}

					// items.Count before the Add below is the index this selection will get, and
					// it is the key stored with its rules. The handler is removed and re-added so
					// it stays attached once, however many selections carry rules.
					if (sel.RulesToApply != null && sel.RulesToApply.Count > 0)
					{

						comboBoxEditControl.SelectedIndexChanged -= Cbo_SelectedIndexChanged;
						comboBoxEditControl.SelectedIndexChanged += Cbo_SelectedIndexChanged;

						if (_comboBoxEventRules.ContainsKey(comboBoxEditControl))
						{
							var rulesVal = _comboBoxEventRules.First(x => x.Key == comboBoxEditControl);
							rulesVal.Value.Add(new KeyValuePair<int, List<TabControlSelectionRule>>(items.Count, sel.RulesToApply));
						}
						else
						{
							_comboBoxEventRules.Add(comboBoxEditControl, new List<KeyValuePair<int, List<TabControlSelectionRule>>>
							{
								new KeyValuePair<int, List<TabControlSelectionRule>>(items.Count, sel.RulesToApply )
							});
						}

						if (_controlsWithRulesToFireOnLoad == null)
						{
							_controlsWithRulesToFireOnLoad = new List<Control>();
						}
						_controlsWithRulesToFireOnLoad.Add(comboBoxEditControl);
					}
					items.Add(sel);
				}

				// ManagedComboBox fields (edit true), and fields naming an employee property, also
				// offer every distinct non-null value of that property across the period's
				// employees, sorted. For example, departments "Sales", "Admin" and "Sales" add
				// "Admin" and "Sales" unless a selection with that value already exists.
				if (edit || !string.IsNullOrWhiteSpace(control.EmployeePropertyToAddToSelections))
				{
					linkedProperties = false;
					string linkedProperty = string.IsNullOrWhiteSpace(control.EmployeePropertyToAddToSelections) ? control.DataObjectName : control.EmployeePropertyToAddToSelections;

					foreach (object val in (from ee in _payrollPeriod.Employees
											select Comparer.GetObjectValue(ee, linkedProperty)).Distinct().Select(vl => vl).OrderBy(vl => vl).ToList())
					{
						if (val != null)
							AddCustomItemToComboBox(ref selectedValue, ref items, value, val);
					}
				}
				else if (!string.IsNullOrWhiteSpace(control.PayrollPropertyToAddToSelections))
				{
					// Otherwise a payroll property holding a List<> supplies extra items, and
					// linkedProperties records that the binding should carry that list.
					var payroll = _dao.AccountSettings.Payrolls.FirstOrDefault(x => x.PID == _payrollPeriod.PID);
					if (payroll != null)
					{
						var val = Comparer.GetObjectValue(payroll, control.PayrollPropertyToAddToSelections);
						if (val != null)
						{
							if (val.GetType().GetGenericTypeDefinition() == typeof(List<>))
							{
								foreach (var v in (((val as System.Collections.IEnumerable) ?? new object[] { })).OfType<object>())
								{
									AddCustomItemToComboBox(ref selectedValue, ref items, value, v);
								}
							}
						}
						linkedProperties = true;
					}
				}
			}
			finally
			{
				items.EndUpdate();
			}

			// ManagedComboBox editors accept typed text up to MaxLength; plain ComboBox editors
			// only allow picking an item.
			if (edit)
			{
				comboBoxEditControl.Properties.TextEditStyle = TextEditStyles.Standard;
				comboBoxEditControl.Properties.MaxLength = control.MaxLength;
			}
			else
			{
				comboBoxEditControl.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			}

			// For NormalHoursWorked, a missing selection or one whose value is 0 falls back to
			// OriginalDataHelper.FindComboBoxRangeValue, and its result for the stored decimal
			// hours becomes the selection.
			if (selectedValue == null || Utils.GetPropValue(selectedValue, "Value") as double? == 0d)
			{
				if (control.DataObjectName == "EmploymentDetails.NormalHoursWorked")
				{
					selectedValue = OriginalDataHelper.FindComboBoxRangeValue(comboBoxEditControl, value as decimal?);
				}
			}

			// Tag is still null here, so a SelectedIndexChanged raised by this assignment returns
			// at the Tag check in Cbo_SelectedIndexChanged.
			if (selectedValue != null) comboBoxEditControl.SelectedItem = selectedValue;
			if (linkedProperties.HasValue && linkedProperties.Value)
			{
				var linkedValue = Comparer.GetObjectValue(_dao.AccountSettings.Payrolls.FirstOrDefault(x => x.PID == _payrollPeriod.PID), control.PayrollPropertyToAddToSelections);
				_comboBoxBindings.Add(comboBoxEditControl, CreateBinding(_employee, control.DataObjectName, linkedValue));
			}
			else
			{
				_comboBoxBindings.Add(comboBoxEditControl, CreateBinding(_employee, control.DataObjectName, null));
			}
			// Writes the default selection into the employee. This runs before the change handler
			// is attached, so it does not mark the view dirty.
			if (sync)
			{
				bool changed;
				ComboBoxEditSync(comboBoxEditControl, out changed);
			}
			comboBoxEditControl.SelectedValueChanged += GenericControl_Changed;
			return comboBoxEditControl;
		}

		/// <summary>
		/// Adds a value as a selection whose display text is Convert.ToString of the value. Empty
		/// text, and values already present by Comparer.IsSame, are skipped. A new item matching
		/// the employee's value becomes the selected item and replaces any earlier choice.
		/// </summary>
		private void AddCustomItemToComboBox(ref object selectedItem, ref ComboBoxItemCollection comboItems,
			object selectedValue, object customItem)
		{
			TabControlSelection selection = null;
			string item = Convert.ToString(customItem);
			if (0 < item.Length && !ComboHasValue(ref comboItems, customItem))
			{
				selection = new TabControlSelection(item, customItem, false, false);
				if (Comparer.IsSame(selectedValue, selection.Value))
				{
					selectedItem = selection;
				}
				comboItems.Add(selection);
			}
		}

		private Tuple<object, PropertyInfo, object> CreateBinding(object value, string propertyName, object sourceValue)
		{
			// Item1 is the object that Item2's property is read from and written to, both resolved
			// from the path on the employee; Item3 is the optional source value.
			return new Tuple<object, PropertyInfo, object>(Utils.GetObj(_employee, propertyName), Utils.GetProp(value, propertyName), sourceValue);
		}

		/// <summary>
		/// A linear scan that compares each selection's Value with Comparer.IsSame.
		/// </summary>
		private bool ComboHasValue(ref ComboBoxItemCollection comboItems, object item)
		{
			bool result = false;
			foreach (TabControlSelection itm in comboItems)
			{
				if (Comparer.IsSame(itm.Value, item))
				{
					result = true;
					break;
				}
			}
			return result;
		}

		private Label CreateLabel(TabControl ctl, XtraTabPage page, int pageHeight)
		{
			return CreateLabel(ctl, page.Width, pageHeight);
		}

		/// <summary>
		/// Places the label at the field's grid cell, 150 wide and one row high, right-aligned and
		/// vertically centred. Long captions are cut with an ellipsis instead of wrapping.
		/// </summary>
		private Label CreateLabel(TabControl ctl, int width, int pageHeight)
		{
			Label label = new Label();
			label.Text = ctl.Caption;
			label.Location = PositionControl(width, pageHeight, ctl.ColumnIndex, ctl.RowIndex);
			label.AutoSizeMode = LabelAutoSizeMode.Vertical;
			label.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			label.Width = 150;
			label.Height = GetRowHeight(pageHeight);
			label.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
			label.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
			label.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			return label;
		}

		/// <summary>
		/// Rules are looked up by Tag (the data path), not by combo instance. Every rule of the
		/// combo is undone first, then the rules stored for the newly selected index, if any, are
		/// applied. Example: if item 2 carries a Disable rule for target X, choosing item 2
		/// disables X, and choosing item 0 enables it again when editing is allowed.
		/// </summary>
		private void Cbo_SelectedIndexChanged(object sender, EventArgs e)
		{
			var cbo = (ComboBoxEdit)sender;
			if (cbo.Tag != null)
			{
				if (_comboBoxEventRules.Where(x => x.Key.Tag == cbo.Tag).Count() > 0)
				{
					if (_comboBoxEventRules.Where(x => x.Key.Tag == cbo.Tag && x.Value.Select(y => y.Key).Contains(cbo.SelectedIndex)).Count() > 0)
					{
						RemoveAllRulesForCombo(cbo);

						var rules = _comboBoxEventRules.Where(x => x.Key.Tag == cbo.Tag && x.Value.Select(y => y.Key).Contains(cbo.SelectedIndex)).First().Value;

						ApplyRulesToControls(rules.First(x => x.Key == cbo.SelectedIndex).Value, false);
					}
					else
					{
						RemoveAllRulesForCombo(cbo);
					}
				}
			}
		}

		/// <summary>
		/// Undoes every rule set this combo carries, whichever item it belongs to, restoring the
		/// state from before any rule was applied.
		/// </summary>
		private void RemoveAllRulesForCombo(ComboBoxEdit cbo)
		{
			//need to find them all and reset the state first
			var rulesToApplyForCurrentCombo = _comboBoxEventRules.First(x => x.Key.Tag == cbo.Tag);
			foreach (var toChange in rulesToApplyForCurrentCombo.Value)
			{
				ApplyRulesToControls(toChange.Value, true);
			}
		}

		/// <summary>
		/// Each target is a data path matched against the Tag of controls placed directly on a tab
		/// page. The first match is changed and the search moves on to the next target, so editors
		/// nested inside group controls are not reached. reverseRule false applies a rule; true
		/// undoes it.
		/// </summary>
		private void ApplyRulesToControls(List<TabControlSelectionRule> rules, bool reverseRule)
		{
			foreach (var rule in rules)
			{
				foreach (var target in rule.Targets)
				{
					bool isDone = false;
					foreach (XtraTabPage thisTab in tabEmployeeDetails.TabPages)
					{
						isDone = false;
						foreach (Control ctrl in thisTab.Controls)
						{
							if (ctrl.Tag != null && ctrl.Tag.ToString() == target)
							{
								// Applying disables the target; undoing enables it only when the
								// period allows editing.
								if (rule.Type == TabControlSelectionRuleType.Disable)
									ctrl.Enabled = reverseRule && _allowEdit;

								// HideAndClear disables the target the same way and also empties
								// the text of a disabled target. The exception is a director's
								// DirectorStartDate, which is only disabled.
								if (rule.Type == TabControlSelectionRuleType.HideAndClear)
								{
									ctrl.Enabled = reverseRule && _allowEdit;

									if (!ctrl.Enabled)
									{
										if (_employee.EmploymentDetails.IsDirector == true && ctrl.Tag.ToString() == "DirectorStartDate")
										{
											// don't clear it if you are a director but just disable
										}
										else
										{
											ctrl.Text = null;
										}
									}
								}
								else if (rule.Type == TabControlSelectionRuleType.RemoveSelection)
								{
									// RemoveSelection removes the item with the matching display
									// text from a target combo when applied, and adds it back when
									// undone and missing. The list is then re-sorted by display
									// text.
									if (ctrl is ComboBoxEdit)
									{
										var coll = ((ComboBoxEdit)ctrl).Properties.Items;
										coll.BeginUpdate();
										try
										{
											var theItem = ComboCollectionContainsItem(coll, rule.TargetCboItemToRemove);
											if (theItem != null)
											{
												if (!reverseRule)
												{
													coll.Remove(theItem);
												}
											}
											else if (reverseRule) // Add it back in
											{
												coll.Add(rule.TargetCboItemToRemove);
											}
										}
										catch
										{
										}
										finally
										{
											SortColl(coll);
											coll.EndUpdate();
										}
									}
								}
								isDone = true;
								break;
							}
						}
						if (isDone)
							break;
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the collection in Display order; every item must be a TabControlSelection or
		/// the cast fails.
		/// </summary>
		private void SortColl(ComboBoxItemCollection coll)
		{
			List<TabControlSelection> selections = coll.Cast<TabControlSelection>().ToList();
			for (int i = (coll.Count - 1); i >= 0; i--)
				coll.RemoveAt(i);
			foreach (var sel in selections.OrderBy(x => x.Display))
			{
				coll.Add(sel);
			}
		}

		/// <summary>
		/// Matches by display text and returns the collection's own instance, so that instance can
		/// be removed.
		/// </summary>
		private TabControlSelection ComboCollectionContainsItem(ComboBoxItemCollection coll, TabControlSelection targetCboItemToRemove)
		{
			foreach (TabControlSelection item in coll)
			{
				if (item.Display == targetCboItemToRemove.Display)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Creates a date editor bound to EditValue with OnPropertyChanged updates, so the employee
		/// changes as soon as the value does. NullDate is new DateTime(0), which equals
		/// DateTime.MinValue; the save path turns MinValue into null.
		/// </summary>
		private Control CreateDatePicker(TabControl control)
		{
			var datePickerControl = new DateEdit();

			((ISupportInitialize)datePickerControl.Properties.CalendarTimeProperties).BeginInit();
			((ISupportInitialize)datePickerControl.Properties).BeginInit();
			datePickerControl.Name = "dte" + control.Caption.Replace(" ", "");
			datePickerControl.Cursor = Cursors.Hand;
			datePickerControl.EditValue = null;
			datePickerControl.Properties.NullDate = new DateTime(0L);
			datePickerControl.Properties.Buttons.AddRange(new EditorButton[]{
					new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false,
						DevExpress.XtraEditors.ImageLocation.MiddleLeft, Resources.CalendarButton, new
						DevExpress.Utils.KeyShortcut(Keys.None), _serializableDateAppearanceObject1,
						_serializableDateAppearanceObject2,
						_serializableDateAppearanceObject3, _serializableDateAppearanceObject4, "",
						null, null, true)});
			datePickerControl.Properties.CalendarTimeProperties.Buttons.AddRange(new
				EditorButton[] {
					new EditorButton(ButtonPredefines.Combo)});
			datePickerControl.DataBindings.Add("EditValue", _employee, control.DataObjectName, true, DataSourceUpdateMode.OnPropertyChanged);
			((ISupportInitialize)datePickerControl.Properties.CalendarTimeProperties).EndInit();
			((ISupportInitialize)datePickerControl.Properties).EndInit();

			datePickerControl.DateTimeChanged += GenericControl_Changed;
			datePickerControl.KeyPress += GenericDateControl_KeyPress;
			datePickerControl.KeyUp += GenericDateControl_KeyUp;
			return datePickerControl;
		}

		private Control CreateUpDownSpinner(TabControl control)
		{
			// Without a configured maximum the spinner stops at 37, the same upper bound
			// SaveStatutaryPayments accepts for weeks to pay. The mask allows whole numbers only.
			// The spinner is unbound: CreateGroup fills the weeks spinner and
			// SaveStatutaryPayments reads it.
			int defaultMax = 37;

			var upDownSpinnerControl = new SpinEdit
			{
				Properties =
				{
					MaxValue = (control.MaxValue == null ? defaultMax : control.MaxValue.Value)
				}
			};
			upDownSpinnerControl.Properties.Mask.MaskType = MaskType.Numeric;
			upDownSpinnerControl.Properties.Mask.EditMask = "d";
			upDownSpinnerControl.ValueChanged += GenericControl_Changed;
			return upDownSpinnerControl;
		}

		private Control CreateRadioButton(TabControl control)
		{
			// Returns an empty RadioGroup with no items or binding.
			return new RadioGroup();
		}

		private Control CreateMultiTextBox(TabControl control)
		{
			// One memo line per multiline option, each with its own binding, and a null value
			// shows as an empty line. Word wrap is off so each visible line stays one field, and
			// Return is accepted to move between lines.
			var memoEditControl = new MemoEdit();
			List<string> lines = new List<string>();
			List<Tuple<object, PropertyInfo, object>> bindings = new List<Tuple<object, PropertyInfo, object>>();
			foreach (var da in control.MultilineOptions.Select(x => x.DataObjectName))
			{
				bindings.Add(CreateBinding(_employee, da, null));
				var value = Utils.GetPropValue(_employee, da);
				lines.Add(value == null ? "" : value.ToString());
			}
			_multiLineBindings.Add(memoEditControl, bindings);
			memoEditControl.Lines = lines.ToArray();
			memoEditControl.Properties.ScrollBars = ScrollBars.None;
			memoEditControl.Properties.AcceptsTab = false;
			memoEditControl.Properties.AcceptsReturn = true;
			memoEditControl.Properties.LinesCount = 5;
			memoEditControl.Properties.WordWrap = false;

			memoEditControl.TextChanged += GenericControl_Changed;

			return memoEditControl;
		}

		private Control CreateGrid(TabControl control)
		{
			// The caption chooses the grid type; an unrecognised caption gives an empty
			// GridControl.
			switch (control.Caption)
			{
				case "Hours":
					return CreateGrid_Hours();
				case "PayDeds":
					return CreateGrid_PayElements();
				case "Statutary Shared Parental Pay":
					return CreateGrid_StatutorySharedParental();
			}
			return new DevExpress.XtraGrid.GridControl();
		}

		/// <summary>
		/// One row per timesheet field of type Hour that is not read-only. Existing values are
		/// found by UniqueIdentifierKey in sessions with a JalviFen payroll and by PFID otherwise.
		/// In those sessions only rows that have hours are shown; in others every field gets a row,
		/// with null rate and hours when nothing is stored.
		/// </summary>
		private HoursGrid CreateGrid_Hours()
		{
			List<HoursGridViewModel> hoursSource = new List<HoursGridViewModel>();
			if (_payrollPeriod.TimesheetConfig != null && _payrollPeriod.TimesheetConfig.TimesheetFields != null)
			{
				// Add all existing values to grid
				foreach (var field in _payrollPeriod.TimesheetConfig.TimesheetFields.Where(tf => tf.Type == ElementType.Hour && !tf.ReadOnly))
				{
					decimal? money = null, hours = null;
					if (_employee.PeriodData.Hours != null)
					{
						var res = isHR ? _employee.PeriodData.Hours.FirstOrDefault(hr => hr.Field.UniqueIdentifierKey == field.UniqueIdentifierKey)
							: _employee.PeriodData.Hours.FirstOrDefault(hr => hr.PFID == field.PFID);
						if (res != null)
						{
							money = res.PayRate ?? money;
							hours = res.Hours ?? hours;
						}
					}

					if (!isHR || (isHR && hours.HasValue))
						hoursSource.Add(new HoursGridViewModel(field.ColumnAlias, field.FactorId, field.ProductID, field.PFID)
						{
							Amount = money,
							Hours = hours
						});
				}

			}
			_hoursGrid = new HoursGrid(hoursSource);
			_hoursGrid.AllowEdit = _allowEdit;
			_hoursGrid.UCDataChanged += GenericControl_Changed;
			// EmployeeGrid_RowCellStyle uses the view name to tell the grids apart.
			_hoursGrid.GridViewHours.Name = "HoursGrid";
			if (OriginalDataHelper.Singleton.Instance.originalDAO != null)
			{
				_hoursGrid.GridViewHours.RowCellStyle += EmployeeGrid_RowCellStyle;
			}
			return _hoursGrid;
		}

		/// <summary>
		/// One row per shared parental detail of the working copy; CreateDummyEmployee makes sure
		/// there is at least one.
		/// </summary>
		private StatutorySharedParentalGrid CreateGrid_StatutorySharedParental()
		{
			List<StatutorySharedParentalGridViewModel> statutorySharedParentalSource = new List<StatutorySharedParentalGridViewModel>();
			if (_employee.StatutoryDetails != null && _employee.StatutoryDetails.SharedParentalDetails != null)
			{
				// Add all existing values to grid
				foreach (var ssp in _employee.StatutoryDetails.SharedParentalDetails)
				{
					var spGridModel = new StatutorySharedParentalGridViewModel(
						ssp.FirstDayToHaveStatPayment,
						ssp.NumberOfWeeksToPay,
						ssp.PartnersSurname,
						ssp.PartnersForename,
						ssp.PartnersNiNumber,
						_payrollPeriod.PPID);
					statutorySharedParentalSource.Add(spGridModel);
				}
			}
			_statSharedParentalPayGrid = new StatutorySharedParentalGrid(statutorySharedParentalSource, _employee, _payrollPeriod.PPID);
			_statSharedParentalPayGrid.AllowEdit = _allowEdit;
			_statSharedParentalPayGrid.UCDataChanged += GenericControl_Changed;
			_statSharedParentalPayGrid.GridViewStatutorySharedParental.Name = "StatutorySharedParentalGrid";
			_statSharedParentalPayGrid.Width = 950;
			if (OriginalDataHelper.Singleton.Instance.originalDAO != null)
			{
				_statSharedParentalPayGrid.GridViewStatutorySharedParental.RowCellStyle += EmployeeGrid_RowCellStyle;
			}
			return _statSharedParentalPayGrid;
		}

		private void EmployeeGrid_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
			// Column handle 0 is skipped, and so is the whole check when there is no file
			// employee.
			if (e.Column.ColumnHandle == 0 || _employeeOriginalFromFile == null)
				return;
			if (OriginalDataHelper.Singleton.Instance.originalDAO != null)
			{
				var view = (GridView)sender;
				var grdrow = view.GetRow(e.RowHandle);
				if (grdrow != null)
				{
					// Each grid looks up the matching row of the file employee: hours by a column
					// alias equal to the row's Rate plus IsStandard, pay elements by PayDedName
					// plus IsStandard, and shared parental rows by the text of the first payment
					// date. When nothing matches, FirstOrDefault returns null and that null is
					// passed on.
					if (view.Name.Equals("HoursGrid"))
					{
						var thisHoursGridRow = new EmployeeHour();
						if(_employeeOriginalFromFile.PeriodData != null && _employeeOriginalFromFile.PeriodData.Hours !=null)
						{
							thisHoursGridRow = _employeeOriginalFromFile.PeriodData.Hours.FirstOrDefault(hr => hr.Field.ColumnAlias == Utils.GetPropValue(grdrow, "Rate").ToString() && hr.IsStandard == true);
						}
						OriginalDataHelper.Singleton.Instance.GridCellCheck((PayrollDao)_dao, view, e, e.Column, e.RowHandle, thisHoursGridRow, false);
					}
					else if (view.Name.Equals("PayElementsGrid"))
					{
						var thisPayElementsGridRow = new EmployeeAdjustment();
						if (_employeeOriginalFromFile.PeriodData != null && _employeeOriginalFromFile.PeriodData.Adjustments != null)
						{
							thisPayElementsGridRow = _employeeOriginalFromFile.PeriodData.Adjustments.FirstOrDefault(hr => hr.Field.ColumnAlias == Utils.GetPropValue(grdrow, "PayDedName").ToString() && hr.IsStandard == true);
						}
						OriginalDataHelper.Singleton.Instance.GridCellCheck((PayrollDao)_dao, view, e, e.Column, e.RowHandle, thisPayElementsGridRow, false);
					}
					else if (view.Name.Equals("StatutorySharedParentalGrid"))
					{
						var thisSharedParentalGrid = new EmployeeStatutorySharedParentalDetails();
						if (_employeeOriginalFromFile.StatutoryDetails != null && _employeeOriginalFromFile.StatutoryDetails.SharedParentalDetails != null)
						{
							thisSharedParentalGrid = _employeeOriginalFromFile.StatutoryDetails.SharedParentalDetails.FirstOrDefault(st => st.FirstDayToHaveStatPayment.ToString() == Utils.GetPropValue(grdrow, "FirstDayToHaveShPP").ToString());
						}
						OriginalDataHelper.Singleton.Instance.GridCellCheck((PayrollDao)_dao, view, e, e.Column, e.RowHandle, thisSharedParentalGrid, false);
						// Shared parental rows also run the check on column 0 with the extra flag
						// set.
						OriginalDataHelper.Singleton.Instance.GridCellCheck((PayrollDao)_dao, view, e, ((GridView)sender).Columns[0], e.RowHandle, thisSharedParentalGrid, false, true);
					}
				}
			}
		}

		/// <summary>
		/// One row per Adjustment field that is not read-only, filled from a standard adjustment
		/// with the same PFID and UniqueIdentifierKey. A field with no stored value shows 0, so in
		/// the grid a value of 0 looks the same as no value.
		/// </summary>
		private PayElementsGrid CreateGrid_PayElements()
		{
			List<PayElementsGridViewModel> payElementsSource = new List<PayElementsGridViewModel>();
			if (_payrollPeriod.TimesheetConfig != null && _payrollPeriod.TimesheetConfig.TimesheetFields != null)
			{
				// Add all existing values to grid
				foreach (var field in _payrollPeriod.TimesheetConfig.TimesheetFields.Where(tf => tf.Type == ElementType.Adjustment && !tf.ReadOnly))
				{
					decimal money = 0;
					if (_employee.PeriodData.Adjustments != null)
					{
						var res = _employee.PeriodData.Adjustments.FirstOrDefault(ad => ad.PFID == field.PFID && ad.Field.UniqueIdentifierKey == field.UniqueIdentifierKey && ad.IsStandard == true);
						if (res != null)
						{
							money = res.Value ?? money;
						}
					}

					payElementsSource.Add(new PayElementsGridViewModel(field.ColumnAlias, field.PFID)
					{
						Value = money,
						UniqueIdentifier = field.UniqueIdentifierKey
					});
				}
			}
			_eleGrid = new PayElementsGrid(payElementsSource);
			_eleGrid.AllowEdit = _allowEdit;
			_eleGrid.UCDataChanged += GenericControl_Changed;
			_eleGrid.GridViewPayElements.Name = "PayElementsGrid";
			if (OriginalDataHelper.Singleton.Instance.originalDAO != null)
			{
				_eleGrid.GridViewPayElements.RowCellStyle += EmployeeGrid_RowCellStyle;
			}
			return _eleGrid;
		}

		private void SaveEmployeeHours()
		{
			List<HoursGridViewModel> hours = _hoursGrid.GetData();
			if (hours != null)
			{
				// An existing hour matches on PFID, a column alias equal to the row's Rate, and
				// IsStandard.
				Func<HoursGridViewModel, EmployeeHour> existingHour = hr => _employee.PeriodData.Hours?.FirstOrDefault(eh => eh.PFID == hr.PFID && eh.Field.ColumnAlias == hr.Rate && eh.IsStandard == true);
				// Rows with a rate or hours are written, and so is a cleared row that has an
				// existing EmployeeHour, which is cleared with it.
				foreach (var hour in hours.Where(hr => hr.Amount != null || hr.Hours != null || existingHour(hr) != null))
				{
					// If no periodData yet then create empty to be setup
					if (_employee.PeriodData.Hours == null)
					{
						_employee.PeriodData.Hours = new List<EmployeeHour>();
					}
					// Change tracking on the period data is started before each row is written.
					_employee.PeriodData.StartTrackingChanges();
					// Get existing EmployeeHour
					var empHour = existingHour(hour);

					// A new hour gets its Field from the selected period's timesheet config, by
					// PFID and alias. Example: Rate "Overtime" with 5 hours and no stored hour
					// adds an EmployeeHour with 5 hours; a cleared row with a stored hour sets
					// that hour's Hours and PayRate to null.
					if (empHour == null)
					{
						// Create if doesn't exist
						_employee.PeriodData.Hours.Add(new EmployeeHour(
							_payrollPeriod.PID,
							_payrollPeriod.PPID,
							hour.PFID,
							_employee.EID,
							null,
							hour.Amount,
							hour.Hours)
						{
							IsStandard = true,
							Field = _dao.SelectedPayrollPeriod.TimesheetConfig.TimesheetFields.FirstOrDefault(x => x.PFID == hour.PFID && x.ColumnAlias == hour.Rate)
						});
					}
					else
					{
						// Update
						empHour.Hours = hour.Hours;
						empHour.PayRate = hour.Amount;
						empHour.IsStandard = true;
					}
				}
			}
		}

		private void SaveStatutaryPayments(Employee emp)
		{
		
			// Runs against _employeeOriginal after the copy in SaveEmployee, reading statutory
			// values straight from the grid or the editors on the "Statutory Payments" tab.
			emp.StartTrackingChanges();

			emp.PeriodData.StartTrackingChanges();
			// ================================================
			// SAVE STATUTORY PAYMENT INFORMATION
			var stat = tabEmployeeDetails.TabPages.Where(x => x.Text == "Statutory Payments").SingleOrDefault();
			// Without that tab, the statutory data stays as copied.
			if (stat == null) return;

			// Grid path: the shared parental list is rebuilt from the grid rows, and an empty list
			// becomes null.
			if (_statSharedParentalPayGrid != null)
			{
				// Statutory Details Grid
				var sspData = _statSharedParentalPayGrid.GetData();
				_statSharedParentalPayGrid.GridViewStatutorySharedParental.PostEditor();

				emp.StatutoryDetails.SharedParentalDetails.Clear();

				foreach (var sharedParentalSetting in sspData)
				{
					var sharedParental = new EmployeeStatutorySharedParentalDetails(_payrollPeriod.PID, _payrollPeriod.PPID, 0L, emp.EID,
							 sharedParentalSetting.FirstDayToHaveShPP,
							 sharedParentalSetting.PartnersSurname,
							 sharedParentalSetting.PartnersForename,
							 sharedParentalSetting.PartnersNINumber,
							 sharedParentalSetting.NumberOfWeeksToPay);

					if (sharedParental.NumberOfWeeksToPay != null || (int?)sharedParental.NumberOfWeeksToPay != 0)
					{
						emp.StatutoryDetails.SharedParentalDetails.Add(sharedParental);
					}
				}

				if (emp.StatutoryDetails.SharedParentalDetails != null && emp.StatutoryDetails.SharedParentalDetails.Count == 0)
				{
					emp.StatutoryDetails.SharedParentalDetails = null;
				}
				else
				{
					List<EmployeeStatutorySharedParentalDetails> sharedParentals = new List<EmployeeStatutorySharedParentalDetails>();

					// A row is dropped when every field is empty: the date is null or prints as
					// "01/01/0001 00:00:00", the partner names and NI number are empty, and the
					// weeks are missing, 0 or less, or over 37. When no rows remain, the list
					// becomes null.
					foreach (var spp in emp.StatutoryDetails.SharedParentalDetails)
					{
						if ((spp.FirstDayToHaveStatPayment == null || spp.FirstDayToHaveStatPayment.ToString().Equals("01/01/0001 00:00:00")) &&
							(spp.PartnersForename == null || spp.PartnersForename == "") &&
							(spp.PartnersSurname == null || spp.PartnersSurname == "") &&
							(spp.PartnersNiNumber == null || spp.PartnersNiNumber == "") &&
							(spp.NumberOfWeeksToPay == null || spp.NumberOfWeeksToPay <= 0 || spp.NumberOfWeeksToPay > 37))
						{
						}
						else
						{
							sharedParentals.Add(spp);
						}
					}

					if (sharedParentals.Count == 0)
					{
						emp.StatutoryDetails.SharedParentalDetails = null;
					}
					else
					{
						emp.StatutoryDetails.SharedParentalDetails = sharedParentals;
					}
				}
			}
			else if (stat != null && stat.Controls != null)
			{
				// Without the grid, the group editors are read by name and written into the first
				// shared parental row. When the names and NI number are empty and the weeks fall
				// outside 1 to 37, the list is set to null instead.
				if ((((DateEdit)stat.Controls.Find("dtFirstDayToHaveShPP", true).SingleOrDefault()).Text != null)
							   || (((DateEdit)stat.Controls.Find("dtFirstDayToHaveShPP", true).SingleOrDefault()).Text.Equals("01/01/0001 00:00:00")))
				{
					DateEdit firstDateToHaveShPP = (DateEdit)stat.Controls.Find("dtFirstDayToHaveShPP", true).SingleOrDefault();
					SpinEdit noWeeksToPay = (SpinEdit)stat.Controls.Find("udNoWeeksToPay", true).SingleOrDefault();
					TextEdit partnersSurName = (TextEdit)stat.Controls.Find("txtPartnersSurname", true).SingleOrDefault();
					TextEdit partnersForeName = (TextEdit)stat.Controls.Find("txtPartnersForename", true).SingleOrDefault();
					TextEdit partnersNINumber = (TextEdit)stat.Controls.Find("txtPartnersNINumber", true).SingleOrDefault();

					if ((partnersForeName.Text == null || partnersForeName.Text == "") &&
					   (partnersSurName.Text == null || partnersSurName.Text == "") &&
					   (partnersNINumber.Text == null || partnersNINumber.Text == "") &&
					   (noWeeksToPay.Value <= 0 || noWeeksToPay.Value > 37))
					{
						emp.StatutoryDetails.SharedParentalDetails = null;
					}
					else
					{
						// A date of DateTime.MinValue is stored as null, empty texts are stored as
						// null, and the spinner value is cast to short.
						var currentSSPDetails = emp.StatutoryDetails.SharedParentalDetails[0];
						if (firstDateToHaveShPP.DateTime == DateTime.MinValue)
						{
							currentSSPDetails.FirstDayToHaveStatPayment = null;
						}
						else
						{
							currentSSPDetails.FirstDayToHaveStatPayment = firstDateToHaveShPP.DateTime;
						}
						emp.StatutoryDetails.SharedParentalDetails[0].NumberOfWeeksToPay = (short)noWeeksToPay.Value;
						emp.StatutoryDetails.SharedParentalDetails[0].PartnersSurname = partnersSurName.Text != null && partnersSurName.Text != "" ? partnersSurName.Text : null;
						emp.StatutoryDetails.SharedParentalDetails[0].PartnersForename = partnersForeName.Text != null && partnersForeName.Text != "" ? partnersForeName.Text : null;
						emp.StatutoryDetails.SharedParentalDetails[0].PartnersNiNumber = partnersNINumber.Text != null && partnersNINumber.Text != "" ? partnersNINumber.Text : null;
					}
				}
			}

			// Qualifying days are rebuilt from the seven day check boxes named chkMonday to
			// chkSunday. With none ticked, the whole working pattern is set to null.
			System.Collections.Generic.List<System.DayOfWeek> workingPattern = new List<System.DayOfWeek>();
			if (((CheckEdit)stat.Controls.Find("chkMonday", true).SingleOrDefault()).Checked) workingPattern.Add(DayOfWeek.Monday);
			if (((CheckEdit)stat.Controls.Find("chkTuesday", true).SingleOrDefault()).Checked) workingPattern.Add(DayOfWeek.Tuesday);
			if (((CheckEdit)stat.Controls.Find("chkWednesday", true).SingleOrDefault()).Checked) workingPattern.Add(DayOfWeek.Wednesday);
			if (((CheckEdit)stat.Controls.Find("chkThursday", true).SingleOrDefault()).Checked) workingPattern.Add(DayOfWeek.Thursday);
			if (((CheckEdit)stat.Controls.Find("chkFriday", true).SingleOrDefault()).Checked) workingPattern.Add(DayOfWeek.Friday);
			if (((CheckEdit)stat.Controls.Find("chkSaturday", true).SingleOrDefault()).Checked) workingPattern.Add(DayOfWeek.Saturday);
			if (((CheckEdit)stat.Controls.Find("chkSunday", true).SingleOrDefault()).Checked) workingPattern.Add(DayOfWeek.Sunday);

			if (workingPattern.Count > 0)
			{
				emp.StatutoryDetails.WorkingPatterns.SSPQualifyingDays = workingPattern;
			}
			else
			{
				emp.StatutoryDetails.WorkingPatterns = null;
			}


			// Dates whose text equals the MinValue string are cleared. Each maternity, paternity
			// and adoption object is then set to null when all its checked dates are null; other
			// fields in those objects are not considered.
			if (emp.StatutoryDetails.AdoptionDetails.FirstDayToHaveStatPayment.ToString().Equals("01/01/0001 00:00:00"))
			{
				emp.StatutoryDetails.AdoptionDetails.FirstDayToHaveStatPayment = null;
			}

			if (emp.StatutoryDetails.AdoptionDetails.MatchingDate.ToString().Equals("01/01/0001 00:00:00"))
			{
				emp.StatutoryDetails.AdoptionDetails.MatchingDate = null;
			}

			if (emp.StatutoryDetails.MaternityDetails.FirstDayToHaveStatPayment.ToString().Equals("01/01/0001 00:00:00"))
			{
				emp.StatutoryDetails.MaternityDetails.FirstDayToHaveStatPayment = null;
			}

			if (emp.StatutoryDetails.MaternityDetails.BabyDueDate.ToString().Equals("01/01/0001 00:00:00"))
			{
				emp.StatutoryDetails.MaternityDetails.BabyDueDate = null;
			}

			if (emp.StatutoryDetails.PaternityAdoptionDetails.FirstDayToHaveStatPayment.ToString().Equals("01/01/0001 00:00:00"))
			{
				emp.StatutoryDetails.PaternityAdoptionDetails.FirstDayToHaveStatPayment = null;
			}

			if (emp.StatutoryDetails.PaternityAdoptionDetails.MatchingDate.ToString().Equals("01/01/0001 00:00:00"))
			{
				emp.StatutoryDetails.PaternityAdoptionDetails.MatchingDate = null;
			}

			if (emp.StatutoryDetails.PaternityAdoptionDetails.PlacementDate.ToString().Equals("01/01/0001 00:00:00"))
			{
				emp.StatutoryDetails.PaternityAdoptionDetails.PlacementDate = null;
			}

			if (emp.StatutoryDetails.PaternityDetails.FirstDayToHaveStatPayment.ToString().Equals("01/01/0001 00:00:00"))
			{
				emp.StatutoryDetails.PaternityDetails.FirstDayToHaveStatPayment = null;
			}

			if (emp.StatutoryDetails.PaternityDetails.BabyDueDate.ToString().Equals("01/01/0001 00:00:00"))
			{
				emp.StatutoryDetails.PaternityDetails.BabyDueDate = null;
			}

			if (emp.StatutoryDetails.AdoptionDetails.FirstDayToHaveStatPayment == null
				&& emp.StatutoryDetails.AdoptionDetails.MatchingDate == null
				&& emp.StatutoryDetails.AdoptionDetails.PlacementDate == null)
			{
				emp.StatutoryDetails.AdoptionDetails = null;
			}

			if (emp.StatutoryDetails.MaternityDetails.FirstDayToHaveStatPayment == null
				&& emp.StatutoryDetails.MaternityDetails.BabyDueDate == null)
			{
				emp.StatutoryDetails.MaternityDetails = null;
			}

			if (emp.StatutoryDetails.PaternityAdoptionDetails.FirstDayToHaveStatPayment == null
				&& emp.StatutoryDetails.PaternityAdoptionDetails.MatchingDate == null
				&& emp.StatutoryDetails.PaternityAdoptionDetails.PlacementDate == null)
			{
				emp.StatutoryDetails.PaternityAdoptionDetails = null;
			}

			if (emp.StatutoryDetails.PaternityDetails.FirstDayToHaveStatPayment == null
				&& emp.StatutoryDetails.PaternityDetails.BabyDueDate == null)
			{
				emp.StatutoryDetails.PaternityDetails = null;
			}
			//  SAVE STATUTORY PAYMENT INFORMATION
			//=======================================
		}

		private void SaveEmployeePayElements()
		{
			List<PayElementsGridViewModel> adjustments = _eleGrid.GetData();
			if (adjustments != null)
			{
				// An existing adjustment matches on PFID, a column alias equal to PayDedName, and
				// IsStandard.
				Func<PayElementsGridViewModel, EmployeeAdjustment> existingAdjustment = ad => _employee.PeriodData.Adjustments?.FirstOrDefault(ea => ea.PFID == ad.PFID && ea.Field.ColumnAlias == ad.PayDedName && ea.IsStandard == true);
				// Zero-valued adjustments are written only over an existing one, so setting a
				// stored value to 0 in the grid clears it.
				foreach (var adjustment in adjustments.Where(ad => ad.Value != 0 || existingAdjustment(ad) != null))
				{
					// If no periodData yet then create empty to be setup
					if (_employee.PeriodData.Adjustments == null)
					{
						_employee.PeriodData.Adjustments = new List<EmployeeAdjustment>();
					}
					_employee.PeriodData.StartTrackingChanges();
					var empAdjustment = existingAdjustment(adjustment);

					// A new adjustment's Field is looked up by PFID and UniqueIdentifierKey.
					// Example: a row of 0 with no stored adjustment is skipped, while a stored 50
					// changed to 0 is updated to 0.
					if (empAdjustment == null)
					{
						_employee.PeriodData.Adjustments.Add(new EmployeeAdjustment(
							_payrollPeriod.PID,
							_payrollPeriod.PPID,
							adjustment.PFID,
							_employee.EID,
							adjustment.Value)
						{
							IsStandard = true,
							Field = _dao.SelectedPayrollPeriod.TimesheetConfig.TimesheetFields.FirstOrDefault(x => x.PFID == adjustment.PFID && x.UniqueIdentifierKey == adjustment.UniqueIdentifier)
						});
					}
					else
					{
						empAdjustment.Value = adjustment.Value;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Binds Text with OnPropertyChanged updates. A regular expression from the tab definition
		/// becomes a RegEx mask, and IgnoreMaskBlank lets the field stay empty. Forename and
		/// Surname refresh the title when focus leaves them.
		/// </summary>
		private Control CreateTextBox(TabControl control)
		{
			var textBoxControl = new TextEdit();
			textBoxControl.DataBindings.Add("Text", _employee, control.DataObjectName, true, DataSourceUpdateMode.OnPropertyChanged);
			textBoxControl.Properties.MaxLength = control.MaxLength;
			if (!string.IsNullOrWhiteSpace(control.RegularExpression))
			{
				textBoxControl.Properties.Mask.MaskType = MaskType.RegEx;
				textBoxControl.Properties.Mask.EditMask = control.RegularExpression;
				textBoxControl.Properties.Mask.IgnoreMaskBlank = true;
			}
			if (control.DataObjectName == "Surname" || control.DataObjectName == "Forename")
			{
				textBoxControl.Leave += Name_Leave;
			}
			textBoxControl.TextChanged += GenericControl_Changed;
			return textBoxControl;
		}
		private void Name_Leave(object sender, EventArgs e)
		{
			DisplayTitle();
		}

		private void GenericControl_Validating(object sender, CancelEventArgs e)
		{
			// _errorTab is reset so this single check starts its own tab choice. The event is not
			// cancelled, so focus can still leave an invalid field, which only gets an error icon.
			_errorTab = null;

			var control = (Control)sender;
			if (_validateFields.ContainsKey(control))
			{
				ValidControl(control, _validateFields[control]);
			}
		}

		/// <summary>
		/// Works like the text box, but the binding formats with "n2", so 1234.5 shows as 1,234.50
		/// in a culture with comma grouping, and the expression serves as a numeric mask without
		/// placeholders.
		/// </summary>
		private Control CreateNumberBox(TabControl control)
		{
			var numberBoxControl = new TextEdit();
			numberBoxControl.DataBindings.Add("Text", _employee, control.DataObjectName, true, DataSourceUpdateMode.OnPropertyChanged, null, "n2");
			numberBoxControl.Properties.MaxLength = control.MaxLength;
			if (!string.IsNullOrWhiteSpace(control.RegularExpression))
			{
				numberBoxControl.Properties.Mask.MaskType = MaskType.Numeric;
				numberBoxControl.Properties.Mask.EditMask = control.RegularExpression;
				numberBoxControl.Properties.Mask.IgnoreMaskBlank = true;
				numberBoxControl.Properties.Mask.ShowPlaceHolders = false;
			}
			numberBoxControl.TextChanged += GenericControl_Changed;
			return numberBoxControl;
		}

		/// <summary>
		/// Builds a group 950 wide and lays its child fields out row by row inside it, since the
		/// page grid positions only the group itself. Children get their Tag, width, enabled state
		/// and original-data hooks here. Their enabled state follows the group's ExistingEmpsOnly
		/// and NewEmpsOnly flags, not the child's own. Returns null when the definition has no
		/// children.
		/// </summary>
		private Control CreateGroup(TabControl control, int height = 100, int width = default, int left = default)
		{
			var groupControl = new GroupControl
			{
				Width = 950,
				Text = control.Caption,
				Height = height
			};
			if (control.Controls == null)
				return null;

			int y = 0;

			foreach (var ctl in control.Controls)
			{
				y++;
				// For this group the "[0]" index is removed from data paths; its editors are
				// filled from SharedParentalDetails[0] further down.
				if (control.Caption == "Statutory Shared Parental Pay")
				{
					ctl.DataObjectName = ctl.DataObjectName.Replace("[0]", "");
				}

				Label label = null;

				var control1 = CreateControl(ctl);

				if (ctl.ControlType != TabControlType.Group && ctl.ControlType != TabControlType.Grid)
				{
					// Labels are placed against the group's own size and aligned to the top, and
					// children are positioned as multi-line so they line up with the top of their
					// label.
					label = CreateLabel(ctl, groupControl.Width, groupControl.Height);
					label.Appearance.TextOptions.VAlignment = VertAlignment.Top;
					label.Width = 120;
					control1.Location = PositionControlNextToLabel(label.Location, label.Width, label.Height, control1.Height, true);
				}
				else
				{
					// A nested group or grid makes the group 50 pixels taller and fills it.
					groupControl.Height = groupControl.Height + 50;
					control1.Location = PositionControl(groupControl.Width, groupControl.Height - 20, ctl.ColumnIndex, ctl.RowIndex);
					control1.Dock = DockStyle.Fill;
				}

				// Rows are stacked by editor height: a row-3 child 20 high moves down 15 + 2 × (20
				// + 10) = 75 pixels from its computed position.
				control1.Top = control1.Top + 15 + ((ctl.RowIndex - 1) * (control1.Height + 10));
				control1.Tag = ctl.DataObjectName;

				control1.Width = 250;
				control1.Enabled = _allowEdit;
				if ((_employee.IsNewEmployee && control.ExistingEmpsOnly) || (!_employee.IsNewEmployee && control.NewEmpsOnly))
					control1.Enabled = false;

				if (label != null)
				{
					label.Top = control1.Top;
					label.Height = (int)(control1.Height * 1.5);
					// With a left spacing (the qualifying-days group passes 120, with width 16),
					// column 1 labels start at 0 and the others at 5 + 120 × (column − 1) minus
					// the caption length, so column 2 with a 6-letter caption gives 119. Editors
					// then take the given width and are placed to the right of their label.
					if (left != 0)
					{
						if (ctl.ColumnIndex == 1)
							label.Left = 0;
						else
						{
							label.Left = 5 + left * (ctl.ColumnIndex - 1) - label.Text.Length;
						}
						if (width != 0) control1.Width = width;

						label.BringToFront();
						control1.BringToFront();
						if (ctl.ControlType != TabControlType.Group && ctl.ControlType != TabControlType.Grid)
						{
							control1.Location = PositionControlNextToLabel(label.Location, label.Width, label.Height, control1.Height, true);
						}
					}
				}

				if (OriginalDataHelper.Singleton.Instance.originalDAO != null)
				{
					control1.BindingContextChanged += CollectionChanged;
				}

				// The shared parental editors are unbound, so their values are copied here from
				// the first shared parental row. An empty date shows as blank text and missing
				// weeks as 0.
				if (control1.Name == "dtFirstDayToHaveShPP")
					if (!_employee.StatutoryDetails.SharedParentalDetails[0].FirstDayToHaveStatPayment.HasValue) ((TextEdit)control1).Text = "";
					else ((DateEdit)control1).DateTime = _employee.StatutoryDetails.SharedParentalDetails[0].FirstDayToHaveStatPayment.Value;
				if (control1.Name == "udNoWeeksToPay")
					((SpinEdit)control1).Value = (_employee.StatutoryDetails.SharedParentalDetails[0].NumberOfWeeksToPay == null ? (short)0 : _employee.StatutoryDetails.SharedParentalDetails[0].NumberOfWeeksToPay).Value;
				if (control1.Name == "txtPartnersSurname")
					((TextEdit)control1).Text = _employee.StatutoryDetails.SharedParentalDetails[0].PartnersSurname == null ? "" : _employee.StatutoryDetails.SharedParentalDetails[0].PartnersSurname.ToString();
				if (control1.Name == "txtPartnersForename")
					((TextEdit)control1).Text = _employee.StatutoryDetails.SharedParentalDetails[0].PartnersForename == null ? "" : _employee.StatutoryDetails.SharedParentalDetails[0].PartnersForename.ToString();
				if (control1.Name == "txtPartnersNINumber")
					((TextEdit)control1).Text = _employee.StatutoryDetails.SharedParentalDetails[0].PartnersNiNumber == null ? "" : _employee.StatutoryDetails.SharedParentalDetails[0].PartnersNiNumber.ToString();

				groupControl.Controls.Add(label);
				groupControl.Controls.Add(control1);
			}
			return groupControl;
		}

		private Control CreateControl(TabControl tabControl)
		{
			Control newControl = null;
			string prefix = "";
			// Picks a factory by control type. The two listed check box paths get unbound check
			// boxes, because one holds a day list and both are saved by name.
			switch (tabControl.ControlType)
			{
				case TabControlType.CheckBox:
				if (tabControl.DataObjectName.Equals("StatutoryDetails.WorkingPatterns.SSPQualifyingDays") ||
					tabControl.DataObjectName.Equals("EmploymentDetails.OffPayrollWorker"))
				{
					newControl = CreateCheckBoxUnbound(tabControl, tabControl.DataObjectName);
				}
				else
				{
					newControl = CreateCheckBox(tabControl);
				}
				prefix = "chk";
					break;
				case TabControlType.ManagedComboBox:
					newControl = CreateComboBox(tabControl);
					prefix = "cbo";
					break;
				case TabControlType.ComboBox:
					newControl = CreateComboBox(tabControl, false);
					prefix = "cbo";
					break;
				case TabControlType.DatePicker:
					newControl = CreateDatePicker(tabControl);
					prefix = "dt";
					break;
				case TabControlType.RadioButton:
					newControl = CreateRadioButton(tabControl);
					prefix = "rb";
					break;
				case TabControlType.UpDownSpinner:
					newControl = CreateUpDownSpinner(tabControl);
					prefix = "ud";
					break;
				case TabControlType.MultiTextBox:
					newControl = CreateMultiTextBox(tabControl);
					prefix = "txt";
					break;
				case TabControlType.Grid:
					newControl = CreateGrid(tabControl);
					prefix = "grd";
					break;
				case TabControlType.NumberBox:
					newControl = CreateNumberBox(tabControl);
					prefix = "nb";
					break;
				case TabControlType.Group:
					if (tabControl.Caption.Equals("Statutory Maternity Pay") ||
						tabControl.Caption.Equals("Statutory Paternity Pay - Birth"))
					{
						newControl = CreateGroup(tabControl, 70);

						// Maternity and paternity-birth groups are disabled when the employee's
						// Gender equals Gender.Male converted with Convert.ToBoolean.
						if (_employee.BasicDetails.Gender != null && _employee.BasicDetails.Gender == Convert.ToBoolean(Gender.Male))
						{
							newControl.Enabled = false;
						}
					}
					else if (tabControl.Caption.Equals("Statutory Sick Pay - Qualifying Days"))
					{
						newControl = CreateGroup(tabControl, 70, 16, 120);
					}
					else if (tabControl.Caption.Equals("Statutory Shared Parental Pay"))
					{
						newControl = CreateGroup(tabControl, 150);
					}
					else
					{
						newControl = CreateGroup(tabControl);
					}

					prefix = "grp";
					break;
				case TabControlType.TextBox:
				default:
					newControl = CreateTextBox(tabControl);
					prefix = "txt";
					break;
			}
			if (newControl == null)
				return null;

			// After creation the editor is renamed, registered for validation by field, and hooked
			// to Leave for change detection, except for groups. Validating is attached only when a
			// validation type was registered. The employee code check depends on the generated
			// name "txtEmployeeCode".
			var ctrlName = GenerateValidControlName(prefix, tabControl);
			if (!string.IsNullOrWhiteSpace(ctrlName))
				newControl.Name = ctrlName;

			if (tabControl.RequiredField)
				AddValidateField(newControl, "REQUIRED");

			if (tabControl.DataObjectName == "EmploymentDetails.TaxCode")
				AddValidateField(newControl, "TAXCODE");

			if (tabControl.DataObjectName == "NINO")
				AddValidateField(newControl, "NINUMBER");

			if (tabControl.ControlType != TabControlType.Group)
				newControl.Leave += GenericControl_Leave;

			if (newControl.Name.Equals("txtEmployeeCode"))
				AddValidateField(newControl, "EXISTS");

			if (_validateFields.ContainsKey(newControl))
				newControl.Validating += GenericControl_Validating;
			return newControl;
		}

		private object ConvertObjectToType(PropertyInfo property, object value)
		{
			object result = null;
			// Nullable types are unwrapped first, and enums are built from the raw value with
			// Enum.ToObject. Other values go through Convert.ChangeType, using their ProductId
			// when Comparer.GetObjectValue finds one, so an object with ProductId 4 is stored as 4
			// in an int property. If that lookup or conversion throws, the value itself is
			// converted. A null value gives null.
			var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;

			// If an Enum the find the Value that matches
			if (type.IsEnum)
			{
				result = value == null ? null : Enum.ToObject(type, value); ;
			}
			else if (value != null)
			{
				try
				{
					var tempValue = Comparer.GetObjectValue(value, "ProductId");
					if (tempValue != null)
					{
						result = Convert.ChangeType(tempValue, type);
					}
					else
					{
						result = Convert.ChangeType(value, type);
					}
				}
				catch
				{
					result = Convert.ChangeType(value, type);
				}
			}

			return result;
		}

		public static T Cast<T>(object o)
		{
			return (T)o;
		}

		/// <summary>
		/// Update the employee data, or create a new employee depending on the current state
		/// </summary>
		private bool SaveEmployee()
		{

			// Runs inside Save, after Valid. Grid, costing and unbound values go into the working
			// copy first, then the DAO resolves the department and account group text from the
			// combos. An EID of 0 gets one above the highest EID only when there is no original
			// file data.
			bool saved = false;

			try
			{
				SaveEmployeeHours();
				SaveEmployeePayElements();
				SaveEmployeeSplits();
				SaveUnboundControlData();
				_dao.UpdateDepartmentOnEmployeeByName(ref _employee, _dao.SelectedPayrollPeriod.PID, GetCurrentSelectedDepartment());
				_dao.UpdateAccountGroupOnEmployeeByName(ref _employee, _dao.SelectedPayrollPeriod.PID, GetcurrentSelectedAccountGroup());
				if (_employee.EID == 0 && OriginalDataHelper.Singleton.Instance.originalDAO == null)
				{
					_employee.EID = GetNewEmployeeEIDNumber();
				}
				RemoveDateTimeMinimumsFromEmployee();
				// The statutory objects on the original must exist before the copy, because
				// SaveStatutaryPayments then writes into them.
				CreateStatutoryDetails(_employeeOriginal);
				Comparer.CopyEmployee(_employee, _employeeOriginal); // only checks for fields being editted
				SaveStatutaryPayments(_employeeOriginal); //  tab off statutary payments NOT copied because we create a new list of said shared parentalissues grid

				saved = _dao.SavePayrollPeriod(_dao.SelectedPayrollPeriod);

				// From here on, Close no longer removes the employee from the period.
				_isNew = false;
			}
			catch (Exception)
			{
				throw;
			}
			return saved;
		}

		private void SaveEmployeeSplits()
		{
			// Exists only after InitView has run; its splits are written onto the working copy.
			if (_escControl != null)
			{
				_escControl.SaveEmployeeSplits(ref _employee);
			}
		}

		private void SaveUnboundControlData()
		{
			// Reads the off-payroll box by name, because that box is unbound (see
			// CreateCheckBoxUnbound).
			var offPayrollWorker1 = (CheckEdit)this.Controls.Find("chkOffPayrollWorker", true).SingleOrDefault();
			_employee.EmploymentDetails.OffPayrollWorker = offPayrollWorker1.Checked;
		}

		private bool Save()
		{
			bool result = false;
			ShowSaving(true);
			// Valid() runs first, so nothing is written when validation fails. An exception from
			// SaveEmployee is rethrown, after ShowSaving(false) has taken the saving overlay away.
			try
			{
				if (Valid() && SaveEmployee())
				{
					result = true;
					IsDirty = false;
					Application.DoEvents();
				}
			}
			finally
			{
				ShowSaving(false);
			}
			return result;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			Save();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Unlike Save & Close, no save runs here; the presenter receives null instead of an
			// employee.
			_presenter.SaveEmployee(null);
		}

		public void btnSaveAndClose_Click(object sender, EventArgs e)
		{
			// The presenter gets the employee only after a successful save.
			if (Save())
			{
				_presenter.SaveEmployee(_employee);
			}
		}

		private bool ValidateDirector()
		{
			// The start date counts as missing when its short date text is "01/01/0001". A method
			// without a date, or a date without a method, fails and clears IsDirector without
			// storing the method. Both missing means not a director; both set means a director.
			// The method is stored only on success.
			var dirCalcMethod = GetCurrentSelectedDirectorNICalcMethod();
			var dirStartDate = _employee.EmploymentDetails.DirectorStartDate;

			if (dirStartDate != null)
			{
				if (dirStartDate.Value.ToShortDateString() == "01/01/0001")
				{
					dirStartDate = null;
				}
			}

			if ((dirCalcMethod == DirectorNICalcMethod.Unknown && dirStartDate != null) || ((dirCalcMethod != DirectorNICalcMethod.Unknown) && dirStartDate == null))
			{
				_employee.EmploymentDetails.IsDirector = false;
				return false;
			}
			else if (dirCalcMethod == DirectorNICalcMethod.Unknown && dirStartDate == null)
			{
				_employee.EmploymentDetails.IsDirector = false;
			}
			else
			{
				_employee.EmploymentDetails.IsDirector = true;
			}

			_employee.EmploymentDetails.DirectorNICalcMethod = dirCalcMethod;
			dirStartDate = null;

			return true;
		}

		private bool Valid()
		{
			// Error icons are cleared first. The director check and every registered control then
			// run without stopping at the first failure, so all errors are shown. Afterwards the
			// view switches to the tab and control chosen by SetErrorTab and SetErrorControl.
			bool valid = true;
			// need to clear them here
			erpErrors.ClearErrors();

			if (!ValidateDirector())
			{
				MessageBox.Show("Both the Calc Method and Director Start Date fields must be set in order to flag this employee as a Director", "Validate Director", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				valid = false;
			}

			// Should only see if validation is required not manual controls
			if (_validateFields != null)
			{
				_errorTab = null;
				foreach (var validate in _validateFields)
				{
					if (!ValidControl(validate.Key, validate.Value))
						valid = false;
				}

				SetTab(_errorTab);
				SetFocus(_errorControl);
			}
			return valid;
		}

		/// <summary>
		/// Validates a control that has a 'required' validation
		/// currently validates text, date, dropdown, multiline
		/// </summary>
		/// <param name="control"></param>
		/// <param name="error"></param>
		/// <returns>validity</returns>
		private bool ValidRequired(Control control, out string error)
		{
			// Reports "Required" when the check for the editor's type fails; a control of none of
			// these types always fails.
			bool valid = false;
			error = "";
			if (control is TextEdit)
			{
				valid = 0 < ((TextEdit)control).Text.Length;
			}
			else if (control is DateEdit)
			{
				valid = (((DateEdit)control).DateTime != DateTime.MinValue);
			}
			else if (control is ComboBoxEdit)
			{
				valid = 0 <= ((ComboBoxEdit)control).SelectedIndex;
			}
			else if (control is MemoEdit)
			{
				valid = 0 < ((MemoEdit)control).Text.Length;
			}
			if (!valid)
			{
				error = "Required";
			}
			return valid;
		}

		private void SetError(Control control, string error)
		{
			// An empty error clears the icon; a non-empty one may change which tab is chosen for
			// errors.
			erpErrors.SetError(control, error);
			if (0 < error.Length)
				SetErrorTab(control);
		}

		/// <summary>
		/// Chooses the tab to show after validation. The first error's tab is taken, and a later
		/// error replaces it when its tab is the selected one or lies before the current choice.
		/// Errors on tabs 3 and then 1, with tab 2 selected, end on tab 1.
		/// </summary>
		private void SetErrorTab(Control control)
		{
			foreach (XtraTabPage tabPage in tabEmployeeDetails.TabPages)
			{
				if (tabPage.Contains(control))
				{
					if (tabPage == _errorTab)
						break;
					if (_errorTab == null)
					{
						_errorTab = tabPage;
						SetErrorControl(control);
						break;
					}
					if (tabPage == tabEmployeeDetails.SelectedTabPage)
					{
						_errorTab = tabPage;
						SetErrorControl(control);
						break;
					}
					if (tabEmployeeDetails.TabPages.IndexOf(tabPage) < tabEmployeeDetails.TabPages.IndexOf(_errorTab))
					{
						_errorTab = tabPage;
						SetErrorControl(control);
						break;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Within the same parent, the control with the lower TabIndex wins, so errors at TabIndex
		/// 4 and then 2 focus 2. An error in a different parent replaces the choice.
		/// </summary>
		private void SetErrorControl(Control control)
		{
			if (control != _errorControl)
			{
				if (_errorControl == null)
				{
					_errorControl = control;
					return;
				}
				if (control.Parent == _errorControl.Parent)
				{
					if (control.TabIndex < _errorControl.TabIndex)
					{
						_errorControl = control;
					}
				}
				else
				{
					_errorControl = control;
				}
			}
		}

		private void SetTab(XtraTabPage tab)
		{
			if (tab != null && tabEmployeeDetails.SelectedTabPage != tab)
			{
				tabEmployeeDetails.SelectedTabPage = tab;
			}
		}

		private void SetFocus(Control control)
		{
			if (control != null && !control.Focused)
			{
				control.Focus();
			}
		}

		private void DisplayTitle()
		{
			// The title shows the working copy's names. Leavers (end date set and not MinValue)
			// are red, new employees green, and the rest dark blue.
			lblTitle.Text =
				(_employee.IsNewEmployee ? "New Employee" : "Edit Employee") + ": " + _employee.Forename + " " + _employee.Surname;
			if (_employee.EmploymentDetails != null && _employee.EmploymentDetails.EndDate != null && _employee.EmploymentDetails.EndDate != DateTime.MinValue)
			{
				lblTitle.ForeColor = Colours.LeaverRed;
			}
			else if (_employee.IsNewEmployee)
			{
				lblTitle.ForeColor = Colours.NewEmployeeGreen;
			}
			else
			{
				lblTitle.ForeColor = Colours.BRAROZODarkBlue;
			}
		}

		private void EnableButtons(bool enable = true)
		{
			btnCancel.Enabled = enable;
			// The save buttons need both the enable flag and unsaved changes.
			EnableSaveButtons(enable && IsDirty);
			Application.DoEvents();
		}

		private void EnableSaveButtons(bool enable = true)
		{
			// In a submitted period the save buttons stay disabled whatever is passed.
			btnSave.Enabled = _allowEdit & enable;
			btnSaveAndClose.Enabled = _allowEdit & enable;
			Application.DoEvents();
		}

		private void MoveEmployee(bool moveRight)
		{
			// if no more than one employee there is nowhere to move to
			if (_allEmployees.Count() <= 1)
				return;

			// if the view can be closed then...
			if (Close())
			{
				// Runs only after Close has saved, discarded or found no changes.
				EnableButtons(false);
				Application.DoEvents();
				// Load next or previous entry
				Employee employee = moveRight ? _presenter.MoveForwardEmployee(_employeeOriginal, _allEmployees) : _presenter.MoveBackEmployee(_employeeOriginal, _allEmployees);
				// The file employee is refreshed before the null check, so it matches the
				// neighbour, or is null when there is none.
				_employeeOriginalFromFile = OriginalDataHelper.Singleton.Instance.GetOriginalEmployee(_dao.SelectedPayrollPeriod.PayrollDate, employee);
				if (employee != null)
				{
					CreateTransition(moveRight ? PushEffectOptions.FromRight : PushEffectOptions.FromLeft);
					// UpdateEmployeeData asks the presenter to rebuild the pages for the new
					// employee.
					UpdateEmployeeData(employee);
				}
				SelectCorrectItemInControls();
				SetButtonsState();
				EnableButtons(true);
			}
		}

		private void btnRight_Click(object sender, EventArgs e)
		{
			// _isMovingEmployees disables both arrows during the move. Close, EnableButtons and
			// ShowSaving call Application.DoEvents, which could otherwise process another arrow
			// click mid-move.
			_isMovingEmployees = true;
			SetButtonsState();
			MoveEmployee(true);
			_isMovingEmployees = false;
			SetButtonsState();
		}

		private void btnLeft_Click(object sender, EventArgs e)
		{
			_isMovingEmployees = true;
			SetButtonsState();
			MoveEmployee(false);
			_isMovingEmployees = false;
			SetButtonsState();
		}

		private void SetButtonsState()
		{
			// The arrows need the presenter, more than one employee and no move in progress. Left
			// is off on the first employee and right on the last.
			bool multipleEmployees = _presenter != null && _allEmployees != null && 1 < _allEmployees.Count && !_isMovingEmployees;
			btnLeft.Enabled = multipleEmployees && !_presenter.IsFirstEmployee(_employeeOriginal, _allEmployees);
			btnRight.Enabled = multipleEmployees && !_presenter.IsLastEmployee(_employeeOriginal, _allEmployees);
		}

		private bool ValidControl(Control control, List<string> types)
		{
			// Checks run in the order REQUIRED, TAXCODE, NINUMBER, EXISTS and stop at the first
			// failure. SetError runs every time, so a passing control has its old error cleared.
			bool valid = true;
			string error = "";
			if (types.Contains("REQUIRED"))
			{
				valid = ValidRequired(control, out error);
			}
			if (valid && types.Contains("TAXCODE"))
			{
				valid = ValidTaxCode(control, out error);
			}
			if (valid && types.Contains("NINUMBER"))
			{
				valid = ValidNINumber(control, out error);
			}
			if (valid && types.Contains("EXISTS"))
			{
				valid = ValidNotExists(control, out error);
			}
			SetError(control, error);
			return valid;
		}
		/// <summary>
		/// Validates a tax code string or the text field of a TextEdit control
		/// </summary>
		/// <param name="control"></param>
		/// <param name="error"></param>
		/// <returns>validity</returns>
		public bool ValidTaxCode(Control control, out string error)
		{
			error = "";
			if (!(control is TextEdit))
			{
				error = "Wrong control type";
				return false;
			}
			var textControl = (TextEdit)control;
			// Trims and upper-cases the editor text in place before checking, so the entered code
			// is normalised as well.
			textControl.Text = textControl.Text.Trim().ToUpper();

			return ValidTaxCode(textControl.Text, out error);
		}

		/// <summary>
		/// Validates a string as a tax code
		/// </summary>
		/// <param name="taxCode"></param>
		/// <param name="error"></param>
		/// <returns>validity</returns>
		public bool ValidTaxCode(string taxCode, out string error)
		{
			// An empty code is accepted. The period's tax year appears in messages as, for
			// example, "2018/2019".
			error = "";
			if (taxCode.Length == 0)
				return true;

			if (taxCode.Length == 0)
				return true;

			var year = _payrollPeriod.TaxYear;
			var taxYear = year.ToString("0") + "/" + (year + 1).ToString("0");
			var prefix = "";
			var codeValue = taxCode;

			// A leading S or C is taken off as a prefix when more characters follow. "S1257L"
			// becomes prefix S with code "1257L", while a lone "C" stays as it is and fails in the
			// switch below.
			if ((1 < codeValue.Length && codeValue.StartsWith("S")) || (1 < codeValue.Length && codeValue.StartsWith("C")))
			{
				prefix = codeValue.Substring(0, 1);
				codeValue = codeValue.Substring(1);
			}

			if (codeValue.Length == 0)
			{
				error = "Tax code '" + taxCode + "' is not valid";
				return false;
			}

			// S codes are refused before tax year 2016, and C codes before 2019.
			if (year < 2016 && prefix == "S")
			{
				error = "Scottish tax code '" + taxCode + "' is not valid in tax year " + taxYear;
				return false;
			}
			if (year < 2019 && prefix == "C")
			{
				error = "Welsh tax code '" + taxCode + "' is not valid in tax year " + taxYear;
				return false;
			}
			// The first character selects the rule; codes with an S or C prefix are checked on the
			// rest.
			switch (codeValue[0])
			{
				case 'B':
					if (codeValue != "BR")
					{
						error = "Only tax code 'BR' can start with a 'B'";
						return false;
					}
					break;
				case '0':
					if (codeValue != "0T")
					{
						error = "Only tax code '0T' can start with a zero";
						return false;
					}
					break;
				// K codes need 1 to 6 digits that do not start with 0: "K475" passes, while
				// "K0475" and "K" fail.
				case 'K':
					if (codeValue.Length == 1)
					{
						error = "K prefix on tax code requires a numeric suffix";
						return false;
					}
					if (codeValue[1] == '0')
					{
						error = "K prefix on tax code requires a numeric suffix, that must not begin with a zero";
						return false;
					}
					var suffix1 = codeValue.Substring(1);
					if (6 < suffix1.Length)
					{
						error = "K prefix on tax code requires a numeric suffix, of 6 digits or fewer";
						return false;
					}
					if (!int.TryParse(suffix1, out int result1))
					{
						error = "K tax code requires numeric suffix";
						return false;
					}
					break;
				case 'D':
					// For a D code the letters and spaces are stripped and the rest is read as a
					// number that must lie between 0 and 8. "D1" gives 1, and "SD9" gives 9 and
					// fails. A code with no digits, such as "DX", gives an empty string, which fails
					// as not a number.
					if (!int.TryParse(Regex.Replace(codeValue, "[A-Za-z ]", string.Empty), out int dValue) || (dValue < 0) || (dValue > 8))
					{
						if (prefix == "S")
						{
							error = "Only tax codes 'SD0' to 'SD8' can start with a 'SD'";

						}
						else
						{
							error = "Only tax codes 'D0' to 'D8' can start with a 'D'";
						}
						return false;
					}
					break;
				// This branch compares the whole input, prefix included, so "NT" passes and "SNT"
				// fails.
				case 'N':
					if (taxCode != "NT")
					{
						error = "Only tax code 'NT' can start with a 'N'";
						return false;
					}
					break;
				// Numeric codes need a permitted final letter (M and N only from 2015), at most 7
				// characters, and a number before the letter. "1257L" passes, "1257X" fails on the
				// suffix, and "12A7L" fails on the number.
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
					switch (codeValue[codeValue.Length - 1])
					{
						case 'P':
						case 'T':
						case 'V':
						case 'L':
						case 'Y':
							break;
						case 'M':
						case 'N':
							if (year < 2015)
							{
								error = "Tax code '" + taxCode + "' is not valid in tax year " + taxYear;
								return false;
							}
							break;
						default:
							error = "Tax code has incorrect suffix character of '" + codeValue[codeValue.Length - 1] + "'";
							return false;
					}
					if (7 < codeValue.Length)
					{
						error = "Tax code requires numeric prefix of 6 digits or fewer";
						return false;
					}
					if (!int.TryParse(codeValue.Substring(0, codeValue.Length - 1), out int result2))
					{
						error = "Tax code requires numeric prefix of 6 digits or fewer";
						return false;
					}
					break;
				// Any other first character, such as "X", fails.
				default:
					error = "Tax code '" + taxCode + "' is not valid";
					return false;
			}
			return true;
		}

		/// <summary>
		/// Validates a NI Number string or the text field of a TextEdit control
		/// </summary>
		/// <param name="control"></param>
		/// <param name="error"></param>
		/// <returns>validity</returns>
		public bool ValidNINumber(Control control, out string error)
		{
			error = "";
			if (!(control is TextEdit))
			{
				error = "Wrong control type";
				return false;
			}
			var textControl = (TextEdit)control;
			// Normalised in place, as with the tax code.
			textControl.Text = textControl.Text.Trim().ToUpper();

			return ValidNINumber(textControl.Text, out error);
		}

		/// <summary>
		/// Fails only when another employee in the selected period has the same code, compared
		/// trimmed and case-insensitively, and the editor is enabled. Keeping the employee's own
		/// code passes: with original "E01", typing " e01 " is fine, while "E02" held by another
		/// employee gives "Employee Code 'E02' is already in use". A missing control, text,
		/// original or period always passes.
		/// </summary>
		public bool ValidNotExists(Control control, out string error)
		{
			error = "";

			if (control == null || control.Text == null)
				return true;

			var code = control.Text;

			if (_employeeOriginal == null)
				return true;

			if (_dao == null || _dao.SelectedPayrollPeriod == null || _dao.SelectedPayrollPeriod.Employees == null)
				return true;



			if (_employeeOriginal != null && _employeeOriginal.Code != null && code.Trim().ToLower() == _employeeOriginal.Code.Trim().ToLower())
				return true;

			var emps = _dao.SelectedPayrollPeriod.Employees.Where(x => x.Code != null && x.Code.Trim().ToLower() == code.Trim().ToLower());

			if (emps != null && emps.Count() > 0 && control.Enabled)
			{
				if (emps.Count() > 0)
				{
					error = "Employee Code '" + code.Trim() + "' is already in use";
					return false;

				}
				else
				{
					error = "Employee code already exists";
					return false;
				}
			}

			return true;
		}

		public bool ValidNINumber(string niNumber, out string error)
		{
			// Empty passes. Anything else needs exactly 9 characters: a two-letter prefix from the
			// list below, six characters that parse as an int, and a final character from the
			// suffix list. "AB123456C" passes; "AB12345C " fails because "12345C" is not a number.
			error = "";
			if (niNumber.Length == 0)
				return true;

			if (niNumber.Length != 9)
			{
				error = "NI Number should always be 9 characters in the form 'XX999999X'";
				return false;
			}

			List<string> prefixes = new List<string>
			{
				"AA", "AB", "AC", "AE", "AG", "AH", "AJ", "AK", "AL", "AM", "AN", "AP", "AR", "AS", "AT", "AW", "AX", "AY", "AZ",
				"BA", "BB", "BC", "BE", "BH", "BJ", "BK", "BL", "BM", "BN", "BP", "BR", "BS", "BT", "BW", "BX", "BY", "BZ",
				"CA", "CB", "CC", "CE", "CG", "CH", "CJ", "CK", "CL", "CM", "CN", "CP", "CR", "CS", "CT", "CW", "CX", "CY", "CZ",
				"EA", "EB", "EC", "EE", "EG", "EH", "EJ", "EK", "EL", "EM", "EN", "EP", "ER", "ES", "ET", "EW", "EX", "EY", "EZ",
				"GA", "GC", "GE", "GG", "GH", "GJ", "GK", "GL", "GM", "GN", "GP", "GR", "GS", "GT", "GW", "GX", "GY", "GZ",
				"HA", "HB", "HC", "HE", "HG", "HH", "HJ", "HK", "HL", "HM", "HN", "HP", "HR", "HS", "HT", "HW", "HX", "HY", "HZ",
				"JA", "JB", "JC", "JE", "JG", "JH", "JJ", "JK", "JL", "JM", "JN", "JP", "JR", "JS", "JT", "JW", "JX", "JY", "JZ",
				"KA", "KB", "KC", "KE", "KG", "KH", "KJ", "KK", "KL", "KM", "KP", "KR", "KS", "KT", "KW", "KX", "KY", "KZ",
				"LA", "LB", "LC", "LE", "LG", "LH", "LJ", "LK", "LL", "LM", "LN", "LP", "LR", "LS", "LT", "LW", "LX", "LY", "LZ",
				"MA", "MB", "MC", "ME", "MG", "MH", "MJ", "MK", "ML", "MM", "MN", "MP", "MR", "MS", "MT", "MW", "MX", "MY", "MZ",
				"NA", "NB", "NC", "NE", "NG", "NH", "NJ", "NL", "NM", "NN", "NP", "NR", "NS", "NW", "NX", "NY", "NZ",
				"OA", "OB", "OC", "OE", "OG", "OH", "OJ", "OK", "OL", "OM", "ON", "OP", "OR", "OS", "OT", "OW", "OX", "OY", "OZ",
				"PA", "PB", "PC", "PE", "PG", "PH", "PJ", "PK", "PL", "PM", "PN", "PP", "PR", "PS", "PT", "PW", "PX", "PY", "PZ",
				"RA", "RB", "RC", "RE", "RG", "RH", "RJ", "RK", "RL", "RM", "RN", "RP", "RR", "RS", "RT", "RW", "RX", "RY", "RZ",
				"SA", "SB", "SC", "SE", "SG", "SH", "SJ", "SK", "SL", "SM", "SN", "SP", "SR", "SS", "ST", "SW", "SX", "SY", "SZ",
				"TA", "TB", "TC", "TE", "TG", "TH", "TJ", "TK", "TL", "TM", "TP", "TR", "TS", "TT", "TW", "TX", "TY", "TZ",
				"WA", "WB", "WC", "WE", "WG", "WH", "WJ", "WK", "WL", "WM", "WN", "WP", "WR", "WS", "WT", "WW", "WX", "WY", "WZ",
				"XA", "XB", "XC", "XE", "XG", "XH", "XJ", "XK", "XL", "XM", "XN", "XP", "XR", "XS", "XT", "XW", "XX", "XY", "XZ",
				"YA", "YB", "YC", "YE", "YG", "YH", "YJ", "YK", "YL", "YM", "YN", "YP", "YR", "YS", "YT", "YW", "YX", "YY", "YZ",
				"ZA", "ZB", "ZC", "ZE", "ZG", "ZH", "ZJ", "ZK", "ZL", "ZM", "ZN", "ZP", "ZR", "ZS", "ZT", "ZW", "ZX", "ZY"
			};

			List<string> suffixes = new List<string> { " ", "A", "B", "C", "D" };

			var prefix = niNumber.Substring(0, 2);
			if (!prefixes.Contains(prefix))
			{
				error = "NI Number prefix letters '" + prefix + "' not found in permitted list from HMRC";
				return false;
			}

			if (!int.TryParse(niNumber.Substring(2, 6), out int result))
			{
				error = "NI Number numeric portion invalid";
				return false;
			}

			var suffix = niNumber.Substring(8, 1);
			if (!suffixes.Contains(suffix))
			{
				error = "NI Number suffix must be A, B, C, D, or a <space> character";
				return false;
			}
			return true;
		}

		private bool HasChanges()
		{
			return IsDirty;
		}
		/// <summary>
		/// The setter also enables or disables the save buttons, so every change of the flag shows
		/// in the UI.
		/// </summary>
		protected virtual bool IsDirty
		{
			get => _isDirty;
			set
			{
				_isDirty = value;
				EnableSaveButtons(_isDirty);
			}
		}
		/// <summary>
		/// The overlay shown during saves stays hidden until ShowSaving(true).
		/// </summary>
		protected virtual void CreateSaving()
		{
			_savingProgress = new ProgressControl("Saving...");
			_savingProgress.Dock = DockStyle.Fill;
			_savingProgress.Visible = false;
			this.Controls.Add(_savingProgress);
			ShowSaving(false);
		}

		/// <summary>
		/// Showing sets the wait cursor and brings the overlay to the front, and each visibility
		/// change also toggles the buttons. The 600 ms pauses come after showing and before hiding.
		/// Before CreateSaving has run, nothing happens.
		/// </summary>
		public void ShowSaving(bool show = true)
		{
			if (_savingProgress == null)
				return;
			if (show)
				this.Cursor = Cursors.WaitCursor;
			if (_savingProgress.Visible != show)
			{
				if (!show)
				{
					// wait for transition to finish
					// else the transition will pull it back
					Thread.Sleep(600);
				}
				_savingProgress.Visible = show;
				if (show)
					_savingProgress.BringToFront();
				else
					_savingProgress.SendToBack();
				Application.DoEvents();
				EnableButtons(!show);

				if (show)
				{
					// wait for transition to finish
					// else the transition will pull it back
					Thread.Sleep(600);
				}
			}
			if (!show)
				this.Cursor = Cursors.Default;
		}

		private void btnSupport_Click(object sender, EventArgs e)
		{
			Utils.LaunchSupportHub(_dao.SelectedPayrollPeriod, _dao.AccountSettings.Username);
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			Utils.LaunchHelp(_dao.FileOnlyMode);
		}


		private long GetNewEmployeeEIDNumber()
		{
			// One above the largest EID among the employees passed in: 101, 102 and 105 give 106.
			return _allEmployees.Max(x => x.EID) + 1;
		}

		/// <summary>
		/// Returns the department combo's text, which can be a typed name. It returns null when
		/// there is no such combo or reading it fails. SaveEmployee passes the result to the DAO.
		/// </summary>
		private string GetCurrentSelectedDepartment()
		{
			string Department = null;
			try
			{
				if (this.Controls.Find("cboDepartment", true).Count() > 0)
				{
					var ccb = (ComboBoxEdit)this.Controls.Find("cboDepartment", true)[0];
					Department = ((ComboBoxEdit)this.Controls.Find("cboDepartment", true)[0]).Text;
				}
			}
			catch
			{

			}
			return Department;
		}

		private DirectorNICalcMethod GetCurrentSelectedDirectorNICalcMethod()
		{
			// Index 1 gives AVT525 and index 2 gives Annual. Index 0, no selection (-1), a missing
			// combo or an error give Unknown. This is the inverse of SelectCorrectItemInControls.
			int cboDirectorCtrl = 0;
			try
			{
				if (this.Controls.Find("cboDirector", true).Count() > 0)
				{
					var ccb = (ComboBoxEdit)this.Controls.Find("cboDirector", true)[0];
					cboDirectorCtrl = ((ComboBoxEdit)this.Controls.Find("cboDirector", true)[0]).SelectedIndex;
				}
			}
			catch
			{
			}
			DirectorNICalcMethod cboDirectorCtrlCalcMethod = DirectorNICalcMethod.Unknown;
			switch (cboDirectorCtrl)
			{
				case 1:
					cboDirectorCtrlCalcMethod = DirectorNICalcMethod.AVT525;
					break;
				case 2:
					cboDirectorCtrlCalcMethod = DirectorNICalcMethod.Annual;
					break;
			}


			return cboDirectorCtrlCalcMethod;
		}

		/// <summary>
		/// Same as the department lookup, but for the account group combo.
		/// </summary>
		private string GetcurrentSelectedAccountGroup()
		{
			string AccountGroup = null;
			try
			{
				if (this.Controls.Find("cboAccountGroup", true).Count() > 0)
				{
					AccountGroup = ((ComboBoxEdit)this.Controls.Find("cboAccountGroup", true)[0]).Text;
				}
			}
			catch
			{
			}
			return AccountGroup;
		}


		/// <summary>
		/// Builds the note line for the selected tab: notes for its lower-cased caption first, then
		/// the "allpages" notes, each written as "* note ". A tab "Bank" with note "A" and an
		/// all-pages note "B" shows "* A * B ".
		/// </summary>
		private void tabEmployeeDetails_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			lblTabPageNotes.Text = "";
			if (_tabPageNotes == null || _tabPageNotes.Count == 0)
				return;

			var tabs = (XtraTabControl)sender;
			if (tabs.SelectedTabPage == null)
				return;

			var tabName = tabs.SelectedTabPage.Text.ToLower();

			StringBuilder sb = new StringBuilder();

			if (_tabPageNotes.ContainsKey(tabName))
			{
				foreach (var note in _tabPageNotes[tabName])
				{
					sb.Append("* " + note + " ");
				}
			}
			if (_tabPageNotes.ContainsKey("allpages"))
			{
				foreach (var note in _tabPageNotes["allpages"])
				{
					sb.Append("* " + note + " ");
				}
			}
			lblTabPageNotes.Text = sb.ToString();
		}

		/// <summary>
		/// Sets the Text of the named control anywhere below this view, and returns false when
		/// there is no such control.
		/// </summary>
		private bool SetControlValue(string controlName, object value)
		{
			var control = this.Controls.Find(controlName, true).SingleOrDefault();
			if (control == null) return false;

			var type = control.GetType().Name;
			if (type == "ComboBoxEdit")
			{
				((ComboBoxEdit)control).Text = value.ToString();
			}
			else
			{
				control.Text = value.ToString();
			}
			control = null;
			return true;
		}

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region UI controls
		private LabelControl lblTitle;

		private System.Windows.Forms.BindingSource newEmployeeViewModelBindingSource;
		private XtraTabControl tabEmployeeDetails;
		private XtraTabPage xtraTabPage1;
		private XtraTabPage xtraTabPage2;
		private System.Windows.Forms.Button btnRight;
		private System.Windows.Forms.Button btnLeft;
		private DevExpress.XtraWaitForm.ProgressPanel progressPnl;
		protected PanelControl pnlCommands;
		protected SimpleButton btnSave;
		private TransitionManager trmTransitionManager;
		private LabelControl lblNote;
		private DXErrorProvider erpErrors;
		protected SimpleButton btnCancel;
		protected SimpleButton btnSaveAndClose;
		protected SimpleButton btnHelp;
		protected XtraScrollableControl pnlContent;
		protected SimpleButton btnSupport;
		private LabelControl lblTabPageNotes;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Designer layout: the title, the arrows, the tab control with two placeholder pages that
		/// InitView clears, the progress panel, the note labels and the command buttons, with their
		/// click handlers wired.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblTitle = new DevExpress.XtraEditors.LabelControl();
			this.newEmployeeViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.tabEmployeeDetails = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.btnLeft = new System.Windows.Forms.Button();
			this.btnRight = new System.Windows.Forms.Button();
			this.progressPnl = new DevExpress.XtraWaitForm.ProgressPanel();
			this.pnlCommands = new DevExpress.XtraEditors.PanelControl();
			this.btnSupport = new DevExpress.XtraEditors.SimpleButton();
			this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnSaveAndClose = new DevExpress.XtraEditors.SimpleButton();
			this.btnSave = new DevExpress.XtraEditors.SimpleButton();
			this.trmTransitionManager = new DevExpress.Utils.Animation.TransitionManager();
			this.lblNote = new DevExpress.XtraEditors.LabelControl();
			this.erpErrors = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			this.pnlContent = new DevExpress.XtraEditors.XtraScrollableControl();
			this.lblTabPageNotes = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.newEmployeeViewModelBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabEmployeeDetails)).BeginInit();
			this.tabEmployeeDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).BeginInit();
			this.pnlCommands.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.erpErrors)).BeginInit();
			this.pnlContent.SuspendLayout();
			this.SuspendLayout();
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ lblTitle
			//
			this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblTitle.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25f);
			this.lblTitle.Appearance.ForeColor = System.Drawing.Color.Gray;
			this.lblTitle.Appearance.Options.UseBackColor = true;
			this.lblTitle.Appearance.Options.UseFont = true;
			this.lblTitle.Appearance.Options.UseForeColor = true;
			this.lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblTitle.Location = new System.Drawing.Point(106, 13);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(867, 33);
			this.lblTitle.TabIndex = 3;
			this.lblTitle.Text = "New Employee: {0}";
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ newEmployeeViewModelBindingSource
			//
			this.newEmployeeViewModelBindingSource.DataSource = typeof(RemotePayrollEntryComponents.UI.NewEmployeeViewModel);
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ tabEmployeeDetails
			//
			this.tabEmployeeDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			this.tabEmployeeDetails.Location = new System.Drawing.Point(50, 57);
			this.tabEmployeeDetails.Name = "tabEmployeeDetails";
			this.tabEmployeeDetails.SelectedTabPage = this.xtraTabPage1;
			this.tabEmployeeDetails.Size = new System.Drawing.Size(984, 466);
			this.tabEmployeeDetails.TabIndex = 4;
			this.tabEmployeeDetails.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.xtraTabPage1, this.xtraTabPage2 });
			this.tabEmployeeDetails.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabEmployeeDetails_SelectedPageChanged);
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ xtraTabPage1
			//
			this.xtraTabPage1.AutoScroll = true;
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(978, 438);
			this.xtraTabPage1.Text = "xtraTabPage1";
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ xtraTabPage2
			//
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new System.Drawing.Size(978, 438);
			this.xtraTabPage2.Text = "xtraTabPage2";
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ btnLeft
			//
			this.btnLeft.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnLeft.BackColor = System.Drawing.Color.Transparent;
			this.btnLeft.BackgroundImage = global::RemotePayrollEntryComponents.UI.Properties.Resources.left_arrow_50x50;
			this.btnLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnLeft.FlatAppearance.BorderSize = 0;
			this.btnLeft.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnLeft.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLeft.ForeColor = System.Drawing.Color.Transparent;
			this.btnLeft.Location = new System.Drawing.Point(50, 4);
			this.btnLeft.Name = "btnLeft";
			this.btnLeft.Size = new System.Drawing.Size(50, 50);
			this.btnLeft.TabIndex = 13;
			this.btnLeft.UseVisualStyleBackColor = false;
			this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ btnRight
			//
			this.btnRight.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnRight.BackColor = System.Drawing.Color.Transparent;
			this.btnRight.BackgroundImage = global::RemotePayrollEntryComponents.UI.Properties.Resources.right_arrow_50x50;
			this.btnRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnRight.FlatAppearance.BorderSize = 0;
			this.btnRight.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnRight.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRight.ForeColor = System.Drawing.Color.Transparent;
			this.btnRight.Location = new System.Drawing.Point(984, 4);
			this.btnRight.Name = "btnRight";
			this.btnRight.Size = new System.Drawing.Size(50, 50);
			this.btnRight.TabIndex = 12;
			this.btnRight.UseVisualStyleBackColor = false;
			this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ progressPnl
			//
			this.progressPnl.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.progressPnl.Appearance.Options.UseBackColor = true;
			this.progressPnl.BarAnimationElementThickness = 2;
			this.progressPnl.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.progressPnl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressPnl.Location = new System.Drawing.Point(0, 0);
			this.progressPnl.Name = "progressPnl";
			this.progressPnl.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.progressPnl.Size = new System.Drawing.Size(1100, 662);
			this.progressPnl.TabIndex = 5;
			this.progressPnl.Text = "progressPanel1";
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ pnlCommands
			//
			this.pnlCommands.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
			this.pnlCommands.Appearance.Options.UseBackColor = true;
			this.pnlCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlCommands.Controls.Add(this.btnSupport);
			this.pnlCommands.Controls.Add(this.btnHelp);
			this.pnlCommands.Controls.Add(this.btnCancel);
			this.pnlCommands.Controls.Add(this.btnSaveAndClose);
			this.pnlCommands.Controls.Add(this.btnSave);
			this.pnlCommands.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlCommands.Location = new System.Drawing.Point(0, 582);
			this.pnlCommands.Name = "pnlCommands";
			this.pnlCommands.Size = new System.Drawing.Size(1100, 80);
			this.pnlCommands.TabIndex = 9;
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ btnSupport
			//
			this.btnSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSupport.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.btnSupport.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f);
			this.btnSupport.Appearance.ForeColor = System.Drawing.Color.White;
			this.btnSupport.Appearance.Options.UseBackColor = true;
			this.btnSupport.Appearance.Options.UseFont = true;
			this.btnSupport.Appearance.Options.UseForeColor = true;
			this.btnSupport.Appearance.Options.UseTextOptions = true;
			this.btnSupport.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.btnSupport.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.btnSupport.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.btnSupport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.btnSupport.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSupport.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonHelp;
			this.btnSupport.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.btnSupport.Location = new System.Drawing.Point(930, 7);
			this.btnSupport.Name = "btnSupport";
			this.btnSupport.Size = new System.Drawing.Size(75, 75);
			this.btnSupport.TabIndex = 26;
			this.btnSupport.Text = "Support";
			this.btnSupport.Click += new System.EventHandler(this.btnSupport_Click);
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ btnHelp
			//
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.btnHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f);
			this.btnHelp.Appearance.ForeColor = System.Drawing.Color.White;
			this.btnHelp.Appearance.Options.UseBackColor = true;
			this.btnHelp.Appearance.Options.UseFont = true;
			this.btnHelp.Appearance.Options.UseForeColor = true;
			this.btnHelp.Appearance.Options.UseTextOptions = true;
			this.btnHelp.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.btnHelp.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.btnHelp.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.btnHelp.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnHelp.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonHelp;
			this.btnHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.btnHelp.Location = new System.Drawing.Point(1017, 7);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 75);
			this.btnHelp.TabIndex = 25;
			this.btnHelp.Text = "Help";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ btnCancel
			//
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f);
			this.btnCancel.Appearance.ForeColor = System.Drawing.Color.White;
			this.btnCancel.Appearance.Options.UseBackColor = true;
			this.btnCancel.Appearance.Options.UseFont = true;
			this.btnCancel.Appearance.Options.UseForeColor = true;
			this.btnCancel.Appearance.Options.UseTextOptions = true;
			this.btnCancel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.btnCancel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.btnCancel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.btnCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonCancel;
			this.btnCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.btnCancel.Location = new System.Drawing.Point(186, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 75);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ btnSaveAndClose
			//
			this.btnSaveAndClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSaveAndClose.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.btnSaveAndClose.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f);
			this.btnSaveAndClose.Appearance.ForeColor = System.Drawing.Color.White;
			this.btnSaveAndClose.Appearance.Options.UseBackColor = true;
			this.btnSaveAndClose.Appearance.Options.UseFont = true;
			this.btnSaveAndClose.Appearance.Options.UseForeColor = true;
			this.btnSaveAndClose.Appearance.Options.UseTextOptions = true;
			this.btnSaveAndClose.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.btnSaveAndClose.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.btnSaveAndClose.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.btnSaveAndClose.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.btnSaveAndClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSaveAndClose.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonSave;
			this.btnSaveAndClose.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.btnSaveAndClose.Location = new System.Drawing.Point(99, 7);
			this.btnSaveAndClose.Name = "btnSaveAndClose";
			this.btnSaveAndClose.Size = new System.Drawing.Size(75, 70);
			this.btnSaveAndClose.TabIndex = 15;
			this.btnSaveAndClose.Text = "Save && Close";
			this.btnSaveAndClose.Click += new System.EventHandler(this.btnSaveAndClose_Click);
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ btnSave
			//
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSave.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.btnSave.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f);
			this.btnSave.Appearance.ForeColor = System.Drawing.Color.White;
			this.btnSave.Appearance.Options.UseBackColor = true;
			this.btnSave.Appearance.Options.UseFont = true;
			this.btnSave.Appearance.Options.UseForeColor = true;
			this.btnSave.Appearance.Options.UseTextOptions = true;
			this.btnSave.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.btnSave.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.btnSave.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.btnSave.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSave.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonSave;
			this.btnSave.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.btnSave.Location = new System.Drawing.Point(12, 7);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 70);
			this.btnSave.TabIndex = 15;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ lblNote
			//
			this.lblNote.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblNote.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			this.lblNote.Appearance.Options.UseFont = true;
			this.lblNote.Location = new System.Drawing.Point(51, 526);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(1000, 19);
			this.lblNote.TabIndex = 11;
			this.lblNote.Text = "NOTE: * If there are no changes to the employee details on the above tabs, there i" +
	"s no requirement to make any adjustments for this period.";
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ erpErrors
			//
			this.erpErrors.ContainerControl = this;
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ pnlContent
			//
			this.pnlContent.AllowTouchScroll = true;
			this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.pnlContent.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pnlContent.Appearance.Options.UseBackColor = true;
			this.pnlContent.Controls.Add(this.lblTabPageNotes);
			this.pnlContent.Controls.Add(this.btnLeft);
			this.pnlContent.Controls.Add(this.btnRight);
			this.pnlContent.Controls.Add(this.lblNote);
			this.pnlContent.Controls.Add(this.lblTitle);
			this.pnlContent.Controls.Add(this.tabEmployeeDetails);
			this.pnlContent.Location = new System.Drawing.Point(12, 3);
			this.pnlContent.Name = "pnlContent";
			this.pnlContent.Size = new System.Drawing.Size(1085, 571);
			this.pnlContent.TabIndex = 12;
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView/ lblTabPageNotes
			//
			this.lblTabPageNotes.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblTabPageNotes.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			this.lblTabPageNotes.Appearance.Options.UseFont = true;
			this.lblTabPageNotes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblTabPageNotes.Location = new System.Drawing.Point(104, 551);
			this.lblTabPageNotes.Name = "lblTabPageNotes";
			this.lblTabPageNotes.Size = new System.Drawing.Size(947, 19);
			this.lblTabPageNotes.TabIndex = 14;
			this.lblTabPageNotes.Text = "THIS LABEL IS TO ADD NOTES FOR EACH TAB PAGE";
			//
			//  RemotePayrollEntryComponents.UI.AddEditEmployeeView
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlCommands);
			this.Controls.Add(this.pnlContent);
			this.Controls.Add(this.progressPnl);
			this.Name = "AddEditEmployeeView";
			this.Size = new System.Drawing.Size(1100, 662);
			((System.ComponentModel.ISupportInitialize)(this.newEmployeeViewModelBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabEmployeeDetails)).EndInit();
			this.tabEmployeeDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).EndInit();
			this.pnlCommands.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.erpErrors)).EndInit();
			this.pnlContent.ResumeLayout(false);
			this.pnlContent.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

	}
}
