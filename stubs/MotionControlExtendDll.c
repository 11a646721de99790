/*
 * Stand-in for the extended motion library (MotionControlExtendDll.dll), which belongs to the
 * hardware and can't be had. It holds only the exports that an issue lists: profiles read from a
 * text file of "axis NAME", "in NAME" and "out NAME" lines, axes that move at once, straight-line
 * curves, and the ring-range calculation.
 */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define AXIS_COUNT 64
#define CURVE_COUNT 16

typedef struct { int nCount; char **names; } name_list;
typedef struct { char *path; name_list axes, ins, outs; } profile;

typedef struct {
    int nPoints;
    double *lengths;          /* path length at each point */
    double plan[AXIS_COUNT];  /* where the axes stand after the last point */
    int used[AXIS_COUNT];     /* axes that some point moves */
    int bFinished;
} curve;

static profile loaded;
static double axis_pos[AXIS_COUNT];
static curve curves[CURVE_COUNT];

static void add_name(name_list *l, const char *name)
{
    l->names = realloc(l->names, (l->nCount + 1) * sizeof *l->names);
    l->names[l->nCount++] = strdup(name);
}

static void free_names(name_list *l)
{
    for (int i = 0; i < l->nCount; i++)
        free(l->names[i]);
    free(l->names);
}

static const char *get_name(const name_list *l, int id)
{
    return id >= 0 && id < l->nCount ? l->names[id] : NULL;
}

int Profile_Load(const char *pPath)
{
    FILE *f = fopen(pPath, "r");
    if (!f)
        return 1;
    profile p = { strdup(pPath), { 0, NULL }, { 0, NULL }, { 0, NULL } };
    char line[512], kind[16], name[256];
    while (fgets(line, sizeof line, f))
        if (sscanf(line, "%15s %255s", kind, name) == 2) {
            if (strcmp(kind, "axis") == 0)
                add_name(&p.axes, name);
            else if (strcmp(kind, "in") == 0)
                add_name(&p.ins, name);
            else if (strcmp(kind, "out") == 0)
                add_name(&p.outs, name);
        }
    fclose(f);

    free(loaded.path);
    free_names(&loaded.axes);
    free_names(&loaded.ins);
    free_names(&loaded.outs);
    loaded = p;
    return 0;
}

const char *Profile_Get_Controller_Path(void) { return loaded.path; }
int Profile_Get_Axis_Count(void) { return loaded.axes.nCount; }
const char *Profile_Get_Axis_Name(int nProfileAxisID) { return get_name(&loaded.axes, nProfileAxisID); }
int Profile_Get_IoIn_Count(void) { return loaded.ins.nCount; }
const char *Profile_Get_IoIn_Name(int iIoIn) { return get_name(&loaded.ins, iIoIn); }
int Profile_Get_IoOut_Count(void) { return loaded.outs.nCount; }
const char *Profile_Get_IoOut_Name(int iIoOut) { return get_name(&loaded.outs, iIoOut); }

int Profile_Find_Axis_Name(const char *pName)
{
    for (int i = 0; i < loaded.axes.nCount; i++)
        if (strcmp(loaded.axes.names[i], pName) == 0)
            return i;
    return -1;
}

static int axis_ok(int nAxisID)
{
    return nAxisID >= 0 && nAxisID < AXIS_COUNT;
}

void SGO_INCREASE(int iThreadID, int nAxisID, double fIncreasePos)
{
    (void)iThreadID;
    if (axis_ok(nAxisID))
        axis_pos[nAxisID] += fIncreasePos;
}

int Get_Cur_Axis_Pos(int nAxis_ID, double *fCur_Pos)
{
    if (!axis_ok(nAxis_ID))
        return 1;
    *fCur_Pos = axis_pos[nAxis_ID];
    return 0;
}

int Axis_BatchGet_Cur_Pos(int nCount, const int *pgnAxisID, double *pgfPos)
{
    for (int i = 0; i < nCount; i++)
        if (Get_Cur_Axis_Pos(pgnAxisID[i], &pgfPos[i]) != 0)
            return 1;
    return 0;
}

static curve *get_curve(int nCurve_ID)
{
    return nCurve_ID >= 0 && nCurve_ID < CURVE_COUNT ? &curves[nCurve_ID] : NULL;
}

int Append_Line_Pos(int nCurve_ID, int nAxis_Count, const int *pAxis_ID, const double *pPos,
                    double fMax_Vel, double fEnd_Vel, int nUser_Mark, int *nPoint_Index)
{
    (void)fMax_Vel;
    (void)fEnd_Vel;
    (void)nUser_Mark;
    curve *c = get_curve(nCurve_ID);
    if (!c)
        return 1;
    for (int i = 0; i < nAxis_Count; i++)
        if (!axis_ok(pAxis_ID[i]))
            return 1;
    if (c->nPoints == 0)
        memcpy(c->plan, axis_pos, sizeof axis_pos);

    double sum = 0;
    for (int i = 0; i < nAxis_Count; i++) {
        double d = pPos[i] - c->plan[pAxis_ID[i]];
        sum += d * d;
        c->plan[pAxis_ID[i]] = pPos[i];
        c->used[pAxis_ID[i]] = 1;
    }
    c->lengths = realloc(c->lengths, (c->nPoints + 1) * sizeof(double));
    c->lengths[c->nPoints] = (c->nPoints ? c->lengths[c->nPoints - 1] : 0) + sqrt(sum);
    *nPoint_Index = c->nPoints++;
    return 0;
}

int Get_Curve_Point_Count(int nCurve_ID)
{
    curve *c = get_curve(nCurve_ID);
    return c ? c->nPoints : 0;
}

double Curve_Get_LengthPos(int nCurve_ID, int nPoint_Index)
{
    curve *c = get_curve(nCurve_ID);
    return c && nPoint_Index >= 0 && nPoint_Index < c->nPoints ? c->lengths[nPoint_Index] : 0;
}

int Exec_Curve(int nCurve_ID, int iThread_Curve, int iThread_Trig, int bWaitCmdReady)
{
    (void)iThread_Curve;
    (void)iThread_Trig;
    (void)bWaitCmdReady;
    curve *c = get_curve(nCurve_ID);
    if (!c)
        return 1;
    for (int i = 0; i < AXIS_COUNT; i++)
        if (c->used[i])
            axis_pos[i] = c->plan[i];
    c->bFinished = 1;
    return 0;
}

int Check_Finish(int nCurve_ID)
{
    curve *c = get_curve(nCurve_ID);
    return c ? c->bFinished : 0;
}

double Cal_Ring_Range(double fSource, double fBottom, double fTop)
{
    double width = fTop - fBottom;
    double r = fmod(fSource - fBottom, width);
    if (r < 0)
        r += width;
    return fBottom + r;
}
