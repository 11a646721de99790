/*
 * Stand-in for the motion-controller client library (MotionControlDll.dll), which belongs to the
 * hardware and can't be had. It is a plain simulated controller with only the exports that an
 * issue lists: it opens no socket, runs each instruction at once, and keeps registers, IO, axis
 * positions and the error queue in process-wide state.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define THREAD_COUNT 16
#define REG_COUNT 1024
#define IO_COUNT 256
#define AXIS_COUNT 64
#define ERROR_QUEUE 256

typedef struct { int iThreadID; int64_t nIns; int nCode; char sMsg[160]; } error;

static int connected;
static double regs[THREAD_COUNT][REG_COUNT];
static unsigned char io_out[IO_COUNT];
static int axis_mapped[AXIS_COUNT];
static double axis_pos[AXIS_COUNT];
static int64_t ins_sent[THREAD_COUNT];
static int error_auto_assert = 1;

static error errors[ERROR_QUEUE];
static int nErrorHead, nErrors;
static pthread_mutex_t error_lock = PTHREAD_MUTEX_INITIALIZER;

static void queue_error(int iThreadID, int nCode, const char *sMsg)
{
    pthread_mutex_lock(&error_lock);
    if (nErrors < ERROR_QUEUE) {
        error *e = &errors[(nErrorHead + nErrors++) % ERROR_QUEUE];
        e->iThreadID = iThreadID;
        e->nIns = iThreadID >= 0 && iThreadID < THREAD_COUNT ? ins_sent[iThreadID] : 0;
        e->nCode = nCode;
        snprintf(e->sMsg, sizeof e->sMsg, "%s", sMsg);
    }
    pthread_mutex_unlock(&error_lock);
}

/* Counts an instruction sent to a thread; queues an error and gives 0 when it can't run. */
static int begin_ins(int iThreadID)
{
    if (iThreadID < 0 || iThreadID >= THREAD_COUNT) {
        queue_error(iThreadID, 2, "thread out of range");
        return 0;
    }
    ins_sent[iThreadID]++;
    if (!connected) {
        queue_error(iThreadID, 1, "controller not connected");
        return 0;
    }
    return 1;
}

static int reg_ok(int iThreadID, int nRegID)
{
    if (nRegID >= 0 && nRegID < REG_COUNT)
        return 1;
    queue_error(iThreadID, 3, "register out of range");
    return 0;
}

void InitDevice_PC_Local_Controler(int bStartServer, const char *pTargetServerDir)
{
    (void)bStartServer;
    (void)pTargetServerDir;
    connected = 0;
    memset(regs, 0, sizeof regs);
    memset(io_out, 0, sizeof io_out);
    memset(axis_mapped, 0, sizeof axis_mapped);
    memset(axis_pos, 0, sizeof axis_pos);
    memset(ins_sent, 0, sizeof ins_sent);
    pthread_mutex_lock(&error_lock);
    nErrors = 0;
    pthread_mutex_unlock(&error_lock);
}

void ReleaseDevice(void)
{
    connected = 0;
}

/* True when s is four dot-separated decimal numbers of 0..255. */
static int is_ipv4(const char *s)
{
    for (int part = 0; part < 4; part++) {
        int digits = 0, value = 0;
        while (*s >= '0' && *s <= '9' && digits < 4) {
            value = value * 10 + (*s++ - '0');
            digits++;
        }
        if (digits == 0 || digits > 3 || value > 255)
            return 0;
        if (part < 3 && *s++ != '.')
            return 0;
    }
    return *s == 0;
}

int ConnectControlServer(const uint16_t *pServerIP, int iControlerPort, const char **pErroRetCodeStr)
{
    static char sMsg[320];
    char ip[128];
    int n = 0;
    for (; pServerIP && pServerIP[n] && n < (int)sizeof ip - 1; n++)
        ip[n] = pServerIP[n] < 128 ? (char)pServerIP[n] : '?';
    ip[n] = 0;

    *pErroRetCodeStr = NULL;
    if (!is_ipv4(ip)) {
        snprintf(sMsg, sizeof sMsg, "cannot connect to '%s': not an IPv4 address", ip);
        *pErroRetCodeStr = sMsg;
        return 1;
    }
    if (iControlerPort < 1 || iControlerPort > 65535) {
        snprintf(sMsg, sizeof sMsg, "cannot connect to '%s': port %d out of range", ip, iControlerPort);
        *pErroRetCodeStr = sMsg;
        return 2;
    }
    connected = 1;
    return 0;
}

int beCurConnectServerAndInterfaceBoard(void)
{
    return connected;
}

