/*
 * Typed wrappers for the results of asynchronous OpenSpace service calls. Each *CompletedEventArgs
 * class passes the raw results array, any error, the cancelled flag and the caller's state to one
 * generic base. That base keeps the array and exposes its first element as Result, typed as the
 * operation's reply. Reading Result goes through
 * AsyncCompletedEventArgs.RaiseExceptionIfNecessary, so a handler must check Error or Cancelled
 * first or be ready for the exception. The subclasses differ only in name and in the TResult they
 * bind, which gives each completed event its own argument type.
 */
namespace MELRIRIA.OpenSpaceService {

    /// <summary>Results of an asynchronous service call, as the generated *CompletedEventArgs hand them on.</summary>
    public abstract class ServiceCompletedEventArgs<TResult> : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// Raw values returned by the call; only index 0 is read, as the operation's reply.
        /// </summary>
        private object[] results;

        /// <summary>
        /// Error, cancellation and user state go to AsyncCompletedEventArgs, which exposes them as
        /// Error, Cancelled and UserState. This class keeps only the results array.
        /// </summary>
        protected ServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public TResult Result {
            get {
                // Throws before any cast is attempted. A failed call raises a
                // TargetInvocationException wrapping Error; a cancelled call raises an
                // InvalidOperationException. Only a completed, successful call reaches the next
                // line.
                this.RaiseExceptionIfNecessary();
                // Casts element 0 to TResult. For example, a TestCompletedEventArgs whose results
                // hold one TestResponse returns that TestResponse, while an element of another
                // type throws InvalidCastException.
                return ((TResult)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Binds Result to TestResponse. The constructor only forwards its four arguments, as every
    /// subclass below does.
    /// </summary>
    public class TestCompletedEventArgs : ServiceCompletedEventArgs<TestResponse> {
        public TestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetSpecificFileInformationCompletedEventArgs : ServiceCompletedEventArgs<SpecificFileInformationResult> {
        public GetSpecificFileInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// Binds FileInformationResult, unlike GetFilesInformation and its pageable variant, which both
    /// bind FileInformationResult2. A handler moved between these events must change the type it
    /// reads.
    /// </summary>
    public class GetFilesInformationNoLimitedCompletedEventArgs : ServiceCompletedEventArgs<FileInformationResult> {
        public GetFilesInformationNoLimitedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class UploadFileRequestCompletedEventArgs : ServiceCompletedEventArgs<FileUploadRequestResult> {
        public UploadFileRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// Shares FileUploadRequestResult with UploadFileRequestCompletedEventArgs, so both
    /// upload-request variants yield the same reply type.
    /// </summary>
    public class UploadFileRequest2CompletedEventArgs : ServiceCompletedEventArgs<FileUploadRequestResult> {
        public UploadFileRequest2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class UploadFileCompleteCompletedEventArgs : ServiceCompletedEventArgs<FileUploadResult> {
        public UploadFileCompleteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GenerateLoginTokenCompletedEventArgs : ServiceCompletedEventArgs<GenerateLoginTokenResponse> {
        public GenerateLoginTokenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class ValidateLoginCredentialsCompletedEventArgs : ServiceCompletedEventArgs<ValidateLoginCredentialsResponse> {
        public ValidateLoginCredentialsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetFilesInformationCompletedEventArgs : ServiceCompletedEventArgs<FileInformationResult2> {
        public GetFilesInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// Has the same result type as GetFilesInformationCompletedEventArgs; only the event argument
    /// type differs.
    /// </summary>
    public class GetFilesInformationPageableCompletedEventArgs : ServiceCompletedEventArgs<FileInformationResult2> {
        public GetFilesInformationPageableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class DownloadFileRequestCompletedEventArgs : ServiceCompletedEventArgs<DownloadRequestResult> {
        public DownloadFileRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class MultipleFileUploadNotificationCompletedEventArgs : ServiceCompletedEventArgs<MultipleFileUploadNotificationResponse> {
        public MultipleFileUploadNotificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class MultipleFileNotificationCompletedEventArgs : ServiceCompletedEventArgs<MultipleFileNotificationResponse> {
        public MultipleFileNotificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class ReSendClientEmailCompletedEventArgs : ServiceCompletedEventArgs<ReSendClientEmailResult> {
        public ReSendClientEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class DeleteFileCompletedEventArgs : ServiceCompletedEventArgs<DeleteRequestResult> {
        public DeleteFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// Result is a ClientInformationResult. Its clientInformationList travels as a SOAP header,
    /// which MessageHeaderBehavior reads into the field.
    /// </summary>
    public class GetClientInformationCompletedEventArgs : ServiceCompletedEventArgs<ClientInformationResult> {
        public GetClientInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class SearchClientsCompletedEventArgs : ServiceCompletedEventArgs<ClientSearchResult> {
        public SearchClientsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// The new client's ClientCompanyIdentifier also arrives as a message header rather than in the
    /// body.
    /// </summary>
    public class CreateClientCompletedEventArgs : ServiceCompletedEventArgs<CreateClientResult> {
        public CreateClientCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetSiteStatusCompletedEventArgs : ServiceCompletedEventArgs<GetSiteStatusResponse> {
        public GetSiteStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetClientUserInformationCompletedEventArgs : ServiceCompletedEventArgs<UserInformationResult> {
        public GetClientUserInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class AddClientUsersCompletedEventArgs : ServiceCompletedEventArgs<ClientUserAddResult> {
        public AddClientUsersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class DeleteClientUsersCompletedEventArgs : ServiceCompletedEventArgs<ClientUserDeletionResult> {
        public DeleteClientUsersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// SendFileNotificationResponse is an unwrapped contract with no members, so this Result
    /// carries no data. Reaching it only confirms that the call neither failed nor was cancelled.
    /// </summary>
    public class SendFileNotificationCompletedEventArgs : ServiceCompletedEventArgs<SendFileNotificationResponse> {
        public SendFileNotificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetNotificationsCompletedEventArgs : ServiceCompletedEventArgs<NotificationResult> {
        public GetNotificationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// Same as above: DismissNotificationsResponse is empty, so Result only signals success.
    /// </summary>
    public class DismissNotificationsCompletedEventArgs : ServiceCompletedEventArgs<DismissNotificationsResponse> {
        public DismissNotificationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// AddFileMetadataResponse is empty as well, so Result carries nothing beyond completion.
    /// </summary>
    public class AddFileMetadataCompletedEventArgs : ServiceCompletedEventArgs<AddFileMetadataResponse> {
        public AddFileMetadataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
