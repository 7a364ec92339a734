/*
 * A plain stand-in for the native almevik image engine, which cannot be had: it lets the
 * managed wrappers run. It exports, under the engine's own names, only the functions that the
 * tests and the example reach, and computes from its input. It reads binary Netpbm images (P5,
 * P6) and keeps them as float RGB; masks are single-channel float. It is not the engine.
 *
 * Each object sits behind a box whose first field is the object pointer. A box's release
 * function drops the box's reference and, with bit 0 of its flags set, frees the box; the
 * object is freed once no box holds it.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct obj {
    int refs;
    void (*destroy)(struct obj *o);
} obj;

typedef struct box {
    obj *o;
} box;

static void *obj_new(size_t size, void (*destroy)(obj *o))
{
    obj *o = calloc(1, size);
    o->destroy = destroy;
    return o;
}

static void obj_unref(obj *o)
{
    if (o != NULL && --o->refs == 0) {
        o->destroy(o);
    }
}

static box *box_new(obj *o)
{
    box *b = malloc(sizeof *b);
    b->o = o;
    o->refs++;
    return b;
}

static void box_release(box *b, unsigned flags)
{
    obj_unref(b->o);
    if (flags & 1u) {
        free(b);
    }
}

void oti(box *b, unsigned flags) { box_release(b, flags); } /* image */
void oth(box *b, unsigned flags) { box_release(b, flags); } /* image layer */
void oyd(box *b, unsigned flags) { box_release(b, flags); } /* brush controller */
void oyc(box *b, unsigned flags) { box_release(b, flags); } /* brush setting */
void oyb(box *b, unsigned flags) { box_release(b, flags); } /* mask image */
void oya(box *b, unsigned flags) { box_release(b, flags); } /* mask data */
void oxz(box *b, unsigned flags) { box_release(b, flags); } /* clone and stamp controller */
void nio(box *b, unsigned flags) { box_release(b, flags); } /* image data */

/* Geometry, constructed in the memory the caller gives. */

typedef struct { int x, y; } point;
typedef struct { float x, y; } pointf;
typedef struct { int width, height; } size;
typedef struct { int x, y, width, height; } rect;

void ued(point *p, int x, int y) { p->x = x; p->y = y; }
void ueb(pointf *p, float x, float y) { p->x = x; p->y = y; }
void uee(size *s, int width, int height) { s->width = width; s->height = height; }
void uec(rect *r, int x, int y, int width, int height) { r->x = x; r->y = y; r->width = width; r->height = height; }

/* Images and their loader. */

enum { LOADING, LOADED, FAILED, CANCELLED };

typedef struct image {
    obj o;
    int state;
    int id;
    char *path;
    size requested;
    int width, height;
    float *rgb;
    struct image *next_task;
} image;

typedef struct loader {
    image *tasks;
} loader;

static loader the_loader;

loader *GetImageLoader(void) { return &the_loader; }

static void unqueue(image *im)
{
    for (image **t = &the_loader.tasks; *t != NULL; t = &(*t)->next_task) {
        if (*t == im) {
            *t = im->next_task;
            return;
        }
    }
}

static void image_destroy(obj *o)
{
    image *im = (image *)o;
    unqueue(im);
    free(im->path);
    free(im->rgb);
    free(im);
}

/* Reads one header number of a Netpbm file, passing white space and comments. */
static int read_number(FILE *f)
{
    int c = fgetc(f);
    while (c == '#' || c == ' ' || c == '\t' || c == '\r' || c == '\n') {
        if (c == '#') {
            while (c != '\n' && c != EOF) c = fgetc(f);
        }
        c = fgetc(f);
    }
    int n = -1;
    while (c >= '0' && c <= '9') {
        n = (n < 0 ? 0 : n * 10) + (c - '0');
        c = fgetc(f);
    }
    return n; /* the single white space after the number is consumed */
}

