/*
 * Shapes for deserializing Modulr error details, each naming a field, a code and a message.
 */
using System.Collections.Generic;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    /// <summary>
    /// ValidationErrors expects Field to be set: record fields carry an index in brackets.
    /// </summary>
    public class ModulrProblemDetail
    {
        public string Field { get; set; }

        public string Code { get; set; }

        public string Message { get; set; }
    }

    public class ModulrProblemDetails
    {
        public List<ModulrProblemDetail> Errors { get; set; }
    }
}
