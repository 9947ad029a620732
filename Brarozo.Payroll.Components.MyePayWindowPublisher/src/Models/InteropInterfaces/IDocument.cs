/*
 * Extends the shared file-attachment submission item with a document name, notes, type, submitter
 * and owning user. It is early-bound through IUnknown, so member order fixes each member's vtable
 * slot for COM callers.
 */
using System;
using System.Runtime.InteropServices;
using Brarozo.Payroll.Components.PublisherCore;
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces
{
    [Guid("B46EA9EE-37FB-4819-A492-FC2B036F099C")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocument : IFileAttachmentSubmissionItem
    {
        string DocName { get; set; }
        string DocNotes { get; set; }
        string DocType { get; set; }
        string DocSubmittedBy { get; set; }
        string UserUID { get; set; }
    }
}
