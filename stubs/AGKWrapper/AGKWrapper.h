/* Stand-in for the native engine library AGKWrapper.dll, not the engine: what its four files
   share. Each entry point is exported under the exact name the C# wrappers import. */
#ifndef AGKWRAPPER_H
#define AGKWRAPPER_H

#include <stdlib.h>
#include <string.h>

#define EXPORT(cls, name) __asm__("\"AGKWrapper::" #cls "::" #name "\"")
/* Declares an entry point under its exported name, then starts its definition. */
#define FN(cls, ret, name, args) ret cls##_##name args EXPORT(cls, name); ret cls##_##name args
/* A getter of one field (or of an expression that starts with one) and a setter of one field;
   a NULL object reads 0 and ignores a write. */
#define GETTER(cls, type, name, field) FN(cls, type, name, (cls *o)) { return o ? o->field : 0; }
#define SETTER(cls, type, name, field) FN(cls, void, name, (cls *o, type v)) { if (o) o->field = v; }
/* Reads a flag of one field and clears it. */
#define CHECKER(cls, name, field) FN(cls, int, name, (cls *o)) { int v = o && o->field; if (o) o->field = 0; return v; }

typedef struct {
    void **items;
    int count, cap;
} PtrList;

void list_add(PtrList *list, void *item);
void list_remove(PtrList *list, void *item);
char *copy_string(const char *s);

typedef struct CImage {
    unsigned id;
    int w, h;
    unsigned char *px; /* w x h RGBA */
    char *path;
    struct CImage *parent;
    PtrList children, sprites;
    float u1, v1, u2, v2;
    int uvbounds;
    int *alpha, nalpha;
    unsigned magFilter, minFilter, wrapU, wrapV, texture;
    int resized;
    float scaled;
    int *subImageData;
    unsigned numSubImages;
    int released;
} CImage;

CImage *image_find(unsigned id);
/* A new image decoded from a file with stb_image, or NULL when it cannot be read. */
CImage *image_from_file(const char *file);

#endif
