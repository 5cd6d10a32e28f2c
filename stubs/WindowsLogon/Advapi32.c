/* Stand-in for ADVAPI32.dll's LogonUser: Windows accounts don't exist here, so every logon is
   refused (FALSE, no token, ERROR_LOGON_FAILURE), as Windows does for an unknown user. */
#include <errno.h>

#define ERROR_LOGON_FAILURE 1326

int LogonUser(const char *user, const char *domain, const char *password, int logonType, int logonProvider, int *token)
{
    (void)user; (void)domain; (void)password; (void)logonType; (void)logonProvider;
    if (token)
        *token = 0;
    errno = ERROR_LOGON_FAILURE;
    return 0;
}
