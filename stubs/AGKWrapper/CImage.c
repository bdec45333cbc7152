/* Stand-in for the native engine library AGKWrapper.dll, not the engine: its CImage calls.
   An image is its RGBA pixels in memory; files load and save through stb_image, QR codes are
   drawn with libqrencode and read with zbar. There is no GPU: binding, mipmaps, printing and
   reloading do nothing, the texture ID is the image's own ID until overridden, and the device
   limit is a fixed MAX_TEXTURE_SIZE. There is no screen, camera or file dialog. */
#include <stdio.h>
#include <stb/stb_image.h>
#include <stb/stb_image_write.h>
#include <stb/stb_image_resize.h>
#include <qrencode.h>
#include "AGKWrapper.h"

#define MAX_TEXTURE_SIZE 4096
#define QR_MODULE_PIXELS 4
#define QR_QUIET_MODULES 4

typedef struct zbar_image_scanner_s zbar_image_scanner_t;
typedef struct zbar_image_s zbar_image_t;
typedef struct zbar_symbol_s zbar_symbol_t;
zbar_image_scanner_t *zbar_image_scanner_create(void);
int zbar_image_scanner_set_config(zbar_image_scanner_t *scanner, int symbology, int config, int value);
void zbar_image_scanner_destroy(zbar_image_scanner_t *scanner);
zbar_image_t *zbar_image_create(void);
void zbar_image_set_format(zbar_image_t *image, unsigned long fourcc);
void zbar_image_set_size(zbar_image_t *image, unsigned width, unsigned height);
void zbar_image_set_data(zbar_image_t *image, const void *data, unsigned long len, void (*cleanup)(zbar_image_t *));
int zbar_scan_image(zbar_image_scanner_t *scanner, zbar_image_t *image);
const zbar_symbol_t *zbar_image_first_symbol(const zbar_image_t *image);
const char *zbar_symbol_get_data(const zbar_symbol_t *symbol);
void zbar_image_destroy(zbar_image_t *image);

static PtrList images; /* every image made, at index ID - 1 */

static CImage *image_new(void)
{
    CImage *img = calloc(1, sizeof(CImage));
    list_add(&images, img);
    img->id = images.count;
    img->texture = img->id;
    img->u2 = img->v2 = 1;
    img->scaled = 1;
    img->magFilter = img->minFilter = 1;
    return img;
}

CImage *image_find(unsigned id)
{
    return id >= 1 && id <= (unsigned)images.count ? images.items[id - 1] : NULL;
}

/* Takes over px as the image's pixels. */
static void set_pixels(CImage *img, int w, int h, unsigned char *px)
{
    free(img->px);
    img->w = w;
    img->h = h;
    img->px = px;
}

static void set_blank(CImage *img, int w, int h)
{
    set_pixels(img, w, h, calloc((size_t)w * h + 1, 4));
}

/* Copies the w x h block at (x, y) of src, clipped to src. */
static unsigned char *copy_region(CImage *src, int x, int y, int w, int h)
{
    unsigned char *px = calloc((size_t)w * h + 1, 4);
    for (int j = 0; j < h; j++)
        for (int i = 0; i < w; i++)
            if (x + i >= 0 && x + i < src->w && y + j >= 0 && y + j < src->h)
                memcpy(px + (j * w + i) * 4, src->px + ((y + j) * src->w + x + i) * 4, 4);
    return px;
}

static void black_to_alpha(CImage *img)
{
    for (int i = 0; i < img->w * img->h; i++)
        if (!img->px[i * 4] && !img->px[i * 4 + 1] && !img->px[i * 4 + 2])
            img->px[i * 4 + 3] = 0;
}

static int load(CImage *img, const char *file, int blackToAlpha)
{
    int w, h, n;
    unsigned char *px = file ? stbi_load(file, &w, &h, &n, 4) : NULL;
    if (!px)
        return 0;
    set_pixels(img, w, h, px);
    free(img->path);
    img->path = strdup(file);
    if (blackToAlpha)
        black_to_alpha(img);
    return 1;
}

