/*
 * Stand-in for the digitizer board library (CAENDPPLib.dll) that src/connectDevice.cs calls.
 * The real library drives digitizer hardware and can't be had here. This one simulates, in
 * memory and without any network use:
 *   - one library handle and up to MAX_NUMB boards added over USB/optical links, or over Ethernet
 *     and "attached" remote instances only at a loopback address (anything else is refused);
 *   - every board is a DT5780-like board (family 7) with 2 channels, a 10-bit energy range
 *     (1024 bins), 2 input ranges and 2 HV channels;
 *   - per channel: acquisition start/arm/stop, real time advancing while running, events drawn
 *     from a Gaussian line on a falling continuum with a fixed dead-time fraction, stop criteria,
 *     statistics, DAQ info, temperature and waveforms sized by the stored record length (in ns,
 *     with 10 ns samples);
 *   - per board: the stored configuration, ADC calibration (refused while acquiring), and HV
 *     channels whose VMON ramps towards VSET while powered.
 * Structs mirror the C# declarations field by field (Analyzer.cs, connectDevice.cs), so sizes
 * and offsets agree with Marshal.SizeOf on x86-64 and arm64.
 */
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <time.h>

#define MAX_NUMB 20
#define MAX_NUMCHB 16
#define MAX_NUMCHB_COINCIDENCE 17
#define MAX_GPIO_NUM 2
#define MAX_GW 1000
#define MAX_LISTFILE_LENGTH 155
#define MAX_RUNNAME 128
#define MAX_HISTO_BINS 32768
#define BOARD_CHANNELS 2
#define BOARD_HV_CHANNELS 2
#define SAMPLE_NS 10 /* sample period; record length and pre-trigger are set in ns */

enum {
    RET_OK = 0, RET_GenericError = -100, RET_InvalidHandle = -106, RET_BoardInitFail = -108,
    RET_InvalidParameter = -110, RET_InvalidBoardIndex = -116, RET_InvalidChannelIndex = -117,
    RET_NoBoardsAdded = -119, RET_NumBins = -128, RET_InvalidHVChannel = -134, RET_CommandNotAllowed = -145
};
enum { LINK_USB = 0, LINK_OPTICAL = 1, LINK_ETH = 2, LINK_SERIAL = 3 };
enum { ACQ_STOPPED = 0, ACQ_RUNNING = 1, ACQ_ARMED = 2 };
enum { STOP_MANUAL = 0, STOP_LIVE = 1, STOP_REAL = 2, STOP_COUNTS = 3 };

/* ---- structs mirroring the C# declarations ---- */
typedef struct { int32_t LinkType; int32_t LinkNum; int32_t ConetNode; uint32_t VMEBaseAddress; uint8_t ETHAddress[256]; } ConnectionParams;
typedef struct { int32_t type; double minimum, maximum, resolution; double values[15]; uint32_t valuesCount; int32_t units; } ParamInfo;
typedef struct { ParamInfo VSetInfo, ISetInfo, RampUpInfo, RampDownInfo, VMaxInfo, VMonInfo, IMonInfo, VExtInfo, RTMPInfo; int32_t HVRangeCode; } HVRangeInfo;
typedef struct { int32_t HVFamilyCode; int32_t NumRanges; HVRangeInfo RangeInfos[3]; } HVChannelInfo;
typedef struct {
    uint8_t ModelName[12]; int32_t Model; uint32_t Channels; uint8_t ROC_FirmwareRel[20]; uint8_t AMC_FirmwareRel[20];
    uint8_t License[17]; uint32_t SerialNumber; uint8_t Status; int32_t FamilyCode; uint32_t HVChannels; uint32_t FormFactor;
    uint32_t PCB_Revision; uint32_t ADC_NBits; uint32_t Energy_MaxNBits; uint32_t USBOption, ETHOption, WIFIOption, BTOption,
    POEOption, GPSOption; uint32_t InputRangeNum; int32_t InputRanges[15]; double Tsample;
    uint32_t SupportedVirtualProbes1[20]; uint32_t NumVirtualProbes1; uint32_t SupportedVirtualProbes2[20]; uint32_t NumVirtualProbes2;
    uint32_t SupportedDigitalProbes1[20]; uint32_t NumDigitalProbes1; uint32_t SupportedDigitalProbes2[20]; uint32_t NumDigitalProbes2;
    int32_t DPPCodeMaj, DPPCodeMin; HVChannelInfo HVChannelInfo[2]; uint32_t NumMonOutProbes; uint32_t SupportedMonOutProbes[20];
} Info;
typedef struct { double VSet, ISet, RampUp, RampDown, VMax; int32_t PWDownMode; } HVChannelConfig;
typedef struct { double ThroughputRate; uint32_t SaturationFlag; double SaturationPerc, PulseDeadTime, RealRate; uint32_t PeakingTime; } Statistics;
typedef struct { int32_t ACQStatus; int32_t RunLoop; int32_t RunState; int64_t RunElapsedTimeSec; int32_t TotEvtCount; int64_t DeadTimeNs; int32_t GainStatus; int32_t RunID; } DAQInfo;