static int read_netpbm(image *im)
{
    FILE *f = fopen(im->path, "rb");
    if (f == NULL) return FAILED;
    int channels = 0;
    if (fgetc(f) == 'P') {
        int kind = fgetc(f);
        channels = kind == '5' ? 1 : kind == '6' ? 3 : 0;
    }
    int w = read_number(f), h = read_number(f), maxval = read_number(f);
    if (channels == 0 || w <= 0 || h <= 0 || maxval <= 0 || maxval > 255) {
        fclose(f);
        return FAILED;
    }
    size_t count = (size_t)w * h * channels;
    unsigned char *raw = malloc(count);
    size_t got = fread(raw, 1, count, f);
    fclose(f);
    if (got != count) {
        free(raw);
        return FAILED;
    }
    /* A requested size scales the image down to fit inside it, keeping its aspect ratio. */
    int ow = w, oh = h;
    if (im->requested.width > 0 && im->requested.height > 0
        && (w > im->requested.width || h > im->requested.height)) {
        double sx = (double)im->requested.width / w, sy = (double)im->requested.height / h;
        double s = sx < sy ? sx : sy;
        ow = (int)(w * s + 0.5);
        oh = (int)(h * s + 0.5);
        if (ow < 1) ow = 1;
        if (oh < 1) oh = 1;
    }
    im->rgb = malloc((size_t)ow * oh * 3 * sizeof(float));
    for (int y = 0; y < oh; y++) {
        for (int x = 0; x < ow; x++) {
            const unsigned char *src = raw + ((size_t)(y * h / oh) * w + (size_t)x * w / ow) * channels;
            float *dst = im->rgb + ((size_t)y * ow + x) * 3;
            for (int c = 0; c < 3; c++) {
                dst[c] = (float)src[channels == 3 ? c : 0] / maxval;
            }
        }
    }
    free(raw);
    im->width = ow;
    im->height = oh;
    return LOADED;
}

/* Runs the image's task the first time the image is asked for its state, size or data. */
static image *run(image *im)
{
    if (im->state == LOADING) {
        unqueue(im);
        im->state = read_netpbm(im);
    }
    return im;
}

box *OpenImage(loader *l, const char *fileName, const size *requested, int flags, int id)
{
    (void)flags; /* raw reading does not apply to Netpbm files */
    image *im = obj_new(sizeof *im, image_destroy);
    im->state = LOADING;
    im->id = id;
    im->path = strdup(fileName);
    im->requested = *requested;
    image **t = &l->tasks;
    while (*t != NULL) t = &(*t)->next_task;
    *t = im;
    return box_new(&im->o);
}

static void cancel(loader *l, int all, int id)
{
    image **t = &l->tasks;
    while (*t != NULL) {
        image *im = *t;
        if (all || im->id == id) {
            im->state = CANCELLED;
            *t = im->next_task;
        } else {
            t = &im->next_task;
        }
    }
}

void CancelTask(loader *l, int id) { cancel(l, 0, id); }
void CancelAllTasks(loader *l) { cancel(l, 1, 0); }

int uln(image *im) { return run(im)->state; }
int ulj(image *im) { return run(im)->width; }
int ulk(image *im) { return run(im)->height; }

/* The image data for the texture layer is the image itself, shared. */
box *GetImageData(image *im) { return box_new(&im->o); }

unsigned pci(image *im) { return (unsigned)run(im)->width; }
unsigned pch(image *im) { return (unsigned)run(im)->height; }
unsigned pcg(image *im) { run(im); return (unsigned)((size_t)im->width * im->height * 3 * sizeof(float)); }
void *pcj(image *im) { return run(im)->rgb; }

/* Image layers. */

typedef struct layer {
    obj o;
    int enabled;
    int level;
    float opacity;
    float effect_amount;
    int blend_mode;
    obj *mask;
} layer;

static void layer_destroy(obj *o)
{
    obj_unref(((layer *)o)->mask);
    free(o);
}

box *CreateImageLayer(void)
{
    layer *ly = obj_new(sizeof *ly, layer_destroy);
    ly->enabled = 1;
    ly->opacity = 1.0f;
    ly->effect_amount = 1.0f;
    return box_new(&ly->o);
}

void ugx(layer *ly)
{
    obj_unref(ly->mask);
    ly->mask = NULL;
}
int ugz(layer *ly) { return ly->enabled; }
void uha(layer *ly, int flag) { ly->enabled = flag; }
int uhb(layer *ly) { return ly->level; }
float uhc(layer *ly) { return ly->opacity; }
void uhd(layer *ly, float opacity) { ly->opacity = opacity; }
float uhg(layer *ly) { return ly->effect_amount; }
void uhf(layer *ly, float amount) { ly->effect_amount = amount; }
int ugp(layer *ly) { return ly->blend_mode; }
void ugq(layer *ly, int mode) { ly->blend_mode = mode; }