CImage *image_from_file(const char *file)
{
    CImage probe = {0};
    if (!load(&probe, file, 0))
        return NULL;
    CImage *img = image_new();
    set_pixels(img, probe.w, probe.h, probe.px);
    img->path = probe.path;
    return img;
}

static void resize(CImage *img, int w, int h)
{
    unsigned char *px = calloc((size_t)w * h + 1, 4);
    if (img->w && img->h && w && h)
        stbir_resize_uint8(img->px, img->w, img->h, 0, px, w, h, 0, 4);
    set_pixels(img, w, h, px);
}

static void make_sub_image(CImage *img, CImage *parent, int w, int h, float u1, float v1, float u2, float v2)
{
    if (!img || !parent)
        return;
    set_pixels(img, w, h, copy_region(parent, (int)(u1 * parent->w + 0.5f), (int)(v1 * parent->h + 0.5f), w, h));
    img->u1 = u1;
    img->v1 = v1;
    img->u2 = u2;
    img->v2 = v2;
    img->uvbounds = 1;
    img->parent = parent;
    list_add(&parent->children, img);
}

static int power_of_two(int n)
{
    int p = 1;
    while (p < n)
        p *= 2;
    return p;
}

FN(CImage, CImage *, CreateImage, (void)) { return image_new(); }
FN(CImage, CImage *, CreateImageFromFile, (const char *file)) { return image_from_file(file); }
FN(CImage, void, ReleaseImage, (CImage *img)) { if (img) img->released = 1; }
FN(CImage, int, Load, (CImage *img, const char *file, int blackToAlpha)) { return img ? load(img, file, blackToAlpha) : 0; }

FN(CImage, int, LoadResized, (CImage *img, const char *file, float scaleX, float scaleY, int cache))
{
    if (!img || !load(img, file, 0))
        return 0;
    resize(img, (int)(img->w * scaleX + 0.5f), (int)(img->h * scaleY + 0.5f));
    img->resized = 1;
    img->scaled = scaleX;
    return 1;
}

/* Loading happens at once, so there is nothing to cache and caching has always finished. */
FN(CImage, void, PreCache, (const char *file, float scaleX, float scaleY)) { }
FN(CImage, int, GetCachingFinished, (void)) { return 1; }

FN(CImage, void, CreateColorImage, (CImage *img, unsigned r, unsigned g, unsigned b, unsigned a))
{
    if (!img)
        return;
    set_blank(img, 1, 1);
    img->px[0] = r;
    img->px[1] = g;
    img->px[2] = b;
    img->px[3] = a;
}

FN(CImage, void, CreateBlankImage, (CImage *img, unsigned w, unsigned h, unsigned format, unsigned mipmap)) { if (img) set_blank(img, w, h); }
FN(CImage, void, CreateFromScreen, (CImage *img, int x, int y, int w, int h)) { if (img) set_blank(img, w, h); }

/* Each int of bits holds one pixel, its bytes in memory order R, G, B, A. */
FN(CImage, void, LoadFromData, (CImage *img, int w, int h, const unsigned char *bits, int format))
{
    if (!img)
        return;
    set_blank(img, w, h);
    memcpy(img->px, bits, (size_t)w * h * 4);
}

FN(CImage, void, LoadSubRegionFromData, (CImage *img, int x, int y, int w, int h, const unsigned char *bits, int format))
{
    if (!img)
        return;
    for (int j = 0; j < h; j++)
        for (int i = 0; i < w; i++)
            if (x + i >= 0 && x + i < img->w && y + j >= 0 && y + j < img->h)
                memcpy(img->px + ((y + j) * img->w + x + i) * 4, bits + (j * w + i) * 4, 4);
}

/* Fills the caller's buffer, which holds width x height x 4 bytes, and leaves the pointer. */
FN(CImage, int, GetRawData, (CImage *img, unsigned char **data))
{
    if (!img || !img->px)
        return 0;
    memcpy(*data, img->px, (size_t)img->w * img->h * 4);
    return img->w * img->h * 4;
}

