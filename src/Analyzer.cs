/*
 * Declares the enumerations and value structs that carry settings, status and identity data for an
 * acquisition device with optional high-voltage channels. The CAENDPP_-prefixed types have
 * sequential layouts, fixed inline arrays and integer codes shaped for passing by value across a
 * platform-invoke boundary. A smaller set of application-side enums serves dialogs, spectrum
 * saving and run summaries. There are no methods. The structs nest: CAENDPP_Info_t embeds
 * CAENDPP_HVChannelInfo_t, which embeds CAENDPP_HVRangeInfo_t, which embeds CAENDPP_ParamInfo_t,
 * so a layout change in any inner struct shifts every outer one. Description attributes attach
 * display text that reflection can read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace welroNor
{
    public enum CAENDPP_CoincOp_t
    {
        CAENDPP_CoincOp_OR = 0,
        CAENDPP_CoincOp_AND = 1,
        CAENDPP_CoincOp_MAJ = 2
    };

    /// <summary>
    /// Fields are laid out in declaration order, since C# structs default to sequential layout, so
    /// reordering or retyping a field changes the bytes the unmanaged side sees. The four leading
    /// 4-byte fields take offsets 0 to 15 and the inline buffer follows at 16, for 272 bytes in
    /// all.
    /// </summary>
    public struct CAENDPP_ConnectionParams_t
    {
        internal CAENDPP_ConnectionType LinkType;
        internal int LinkNum;
        internal int ConetNode;
        internal uint VMEBaseAddress;
        /// <summary>
        /// ByValArray embeds the array inline instead of as a pointer. The managed array should
        /// therefore be allocated with 256 elements before the struct is marshaled, because a
        /// shorter array cannot fill the fixed slot.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        internal byte[] ETHAddress;
    };

    /// <summary>
    /// Description text need not match the member name; for example, CAENDPP_Serial is shown as
    /// "Mini USB". Look members up by value, not by comparing that text to the name.
    /// </summary>
    public enum CAENDPP_ConnectionType
    {
        [Description("USB")]
        CAENDPP_USB = 0,
        
        [Description("Optical")]
        CAENDPP_PCI_OpticalLink = 1,
        
        [Description("Ethernet")]
        CAENDPP_ETH = 2,
        
        [Description("Mini USB")]
        CAENDPP_Serial = 3
    };

    /// <summary>
    /// Natural alignment places both Int64 fields on 8-byte boundaries, so four padding bytes
    /// follow RunState and four follow TotEvtCount. Offsets run 0, 4, 8, 16, 24, 32, 40 and 44, and
    /// the struct takes 48 bytes, which the unmanaged definition has to agree with.
    /// </summary>
    public struct CAENDPP_DAQInfo_t
    {
        internal CAENDPP_RunState_t ACQStatus;
        internal Int32 RunLoop ;
        internal CAENDPP_RunState_t RunState;
        internal Int64 RunElapsedTimeSec;
        internal Int32 TotEvtCount;
        internal Int64 DeadTimeNs;
        internal CAENDPP_GainStabilizationStatus_t GainStatus;
        internal Int32 RunID;
    };

    public enum CAENDPP_ExtLogic_t
    {
        [Description("Veto")]
        CAENDPP_Ext_Veto = 0,
        
        [Description("Gate")]
        CAENDPP_Ext_Gate = 1
    };

    public enum CAENDPP_GPIOLogic_t
    {
        [Description("AND")]
        CAENDPP_GPIOLogic_AND = 0,
        
        [Description("OR")]
        CAENDPP_GPIOLogic_OR = 1
    };

    /// <summary>
    /// No member holds 1. A raw 1 cast to this type is accepted by the cast but matches no name and
    /// has no Description, and Enum.IsDefined returns false for it.
    /// </summary>
    public enum CAENDPP_GPIOMode_t
    {
        [Description("OUT Signal")]
        CAENDPP_GPIOMode_OUTSignal = 0,
        
        [Description("IN Trigger")]
        CAENDPP_GPIOMode_INTrigger = 2,
        
        [Description("IN Reset")]
        CAENDPP_GPIOMode_INReset = 3
    };

    public enum CAENDPP_GainStabilizationStatus_t
    {
        [Description("OFF")]
        CAENDPP_GainStatus_OFF = 0,
       
        [Description("Searching")]
        CAENDPP_GainStatus_Searching = 1,
       
        [Description("Found")]
        CAENDPP_GainStatus_Found = 2,
       
        [Description("Lost")]
        CAENDPP_GainStatus_Lost = 3,
       
        [Description("Following")]
        CAENDPP_GainStatus_Following = 4
    };

    /// <summary>
    /// Members run contiguously from 0 to 9, so numeric order matches declaration order: value 5 is
    /// CAENDPP_GuessConfigStatus_Threshold, and every value below 9 comes before
    /// CAENDPP_GuessConfigStatus_Ready.
    /// </summary>
    public enum CAENDPP_GuessConfigStatus_t
    {
        CAENDPP_GuessConfigStatus_NotRunning = 0,
        CAENDPP_GuessConfigStatus_Started = 1,
        CAENDPP_GuessConfigStatus_PulsePolarity = 2,
        CAENDPP_GuessConfigStatus_DCOffset = 3,
        CAENDPP_GuessConfigStatus_SignalRise = 4,
        CAENDPP_GuessConfigStatus_Threshold = 5,
        CAENDPP_GuessConfigStatus_DecayTime = 6,
        CAENDPP_GuessConfigStatus_Trapezoid = 7,
        CAENDPP_GuessConfigStatus_Baseline = 8,
        CAENDPP_GuessConfigStatus_Ready = 9
    };

    /// <summary>
    /// Five doubles and a 4-byte enum give 44 bytes of data, padded to 48 so the struct keeps
    /// 8-byte alignment inside arrays.
    /// </summary>
    public struct CAENDPP_HVChannelConfig_t
    {
        internal double VSet; // in V
        internal double ISet; // in uA
        internal double RampUp; // in V/s
        internal double RampDown; // in V/s
        internal double VMax; // in V
        internal CAENDPP_PWDownMode_t PWDownMode;
    };

    /// <summary>
    /// RangeInfos has three inline slots whatever NumRanges holds, so the struct size does not
    /// depend on that count: 8 bytes of leading fields plus 3 × 1448 gives 4352 bytes.
    /// </summary>
    public struct CAENDPP_HVChannelInfo_t
    {
        internal CAENDPP_HVFamilyCode_t HVFamilyCode;
        internal Int32 NumRanges;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        internal CAENDPP_HVRangeInfo_t[] RangeInfos ;
    };

    public enum CAENDPP_HVFamilyCode_t
    {
        CAENDPP_HVFamilyCode_V6521 = 0,
        CAENDPP_HVFamilyCode_V6533 = 1,
        CAENDPP_HVFamilyCode_V6519 = 2,
        CAENDPP_HVFamilyCode_V6521H = 3,
        CAENDPP_HVFamilyCode_V6534 = 4,
    };

    /// <summary>
    /// Nine CAENDPP_ParamInfo_t blocks of 160 bytes each are followed by a 4-byte enum. That gives
    /// 1444 bytes, padded to 1448 so the three copies inside CAENDPP_HVChannelInfo_t stay 8-byte
    /// aligned.
    /// </summary>
    public struct CAENDPP_HVRangeInfo_t
    {
        internal CAENDPP_ParamInfo_t VSetInfo;// double
        internal CAENDPP_ParamInfo_t ISetInfo;// float
        internal CAENDPP_ParamInfo_t RampUpInfo;// double
        internal CAENDPP_ParamInfo_t RampDownInfo;// double
        internal CAENDPP_ParamInfo_t VMaxInfo;// double
        internal CAENDPP_ParamInfo_t VMonInfo;// double
        internal CAENDPP_ParamInfo_t IMonInfo;// double
        internal CAENDPP_ParamInfo_t VExtInfo;// double
        internal CAENDPP_ParamInfo_t RTMPInfo;// double
        internal CAENDPP_HVRange_t HVRangeCode;
    };

    public enum CAENDPP_HVRange_t
    {
        [Description("HPGe")]
        CAENDPP_HVRange_HPGe = 0,
       
        [Description("PMT")]
        CAENDPP_HVRange_PMT = 1,
       
        [Description("SD")]
        CAENDPP_HVRange_SD = 2
    };

    public enum CAENDPP_INCoupling_t
    {
        CAENDPP_INCoupling_DC = 0,
        CAENDPP_INCoupling_AC_5us = 1,
        CAENDPP_INCoupling_AC_11us = 2,
        CAENDPP_INCoupling_AC_33us = 3
    };

    public enum CAENDPP_IOLevel_t
    {
        CAENDPP_IOLevel_NIM = 0,
        CAENDPP_IOLevel_TTL = 1
    };

    /// <summary>
    /// CAENDPP_InfoType_Range is 0, so a default or zeroed CAENDPP_ParamInfo_t.type reads as
    /// CAENDPP_InfoType_Range.
    /// </summary>
    public enum CAENDPP_InfoType_t
    {
        CAENDPP_InfoType_Range = 0,
        CAENDPP_InfoType_List = 1
    };

    /// <summary>
    /// This is the largest struct here, with two embedded CAENDPP_HVChannelInfo_t blocks and
    /// several fixed arrays. Each array field needs its SizeConst length before marshaling, and
    /// changing any field shifts the offsets of every field after it.
    /// </summary>
    public struct CAENDPP_Info_t
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        internal byte[] ModelName;
        internal Int32 Model;
        internal UInt32 Channels;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        internal byte[] ROC_FirmwareRel; // x.y.build
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        internal byte[] AMC_FirmwareRel; // x.y.build
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
        internal byte[] License;
        internal UInt32 SerialNumber;
        /// <summary>
        /// Test the bits with a mask. For example, Status 0x01 sets only bit0, so (Status &amp;
        /// 0x02) == 0 for it, while Status 0x03 sets both bits.
        /// </summary>
        internal byte Status; // bit0 : HV present, bit1 : HV OK
        internal Int32 FamilyCode;
        internal UInt32 HVChannels;
        internal UInt32 FormFactor;
        internal UInt32 PCB_Revision;
        internal UInt32 ADC_NBits;
        internal UInt32 Energy_MaxNBits;
        internal UInt32 USBOption;
        internal UInt32 ETHOption;
        internal UInt32 WIFIOption;
        internal UInt32 BTOption;
        internal UInt32 POEOption;
        internal UInt32 GPSOption;
        internal UInt32 InputRangeNum;
        /// <summary>
        /// Each of the 15 slots is marshaled as a 4-byte integer code. Those codes are sparse, so
        /// treat them as identifiers, not array indices.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        internal CAENDPP_InputRange_t[] InputRanges;
        internal double Tsample; // us
        // reporting the available models to select in the PHA for the Digital and Analog probes
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        internal UInt32[] SupportedVirtualProbes1;
        internal UInt32  NumVirtualProbes1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        internal UInt32[] SupportedVirtualProbes2;
        internal UInt32 NumVirtualProbes2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        internal UInt32[] SupportedDigitalProbes1;
        internal UInt32 NumDigitalProbes1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        internal UInt32[] SupportedDigitalProbes2;
        internal UInt32 NumDigitalProbes2;
        internal Int32 DPPCodeMaj;
        internal Int32 DPPCodeMin;
        /// <summary>
        /// These two inline CAENDPP_HVChannelInfo_t blocks take 4352 bytes each, so together they
        /// make up most of the struct's size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        internal CAENDPP_HVChannelInfo_t[] HVChannelInfo;
        internal UInt32 NumMonOutProbes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        internal UInt32[] SupportedMonOutProbes;
    };

    public enum CAENDPP_InputImpedance_t
    {
        CAENDPP_InputImpedance_50O = 0,
        CAENDPP_InputImpedance_1K = 1
    };

    /// <summary>
    /// Values fall in three separate bands, 0 to 20, 93 to 106, and -1, with 21 to 92 unnamed. They
    /// cannot index a dense array or be range-checked with one min/max test. Enum.GetValues lists
    /// -1 last because it sorts by unsigned value.
    /// </summary>
    public enum CAENDPP_InputRange_t
    {
        CAENDPP_InputRange_9_5Vpp = 0,
        CAENDPP_InputRange_3_7Vpp = 1,
        CAENDPP_InputRange_1_4Vpp = 2,
        CAENDPP_InputRange_0_6Vpp = 3,
        CAENDPP_InputRange_3_0Vpp = 4,
        CAENDPP_InputRange_1_0Vpp = 5,
        CAENDPP_InputRange_0_3Vpp = 6,
        CAENDPP_InputRange_10_0Vpp = 7,
        CAENDPP_InputRange_5_0Vpp = 8,
        CAENDPP_InputRange_2_0Vpp = 9,
        CAENDPP_InputRange_0_5Vpp = 10,
        CAENDPP_InputRange_2_5Vpp = 11,
        CAENDPP_InputRange_1_25Vpp = 12,
        CAENDPP_InputRange_0_1Vpp = 13,
        CAENDPP_InputRange_0_21Vpp = 14,
        CAENDPP_InputRange_0_45Vpp = 15,
        CAENDPP_InputRange_0_83Vpp = 16,
        CAENDPP_InputRange_1_6Vpp = 17,
        CAENDPP_InputRange_3_3Vpp = 18,
        CAENDPP_InputRange_6_6Vpp = 19,
        CAENDPP_InputRange_13_3Vpp = 20,

        CAENDPP_InputRange_X0_25 = 93,
        CAENDPP_InputRange_X0_5 = 94,
        CAENDPP_InputRange_X1 = 95,
        CAENDPP_InputRange_X2 = 96,
        CAENDPP_InputRange_X4 = 97,
        CAENDPP_InputRange_X8 = 98,
        CAENDPP_InputRange_X16 = 99,
        CAENDPP_InputRange_X32 = 100,
        CAENDPP_InputRange_X64 = 101,
        CAENDPP_InputRange_X128 = 102,
        CAENDPP_InputRange_X256 = 103,
        CAENDPP_InputRange_X3 = 104,
        CAENDPP_InputRange_X7 = 105,
        CAENDPP_InputRange_X17 = 106,

        CAENDPP_InputRange_UNKN = -1
    };

    /// <summary>
    /// Sequential layout aligns Extras to 4 bytes. TimeTag sits at offset 0, Energy at 8, two
    /// padding bytes follow, and Extras sits at 12, for 16 bytes per event.
    /// </summary>
    public struct CAENDPP_ListEvent_t
    {
        private UInt64 TimeTag;
        private UInt16 Energy;
        private UInt32 Extras;
    };

    /// <summary>
    /// CAENDPP_ListSaveMode_Disabled is -1 rather than 0, so a zeroed field reads as
    /// CAENDPP_ListSaveMode_Memory, not as disabled.
    /// </summary>
    public enum CAENDPP_ListSaveMode_t
    {
        CAENDPP_ListSaveMode_Disabled = -1,
        CAENDPP_ListSaveMode_Memory = 0,
        CAENDPP_ListSaveMode_FileBinary = 1,
        CAENDPP_ListSaveMode_FileASCII = 2,
        CAENDPP_ListSaveMode_List = 3
    };

    /// <summary>
    /// Members start at 1, so default(CAENDPP_MultiHistoCondition_t) is 0, a value with no name,
    /// and a field left unset holds that 0.
    /// </summary>
    public enum CAENDPP_MultiHistoCondition_t
    {
        CAENDPP_MultiHisto_SoftwareOnly = 1, // advance when send SW command
        CAENDPP_MultiHisto_TimeStampReset = 2
    };

    /// <summary>
    /// Digital output signals use 0 to 14 and analog ones start at 100, so the value range
    /// distinguishes the two kinds.
    /// </summary>
    public enum CAENDPP_OUTSignal_t
    {
        [Description("OFF")]
        CAENDPP_OUTSignal_OFF = 0,
        
        [Description("Trigger")]
        CAENDPP_OUTSignal_Digital_Trigger = 1,  // PHA
        
        [Description("Energy Sampl.")]
        CAENDPP_OUTSignal_Digital_ESample = 2,  // PHA
        
        [Description("Baseline Sampl.")]
        CAENDPP_OUTSignal_Digital_BLSample = 3,  // PHA
        
        [Description("Reset Detected")]
        CAENDPP_OUTSignal_Digital_ResetDetected = 4,  // PHA
        
        [Description("Running")]
        CAENDPP_OUTSignal_Digital_Running = 5,  // PHA, PSD and Scope
        
        [Description("Saturation")]
        CAENDPP_OUTSignal_Digital_Saturation = 6,  // PHA
        
        [Description("PileUp Rej.")]
        CAENDPP_OUTSignal_Digital_PUR = 7,  // PHA
        
        [Description("PileUp Inh.")]
        CAENDPP_OUTSignal_Digital_PUI = 8,
        
        [Description("Reset Periodic")]
        CAENDPP_OUTSignal_Digital_TRESETPeriodic = 9,

        [Description("CLKHALF")]
        CAENDPP_OUTSignal_Digital_CLKHALF = 10,

       [Description("Baseline Inh.")]
        CAENDPP_OUTSignal_Digital_BLInhibit = 11,

        [Description("SCA1")]
        CAENDPP_OUTSignal_Digital_SCA1 = 12,

       [Description("SCA2")]
        CAENDPP_OUTSignal_Digital_SCA2 = 13,

        [Description("Ch. OW")]
        CAENDPP_OUTSignal_Digital_ChOW = 14,

        [Description("Input")]
        CAENDPP_OUTSignal_Analog_Input = 100, // all
       
        [Description("Fast Trap.")]
        CAENDPP_OUTSignal_Analog_FastTrap = 101, // PHA

       [Description("Baseline")]
        CAENDPP_OUTSignal_Analog_Baseline  = 102, // PHA

       [Description("Trapezoid")]
        CAENDPP_OUTSignal_Analog_Trapezoid = 103, // PHA
        
       [Description("Energy")]
        CAENDPP_OUTSignal_Analog_Energy = 104, // PHA

       [Description("Trap. Corrected")]
        CAENDPP_OUTSignal_Analog_TrapCorrected = 105 // PHA
    };

    /// <summary>
    /// Names shared with CAENDPP_PHA_DigitalProbe2_t carry different numbers there; for example,
    /// Trigger is 12 here and 0 there. Mapping between the two types must go by name, not by
    /// casting the integer.
    /// </summary>
    public enum CAENDPP_PHA_DigitalProbe1_t
    {
        CAENDPP_PHA_DigitalProbe1_TrgWin = 0,
        CAENDPP_PHA_DigitalProbe1_Armed = 1,
        CAENDPP_PHA_DigitalProbe1_PkRun = 2,
        CAENDPP_PHA_DigitalProbe1_PURFlag = 3,
        CAENDPP_PHA_DigitalProbe1_Peaking = 4,
        CAENDPP_PHA_DigitalProbe1_TVAW = 5,
        CAENDPP_PHA_DigitalProbe1_BLHoldoff = 6,
        CAENDPP_PHA_DigitalProbe1_TRGHoldoff = 7,
        CAENDPP_PHA_DigitalProbe1_TRGVal = 8,
        CAENDPP_PHA_DigitalProbe1_ACQVeto = 9,
        CAENDPP_PHA_DigitalProbe1_BFMVeto = 10,
        CAENDPP_PHA_DigitalProbe1_ExtTRG = 11,           
        CAENDPP_PHA_DigitalProbe1_Trigger = 12,            
        CAENDPP_PHA_DigitalProbe1_None = 13,            
        CAENDPP_PHA_DigitalProbe1_EnergyAccepted = 14,           
        CAENDPP_PHA_DigitalProbe1_Saturation = 15,           
        CAENDPP_PHA_DigitalProbe1_Reset = 16,           
        CAENDPP_PHA_DigitalProbe1_BLFreeze = 17,          
        CAENDPP_PHA_DigitalProbe1_Busy = 18,
        CAENDPP_PHA_DigitalProbe1_PrgVeto = 19,           
        CAENDPP_PHA_DigitalProbe1_Inhibit = 20
    };

    public enum CAENDPP_PHA_DigitalProbe2_t
    {
        CAENDPP_PHA_DigitalProbe2_Trigger = 0,
        CAENDPP_PHA_DigitalProbe2_None = 1,
        CAENDPP_PHA_DigitalProbe2_Peaking = 2,
        CAENDPP_PHA_DigitalProbe2_BLHoldoff = 3,
        CAENDPP_PHA_DigitalProbe2_PURFlag = 4,
        CAENDPP_PHA_DigitalProbe2_EnergyAccepted = 5,
        CAENDPP_PHA_DigitalProbe2_Saturation = 6,
        CAENDPP_PHA_DigitalProbe2_Reset = 7
    };

    public enum CAENDPP_PHA_MonOutProbe_t
    {
        CAENDPP_PHA_MONOUTPROBE_Input = 0,
        CAENDPP_PHA_MONOUTPROBE_FastTrigger = 1,
        CAENDPP_PHA_MONOUTPROBE_Trapezoid = 2,
        CAENDPP_PHA_MONOUTPROBE_TrapBLCorr = 3
    };

    public enum CAENDPP_PHA_ProbeTrigger_t
    {        
        CAENDPP_PHA_PROBETRIGGER_MainTrig = 0,
        CAENDPP_PHA_PROBETRIGGER_MainTriggerDelayCompensated = 1,
        CAENDPP_PHA_PROBETRIGGER_MainTriggerAccepedPulse = 2,
        CAENDPP_PHA_PROBETRIGGER_SelfTriggerMUX1 = 3,
        CAENDPP_PHA_PROBETRIGGER_SelfTriggerMUX2 = 4,
        CAENDPP_PHA_PROBETRIGGER_BaselineRestorer = 5,
        CAENDPP_PHA_PROBETRIGGER_ResetDetector = 6,
        CAENDPP_PHA_PROBETRIGGER_FreeRunning = 7
    };

    /// <summary>
    /// Names are shared with CAENDPP_PHA_VirtualProbe2_t but numbers mostly are not. Input is 0 in
    /// both, but Trapezoid is 3 here, and casting 3 to the other type yields
    /// CAENDPP_PHA_VIRTUALPROBE2_TrapBaseline.
    /// </summary>
    public enum CAENDPP_PHA_VirtualProbe1_t
    {
        CAENDPP_PHA_VIRTUALPROBE1_Input = 0,
        CAENDPP_PHA_VIRTUALPROBE1_Delta = 1,
        CAENDPP_PHA_VIRTUALPROBE1_Delta2 = 2,
        CAENDPP_PHA_VIRTUALPROBE1_Trapezoid = 3,
        CAENDPP_PHA_VIRTUALPROBE1_FastTrap = 4,
        CAENDPP_PHA_VIRTUALPROBE1_TrapBaseline = 5,
        CAENDPP_PHA_VIRTUALPROBE1_EnergyOut = 6,
        CAENDPP_PHA_VIRTUALPROBE1_TrapBLCorr = 7,
        CAENDPP_PHA_VIRTUALPROBE1_None = 8,
        CAENDPP_PHA_VIRTUALPROBE1_FastTrigger = 9,     
        CAENDPP_PHA_VIRTUALPROBE1_SlowTrigger = 10     
    };

    public enum CAENDPP_PHA_VirtualProbe2_t
    {
        CAENDPP_PHA_VIRTUALPROBE2_Input = 0,
        CAENDPP_PHA_VIRTUALPROBE2_S3 = 1,
        CAENDPP_PHA_VIRTUALPROBE2_TrapBLCorr = 2,
        CAENDPP_PHA_VIRTUALPROBE2_TrapBaseline = 3,
        CAENDPP_PHA_VIRTUALPROBE2_None = 4,
        CAENDPP_PHA_VIRTUALPROBE2_Delta = 5,
        CAENDPP_PHA_VIRTUALPROBE2_FastTrap = 6,
        CAENDPP_PHA_VIRTUALPROBE2_Delta2 = 7,
        CAENDPP_PHA_VIRTUALPROBE2_Trapezoid = 8,
        CAENDPP_PHA_VIRTUALPROBE2_EnergyOut = 9,
        CAENDPP_PHA_VIRTUALPROBE2_FastTrigger = 10,
        CAENDPP_PHA_VIRTUALPROBE2_SlowTrigger = 11              
    };

    public enum CAENDPP_PWDownMode_t
    {
        CAENDPP_PWDownMode_Ramp = 0,
        CAENDPP_PWDownMode_Kill = 1
    };

    /// <summary>
    /// Members are contiguous from 0 to 21 in declaration order.
    /// </summary>
    public enum CAENDPP_ParamID_t
    {
        CAENDPP_ParamID_RecordLength = 0,
        CAENDPP_ParamID_PreTrigger = 1,
        CAENDPP_ParamID_Decay = 2,
        CAENDPP_ParamID_TrapRise = 3,
        CAENDPP_ParamID_TrapFlat = 4,
        CAENDPP_ParamID_TrapFlatDelay = 5,
        CAENDPP_ParamID_Smoothing = 6,
        CAENDPP_ParamID_InputRise = 7,
        CAENDPP_ParamID_Threshold = 8,
        CAENDPP_ParamID_NSBL = 9,
        CAENDPP_ParamID_NSPK = 10,
        CAENDPP_ParamID_PKHO = 11,
        CAENDPP_ParamID_BLHO = 12,
        CAENDPP_ParamID_TRGHO = 13,
        CAENDPP_ParamID_DGain = 14,
        CAENDPP_ParamID_ENF = 15,
        CAENDPP_ParamID_Decimation = 16,
        CAENDPP_ParamID_TWWDT = 17,
        CAENDPP_ParamID_TRGWin = 18,
        CAENDPP_ParamID_PulsePol = 19,
        CAENDPP_ParamID_DCOffset = 20,
        CAENDPP_ParamID_IOLev = 21
    };

    /// <summary>
    /// Four padding bytes follow type so that minimum starts at offset 8. The 15 inline doubles
    /// take 120 bytes from offset 32, then valuesCount and units close the struct at 160 bytes.
    /// </summary>
    public struct CAENDPP_ParamInfo_t
    {
        internal CAENDPP_InfoType_t type;
        internal double minimum;
        internal double maximum;
        internal double resolution;
        /// <summary>
        /// This must be a 15-element array before marshaling out. Marshaling back copies all 15
        /// slots into a new array of that length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        internal double[] values;
        internal UInt32 valuesCount;
        internal CAENDPP_Units_t units;
    };


    public enum CAENDPP_ProbeNumber_t
    {
        CAENDPP_AnalogProbeFirst = 0,
        CAENDPP_AnalogProbeSecond = 1,
        CAENDPP_DigitalProbeFirst = 2,
        CAENDPP_DigitalProbeSecond = 3
    };

    public enum CAENDPP_PulsePolarity_t
    {
        [Description("Positive")]
        CAENDPP_PulsePolarityPositive = 0,
        
       [Description("Negative")]
        CAENDPP_PulsePolarityNegative = 1
    };

    public enum CAENDPP_ResetDetectionMode_t
    {
        CAENDPP_ResetDetectionMode_Internal = 0,
        CAENDPP_ResetDetectionMode_GPIO = 1,
        CAENDPP_ResetDetectionMode_Both = 2
    };

    /// <summary>
    /// Success is 0, and every failure code lies in the contiguous band -100 to -145, so any result
    /// below zero is a failure. For example, -110 casts to CAENDPP_RetCode_InvalidParameter, while
    /// a negative value outside the band casts to an unnamed member.
    /// </summary>
    public enum CAENDPP_RetCode_t
    {
        CAENDPP_RetCode_OK = 0,
        CAENDPP_RetCode_GenericError = -100,
        CAENDPP_RetCode_TooManyInstances = -101,
        CAENDPP_RetCode_ProcessFail = -102,
        CAENDPP_RetCode_ReadFail = -103,
        CAENDPP_RetCode_WriteFail = -104,
        CAENDPP_RetCode_BadMessage = -105,
        CAENDPP_RetCode_InvalidHandle = -106,
        CAENDPP_RetCode_ConfigError = -107,
        CAENDPP_RetCode_BoardInitFail = -108,
        CAENDPP_RetCode_TimeoutError = -109,
        CAENDPP_RetCode_InvalidParameter = -110,
        CAENDPP_RetCode_NotInWaveMode = -111,
        CAENDPP_RetCode_NotInHistoMode = -112,
        CAENDPP_RetCode_NotInListMode = -113,
        CAENDPP_RetCode_NotYetImplemented = -114,
        CAENDPP_RetCode_BoardNotConfigured = -115,
        CAENDPP_RetCode_InvalidBoardIndex = -116,
        CAENDPP_RetCode_InvalidChannelIndex = -117,
        CAENDPP_RetCode_UnsupportedFirmware = -118,
        CAENDPP_RetCode_NoBoardsAdded = -119,
        CAENDPP_RetCode_AcquisitionRunning = -120,
        CAENDPP_RetCode_OutOfMemory = -121,
        CAENDPP_RetCode_BoardChannelIndex = -122,
        CAENDPP_RetCode_HistoAlloc = -123,
        CAENDPP_RetCode_OpenDumper = -124,
        CAENDPP_RetCode_BoardStart = -125,
        CAENDPP_RetCode_ChannelEnable = -126,
        CAENDPP_RetCode_InvalidCommand = -127,
        CAENDPP_RetCode_NumBins = -128,
        CAENDPP_RetCode_HistoIndex = -129,
        CAENDPP_RetCode_UnsupportedFeature = -130,
        CAENDPP_RetCode_BadHistoState = -131,
        CAENDPP_RetCode_NoMoreHistograms = -132,
        CAENDPP_RetCode_NotHVBoard = -133,
        CAENDPP_RetCode_InvalidHVChannel = -134,
        CAENDPP_RetCode_SocketSend = -135,
        CAENDPP_RetCode_SocketReceive = -136,
        CAENDPP_RetCode_BoardThread = -137,
        CAENDPP_RetCode_DecodeWaveform = -138,
        CAENDPP_RetCode_OpenDigitizer = -139,
        CAENDPP_RetCode_WrongManufacture = -140,
        CAENDPP_RetCode_AutosetStatus = -141,
        CAENDPP_RetCode_Autoset = -142,
        CAENDPP_RetCode_Calibration = -143,
        CAENDPP_RetCode_BadFirmwareLicense = -144,
        CAENDPP_RetCode_CommandNotAllowed = -145
    };

    public enum CAENDPP_RunState_t
    {
        [Description("Stop")]
        CAENDPP_RunState_Stop = 0,
        [Description("Start")]
        CAENDPP_RunState_Start = 1,
        [Description("Pause")]
        CAENDPP_RunState_Pause = 2       
    };

    public enum CAENDPP_SpectrumMode_t
    {
        CAENDPP_SpectrumMode_Energy = 0,
        CAENDPP_SpectrumMode_Time = 1
    };

    /// <summary>
    /// The numbers line up one for one with the StopCriteria enum below (Manual 0, Live 1, Real 2,
    /// Counts 3), so a cast between the two keeps the meaning of each member.
    /// </summary>
    public enum CAENDPP_StopCriteria_t
    {
        CAENDPP_StopCriteria_Manual = 0,
        CAENDPP_StopCriteria_LiveTime = 1,
        CAENDPP_StopCriteria_RealTime = 2,
        CAENDPP_StopCriteria_Counts = 3
    };

    /// <summary>
    /// Declaration order does not follow the numbers, which run 0, 5, 7, 1, 3, 6, 2, 4. A list
    /// built from Enum.GetValues comes out in numeric order, so an item's position in such a list
    /// differs from the order written here and is not its stored value.
    /// </summary>
    public enum CAENDPP_TriggerControl_t
    {
        [Description("Internal")]
        CAENDPP_TriggerControl_Internal = 0,
        
        [Description("Ext.")]
        CAENDPP_TriggerControl_ON = 5,
        
        [Description("OFF")]
        CAENDPP_TriggerControl_OFF = 7,
        
        [Description("Gate")]
        CAENDPP_TriggerControl_Gate = 1,
        
        [Description("Gate Win.")]
        CAENDPP_TriggerControl_GateWin = 3,
        
        [Description("Coincidence")]
        CAENDPP_TriggerControl_Coincidence = 6,
        
        [Description("Veto")]
        CAENDPP_TriggerControl_Veto = 2,
        
        [Description("Veto Win.")]
        CAENDPP_TriggerControl_VetoWin = 4
    };

    public enum CAENDPP_Units_t
    {
        CAENDPP_Units_NanoSeconds = 0,
        CAENDPP_Units_Samples = 1,
        CAENDPP_Units_Adimensional = 2,
        CAENDPP_Units_MicroAmpere = 3,
        CAENDPP_Units_Volt = 4,
        CAENDPP_Units_VoltAtSecond = 5,
        CAENDPP_Units_Ohm = 6
    };

    /// <summary>
    /// Nine 4-byte fields, enums included, make a 36-byte struct with no padding, so field order
    /// alone fixes each offset.
    /// </summary>
    public struct CAENDPP_WaveformParams_t
    {
        /// <summary>
        /// Int32 keeps this flag at exactly four bytes in the layout.
        /// </summary>
        internal Int32 dualTraceMode;                       /**< dual trace mode (true/false) */
        internal CAENDPP_PHA_VirtualProbe1_t vp1;               /**< analog trace 1, PHA firmware */
        internal CAENDPP_PHA_VirtualProbe2_t vp2;               /**< analog trace 2, PHA firmware */
        internal CAENDPP_PHA_DigitalProbe1_t dp1;               /**< digital trace 1, PHA firmware */
        internal CAENDPP_PHA_DigitalProbe2_t dp2;               /**< digital trace 2, PHA firmware */
        internal Int32 recordLength;                        /**< waveform recordlength */
        internal Int32 preTrigger;                          /**< waveform pre-trigger */
        internal CAENDPP_PHA_ProbeTrigger_t probeTrigger;           /**< self-trigger source */
        internal Int32 probeSelfTriggerVal;                 /**< self-trigger threshold when self-trigger is selected */
    }

    /// <summary>
    /// Members are ordered from none to all, so status &gt;= AtLeastOneChannelRunning also holds
    /// when every channel runs.
    /// </summary>
    public enum ChannelsRunStatus
    {
        NoChannelRunning = 0,
        AtLeastOneChannelRunning = 1,
        AllChannelsRunning = 2
    };

    /// <summary>
    /// These numbers do not match System.Windows.Forms.MessageBoxButtons, where 0 is OK alone, so a
    /// direct cast from OKCancel would show a single button.
    /// </summary>
    public enum GD_Buttons
    {
        OKCancel = 0,
        YesNo = 1,
        YesNoCancel = 2
    };

    /// <summary>
    /// These are not MessageBoxIcon values either; Warning is 0 here, while MessageBoxIcon uses 0
    /// for no icon.
    /// </summary>
    public enum GD_Level
    {
        Warning = 0,
        Info = 1,
        Error = 2,
        Question = 3
    };

    /// <summary>
    /// Unknown is 3 and 2 is unnamed, so a raw 2 cast to this type matches no member.
    /// </summary>
    public enum HVChannelPolarity
    {
        Positive = 0,
        Negative = 1,
        Unknown = 3
    };


    public enum N42PropertyFields
    {
        InstrumentType = 0,
        RadiationType = 1,
        DetectorType = 2,
        MeasureType = 3
    }

    public enum RateParametersType
    {
        RATE = 0,
        BALANCED = 1,
        RESOLUTION = 2,
        MANUAL = 3
    }

    /// <summary>
    /// Apart from ANSIN42 at 0, each value equals 1 + 3 × TXTSaveColumnTypes + TXTSaveModes. For
    /// example, TXTDoubleEnergyBeginRealDead is 1 + 3×2 + 1 = 8. The two smaller enums can be
    /// recovered as (v − 1) / 3 and (v − 1) % 3.
    /// </summary>
    public enum SpectrumSaveModes
    {
        ANSIN42 = 0,
        TXTSingle = 1,
        TXTSingleBeginRealDead = 2,
        TXTSingleBeginRealLive = 3,
        TXTDoubleADC = 4,
        TXTDoubleADCBeginRealDead = 5,
        TXTDoubleADCBeginRealLive = 6,
        TXTDoubleEnergy = 7,
        TXTDoubleEnergyBeginRealDead = 8,
        TXTDoubleEnergyBeginRealLive = 9
    };

    public enum SpectrumType
    {
        Offline = 0,
        Online = 1
    }

    public enum StopCriteria
    {
        Manual = 0,
        Live = 1,
        Real = 2,
        Counts = 3
    }

    public enum TXTSaveColumnTypes
    {
        SingleColumn = 0,
        DoubleColumnADCCh = 1,
        DoubleColumnEnergy = 2,
    }

    public enum TXTSaveModes
    {
        Normal = 0,
        BeginRealDead = 1,
        BeginRealLive = 2,
    }

    /// <summary>
    /// Sequential layout pads four bytes after SaturationFlag so that SaturationPerc starts at
    /// offset 16, and four after PeakingTime, for 48 bytes in all.
    /// </summary>
    public struct statistics_t
    {
        internal double ThroughputRate;       // cps
        internal UInt32 SaturationFlag;
        internal double SaturationPerc;       // dead time for ADC saturation (%)
        internal double PulseDeadTime;        // dead time for pulse processing (%)
        internal double RealRate;             // input rate (cps)
        internal UInt32 PeakingTime;          // ns
    };
}