/* Masks: one float a pixel. */

typedef struct mask {
    obj o;
    int width, height;
    float *values;
} mask;

static void mask_destroy(obj *o)
{
    free(((mask *)o)->values);
    free(o);
}

static size_t area(const mask *m) { return (size_t)m->width * m->height; }

box *CreateMaskImage(int width, int height)
{
    mask *m = obj_new(sizeof *m, mask_destroy);
    m->width = width;
    m->height = height;
    m->values = calloc(area(m) ? area(m) : 1, sizeof(float));
    return box_new(&m->o);
}

/* The mask's data for the texture layer is the mask itself, shared. */
box *GetMaskData(mask *m) { return box_new(&m->o); }

int und(mask *m) { return m->width; }
int unc(mask *m) { return m->height; }
unsigned long long unb(mask *m) { return area(m); }
unsigned long long umz(mask *m) { return area(m) * sizeof(float); }
unsigned long long umy(mask *m) { return umz(m) / 1048576u; }
int pcm(mask *m) { return m->width; }
int pcl(mask *m) { return m->height; }
unsigned long long pck(mask *m) { return umz(m); }
float *pcn(mask *m) { return m->values; }

unsigned long long ung(mask *m)
{
    unsigned long long zeros = 0;
    for (size_t i = 0; i < area(m); i++) zeros += m->values[i] == 0.0f;
    return zeros;
}

void uhj(mask *m, float value)
{
    for (size_t i = 0; i < area(m); i++) m->values[i] = value;
}
void uhh(mask *m) { uhj(m, 1.0f); }
void uhi(mask *m) { uhj(m, 0.0f); }
void uhk(mask *m)
{
    for (size_t i = 0; i < area(m); i++) m->values[i] = 1.0f - m->values[i];
}

/* Unites the other mask into this one, for masks of one size: the larger value of each pixel. */
void UniteMasks(mask *m, const mask *other)
{
    if (m->width != other->width || m->height != other->height) return;
    for (size_t i = 0; i < area(m); i++) {
        if (other->values[i] > m->values[i]) m->values[i] = other->values[i];
    }
}

/* Brushes. A brush controller and a clone and stamp controller share the base's brush mode. */

enum { BRUSH };

typedef struct setting {
    obj o;
    float density;
} setting;

typedef struct controller {
    obj o;
    int mode;
    setting *setting;
} controller;

typedef struct brush_controller {
    controller base;
    mask *mask;
} brush_controller;

static void setting_destroy(obj *o) { free(o); }

box *CreateBrushSetting(void)
{
    setting *s = obj_new(sizeof *s, setting_destroy);
    s->density = 1.0f;
    return box_new(&s->o);
}

static void brush_controller_destroy(obj *o)
{
    brush_controller *c = (brush_controller *)o;
    obj_unref(&c->mask->o);
    obj_unref(&c->base.setting->o);
    free(c);
}

static void clone_controller_destroy(obj *o)
{
    obj_unref(&((controller *)o)->setting->o);
    free(o);
}

static void controller_init(controller *c, setting *s)
{
    c->mode = BRUSH;
    c->setting = s;
    s->o.refs++;
}

box *CreateBrushController(mask *m, setting *s)
{
    brush_controller *c = obj_new(sizeof *c, brush_controller_destroy);
    controller_init(&c->base, s);
    c->mask = m;
    m->o.refs++;
    return box_new(&c->base.o);
}

box *CreateCloneAndStampController(setting *s)
{
    controller *c = obj_new(sizeof *c, clone_controller_destroy);
    controller_init(c, s);
    return box_new(&c->o);
}

void uoq(controller *c, int mode) { c->mode = mode; }
int uop(controller *c) { return c->mode; }

void uoi(brush_controller *c) { uhh(c->mask); }
void uoj(brush_controller *c) { uhk(c->mask); }
void uok(brush_controller *c) { uhi(c->mask); }
void uoo(brush_controller *c)
{
    for (size_t i = 0; i < area(c->mask); i++) c->mask->values[i] *= c->base.setting->density;
}

/* The stand-in keeps no clone source, strokes or preview: reset restores the brush mode alone. */
void upx(controller *c) { c->mode = BRUSH; }
void upr(controller *c) { (void)c; }
