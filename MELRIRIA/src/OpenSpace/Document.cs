/*
 * Carries one OpenSpace document's details as plain get/set properties, exposed to COM through an
 * AutoDual class interface; nothing here checks or derives any value.
 */
using System;
using System.Runtime.InteropServices;

namespace MELRIRIA.OpenSpace
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class Document
  {
    /// <summary>
    /// A file to upload for a client, or one listed from OpenSpace.
    /// </summary>
    public string DocumentID { get; set; }

    /// <summary>
    /// Guid and UploadDate are value types, so when unset they read as Guid.Empty and
    /// DateTime.MinValue rather than null.
    /// </summary>
    public Guid Guid { get; set; }

    public string DocumentName { get; set; }

    public string Description { get; set; }

    public string FilePath { get; set; }

    public string ApprovalMessage { get; set; }

    public bool IsEApproval { get; set; }

    public string PartnerReference { get; set; }

    public string BrarozoInternalId { get; set; }

    public bool Uploaded { get; set; }

    public string UploadedBy { get; set; }

    public string UploadedByAccount { get; set; }

    public DateTime UploadDate { get; set; }
  }
}
