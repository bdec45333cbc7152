/* Stand-in for the native engine library AGKWrapper.dll, not the engine: its CSprite calls.
   There is no renderer and no physics solver. A sprite's box is its position (top left) and its
   size times its scale; every hit test, collision, distance and contact is the plain test of
   those axis-aligned boxes, the angle left out. Fixed numbers: the screen is SCREEN_WIDTH x
   SCREEN_HEIGHT, one physics update is PHYSICS_STEP seconds, angular velocity is in radians a
   second and turns the angle by that, a sprite with no mass set moves as mass 1, a shape box's
   angle is in degrees, and each sprite has USER_SLOTS user ints, floats and strings. */
#include <math.h>
#include "AGKWrapper.h"

#define SCREEN_WIDTH 1024
#define SCREEN_HEIGHT 768
#define PHYSICS_STEP (1.0f / 60)
#define USER_SLOTS 16
#define ADDITIONAL_IMAGES 8
#define DEG (180.0f / 3.14159265f)

typedef struct {
    int n, circle;
    float *pts; /* n (x, y) pairs */
    float cx, cy, r;
} Shape;

typedef struct CSprite {
    unsigned id;
    char *name;
    float x, y, z, angle, offx, offy, width, height, scalex, scaley;
    int depth, visible, active, transparency, flipH, flipV, snap, fixed, manageImages;
    unsigned red, green, blue, alpha;
    CImage *image, *fontImage, *additional[ADDITIONAL_IMAGES];
    float fontScale, uv[8], uvBorder, uvOffset[2], uvScale[2], scissor[4];
    void *bone, *userData;
    int userInts[USER_SLOTS];
    float userFloats[USER_SLOTS];
    char *userStrings[USER_SLOTS];
    int depthChanged, textureChanged, transparencyChanged;
    CImage **frames;
    int frameCount, frame, playing, loop, start, end;
    float fps, frameTime;
    float distance[4];
    int physics, mode, group, bullet, sensor, canRotate;
    unsigned category, collide;
    float mass, comx, comy, vx, vy, va, friction, restitution, density, damping, angularDamping;
    Shape *shapes;
    int numShapes;
    float collision[2];
    PtrList contacts;
    int contact;
    int released;
} CSprite;

static PtrList sprites; /* every sprite made, for the contacts */
static const float default_uv[8] = {0, 0, 0, 1, 1, 0, 1, 1};

static CSprite *sprite_new(void)
{
    CSprite *s = calloc(1, sizeof(CSprite));
    list_add(&sprites, s);
    s->id = sprites.count;
    s->visible = s->active = 1;
    s->red = s->green = s->blue = s->alpha = 255;
    s->scalex = s->scaley = 1;
    memcpy(s->uv, default_uv, sizeof s->uv);
    s->category = 1;
    s->collide = 0xFFFFFFFF;
    return s;
}

static void take_image(CSprite *s, CImage *img)
{
    s->image = img;
    s->textureChanged = 1;
    if (img && !s->width && !s->height) {
        s->width = img->w;
        s->height = img->h;
    }
}

/* The box: left, top, right, bottom. */
static void box(CSprite *s, float b[4])
{
    b[0] = s->x;
    b[1] = s->y;
    b[2] = s->x + s->width * s->scalex;
    b[3] = s->y + s->height * s->scaley;
}

static int boxes_meet(const float a[4], const float b[4])
{
    return a[0] <= b[2] && b[0] <= a[2] && a[1] <= b[3] && b[1] <= a[3];
}

static int sprites_meet(CSprite *a, CSprite *b)
{
    float ba[4], bb[4];
    box(a, ba);
    box(b, bb);
    return boxes_meet(ba, bb);
}

/* The centre of the overlap of two boxes. */
static void overlap_centre(CSprite *a, CSprite *b, float *x, float *y)
{
    float ba[4], bb[4];
    box(a, ba);
    box(b, bb);
    *x = (fmaxf(ba[0], bb[0]) + fminf(ba[2], bb[2])) / 2;
    *y = (fmaxf(ba[1], bb[1]) + fminf(ba[3], bb[3])) / 2;
}

static float mass_of(CSprite *s)
{
    return s->mass > 0 ? s->mass : 1;
}

FN(CSprite, CSprite *, CreateSprite0, (void)) { return sprite_new(); }

