/*
 * Hosts a user control inside an RPEHarness form and keeps that form's size, position, colours and
 * lifetime in step for the wrappers derived from it. The constructor builds a harness at once and
 * hooks its close-button and FormClosed events. Each close path sets Harness to null, which clears
 * IsHarnessAvailable, and any later read of Harness builds a fresh one through SetupNewHarness.
 * Size and position setters store the value and push it to the current harness straight away.
 * Subclasses subscribe to the two internal events, override Dispose, and use SetMainControl,
 * ShowHarness and RemoveMainControl to run their control.
 */
using System;
using RemotePayrollEntryComponents.Log;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    public abstract class BaseWrapper : IDisposable
    {
        private RPEHarness _rpeHarness;
        private string _formTitle = "";
        private int _formHeight;
        private int _formWidth;
        private int _formLeft;
        private int _formTop;
        private bool _displayAsVB6Form;
        private bool _useFullForm;
        private bool _closeInvoked;
        private bool _allowResize = true;
        private Size _maxSize;
        private Size _minSize;

        [ComVisible(false)]
        internal delegate void BaseFormClosed();
        [ComVisible(false)]
        internal delegate void BaseHarnessCloseButtonClicked();

        /// <summary>
        /// Raised only after the harness form has closed and been disposed, so listeners already
        /// see IsHarnessAvailable as false.
        /// </summary>
        internal event BaseFormClosed BaseFormCloseEvent;
        /// <summary>
        /// While this event has any subscriber, a harness close-button click is handed to it and
        /// the base class does not close the form itself.
        /// </summary>
        internal event BaseHarnessCloseButtonClicked BaseHarnessCloseButtonClickedEvent;

        private string logPrefix = "View Payroll Component Base Wrapper :- ";
        public BaseWrapper()
        {
            Logger.LogInfo(logPrefix + "Creating Base Wrapper", "", false);
            SetupNewHarness();
            Logger.LogInfo(logPrefix + "Creating Base Wrapper...Done", "", false);
        }

        /// <summary>
        /// Clears both close flags and builds a new harness. If one still exists, the virtual
        /// Dispose runs first, and only an override releases anything. During the base constructor
        /// IsHarnessAvailable is still false, so no Dispose runs there. Assigning through the
        /// Harness property sets IsHarnessAvailable to true before the handlers are attached.
        /// </summary>
        internal void SetupNewHarness()
        {
            Logger.LogDebug(logPrefix + "Setup New Harness!", "");
            ClosedByWrapper = false;
            _closeInvoked = false;
            if (IsHarnessAvailable)
            {
                Logger.LogDebug(logPrefix + "Setup New Harness...Closing current first  ! Should not bere there!", "");
                this.Dispose();
            }
            IsDisposing = false;
            Harness = new RPEHarness();
            this._rpeHarness.CloseButtonClickedEvent += this.RPEHarness_CloseButtonClicked;
            this._rpeHarness.FormClosed += RPEHarness_FormClosed;
            Logger.LogDebug(logPrefix + "RPE Harness Loaded with ID = " + _rpeHarness.ID, "");
        }

        /// <summary>
        /// Does nothing here; ConfigureTimesheetWrapper and ProgressManagerWrapper override it to
        /// hide the harness, remove their control and close the harness.
        /// </summary>
        public virtual void Dispose() { }

        /// <summary>
        /// False changes only the back colour and leaves the border style as it was.
        /// </summary>
        public virtual void DisplayAsVB6Form(bool value)
        {
            _displayAsVB6Form = value;
            if(value)
            {
                Harness.FormBorderStyle = FormBorderStyle.FixedSingle;
                Harness.BackColor = Color.FromArgb(191,219,255);
            }
            else
            {
                Harness.BackColor = Color.FromArgb(255,240,240);
            }
        }

        public bool IsHarnessAvailable { get; internal set; }
        internal bool AllowResize
        {
            get { return (_allowResize); }
            // Shows or hides the minimise and maximise boxes on the current harness along with
            // storing the flag.
            set
            {
                Harness.MaximizeBox = value;
                Harness.MinimizeBox = value;
                _allowResize = value;
            }
        }

        /// <summary>
        /// The getter never returns null: a missing harness is rebuilt, with its events re-hooked.
        /// Setting null is how every close path in this class marks the harness as gone.
        /// </summary>
        internal RPEHarness Harness
        {
            get
            {
                if (_rpeHarness == null)
                {
                    this.SetupNewHarness();
                }
                return _rpeHarness;
            }
            set
            {
                if (value == null)
                {
                    this.IsHarnessAvailable = false;
                }
                else
                {
                    this.IsHarnessAvailable = true;
                }
                _rpeHarness = value;
            }
        }

        public bool ClosedByWrapper { get; set; }
        internal bool IsHarnessModal { get; set; }
        /// <summary>
        /// True once CloseHarness has run; SetupNewHarness clears it again.
        /// </summary>
        public bool HasCloseBeenInvoked { get { return _closeInvoked; } } 

        public virtual string Title
        {
            get { return (_formTitle); }
            set
            {
                if (Harness != null) { Harness.Text = value; }
                _formTitle = value;
            }
        }
        /// <summary>
        /// Like Width, Left and Top, the value is stored and applied at once; used after a close,
        /// this builds a new harness that has not been shown.
        /// </summary>
        public int Height
        {
            get { return (_formHeight); }
            set
            {
                _formHeight = value;
                Harness.Height = value;
            }
        }
        public int Width
        {
            get { return (_formWidth); }
            set
            {
                _formWidth = value;
                Harness.Width = value;
            }
        }
        public int Left
        {
            get { return (_formLeft); }
            set
            {
                _formLeft = value;
                this.Harness.Left = value;
            }
        }

        public bool IsDisposing { get; set; }

        /// <summary>
        /// The harness cannot be resized beyond this; in Windows Forms a zero dimension leaves that
        /// side unconstrained.
        /// </summary>
        public void SetMaxSize(int maxWidth, int maxHeight)
        {
            _maxSize = new Size(maxWidth, maxHeight);
            this.Harness.MaximumSize = _maxSize;
        }

        public void SetMinSize(int minWidth, int minHeight)
        {
            _minSize = new Size(minWidth, minHeight);
            this.Harness.MinimumSize = _minSize;
        }

        public int Top
        {
            get { return (_formTop); }
            set
            {
                _formTop = value;
                this.Harness.Top = _formTop;
            }
        }
        /// <summary>
        /// Only stores the flag; SetMainControl overwrites it with its own argument.
        /// </summary>
        public bool UseFullForm
        {
            get { return (_useFullForm); }
            set
            {
                _useFullForm = value;
            }
        }

        /// <summary>
        /// ConfigureTimesheetWrapper and ProgressManagerWrapper subscribe in their constructors, so
        /// for them the decision always passes to the subclass. With no subscriber the harness is
        /// closed and dropped here, and ClosedByWrapper records that the wrapper did the closing.
        /// </summary>
        internal void RPEHarness_CloseButtonClicked()
        {
            Logger.LogDebug(logPrefix + "BaseWrapper: Button Clicked...", "");
            if (BaseHarnessCloseButtonClickedEvent != null)
            {
                Logger.LogDebug(logPrefix + "BaseWrapper: Button Clicked...Informing main wrapper listeners", "");
                BaseHarnessCloseButtonClickedEvent();
            }
            else 
            {
                Logger.LogDebug(logPrefix + "BaseWrapper: Button Clicked... - closing down the harnes", "");
                if (this.IsHarnessAvailable)
                {
                    ClosedByWrapper = true;
                    this.Harness.CloseHarness();
                    this.Harness.Close();
                    this.Harness = null;
                }
            }
        }

        /// <summary>
        /// Errors while disposing are logged rather than thrown so that BaseFormCloseEvent is still
        /// raised afterwards.
        /// </summary>
        internal void RPEHarness_FormClosed(object sender, FormClosedEventArgs e)
        {
            Logger.LogDebug(logPrefix + "Harness Form Closed", "");
            try
            {
                if (this.IsHarnessAvailable)
                {
                    Logger.LogDebug(logPrefix + "Harness Form Closed - disposing harness", "");
                    this.Harness.Dispose();
                    this.Harness = null;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            if (BaseFormCloseEvent != null) { BaseFormCloseEvent(); }
        }

        /// <summary>
        /// Every slot holds a new T; for example InitializeArray&lt;object&gt;(1) gives one plain
        /// object, and length 0 gives an empty array.
        /// </summary>
        internal T[] InitializeArray<T>(int length) where T : new()
        {
            T[] outputVar = new T[length];
            for (int i = 0; i < length; i++)
            {
                outputVar[i] = new T();
            }

            return outputVar;
        }

        /// <summary>
        /// Calls the public method of that name on the control's runtime type with methodParams as
        /// its arguments. It returns false without calling anything when HasMethod finds no single
        /// match. Failures of the call itself, such as a wrong argument count or the method
        /// throwing, are not caught here.
        /// </summary>
        public bool InvokeMenthodOnUserControl(ref UserControl control, string methodName, ref object[] methodParams)
        {
            if (HasMethod(control, methodName))
            {
                control.GetType().GetMethod(methodName).Invoke(control, methodParams);
            }
            else
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// GetMethod looks only at public methods and throws AmbiguousMatchException for an
        /// overloaded name, so such a name also gives false.
        /// </summary>
        private bool HasMethod(object objectToCheck, string methodName)
        {
            try
            {
                if (objectToCheck == null)
                {
                    return false;
                }
                var type = objectToCheck.GetType();
                return type.GetMethod(methodName) != null;
            }
            catch (Exception)
            {
                //Arbritary data, can never be sure of control contents and mehod list . 
                return false;
            }
        }

        internal void SetMainControl(ref UserControl control, bool useFullForm)
        {
            _useFullForm = useFullForm;
            Harness.AddControl(ref control, useFullForm);
        }

        internal void Hide()
        {
            Harness.Hide();
        }
        internal void Show()
        {
            Harness.Show();
        }

        /// <summary>
        /// Both close flags are set before anything else, so they hold even if closing the harness
        /// throws; failures are logged, not rethrown.
        /// </summary>
        internal virtual void CloseHarness()
        {
            Logger.LogInfo(logPrefix + "Close the RPE Component Harness Form", "", false);
            try
            {
                ClosedByWrapper = true; 
                _closeInvoked = true; 
                if (IsHarnessAvailable)
                {
                    this.Harness.Hide();
                    this.Harness.CloseHarness();
                    this.Harness = null;
                }
                Logger.LogInfo(logPrefix + "Close the RPE Component Harness Form...Done", "", false);
            }
            catch(Exception e)
            {
                Logger.LogException(e);
            }

        }

        /// <summary>
        /// DisposeApp is bound at run time, so the control's type must expose it or the binder
        /// throws. The control is then disposed and the caller's variable is cleared through ref.
        /// Nothing happens when the harness is gone or the control is null.
        /// </summary>
        internal void RemoveMainControl(ref UserControl control)
        {
            if (IsHarnessAvailable && control != null)
            {
                Logger.LogDebug(logPrefix + "Close User Control", "");
                dynamic hostedControl = control;
                hostedControl.DisposeApp();
                control.Dispose();
                control = null;
            }
        }

        /// <summary>
        /// Accepts #aarrggbb, #rrggbb, #rgb, "r,g,b" or a colour name, tried in that order.
        /// </summary>
        internal Color ParseColorString(string value)
        {
            // in the form #aarrggbb
            if (Regex.Match(value, @"^#([A-Fa-f0-9]{8})$").Success)
            {
                // An 8-digit value is read as a whole ARGB int. For example, #80FF0000 gives alpha
                // 128 and red 255. A 3-digit value is handled by the next branch.
                return Color.FromArgb(Convert.ToInt32(value.Remove(0, 1), 16));
            }
            // in the form #f0f0f0
            else if (Regex.Match(value, @"^#([A-Fa-f0-9]{6}|[A-Fa-f0-9]{3})$").Success)
            {
                string hexString = value.Remove(0, 1);
                if (hexString.Length == 3)
                {
                    // Each digit is doubled, so #abc becomes aabbcc and gives red 170, green 187,
                    // blue 204.
                    hexString = new string(new[] { hexString[0], hexString[0], hexString[1], hexString[1], hexString[2], hexString[2] });
                }
                Int32 red = 0;
                Int32 green = 0;
                Int32 blue = 0;
                red = Convert.ToInt32(hexString.Substring(0,2), 16);
                green = Convert.ToInt32(hexString.Substring(2,2), 16);
                blue = Convert.ToInt32(hexString.Substring(4, 2), 16);
                return Color.FromArgb(red, green, blue);
            }
            else if (Regex.Match(value, @"(0|255|25[0-4]|2[0-4]\d|1\d\d|0?\d?\d),(0|255|25[0-4]|2[0-4]\d|1\d\d|0?\d?\d),(0|255|25[0-4]|2[0-4]\d|1\d\d|0?\d?\d)$").Success)
            {
                // Split on commas and read as decimal; for example "12,34,56" gives red 12, green
                // 34, blue 56.
                Int32 red = 0;
                Int32 green = 0;
                Int32 blue = 0;
                char[] delimChar = { ',' };
                string[] rgbColors = value.Split(delimChar);

                red = Convert.ToInt32(rgbColors[0]);
                green = Convert.ToInt32(rgbColors[1]);
                blue = Convert.ToInt32(rgbColors[2]);
                return Color.FromArgb(red, green, blue);
            }
            // An unknown name does not throw: Color.FromName gives a colour whose ARGB components
            // are all 0.
            return(Color.FromName(value));
        }

        /// <summary>
        /// Lets a raw window handle serve as the IWin32Window owner passed to Show or ShowDialog.
        /// </summary>
        internal class WindowWrapper : IWin32Window
        {
            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }

            public IntPtr Handle
            {
                get { return _hwnd; }
            }

            private IntPtr _hwnd;
        }

        /// <summary>
        /// A positive winhan is cast to a window handle and becomes the harness's owner; zero or
        /// negative shows the harness with no owner. When model is true, ShowDialog blocks until
        /// the harness closes. Otherwise the call returns at once, and in the ownerless case the
        /// form is also made visible and activated.
        /// </summary>
        internal void ShowHarness(bool model, int winhan)
        {
            this.IsHarnessModal = model; 
            if (winhan > 0)
            {
                WindowWrapper oWindow = new WindowWrapper((IntPtr)winhan);
                Logger.LogDebug(logPrefix + "VPR Wrapper : Show Harness - Attatch to window ", "Model=" + model.ToString() + "  WindowHandle=" + winhan + "  IntPtr=" + IntPtr.Size.ToString() + "  WindowsAdapter=" + oWindow.Handle.ToString());
                if (model)
                {
                    this.Harness.ShowDialog(oWindow);
                }
                else
                {
                    this.Harness.Show(oWindow);
                }
            }
            else
            {
                Logger.LogDebug(logPrefix + "VPR Wrapper : Show Harness - Detatched ", "Model=" + model.ToString() + "  WindowHandle=" + winhan);
                if (model)
                {
                    this.Harness.ShowDialog();
                }
                else
                {
                    this.Harness.Visible = true;
                    this.Harness.Show();
                    this.Harness.Activate();
                }
            }
        }
    }
}
