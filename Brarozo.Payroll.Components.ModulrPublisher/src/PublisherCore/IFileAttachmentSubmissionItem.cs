/*
 * Submission item that carries a document path, a user id and untyped extra info.
 */
namespace Brarozo.Payroll.Components.PublisherCore
{
	public interface IFileAttachmentSubmissionItem : ISubmissionItem
	{
		string DocumentPath { get; set; }
		string UserUID { get; set; }
        object Info { get; set; }
	}
}
