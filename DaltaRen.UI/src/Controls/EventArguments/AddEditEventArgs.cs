/*
 * Event data wrapping an add/edit item, with dirty, cancel and save-result flags that start clean,
 * uncancelled and successful.
 */
using System;
using DaltaRen.Data.Interfaces;

namespace DaltaRen.UI.Controls.EventArguments
{
    public class AddEditEventArgs : EventArgs
    {
        public IAddEditItem Item { get; set; }
        public bool IsDirty { get; set; }
        public bool Cancel { get; set; }
        public bool SaveSuccessful { get; set; }

        public AddEditEventArgs(IAddEditItem item)
        {
            Item = item;
            IsDirty = false;
            Cancel = false;
            // Success is the default, so only a failure needs to be set.
            SaveSuccessful = true;
        }
    }
}
