/* Stand-in for Windows' wininet.dll: only InternetGetConnectedState, which
 * Interop.HasInternetConnection calls. Connected (LAN) when a non-loopback
 * network interface is up and running. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

#define INTERNET_CONNECTION_LAN 0x02
#define INTERNET_CONNECTION_OFFLINE 0x20

int InternetGetConnectedState(unsigned int *flags, unsigned int reserved)
{
    struct ifaddrs *list, *it;
    int connected = 0;
    (void)reserved;
    if (getifaddrs(&list) == 0) {
        for (it = list; it != NULL; it = it->ifa_next) {
            unsigned int f = it->ifa_flags;
            if ((f & IFF_UP) && (f & IFF_RUNNING) && !(f & IFF_LOOPBACK))
                connected = 1;
        }
        freeifaddrs(list);
    }
    *flags = connected ? INTERNET_CONNECTION_LAN : INTERNET_CONNECTION_OFFLINE;
    return connected;
}
