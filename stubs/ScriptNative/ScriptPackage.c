/* Stand-in for the platform's native ScriptPackage.dll (built as libScriptPackage.so, which Mono finds for
   DllImport("ScriptPackage.dll")): MX value buffers the script package compiler (037) reads its inputs from
   and writes its outputs to through raw pointers. A value holds an integer, a UTF-16 string, a blob and a
   1-based array of elements (integer or string). The Create/Free/Get* functions are the host's side. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar;

typedef struct Element { int isString; int integer; wchar *string; } Element;

typedef struct MxValue {
    int integer;
    wchar *string;
    unsigned char *blob;
    int blobSize;
    int count;
    Element *elements;
} MxValue;

static size_t wlen(const wchar *s) { size_t n = 0; if (s) while (s[n]) n++; return n; }

static wchar *wdup(const wchar *s)
{
    size_t n = wlen(s);
    wchar *copy = malloc((n + 1) * sizeof(wchar));
    if (s) memcpy(copy, s, n * sizeof(wchar));
    copy[n] = 0;
    return copy;
}

/* A BSTR the runtime frees: 4-byte byte-length prefix, then the characters. */
static wchar *bstr(const wchar *s)
{
    size_t n = wlen(s);
    char *block = malloc(4 + (n + 1) * sizeof(wchar));
    *(uint32_t *)block = (uint32_t)(n * sizeof(wchar));
    memcpy(block + 4, s ? s : (const wchar *)"\0\0", n * sizeof(wchar));
    ((wchar *)(block + 4))[n] = 0;
    return (wchar *)(block + 4);
}

/* Element of a 1-based index, growing the array as needed. */
static Element *element(MxValue *value, int index)
{
    if (index < 1) return NULL;
    if (index > value->count) {
        value->elements = realloc(value->elements, index * sizeof(Element));
        memset(value->elements + value->count, 0, (index - value->count) * sizeof(Element));
        value->count = index;
    }
    return &value->elements[index - 1];
}

MxValue *MxValueCreate(void) { return calloc(1, sizeof(MxValue)); }

void MxValueFree(MxValue *value)
{
    int i;
    if (!value) return;
    for (i = 0; i < value->count; i++) free(value->elements[i].string);
    free(value->elements);
    free(value->string);
    free(value->blob);
    free(value);
}

wchar *GetMxValueString(MxValue *value) { return bstr(value->string); }

void PutMxValueString(MxValue *value, const wchar *text) { free(value->string); value->string = wdup(text); }

int GetMxValueInteger(MxValue *value) { return value->integer; }

void PutMxValueInteger(MxValue *value, int integer) { value->integer = integer; }

void PutMxValueBlob(MxValue *value, const unsigned char *bytes, int size)
{
    free(value->blob);
    value->blob = malloc(size > 0 ? size : 1);
    if (size > 0) memcpy(value->blob, bytes, size);
    value->blobSize = size;
}

int GetMxValueBlobSize(MxValue *value) { return value->blobSize; }

void GetMxValueBlob(MxValue *value, unsigned char *bytes, int size)
{
    memcpy(bytes, value->blob, size < value->blobSize ? size : value->blobSize);
}

int GetMxValueElementCount(MxValue *value) { return value->count; }

wchar *GetMxValueElementString(MxValue *value, int index)
{
    return bstr(index >= 1 && index <= value->count ? value->elements[index - 1].string : NULL);
}

void PutMxValueElementString(MxValue *value, int index, const wchar *text)
{
    Element *e = element(value, index);
    if (!e) return;
    free(e->string);
    e->string = wdup(text);
    e->isString = 1;
}

int GetMxValueElementInteger(MxValue *value, int index)
{
    return index >= 1 && index <= value->count ? value->elements[index - 1].integer : 0;
}

void PutMxValueElementInteger(MxValue *value, int index, int integer)
{
    Element *e = element(value, index);
    if (e) e->integer = integer;
}
