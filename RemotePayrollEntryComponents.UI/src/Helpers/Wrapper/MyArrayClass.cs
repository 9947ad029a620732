/*
 * Holds one string in MyNome. AutoDual exposes it through a dual class interface, so COM clients
 * can read and set it early- or late-bound.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.Guid("58c51f90-939e-472b-a93f-55b74297edda")]
    public class MyArrayClass
    {
        public String MyNome { get; set; }
        public MyArrayClass(string item)
        {
            MyNome = item;
        }

    }
}
