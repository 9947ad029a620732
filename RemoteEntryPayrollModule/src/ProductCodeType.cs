/*
 * Lists product code types with explicit values 0 to 7, so their numbers stay fixed even if
 * members are reordered.
 */
namespace RemoteEntryPayrollModule
{
    public enum ProductCodeType
    {
        RALVERO = 0,
        EARNIE32 = 1,
        Employee = 2,
        Enterprise = 3,
        HRMIS = 4,
        PieceRates = 5,
        Premium = 6,
        Workforce = 7
    }
}
