/*
 * Models a run batch whose nullable BatchID and status are stored. Status is written as its enum
 * integer, and a null BatchID is written as null.
 */
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Models.Enums;

namespace DaltaRen.Data.Models
{
    public class RunBatch : BaseModel
    {
        public int? BatchID { get; set; }
        public RunBatchStatus Status { get; set; }
        /// <summary>
        /// Cancelled is part of neither array, so this model never writes it.
        /// </summary>
        public bool Cancelled { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "BatchID", "Status" };
            else
                return new string[] { "BatchID", "Status" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, BatchID, (int)Status };
            else
                return new object[] { BatchID, (int)Status };
        }
    }
}
