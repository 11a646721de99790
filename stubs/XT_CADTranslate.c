/*
 * Stand-in for the native CAD translator library (XT_CADTranslate.dll), which belongs to the
 * hardware and can't be had. It holds only the seven exports that XT_CADTranslateDll calls, and
 * reads drawings from HP-GL plot files. Pretreat ignores bSmooth: it only drops inner points that
 * lie within fMax_Error of the line through their neighbours. Results stay valid until
 * XT_CADTranslateDll_Clear or XT_CADTranslateDll_DeInit frees them.
 */
#include <ctype.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int iPen; int nCount; double *pgfPos; } curve;
typedef struct { int nCount; curve *pgCurve; } drawing;

static void **held;
static int nHeld, nHeldMax;

/* Records a block handed out, so that Clear can free it. */
static void *hold(void *p)
{
    if (nHeld == nHeldMax) {
        nHeldMax = nHeldMax ? nHeldMax * 2 : 64;
        held = realloc(held, nHeldMax * sizeof *held);
    }
    held[nHeld++] = p;
    return p;
}

static drawing *new_drawing(int nCount)
{
    drawing *d = hold(malloc(sizeof *d));
    d->nCount = nCount;
    d->pgCurve = hold(calloc(nCount ? nCount : 1, sizeof(curve)));
    return d;
}

/* Fills c with the points of src, first..last, in reverse when step is -1. */
static void copy_points(curve *c, int iPen, const double *src, int first, int n, int step)
{
    c->iPen = iPen;
    c->nCount = n;
    c->pgfPos = hold(malloc((n ? n : 1) * 2 * sizeof(double)));
    for (int i = 0; i < n; i++) {
        c->pgfPos[i * 2] = src[(first + i * step) * 2];
        c->pgfPos[i * 2 + 1] = src[(first + i * step) * 2 + 1];
    }
}

/* Appends the point (x, y) to a curve whose points were grown with realloc. */
static void append_point(curve *c, double x, double y)
{
    c->pgfPos = realloc(c->pgfPos, (c->nCount + 1) * 2 * sizeof(double));
    c->pgfPos[c->nCount * 2] = x;
    c->pgfPos[c->nCount * 2 + 1] = y;
    c->nCount++;
}

/* Adds an empty curve to a drawing whose curves were grown with realloc. */
static curve *append_curve(drawing *d, int iPen)
{
    d->pgCurve = realloc(d->pgCurve, (d->nCount + 1) * sizeof(curve));
    curve *c = &d->pgCurve[d->nCount++];
    c->iPen = iPen;
    c->nCount = 0;
    c->pgfPos = NULL;
    return c;
}

/* Moves the blocks of a drawing built with realloc under hold. */
static drawing *hold_drawing(drawing *d)
{
    drawing *r = hold(malloc(sizeof *r));
    *r = *d;
    r->pgCurve = hold(r->pgCurve ? r->pgCurve : malloc(sizeof(curve)));
    for (int i = 0; i < r->nCount; i++)
        r->pgCurve[i].pgfPos = hold(r->pgCurve[i].pgfPos ? r->pgCurve[i].pgfPos : malloc(2 * sizeof(double)));
    return r;
}

int XT_CADTranslateDll_Init(void)
{
    return 0;
}

void XT_CADTranslateDll_Clear(void)
{
    for (int i = 0; i < nHeld; i++)
        free(held[i]);
    nHeld = 0;
}

void XT_CADTranslateDll_DeInit(void)
{
    XT_CADTranslateDll_Clear();
    free(held);
    held = NULL;
    nHeldMax = 0;
}

