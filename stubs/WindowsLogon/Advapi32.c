/* Stand-in for ADVAPI32.dll's Windows logon: Windows accounts don't exist here, so every logon is
   refused (FALSE, no token, ERROR_LOGON_FAILURE), as Windows does for an unknown user, and there is
   never a token to duplicate. */
#include <errno.h>
#include <stdint.h>

#define ERROR_LOGON_FAILURE 1326
#define ERROR_INVALID_HANDLE 6

/* The token is an int in 039 and a handle in 002 and 040; the handle starts out 0, so writing the
   int clears either. */
int LogonUser(const char *user, const char *domain, const char *password, int logonType, int logonProvider, int32_t *token)
{
    (void)user; (void)domain; (void)password; (void)logonType; (void)logonProvider;
    if (token)
        *token = 0;
    errno = ERROR_LOGON_FAILURE;
    return 0;
}

int DuplicateToken(intptr_t existing, int impersonationLevel, intptr_t *duplicate)
{
    (void)existing; (void)impersonationLevel;
    if (duplicate)
        *duplicate = 0;
    errno = ERROR_INVALID_HANDLE;
    return 0;
}
