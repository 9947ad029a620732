using System.Runtime.InteropServices;

namespace LorvaTro
{
    /// <summary>
    /// I have created this enum so that if choose to do so in the future, we could 
    /// dynamically attach different properties depending on the type of web provider.
    /// We are only supporting one at the moment.
    /// </summary>
    [Guid("7CC50E3B-0CB2-49EC-844B-D4150EDE8BFC")]
    [ComVisible(true)]
    public enum WebProvider
    {
        #region Enum
        NEST = 1,
        #endregion
    }
}
