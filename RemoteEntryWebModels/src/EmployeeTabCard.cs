using System;
using System.Collections.Generic;
using System.Linq;

namespace RemoteEntryWebModels
{
    /// <summary>
    /// Allows a Client to determine what the MiscTab should show if the remote system is not producing timesheets but is receiving data from RemoteEntry
    /// </summary>
    public class EmployeeTabCard
    {
        public List<TabControl> Controls { get; set; }

        /// <summary>
        /// Keeps this tab card read-only while a pay element is being edited.
        /// </summary>
        public bool ReadOnlyDuringPayElementEdit { get; set; }

        public string Caption { get; set; }

        public int Index { get; set; }

        /// <summary>
        /// Set manually or set internally when an object is passed back that has ManualDesignControl of anything other than TabCardManualDesignControl.None
        /// </summary>
        public bool ManualDesign { get; set; }

        /// <summary>
        /// What this control should look like if ManualDesign = True
        /// </summary>
        public TabCardManualDesignControl ManualDesignControl { get; set; }

        /// <summary>
        /// Controls starts as an empty list, never null, so callers can add tab controls without
        /// checking.
        /// </summary>
        public EmployeeTabCard()
        {
            Controls = new List<TabControl>();
            ManualDesign = false;
            ManualDesignControl = TabCardManualDesignControl.None;
        }

        /// <summary>
        /// Chains to the parameterless constructor first so Controls is an empty list and
        /// ManualDesignControl is None before Index and Caption are set.
        /// </summary>
        public EmployeeTabCard(int tabIndex, string caption)
            : this()
        {
            Index = tabIndex;
            Caption = caption;
        }
    }
}
