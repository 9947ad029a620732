/*
 * Adapts one schedule line of pay and contribution figures between the host view Schedule and
 * IScheduleContract. The figures are pensionable, gross and qualifying earnings, the employer and
 * member contributions, and a pay period number. ScheduleContractToViewHostSideAdapter forwards
 * each member to the contract, and ScheduleViewToContractHostSideAdapter forwards each member to
 * the view. ScheduleHostAdapter chooses which one to build, and it unwraps an adapter that comes
 * back in the same domain so the original object is returned rather than a second wrapper.
 */
using System;
using System.AddIn.Pipeline;

using System.AddIn;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

using LorvaTro;
using LorvaTro.HostViewAdapter;
using ExportContract;

namespace HostSideAdapter
{
    /// <summary>
    /// Presents a contract, which may be a proxy from another domain, as a Schedule view without
    /// copying any of its figures.
    /// </summary>
    public class ScheduleContractToViewHostSideAdapter : Schedule
    {
        private IScheduleContract _contract;
        /// <summary>
        /// ContractHandle takes a lifetime token on the contract so the add-in side object outlives
        /// no less than this adapter.
        /// </summary>
        private ContractHandle _handle;
        public ScheduleContractToViewHostSideAdapter(IScheduleContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }
        
        ~ScheduleContractToViewHostSideAdapter()
        {
        }

        public override double PensionableEarnings
        {
            get
            {
                return _contract.PensionableEarnings;
            }
            set
            {
                _contract.PensionableEarnings = value;
            }
        }

        public override double EmployerContribution
        {
            get
            {
                return _contract.EmployerContribution;
            }
            set
            {
                _contract.EmployerContribution = value;
            }
        }

        public override double MemberContribution
        {
            get
            {
                return _contract.MemberContribution;
            }
            set
            {
                _contract.MemberContribution = value;
            }
        }

        /// <summary>
        /// PayPeriod is an int passed through unchanged; there is no range check, so zero or
        /// negative values reach the other side as given.
        /// </summary>
        public override int PayPeriod
        {
            get
            {
                return _contract.PayPeriod;
            }
            set
            {
                _contract.PayPeriod = value;
            }
        }

        /// <summary>
        /// GrossEarnings, QualifyingEarnings and PensionableEarnings are separate stored figures.
        /// The adapter does not compute one from another; it only forwards each.
        /// </summary>
        public override double GrossEarnings
        {
            get
            {
                return _contract.GrossEarnings;
            }
            set
            {
                _contract.GrossEarnings = value;
            }
        }

        public override double QualifyingEarnings
        {
            get
            {
                return _contract.QualifyingEarnings;
            }
            set
            {
                _contract.QualifyingEarnings = value;
            }
        }
        /// <summary>
        /// Used by ScheduleHostAdapter.ViewToContractAdapter to hand back the wrapped contract
        /// instead of wrapping this adapter.
        /// </summary>
        internal IScheduleContract GetSourceContract()
        {
            return _contract;
        }
    }

    public class ScheduleHostAdapter
    {
        /// <summary>
        /// Unwraps only a ScheduleViewToContractHostSideAdapter of exactly that type in this
        /// domain. A proxy from another domain, or a subclass, gets a fresh
        /// ScheduleContractToViewHostSideAdapter on each call.
        /// </summary>
        internal static Schedule ContractToViewAdapter(IScheduleContract contract)
        {
            if (   !RemotingServices.IsObjectOutOfAppDomain(contract)
                && contract.GetType().Equals(typeof(ScheduleViewToContractHostSideAdapter))
               )
            {
                return ((ScheduleViewToContractHostSideAdapter)contract).GetSourceView();
            }
            else
            {
                return new ScheduleContractToViewHostSideAdapter(contract);
            }
        }

        /// <summary>
        /// Mirror of ContractToViewAdapter. Example: contract C wrapped as view V and passed back
        /// here in the same domain returns C itself.
        /// </summary>
        internal static IScheduleContract ViewToContractAdapter(Schedule view)
        {
            if (   !RemotingServices.IsObjectOutOfAppDomain(view)
                && view.GetType().Equals(typeof(ScheduleContractToViewHostSideAdapter))
               )
            {
                return ((ScheduleContractToViewHostSideAdapter)view).GetSourceContract();
            }
            else
            {
                return new ScheduleViewToContractHostSideAdapter(view);
            }
        }
    }
    
    /// <summary>
    /// ContractBase provides the IContract lifetime handling that lets a host Schedule cross the
    /// add-in boundary.
    /// </summary>
    public class ScheduleViewToContractHostSideAdapter : ContractBase, IScheduleContract
    {
        private Schedule _view;
        public ScheduleViewToContractHostSideAdapter(Schedule view)
        {
            _view = view;
        }
        public virtual System.Double PensionableEarnings
        {
            get
            {
                return _view.PensionableEarnings;
            }
            set
            {
                _view.PensionableEarnings = value;
            }
        }
        public virtual System.Double EmployerContribution
        {
            get
            {
                return _view.EmployerContribution;
            }
            set
            {
                _view.EmployerContribution = value;
            }
        }
        public virtual System.Double MemberContribution
        {
            get
            {
                return _view.MemberContribution;
            }
            set
            {
                _view.MemberContribution = value;
            }
        }
        /// <summary>
        /// The pay period is read from and written to the host view directly on each access, with
        /// no conversion of the int.
        /// </summary>
        public virtual System.Int32 PayPeriod
        {
            get
            {
                return _view.PayPeriod;
            }
            set
            {
                _view.PayPeriod = value;
            }
        }
        public virtual System.Double GrossEarnings
        {
            get
            {
                return _view.GrossEarnings;
            }
            set
            {
                _view.GrossEarnings = value;
            }
        }
        public virtual System.Double QualifyingEarnings
        {
            get
            {
                return _view.QualifyingEarnings;
            }
            set
            {
                _view.QualifyingEarnings = value;
            }
        }
        internal Schedule GetSourceView()
        {
            return _view;
        }
    }
}