typedef struct { int32_t enabled, LLD, ULD; } TempCorrParams;
typedef struct { int32_t Mode; int32_t SigOut; uint8_t DACInvert; uint32_t DACOffset; } GPIO;
typedef struct { GPIO GPIOs[MAX_GPIO_NUM]; int32_t TRGControl; int32_t GPIOLogic; uint32_t TimeWindow, TransResetLength, TransResetPeriod; } GPIOConfig;
typedef struct { int32_t trigK, trigm, trigMODE, energyFilterMode; int32_t InputImpedance; uint32_t CRgain, TRgain, SaturationHoldoff; GPIOConfig GPIOConfig; } ExtraParameters;
typedef struct {
    int32_t M[MAX_NUMCHB], m[MAX_NUMCHB], k[MAX_NUMCHB], ftd[MAX_NUMCHB], a[MAX_NUMCHB], b[MAX_NUMCHB], thr[MAX_NUMCHB],
        nsbl[MAX_NUMCHB], nspk[MAX_NUMCHB], pkho[MAX_NUMCHB], blho[MAX_NUMCHB], trgho[MAX_NUMCHB], dgain[MAX_NUMCHB];
    float enf[MAX_NUMCHB];
    int32_t decimation[MAX_NUMCHB], enskim[MAX_NUMCHB], eskimlld[MAX_NUMCHB], eskimuld[MAX_NUMCHB], blrclip[MAX_NUMCHB],
        dcomp[MAX_NUMCHB], trapbsl[MAX_NUMCHB];
    uint32_t pz_dac[MAX_NUMCHB], inh_length[MAX_NUMCHB];
    ExtraParameters X770_extraparameters[MAX_NUMCHB];
} PHAParams;
typedef struct { int32_t dualTraceMode, vp1, vp2, dp1, dp2, recordLength, preTrigger, probeTrigger, probeSelfTriggerVal; } WaveformParams;
typedef struct { uint8_t enabled; int32_t saveMode; uint8_t fileName[MAX_LISTFILE_LENGTH]; uint32_t maxBuffNumEvents; uint32_t saveMask; uint8_t enableFakes; } ListParams;
typedef struct { uint8_t RunName[MAX_RUNNAME]; int32_t RunDurationSec, PauseSec, CyclesCount; uint8_t SaveLists, GPSEnable, ClearHistos; } RunSpecs;
typedef struct { uint32_t CoincChMask, MajLevel, TrgWin; int32_t CoincOp, CoincLogic; } CoincParams;
typedef struct { uint32_t GateEnable, ShapeTime; int32_t Polarity, GateLogic; } GateParams;
typedef struct { int32_t SpectrumMode; uint32_t TimeScale; } SpectrumControl;
typedef struct { uint32_t Enabled; int32_t ResetDetectionMode; uint32_t thrhold, reslenmin, reslength; } TRReset;
typedef struct { int32_t channel, enabled, probe; } MonOutParams;
typedef struct {
    int32_t GWn; uint32_t GWaddr[MAX_GW], GWdata[MAX_GW], GWmask[MAX_GW]; int32_t ChannelMask;
    int32_t PulsePolarity[MAX_NUMCHB]; int32_t DCoffset[MAX_NUMCHB]; TempCorrParams TempCorrParameters[MAX_NUMCHB];
    int32_t InputCoupling[MAX_NUMCHB]; int32_t EventAggr; PHAParams DPPParams; int32_t IOlev; WaveformParams WFParams;
    ListParams ListParams; RunSpecs RunSpecifications; CoincParams CoincParams[MAX_NUMCHB_COINCIDENCE];
    GateParams GateParams[MAX_NUMCHB]; SpectrumControl SpectrumControl[MAX_NUMCHB]; TRReset ResetDetector[MAX_NUMCHB];
    MonOutParams MonOutParams;
} DgtzParams;