drawing *XT_CADTranslateDll_GetDrawing(const char *pPath)
{
    FILE *f = fopen(pPath, "r");
    if (!f)
        return NULL;

    drawing d = { 0, NULL };
    curve *open = NULL;
    int pen = 0;
    double x = 0, y = 0;
    int ch;
    while ((ch = fgetc(f)) != EOF) {
        if (isspace(ch) || ch == ';')
            continue;
        char op[3] = { (char)toupper(ch), (char)toupper(fgetc(f)), 0 };

        /* The parameters run to the ';' that ends the instruction. */
        char args[4096];
        int n = 0;
        while ((ch = fgetc(f)) != EOF && ch != ';')
            if (n < (int)sizeof args - 1)
                args[n++] = (char)ch;
        args[n] = 0;

        double v[2];
        int nv = 0;
        char *p = args, *end;
        if (strcmp(op, "SP") == 0) {
            pen = (int)strtol(args, NULL, 10);
            open = NULL;
        } else if (strcmp(op, "PU") == 0 || strcmp(op, "PD") == 0) {
            int down = op[1] == 'D';
            if (!down)
                open = NULL;
            else if (!open) {
                open = append_curve(&d, pen);
                append_point(open, x, y);
            }
            for (;;) {
                while (*p == ',' || isspace((unsigned char)*p))
                    p++;
                v[nv] = strtod(p, &end);
                if (end == p)
                    break;
                p = end;
                if (++nv == 2) {
                    x = v[0];
                    y = v[1];
                    nv = 0;
                    if (down)
                        append_point(open, x, y);
                }
            }
        }
    }
    fclose(f);
    return hold_drawing(&d);
}

drawing *XT_CADTranslateDll_CombHeadTrail(const drawing *pDrawing, double fCombDistance)
{
    drawing d = { 0, NULL };
    curve *prev = NULL;
    for (int i = 0; i < pDrawing->nCount; i++) {
        const curve *c = &pDrawing->pgCurve[i];
        if (!(prev && prev->iPen == c->iPen && prev->nCount > 0 && c->nCount > 0
              && hypot(c->pgfPos[0] - prev->pgfPos[prev->nCount * 2 - 2],
                       c->pgfPos[1] - prev->pgfPos[prev->nCount * 2 - 1]) <= fCombDistance))
            prev = append_curve(&d, c->iPen);
        for (int k = 0; k < c->nCount; k++)
            append_point(prev, c->pgfPos[k * 2], c->pgfPos[k * 2 + 1]);
    }
    return hold_drawing(&d);
}

/* Distance of point p from the line through a and b. */
static double line_distance(const double *p, const double *a, const double *b)
{
    double dx = b[0] - a[0], dy = b[1] - a[1], len = hypot(dx, dy);
    if (len == 0)
        return hypot(p[0] - a[0], p[1] - a[1]);
    return fabs(dx * (p[1] - a[1]) - dy * (p[0] - a[0])) / len;
}

drawing *XT_CADTranslateDll_Pretreat(const curve *pInput, double fMax_Error, int bSmooth, drawing **pOutput_Vector)
{
    (void)bSmooth;
    drawing d = { 0, NULL };
    curve *c = append_curve(&d, pInput->iPen);
    const double *pos = pInput->pgfPos;
    for (int i = 0; i < pInput->nCount; i++) {
        int inner = i > 0 && i < pInput->nCount - 1;
        if (inner && line_distance(&pos[i * 2], &c->pgfPos[c->nCount * 2 - 2], &pos[i * 2 + 2]) <= fMax_Error)
            continue;
        append_point(c, pos[i * 2], pos[i * 2 + 1]);
    }
    drawing *r = hold_drawing(&d);

    int nSegments = c->nCount > 1 ? c->nCount - 1 : 0;
    *pOutput_Vector = new_drawing(nSegments);
    for (int i = 0; i < nSegments; i++)
        copy_points(&(*pOutput_Vector)->pgCurve[i], c->iPen, c->pgfPos, i, 2, 1);
    return r;
}

curve *XT_CADTranslateDll_ChangeDir(const curve *pInput, int iMode)
{
    curve *c = hold(malloc(sizeof *c));
    if (iMode == 0)
        copy_points(c, pInput->iPen, pInput->pgfPos, 0, pInput->nCount, 1);
    else
        copy_points(c, pInput->iPen, pInput->pgfPos, pInput->nCount - 1, pInput->nCount, -1);
    return c;
}
