/*
 * Event data that carries one validation error message as text.
 */
using System;

namespace Brarozo.Payroll.Components.EVC.UI
{
    public class ValidationErrorEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
