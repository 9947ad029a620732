/*
 * Declares a callback contract exposed to COM only through IDispatch, so callers use late binding
 * to receive uploaded documents, events with message and stack, and progress percentages.
 */
using System;
using System.Runtime.InteropServices;
using MELRIRIA.Utilities.Enums;

namespace MELRIRIA.OpenSpace
{
    [Guid("E5FF93BB-1A0D-49EC-9183-8CDA008B02AF")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IController
    {
        void OpenSpaceDocumentUploadedEvent(Document document);
        void OpenSpaceEvent(OpenSpaceEvents openSpaceEvent, string message, string stack);
        void OpenSpaceProgressEvent(int percentage);
    }
}
