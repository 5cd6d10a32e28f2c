/* Stand-in for the platform's native ScriptRuntime.dll (built as libScriptRuntime.so, which Mono finds for
   DllImport("ScriptRuntime.dll")): the script runtime (038) reports the value that fired a DataChange
   trigger and its warnings here; the host registers functions that receive them. */
#include <stdint.h>
#include <stddef.h>

typedef uint16_t wchar;
typedef void (*UpdateHandler)(const wchar *value, int quality);
typedef void (*WarningHandler)(const wchar *message);

static UpdateHandler updateHandler;
static WarningHandler warningHandler;

void RegisterScriptRuntimeHost(UpdateHandler update, WarningHandler warning)
{
    updateHandler = update;
    warningHandler = warning;
}

void UpdateLastExpression(const wchar *value, int quality)
{
    if (updateHandler) updateHandler(value, quality);
}

void LogScriptWarning(const wchar *message)
{
    if (warningHandler) warningHandler(message);
}
