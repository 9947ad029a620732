namespace SQLCommandBuilder
{
    // <summary>
    // Interface defines the Fields added to the order by to the Select.
    // </summary>
    internal interface IOrderByClause
    {
        /// <summary>
        /// Empties the ORDER BY list and returns the builder.
        /// </summary>
        SQLCommandBuilder Clear();

        /// <summary>
        /// The ORDER BY text assembled so far.
        /// </summary>
        string Value { get;  set; }

        /// <summary>
        /// Appends a sort field; fields are ordered by the sequence of calls.
        /// </summary>
        SQLCommandBuilder OrderByField(string field);
        
        /// <summary>
        /// Returns a flag instead of the builder.
        /// </summary>
        bool TryOrderByField(string field);
   }
}