FN(CSprite, CSprite *, CreateSprite1, (CSprite *other))
{
    CSprite *s = sprite_new();
    if (!other)
        return s;
    unsigned id = s->id;
    *s = *other;
    s->id = id;
    s->released = 0;
    s->name = copy_string(other->name);
    for (int i = 0; i < USER_SLOTS; i++)
        s->userStrings[i] = copy_string(other->userStrings[i]);
    s->frames = malloc(other->frameCount * sizeof(CImage *) + 1);
    memcpy(s->frames, other->frames, other->frameCount * sizeof(CImage *));
    s->shapes = malloc(other->numShapes * sizeof(Shape) + 1);
    for (int i = 0; i < other->numShapes; i++) {
        s->shapes[i] = other->shapes[i];
        s->shapes[i].pts = malloc(other->shapes[i].n * 2 * sizeof(float) + 1);
        memcpy(s->shapes[i].pts, other->shapes[i].pts, other->shapes[i].n * 2 * sizeof(float));
    }
    memset(&s->contacts, 0, sizeof s->contacts);
    return s;
}

FN(CSprite, CSprite *, CreateSprite2, (const char *file))
{
    CSprite *s = sprite_new();
    take_image(s, image_from_file(file));
    return s;
}

FN(CSprite, CSprite *, CreateSprite3, (CImage *img))
{
    CSprite *s = sprite_new();
    take_image(s, img);
    return s;
}

FN(CSprite, void, ReleaseSprite, (CSprite *s)) { if (s) s->released = 1; }
FN(CSprite, unsigned, GetCreated, (CSprite *s)) { return s && !s->released; }

GETTER(CSprite, char *, GetName, name)
FN(CSprite, void, SetName, (CSprite *s, const char *name))
{
    if (!s)
        return;
    free(s->name);
    s->name = copy_string(name);
}

GETTER(CSprite, unsigned, GetID, id)
SETTER(CSprite, unsigned, SetID, id)

/* Placing */
GETTER(CSprite, float, GetX, x)
GETTER(CSprite, float, GetY, y)
GETTER(CSprite, float, GetZ, z)
SETTER(CSprite, float, SetX, x)
SETTER(CSprite, float, SetY, y)
SETTER(CSprite, float, SetZ, z)
FN(CSprite, void, SetPosition, (CSprite *s, float x, float y)) { if (s) s->x = x, s->y = y; }
GETTER(CSprite, float, GetXByOffset, x + o->offx)
GETTER(CSprite, float, GetYByOffset, y + o->offy)
FN(CSprite, void, SetPositionByOffset, (CSprite *s, float x, float y)) { if (s) s->x = x - s->offx, s->y = y - s->offy; }
GETTER(CSprite, float, GetOffsetX, offx)
GETTER(CSprite, float, GetOffsetY, offy)
FN(CSprite, void, SetOffset, (CSprite *s, float x, float y)) { if (s) s->offx = x, s->offy = y; }
GETTER(CSprite, float, GetAngle, angle)
GETTER(CSprite, float, GetAngleRad, angle / DEG)
SETTER(CSprite, float, SetAngle, angle)
FN(CSprite, void, SetAngleRad, (CSprite *s, float a)) { if (s) s->angle = a * DEG; }
GETTER(CSprite, int, GetDepth, depth)
FN(CSprite, void, SetDepth, (CSprite *s, int depth)) { if (s) s->depth = depth, s->depthChanged = 1; }

/* -1 takes a side from the image, keeping its aspect when the other side is given. */
FN(CSprite, void, SetSize, (CSprite *s, float w, float h, int updateShape))
{
    if (!s)
        return;
    float iw = s->image ? s->image->w : 0, ih = s->image ? s->image->h : 0;
    if (w < 0 && h < 0)
        w = iw, h = ih;
    else if (w < 0)
        w = ih ? h * iw / ih : 0;
    else if (h < 0)
        h = iw ? w * ih / iw : 0;
    s->width = w;
    s->height = h;
}

GETTER(CSprite, float, GetWidth, width * o->scalex)
GETTER(CSprite, float, GetHeight, height * o->scaley)
GETTER(CSprite, float, GetScaleX, scalex)
GETTER(CSprite, float, GetScaleY, scaley)
FN(CSprite, void, SetScale, (CSprite *s, float x, float y)) { if (s) s->scalex = x, s->scaley = y; }

/* Scales about the offset point, which stays where it is. */
FN(CSprite, void, SetScaleByOffset, (CSprite *s, float x, float y))
{
    if (!s)
        return;
    float wx = s->x + s->offx, wy = s->y + s->offy;
    s->offx = s->scalex ? s->offx * x / s->scalex : 0;
    s->offy = s->scaley ? s->offy * y / s->scaley : 0;
    s->scalex = x;
    s->scaley = y;
    s->x = wx - s->offx;
    s->y = wy - s->offy;
}

