/*
 * Reports whether a DevExpress editor, identified by its runtime class name, has a numeric input
 * mask. Only SpinEdit and TextEdit are checked, and every other control returns false.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace RemotePayrollEntryComponents.UI.Helpers
{
    public class DevExpressHelper
    {
        public static bool IsControlNumericOnly(object devExpControl)
        {
            // The match is on the exact type name, so a subclass of either editor falls through to
            // false.
            switch (devExpControl.GetType().Name)
            {
                case "SpinEdit":
                    if (((RepositoryItemTextEdit)((SpinEdit)devExpControl).Properties).Mask.MaskType.ToString().Equals("Numeric"))
                        return true;
                    break;
                case "TextEdit":
                    if (((TextEdit)devExpControl).Properties.Mask.MaskType.ToString().Equals("Numeric"))
                        return true;
                    break;
            }
            return false;
        }
    }
}
