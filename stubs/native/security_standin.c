/*
 * Stand-in for the device-like native security libraries that 003's Internal.cs loads:
 * HchSafe.dll (GetSessionId) and WinSecuritySDK.dll (init / get_pati). Those libraries can't be
 * had here; this one answers with an identifier of this machine, read from its machine id
 * (/etc/machine-id, else /var/lib/dbus/machine-id, else the host name). Mono maps the names the
 * code uses onto this library through ZENRIREN.Utility.dll.config. Built by build.sh.
 */
#include <stdio.h>
#include <string.h>
#include <unistd.h>

static char machine_id[256];
static char pati[256];

/* Reads the machine identifier into machine_id; returns its length, 0 when none was found. */
static size_t read_machine_id(void)
{
    static const char *files[] = { "/etc/machine-id", "/var/lib/dbus/machine-id" };
    size_t i, n;
    if (machine_id[0] != '\0')
        return strlen(machine_id);
    for (i = 0; i < sizeof(files) / sizeof(files[0]); i++) {
        FILE *f = fopen(files[i], "r");
        if (f == NULL)
            continue;
        if (fgets(machine_id, sizeof(machine_id), f) == NULL)
            machine_id[0] = '\0';
        fclose(f);
        machine_id[strcspn(machine_id, "\r\n \t")] = '\0';
        if (machine_id[0] != '\0')
            return strlen(machine_id);
    }
    if (gethostname(machine_id, sizeof(machine_id) - 1) != 0)
        machine_id[0] = '\0';
    n = strlen(machine_id);
    return n;
}

/*
 * HchSafe: writes the session identifier (ASCII, NUL-padded) into buffer, whose size is *length
 * on input; *length becomes the number of characters written. Returns 0 on success, 1 when no
 * identifier could be read, 2 when the buffer is too small.
 */
int GetSessionId(unsigned char *buffer, int *length)
{
    size_t n = read_machine_id();
    if (buffer == NULL || length == NULL || n == 0)
        return 1;
    if ((size_t)*length <= n)
        return 2;
    memset(buffer, 0, (size_t)*length);
    memcpy(buffer, machine_id, n);
    *length = (int)n;
    return 0;
}

/* WinSecuritySDK: prepares the identifier that get_pati returns. */
void init(const char *app_name)
{
    (void)app_name;
    if (read_machine_id() > 0)
        snprintf(pati, sizeof(pati), "%s", machine_id);
}

/* WinSecuritySDK: the identifier prepared by init, empty before init. */
const char *get_pati(void)
{
    return pati;
}
