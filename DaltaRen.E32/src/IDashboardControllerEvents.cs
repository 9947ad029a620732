/*
 * Declares the COM dispatch interface through which DashboardController raises its three events;
 * each DispId fixes the method's dispatch number.
 */
using System;
using System.Runtime.InteropServices;

namespace DaltaRen.E32
{
    [Guid("C788A139-B915-44F1-BC3E-A3C4E88E6245"),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch),
    ComVisible(true)]
    public interface IDashboardControllerEvents
    {
        [DispId(1)]
        void DashboardClosing(int companyNo);
        [DispId(2)]
        void DashboardLogout();
        [DispId(3)]
        void DashboardExiting();
    }
}