FN(CImage, int, GetRawDataFull, (CImage *img, unsigned char **data)) { return CImage_GetRawData(img, data); }

/* The PNG's length is read from its chunks: the 8-byte signature, then length, type, data and
   CRC for each chunk up to IEND. Data that does not start with the signature is no PNG. */
FN(CImage, int, LoadPNGFromMemory, (CImage *img, const unsigned char *data, const int *subImageData, unsigned numSubImages, int blackToAlpha))
{
    if (!img || !data || memcmp(data, "\x89PNG\r\n\x1a\n", 8))
        return 0;
    size_t len = 8;
    for (;;) {
        const unsigned char *chunk = data + len;
        len += 12 + ((size_t)chunk[0] << 24 | chunk[1] << 16 | chunk[2] << 8 | chunk[3]);
        if (!memcmp(chunk + 4, "IEND", 4))
            break;
    }
    int w, h, n;
    unsigned char *px = stbi_load_from_memory(data, (int)len, &w, &h, &n, 4);
    if (!px)
        return 0;
    set_pixels(img, w, h, px);
    if (blackToAlpha)
        black_to_alpha(img);
    free(img->subImageData);
    img->subImageData = malloc(numSubImages * sizeof(int) + 1);
    memcpy(img->subImageData, subImageData, numSubImages * sizeof(int));
    img->numSubImages = numSubImages;
    return 1;
}

FN(CImage, void, Save, (CImage *img, const char *file)) { if (img && img->px) stbi_write_png(file, img->w, img->h, 4, img->px, img->w * 4); }
FN(CImage, void, Resize, (CImage *img, int w, int h)) { if (img) resize(img, w, h); }

FN(CImage, void, CopyFrom, (CImage *img, CImage *from, int x, int y, int w, int h))
{
    if (img && from)
        set_pixels(img, w, h, copy_region(from, x, y, w, h));
}

/* Channel src (1 red ... 4 alpha) of the source image goes into channel dst of this one, the
   source's corner at (x, y). */
FN(CImage, void, SetMask, (CImage *img, CImage *srcImg, int dst, int src, int x, int y))
{
    if (!img || !srcImg || dst < 1 || dst > 4 || src < 1 || src > 4)
        return;
    for (int j = 0; j < srcImg->h; j++)
        for (int i = 0; i < srcImg->w; i++)
            if (x + i >= 0 && x + i < img->w && y + j >= 0 && y + j < img->h)
                img->px[((y + j) * img->w + x + i) * 4 + dst - 1] = srcImg->px[(j * srcImg->w + i) * 4 + src - 1];
}

FN(CImage, void, SetTransparentColor, (CImage *img, int r, int g, int b))
{
    for (int i = 0; img && i < img->w * img->h; i++)
        if (img->px[i * 4] == r && img->px[i * 4 + 1] == g && img->px[i * 4 + 2] == b)
            img->px[i * 4 + 3] = 0;
}

FN(CImage, int, IsTransparent, (CImage *img))
{
    for (int i = 0; img && i < img->w * img->h; i++)
        if (img->px[i * 4 + 3] < 255)
            return 1;
    return 0;
}

GETTER(CImage, int, GetWidth, w)
GETTER(CImage, int, GetHeight, h)
GETTER(CImage, unsigned, GetID, id)
GETTER(CImage, float, GetU1, u1)
GETTER(CImage, float, GetV1, v1)
GETTER(CImage, float, GetU2, u2)
GETTER(CImage, float, GetV2, v2)
GETTER(CImage, char *, GetPath, path)
GETTER(CImage, CImage *, GetParent, parent)
GETTER(CImage, int, HasUVBounds, uvbounds)
GETTER(CImage, int, IsResized, resized)
GETTER(CImage, float, GetScaledAmount, scaled)
GETTER(CImage, int, IsDeleting, released)
GETTER(CImage, unsigned, GetTextureID, texture)
FN(CImage, unsigned, GetCreated, (CImage *img)) { return img && !img->released; }
FN(CImage, int, HasParent, (CImage *img)) { return img && img->parent; }
FN(CImage, int, IsAtlas, (CImage *img)) { return img && img->children.count > 0; }
FN(CImage, int, GetTotalWidth, (CImage *img)) { return img ? (img->parent ? img->parent->w : img->w) : 0; }
FN(CImage, int, GetTotalHeight, (CImage *img)) { return img ? (img->parent ? img->parent->h : img->h) : 0; }
FN(CImage, int, GetTotalWidth2, (CImage *img)) { return power_of_two(CImage_GetTotalWidth(img)); }
FN(CImage, int, GetTotalHeight2, (CImage *img)) { return power_of_two(CImage_GetTotalHeight(img)); }