/* Look */
GETTER(CSprite, unsigned, GetColorRed, red)
GETTER(CSprite, unsigned, GetColorGreen, green)
GETTER(CSprite, unsigned, GetColorBlue, blue)
GETTER(CSprite, unsigned, GetColorAlpha, alpha)
SETTER(CSprite, unsigned, SetRed, red)
SETTER(CSprite, unsigned, SetGreen, green)
SETTER(CSprite, unsigned, SetBlue, blue)
SETTER(CSprite, unsigned, SetAlpha, alpha)
FN(CSprite, void, SetColor, (CSprite *s, unsigned r, unsigned g, unsigned b, unsigned a)) { if (s) s->red = r, s->green = g, s->blue = b, s->alpha = a; }
GETTER(CSprite, int, GetVisible, visible)
SETTER(CSprite, int, SetVisible, visible)
GETTER(CSprite, int, GetActive, active)
SETTER(CSprite, int, SetActive, active)
GETTER(CSprite, int, GetTransparencyMode, transparency)
FN(CSprite, void, SetTransparency, (CSprite *s, int mode)) { if (s) s->transparency = mode, s->transparencyChanged = 1; }
FN(CSprite, void, SetFlip, (CSprite *s, int h, int v)) { if (s) s->flipH = h, s->flipV = v; }
SETTER(CSprite, int, SetSnap, snap)
SETTER(CSprite, void *, SetBone, bone)
SETTER(CSprite, int, SetManageImages, manageImages)
SETTER(CSprite, int, FixToScreen, fixed)
GETTER(CSprite, int, GetScrollMode, fixed)
SETTER(CSprite, float, SetUVBorder, uvBorder)
FN(CSprite, void, SetUVOffset, (CSprite *s, float u, float v)) { if (s) s->uvOffset[0] = u, s->uvOffset[1] = v; }
FN(CSprite, void, SetUVScale, (CSprite *s, float u, float v)) { if (s) s->uvScale[0] = u, s->uvScale[1] = v; }
FN(CSprite, void, ResetUV, (CSprite *s)) { if (s) memcpy(s->uv, default_uv, sizeof s->uv); }

FN(CSprite, void, SetUV, (CSprite *s, float u1, float v1, float u2, float v2, float u3, float v3, float u4, float v4))
{
    float uv[8] = {u1, v1, u2, v2, u3, v3, u4, v4};
    if (s)
        memcpy(s->uv, uv, sizeof uv);
}

FN(CSprite, void, SetScissor, (CSprite *s, float x, float y, float x2, float y2))
{
    if (!s)
        return;
    s->scissor[0] = fminf(x, x2);
    s->scissor[1] = fminf(y, y2);
    s->scissor[2] = fmaxf(x, x2);
    s->scissor[3] = fmaxf(y, y2);
}

FN(CSprite, int, GetScissorOn, (CSprite *s)) { return s && (s->scissor[0] || s->scissor[1] || s->scissor[2] || s->scissor[3]); }

FN(CSprite, void, GetClipValues, (CSprite *s, int *x, int *y, int *w, int *h))
{
    float c[4] = {0};
    if (s)
        memcpy(c, s->scissor, sizeof c);
    *x = (int)c[0];
    *y = (int)c[1];
    *w = (int)(c[2] - c[0]);
    *h = (int)(c[3] - c[1]);
}

/* Images */
GETTER(CSprite, CImage *, GetImagePtr, image)
FN(CSprite, void, SetImage0, (CSprite *s, const char *file, int updateShape)) { if (s) take_image(s, image_from_file(file)); }
FN(CSprite, void, SetImage1, (CSprite *s, CImage *img, int updateShape)) { if (s) take_image(s, img); }
FN(CSprite, void, SwitchImage, (CSprite *s, CImage *img, int updateShape)) { if (s) take_image(s, img); }

FN(CSprite, void, SetAdditionalImage, (CSprite *s, CImage *img, int stage))
{
    if (s && stage >= 0 && stage < ADDITIONAL_IMAGES)
        s->additional[stage] = img;
}

FN(CSprite, int, HasAdditionalImages, (CSprite *s))
{
    for (int i = 0; s && i < ADDITIONAL_IMAGES; i++)
        if (s->additional[i])
            return 1;
    return 0;
}

FN(CSprite, void, SetFontImage, (CSprite *s, CImage *img, float scale)) { if (s) s->fontImage = img, s->fontScale = scale; }
GETTER(CSprite, CImage *, GetFontImage, fontImage)

