/*
 * Constructing this type always throws a plain HttpRequestException, with a credentials message
 * for 403 and "status: reason" otherwise.
 */
using System.Net.Http;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class ModulrHttpRequestException : HttpRequestException
    {
        public ModulrHttpRequestException(System.Net.HttpStatusCode httpStatusCode, string reasonPhrase)
        {
            if (httpStatusCode == System.Net.HttpStatusCode.Forbidden)
            {
                throw new HttpRequestException("Access forbidden, please check credentials.");
            }
            else
            {
                throw new HttpRequestException($"{httpStatusCode}: {reasonPhrase}");
            }
        }
    }
}
