/* Stand-in for the slicing engine library's outline call (CubiEngine_64.dll, an outside library that can't be had here).
 * HyCubiEngineApi.SliceModel64 reaches SliceModel64 below through the <dllmap>/<dllentry> in CubiEngineLib.config
 * (ELF can't carry the decorated export name "?SliceModel64@@YAHPEAUSModel@@M_N11@Z").
 * It cuts the model buffer (size floats, 3 per vertex, 9 per triangle, mm) into layers (first layer thickness, then
 * layer thickness; or only at sliceZ when sliceZ >= 0), joins each layer's cut segments into polygons and groups them
 * into parts (an outer outline with the holes inside it). The model's XY centre is placed at posX/posY, heights count
 * from its bottom. Polygon Data holds Size points as x,y pairs in mm; outer outlines run counter-clockwise, holes clockwise.
 * Open chains are kept when keepNoneClosed is set. The result stays owned here until the next call; a call that is
 * not dirty returns the previous result. Returns the layer count. */
#include <stdlib.h>
#include <string.h>
#include <math.h>

typedef struct { float *Data; int Size; } Polygon;
typedef struct { int PolygonSize; Polygon **Polygons; } Part;
typedef struct { int PartSize; Part **Parts; } Layer;
typedef struct { int LayerSize; Layer **Layers; } Outlines;
typedef struct {
    int size; float *buffer; float posX, posY, posZ, initialLayerThickness, layerThickness;
    int fixHorrible, reserved; Outlines *OutLines;
} SModel;

typedef struct { double ax, ay, bx, by; long long ka, kb; } Seg;

static Outlines *m_Last;

static long long Key(double x, double y)
{
    return ((long long)llround(x * 1000) << 32) ^ (unsigned int)(int)lround(y * 1000);
}

static void FreeOutlines(Outlines *o)
{
    int l, p, g;
    if (!o) return;
    for (l = 0; l < o->LayerSize; l++) {
        for (p = 0; p < o->Layers[l]->PartSize; p++) {
            for (g = 0; g < o->Layers[l]->Parts[p]->PolygonSize; g++) {
                free(o->Layers[l]->Parts[p]->Polygons[g]->Data);
                free(o->Layers[l]->Parts[p]->Polygons[g]);
            }
            free(o->Layers[l]->Parts[p]->Polygons);
            free(o->Layers[l]->Parts[p]);
        }
        free(o->Layers[l]->Parts);
        free(o->Layers[l]);
    }
    free(o->Layers);
    free(o);
}

/* The cut of triangle v[0..8] at z, directed so that the solid lies on its left; 0 when it does not cross z. */
static int Cut(const double *v, double z, Seg *s)
{
    double p[4], nx, ny, sx, sy;
    int k, n = 0;
    for (k = 0; k < 3; k++) {
        const double *a = v + k * 3, *b = v + (k + 1) % 3 * 3, *t;
        if ((a[2] > z) == (b[2] > z)) continue;
        if (a[2] > b[2]) { t = a; a = b; b = t; }
        p[n++] = a[0] + (b[0] - a[0]) * (z - a[2]) / (b[2] - a[2]);
        p[n++] = a[1] + (b[1] - a[1]) * (z - a[2]) / (b[2] - a[2]);
    }
    if (n != 4) return 0;
    nx = (v[4] - v[1]) * (v[8] - v[2]) - (v[5] - v[2]) * (v[7] - v[1]);
    ny = (v[5] - v[2]) * (v[6] - v[0]) - (v[3] - v[0]) * (v[8] - v[2]);
    sx = p[2] - p[0]; sy = p[3] - p[1];
    if (nx * sy - ny * sx >= 0) { s->ax = p[0]; s->ay = p[1]; s->bx = p[2]; s->by = p[3]; }
    else { s->ax = p[2]; s->ay = p[3]; s->bx = p[0]; s->by = p[1]; }
    s->ka = Key(s->ax, s->ay); s->kb = Key(s->bx, s->by);
    return s->ka != s->kb;
}