/* Changed flags: the Get calls read, the Check calls read and clear. */
GETTER(CSprite, int, GetDepthChanged, depthChanged)
GETTER(CSprite, int, GetTextureChanged, textureChanged)
GETTER(CSprite, int, GetTransparencyChanged, transparencyChanged)
CHECKER(CSprite, CheckDepthChanged, depthChanged)
CHECKER(CSprite, CheckTextureChanged, textureChanged)

/* User data */
GETTER(CSprite, void *, GetUserData, userData)
SETTER(CSprite, void *, SetUserData, userData)
FN(CSprite, void, SetUserInt, (CSprite *s, int i, int v)) { if (s && i >= 0 && i < USER_SLOTS) s->userInts[i] = v; }
FN(CSprite, void, SetUserFloat, (CSprite *s, int i, float v)) { if (s && i >= 0 && i < USER_SLOTS) s->userFloats[i] = v; }
FN(CSprite, int, GetUserInt, (CSprite *s, int i)) { return s && i >= 0 && i < USER_SLOTS ? s->userInts[i] : 0; }
FN(CSprite, float, GetUserFloat, (CSprite *s, int i)) { return s && i >= 0 && i < USER_SLOTS ? s->userFloats[i] : 0; }
FN(CSprite, char *, GetUserString, (CSprite *s, int i)) { return s && i >= 0 && i < USER_SLOTS ? s->userStrings[i] : NULL; }

FN(CSprite, void, SetUserString, (CSprite *s, int i, const char *v))
{
    if (!s || i < 0 || i >= USER_SLOTS)
        return;
    free(s->userStrings[i]);
    s->userStrings[i] = copy_string(v);
}

/* Geometry */
FN(CSprite, int, GetHitTest, (CSprite *s, float x, float y))
{
    float b[4], p[4] = {x, y, x, y};
    if (!s)
        return 0;
    box(s, b);
    return boxes_meet(b, p);
}

FN(CSprite, int, InBox, (CSprite *s, float x1, float y1, float x2, float y2))
{
    float b[4], o[4] = {fminf(x1, x2), fminf(y1, y2), fmaxf(x1, x2), fmaxf(y1, y2)};
    if (!s)
        return 0;
    box(s, b);
    return boxes_meet(b, o);
}

FN(CSprite, int, InCircle, (CSprite *s, float cx, float cy, float radius))
{
    float b[4];
    if (!s)
        return 0;
    box(s, b);
    float dx = cx - fminf(fmaxf(cx, b[0]), b[2]), dy = cy - fminf(fmaxf(cy, b[1]), b[3]);
    return dx * dx + dy * dy <= radius * radius;
}

FN(CSprite, int, GetCollision, (CSprite *s, CSprite *s2)) { return s && s2 && sprites_meet(s, s2); }

FN(CSprite, int, GetInScreen, (CSprite *s))
{
    float b[4], screen[4] = {0, 0, SCREEN_WIDTH, SCREEN_HEIGHT};
    if (!s)
        return 0;
    box(s, b);
    return boxes_meet(b, screen);
}

/* The nearest points of the two boxes, axis by axis: on an axis where they overlap, both take
   the middle of the overlap. */
FN(CSprite, float, GetDistance, (CSprite *s, CSprite *s2))
{
    float a[4], b[4];
    if (!s || !s2)
        return 0;
    box(s, a);
    box(s2, b);
    for (int axis = 0; axis < 2; axis++) {
        float lo = fmaxf(a[axis], b[axis]), hi = fminf(a[axis + 2], b[axis + 2]);
        if (lo <= hi)
            s->distance[axis] = s->distance[axis + 2] = (lo + hi) / 2;
        else if (a[axis + 2] < b[axis])
            s->distance[axis] = a[axis + 2], s->distance[axis + 2] = b[axis];
        else
            s->distance[axis] = a[axis], s->distance[axis + 2] = b[axis + 2];
    }
    return hypotf(s->distance[2] - s->distance[0], s->distance[3] - s->distance[1]);
}

GETTER(CSprite, float, GetDistancePoint1X, distance[0])
GETTER(CSprite, float, GetDistancePoint1Y, distance[1])
GETTER(CSprite, float, GetDistancePoint2X, distance[2])
GETTER(CSprite, float, GetDistancePoint2Y, distance[3])

/* A point relative to the offset point, turned by the angle, plus the position by offset. */
FN(CSprite, float, GetWorldXFromPoint, (CSprite *s, float x, float y))
{
    return s ? s->x + s->offx + x * cosf(s->angle / DEG) - y * sinf(s->angle / DEG) : 0;
}

