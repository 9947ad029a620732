/* Stand-in for wininet.dll on Linux (absent there). Only InternetGetConnectedState, which the
   remote entry module calls before each web request and MELRIRIA's Controller.Connected(): it reports
   a connection when a non-loopback network interface is up and running. Built by
   RemoteEntryPayrollModule.csproj. */
#include <ifaddrs.h>
#include <net/if.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *description, int reserved)
{
    struct ifaddrs *all, *i;
    int connected = 0;
    if (getifaddrs(&all) != 0)
        return 0;
    for (i = all; i != 0; i = i->ifa_next)
        if (i->ifa_addr && (i->ifa_flags & IFF_UP) && (i->ifa_flags & IFF_RUNNING) && !(i->ifa_flags & IFF_LOOPBACK))
            connected = 1;
    freeifaddrs(all);
    if (description)
        *description = connected ? INTERNET_CONNECTION_LAN : 0;
    return connected;
}
