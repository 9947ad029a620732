/*
 * Wraps an add-in Group view as IGroupContract, with ContractBase supplying IContract lifetime and
 * casting support. Each property reads or writes the view at the moment it is called.
 */
using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using ExportContract;
using AddInView;
namespace AddInSideAdapter
{
	
	public class GroupViewToContractAddInAdapter : ContractBase, IGroupContract, IContract
	{
		
		private Group _view;
		
		public GroupViewToContractAddInAdapter(Group view)
		{
			this._view = view;
		}
		
		public virtual string NewOrSecondGroupName
		{
			get
			{
				return this._view.NewOrSecondGroupName;
			}
			set
			{
				this._view.NewOrSecondGroupName = value;
			}
		}
		
		public virtual DateTime GroupChangeEffectiveDate
		{
			get
			{
				return this._view.GroupChangeEffectiveDate;
			}
			set
			{
				this._view.GroupChangeEffectiveDate = value;
			}
		}
		
		public virtual string GroupName
		{
			get
			{
				return this._view.GroupName;
			}
			set
			{
				this._view.GroupName = value;
			}
		}
		
		/// <summary>
		/// Lets GroupAddInAdapter.ContractToViewAdapter return the original view when this adapter
		/// is passed back in.
		/// </summary>
		internal Group GetSourceView()
		{
			return this._view;
		}
	}
}