FN(CSprite, float, GetWorldYFromPoint, (CSprite *s, float x, float y))
{
    return s ? s->y + s->offy + x * sinf(s->angle / DEG) + y * cosf(s->angle / DEG) : 0;
}

FN(CSprite, float, GetXFromWorld, (CSprite *s, float x, float y))
{
    return s ? (x - s->x - s->offx) * cosf(s->angle / DEG) + (y - s->y - s->offy) * sinf(s->angle / DEG) : 0;
}

FN(CSprite, float, GetYFromWorld, (CSprite *s, float x, float y))
{
    return s ? -(x - s->x - s->offx) * sinf(s->angle / DEG) + (y - s->y - s->offy) * cosf(s->angle / DEG) : 0;
}

/* Image pixels to sprite units, by the sprite's size over the image's size, and back. */
FN(CSprite, float, GetXFromPixel, (CSprite *s, int x)) { return s && s->image && s->image->w ? x * CSprite_GetWidth(s) / s->image->w : 0; }
FN(CSprite, float, GetYFromPixel, (CSprite *s, int y)) { return s && s->image && s->image->h ? y * CSprite_GetHeight(s) / s->image->h : 0; }
FN(CSprite, int, GetPixelFromX, (CSprite *s, float x)) { return s && s->image && CSprite_GetWidth(s) ? (int)floorf(x * s->image->w / CSprite_GetWidth(s)) : 0; }
FN(CSprite, int, GetPixelFromY, (CSprite *s, float y)) { return s && s->image && CSprite_GetHeight(s) ? (int)floorf(y * s->image->h / CSprite_GetHeight(s)) : 0; }

/* Animation: frame n (1 up) shows frames[n - 1]. */
static void add_frames(CSprite *s, CImage *img, int fw, int fh, int count)
{
    if (!count && img && fw > 0 && fh > 0)
        count = (img->w / fw) * (img->h / fh);
    if (count <= 0)
        return;
    s->frames = realloc(s->frames, (s->frameCount + count) * sizeof(CImage *));
    for (int i = 0; i < count; i++)
        s->frames[s->frameCount++] = img;
    if (!s->frame)
        s->frame = 1;
}

static void show_frame(CSprite *s, int frame)
{
    s->frame = frame < 1 ? 1 : frame > s->frameCount ? s->frameCount : frame;
    if (s->frame && s->frames[s->frame - 1])
        s->image = s->frames[s->frame - 1];
}

FN(CSprite, void, ClearAnimationFrames, (CSprite *s))
{
    if (!s)
        return;
    s->frameCount = s->frame = s->playing = 0;
    s->frameTime = 0;
}

FN(CSprite, void, SetAnimation, (CSprite *s, int fw, int fh, int count))
{
    if (!s)
        return;
    CSprite_ClearAnimationFrames(s);
    add_frames(s, s->image, fw, fh, count);
}

FN(CSprite, void, AppendAnimation, (CSprite *s, CImage *img, int fw, int fh, int count)) { if (s) add_frames(s, img, fw, fh, count); }
FN(CSprite, void, AddAnimationFrame, (CSprite *s, CImage *img)) { if (s) add_frames(s, img, 0, 0, 1); }
FN(CSprite, void, ExpandAnimationArray, (CSprite *s, int total)) { if (s && total > s->frameCount) add_frames(s, s->image, 0, 0, total - s->frameCount); }
GETTER(CSprite, int, GetFrameCount, frameCount)
GETTER(CSprite, int, GetCurrentFrame, frame)
GETTER(CSprite, int, GetPlaying, playing)
FN(CSprite, void, SetFrame, (CSprite *s, int frame)) { if (s && s->frameCount) show_frame(s, frame); }
SETTER(CSprite, float, SetSpeed, fps)

FN(CSprite, void, Play, (CSprite *s, float fps, int loop, int start, int end))
{
    if (!s || !s->frameCount)
        return;
    s->fps = fps;
    s->loop = loop;
    s->start = start < 1 || start > s->frameCount ? 1 : start;
    s->end = end < 1 || end > s->frameCount ? s->frameCount : end;
    s->frameTime = 0;
    s->playing = 1;
    show_frame(s, s->start);
}

FN(CSprite, void, Stop, (CSprite *s)) { if (s) s->playing = 0; }
FN(CSprite, void, Resume, (CSprite *s)) { if (s && s->frameCount) s->playing = 1; }

/* Moves on fps x time frames, wrapping from the end frame to the start when looping, else
   stopping on the end frame. */
