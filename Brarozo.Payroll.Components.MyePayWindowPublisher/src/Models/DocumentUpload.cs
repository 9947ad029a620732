/*
 * Flattens a Document into the four JSON fields of an upload request through an implicit
 * conversion.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    public class DocumentUpload
    {
        public string DocName { get; set; }
        public string DocType { get; set; }
        public string DocNotes { get; set; }
        public string DocSubmittedBy { get; set; }
        
        /// <summary>
        /// DocName comes from the file-name part of DocumentPath, not from Document.DocName, so
        /// C:\docs\slip.pdf gives slip.pdf. A null document or a null path throws.
        /// </summary>
        public static implicit operator DocumentUpload(Document document)
        {
            return new DocumentUpload
            {
                DocName = new System.IO.FileInfo(document.DocumentPath).Name,
                DocNotes = document.DocNotes,
                DocType = document.DocType,
                DocSubmittedBy = document.DocSubmittedBy
            };
        }
    }
}