/* ---- simulated state ---- */
typedef struct {
    int state;                   /* ACQ_* */
    double real_s, dead_s;       /* accumulated times */
    double last;                 /* monotonic time of the last update while running */
    double pending;              /* fractional events not yet histogrammed */
    uint32_t nbins, histo[MAX_HISTO_BINS];
    int stopCrit; uint64_t stopValue;
    int inputRange;
    uint64_t rng;
} Channel;
typedef struct { HVChannelConfig config; int on; int range; int inhibitPolarity; double vmon, last; } HVChannel;
typedef struct { int used; uint32_t serial; int acqMode; DgtzParams params; Channel ch[BOARD_CHANNELS]; HVChannel hv[BOARD_HV_CHANNELS]; } Board;

static int g_handle = -1;
static int g_numBoards = 0;
static Board g_boards[MAX_NUMB];

static const double EVENT_RATE = 2000.0;      /* input rate, counts per second */
static const double DEAD_FRACTION = 0.03;     /* dead time share of the real time */

static double now_s(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec * 1e-9;
}

static double uniform(uint64_t *s)
{
    *s ^= *s << 13; *s ^= *s >> 7; *s ^= *s << 17;
    return ((*s >> 11) + 0.5) * (1.0 / 9007199254740992.0);
}

/* One event: a Gaussian line at 45% of the range on an exponentially falling continuum. */
static uint32_t draw_bin(Channel *c)
{
    double x;
    if (uniform(&c->rng) < 0.3)
        x = c->nbins * 0.45 + c->nbins * 0.006 * sqrt(-2.0 * log(uniform(&c->rng))) * cos(6.283185307179586 * uniform(&c->rng));
    else
        x = -log(uniform(&c->rng)) * c->nbins / 4.0;
    if (x < 0) x = 0;
    if (x >= c->nbins) x = c->nbins - 1;
    return (uint32_t)x;
}

static uint64_t total_counts(const Channel *c)
{
    uint64_t t = 0;
    for (uint32_t i = 0; i < c->nbins; i++) t += c->histo[i];
    return t;
}

/* Advances a running channel to now, honouring its stop criterion. */
static void advance(Channel *c)
{
    if (c->state != ACQ_RUNNING) return;
    double t = now_s(), dt = t - c->last;
    c->last = t;
    double limit = -1;
    /* Time criteria are in nanoseconds. */
    if (c->stopCrit == STOP_REAL) limit = c->stopValue * 1e-9 - c->real_s;
    else if (c->stopCrit == STOP_LIVE) limit = (c->stopValue * 1e-9 - (c->real_s - c->dead_s)) / (1.0 - DEAD_FRACTION);
    if (limit < 0 && c->stopCrit != STOP_MANUAL && c->stopCrit != STOP_COUNTS) limit = 0;
    if (limit >= 0 && dt >= limit) { dt = limit; c->state = ACQ_STOPPED; }
    c->real_s += dt;
    c->dead_s += dt * DEAD_FRACTION;
    c->pending += dt * (1.0 - DEAD_FRACTION) * EVENT_RATE;
    uint64_t counts = total_counts(c);
    while (c->pending >= 1.0) {
        c->pending -= 1.0;
        c->histo[draw_bin(c)]++;
        if (c->stopCrit == STOP_COUNTS && ++counts >= c->stopValue) { c->state = ACQ_STOPPED; c->pending = 0; break; }
    }
}

static Channel *channel_at(int handle, int ch, int *ret)
{
    *ret = RET_OK;
    if (handle != g_handle || g_handle < 0) { *ret = RET_InvalidHandle; return NULL; }
    int b = ch / BOARD_CHANNELS;
    if (ch < 0 || b >= g_numBoards || !g_boards[b].used) { *ret = RET_InvalidChannelIndex; return NULL; }
    Channel *c = &g_boards[b].ch[ch % BOARD_CHANNELS];
    advance(c);
    return c;
}