FN(CSprite, void, UpdateAnimation, (CSprite *s, float time))
{
    if (!s || !s->playing)
        return;
    s->frameTime += s->fps * time;
    while (s->playing && s->frameTime >= 1) {
        s->frameTime -= 1;
        if (s->frame < s->end)
            show_frame(s, s->frame + 1);
        else if (s->loop)
            show_frame(s, s->start);
        else
            s->playing = 0;
    }
}

FN(CSprite, void, Update, (CSprite *s, float time)) { CSprite_UpdateAnimation(s, time); }
FN(CSprite, void, Draw, (CSprite *s)) { }
FN(CSprite, void, CheckImages, (CSprite *s)) { }

/* Shapes: a box is its 4 corners, a circle has no vertices, a polygon or chain its points.
   shapeID picks a shape by its index; any other value is the main shape, index 0. */
static Shape *shape_at(CSprite *s, int shapeID)
{
    if (shapeID >= 0 && shapeID < s->numShapes)
        return &s->shapes[shapeID];
    if (!s->numShapes) {
        s->shapes = calloc(1, sizeof(Shape));
        s->numShapes = 1;
    }
    return &s->shapes[0];
}

static Shape *shape_add(CSprite *s)
{
    s->shapes = realloc(s->shapes, (s->numShapes + 1) * sizeof(Shape));
    memset(&s->shapes[s->numShapes], 0, sizeof(Shape));
    return &s->shapes[s->numShapes++];
}

static void shape_points(Shape *shape, unsigned n, const float *pts)
{
    free(shape->pts);
    shape->n = n;
    shape->circle = 0;
    shape->pts = calloc(n * 2 + 1, sizeof(float));
    if (pts)
        memcpy(shape->pts, pts, n * 2 * sizeof(float));
}

/* Point index of an n-point shape; point 0, or another count, starts the shape anew. */
static void shape_point(Shape *shape, unsigned n, unsigned index, float x, float y)
{
    if (index == 0 || shape->n != (int)n || shape->circle)
        shape_points(shape, n, NULL);
    if (index < n)
        shape->pts[index * 2] = x, shape->pts[index * 2 + 1] = y;
}

static void shape_box(Shape *shape, float x, float y, float x2, float y2, float angle)
{
    float cx = (x + x2) / 2, cy = (y + y2) / 2, c = cosf(angle / DEG), sn = sinf(angle / DEG);
    float corners[8] = {x, y, x2, y, x2, y2, x, y2};
    for (int i = 0; i < 4; i++) {
        float dx = corners[i * 2] - cx, dy = corners[i * 2 + 1] - cy;
        corners[i * 2] = cx + dx * c - dy * sn;
        corners[i * 2 + 1] = cy + dx * sn + dy * c;
    }
    shape_points(shape, 4, corners);
}

static void shape_circle(Shape *shape, float x, float y, float r)
{
    shape_points(shape, 0, NULL);
    shape->circle = 1;
    shape->cx = x;
    shape->cy = y;
    shape->r = r;
}

FN(CSprite, void, SetShapeBox, (CSprite *s, float x, float y, float x2, float y2, float angle, int id)) { if (s) shape_box(shape_at(s, id), x, y, x2, y2, angle); }
FN(CSprite, void, SetShapeCircle, (CSprite *s, float x, float y, float r, int id)) { if (s) shape_circle(shape_at(s, id), x, y, r); }
FN(CSprite, void, SetShapePolygon0, (CSprite *s, unsigned n, const float *pts, int id)) { if (s) shape_points(shape_at(s, id), n, pts); }
FN(CSprite, void, SetShapePolygon1, (CSprite *s, unsigned n, unsigned i, float x, float y, int id)) { if (s) shape_point(shape_at(s, id), n, i, x, y); }
FN(CSprite, void, SetShapeChain0, (CSprite *s, unsigned n, const float *pts, int loop, int id)) { if (s) shape_points(shape_at(s, id), n, pts); }
FN(CSprite, void, SetShapeChain1, (CSprite *s, unsigned n, unsigned i, int loop, float x, float y, int id)) { if (s) shape_point(shape_at(s, id), n, i, x, y); }
FN(CSprite, void, AddShapeBox, (CSprite *s, float x, float y, float x2, float y2, float angle)) { if (s) shape_box(shape_add(s), x, y, x2, y2, angle); }
FN(CSprite, void, AddShapeCircle, (CSprite *s, float x, float y, float r)) { if (s) shape_circle(shape_add(s), x, y, r); }
FN(CSprite, void, AddShapePolygon0, (CSprite *s, unsigned n, const float *pts)) { if (s) shape_points(shape_add(s), n, pts); }
FN(CSprite, void, AddShapeChain0, (CSprite *s, unsigned n, const float *pts, int loop)) { if (s) shape_points(shape_add(s), n, pts); }

