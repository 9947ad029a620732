namespace DaltaRen.Data.Models.Base
{
    /// <summary>
    /// Base of every stored model: the ID key and the field and value lists, matched by position,
    /// that the query builders write.
    /// </summary>
    public class BaseModel
    {
        public int ID { get; set; }

        public virtual string[] ToFieldArray(bool IncludeID)
        {
            return IncludeID ? new string[] { "ID" } : new string[0];
        }

        public virtual object[] ToValueArray(bool IncludeID)
        {
            return IncludeID ? new object[] { ID } : new object[0];
        }

        internal BaseModel Copy()
        {
            return (BaseModel)MemberwiseClone();
        }
    }
}