static Board *board_at(int handle, int b, int *ret)
{
    *ret = RET_OK;
    if (handle != g_handle || g_handle < 0) { *ret = RET_InvalidHandle; return NULL; }
    if (b < 0 || b >= g_numBoards || !g_boards[b].used) { *ret = RET_InvalidBoardIndex; return NULL; }
    return &g_boards[b];
}

static HVChannel *hv_at(int handle, int b, int ch, int *ret)
{
    Board *brd = board_at(handle, b, ret);
    if (!brd) return NULL;
    if (ch < 0 || ch >= BOARD_HV_CHANNELS) { *ret = RET_InvalidHVChannel; return NULL; }
    HVChannel *h = &brd->hv[ch];
    /* VMON ramps towards VSET (or 0 when off) at the configured ramp rates. */
    double t = now_s(), dt = t - h->last, target = h->on ? h->config.VSet : 0.0;
    h->last = t;
    double step = (target > h->vmon ? h->config.RampUp : h->config.RampDown) * dt;
    if (fabs(target - h->vmon) <= step) h->vmon = target;
    else h->vmon += target > h->vmon ? step : -step;
    return h;
}

static int board_acquiring(const Board *b)
{
    for (int i = 0; i < BOARD_CHANNELS; i++) if (b->ch[i].state != ACQ_STOPPED) return 1;
    return 0;
}

static int is_loopback(const char *ip)
{
    return strncmp(ip, "127.", 4) == 0 || strcmp(ip, "localhost") == 0 || strcmp(ip, "::1") == 0;
}

static int add_board(void)
{
    if (g_numBoards >= MAX_NUMB) return -1;
    Board *b = &g_boards[g_numBoards];
    memset(b, 0, sizeof(*b));
    b->used = 1;
    b->serial = 1000 + g_numBoards;
    b->acqMode = 1;                                  /* histogram mode, both channels enabled */
    b->params.ChannelMask = (1 << BOARD_CHANNELS) - 1;
    b->params.WFParams.recordLength = 5000;
    b->params.WFParams.preTrigger = 500;
    for (int i = 0; i < BOARD_CHANNELS; i++) {
        b->ch[i].nbins = 1024;
        b->ch[i].rng = 0x9E3779B97F4A7C15ull ^ (uint64_t)(g_numBoards * BOARD_CHANNELS + i + 1);
    }
    for (int i = 0; i < BOARD_HV_CHANNELS; i++) {
        b->hv[i].config.RampUp = 50; b->hv[i].config.RampDown = 50; b->hv[i].config.VMax = 5000; b->hv[i].last = now_s();
    }
    return g_numBoards++;
}

/* ---- library ---- */
int CAENDPP_InitLibrary(int32_t *handle, int32_t logSevMask)
{
    (void)logSevMask;
    g_handle = 1; g_numBoards = 0;
    *handle = g_handle;
    return RET_OK;
}

int CAENDPP_EndLibrary(int32_t handle)
{
    if (handle != g_handle) return RET_InvalidHandle;
    g_handle = -1; g_numBoards = 0;
    return RET_OK;
}

int CAENDPP_SetLoggerSeverityMask(int32_t handle, int32_t mask) { (void)mask; return handle == g_handle ? RET_OK : RET_InvalidHandle; }
int CAENDPP_GetLoggerSeverityMask(int32_t handle, int32_t *mask) { *mask = 0; return handle == g_handle ? RET_OK : RET_InvalidHandle; }

int CAENDPP_AddBoard(int32_t handle, ConnectionParams cp, int32_t *boardId)
{
    if (handle != g_handle) return RET_InvalidHandle;
    if (cp.LinkType == LINK_ETH) {
        char ip[257];
        memcpy(ip, cp.ETHAddress, 256); ip[256] = 0;
        if (!is_loopback(ip)) return RET_BoardInitFail;
    }
    int id = add_board();
    if (id < 0) return RET_BoardInitFail;
    *boardId = id;
    return RET_OK;
}

