using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Brarozo.Payroll.Components.ModulrPublisher.UI.InteropInterfaces;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    /// <summary>
    /// The Modulr errors list: the host clears it, adds the errors, shows the form and is called
    /// back on OnFixError for the row the user double-clicks.
    /// </summary>
    [ComVisible(true)]
    [Guid("C7C4E1A1-2C9C-4A87-A1FC-F9FCBF8B57A1")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ModulrErrorsUI : IModulrErrorsUI
    {
        /// <summary>
        /// Collection of errors to be displayed; the open grid is bound to it.
        /// </summary>
        internal BindingList<ModulrError> Errors = new BindingList<ModulrError>();

        protected object vb6Caller;

        private ModulrErrorsForm errorForm;

        public event FixErrorHandler OnFixError;

        public int Week { get; set; }

        public int Month { get; set; }

        public ModulrErrorsUI This => this;

        /// <summary>
        /// Keeps a single modeless form; a closed one is replaced by a new one.
        /// </summary>
        public void ShowErrorsForm(object vb6Caller = null)
        {
            this.vb6Caller = vb6Caller;
            if (errorForm == null || errorForm.IsDisposed)
            {
                errorForm = new ModulrErrorsForm(this);
                errorForm.Show();
            }
            else if (errorForm.WindowState == FormWindowState.Minimized)
            {
                errorForm.WindowState = FormWindowState.Normal;
            }
        }

        public void CloseErrorsForm()
        {
            if (errorForm != null && !errorForm.IsDisposed) errorForm.Close();
            errorForm = null;
        }

        public void ClearErrors() => Errors.Clear();

        public ModulrError AddError()
        {
            var error = new ModulrError { Week = Week, Month = Month };
            Errors.Add(error);
            return error;
        }

        public void RaiseOnFixError(ModulrError error)
        {
            OnFixError?.Invoke(error);
            if (vb6Caller != null) RunMethod(vb6Caller, nameof(OnFixError), new object[] { error });
        }

        protected void RunMethod<T>(T client, string methodName, object[] args)
        {
            try
            {
                client.GetType().InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, client, args);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not Invoke " + methodName + ", error: " + ex.Message);
            }
        }
    }
}
