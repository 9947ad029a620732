/*
 * Wraps an add-in Header view as an IHeaderContract for the host, inheriting ContractBase for the
 * pipeline's lifetime handling. Every property reads from and writes to the view through the
 * adapter class for its type, and nothing is cached here, so the view remains the only store of
 * header state.
 */
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;
using AddInView;
using ExportContract;

namespace AddInSideAdapter
{
    public class HeaderViewToContractAddInAdapter : ContractBase, IHeaderContract
    {
        private Header _view;

        public HeaderViewToContractAddInAdapter(Header view)
        {
            _view = view;
        }

        public virtual IEmployerContract Employer
        {
            get { return EmployerAddInAdapter.ViewToContractAdapter(_view.Employer); }
            set { _view.Employer = EmployerAddInAdapter.ContractToViewAdapter(value); }
        }

        public virtual IPaymentSourceContract PaymentSource
        {
            get { return PaymentSourceAddInAdapter.ViewToContractAdapter(_view.PaymentSource); }
            set { _view.PaymentSource = PaymentSourceAddInAdapter.ContractToViewAdapter(value); }
        }

        public virtual IFrequencyContract Frequency
        {
            get { return FrequencyAddInAdapter.ViewToContractAdapter(_view.Frequency); }
            set { _view.Frequency = FrequencyAddInAdapter.ContractToViewAdapter(value); }
        }

        public virtual IScheduleAndBulkUpdateDetailsContract ScheduleAndBulkUpdateDetails
        {
            get { return ScheduleAndBulkUpdateDetailsAddInAdapter.ViewToContractAdapter(_view.ScheduleAndBulkUpdateDetails); }
            set { _view.ScheduleAndBulkUpdateDetails = ScheduleAndBulkUpdateDetailsAddInAdapter.ContractToViewAdapter(value); }
        }

        /// <summary>
        /// The contract names this PensionRefDetails while its type is IPensionRefFieldsContract;
        /// conversion in both directions goes through PensionRefDetailsAddInAdapter.
        /// </summary>
        public virtual IPensionRefFieldsContract PensionRefDetails
        {
            get { return PensionRefDetailsAddInAdapter.ViewToContractAdapter(_view.PensionRefDetails); }
            set { _view.PensionRefDetails = PensionRefDetailsAddInAdapter.ContractToViewAdapter(value); }
        }

        /// <summary>
        /// Gives other adapter code the original Header back from this contract instead of a
        /// further wrapper.
        /// </summary>
        internal Header GetSourceView()
        {
            return _view;
        }
    }
}
