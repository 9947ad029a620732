using System.Collections.Generic;

/// <summary>
/// Static structure for reusable data, so there is one dictionary per process.
/// </summary>
internal class ConstantData //Static structure for reusable data
{
	internal static Dictionary<string, int> Values;
}
