/*
 * Holds one validation finding, a ValidationLevel paired with message text, exposed to COM through
 * a dual class interface. The parameterless constructor leaves Level at its default and Message
 * null.
 */
using System;
using System.Runtime.InteropServices;
using MELRIRIA.Utilities.Enums;

namespace MELRIRIA.Validation
{
    [ComVisible(true)]
    [Guid("6FE2F533-49CE-3896-9F10-327AE7A91853")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ValidationError
    {
        public ValidationLevel Level { get; set; }

        public string Message { get; set; }

        public ValidationError()
        {
        }

        public ValidationError(ValidationLevel level, string message)
        {
            Level = level;
            Message = message;
        }

    }
}
