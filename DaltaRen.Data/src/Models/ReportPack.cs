/*
 * Describes one pack of a report pack template for the query builders. Field names and values come
 * out as parallel arrays, with ID first only when asked. On the way out, the zip password is
 * encrypted and the pack type is turned into its int value. Clone gives a field-by-field copy
 * through ICloneable.
 */
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Models.Enums;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// One pack of a report pack template: how its reports are zipped and distributed.
    /// </summary>
    public class ReportPack : BaseModel, System.ICloneable
    {
        public int ReportPackTemplateID { get; set; }
        public ReportPackType ReportPackType { get; set; }
        /// <summary>
        /// Zipped and ZipPassword are stored side by side; nothing here requires a password when
        /// Zipped is set.
        /// </summary>
        public bool Zipped { get; set; }
        public string ZipPassword { get; set; }
        public string OutputFolder { get; set; }
        public string EmailSubject { get; set; }
        public string EmailBody { get; set; }
        public string EmailSignature { get; set; }
        public string EmailReplyToAddress { get; set; }
        public string EmailAddress { get; set; }
        public bool DistributionPrint { get; set; }
        public bool DistributionEmail { get; set; }
        public bool DistributionSave { get; set; }
        public bool UseClientEmailAddress { get; set; }
        public bool DefaultSubFolders { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "ReportPackTemplateID", "ReportPackType", "Zipped", "ZipPassword", "OutputFolder", "EmailSubject", "EmailBody", "EmailSignature",
                    "EmailReplyToAddress", "EmailAddress", "DistributionPrint", "DistributionEmail", "DistributionSave", "UseClientEmailAddress", "DefaultSubFolders" };
            else
                return new string[] { "ReportPackTemplateID", "ReportPackType", "Zipped", "ZipPassword", "OutputFolder", "EmailSubject", "EmailBody", "EmailSignature",
                    "EmailReplyToAddress", "EmailAddress", "DistributionPrint", "DistributionEmail", "DistributionSave", "UseClientEmailAddress", "DefaultSubFolders" };
        }

        /// <summary>
        /// The zip password is stored encrypted, as the repository decrypts it on reading.
        /// </summary>
        public override object[] ToValueArray(bool IncludeID)
        {
            // The property keeps the plain password and only the array entry is replaced, so
            // calling this twice never encrypts an already encrypted value.
            string zipPassword = ZipPassword;
            // Null or empty passwords are passed through unencrypted.
            if (!string.IsNullOrEmpty(zipPassword))
                zipPassword = Encryption.SimpleEncrypt(ZipPassword, Encryption.CryptKey, Encryption.CryptKey, null);

            // ReportPackType is cast to int, so the stored column holds the enum's number, and
            // renumbering the enum changes what existing rows mean.
            if (IncludeID)
                return new object[] { ID, ReportPackTemplateID, (int)ReportPackType, Zipped, zipPassword, OutputFolder, EmailSubject, EmailBody, EmailSignature,
                    EmailReplyToAddress, EmailAddress, DistributionPrint, DistributionEmail, DistributionSave, UseClientEmailAddress, DefaultSubFolders };
            else
                return new object[] { ReportPackTemplateID, (int)ReportPackType, Zipped, zipPassword, OutputFolder, EmailSubject, EmailBody, EmailSignature,
                    EmailReplyToAddress, EmailAddress, DistributionPrint, DistributionEmail, DistributionSave, UseClientEmailAddress, DefaultSubFolders };
        }

        /// <summary>
        /// Field-by-field copy.
        /// </summary>
        public virtual object Clone()
        {
            // Every field is a value type, enum or string, so edits to the copy never reach the
            // source; the copy keeps the same ID and the plain password.
            return MemberwiseClone();
        }
    }
}
