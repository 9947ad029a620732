/*
 * Deserialises an OAuth token response and decodes the access token as a JWT as soon as it is
 * assigned, so expiry comes from the token itself. ExpiresDate and IsValid are based on that
 * decoded token and not on expires_in.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using Newtonsoft.Json;

  using System;
  using System.IdentityModel.Tokens.Jwt;
  using System.Net.Http;

  public class AuthenticationToken
  {
    private string accessToken;

    private JwtSecurityToken securityToken;

    [JsonProperty("access_token")]
    public string AccessToken
    {
      get => accessToken;
      // Each assignment decodes the value again, so any unreadable token, including null, throws
      // here, whether it is set directly or during deserialisation.
      set
      {
        accessToken = value;
        securityToken = GetSecurityToken(accessToken);
      }
    }

    [JsonProperty("refresh_token")]
    public string RefreshToken { get; set; }

    [JsonProperty("expires_in")]
    public long ExpiresIn { get; set; }

    [JsonProperty("csrftoken")]
    public string CsrfToken { get; set; }

    [JsonProperty("expires_date")]
    public DateTime ExpiresDate => securityToken?.ValidTo.AddSeconds(-10) ?? DateTime.MinValue; // Attempt to trim few seconds for seperation of requests if we rely on token to be valid

    /// <summary>
    /// Uses UtcNow because JwtSecurityToken.ValidTo is expressed in UTC.
    /// </summary>
    internal bool IsValid() => DateTime.UtcNow < ExpiresDate;

    private JwtSecurityToken GetSecurityToken(string accessToken)
    {
      JwtSecurityTokenHandler token = new JwtSecurityTokenHandler();
      // HttpRequestException is used so that a malformed token fails the same way as a failed
      // token request.
      if (!token.CanReadToken(accessToken)) throw new HttpRequestException("Token invalid");
      return token.ReadJwtToken(accessToken) as JwtSecurityToken;
    }
  }
}
