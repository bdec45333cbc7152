/* Stand-in for the native engine library AGKWrapper.dll, not the engine: its CText calls.
   There is no font renderer: text is laid out in a fixed-width font whose characters are
   CHAR_WIDTH x size wide and whose lines are LINE_HEIGHT x size high. A new text has size
   DEFAULT_SIZE, white, and depth 0; GetZ is the depth divided by DEPTH_TO_Z. */
#include <math.h>
#include "AGKWrapper.h"

#define CHAR_WIDTH 0.5f
#define LINE_HEIGHT 1.0f
#define DEFAULT_SIZE 12
#define DEPTH_TO_Z 10000.0f
#define DEG (180.0f / 3.14159265f)

typedef struct {
    float x, y, angle;
    unsigned red, green, blue, alpha, bold;
} Char;

typedef struct {
    char *string;
    Char *chars;
    int length, capacity, lines;
    float x, y, angle, size, spacing, lineSpacing, maxWidth, totalWidth, scissor[4];
    int alignment, depth, visible, transparency, bold, overrideScissor, fixed;
    unsigned red, green, blue, alpha;
    CImage *fontImage, *extendedFontImage;
    int depthChanged, textureChanged, transparencyChanged;
    int released;
} CText;

/* Ends the line of characters from to to - 1: its width counts towards the widest, and the
   alignment left, centre or right shifts it by none, half or all of that width. */
static void end_line(CText *t, int from, int to)
{
    float width = to > from ? (to - from - 1) * (CHAR_WIDTH * t->size + t->spacing) + CHAR_WIDTH * t->size : 0;
    t->totalWidth = fmaxf(t->totalWidth, width);
    for (int i = from; i < to; i++)
        t->chars[i].x -= width * t->alignment / 2;
}

/* Character i of a line at i x (character width + spacing); lines split after '\n' and where a
   character would pass the max width (0: no limit). */
static void layout(CText *t)
{
    float cw = CHAR_WIDTH * t->size, step = cw + t->spacing;
    int line = 0, column = 0, lineStart = 0;
    t->totalWidth = 0;
    for (int i = 0; i < t->length; i++) {
        if (column > 0 && t->maxWidth > 0 && column * step + cw > t->maxWidth && t->string[i] != '\n') {
            end_line(t, lineStart, i);
            line++, column = 0, lineStart = i;
        }
        t->chars[i].x = column++ * step;
        t->chars[i].y = line * (LINE_HEIGHT * t->size + t->lineSpacing);
        if (t->string[i] == '\n') {
            end_line(t, lineStart, i);
            line++, column = 0, lineStart = i + 1;
        }
    }
    end_line(t, lineStart, t->length);
    t->lines = t->length ? line + 1 : 0;
}

FN(CText, CText *, Create, (int length))
{
    CText *t = calloc(1, sizeof(CText));
    t->capacity = length > 0 ? length : 0;
    t->string = calloc(t->capacity + 1, 1);
    t->chars = calloc(t->capacity + 1, sizeof(Char));
    t->size = DEFAULT_SIZE;
    t->visible = 1;
    t->red = t->green = t->blue = t->alpha = 255;
    return t;
}

FN(CText, void, Release, (CText *t)) { if (t) t->released = 1; }
FN(CText, unsigned, GetCreated0, (CText *t)) { return t && !t->released; }

FN(CText, void, SetString0, (CText *t, const char *s))
{
    if (!t)
        return;
    int length = s ? strlen(s) : 0;
    if (length > t->capacity) {
        t->capacity = length;
        t->string = realloc(t->string, length + 1);
        t->chars = realloc(t->chars, (length + 1) * sizeof(Char));
    }
    memcpy(t->string, s ? s : "", length + 1);
    t->length = length;
    for (int i = 0; i < length; i++)
        t->chars[i] = (Char){0, 0, 0, t->red, t->green, t->blue, t->alpha, 0};
    layout(t);
}