/* Point by point: point 0 adds the shape, the next points go to the last one added. */
FN(CSprite, void, AddShapePolygon1, (CSprite *s, unsigned n, unsigned i, float x, float y))
{
    if (s)
        shape_point(i == 0 || s->numShapes < 2 ? shape_add(s) : &s->shapes[s->numShapes - 1], n, i, x, y);
}

FN(CSprite, void, AddShapeChain1, (CSprite *s, unsigned n, unsigned i, int loop, float x, float y)) { CSprite_AddShapePolygon1(s, n, i, x, y); }
FN(CSprite, void, ClearAdditionalShapes, (CSprite *s)) { if (s && s->numShapes > 1) s->numShapes = 1; }
GETTER(CSprite, int, GetNumShapes, numShapes)
FN(CSprite, int, GetShapeNumVertices, (CSprite *s, int id)) { return s && id >= 0 && id < s->numShapes ? s->shapes[id].n : 0; }

FN(CSprite, float, GetShapeVertexX, (CSprite *s, int id, int v))
{
    return s && id >= 0 && id < s->numShapes && v >= 0 && v < s->shapes[id].n ? s->shapes[id].pts[v * 2] : 0;
}

FN(CSprite, float, GetShapeVertexY, (CSprite *s, int id, int v))
{
    return s && id >= 0 && id < s->numShapes && v >= 0 && v < s->shapes[id].n ? s->shapes[id].pts[v * 2 + 1] : 0;
}

/* The mean of the shapes' vertices, or the box's centre when they have none. */
FN(CSprite, void, CalculatePhysicsCOM, (CSprite *s))
{
    if (!s)
        return;
    float x = 0, y = 0;
    int n = 0;
    for (int i = 0; i < s->numShapes; i++)
        for (int v = 0; v < s->shapes[i].n; v++, n++)
            x += s->shapes[i].pts[v * 2], y += s->shapes[i].pts[v * 2 + 1];
    s->comx = n ? x / n : CSprite_GetWidth(s) / 2;
    s->comy = n ? y / n : CSprite_GetHeight(s) / 2;
}

FN(CSprite, void, SetPhysicsCOM, (CSprite *s, float x, float y)) { if (s) s->comx = x, s->comy = y; }
GETTER(CSprite, float, GetPhysicsCOMX, comx)
GETTER(CSprite, float, GetPhysicsCOMY, comy)

/* Physics: mode 0 static, 1 dynamic, 2 kinematic. */
FN(CSprite, void, SetPhysicsOn, (CSprite *s, int mode)) { if (s) s->physics = 1, s->mode = mode; }
FN(CSprite, void, SetPhysicsOff, (CSprite *s)) { if (s) s->physics = 0; }
FN(CSprite, void, SetPhysicsDelete, (CSprite *s)) { if (s) s->physics = 0, s->vx = s->vy = s->va = 0; }
FN(CSprite, void, SetPhysicsFriction, (CSprite *s, float v, int id)) { if (s) s->friction = v; }
FN(CSprite, void, SetPhysicsRestitution, (CSprite *s, float v, int id)) { if (s) s->restitution = v; }
FN(CSprite, void, SetPhysicsDensity, (CSprite *s, float v, int id)) { if (s) s->density = v; }
FN(CSprite, void, SetPhysicsIsSensor, (CSprite *s, int v, int id)) { if (s) s->sensor = v; }
SETTER(CSprite, int, SetPhysicsCanRotate, canRotate)
SETTER(CSprite, int, SetPhysicsIsBullet, bullet)
SETTER(CSprite, float, SetPhysicsDamping, damping)
SETTER(CSprite, float, SetPhysicsAngularDamping, angularDamping)
SETTER(CSprite, float, SetPhysicsMass, mass)
GETTER(CSprite, float, GetPhysicsMass, mass)

FN(CSprite, void, SetGroup, (CSprite *s, int group, int id)) { if (s) s->group = group; }
GETTER(CSprite, int, GetGroup, group)
FN(CSprite, void, SetCategoryBits, (CSprite *s, unsigned bits, int id)) { if (s) s->category = bits; }
FN(CSprite, void, SetCollideBits, (CSprite *s, unsigned bits, int id)) { if (s) s->collide = bits; }

/* category is a bit's number, 1 up. */
static unsigned with_bit(unsigned bits, unsigned category, int flag)
{
    unsigned bit = category >= 1 && category <= 32 ? 1u << (category - 1) : 0;
    return flag ? bits | bit : bits & ~bit;
}

