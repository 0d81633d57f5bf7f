/*
 * Stand-in for the native OCR engine opencv_lite340.dll, which can't be had here. It exports the
 * two functions that OcrInterop.OcrNative declares and hands the recognition on to Tesseract
 * (English) through its C API. Built by opencv_lite340.targets beside this file.
 */
#include <ctype.h>
#include <stdlib.h>
#include <string.h>
#include <tesseract/capi.h>

static TessBaseAPI *api;

/* Ends Tesseract at exit, before Tesseract's own caches are torn down. */
static void ocrShutdown(void)
{
    TessBaseAPIDelete(api);
}

/* Starts Tesseract once; the two arguments are byte arrays with no terminator and are not read. */
int ocrInit(const unsigned char *p0, const unsigned char *p1)
{
    (void)p0;
    (void)p1;
    if (api == NULL)
    {
        TessBaseAPI *created = TessBaseAPICreate();
        if (TessBaseAPIInit3(created, NULL, "eng") != 0)
        {
            TessBaseAPIDelete(created);
            return 0;
        }
        api = created;
        atexit(ocrShutdown);
    }
    return 1;
}

/* Reads the next decimal number of a PGM header, skipping white space and # comments; -1 if none. */
static long headerNumber(const unsigned char **at)
{
    const unsigned char *p = *at;
    long value = -1;
    while (isspace(*p) || *p == '#')
    {
        if (*p == '#')
            while (*p != '\n' && *p != '\r')
                p++;
        else
            p++;
    }
    while (isdigit(*p) && value < 65536)
        value = (value < 0 ? 0 : value * 10) + (*p++ - '0');
    *at = p;
    return value;
}

/* Recognizes a binary 8-bit PGM (P5) of the given width and writes its text, NUL-terminated, to output. */
int ocrPredict(const unsigned char *input, int width, unsigned char *output, int mode)
{
    const unsigned char *p = input + 2;
    long headerWidth, height, maxValue;
    char *text;
    size_t length;
    (void)mode;
    if (api == NULL || input[0] != 'P' || input[1] != '5')
        return -1;
    headerWidth = headerNumber(&p);
    height = headerNumber(&p);
    maxValue = headerNumber(&p);
    if (headerWidth != width || width <= 0 || height <= 0 || maxValue <= 0 || maxValue > 255 || !isspace(*p))
        return -1;
    TessBaseAPISetImage(api, p + 1, width, (int)height, 1, width);
    text = TessBaseAPIGetUTF8Text(api);
    if (text == NULL)
        return -1;
    length = strlen(text);
    while (length > 0 && isspace((unsigned char)text[length - 1]))
        length--;
    memcpy(output, text, length);
    output[length] = '\0';
    TessDeleteText(text);
    return (int)length;
}
