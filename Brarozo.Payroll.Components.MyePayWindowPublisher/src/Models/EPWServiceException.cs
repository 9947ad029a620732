/*
 * The exception raised for errors from the ePayWindow service. It can carry the server's
 * ProblemDetails next to the usual message and inner exception.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using System;

  public class EPWServiceException : Exception
  {
    public EPWServiceException()
      : base() { }

    public EPWServiceException(string message)
      : base(message) { }

    /// <summary>
    /// Keeps the parsed problem details so callers can see why the server rejected a request.
    /// </summary>
    public EPWServiceException(string message, ProblemDetails problemDetails)
      : base(message) => this.ProblemDetails = problemDetails;

    public EPWServiceException(string message, Exception innerException)
      : base(message, innerException) { }

    public EPWServiceException(string message, ProblemDetails problemDetails, Exception innerException)
      : base(message, innerException) => this.ProblemDetails = problemDetails;

    #region Properties

    /// <summary>
    /// Null when the exception was built without problem details.
    /// </summary>
    public ProblemDetails ProblemDetails { get; set; }

    #endregion
  }
}
