namespace SQLCommandBuilder
{
    // <summary>
    // Interface defines the clause section and membership of the SQL 
    // statement. After constructing a Select, Update, Delete, Count, or Exists SQL command.  Inputs 
    // and Outputs are required to be added.
    // </summary>
    internal interface IFromClause
    {
        /// <summary>
        /// Empties this clause and returns the builder so calls can be chained.
        /// </summary>
        SQLCommandBuilder Clear();

        /// <summary>
        /// The FROM text assembled so far.
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Adds a table or view as a source.
        /// </summary>
        SQLCommandBuilder AddSource(string source);

        /// <summary>
        /// Adds a source with an alias that later clauses can refer to.
        /// </summary>
        SQLCommandBuilder AddSource(string source, string alias);

        /// <summary>
        /// Joins source2 to source1 on field using the given join keyword.
        /// </summary>
        SQLCommandBuilder AddSource(string source1, string join, string source2, string field);
        
        /// <summary>
        /// Join with aliases on both sides.
        /// </summary>
        SQLCommandBuilder AddSource(string source1, string alias1, string join, string source2, string field, string alias2);
       
        /// <summary>
        /// Try forms return a success flag instead of the builder.
        /// </summary>
        bool TryAddSource(string source);
        
        /// <summary>
        /// Try form of the aliased source.
        /// </summary>
        bool TryAddSource(string source, string alias);

        /// <summary>
        /// Try form of the join.
        /// </summary>
        bool TryAddSource(string source1, string join, string source2, string field);
        
        /// <summary>
        /// Try form of the aliased join.
        /// </summary>
        bool TryAddSource(string source1, string alias1, string join, string source2, string field, string alias2);
    }
}