int CAENDPP_AttachBoards(const char *ip, uint16_t port, int32_t *handle, int32_t *numBrd, int32_t *brdIds)
{
    (void)port;
    *numBrd = 0;
    if (!is_loopback(ip)) return RET_BoardInitFail;
    g_handle = 1; g_numBoards = 0;
    brdIds[0] = add_board();
    *handle = g_handle;
    *numBrd = 1;
    return RET_OK;
}

int CAENDPP_GetDPPInfo(int32_t handle, int32_t boardId, Info *info)
{
    int ret; Board *b = board_at(handle, boardId, &ret);
    if (!b) return ret;
    memset(info, 0, sizeof(*info));
    strcpy((char *)info->ModelName, "DT5780");
    info->Model = 21;
    info->Channels = BOARD_CHANNELS;
    strcpy((char *)info->ROC_FirmwareRel, "4.5.13");
    strcpy((char *)info->AMC_FirmwareRel, "128.64.2");
    strcpy((char *)info->License, "SIMULATED");
    info->SerialNumber = b->serial;
    info->Status = 3;
    info->FamilyCode = 7;
    info->HVChannels = BOARD_HV_CHANNELS;
    info->ADC_NBits = 14;
    info->Energy_MaxNBits = 10;
    info->USBOption = 1;
    info->InputRangeNum = 2;
    info->InputRanges[0] = 0; info->InputRanges[1] = 1;
    info->Tsample = SAMPLE_NS;
    info->NumVirtualProbes1 = 2; info->SupportedVirtualProbes1[1] = 1;
    info->NumVirtualProbes2 = 1;
    info->NumDigitalProbes1 = 2; info->SupportedDigitalProbes1[1] = 1;
    info->NumDigitalProbes2 = 1;
    info->DPPCodeMaj = 128;
    for (int i = 0; i < BOARD_HV_CHANNELS; i++) {
        HVChannelInfo *hv = &info->HVChannelInfo[i];
        hv->NumRanges = 1;
        HVRangeInfo *r = &hv->RangeInfos[0];
        ParamInfo *p[] = { &r->VSetInfo, &r->ISetInfo, &r->RampUpInfo, &r->RampDownInfo, &r->VMaxInfo, &r->VMonInfo, &r->IMonInfo, &r->VExtInfo, &r->RTMPInfo };
        double max[] = { 5000, 300, 500, 500, 5000, 5000, 300, 10, 100 };
        for (int k = 0; k < 9; k++) { p[k]->maximum = max[k]; p[k]->resolution = k == 1 || k == 6 ? 0.01 : 1; }
    }
    return RET_OK;
}

int CAENDPP_CheckBoardCommunication(int32_t handle, int32_t boardId) { int ret; board_at(handle, boardId, &ret); return ret; }

int CAENDPP_SetBoardConfiguration(int32_t handle, int32_t boardId, int32_t acqMode, const DgtzParams *params)
{
    int ret; Board *b = board_at(handle, boardId, &ret);
    if (!b) return ret;
    b->acqMode = acqMode;
    b->params = *params;
    return RET_OK;
}

int CAENDPP_GetBoardConfiguration(int32_t handle, int32_t boardId, int32_t *acqMode, DgtzParams *params)
{
    int ret; Board *b = board_at(handle, boardId, &ret);
    if (!b) return ret;
    *acqMode = b->acqMode;
    *params = b->params;
    return RET_OK;
}

int CAENDPP_ResetConfiguration(int32_t handle, int32_t boardId)
{
    int ret; Board *b = board_at(handle, boardId, &ret);
    if (!b) return ret;
    memset(&b->params, 0, sizeof(b->params));
    return RET_OK;
}

int CAENDPP_SetInputRange(int32_t handle, int32_t ch, int32_t range)
{
    int ret; Channel *c = channel_at(handle, ch, &ret);
    if (!c) return ret;
    if (range < 0 || range > 1) return RET_InvalidParameter;
    c->inputRange = range;
    return RET_OK;
}

int CAENDPP_GetInputRange(int32_t handle, int32_t ch, int32_t *range)
{
    int ret; Channel *c = channel_at(handle, ch, &ret);
    if (c) *range = c->inputRange;
    return ret;
}

