/*
 * Holds a postal address that can be exposed to COM and formats it as a single string. Fill trims
 * each part and stores blank parts as null, and it upper-cases the country. The ToString overloads
 * collect the parts in a fixed order and skip the missing ones. Only the parts that remain are
 * joined, with a separator between them.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces;
  using Brarozo.Payroll.Components.PublisherCore;

  using JetBrains.Annotations;

  using Newtonsoft.Json;

  using System;
  using System.Linq;
  using System.Runtime.InteropServices;
  using System.Text;

  /// <summary>
  /// Exposed to COM only through IAddress, because ClassInterfaceType.None means no class interface
  /// is generated.
  /// </summary>
  [ComVisible(true)]
  [Guid("7C7CE51C-F38B-49D3-B50B-D908078AEC77")]
  [ClassInterface(ClassInterfaceType.None)]
  public class Address : IAddress
  {
    #region Properties

    public string AddressLine1 { get; set; }

    public string AddressLine2 { get; set; }

    public string AddressLine3 { get; set; }

    public string County { get; set; }

    public string City { get; set; }

    public string Country { get; set; }

    public string PostCode { get; set; }

    /// <summary>
    /// LocX and LocY are hidden from COM callers but remain ordinary .NET properties.
    /// </summary>
    [ComVisible(false)]
    public double? LocX { get; set; }

    [ComVisible(false)]
    public double? LocY { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Overwrites every part, so an omitted argument clears that part to null and does not keep the
    /// old value. Null arguments also become null, despite the annotations. Returns this so calls
    /// can be chained.
    /// </summary>
    public Address Fill([NotNull] string line1 = "", [NotNull] string line2 = "", [NotNull] string line3 = "",
                        [NotNull] string townCity = "", [NotNull] string county = "", [NotNull] string postCode = "", [NotNull] string country = "")
    {
      this.AddressLine1 = FillLine(line1);
      this.AddressLine2 = FillLine(line2);
      this.AddressLine3 = FillLine(line3);
      this.City = FillLine(townCity);
      this.County = FillLine(county);
      this.PostCode = FillLine(postCode);
      this.Country = FillLine(country?.ToUpper()); // useful to always verify uppercase for Country code, else complicated rules around matching and case sensitivity

      return this;
    }

    /// <summary>
    /// A null separator here makes AddLine fall back to ", ".
    /// </summary>
    public string ToString(bool includeCountry = true, bool includeBlank = false) => ToString(null, includeCountry, includeBlank);

    /// <summary>
    /// Parts are joined in this order: three lines, County, City, optional Country, then PostCode.
    /// </summary>
    public string ToString(string seperator, bool includeCountry = true, bool includeBlank = false) =>
      ToString(new[] { this.AddressLine1, this.AddressLine2, this.AddressLine3,
                       this.County, this.City,
                       includeCountry ? this.Country : null,
                       this.PostCode },
                        seperator,
                        includeBlank);

    #endregion

    /// <summary>
    /// Builds the string from any array of lines, not only this address's own parts.
    /// </summary>
    public string ToString([NotNull] string[] lines, string seperator = null, bool includeBlank = false)
    {
      StringBuilder address = new StringBuilder();
      // Null lines are always dropped because a null length never compares greater. Empty strings
      // are kept only when includeBlank is true, since 0 > -1. For example, {"1 High St", "",
      // "Leeds"} gives "1 High St, Leeds", or "1 High St, , Leeds" with includeBlank.
      lines
        .Where(l => l?.Length > (includeBlank ? -1 : 0))
        .ToList()
        .ForEach(l => AddLine(address, l, seperator));
      return address.ToString();
    }

    private static void AddLine(StringBuilder address, string line, string seperator = null)
    {
      // No separator goes before the first appended line, so the result never starts with one.
      if (address.Length > 0) { address.Append(seperator ?? ", "); }
      address.Append(line);
    }

    /// <summary>
    /// Trims the text and turns null, empty or whitespace-only input into null. For example, "  "
    /// becomes null and " LS1 " becomes "LS1".
    /// </summary>
    private string FillLine(string line)
    {
      line = line?.Trim();
      return line?.Length > 0 ? line : null;
    }
  }
}
