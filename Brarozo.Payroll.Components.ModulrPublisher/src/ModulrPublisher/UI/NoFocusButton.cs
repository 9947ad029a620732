/*
 * A button that never draws keyboard focus cues, even when focused.
 */
using System.Windows.Forms;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    internal class NoFocusButton : Button
    {
        public NoFocusButton() : base() { }
        protected override bool ShowFocusCues => false;
    }
}