GETTER(CText, unsigned, GetLength0, length)
FN(CText, void, Refresh0, (CText *t)) { if (t) layout(t); }
FN(CText, void, ChangedAspect0, (CText *t)) { if (t) layout(t); }
FN(CText, void, ReAlignSprites0, (CText *t)) { if (t) layout(t); }
FN(CText, void, Update0, (CText *t, float time)) { if (t) layout(t); }
FN(CText, void, Draw0, (CText *t)) { }

/* Placing */
GETTER(CText, float, GetX0, x)
GETTER(CText, float, GetY0, y)
GETTER(CText, float, GetZ0, depth / DEPTH_TO_Z)
SETTER(CText, float, SetX0, x)
SETTER(CText, float, SetY0, y)
FN(CText, void, SetPosition0, (CText *t, float x, float y)) { if (t) t->x = x, t->y = y; }
FN(CText, void, ShiftPosition0, (CText *t, float x, float y)) { if (t) t->x += x, t->y += y; }
GETTER(CText, float, GetAngle0, angle)
GETTER(CText, float, GetAngleRad0, angle / DEG)
SETTER(CText, float, SetAngle0, angle)
FN(CText, void, SetAngleRad0, (CText *t, float a)) { if (t) t->angle = a * DEG; }

/* Size and layout */
GETTER(CText, float, GetSize0, size)
GETTER(CText, float, GetSpacing0, spacing)
GETTER(CText, float, GetLineSpacing0, lineSpacing)
GETTER(CText, float, GetTotalWidth0, totalWidth)
FN(CText, float, GetTotalHeight0, (CText *t)) { return t && t->lines ? t->lines * LINE_HEIGHT * t->size + (t->lines - 1) * t->lineSpacing : 0; }
FN(CText, void, SetSize0, (CText *t, float v)) { if (t) t->size = v, layout(t); }
FN(CText, void, SetSpacing0, (CText *t, float v)) { if (t) t->spacing = v, layout(t); }
FN(CText, void, SetLineSpacing0, (CText *t, float v)) { if (t) t->lineSpacing = v, layout(t); }
FN(CText, void, SetAlignment0, (CText *t, int v)) { if (t) t->alignment = v, layout(t); }
FN(CText, void, SetMaxWidth0, (CText *t, float v)) { if (t) t->maxWidth = v, layout(t); }

/* The box of the laid-out text at its position. */
FN(CText, int, GetHitTest0, (CText *t, float x, float y))
{
    if (!t)
        return 0;
    float left = t->x - t->totalWidth * t->alignment / 2;
    return x >= left && x <= left + t->totalWidth && y >= t->y && y <= t->y + CText_GetTotalHeight0(t);
}

/* Look: the text's colour setters set every character too. */
GETTER(CText, unsigned, GetRed0, red)
GETTER(CText, unsigned, GetGreen0, green)
GETTER(CText, unsigned, GetBlue0, blue)
GETTER(CText, unsigned, GetAlpha0, alpha)

FN(CText, void, SetColor0, (CText *t, unsigned r, unsigned g, unsigned b, unsigned a))
{
    if (!t)
        return;
    t->red = r, t->green = g, t->blue = b, t->alpha = a;
    for (int i = 0; i < t->length; i++)
        t->chars[i].red = r, t->chars[i].green = g, t->chars[i].blue = b, t->chars[i].alpha = a;
}