static int reg_range_ok(int iThreadID, int nStartRegID, int nEndRegID)
{
    return connected && iThreadID >= 0 && iThreadID < THREAD_COUNT
        && nStartRegID >= 0 && nStartRegID <= nEndRegID && nEndRegID < REG_COUNT;
}

int WriteControlerRegVal(int iThreadID, int nStartRegID, int nEndRegID, const double *pfRegVals)
{
    if (!reg_range_ok(iThreadID, nStartRegID, nEndRegID))
        return 1;
    memcpy(&regs[iThreadID][nStartRegID], pfRegVals, (nEndRegID - nStartRegID + 1) * sizeof(double));
    return 0;
}

int ReadControlerRegVal(int iThreadID, int nStartRegID, int nEndRegID, double *pfRegVals)
{
    if (!reg_range_ok(iThreadID, nStartRegID, nEndRegID))
        return 1;
    memcpy(pfRegVals, &regs[iThreadID][nStartRegID], (nEndRegID - nStartRegID + 1) * sizeof(double));
    return 0;
}

int SetCurIoOutput(int nIoID, unsigned char nOutVal)
{
    if (!connected || nIoID < 0 || nIoID >= IO_COUNT)
        return 1;
    io_out[nIoID] = nOutVal;
    return 0;
}

int GetCurIoOutput(int nIoID, int *nReadOutVal)
{
    if (!connected || nIoID < 0 || nIoID >= IO_COUNT)
        return 1;
    *nReadOutVal = io_out[nIoID];
    return 0;
}

/* nAxisCount comes in as the length of fAxisPos and goes out as the count filled. */
int GetCurOutputPos(double *fAxisPos, int *nAxisCount)
{
    if (!connected)
        return 1;
    if (*nAxisCount < 0)
        *nAxisCount = 0;
    if (*nAxisCount > AXIS_COUNT)
        *nAxisCount = AXIS_COUNT;
    memcpy(fAxisPos, axis_pos, *nAxisCount * sizeof(double));
    return 0;
}

int WaitForAllInsFinish(int iThreadID)
{
    (void)iThreadID;
    return 0;
}

void SET_AXIS_MAP(int iThreadID, int nCanID, int nChannel, int nAxisID)
{
    (void)nCanID;
    (void)nChannel;
    if (!begin_ins(iThreadID))
        return;
    if (nAxisID < 0 || nAxisID >= AXIS_COUNT)
        queue_error(iThreadID, 4, "axis out of range");
    else
        axis_mapped[nAxisID] = 1;
}

void SET_REG_VAL(int iThreadID, int nRegID, double fVal)
{
    if (begin_ins(iThreadID) && reg_ok(iThreadID, nRegID))
        regs[iThreadID][nRegID] = fVal;
}

void ADD_R_C(int iThreadID, int nSourceReg, int nDestReg, double fVal)
{
    if (begin_ins(iThreadID) && reg_ok(iThreadID, nSourceReg) && reg_ok(iThreadID, nDestReg))
        regs[iThreadID][nDestReg] = regs[iThreadID][nSourceReg] + fVal;
}

void SGO(int iThreadID, int nAxisID, double fTargetPos)
{
    char sMsg[96];
    if (!begin_ins(iThreadID))
        return;
    if (nAxisID < 0 || nAxisID >= AXIS_COUNT || !axis_mapped[nAxisID]) {
        snprintf(sMsg, sizeof sMsg, "SGO: axis %d is not mapped", nAxisID);
        queue_error(iThreadID, 5, sMsg);
        return;
    }
    axis_pos[nAxisID] = fTargetPos;
}

/* Hands out the oldest queued error as UTF-16 text and removes it; gives 1 then, else 0. */
int GetError(int *iThreadID, int64_t *nInsPointer, const uint16_t **pErrorStr, int *nErrorStrLen, int *nErrorCode)
{
    static uint16_t sText[160];
    int found = 0;
    *pErrorStr = NULL;
    pthread_mutex_lock(&error_lock);
    if (nErrors > 0) {
        error *e = &errors[nErrorHead];
        nErrorHead = (nErrorHead + 1) % ERROR_QUEUE;
        nErrors--;
        int n = 0;
        for (; e->sMsg[n]; n++)
            sText[n] = (unsigned char)e->sMsg[n];
        sText[n] = 0;
        *iThreadID = e->iThreadID;
        *nInsPointer = e->nIns;
        *nErrorStrLen = n;
        *nErrorCode = e->nCode;
        *pErrorStr = sText;
        found = 1;
    }
    pthread_mutex_unlock(&error_lock);
    return found;
}

void OpenCloseErrorMsgAutoAssert(int beOpen)
{
    error_auto_assert = beOpen;
}