FN(CImage, void, AddChild, (CImage *img, CImage *child)) { if (img) list_add(&img->children, child); }
FN(CImage, void, RemoveChild, (CImage *img, CImage *child)) { if (img) list_remove(&img->children, child); }
FN(CImage, void, AddSprite, (CImage *img, void *sprite)) { if (img) list_add(&img->sprites, sprite); }
FN(CImage, void, RemoveSprite, (CImage *img, void *sprite)) { if (img) list_remove(&img->sprites, sprite); }

FN(CImage, void, ManualSubImage, (CImage *img, CImage *parent, int x, int y, int w, int h))
{
    if (parent && parent->w && parent->h)
        make_sub_image(img, parent, w, h, (float)x / parent->w, (float)y / parent->h,
                       (float)(x + w) / parent->w, (float)(y + h) / parent->h);
}

FN(CImage, void, OverrideSubImage, (CImage *img, CImage *parent, int w, int h, float u1, float v1, float u2, float v2))
{
    make_sub_image(img, parent, w, h, u1, v1, u2, v2);
}

/* Reads the line "name:x:y:width:height" from the file named as the parent's path with its
   extension replaced by " subimages.txt". */
FN(CImage, int, LoadSubImage, (CImage *img, CImage *parent, const char *name, int silent))
{
    if (!img || !parent || !parent->path || !name)
        return 0;
    char file[4096], line[1024];
    snprintf(file, sizeof file - 16, "%s", parent->path);
    char *dot = strrchr(file, '.'), *slash = strrchr(file, '/');
    strcpy(dot && (!slash || dot > slash) ? dot : file + strlen(file), " subimages.txt");
    FILE *f = fopen(file, "r");
    if (!f)
        return 0;
    int x, y, w, h, found = 0;
    size_t len = strlen(name);
    while (!found && fgets(line, sizeof line, f))
        found = !strncmp(line, name, len) && sscanf(line + len, ":%d:%d:%d:%d", &x, &y, &w, &h) == 4;
    fclose(f);
    if (found)
        CImage_ManualSubImage(img, parent, x, y, w, h);
    return found;
}

FN(CImage, void, CreateAlphaPixels, (CImage *img, int size))
{
    if (!img)
        return;
    free(img->alpha);
    img->alpha = calloc(size + 1, sizeof(int));
    img->nalpha = size;
}

FN(CImage, void, SetAlphaPixel, (CImage *img, int index, int value))
{
    if (img && index >= 0 && index < img->nalpha)
        img->alpha[index] = value;
}

FN(CImage, void, CheckAndBuildAlphaPixels, (CImage *img))
{
    if (!img)
        return;
    CImage_CreateAlphaPixels(img, img->w * img->h);
    for (int i = 0; i < img->nalpha; i++)
        img->alpha[i] = img->px[i * 4 + 3] > 0;
}

FN(CImage, int, GetAlphaPixel, (CImage *img, int x, int y))
{
    if (!img || x < 0 || y < 0 || x >= img->w)
        return 0;
    int index = y * img->w + x;
    return index < img->nalpha ? img->alpha[index] : 0;
}

FN(CImage, int, GetAlphaPixelUV, (CImage *img, float u, float v))
{
    return img ? CImage_GetAlphaPixel(img, (int)(u * img->w), (int)(v * img->h)) : 0;
}

