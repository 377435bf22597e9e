/*
 * Stand-in for the DASH management runtime and its network controller, a device that is not
 * rebuilt here. It serves the entry points that RtDashWCFCtrlService imports: this machine's
 * network interfaces are the adapters, the first one that is not "lo" is the DASH controller,
 * and its firmware version and PIN code come from RTDASH_FW_VERSION and RTDASH_PIN_CODE.
 */
#include <net/if.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define RTDASH_DONE 0
#define RTDASH_NOT_STARTED 1
#define RTDASH_BAD_ARGUMENT 2

static int started;
static int rebootRequested;

unsigned int InitRuntime(void)
{
    started = 1;
    return RTDASH_DONE;
}

unsigned int UninRuntimeEnvironment(void)
{
    started = 0;
    return RTDASH_DONE;
}

/* Copies the name of adapter n, or with dash set, of the first one that is not "lo", else of number 0. */
static unsigned int CopyAdapterName(int n, int dash, char *name)
{
    struct if_nameindex *adapters, *adapter, *found = NULL;
    int count = 0;

    if (!started)
        return RTDASH_NOT_STARTED;
    if (name == NULL || n < 0)
        return RTDASH_BAD_ARGUMENT;
    adapters = if_nameindex();
    if (adapters == NULL)
        return RTDASH_BAD_ARGUMENT;
    for (adapter = adapters; adapter->if_index != 0 && found == NULL; adapter++, count++)
    {
        if (dash ? strcmp(adapter->if_name, "lo") != 0 : count == n)
            found = adapter;
    }
    if (found == NULL && dash && count > 0)
        found = adapters;
    if (found != NULL)
        strcpy(name, found->if_name);
    if_freenameindex(adapters);
    return found != NULL ? RTDASH_DONE : RTDASH_BAD_ARGUMENT;
}

unsigned int GetAdapterConnectionName(int nAdapter, char *connectionName)
{
    return CopyAdapterName(nAdapter, 0, connectionName);
}

unsigned int GetDashAdapterConnectionName(char *connectionName)
{
    return CopyAdapterName(0, 1, connectionName);
}

unsigned int GetNetAdapterCount(unsigned char *count)
{
    struct if_nameindex *adapters, *adapter;

    if (!started)
        return RTDASH_NOT_STARTED;
    if (count == NULL)
        return RTDASH_BAD_ARGUMENT;
    adapters = if_nameindex();
    if (adapters == NULL)
        return RTDASH_BAD_ARGUMENT;
    for (adapter = adapters, *count = 0; adapter->if_index != 0; adapter++)
        (*count)++;
    if_freenameindex(adapters);
    return RTDASH_DONE;
}

unsigned int GetDashFWVersion(char *version, int length)
{
    const char *fw = getenv("RTDASH_FW_VERSION");

    if (!started)
        return RTDASH_NOT_STARTED;
    if (version == NULL || length < 1)
        return RTDASH_BAD_ARGUMENT;
    if (fw == NULL)
        fw = "1.0";
    strncpy(version, fw, length - 1);
    version[length - 1] = '\0';
    return RTDASH_DONE;
}

unsigned int GetDashStatus(unsigned char *status)
{
    if (!started)
        return RTDASH_NOT_STARTED;
    if (status == NULL)
        return RTDASH_BAD_ARGUMENT;
    *status = rebootRequested ? 2 : 1;
    return RTDASH_DONE;
}

unsigned int IsDashWorked(void)
{
    return started ? RTDASH_DONE : RTDASH_NOT_STARTED;
}

unsigned int SetReboot2GetBIOSCertification(void)
{
    if (!started)
        return RTDASH_NOT_STARTED;
    rebootRequested = 1;
    return RTDASH_DONE;
}

unsigned int GetDashPinCode(unsigned int *pinCode)
{
    const char *pin = getenv("RTDASH_PIN_CODE");

    if (!started)
        return RTDASH_NOT_STARTED;
    if (pinCode == NULL)
        return RTDASH_BAD_ARGUMENT;
    *pinCode = pin == NULL ? 0 : (unsigned int)strtoul(pin, NULL, 10);
    return RTDASH_DONE;
}

static unsigned int WriteDebugLine(const char *name)
{
    if (!started)
        return RTDASH_NOT_STARTED;
    fprintf(stderr, "%s\n", name);
    return RTDASH_DONE;
}

unsigned int Debug(void)
{
    return WriteDebugLine("Debug");
}

unsigned int Debug2(void)
{
    return WriteDebugLine("Debug2");
}

unsigned int Debug3(void)
{
    return WriteDebugLine("Debug3");
}
