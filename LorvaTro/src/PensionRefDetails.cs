/*
 * Serializable, COM-visible set of five string codes for a member's scheme, category, worker group
 * and pay group, stored as given without any checks.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    internal class PensionRefDetails : HostViewAdapter.PensionRefDetails
    {
        public override string UniqueIdOrERCode { get; set; }
		public override string SchemeRef { get; set; }
        public override string CategoryOrSchemeCode { get; set; }
        public override string WorkerGroup { get; set; }
        public override string PayGroupOrPayCode { get; set; }

    }
}
