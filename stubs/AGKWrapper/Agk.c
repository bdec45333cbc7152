/* Stand-in for the native engine library AGKWrapper.dll, not the engine: the engine's global
   calls, and the small helpers the other files share. */
#include <math.h>
#include "AGKWrapper.h"

FN(Agk, float, Sqrt, (float a)) { return sqrtf(a); }

FN(Agk, CImage *, GetImagePtr, (unsigned id)) { return image_find(id); }

void list_add(PtrList *list, void *item)
{
    if (list->count == list->cap) {
        list->cap = list->cap ? list->cap * 2 : 8;
        list->items = realloc(list->items, list->cap * sizeof(void *));
    }
    list->items[list->count++] = item;
}

void list_remove(PtrList *list, void *item)
{
    for (int i = 0; i < list->count; i++)
        if (list->items[i] == item) {
            memmove(list->items + i, list->items + i + 1, (list->count - i - 1) * sizeof(void *));
            list->count--;
            return;
        }
}

char *copy_string(const char *s)
{
    return s ? strdup(s) : NULL;
}