/* ---- acquisition ---- */
typedef void (*channel_op)(Channel *c);
static void op_start(Channel *c) { if (c->state != ACQ_RUNNING) { c->state = ACQ_RUNNING; c->last = now_s(); } }
static void op_arm(Channel *c) { if (c->state == ACQ_STOPPED) c->state = ACQ_ARMED; }
static void op_stop(Channel *c) { c->state = ACQ_STOPPED; }
static void op_clear(Channel *c) { memset(c->histo, 0, sizeof(c->histo)); c->real_s = c->dead_s = c->pending = 0; c->last = now_s(); }

/* Applies an operation to one channel, or to every channel when ch is -1. */
static int for_channels(int32_t handle, int32_t ch, channel_op op)
{
    int ret;
    if (ch == -1) {
        if (handle != g_handle) return RET_InvalidHandle;
        for (int b = 0; b < g_numBoards; b++)
            for (int i = 0; i < BOARD_CHANNELS; i++) { advance(&g_boards[b].ch[i]); op(&g_boards[b].ch[i]); }
        return RET_OK;
    }
    Channel *c = channel_at(handle, ch, &ret);
    if (c) op(c);
    return ret;
}

int CAENDPP_StartAcquisition(int32_t handle, int32_t ch) { return for_channels(handle, ch, op_start); }
int CAENDPP_ArmAcquisition(int32_t handle, int32_t ch) { return for_channels(handle, ch, op_arm); }
int CAENDPP_StopAcquisition(int32_t handle, int32_t ch) { return for_channels(handle, ch, op_stop); }
int CAENDPP_ClearCurrentHistogram(int32_t handle, int32_t ch) { return for_channels(handle, ch, op_clear); }

int CAENDPP_IsChannelAcquiring(int32_t handle, int32_t ch, int32_t *status)
{
    int ret; Channel *c = channel_at(handle, ch, &ret);
    if (c) *status = c->state;
    return ret;
}

int CAENDPP_IsBoardAcquiring(int32_t handle, int32_t boardId, int32_t *acquiring)
{
    int ret; Board *b = board_at(handle, boardId, &ret);
    if (!b) return ret;
    for (int i = 0; i < BOARD_CHANNELS; i++) advance(&b->ch[i]);
    *acquiring = board_acquiring(b);
    return RET_OK;
}

int CAENDPP_SetStopCriteria(int32_t handle, int32_t ch, int32_t crit, uint64_t value)
{
    int ret; Channel *c = channel_at(handle, ch, &ret);
    if (!c) return ret;
    if (crit < STOP_MANUAL || crit > STOP_COUNTS) return RET_InvalidParameter;
    c->stopCrit = crit;
    c->stopValue = value;
    return RET_OK;
}

int CAENDPP_GetStopCriteria(int32_t handle, int32_t ch, int32_t *crit, uint64_t *value)
{
    int ret; Channel *c = channel_at(handle, ch, &ret);
    if (!c) return ret;
    *crit = c->stopCrit;
    *value = c->stopValue;
    return RET_OK;
}

int CAENDPP_GetCurrentHistogram(int32_t handle, int32_t ch, uint32_t *histo, uint32_t *counts, uint64_t *realTime_ns, uint64_t *deadTime_ns, int32_t *acqStatus)
{
    int ret; Channel *c = channel_at(handle, ch, &ret);
    if (!c) return ret;
    memcpy(histo, c->histo, c->nbins * sizeof(uint32_t));
    *counts = (uint32_t)total_counts(c);
    *realTime_ns = (uint64_t)(c->real_s * 1e9);
    *deadTime_ns = (uint64_t)(c->dead_s * 1e9);
    *acqStatus = c->state;
    return RET_OK;
}

int CAENDPP_SetHistogram(int32_t handle, int32_t ch, int32_t histoIndex, uint64_t realTime_ns, uint64_t deadTime_ns, uint32_t nbins, const uint32_t *histo)
{
    int ret; Channel *c = channel_at(handle, ch, &ret);
    if (!c) return ret;
    if (histoIndex != 0) return RET_InvalidParameter;
    if (nbins == 0 || nbins > MAX_HISTO_BINS || (nbins & (nbins - 1))) return RET_NumBins;
    c->nbins = nbins;
    memcpy(c->histo, histo, nbins * sizeof(uint32_t));
    c->real_s = realTime_ns * 1e-9;
    c->dead_s = deadTime_ns * 1e-9;
    return RET_OK;
}

