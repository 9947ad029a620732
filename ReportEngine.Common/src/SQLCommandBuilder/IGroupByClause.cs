namespace SQLCommandBuilder
{
    // <summary>
    // Interface defines the Fields added to the group by to the Select.
    // </summary>
    internal interface IGroupByClause
    {
        /// <summary>
        /// Empties the GROUP BY list and returns the builder.
        /// </summary>
        SQLCommandBuilder Clear();

        /// <summary>
        /// The GROUP BY text assembled so far.
        /// </summary>
        string Value { get;  set; }

        /// <summary>
        /// Appends one grouping field.
        /// </summary>
        SQLCommandBuilder GroupByField(string field);
       
        /// <summary>
        /// Returns a flag instead of the builder.
        /// </summary>
        bool TryGroupByField(string field);
   }
}
