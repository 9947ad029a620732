namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// The explicit numbers keep the values stable for COM callers that pass the integer.
    /// </summary>
    public enum ProductCodeType
    {
        RALVERO = 0,
        EARNIE32 = 1
    }
}