int CAENDPP_GetAcqStats(int32_t handle, int32_t ch, Statistics *stats)
{
    int ret; Channel *c = channel_at(handle, ch, &ret);
    if (!c) return ret;
    int running = c->state == ACQ_RUNNING;
    memset(stats, 0, sizeof(*stats));
    stats->RealRate = running ? EVENT_RATE : 0;
    stats->ThroughputRate = running ? EVENT_RATE * (1.0 - DEAD_FRACTION) : 0;
    stats->PulseDeadTime = running ? DEAD_FRACTION * 100.0 : 0;
    stats->PeakingTime = 1000;
    return RET_OK;
}

int CAENDPP_GetDAQInfo(int32_t handle, int32_t ch, DAQInfo *info)
{
    int ret; Channel *c = channel_at(handle, ch, &ret);
    if (!c) return ret;
    memset(info, 0, sizeof(*info));
    info->ACQStatus = c->state == ACQ_STOPPED ? 0 : 1;
    info->RunState = info->ACQStatus;
    info->RunElapsedTimeSec = (int64_t)c->real_s;
    info->TotEvtCount = (int32_t)total_counts(c);
    info->DeadTimeNs = (int64_t)(c->dead_s * 1e9);
    info->RunID = 1;
    return RET_OK;
}

int CAENDPP_GetChannelTemperature(int32_t handle, int32_t ch, double *temp)
{
    int ret; Channel *c = channel_at(handle, ch, &ret);
    if (!c) return ret;
    if (board_acquiring(&g_boards[ch / BOARD_CHANNELS])) return RET_CommandNotAllowed;
    *temp = 35.0 + (ch % BOARD_CHANNELS) * 0.5;
    return RET_OK;
}

int CAENDPP_BoardADCCalibration(int32_t handle, int32_t boardId)
{
    int ret; Board *b = board_at(handle, boardId, &ret);
    if (!b) return ret;
    for (int i = 0; i < BOARD_CHANNELS; i++) advance(&b->ch[i]);
    return board_acquiring(b) ? RET_CommandNotAllowed : RET_OK;
}

/* Waveforms: a pulse with an exponential tail on a baseline, record length from the stored configuration. */
int CAENDPP_GetWaveform(int32_t handle, int32_t ch, int16_t autoTrg, int16_t *at1, int16_t *at2, uint8_t *dt1, uint8_t *dt2, uint32_t *ns, double *tsample)
{
    (void)autoTrg;
    int ret; Channel *c = channel_at(handle, ch, &ret);
    if (!c) return ret;
    Board *b = &g_boards[ch / BOARD_CHANNELS];
    int len = b->params.WFParams.recordLength / SAMPLE_NS, pre = b->params.WFParams.preTrigger / SAMPLE_NS;
    if (len < 0) len = 0;
    if (pre < 0 || pre >= len) pre = len / 4;
    double amp = 200 + 2000 * uniform(&c->rng);
    for (int i = 0; i < len; i++) {
        double t = i - pre, pulse = t < 0 ? 0 : amp * exp(-t / (len / 8.0 + 1));
        at1[i] = (int16_t)(100 + pulse);
        at2[i] = (int16_t)(t < 0 ? 0 : amp * (t < len / 10.0 ? t / (len / 10.0) : 1.0));
        dt1[i] = t >= 0 && t < 2;
        dt2[i] = t >= 0 && t < len / 10.0;
    }
    *ns = (uint32_t)len;
    *tsample = SAMPLE_NS;
    return RET_OK;
}

int CAENDPP_GetParameterInfo(int32_t handle, int32_t ch, int32_t param, ParamInfo *info)
{
    int ret; channel_at(handle, ch, &ret);
    if (ret) return ret;
    memset(info, 0, sizeof(*info));
    info->type = 0;
    info->minimum = 0;
    info->maximum = param == 0 ? 25000 : param == 1 ? 12500 : 65535;
    info->resolution = param <= 1 ? 10 : 1;
    return RET_OK;
}

