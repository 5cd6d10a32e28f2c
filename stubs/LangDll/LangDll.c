/* Stand-in for the InTouch language library (LangDll.DLL) that the alarm grid (021) asks for the
 * translations of alarm and tag comments. The translations come from a dictionary file,
 * AlarmComments.txt, in the InTouch application folder: one translation a line,
 * "<language id><TAB><key><TAB><text>", UTF-8. The key of a tag comment is the tag name; the key of
 * an alarm comment is "<provider>!<group>!<tag>". The tag-comment call finds the folder from the
 * InTouch.ini path it is given, the alarm-comment call from INTOUCH_APP_PATH. Strings cross as
 * UTF-16; the answer buffer holds 1024 characters. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define ANSWER_CHARS 1024

static size_t to_utf8(const uint16_t *s, char *out, size_t size)
{
    size_t n = 0;
    for (; s && *s && n + 4 < size; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00);
            s++;
        }
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = 0xC0 | (c >> 6); out[n++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[n++] = 0xE0 | (c >> 12); out[n++] = 0x80 | ((c >> 6) & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
        else { out[n++] = 0xF0 | (c >> 18); out[n++] = 0x80 | ((c >> 12) & 0x3F); out[n++] = 0x80 | ((c >> 6) & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
    }
    out[n] = 0;
    return n;
}

static void to_utf16(const char *s, uint16_t *out, size_t chars)
{
    const unsigned char *p = (const unsigned char *)s;
    size_t n = 0;
    while (*p && n + 2 < chars) {
        uint32_t c;
        if (*p < 0x80) c = *p++;
        else if ((*p & 0xE0) == 0xC0 && p[1]) { c = ((p[0] & 0x1F) << 6) | (p[1] & 0x3F); p += 2; }
        else if ((*p & 0xF0) == 0xE0 && p[1] && p[2]) { c = ((p[0] & 0x0F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F); p += 3; }
        else if (p[1] && p[2] && p[3]) { c = ((p[0] & 0x07) << 18) | ((p[1] & 0x3F) << 12) | ((p[2] & 0x3F) << 6) | (p[3] & 0x3F); p += 4; }
        else break;
        if (c >= 0x10000) { c -= 0x10000; out[n++] = 0xD800 + (c >> 10); out[n++] = 0xDC00 + (c & 0x3FF); }
        else out[n++] = (uint16_t)c;
    }
    out[n] = 0;
}

/* Looks the key up for the language in <folder>/AlarmComments.txt; 1 with the text in answer. */
static int lookup(const char *folder, int language, const char *key, uint16_t *answer)
{
    char path[4096], line[4096];
    FILE *f;
    if (!folder || !*folder || !answer) return 0;
    snprintf(path, sizeof path, "%s/AlarmComments.txt", folder);
    f = fopen(path, "r");
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        /* A byte-order mark before the first line is skipped. */
        int bom = (unsigned char)line[0] == 0xEF && (unsigned char)line[1] == 0xBB && (unsigned char)line[2] == 0xBF ? 3 : 0;
        char *tab1 = strchr(line, '\t'), *tab2, *end;
        if (!tab1) continue;
        *tab1 = 0;
        tab2 = strchr(tab1 + 1, '\t');
        if (!tab2) continue;
        *tab2 = 0;
        end = tab2 + 1 + strcspn(tab2 + 1, "\r\n");
        *end = 0;
        if (atoi(line + bom) == language && strcmp(tab1 + 1, key) == 0) {
            fclose(f);
            to_utf16(tab2 + 1, answer, ANSWER_CHARS);
            return 1;
        }
    }
    fclose(f);
    return 0;
}

int GetAlmCommentTranslation(const uint16_t *uniqueId, int localeId, const uint16_t *iniFile, uint16_t *val)
{
    char key[2048], folder[4096], *slash;
    to_utf8(uniqueId, key, sizeof key);
    to_utf8(iniFile, folder, sizeof folder);
    slash = strrchr(folder, '/');
    if (!slash) return 0;
    *slash = 0;
    return lookup(folder, localeId, key, val);
}

int GetGalaxyAlmCommentTranslation(const uint16_t *uniqueId, int localeId, const uint16_t *provider, const uint16_t *group, uint16_t *val)
{
    char tag[1024], prov[512], grp[512], key[2100];
    to_utf8(uniqueId, tag, sizeof tag);
    to_utf8(provider, prov, sizeof prov);
    to_utf8(group, grp, sizeof grp);
    snprintf(key, sizeof key, "%s!%s!%s", prov, grp, tag);
    return lookup(getenv("INTOUCH_APP_PATH"), localeId, key, val);
}
