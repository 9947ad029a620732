/*
 * Exposes the errors window to COM and .NET callers. Callers fill Errors with AddError, open or
 * restore the window with ShowErrorsForm, and receive fix requests when a row is double-clicked.
 * The form binds to this same Errors list, so errors added or cleared later appear in an open
 * window. A fix request is raised first as the .NET OnFixError event and then, if a caller object
 * was passed to ShowErrorsForm, as a late-bound call to that object's public OnFixError method.
 */
#region Using

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Brarozo.Payroll.Components.MyePayWindowPublisher.UI.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore;

#endregion

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI
{
    [ComVisible(true)]
    [Guid("43DFC0EC-3659-4623-B430-3E3DC5F54782")]
    [ClassInterface(ClassInterfaceType.None)]
    public class MEPWErrorsUI : IMEPWErrorsUI
    {
        /// <summary>
        ///     Collection of errors to be displayed.
        /// </summary>
        internal SortableBindingList<MEPWError> Errors;

        /// <summary>
        ///     The unknown object to call back has been initiated from another UI.
        /// </summary>
        protected object vb6Caller;

        private MEPWErrorsForm errorForm;

        public MEPWErrorsUI()
        {
            Errors = new SortableBindingList<MEPWError>();
        }

        public event FixErrorHandler OnFixError;

        public void ShowErrorsForm(object vb6Caller = null)
        {
            // This is overwritten on every call, so passing null stops later callbacks to an
            // earlier caller.
            this.vb6Caller = vb6Caller;
            if (errorForm.IsNull() || errorForm.IsClosed)
            {
                errorForm = new MEPWErrorsForm(this);
                errorForm.Show();
            }
            else
            {
                // An open window that is not minimized is left as it is.
                if (errorForm.WindowState == FormWindowState.Minimized)
                    errorForm.WindowState = FormWindowState.Normal;
            }
        }

        public void CloseErrorsForm()
        {
            if (errorForm.IsNotNull())
            {
                if (!errorForm.IsClosed)
                    errorForm.Close();
                // Clearing the reference makes the next ShowErrorsForm build a new form.
                errorForm = null;
            }
        }

        public void ClearErrors()
        {
            Errors.Clear();
        }

        public void AddError(int id, string sourceType, int sourceId, string description, string message)
        {
            var error = new MEPWError(id, sourceType, sourceId, description, message);
            Errors.Add(error);
        }

        public void RaiseOnFixError(MEPWError error)
        {
            OnFixError?.Invoke(error); // Raise the event within .Net

            // Raise the call back event?
            // Which means someone has instantiated from a VB6/C++ calling program
            if (vb6Caller != null) RunMethod(vb6Caller, nameof(OnFixError), new object[] { error });
        }

        protected void RunMethod<T>(T client, string methodName, object[] args)
        {
            try
            {
                // Looks up a public instance method with that name on the caller's runtime type.
                // If the method is missing or throws, the catch below shows a message box instead
                // of passing the exception to RaiseOnFixError's caller.
                client.GetType().InvokeMember(
                    methodName,
                    BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                    null,
                    client,
                    args);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not Invoke " + methodName + ", error: " + ex.Message);
            }
        }
    }
}
