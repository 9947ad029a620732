using System.Runtime.InteropServices;

namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Enumeration to list the available OEM packages
    /// </summary>
    [Guid("6D822274-28FA-4A56-B9C5-0886C9DFF642")]
    [ComVisible(true)]
    public enum PackageName
    {
        /// <summary>
        /// Normal Earnie output
        /// </summary>
        NormalEarnie = 1,
        /// <summary>
        /// Output for OEM customers with custom reports that include static graphics
        /// </summary>
        OEMWithGraphics = 2,
        /// <summary>
        /// Output for OEM customers without static graphics. Output will include either
        /// the custom logo (if supplied) or the standard Earnie logo
        /// </summary>
        OtherOEM = 3,
        /// <summary>
        /// Output for specific OEM customer
        /// </summary>
        Pegasus = 4,
        /// <summary>
        /// Output for specific OEM customer
        /// </summary>
        ZennoRia = 5,
        /// <summary>
        /// Output for specific OEM customer
        /// </summary>
        Galralia = 6,
        /// <summary>
        /// Output for specific OEM customer
        /// </summary>
        Exchequer = 7,
        /// <summary>
        /// Output for specific OEM customer
        /// </summary>
        BRAROZO = 8,
        /// <summary>
        /// Output for specific OEM customer
        /// </summary>
        Jallevo = 12,   
        /// <summary>
        /// Output for unspecified OEM customer
        /// </summary>
        PackageUNKNOWN = 99,
        Obvezo = 100,
    }
}