/* ---- high voltage ---- */
int CAENDPP_GetHVChannelConfiguration(int32_t handle, int32_t b, int32_t ch, HVChannelConfig *config)
{
    int ret; HVChannel *h = hv_at(handle, b, ch, &ret);
    if (h) *config = h->config;
    return ret;
}

int CAENDPP_SetHVChannelConfiguration(int32_t handle, int32_t b, int32_t ch, HVChannelConfig config)
{
    int ret; HVChannel *h = hv_at(handle, b, ch, &ret);
    if (!h) return ret;
    if (config.VSet < 0 || config.VSet > h->config.VMax) return RET_InvalidParameter;
    double vmax = h->config.VMax;
    h->config = config;
    h->config.VMax = vmax;
    return RET_OK;
}

int CAENDPP_SetHVChannelVMax(int32_t handle, int32_t b, int32_t ch, double vmax)
{
    int ret; HVChannel *h = hv_at(handle, b, ch, &ret);
    if (!h) return ret;
    if (vmax < 0) return RET_InvalidParameter;
    h->config.VMax = vmax;
    if (h->config.VSet > vmax) h->config.VSet = vmax;
    return RET_OK;
}

int CAENDPP_ReadHVChannelMonitoring(int32_t handle, int32_t b, int32_t ch, double *vmon, double *imon)
{
    int ret; HVChannel *h = hv_at(handle, b, ch, &ret);
    if (!h) return ret;
    *vmon = h->vmon;
    *imon = h->vmon * 0.01;      /* a 100 MOhm load, in uA */
    return RET_OK;
}

/* Status word: bit 0 on, bit 1 ramping up, bit 2 ramping down. */
int CAENDPP_GetHVChannelStatus(int32_t handle, int32_t b, int32_t ch, uint16_t *status)
{
    int ret; HVChannel *h = hv_at(handle, b, ch, &ret);
    if (!h) return ret;
    double target = h->on ? h->config.VSet : 0.0;
    *status = (uint16_t)((h->on ? 1 : 0) | (h->vmon < target ? 2 : 0) | (h->vmon > target ? 4 : 0));
    return RET_OK;
}

int CAENDPP_GetHVStatusString(int32_t handle, int32_t b, uint16_t status, char *text)
{
    int ret; board_at(handle, b, &ret);
    if (ret) return ret;
    strcpy(text, status & 1 ? "ON" : "OFF");
    if (status & 2) strcat(text, " RampUp");
    if (status & 4) strcat(text, " RampDown");
    return RET_OK;
}

int CAENDPP_SetHVRange(int32_t handle, int32_t b, int32_t ch, int32_t range)
{
    int ret; HVChannel *h = hv_at(handle, b, ch, &ret);
    if (!h) return ret;
    if (range < 0 || range > 2) return RET_InvalidParameter;
    h->range = range;
    return RET_OK;
}

int CAENDPP_GetHVRange(int32_t handle, int32_t b, int32_t ch, int32_t *range)
{
    int ret; HVChannel *h = hv_at(handle, b, ch, &ret);
    if (h) *range = h->range;
    return ret;
}

int CAENDPP_GetHVChannelPowerOn(int32_t handle, int32_t b, int32_t ch, uint32_t *on)
{
    int ret; HVChannel *h = hv_at(handle, b, ch, &ret);
    if (h) *on = (uint32_t)h->on;
    return ret;
}

int CAENDPP_SetHVChannelPowerOn(int32_t handle, int32_t b, int32_t ch, int32_t on)
{
    int ret; HVChannel *h = hv_at(handle, b, ch, &ret);
    if (h) h->on = on != 0;
    return ret;
}

int CAENDPP_SetHVInhibitPolarity(int32_t handle, int32_t b, int32_t ch, int32_t polarity)
{
    int ret; HVChannel *h = hv_at(handle, b, ch, &ret);
    if (h) h->inhibitPolarity = polarity;
    return ret;
}

int CAENDPP_GetHVInhibitPolarity(int32_t handle, int32_t b, int32_t ch, int32_t *polarity)
{
    int ret; HVChannel *h = hv_at(handle, b, ch, &ret);
    if (h) *polarity = h->inhibitPolarity;
    return ret;
}
