namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Used to produce a list of reports in a favourites group
    /// </summary>
    public enum FavouritesGroup
    {
        /// <summary>
        /// Minus one marks a report that belongs to no favourites group.
        /// </summary>
        No_Group = -1,
        /// <summary>
        /// Group values start at 1, so zero is not a valid group.
        /// </summary>
        GroupA = 1,
        GroupB = 2,
        GroupC = 3 
    }
}