static int CompareStart(const void *a, const void *b)
{
    long long x = ((const Seg *)a)->ka, y = ((const Seg *)b)->ka;
    return x < y ? -1 : x > y;
}

static double Area(const Polygon *g)
{
    double a = 0; int i;
    for (i = 0; i < g->Size; i++) {
        int j = (i + 1) % g->Size;
        a += g->Data[i * 2] * g->Data[j * 2 + 1] - g->Data[j * 2] * g->Data[i * 2 + 1];
    }
    return a / 2;
}

static int Inside(const Polygon *g, float x, float y)
{
    int i, j, in = 0;
    for (i = 0, j = g->Size - 1; i < g->Size; j = i++)
        if ((g->Data[i * 2 + 1] > y) != (g->Data[j * 2 + 1] > y) &&
            x < (g->Data[j * 2] - g->Data[i * 2]) * (y - g->Data[i * 2 + 1]) / (g->Data[j * 2 + 1] - g->Data[i * 2 + 1]) + g->Data[i * 2])
            in = !in;
    return in;
}

static void AddPolygon(Part *part, Polygon *g)
{
    part->Polygons = realloc(part->Polygons, sizeof(Polygon *) * (part->PolygonSize + 1));
    part->Polygons[part->PolygonSize++] = g;
}

/* Chains the segments end to start into polygons and groups them into parts. */
static Layer *MakeLayer(Seg *segs, int n, int keepOpen)
{
    Layer *layer = calloc(1, sizeof(Layer));
    Polygon **polys = malloc(sizeof(Polygon *) * (n + 1));
    double *area = malloc(sizeof(double) * (n + 1));
    char *used = calloc(n + 1, 1);
    int *owner = malloc(sizeof(int) * (n + 1));
    int i, k, np = 0;
    qsort(segs, n, sizeof(Seg), CompareStart);
    for (i = 0; i < n; i++) {
        int cnt = 2, cap = 16, cur = i;
        float *d;
        if (used[i]) continue;
        used[i] = 1;
        d = malloc(sizeof(float) * cap * 2);
        d[0] = (float)segs[i].ax; d[1] = (float)segs[i].ay; d[2] = (float)segs[i].bx; d[3] = (float)segs[i].by;
        while (segs[cur].kb != segs[i].ka) {
            int lo = 0, hi = n;
            while (lo < hi) { int mid = (lo + hi) / 2; if (segs[mid].ka < segs[cur].kb) lo = mid + 1; else hi = mid; }
            while (lo < n && segs[lo].ka == segs[cur].kb && used[lo]) lo++;
            if (lo >= n || segs[lo].ka != segs[cur].kb) break;
            used[lo] = 1; cur = lo;
            if (cnt == cap) d = realloc(d, sizeof(float) * (cap *= 2) * 2);
            d[cnt * 2] = (float)segs[cur].bx; d[cnt * 2 + 1] = (float)segs[cur].by; cnt++;
        }
        if (segs[cur].kb == segs[i].ka) cnt--; /* closed: the last point is the first */
        else if (!keepOpen) cnt = 0;
        if (cnt < 3 && !(keepOpen && cnt >= 2)) { free(d); continue; }
        polys[np] = malloc(sizeof(Polygon));
        polys[np]->Data = d; polys[np]->Size = cnt;
        area[np] = segs[cur].kb == segs[i].ka ? Area(polys[np]) : 0;
        np++;
    }
    /* each hole goes to the smallest outer outline around it; outer outlines and open chains make parts */
    for (i = 0; i < np; i++) {
        owner[i] = -1;
        if (area[i] < 0)
            for (k = 0; k < np; k++)
                if (area[k] > 0 && Inside(polys[k], polys[i]->Data[0], polys[i]->Data[1]) && (owner[i] < 0 || area[k] < area[owner[i]]))
                    owner[i] = k;
    }
    for (i = 0; i < np; i++) {
        if (owner[i] >= 0) continue;
        layer->Parts = realloc(layer->Parts, sizeof(Part *) * (layer->PartSize + 1));
        layer->Parts[layer->PartSize] = calloc(1, sizeof(Part));
        AddPolygon(layer->Parts[layer->PartSize], polys[i]);
        owner[i] = -2 - layer->PartSize++;
    }
    for (i = 0; i < np; i++)
        if (owner[i] >= 0) AddPolygon(layer->Parts[-2 - owner[owner[i]]], polys[i]);
    free(polys); free(area); free(used); free(owner);
    return layer;
}

