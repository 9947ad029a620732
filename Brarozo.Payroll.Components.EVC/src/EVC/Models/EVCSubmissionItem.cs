using Brarozo.Payroll.Components.EVC.Models.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.EVC.Models
{
    /// <summary>
    /// Items always use PUT as an upsert, or DELETE when flagged deleted. POST is never chosen.
    /// </summary>
    public  class EVCSubmissionItem : SubmissionItem, IEVCSubmissionItem
    {
        public EVCSubmissionItem()
        {
        }

        /// <summary>
        /// Will return 'false' as Put uses upsert logic. There is no need for Post.
        /// </summary>
        public override bool IsNew => false;

        /// <summary>
        /// Will return "Put" or "Delete" depending on value of <see cref="IEVCSubmissionItem.IsDeleted"/> flag.
        /// </summary>
        public override RestMethod RestMethod => IsDeleted ? RestMethod.Delete : RestMethod.Put;
    }

}
