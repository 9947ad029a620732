/*
 * A dispatch interface for one PercentComplete callback, DispId 1, that carries the percent, the
 * destination and the file type.
 */
using System.Runtime.InteropServices;

namespace ReportEngine
{
    [Guid("E2E8986C-BD76-49C8-9F99-811C0227E303")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEngineEvents
    {
        [DispId(1)]
        void PercentComplete(int percent, Common.Enums.Output_Destination destination,
            Common.Enums.Output_FileType fileType);
    }
}
