/*
 * A COM-visible analysis group with a Type and a Name, submitted as one item of an AnalysisGroups
 * batch. It adds its own AnalysisID and reports "Department" as the alternative type name shared
 * with the base item.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces;
  using Brarozo.Payroll.Components.PublisherCore;

  using Newtonsoft.Json;

  using System.Runtime.InteropServices;

  [ComVisible(true)]
  [Guid("A8EE92BD-248A-4071-93E2-FDA354C6FD87")]
  [ClassInterface(ClassInterfaceType.None)]
  public class AnalysisGroup : MEPWSubmissionItem, IMEPWChange, ISubmissionItem, IAnalysisGroup
  {
    #region Properties

    /// <summary>
    /// Type and Name start as empty strings rather than null.
    /// </summary>
    public string Type { get; set; } = string.Empty;

    public string Name { get; set; } = string.Empty;

    #endregion

    #region Constructors

    public AnalysisGroup() { }

    #endregion

    /// <summary>
    /// AnalysisID is the group's own identifier, separate from any identifier inherited from the
    /// base item.
    /// </summary>
    public int AnalysisID { get; set; }

    /// <summary>
    /// IAnalysisGroup doesn't realise base.HasError, mucking about with the name will confuse others
    /// </summary>
    bool IAnalysisGroup.HasError => HasError;

    /// <summary>
    /// Reported under the alternative type name "Department".
    /// </summary>
    public override string TypeAKA => "Department";
  }
}
