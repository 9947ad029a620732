/*
 * Shows a GenericRadioButtonPickerForm in the harness as a borderless, rounded picker and reports
 * the user's choice to COM clients. The constructor creates the picker and subscribes to the base
 * close notifications. Initialise splits a comma-separated list into items, wires the select and
 * cancel callbacks and styles the harness. ShowForm sizes the harness from the picker's
 * ControlWidth and ControlHeight before showing it. On select, the chosen items are copied into
 * _selectedItems, ItemsSelectedEvent is raised and the harness closes; cancel raises
 * SelectionCancelledEvent and closes. GetSelectedItems reads the picker's current state, while
 * SelectedItems returns the copy made at the last select.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using RemotePayrollEntryComponents.Log;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.UI.Common;
using System.Drawing;

namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    /// <summary>
    /// ClassInterfaceType.None limits COM clients to IGenericRadioButtonPickerWrapper, and the
    /// events are published through IGenericRadioButtonPickerEvents, matched by name.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IGenericRadioButtonPickerEvents))]
    [Guid("f972b3ff-8d76-4144-8adc-7c11840aaef1")]
    public class GenericRadioButtonPickerWrapper : BaseWrapper, IGenericRadioButtonPickerWrapper
    {
        [ComVisible(false)]
        public delegate void FormClosed();
        [ComVisible(false)]
        public delegate void ItemsSelected();
        [ComVisible(false)]
        public delegate void SelectionCancelled();
        [ComVisible(false)]
        public delegate void CloseButtonClicked();

        /// <summary>
        /// These DispIds, 1 to 4, are the numbers COM sinks receive for each event.
        /// </summary>
        [DispId(1)]
        public event CloseButtonClicked CloseButtonClickedEvent;
        [DispId(2)]
        public event FormClosed FormClosedEvent;
        [DispId(3)]
        public event ItemsSelected ItemsSelectedEvent;              
        [DispId(4)]
        public event SelectionCancelled SelectionCancelledEvent;        
        
        internal UserControl vpform = new UserControl();
        private string logPrefix = "View Payroll Component Wrapper :- ";
        /// <summary>
        /// Only used to identify this component in the load-failure message.
        /// </summary>
        private const int componentID = 5;
        
        private bool _allowMultiselect = false;
        /// <summary>
        /// Holds the snapshot taken at the last select. It stays null until then, so SelectedItems
        /// returns null and SelectedItem returns "".
        /// </summary>
        private string[] _selectedItems = null;

        /// <summary>
        /// The Caption, FormTitle and SelectButtonText getters return these cached values, not what
        /// the picker currently shows.
        /// </summary>
        private string _caption = "";
        private string _title = "";
        private string _selectButtonText = "";
        public GenericRadioButtonPickerWrapper()
        {

            Log.Logger.LogInfo(logPrefix + " Creating Wrapper", "", false);
            Title = "View / Edit Remote Data";

            string ex = "";
            // Clearing the field makes CONTROL() create the picker. Otherwise the empty
            // UserControl from the field initialiser would fail CONTROL()'s cast.
            vpform = null;

            try
            {
                // Any exception while creating the picker is caught and its message saved. The
                // finally block reports the failure, and construction carries on.
                vpform = CONTROL();
            }
            catch (Exception e) { ex = e.Message; }
            finally
            {
                // An empty message gives "Failed to load" with no suffix; otherwise ": " and the
                // message are appended.
                if (vpform == null)
                    MessageBox.Show("RPE Component (" + componentID + ") Failed to load" + (ex != "" ? ": " + ex : ""), "RPE Component", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            BaseHarnessCloseButtonClickedEvent += new BaseHarnessCloseButtonClicked(configform_BaseHarnessCloseButtonClicked);
            BaseFormCloseEvent += new BaseFormClosed(configform_BaseFormClosed);
            Log.Logger.LogInfo(logPrefix + " Creatingg= Wrapper...Done", "", false);

        }

        /// <summary>
        /// Fills the picker and sets up the harness. Errors are logged and shown in a message box,
        /// not rethrown.
        /// </summary>
        public void Initialise(string checkListItems, bool multiSelect)
        {
            try
            {
                if (IsDisposing)
                    Dispose();

                List<string> items = new List<string>();
                // Splitting does not trim. "A, B" yields "A" and " B", and an empty string yields
                // one empty item. A null list throws, and the catch below handles it.
                items.AddRange(checkListItems.Split(','));

                Log.Logger.LogInfo(logPrefix + "2 Initialising The GenericRadioButtonPicker Wrapper", "", false);

                CONTROL().Initialise(multiSelect, items);
                CONTROL().BorderStyle = BorderStyle.FixedSingle;
                // These callbacks bring the picker's select and cancel actions back into the
                // wrapper.
                CONTROL().SelectedItemsEvent += new GenericRadioButtonPickerForm.SelectedItems(SelectedButton_Clicked);
                CONTROL().CancelSelectionEvent += new GenericRadioButtonPickerForm.CancelSelection(Cancel_Clicked);

                vpform.Visible = true;

                Harness.FormBorderStyle = FormBorderStyle.None;
                // The region is computed from the harness size at this point, so a later change to
                // Width or Height does not reshape it.
                Harness.Region = System.Drawing.Region.FromHrgn(FormHelper.CreateRoundRectRgn(15, 15, Harness.Width - 10, Harness.Height, 10, 30));
                Harness.Padding = new Padding(6, 6, 18, 0);

                // The border, control box and title are set while SetMainControl, UseFullForm and
                // DisplayAsVB6Form run. The harness ends borderless and untitled.
                Harness.FormBorderStyle = FormBorderStyle.FixedSingle;
                Harness.MaximizeBox = false;
                Harness.ControlBox = true;
                Harness.MinimizeBox = false;
                Harness.Text = Title;

                Harness.AutoSize = true;
                SetMainControl(ref vpform, false);
                Harness.UseFullForm();
                // Goes through the override below, which sets the picker's background colour
                // before calling the base method.
                DisplayAsVB6Form(true);
                Harness.Text = "";
                Harness.FormBorderStyle = FormBorderStyle.None;

                if (Left == 0 && Top == 0)
                    Harness.StartPosition = FormStartPosition.CenterScreen;
                else
                {
                    Harness.Left = Left;
                    Harness.Top = Top;
                }
                vpform.Dock = DockStyle.Fill;
                Logger.LogDebug(logPrefix + "Initialising Harness....Done", "");
            }
            catch (Exception ex)
            {
                Log.Logger.LogFatalException(ex);
                MessageBox.Show("There was an eror Initialising GenericRadioButtonPicker Wrapper", "Initialising Wrapper");
            }
        }
        /// <summary>
        /// Creates the picker on first use. The cast throws if vpform holds any other control type.
        /// </summary>
        private GenericRadioButtonPickerForm CONTROL()
        {
            if (vpform == null)
            {
                vpform = new GenericRadioButtonPickerForm();
            }
            return (GenericRadioButtonPickerForm)vpform;

        }

        /// <summary>
        /// The background is light blue when true and light pink when false. The colour is set
        /// before the base method runs.
        /// </summary>
        public override void DisplayAsVB6Form(bool value)
        {
            if (value)
                vpform.BackColor = Color.FromArgb(191, 219, 255);
            else
                vpform.BackColor = Color.FromArgb(255, 240, 240);
            base.DisplayAsVB6Form(value);
        }

        /// <summary>
        /// Sets IsDisposing first, returns early when there is no control or no harness, and
        /// otherwise hides, detaches and closes. Exceptions are only logged.
        /// </summary>
        public override void Dispose()
        {
            Logger.LogDebug(logPrefix + "Dispose Called...", "");
            this.IsDisposing = true;
            try
            {
                if (this.vpform == null || !IsHarnessAvailable)
                {
                    Logger.LogDebug(logPrefix + "Dispose Called...Done - nothing to dispose", "");
                    return;
                }
                if (IsHarnessAvailable)
                    Hide();
                RemoveMainControl(ref vpform);
                CloseHarness();
            }
            catch (Exception ex) { Log.Logger.LogException(ex); }
            Logger.LogDebug(logPrefix + "Dispose Called...Done", "");
        }

        /// <summary>
        /// Passes -1 in place of a window handle.
        /// </summary>
        public void ShowForm(bool model)
        {
            ShowFormAttached(model, -1);
        }

        /// <summary>
        /// Overrides the harness size with the picker's own dimensions each time the form is shown.
        /// </summary>
        public void ShowFormAttached(bool model, int winhan )
        {
            Harness.Width = ((GenericRadioButtonPickerForm)vpform).ControlWidth;
            Harness.Height = ((GenericRadioButtonPickerForm)vpform).ControlHeight;
            Logger.LogDebug(logPrefix + "GenericRadioButtonPicker Wrapper : Show Harness", "Model=" + model.ToString() + "  WindowHandle=" + winhan);
            ShowHarness(model, winhan);
        }

        public bool SetSelectedItem(string item)
        {
            return CONTROL().SetSelectedItem(item);
        }

        /// <summary>
        /// Reads the picker's live checked items rather than the _selectedItems snapshot. It
        /// returns an empty array instead of null, so the caller always gets an array.
        /// </summary>
        public string[] GetSelectedItems() // Is for VBA to use - as we can't always return a list of string!
        {
            List<string> selectedItems = CONTROL().SelectedCheckedItems;
            if (selectedItems == null || selectedItems.Count == 0)
                return new string[] { };
            return selectedItems.ToArray();
        }


        /// <summary>
        /// Returns the first live checked item, or "" when there is none.
        /// </summary>
        public string GetSelectedItem() // Is for VBA to use - as we can't always return a list of string!
        {
            List<string> selectedItems = CONTROL().SelectedCheckedItems;
            if (selectedItems == null || selectedItems.Count == 0)
                return "";
            return selectedItems[0].ToString();
        }
    
        public bool SetSelectedItems(string[] items)
        {
            return CONTROL().SetSelectedItems(items);
        }

        public void DisplayNoIcon()
        {
            CONTROL().DisplayIcon = RadioButtonPickerFormIcon.None;
        }
        public void DisplayQuestionIcon()
        {
            CONTROL().DisplayIcon = RadioButtonPickerFormIcon.Question;
        }
        /// <summary>
        /// Returns Guid.Empty when no harness is available. The setter ignores any value it is
        /// given.
        /// </summary>
        public Guid ID
        {
            get
            {
                if (!IsHarnessAvailable)
                    return Guid.Empty;
                return Harness.ID;
            }
            set { }
        }
        /// <summary>
        /// Pushes the value to the picker first, then caches it for the getter.
        /// </summary>
        public string Caption
        {
            get
            { return _caption; }
            set
            {
                ((GenericRadioButtonPickerForm)vpform).Caption = value;
                _caption = value;
            }
        }
        public string FormTitle
        {
            get
            { return _title; }
            set
            {
                ((GenericRadioButtonPickerForm)vpform).Title = value;
                _title = value;
            }
        }
        public string SelectButtonText
        {
            get
            { return _selectButtonText; }
            set
            {
                ((GenericRadioButtonPickerForm)vpform).SelectButtonText = value;
                _selectButtonText = value;
            }
        }
        /// <summary>
        /// Returns the snapshot from the last select, not the picker's current state.
        /// </summary>
        public string[] SelectedItems
        {
            get
            {
                return _selectedItems;
            }
        }

        /// <summary>
        /// Returns the first snapshot item, or "" before any select or after an empty one.
        /// </summary>
        public string SelectedItem
        {
            get
            {
                if (_selectedItems == null || _selectedItems.Length == 0)
                    return "";
                return _selectedItems[0];
            }
        }


        /// <summary>
        /// Copies the list before raising ItemsSelectedEvent, so handlers that read SelectedItems
        /// see it; the harness then closes.
        /// </summary>
        [ComVisible(false)] // only called internally
        private void SelectedButton_Clicked(List<string> selectedItems)
        {
            _selectedItems = selectedItems.ToArray();
            Logger.LogDebug(logPrefix + "Raising Event SelectedItems ...", "");
            if (ItemsSelectedEvent != null)
            {
                Logger.LogDebug(logPrefix + "Raising Event SelectedItems ...Done", "");
                ItemsSelectedEvent();
            }
            CloseHarness();
            Application.DoEvents();
        }

        /// <summary>
        /// Leaves _selectedItems untouched, so a previous selection survives a cancel. The event is
        /// raised before the harness closes.
        /// </summary>
        private void Cancel_Clicked()
        {
            Logger.LogDebug(logPrefix + "Raising Event Cancel_Clicked ...", "");
            if (SelectionCancelledEvent != null)
            {
                Logger.LogDebug(logPrefix + "Raising Event Cancel_Clicked ...Done", "");
                SelectionCancelledEvent();
            }
            Application.DoEvents();
            CloseHarness();
        }

        /// <summary>
        /// A modal harness is hidden first. With no CloseButtonClickedEvent subscriber the wrapper
        /// disposes itself.
        /// </summary>
        private void configform_BaseHarnessCloseButtonClicked()
        {

            if (IsHarnessModal)
            {
                Logger.LogDebug(logPrefix + "configform_BaseFormClosed call ... Window Modal - closing !", "");
                Harness.Hide();
                Application.DoEvents();
            }
            Logger.LogDebug(logPrefix + "Tell external Listener Close button was clicked...", "");
            if (CloseButtonClickedEvent != null)
            {
                Logger.LogDebug(logPrefix + "Tell external Listener Close button was clicked...Done", "");
                CloseButtonClickedEvent();
                Application.DoEvents();
            }
            else
            {
                Logger.LogDebug(logPrefix + "Tell external Listener Close button was clicked... :( no listeners", "");
                Dispose();
            }
        }
        /// <summary>
        /// Passes the harness form-closed notification on to COM listeners.
        /// </summary>
        private void configform_BaseFormClosed()
        {
            Logger.LogDebug(logPrefix + "configform_BaseFormClosed call ...", "");

            if (FormClosedEvent != null)
            {
                Logger.LogDebug(logPrefix + "configform_BaseFormClosed call ...Done", "");
                FormClosedEvent();
            }
            Application.DoEvents();
        }

    }


}
