/*
 * Stand-in for rgv32.dll, the driver of the ET199 USB licence key (imported by
 * prinolio.en_try.et199). It never finds a key: ETEnum reports no device and every
 * other call fails, so g.CHECK grants no permission (g.General/Gpc/Dad stay false).
 * Built as librgv32.so, which Mono loads for [DllImport("rgv32.dll")].
 */
#include <stdio.h>

typedef unsigned int uint;
typedef unsigned char byte;

#define E_NO_LIST         0xF0000005u /* no device list */
#define E_INVALID_CONTEXT 0xF0000019u /* no opened device */

uint ETEnum(byte *ctx, uint *count) { if (count) *count = 0; return E_NO_LIST; }
uint ETOpen(byte *ctx) { return E_NO_LIST; }
uint ETClose(byte *ctx) { return E_INVALID_CONTEXT; }
uint ETChangeDir(byte *ctx, const char *path) { return E_INVALID_CONTEXT; }
uint ETEraseDir(byte *ctx, const char *dir) { return E_INVALID_CONTEXT; }
uint ETCreateDir(byte *ctx, const char *dir, uint size, uint flags) { return E_INVALID_CONTEXT; }
uint ETChangePin(byte *ctx, byte *oldPin, uint oldLen, byte *newPin, uint newLen, uint type, byte tries) { return E_INVALID_CONTEXT; }
uint ETVerifyPin(byte *ctx, byte *pin, uint len, uint type) { return E_INVALID_CONTEXT; }
uint ETCreateFile(byte *ctx, const char *file, uint size, byte type) { return E_INVALID_CONTEXT; }
uint ETWriteFile(byte *ctx, const char *file, uint offset, byte *buf, int len) { return E_INVALID_CONTEXT; }
uint ETExecute(byte *ctx, const char *file, byte *in, int inLen, byte *out, int outLen, uint *returned)
{ if (returned) *returned = 0; return E_INVALID_CONTEXT; }
uint ETControl(byte *ctx, uint code, byte *in, uint inLen, byte *out, uint outLen, uint *returned)
{ if (returned) *returned = 0; return E_INVALID_CONTEXT; }

uint ETFormatErrorMessage(uint ret, char *msg, uint len)
{
    if (msg && len) snprintf(msg, len, "%s (0x%08X)", ret == E_NO_LIST ? "No key found" : "No key opened", ret);
    return 0;
}
