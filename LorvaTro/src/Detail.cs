/*
 * Per-member record that joins a Member, that member's Schedule of earnings and contributions, and
 * the member's contribution-reason fields.
 */
using System;
using System.Runtime.InteropServices;
using LorvaTro.HostViewAdapter;

namespace LorvaTro
{
    [Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("60BFA223-580E-4591-B593-AAA32FA8C20F")]
    public class Detail: HostViewAdapter.Detail
    {
        public override HostViewAdapter.Member Member {get; set; }
        public override HostViewAdapter.Schedule Schedule { get; set; }
        public override HostViewAdapter.ContributionReasonsRelatedFields ContributionReasonsRelatedFields { get; set; }

        /// <summary>
        /// All three parts are built here, so a new Detail already has a complete object graph
        /// ready to populate.
        /// </summary>
        public Detail()
        {
            Member = new Member();
            Schedule = new Schedule();
            ContributionReasonsRelatedFields = new ContributionReasonsRelatedFields();

        }
    }
}