FN(CText, void, SetRed0, (CText *t, unsigned v)) { if (t) CText_SetColor0(t, v, t->green, t->blue, t->alpha); }
FN(CText, void, SetGreen0, (CText *t, unsigned v)) { if (t) CText_SetColor0(t, t->red, v, t->blue, t->alpha); }
FN(CText, void, SetBlue0, (CText *t, unsigned v)) { if (t) CText_SetColor0(t, t->red, t->green, v, t->alpha); }
FN(CText, void, SetAlpha0, (CText *t, unsigned v)) { if (t) CText_SetColor0(t, t->red, t->green, t->blue, v); }
GETTER(CText, int, GetTransparency0, transparency)
FN(CText, void, SetTransparency0, (CText *t, int v)) { if (t) t->transparency = v, t->transparencyChanged = 1; }
GETTER(CText, int, GetVisible0, visible)
SETTER(CText, int, SetVisible0, visible)
GETTER(CText, int, GetDepth0, depth)
FN(CText, void, SetDepth0, (CText *t, int v)) { if (t) t->depth = v, t->depthChanged = 1; }
SETTER(CText, int, SetBold0, bold)
SETTER(CText, int, SetOverrideScissor0, overrideScissor)
SETTER(CText, int, FixToScreen0, fixed)
FN(CText, void, SetScissor0, (CText *t, float x, float y, float x2, float y2)) { if (t) t->scissor[0] = x, t->scissor[1] = y, t->scissor[2] = x2, t->scissor[3] = y2; }
FN(CText, void, SetFontImage0, (CText *t, CImage *img)) { if (t) t->fontImage = img, t->textureChanged = 1; }
FN(CText, void, SetExtendedFontImage0, (CText *t, CImage *img)) { if (t) t->extendedFontImage = img, t->textureChanged = 1; }

FN(CText, void, ImageDeleting0, (CText *t, CImage *img))
{
    if (t && t->fontImage == img)
        t->fontImage = NULL;
    if (t && t->extendedFontImage == img)
        t->extendedFontImage = NULL;
}

/* Changed flags: the Get calls read, CheckDepthChanged reads and clears. */
GETTER(CText, int, GetDepthChanged0, depthChanged)
GETTER(CText, int, GetTextureChanged0, textureChanged)
GETTER(CText, int, GetTransparencyChanged0, transparencyChanged)
FN(CText, int, IsManaged0, (CText *t)) { return 0; }

CHECKER(CText, CheckDepthChanged0, depthChanged)

/* Per character: an index outside the string sets nothing and reads 0. */
#define CHAR(t, i) (t && i < (unsigned)t->length ? &t->chars[i] : NULL)
#define CHAR_GETTER(type, name, expr) FN(CText, type, name, (CText *t, unsigned i)) { Char *c = CHAR(t, i); return c ? (expr) : 0; }
#define CHAR_SETTER(type, name, statement) FN(CText, void, name, (CText *t, unsigned i, type v)) { Char *c = CHAR(t, i); if (c) statement; }

CHAR_GETTER(float, GetCharX0, c->x)
CHAR_GETTER(float, GetCharY0, c->y)
CHAR_GETTER(float, GetCharAngle0, c->angle)
CHAR_GETTER(float, GetCharAngleRad0, c->angle / DEG)
CHAR_GETTER(float, GetCharWidth0, CHAR_WIDTH * t->size)
CHAR_GETTER(unsigned, GetCharRed0, c->red)
CHAR_GETTER(unsigned, GetCharGreen0, c->green)
CHAR_GETTER(unsigned, GetCharBlue0, c->blue)
CHAR_GETTER(unsigned, GetCharAlpha0, c->alpha)
CHAR_SETTER(float, SetCharX0, c->x = v)
CHAR_SETTER(float, SetCharY0, c->y = v)
CHAR_SETTER(float, SetCharAngle0, c->angle = v)
CHAR_SETTER(float, SetCharAngleRad0, c->angle = v * DEG)
CHAR_SETTER(unsigned, SetCharRed0, c->red = v)
CHAR_SETTER(unsigned, SetCharGreen0, c->green = v)
CHAR_SETTER(unsigned, SetCharBlue0, c->blue = v)
CHAR_SETTER(unsigned, SetCharAlpha0, c->alpha = v)
CHAR_SETTER(unsigned, SetCharBold0, c->bold = v)

FN(CText, void, SetCharPosition0, (CText *t, unsigned i, float x, float y))
{
    Char *c = CHAR(t, i);
    if (c)
        c->x = x, c->y = y;
}

FN(CText, void, SetCharColor0, (CText *t, unsigned i, unsigned r, unsigned g, unsigned b, unsigned a))
{
    Char *c = CHAR(t, i);
    if (c)
        c->red = r, c->green = g, c->blue = b, c->alpha = a;
}
