/*
 * OAuth 2.0 grant type names, Basic and Bearer header schemes, and a contract that creates an
 * HttpClient per scheme and adds headers to a request passed by ref.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.PublisherCore
{
	public enum GrantType { password, client_credentials, refresh_token, sso_token }

    public enum Scheme { Basic, Bearer }

	public interface IHTTPClient
	{
        System.Net.Http.HttpClient Create(Scheme scheme);

        void ConstructHeaders(ref HttpRequestMessage request);
	}
}
