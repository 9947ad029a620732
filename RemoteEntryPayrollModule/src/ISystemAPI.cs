/*
 * Exposes one COM-visible call that returns a named schema's Version as a Task, with no void or
 * Result counterpart.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule
{
    [ComVisible(true)]
    [Guid("746346FE-2680-4EFA-86BC-013A4C632F95")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISystemAPI
    {
        Task<Version> GetSchemaVersionAsync(string schemaName);
    }
}
