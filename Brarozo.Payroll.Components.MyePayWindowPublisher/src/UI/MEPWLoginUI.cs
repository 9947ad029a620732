/*
 * Handles login for COM and .NET callers: it checks that a username and password are present,
 * validates them through the base class, and opens a login form when they are missing or rejected.
 * ValidLogin tries the stored details first and only falls back to the dialog if they fail. Every
 * validation attempt raises OnLogin, and also calls a COM caller's public OnLogin method if
 * ShowLoginDialog stored one.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Brarozo.Payroll.Components.MyePayWindowPublisher.Models;
using Brarozo.Payroll.Components.MyePayWindowPublisher.UI.InteropInterfaces;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI
{
	[ComVisible(true)]
	[Guid("4866A099-443D-4E65-B721-9E2C84C11916")]
	[ClassInterface(ClassInterfaceType.None)]
	public class MEPWLoginUI : MEPWPublisher, IDisposable, IMEPWLoginUI
	{
		#region Constructors / Destructors...

		public MEPWLoginUI() : base() { }
		~MEPWLoginUI() { }

		#endregion

		#region IMEPWLoginUI Functions and Subroutines...

		string IMEPWLoginUI.Username { get { return Username; } set { Username = value; } }
		string IMEPWLoginUI.Password { get { return Password; } set { Password = value; } }

		#endregion

		#region Login Handling...

		/// <summary>
		/// Trims the stored username in place first, so a username of only spaces counts as
		/// missing. The password is checked untrimmed.
		/// </summary>
		public bool HasLoginDetails(out string message)
		{
			Username = Username.Trim();

			bool isLoginValid = false;
			if (!Username.Any() && !Password.Any())
			{ message = "Username and Password required"; }
			else if (!Username.Any())
			{ message = "Username required"; }
			else if (!Password.Any())
			{ message = "Password required"; }
			else
			{ message = "Username and Password found"; isLoginValid = true; }

			return isLoginValid;
		}

		public bool ValidateUser(out string message)
		{
			bool isValidLogin = ValidateUser(Username, Password, out message);
			// On failure, keeps only the text after the first colon, so "Login failed: bad
			// password" becomes "bad password".
			if (!isValidLogin && message.Contains(':')) { message = message.Substring(message.IndexOf(':') + 1).Trim(); }

			// Raised whether or not validation succeeded.
			RaiseOnLogin();
			return isValidLogin;
		}

		public delegate void LoginHandler(MEPWLoginUI loginUI);
		public event LoginHandler OnLogin;
		public void RaiseOnLogin()
		{
			if (OnLogin != null) OnLogin(this);

			if (vb6Caller != null) RunMethod(vb6Caller, "OnLogin", new object[] { this });
		}

		#endregion

		#region Login Dialog...

		protected object vb6Caller;

		/// <summary>
		/// Stores the caller for later RaiseOnLogin calls, then shows the form with no message.
		/// </summary>
		public DialogResult ShowLoginDialog(object vb6Caller = null)
		{
			this.vb6Caller = vb6Caller;
			return ShowLoginDialog(null, false);
		}

		[ComVisible(false)]
		public DialogResult ShowLoginDialog(string message, bool isPublish = false)
		{
			using (MEPWLoginForm login = new MEPWLoginForm(this, message, isPublish))
			{
				return login.ShowDialog();
			}
		}

		public bool ValidLogin(bool isPublish = false)
		{
			string message;
			if (HasLoginDetails(out message) && ValidateUser(out message)) return true;

			// Reached when details are missing or rejected, with the reason in message. Only Yes
			// counts as success, and Cancel also cancels the publisher.
			DialogResult dialogResult = ShowLoginDialog(message, isPublish);
			if (dialogResult == DialogResult.Cancel) Cancel();
			return (dialogResult == DialogResult.Yes);
		}

		/// <summary>
		/// Invokes a public instance method by name through reflection. Any failure, such as a
		/// missing method, is shown in a message box rather than thrown.
		/// </summary>
		protected void RunMethod<T>(T client, string methodName, object[] args)
		{
			try
			{
				client.GetType().InvokeMember(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod, null, client, args);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Could not Invoke " + methodName + ", error: " + ex.Message);
			}
		}

		#endregion
	}
}
