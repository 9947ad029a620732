/*
 * A TextBox that turns AutoSize off by default and passes its Cue string to the native edit
 * control through a user32 SendMessage call. The native message needs a window handle, so the text
 * is sent when Cue is set and again when the handle is created. A cue set before the control is
 * shown is therefore not lost.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI
{
    /// <summary>
    ///     This is used instead of TextBox from .Net.
    /// </summary>
    internal class CueTextBox : TextBox
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern nint SendMessage(nint hWnd, int msg, nint wp, string lp);

        private string cue;

        public CueTextBox() : base()
        {
            AutoSize = false;
        }

        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Browsable(true)]
        public override bool AutoSize
        {
            get => base.AutoSize;
            set => base.AutoSize = value;
        }

        [System.ComponentModel.Localizable(true)]
        public string Cue
        {
            get => cue;
            set
            {
                cue = value;
                UpdateCue();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdateCue();
        }

        private void UpdateCue()
        {
            // The call is skipped when there is no handle yet or Cue is null; OnHandleCreated
            // repeats it later.
            if (this.IsHandleCreated)
                if (cue != null)
                    SendMessage(this.Handle, 0x1501, 1, cue);
        }
    }
}
