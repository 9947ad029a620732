using Brarozo.Payroll.Components.ModulrPublisher.Models;
using Brarozo.Payroll.Components.ModulrPublisher.Models.Enums;
using Brarozo.Payroll.Components.ModulrPublisher.UI.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    /// <summary>
    /// Exposed to COM with no generated class interface, so COM clients reach it only through
    /// IModulrLoginUI.
    /// </summary>
    [Guid("6A4854C2-73D9-452D-857F-DB7C1578ECBD")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ModulrLoginUI : ModlrPublisher, IDisposable, IModulrLoginUI
    {
        /// <summary>
        /// Late-bound COM host object. When set, OnLogin, OnPopulate and OnUpdate are also invoked
        /// on it by name through reflection.
        /// </summary>
        protected object? vb6Caller;
        public ModulrLoginUI() : base() { }
        ~ModulrLoginUI() { } // Finalize Equiv

        public delegate void LoginHandler(ModulrLoginUI loginUI);
        public event LoginHandler? OnLogin;
        /// <summary>
        /// Ability to intercept before login dialog is opened. Return "true" value to "abort" presenting login UI dialog.
        /// </summary>
        /// <param name="abort">Provided via reference type for inverse updating of value by subscribing code used to prevent screen presentation.</param>
        public delegate void LoginUIPresentHandler(ref bool abort);
        /// <summary>
        /// Ability to intercept before login dialog is opened.
        /// </summary>
        public event LoginUIPresentHandler? OnLoginUIPresented;
        public delegate void LoginAttemptedtHandler(LoginStatus loginSuccessful, ref bool abort);
        /// <summary>
        /// Ability to intercept after login has been attempted. A login process is processed after dialog is no longer displayed. 
        /// </summary>
        public event LoginAttemptedtHandler? OnLoginAttempted;

        public ModulrLoginUI This => this;

        public bool HasLoginDetails(out string message)
        {
            // The trimmed result is discarded, so Username keeps any surrounding spaces.
            Username?.Trim();
            bool result = false;
            // A null or empty value counts as missing; the message names which of the two values
            // are absent.
            if (Username?.Any() != true && Password?.Any() != true) { message = "Username and Password required"; }
            else if (Username?.Any() != true) { message = "Username required"; }
            else if (Password?.Any() != true) { message = "Password required"; }
            else
            {
                message = "Username and Password found";
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Hides the calling form, if provided, and presents a waiting authorisation screen over its position while the credentials are validated.
        /// </summary>
        public bool ValidateUser(out string message, Form? callingForm = default)
        {
            if (callingForm != default)
            {
                callingForm.Visible = false;
            }

            // if "LoginStatus" UI presented followed by an listener waiting for approval, if the callingForm supplied, create waiting auth form which mirrors hosting one when available to receive the call async
            AwaitingAuthorisation awaitAuthForm = new();
            // The waiting form runs its modal loop on its own thread so this thread can block in
            // the credential check. ShowAuthFormDialog does nothing when there is no calling form.
            Thread t = new(() =>
            {
                ShowAuthFormDialog(ref awaitAuthForm, callingForm);
            });
            t.Start();

            var valid = ValidateUser(this.Username, this.Password, out message);
            // Signals the waiting form that a result is in, whether or not the login was valid.
            awaitAuthForm.ValidResultReceived(callingForm);
            if (valid == false && message.Contains(':'))
            {
                // Keeps only the text after the first colon of a failure message, for display.
                message = message.Substring(message.IndexOf(':') + 1).Trim();
            }

            RaiseOnLogin();
            return valid;
        }

        /// <summary>
        /// Launches login user interface for entry and/or confirmation of credentials.
        /// </summary>
        /// <param name="vb6Caller">Supplied to allow ModulrLoginUI to invoke "OnLogin" method within consumer if passed so that it can subscribe to events emitted from component, such as authentications without allowing the consuming code to derive from this base because they choose VB6 APIs.</param>
        /// <returns>Result of the login dialog.</returns>
        public DialogResult ShowLoginDialog(object? vb6Caller = default)
        {
            this.vb6Caller = vb6Caller;
            return ShowLoginDialog(default, false);
        }

        /// <summary>
        /// Launches login user interface for entry and/or confirmation of credentials.
        /// Exposed standard clear message, if provided, for display at initial launch of dialog.
        /// </summary>
        /// <param name="message">May be supplied to asist in populating the UI dialog to display a message at the point it is presented.</param>
        /// <returns>Result of the login dialog, or Cancel when presentation was aborted.</returns>
        [ComVisible(false)]
        public DialogResult ShowLoginDialog(string? message, bool isPublish = false)
        {
            using (ModulrLoginForm form = new ModulrLoginForm(this, message, isPublish))
            {
                var abort = false;
                OnLoginUIPresented?.Invoke(ref abort);
                if (abort == true)
                {
                    return DialogResult.Cancel;
                }
                else
                {
                    return form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Performs the operation of checking if existing login ability exists or requesting validation. 
        /// Communicates result to those subscribed to events on UI creation and after retrieval for consuming axis who interact with UI exposed methods.
        /// </summary>
        /// <returns>true when logged in or false if not</returns>
        public bool ValidLogin(bool isPublish = false)
        {
            var message = string.Empty;
            var abort = false;
            var hasLoginDetails = HasLoginDetails(out message);
            if (hasLoginDetails && ValidateUser(out message))
            {
                OnLoginAttempted?.Invoke(LoginStatus.Success, ref abort);
                return !abort;
            }
            else
            {
                var dialogResult = ShowLoginDialog(message, isPublish);
                LoginStatus loginAttempt = (dialogResult == DialogResult.Yes ? LoginStatus.Success : LoginStatus.Invalid);
                OnLoginAttempted?.Invoke(loginAttempt, ref abort);
                // A cancelled dialog or a handler's abort cancels the whole operation, but only
                // the dialog result decides the return value.
                if (dialogResult == DialogResult.Cancel | abort) { Cancel(); }
                return dialogResult == DialogResult.Yes;
            }
        }


        public void RaiseOnLogin()
        {
            OnLogin?.Invoke(this);
            if (vb6Caller != null)
                RunMethod(vb6Caller, "OnLogin", new object[] { this });
        }

        /// <summary>
        /// Binding uses the caller's runtime type; for a COM caller this is an IDispatch late-bound
        /// call. A failure is shown to the user and is not rethrown.
        /// </summary>
        protected void RunMethod<T>(T client, string methodName, object[] args)
        {
            try
            {
                client.GetType().InvokeMember(methodName, BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.Instance, null, client, args);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not Invoke " + methodName + ", error: " + ex.Message);
            }
        }

        void ShowAuthFormDialog(ref AwaitingAuthorisation awaitAuthForm, Form? callingForm = default)
        {
            // Sizes and places the waiting form over the calling form, which was hidden just
            // before.
            if (callingForm == default) return;
            awaitAuthForm.Left = callingForm.Left;
            awaitAuthForm.Top = callingForm.Top;
            awaitAuthForm.Height = callingForm.Height;
            awaitAuthForm.Width = callingForm.Width;
            awaitAuthForm.ShowDialog();
        }


        string IModulrLoginUI.Username { get => Username; set => Username = value; }
        string IModulrLoginUI.Password { get => Password; set => Password = value; }
    }
}