/* Draws the text's QR code, black on white with a quiet zone, at error level mode (0 to 3). */
FN(CImage, int, EncodeQR, (CImage *img, const char *text, int mode))
{
    if (!img || !text || !*text)
        return 0;
    QRcode *code = QRcode_encodeString(text, 0, (QRecLevel)(mode < 0 ? 0 : mode > 3 ? 3 : mode), QR_MODE_8, 1);
    if (!code)
        return 0;
    int size = (code->width + 2 * QR_QUIET_MODULES) * QR_MODULE_PIXELS;
    set_blank(img, size, size);
    for (int y = 0; y < size; y++)
        for (int x = 0; x < size; x++) {
            int mx = x / QR_MODULE_PIXELS - QR_QUIET_MODULES, my = y / QR_MODULE_PIXELS - QR_QUIET_MODULES;
            int black = mx >= 0 && my >= 0 && mx < code->width && my < code->width && (code->data[my * code->width + mx] & 1);
            memset(img->px + (y * size + x) * 4, black ? 0 : 255, 3);
            img->px[(y * size + x) * 4 + 3] = 255;
        }
    QRcode_free(code);
    return 1;
}

/* Sets *code to a malloc'ed string, which the caller frees: the text of the QR code found in
   the pixels, or "". */
FN(CImage, int, DecodeQR, (CImage *img, char **code))
{
    int result = 0;
    *code = NULL;
    if (img && img->w && img->h) {
        unsigned char *grey = malloc((size_t)img->w * img->h);
        for (int i = 0; i < img->w * img->h; i++)
            grey[i] = (img->px[i * 4] * 299 + img->px[i * 4 + 1] * 587 + img->px[i * 4 + 2] * 114) / 1000;
        zbar_image_scanner_t *scanner = zbar_image_scanner_create();
        zbar_image_scanner_set_config(scanner, 0, 0, 1);
        zbar_image_t *image = zbar_image_create();
        zbar_image_set_format(image, 0x30303859);
        zbar_image_set_size(image, img->w, img->h);
        zbar_image_set_data(image, grey, (unsigned long)img->w * img->h, NULL);
        if ((result = zbar_scan_image(scanner, image) > 0))
            *code = strdup(zbar_symbol_get_data(zbar_image_first_symbol(image)));
        zbar_image_destroy(image);
        zbar_image_scanner_destroy(scanner);
        free(grey);
    }
    if (!*code)
        *code = strdup("");
    return result;
}

FN(CImage, void, OverrideTexture, (CImage *img, unsigned texID, int w, int h))
{
    if (!img)
        return;
    img->texture = texID;
    set_blank(img, w, h);
}

SETTER(CImage, unsigned, SetMagFilter, magFilter)
SETTER(CImage, unsigned, SetMinFilter, minFilter)
SETTER(CImage, unsigned, SetWrapU, wrapU)
SETTER(CImage, unsigned, SetWrapV, wrapV)

/* What only a GPU, screen, camera, file dialog or printer does. */
FN(CImage, int, GetSupportsNPOT, (void)) { return 1; }
FN(CImage, int, GetMaxTextureSize, (void)) { return MAX_TEXTURE_SIZE; }
FN(CImage, void, BindTexture, (unsigned tex, unsigned stage)) { }
FN(CImage, void, ReloadAllImages, (void)) { }
FN(CImage, void, SaveAllImages, (void)) { }
FN(CImage, void, SaveSubImages, (CImage *img)) { }
FN(CImage, void, Bind, (CImage *img, unsigned stage)) { }
FN(CImage, void, UnBind, (CImage *img)) { }
FN(CImage, void, GenerateMipmaps, (CImage *img)) { }
FN(CImage, void, Print, (CImage *img, float size)) { }
FN(CImage, int, ChooseFromSystem, (CImage *img)) { return 0; }
FN(CImage, int, CaptureFromCamera, (CImage *img)) { return 0; }