FN(CSprite, void, SetCategoryBit, (CSprite *s, unsigned category, int flag, int id)) { if (s) s->category = with_bit(s->category, category, flag); }
FN(CSprite, void, SetCollideBit, (CSprite *s, unsigned category, int flag, int id)) { if (s) s->collide = with_bit(s->collide, category, flag); }

/* The same non-zero group collides when positive and never when negative; else each one's
   category bits must meet the other's collide bits. */
FN(CSprite, int, GetShouldCollide, (CSprite *s, CSprite *s2))
{
    if (!s || !s2)
        return 0;
    if (s->group && s->group == s2->group)
        return s->group > 0;
    return (s->category & s2->collide) && (s2->category & s->collide);
}

FN(CSprite, void, SetPhysicsVelocity, (CSprite *s, float vx, float vy)) { if (s) s->vx = vx, s->vy = vy; }
SETTER(CSprite, float, SetPhysicsAngularVelocity, va)
GETTER(CSprite, float, GetPhysicsVelocityX, vx)
GETTER(CSprite, float, GetPhysicsVelocityY, vy)
GETTER(CSprite, float, GetPhysicsAngularVelocity, va)
FN(CSprite, void, SetPhysicsLinearImpulse, (CSprite *s, float x, float y, float ix, float iy)) { if (s) s->vx += ix / mass_of(s), s->vy += iy / mass_of(s); }
FN(CSprite, void, SetPhysicsForce, (CSprite *s, float x, float y, float fx, float fy)) { if (s) s->vx += fx * PHYSICS_STEP / mass_of(s), s->vy += fy * PHYSICS_STEP / mass_of(s); }
FN(CSprite, void, SetPhysicsAngularImpulse, (CSprite *s, float a)) { if (s) s->va += a / mass_of(s); }
FN(CSprite, void, SetPhysicsTorque, (CSprite *s, float a)) { if (s) s->va += a * PHYSICS_STEP / mass_of(s); }

/* One step: a dynamic sprite moves by its velocity and turns by its angular velocity. */
FN(CSprite, void, UpdatePhysics, (CSprite *s))
{
    if (!s || !s->physics || s->mode != 1)
        return;
    s->x += s->vx * PHYSICS_STEP;
    s->y += s->vy * PHYSICS_STEP;
    s->angle += s->va * PHYSICS_STEP * DEG;
}

/* The collision point is the centre of the boxes' overlap: X and Y relative to this sprite. */
FN(CSprite, int, GetPhysicsCollision, (CSprite *s, CSprite *s2))
{
    if (!s || !s2 || !s->physics || !s2->physics || !sprites_meet(s, s2))
        return 0;
    overlap_centre(s, s2, &s->collision[0], &s->collision[1]);
    return 1;
}

GETTER(CSprite, float, GetPhysicsCollisionX, collision[0] - o->x)
GETTER(CSprite, float, GetPhysicsCollisionY, collision[1] - o->y)
GETTER(CSprite, float, GetPhysicsCollisionWorldX, collision[0])
GETTER(CSprite, float, GetPhysicsCollisionWorldY, collision[1])

/* The contact walk goes over the live physics sprites whose boxes meet this one. */
static CSprite *current_contact(CSprite *s)
{
    return s && s->contact < s->contacts.count ? s->contacts.items[s->contact] : NULL;
}

FN(CSprite, int, GetFirstContact, (CSprite *s))
{
    if (!s)
        return 0;
    s->contacts.count = s->contact = 0;
    for (int i = 0; s->physics && i < sprites.count; i++) {
        CSprite *other = sprites.items[i];
        if (other != s && !other->released && other->physics && sprites_meet(s, other))
            list_add(&s->contacts, other);
    }
    return current_contact(s) != NULL;
}

FN(CSprite, int, GetNextContact, (CSprite *s))
{
    if (s && s->contact < s->contacts.count)
        s->contact++;
    return current_contact(s) != NULL;
}

FN(CSprite, float, GetContactWorldX, (CSprite *s))
{
    float x = 0, y = 0;
    if (current_contact(s))
        overlap_centre(s, current_contact(s), &x, &y);
    return x;
}

FN(CSprite, float, GetContactWorldY, (CSprite *s))
{
    float x = 0, y = 0;
    if (current_contact(s))
        overlap_centre(s, current_contact(s), &x, &y);
    return y;
}

FN(CSprite, CSprite *, GetContactSprite2, (CSprite *s)) { return current_contact(s); }
FN(CSprite, void, PrepareToClearPhysicsContacts, (CSprite *s)) { if (s) s->contacts.count = s->contact = 0; }