int SliceModel64(SModel *model, float sliceZ, int dirty, int keepNoneClosed, int extensiveStitching)
{
    double minX = HUGE_VAL, maxX = -HUGE_VAL, minY = HUGE_VAL, maxY = -HUGE_VAL, minZ = HUGE_VAL, maxZ = -HUGE_VAL;
    double first = model->initialLayerThickness, thick = model->layerThickness, dx, dy, v[9];
    int i, n, count = 0, nTri = model->size / 9, *segCount;
    Seg **segs;
    (void)extensiveStitching;
    if (!dirty && m_Last) { model->OutLines = m_Last; return m_Last->LayerSize; }
    FreeOutlines(m_Last);
    m_Last = NULL;
    if (thick <= 0) return -1;
    if (first <= 0) first = thick;
    for (i = 0; i < nTri * 9; i += 3) {
        const float *p = model->buffer + i;
        minX = fmin(minX, p[0]); maxX = fmax(maxX, p[0]);
        minY = fmin(minY, p[1]); maxY = fmax(maxY, p[1]);
        minZ = fmin(minZ, p[2]); maxZ = fmax(maxZ, p[2]);
    }
    dx = model->posX - (minX + maxX) / 2; dy = model->posY - (minY + maxY) / 2;
    if (sliceZ >= 0) count = nTri > 0 && sliceZ < maxZ - minZ;
    else while (nTri > 0 && (count == 0 ? first / 2 : first + (count - 0.5) * thick) < maxZ - minZ) count++;
    segs = calloc(count + 1, sizeof(Seg *));
    segCount = calloc(count + 1, sizeof(int));
    for (i = 0; i < nTri; i++) {
        int k, n0 = 0, n1 = count - 1;
        double lo = HUGE_VAL, hi = -HUGE_VAL;
        for (k = 0; k < 9; k++) {
            v[k] = model->buffer[i * 9 + k] + (k % 3 == 0 ? dx : k % 3 == 1 ? dy : -minZ);
            if (k % 3 == 2) { lo = fmin(lo, v[k]); hi = fmax(hi, v[k]); }
        }
        if (sliceZ < 0) {
            n0 = (int)floor((lo - first) / thick + 0.5); if (n0 < 0) n0 = 0;
            n1 = (int)ceil((hi - first) / thick + 0.5); if (n1 > count - 1) n1 = count - 1;
        }
        for (n = n0; n <= n1; n++) {
            double z = sliceZ >= 0 ? sliceZ : n == 0 ? first / 2 : first + (n - 0.5) * thick;
            if ((segCount[n] & (segCount[n] - 1)) == 0) segs[n] = realloc(segs[n], sizeof(Seg) * (segCount[n] ? segCount[n] * 2 : 1));
            if (Cut(v, z, &segs[n][segCount[n]])) segCount[n]++;
        }
    }
    m_Last = calloc(1, sizeof(Outlines));
    m_Last->Layers = malloc(sizeof(Layer *) * (count + 1));
    for (n = 0; n < count; n++) {
        m_Last->Layers[n] = MakeLayer(segs[n], segCount[n], keepNoneClosed);
        free(segs[n]);
    }
    m_Last->LayerSize = count;
    free(segs); free(segCount);
    model->OutLines = m_Last;
    return count;
}
