/*
 * Binds the exported functions of MotionControlDll.dll as static P/Invoke methods that all use the
 * Cdecl calling convention, and adds two managed wrappers that turn native string pointers into
 * .NET strings. Most of the mixed-case calls return an int status to the caller, while every
 * upper-case call takes a thread ID first and returns void. An optional polling loop, started by
 * EnableOnErrorEvent and stopped by DisableOnErrorEvent, calls GetError on a one-shot timer and
 * raises OnError whenever a non-empty error string comes back. The timer and a started flag are
 * static state shared by those three members, and a small enum lists numbered data-type codes.
 */
using System;
using System.Runtime.InteropServices;
using System.Timers;
using System.Runtime.CompilerServices;

namespace SelraVio
{
    /// <summary>
    /// Because the class is static, the timer, the started flag and the OnError subscriber list are
    /// process-wide, so every caller in the process shares one poll loop.
    /// </summary>
    public static class EvviTia
    {

        /// <summary>
        /// The C# compiler fills in optional arguments at each call site, so
        /// InitDevice_PC_Local_Controler() passes 1 and an empty string. Under CharSet.Auto on
        /// Windows the string is marshalled as a null-terminated UTF-16 pointer. Cdecl must match
        /// the native export; otherwise the stack is left unbalanced after each call.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "InitDevice_PC_Local_Controler", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void InitDevice_PC_Local_Controler(int bStartServer = 1, string pTargetServerDir = "");
        [DllImport("MotionControlDll.dll", EntryPoint = "ReleaseDevice", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ReleaseDevice();
        /// <summary>
        /// The string parameter follows CharSet.Auto. _ConnectControlServer instead pins its string
        /// to LPWStr explicitly, and on Windows both rules produce UTF-16.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "Ping", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Ping(string pTargetIP);
        [DllImport("MotionControlDll.dll", EntryPoint = "CheckLocalMotionControlCardExist", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CheckLocalMotionControlCardExist();
        /// <summary>
        /// This import is private, so callers go through the public ConnectControlServer wrapper
        /// below. The native side hands back a raw pointer in the out IntPtr, and the wrapper turns
        /// it into a managed string.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "ConnectControlServer", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern int _ConnectControlServer([MarshalAs(UnmanagedType.LPWStr)] string pServerIP, int iControlerPort, out IntPtr pErroRetCodeStr);
        /// <summary>
        /// These two setters return void, so the caller receives no status from them. Each takes a
        /// plain int.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SetConnectServerTimeOutTime", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetConnectServerTimeOutTime(int nTimeOutTimeTick);
        [DllImport("MotionControlDll.dll", EntryPoint = "SetConnectServerSendBufferEnable", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetConnectServerSendBufferEnable(int bInsBufferEnable);

        /// <summary>
        /// Both of these calls take no arguments and return void.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "ReBuildSystem", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ReBuildSystem();
        [DllImport("MotionControlDll.dll", EntryPoint = "CloseMotionControlerServer", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CloseMotionControlerServer();

        /// <summary>
        /// C# requires both ref UInt64 arguments to be definitely assigned before the call, and the
        /// values the native side writes come back through the same variables. The call returns
        /// void, so it reports no status.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "GetControlServerVersionNum", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetControlServerVersionNum(ref UInt64 nServerVersion, ref UInt64 nSlaverVersion);
        /// <summary>
        /// Eleven ref int parameters are matched purely by position. Swapping two of them at a call
        /// site still compiles, because all eleven share the same type.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "GetControlServerSupportProperty", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetControlServerSupportProperty(ref int nLogicControler, ref int nInterpolationGroup, ref int nInterpolationAxisCount, ref int nPhysicAxisCount, ref int nAxisCount, ref int nThreadCount,
                                                          ref int nThreadRegCount, ref int nGlobalRegCount, ref int nMaxCanIDSupport, ref int nControlerFreq, ref int nOutLineSlotCount);

        /// <summary>
        /// The int-returning calls from here to CheckDeviceExist pass their results back through
        /// ref parameters or caller-owned arrays.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "WaitForAllInsFinish", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int WaitForAllInsFinish(int iThreadID);
        [DllImport("MotionControlDll.dll", EntryPoint = "WaitForReg", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int WaitForReg(int nRegID, double fTargetRegVal);
        /// <summary>
        /// Same shape as WaitForReg, plus a leading thread ID.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "WaitForLocalReg", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int WaitForLocalReg(int iTheadID, int nRegID, double fTargetRegVal);
        /// <summary>
        /// A double[] is blittable, so the marshaller pins it and passes only a pointer to its
        /// first element. No length crosses the boundary, and nothing here checks that pfRegVals
        /// covers the span from nStartRegID to nEndRegID.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "WriteControlerRegVal", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int WriteControlerRegVal(int iThreadID, int nStartRegID, int nEndRegID, double[] pfRegVals);
        /// <summary>
        /// Because the blittable array is pinned rather than copied, values the native side writes
        /// into pfRegVals are visible in the caller's array after return, without an [Out]
        /// attribute.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "ReadControlerRegVal", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadControlerRegVal(int iThreadID, int nStartRegID, int nEndRegID, double[] pfRegVals);
        /// <summary>
        /// The ref long is 64 bits wide on every platform, so it matches a 64-bit native integer.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "GetControlerTimeTick", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetControlerTimeTick(ref long nTimeTick);
        /// <summary>
        /// The caller allocates fAxisPos, since only a pointer is passed. nAxisCount is passed by
        /// ref, so the native side can both read the caller's value and overwrite it.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "GetCurOutputPos", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetCurOutputPos(double[] fAxisPos, ref int nAxisCount);
        /// <summary>
        /// Same signature as GetCurOutputPos, so the same sizing rule for the array and the same
        /// ref count apply.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "GetCurLogicalPos", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetCurLogicalPos(double[] fAxisPos, ref int nAxisCount);
        /// <summary>
        /// The I/O state comes back through the ref int, and the return value carries the call's
        /// status.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "GetCurIoOutput", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetCurIoOutput(int nIoID, ref int nReadOutVal);
        [DllImport("MotionControlDll.dll", EntryPoint = "GetCurIoInput", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetCurIoInput(int nIoID, ref int nIoVal);
        /// <summary>
        /// Four caller-allocated byte arrays go in as bare pointers together with two ID ranges.
        /// Each array must be large enough for whatever the native side writes for its range.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "GetCurIoStatusRange", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetCurIoStatusRange(byte[] pnInputVals, byte[] pnOutputVals, int nStartInputIoID, int nEndInputIoID,
                                              int nStartOutputIoID, int nEndOutputIoID, byte[] pbInputIOExistList, byte[] pbOutputIOExistList);
        /// <summary>
        /// Two ref ints return alongside the status value, and both must be assigned before the
        /// call.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "BeAxisRun", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int BeAxisRun(int iAxisID, ref int beAxisExist, ref int beRun);
        /// <summary>
        /// One ref int and four ref doubles are matched by position. The four doubles share a type,
        /// so passing them in the wrong order compiles silently.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "GetCurInterpolationPosAndTime", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetCurInterpolationPosAndTime(int nBindInterpolationID, ref int nCurUserDefineLineID,
                                                        ref double fCurLineRunedLineTime, ref double fCurLineAllLineTime,
                                                        ref double fCurLineRunedTime, ref double fCurLineAllTime);
        [DllImport("MotionControlDll.dll", EntryPoint = "beCurConnectServerAndInterfaceBoard", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int beCurConnectServerAndInterfaceBoard();
        /// <summary>
        /// Two ref ints are returned next to the int status.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "GetThreadInsBufferRemainCount", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetThreadInsBufferRemainCount(int iThreadID, ref int nBufferLen, ref int beFinishAllIns);
        [DllImport("MotionControlDll.dll", EntryPoint = "GetSingleAxisMaxVel", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetSingleAxisMaxVel(int iAxisID, ref double fMaxVel);
        [DllImport("MotionControlDll.dll", EntryPoint = "GetSingleAxisMaxAcc", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetSingleAxisMaxAcc(int iAxisID, ref double fMaxAcc);
        [DllImport("MotionControlDll.dll", EntryPoint = "GetSingleAxisMaxJerk", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetSingleAxisMaxJerk(int iAxisID, ref double fMaxJerk);
        /// <summary>
        /// nMaxDataCount is the only bound the native side receives for the two caller-allocated
        /// arrays pdata and pnRecvOrderIndex. nRetDataCount comes back by ref.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "GetInputChannelData", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetInputChannelData(int nInputDataID, int nMaxDataCount, ref int nRetDataCount, double[] pdata, UInt64[] pnRecvOrderIndex);
        [DllImport("MotionControlDll.dll", EntryPoint = "OutputChannelData", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int OutputChannelData(int nOutputDataID, double fOutputData);
        /// <summary>
        /// nOutVal is a byte, so an int value must be cast to a value from 0 to 255 before the
        /// call.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SetCurIoOutput", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetCurIoOutput(int nIoID, byte nOutVal);

        [DllImport("MotionControlDll.dll", EntryPoint = "ClearInsBuffer", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ClearInsBuffer(int iThreadID);
        /// <summary>
        /// The size parameter is a uint, so a negative int cannot be passed without an explicit
        /// cast.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SetBackJmpInsSize", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetBackJmpInsSize(int iThreadID, uint nBackJmpInsSize);
        [DllImport("MotionControlDll.dll", EntryPoint = "OpenCloseCallTracer", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OpenCloseCallTracer(int beOpen);

        /// <summary>
        /// This import is private, and the GetError wrapper below is where it is used. The error
        /// text arrives as an out IntPtr, and nErrorStrLen comes back by ref beside it.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "GetError", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern int _GetError(ref int iThreadID, ref Int64 nInsPointer, out IntPtr pErrorStr, ref int nErrorStrLen, ref int nErrorCode);
        /// <summary>
        /// EnableOnErrorEvent calls this with 0 before it starts polling.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "OpenCloseErrorMsgAutoAssert", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OpenCloseErrorMsgAutoAssert(int beOpen);

        /// <summary>
        /// pdata is a raw IntPtr, so no managed array is marshalled. The caller must supply a
        /// pointer that stays valid for the whole call, for example from Marshal.AllocHGlobal or a
        /// pinned GCHandle.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "ReadDeviceReg", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadDeviceReg(int nCanID, int nAddr, IntPtr pdata, int ndatalen, ref int beSuccess);
        /// <summary>
        /// Uses the same buffer contract as ReadDeviceReg, with the same IntPtr and length pair.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "WriteDeviceReg", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int WriteDeviceReg(int nCanID, int nAddr, IntPtr pdata, int ndatalen, ref int beSuccess);
        /// <summary>
        /// Two status channels exist here: the int return value and the beSuccess flag written
        /// through ref.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "ExecuteDeviceIns", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ExecuteDeviceIns(int nCan, int nExeCode, ref int beSuccess);
        [DllImport("MotionControlDll.dll", EntryPoint = "CheckDeviceExist", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CheckDeviceExist(int nCanID, ref int beExist);

        /// <summary>
        /// This and every upper-case import after it take iThreadID as the first argument and
        /// return void, so none of them hands a status back to the caller. Error details are read
        /// through GetError instead.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_AXIS_MAP", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_AXIS_MAP(int iThreadID, int nCanID, int nChannel, int nAxisID);
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_VIRTUAL_AXIS_MAP", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_VIRTUAL_AXIS_MAP(int iThreadID, int iBindRegThread, int iRegID, int nAxisID);
        /// <summary>
        /// bNegDir is a plain int.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_IOIN_MAP", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_IOIN_MAP(int iThreadID, int nCanID, int nChannel, int nIOIndex, int bNegDir, int nIoID);
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_IN_IO_FILTER_PERIOD", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_IN_IO_FILTER_PERIOD(int iThreadID, int nIoID, int nPeriod);
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_IOOUT_MAP", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_IOOUT_MAP(int iThreadID, int nCanID, int nChannel, int iOutIoIndex, int nOutIoID);
        /// <summary>
        /// ndatatype is a plain int, so a member of the datatype enum below can be passed with a
        /// cast. For example, (int)datatype.datatype_float32 passes 8.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_INPUT_DATA_MAP", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_INPUT_DATA_MAP(int iThreadID, int nCanID, int nChannel, int ndatatype, int nInputDataID);
        /// <summary>
        /// Same as SET_INPUT_DATA_MAP, except that the single CAN ID is split into source and
        /// target IDs.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_INPUT_DATA_MAP_EX", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_INPUT_DATA_MAP_EX(int iThreadID, int nSourceCanID, int nTargetCanID, int nChannel, int ndatatype, int nInputDataID);
        /// <summary>
        /// datatype here is an int parameter that shares its name with the enum type declared at
        /// the end of the class.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_OUTPUT_DATA_MAP", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_OUTPUT_DATA_MAP(int iThreadID, int nCanID, int nChannel, int datatype, int nOutputDataID);

        [DllImport("MotionControlDll.dll", EntryPoint = "SET_REG_VAL", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_REG_VAL(int iThreadID, int nRegID, double fVal);
        /// <summary>
        /// Unlike SET_REG_VAL, which takes a literal double, this variant takes a source register,
        /// a target thread and a target register, all as int IDs.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_REG_VAL_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_REG_VAL_R(int iThreadID, int nSourceRegID, int nTargetThreadID, int nTargetRegID);
        [DllImport("MotionControlDll.dll", EntryPoint = "TILLREG", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILLREG(int iThreadID, int nCheckRegID, double fTargetVal);
        [DllImport("MotionControlDll.dll", EntryPoint = "USE_GLOBAL_REG", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void USE_GLOBAL_REG(int iThreadID);
        [DllImport("MotionControlDll.dll", EntryPoint = "USE_LOCAL_REG", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void USE_LOCAL_REG(int iThreadID);
        /// <summary>
        /// TILLTIME takes a literal tick count, while TILLTIME_R takes the ID of a register
        /// instead.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "TILLTIME", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILLTIME(int iThreadID, int nWaitTick);
        [DllImport("MotionControlDll.dll", EntryPoint = "TILLTIME_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILLTIME_R(int iThreadID, int iWaitTimeTickReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "GET_TIME", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GET_TIME(int iThreadID, int nRegID);
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_AXIS_SCALE", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_AXIS_SCALE(int iThreadID, int nAxisID, double fScale);
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_AXIS_ZEROS", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_AXIS_ZEROS(int iThreadID, int nAxisID, double fZeros);
        /// <summary>
        /// This shows the _R naming pattern used in this class: a literal double argument of the
        /// plain form, such as fZeros, is replaced by an int register ID, such as nSourceRegID.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_AXIS_ZEROS_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_AXIS_ZEROS_R(int iThreadID, int nAxisID, int nSourceRegID);
        /// <summary>
        /// Both register arguments are int IDs. A source and a target are named, and the axis is
        /// given by iAxisID.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "TRANSLATE_DEVICEPOS_2_LOGICALPOS", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TRANSLATE_DEVICEPOS_2_LOGICALPOS(int iThreadID, int iAxisID, int nSourceRegID, int nTargetRegID);
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_MAX_ACC", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_MAX_ACC(int iThreadID, int nAxisID, double fAcc);
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_MAX_VEL", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_MAX_VEL(int iThreadID, int nAxisID, double fVel);
        /// <summary>
        /// nSourceReg replaces the double fVel of SET_MAX_VEL.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_MAX_VEL_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_MAX_VEL_R(int iThreadID, int nAxisID, int nSourceReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_MAX_JERK", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_MAX_JERK(int iThreadID, int nAxisID, double fJerk);
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_MAX_JERK_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_MAX_JERK_R(int iThreadID, int nAxisID, int nSourceReg);
        /// <summary>
        /// SGO takes a literal double target, and SGO_R takes a register ID. TGO/TGO_R and
        /// RAPID_GO/RAPID_GO_R follow the same pairing.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SGO", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SGO(int iThreadID, int nAxisID, double fTargetPos);
        [DllImport("MotionControlDll.dll", EntryPoint = "SGO_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SGO_R(int iThreadID, int nAxisID, int nTargetPosReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "TGO", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TGO(int iThreadID, int nAxisID, double fTargetPos);
        [DllImport("MotionControlDll.dll", EntryPoint = "TGO_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TGO_R(int iThreadID, int nAxisID, int nTargetPosReg);
        /// <summary>
        /// This import has no literal form; both the target position and the target velocity are
        /// passed as register IDs.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "TGO_WITH_TARGET_VEL_CONTROL", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TGO_WITH_TARGET_VEL_CONTROL(int iThreadID, int nAxisID, int nTargetPosReg, int nTargetVelReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "RAPID_GO", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RAPID_GO(int iThreadID, int nAxisID, double fTargetPos);
        [DllImport("MotionControlDll.dll", EntryPoint = "RAPID_GO_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RAPID_GO_R(int iThreadID, int nAxisID, int nTargetPosReg);
        /// <summary>
        /// Takes two literal doubles and has no register variant in this class.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SIN_WAVE_GO", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SIN_WAVE_GO(int iThreadID, int iAxisID, double fFreq, double fAmp);
        [DllImport("MotionControlDll.dll", EntryPoint = "STOP_S", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void STOP_S(int iThreadID, int iAxisID);
        [DllImport("MotionControlDll.dll", EntryPoint = "STOP_T", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void STOP_T(int iThreadID, int iAxisID);
        [DllImport("MotionControlDll.dll", EntryPoint = "TILLSTOP", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILLSTOP(int iThreadID, int nAxisID);
        [DllImport("MotionControlDll.dll", EntryPoint = "TILLMOVE", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILLMOVE(int iThreadID, int nAxisID);
        [DllImport("MotionControlDll.dll", EntryPoint = "TILL_REACH_MAX_VEL", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILL_REACH_MAX_VEL(int iThreadID, int nAxisID);

        /// <summary>
        /// TILLIO takes one ID. The OR2, OR3 and OR4 forms take fixed numbers of int IDs, and ORx
        /// takes an array.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "TILLIO", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILLIO(int iThreadID, int nIoID);
        [DllImport("MotionControlDll.dll", EntryPoint = "TILLIO_OR2", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILLIO_OR2(int iThreadID, int nIoID1, int nIoID2);
        [DllImport("MotionControlDll.dll", EntryPoint = "TILLIO_OR3", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILLIO_OR3(int iThreadID, int nIoID1, int nIoID2, int nIoID3);
        [DllImport("MotionControlDll.dll", EntryPoint = "TILLIO_OR4", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILLIO_OR4(int iThreadID, int nIoID1, int nIoID2, int nIoID3, int nIoID4);
        /// <summary>
        /// pnIoIDs is passed as a pointer and nIoIDCount separately, so a call like (t, new[] {1,
        /// 2, 5}, 3) sends three IDs. Nothing here checks the count against the array length.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "TILLIO_ORx", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILLIO_ORx(int iThreadID, int[] pnIoIDs, int nIoIDCount);
        [DllImport("MotionControlDll.dll", EntryPoint = "TILLIO_NEG", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILLIO_NEG(int iThreadID, int nIoID);
        /// <summary>
        /// nVal is a byte, just as in the direct SetCurIoOutput call.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_OUTPUT_IO", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_OUTPUT_IO(int iThreadID, int nOutIoID, byte nVal);
        [DllImport("MotionControlDll.dll", EntryPoint = "SET_OUTPUT_IO_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SET_OUTPUT_IO_R(int iThreadID, int nIoOutID, int nRegID);

        /// <summary>
        /// In each GET_ import from here to GET_OUTPUT_IO, the last int names the register that
        /// receives the value.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "GET_MAX_VEL", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GET_MAX_VEL(int iThreadID, int nAxisID, int nDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "GET_MAX_ACC", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GET_MAX_ACC(int iThreadID, int nAxisID, int nDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "GET_MAX_JERK", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GET_MAX_JERK(int iThreadID, int nAxisID, int nDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "GET_OUTPUT_POS", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GET_OUTPUT_POS(int iThreadID, int nAxisID, int nDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "GET_AXIS_END_POS", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GET_AXIS_END_POS(int iThreadID, int nAxisID, int nDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "GET_POS", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GET_POS(int iThreadID, int nAxisID, int nDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "GET_VEL", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GET_VEL(int iThreadID, int nAxisID, int nDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "GET_ACC", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GET_ACC(int iThreadID, int nAxisID, int nDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "GET_INTERPOLATION_SGO_LINE_SPEED", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GET_INTERPOLATION_SGO_LINE_SPEED(int iThreadID, int iTargetInterpoaltionBindThreadID, int nRegID);
        /// <summary>
        /// The result goes to iDestRegID.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "CHECK_BE_AXIS_RUN", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CHECK_BE_AXIS_RUN(int iThreadID, int iAxisID, int iDestRegID);
        /// <summary>
        /// Takes a second thread ID, iBindInterpolationThread, before the destination register.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "CHECK_THREAD_BE_INTERPOLATION_RUN", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CHECK_THREAD_BE_INTERPOLATION_RUN(int iThreadID, int iBindInterpolationThread, int iDestRegID);
        [DllImport("MotionControlDll.dll", EntryPoint = "GET_INPUT_IO", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GET_INPUT_IO(int iThreadID, int nIoID, int nDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "GET_OUTPUT_IO", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GET_OUTPUT_IO(int iThreadID, int nOutIoID, int nTargetReg);

        /// <summary>
        /// The AND_TABLE forms group their parameters by kind rather than by pair: all register IDs
        /// first, then all double target values, then the destination. In AND_TABLE2_R_C, for
        /// instance, the order is nReg1, nReg2, fTargetVal1, fTargetVal2, nDestRegID.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "AND_TABLE1_R_C", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AND_TABLE1_R_C(int iThreadID, int nReg1, double fTargetVal1, int nDestRegID);
        [DllImport("MotionControlDll.dll", EntryPoint = "AND_TABLE2_R_C", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AND_TABLE2_R_C(int iThreadID, int nReg1, int nReg2, double fTargetVal1, double fTargetVal2, int nDestRegID);
        [DllImport("MotionControlDll.dll", EntryPoint = "AND_TABLE3_R_C", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AND_TABLE3_R_C(int iThreadID, int nReg1, int nReg2, int nReg3, double fTargetVal1, double fTargetVal2, double fTargetVal3, int nDestRegID);
        [DllImport("MotionControlDll.dll", EntryPoint = "AND_TABLE4_R_C", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AND_TABLE4_R_C(int iThreadID, int nReg1, int nReg2, int nReg3, int nReg4, double fTargetVal1, double fTargetVal2, double fTargetVal3, double fTargetVal4, int nDestRegID);
        /// <summary>
        /// Only nSourceRegCount is passed, with no array lengths. Both pnRegs and pfTargetVals must
        /// hold as many entries as that count tells the native side to read.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "AND_TABLEx_R_C", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AND_TABLEx_R_C(int iThreadID, int[] pnRegs, double[] pfTargetVals, int nSourceRegCount, int nDestRegID);
        [DllImport("MotionControlDll.dll", EntryPoint = "AND2_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AND2_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "AND3_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AND3_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iSourceReg3, int iDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "AND4_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AND4_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iSourceReg3, int iSourceReg4, int iDestReg);
        /// <summary>
        /// In ANDx_R and ORx_R the count comes between the array and the destination. In
        /// AND_TABLEx_R_C it follows both arrays instead.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "ANDx_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ANDx_R(int iThreadID, int[] piSourceRegs, int nSourceRegCount, int iDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "OR2_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OR2_R(int iThreadID, int nReg1, int nReg2, int nDestRegID);
        [DllImport("MotionControlDll.dll", EntryPoint = "ORx_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ORx_R(int iThreadID, int[] piSourceRegs, int nSourceRegCount, int iDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "NOT", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NOT(int iThreadID, int nSourceRegID, int nDestRegID);
        /// <summary>
        /// In the _R_C comparisons the destination register is the second argument and the double
        /// constant comes last. In the _R_R forms the destination is the last argument.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "CMPL_R_C", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CMPL_R_C(int iThreadID, int nSourceRegID, int nTargetRegID, double fCompVal);
        [DllImport("MotionControlDll.dll", EntryPoint = "CMPH_R_C", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CMPH_R_C(int iThreadID, int nSourceRegID, int nTargetRegID, double fCompVal);
        [DllImport("MotionControlDll.dll", EntryPoint = "CMPLE_R_C", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CMPLE_R_C(int iThreadID, int nSourceRegID, int nTargetRegID, double fCompVal);
        [DllImport("MotionControlDll.dll", EntryPoint = "CMPHE_R_C", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CMPHE_R_C(int iThreadID, int nSourceRegID, int nTargetRegID, double fCompVal);
        [DllImport("MotionControlDll.dll", EntryPoint = "CMPL_R_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CMPL_R_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "CMPH_R_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CMPH_R_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "CMPLE_R_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CMPLE_R_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "CMPHE_R_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CMPHE_R_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iDestReg);
        /// <summary>
        /// Equality and inequality exist only in register-to-register form in this class.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "CMPE_R_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CMPE_R_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "CMPNE_R_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CMPNE_R_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iDestReg);
        /// <summary>
        /// ADD is the only arithmetic operation with a constant operand. SUB, MUL and DIV are bound
        /// only as _R_R.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "ADD_R_C", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ADD_R_C(int iThreadID, int nSourceReg, int nDestReg, double fVal);
        [DllImport("MotionControlDll.dll", EntryPoint = "ADD_R_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ADD_R_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "SUB_R_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SUB_R_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "MUL_R_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MUL_R_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "DIV_R_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DIV_R_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iDestReg);
        [DllImport("MotionControlDll.dll", EntryPoint = "ATAN2_R_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ATAN2_R_R(int iThreadID, int iSourceReg1, int iSourceReg2, int iDestReg);
        /// <summary>
        /// ROUND_R and FLOOR_R each take a source and a destination register and no constant.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "ROUND_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ROUND_R(int iThreadID, int iSourceRegID, int iDestRegID);
        [DllImport("MotionControlDll.dll", EntryPoint = "FLOOR_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FLOOR_R(int iThreadID, int iSourceRegID, int iDestRegID);

        [DllImport("MotionControlDll.dll", EntryPoint = "JMP", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void JMP(int iThreadID, int nInsBasis);
        /// <summary>
        /// CONDITION_JMP and CONDITION_NEG_JMP have identical parameter lists, so using one in
        /// place of the other compiles without any warning.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "CONDITION_JMP", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CONDITION_JMP(int iThreadID, int nCheckRegID, double fTargetVal, int nInsBasis);
        [DllImport("MotionControlDll.dll", EntryPoint = "CONDITION_NEG_JMP", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CONDITION_NEG_JMP(int iThreadID, int nCheckRegID, double fTargetVal, int nInsBasis);

        /// <summary>
        /// Seven arrays are passed as pointers to their first elements, together with the ints
        /// nPointDem and nPosPointCount. No array lengths cross the boundary, so the caller must
        /// size every array for what the native side reads. All the arrays are blittable, so they
        /// are pinned for the duration of the call.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "TILL_INTERPOLATION_S", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILL_INTERPOLATION_S(int iThreadID, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] fPosList, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] int[] pInterAxisIDs, int nPointDem, int nPosPointCount,
                                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] fMaxAxisVel, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] fMaxAxisAcc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] fMaxAxisJert,
                                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] int[] pnCombineVelBeUsed, double fMaxCombineVel, double fMaxCombineAcc, double fMaxCombineJert,
                                                    int nUserDefineLineID);

        [DllImport("MotionControlDll.dll", EntryPoint = "TILL_AXIS_PAUSE", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILL_AXIS_PAUSE(int iThreadID, int iAxis);
        [DllImport("MotionControlDll.dll", EntryPoint = "AXIS_PAUSE", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AXIS_PAUSE(int iThreadID, int iAxis);
        [DllImport("MotionControlDll.dll", EntryPoint = "AXIS_RESUME", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AXIS_RESUME(int iThreadID, int iAxis);
        /// <summary>
        /// BEGIN_COPY_INS names a target thread, while END_COPY_INS takes only the issuing thread.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "BEGIN_COPY_INS", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void BEGIN_COPY_INS(int iThreadID, int iCopyTargetThreadID);
        [DllImport("MotionControlDll.dll", EntryPoint = "END_COPY_INS", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void END_COPY_INS(int iThreadID);
        /// <summary>
        /// Both of these calls take two thread IDs: the thread that issues the instruction and a
        /// target thread.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "CLEAR_THREAD_INS", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CLEAR_THREAD_INS(int iThreadID, int iTargetThreadID);
        [DllImport("MotionControlDll.dll", EntryPoint = "TILL_THREAD_INS_FINISH", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILL_THREAD_INS_FINISH(int iThreadID, int iWaitTargetThreadID);

        /// <summary>
        /// nFifoSize is a plain int.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "RESET_INPUT_DATA_FIFO", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RESET_INPUT_DATA_FIFO(int iThreadID, int nInputDataID, int nFifoSize);
        [DllImport("MotionControlDll.dll", EntryPoint = "TILL_DATA_INPUT", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TILL_DATA_INPUT(int iThreadID, int nInputDataID, int nTargetRegID);
        /// <summary>
        /// OUTPUT_DATA takes a literal double, and OUTPUT_DATA_R takes a register ID in the same
        /// position.
        /// </summary>
        [DllImport("MotionControlDll.dll", EntryPoint = "OUTPUT_DATA", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OUTPUT_DATA(int iThreadID, int nOutputDataID, double fVal);
        [DllImport("MotionControlDll.dll", EntryPoint = "OUTPUT_DATA_R", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OUTPUT_DATA_R(int iThreadID, int nOutputDataID, int nRegID);

        [DllImport("MotionControlDll.dll", EntryPoint = "NOP", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NOP(int iThreadID);

        #region Event Define

        /// <summary>
        /// Holds one polled error. All fields are readonly and set once in the constructor, so
        /// OnError subscribers cannot alter what other subscribers see.
        /// </summary>
        public class ErrorMsgEventArgs : EventArgs
        {
            public readonly int Thread;
            /// <summary>
            /// The instruction value is 64 bits wide, matching the ref Int64 filled by GetError.
            /// </summary>
            public readonly Int64 Instruction;
            public readonly int Code;
            /// <summary>
            /// When this object is built by the poll handler, the string is never null or empty,
            /// because empty results are filtered out before the event is raised.
            /// </summary>
            public readonly string ErrorString;

            /// <summary>
            /// The parameter order (thread, ins, str, code) differs from the field order. The poll
            /// handler passes iThreadID, nInsPointer, ErrorStr and nErrorCode in that order.
            /// </summary>
            public ErrorMsgEventArgs(int thread, Int64 ins, string str, int code)
            {
                Thread = thread;
                Instruction = ins;
                ErrorString = str;
                Code = code;
            }
        }

        public delegate void ErrorMsgEventHandler(object sender, ErrorMsgEventArgs e);
        /// <summary>
        /// The handler raises this event from the System.Timers.Timer callback on a thread-pool
        /// thread, with a null sender. Subscribers that touch UI state must marshal back to their
        /// own thread.
        /// </summary>
        public static event ErrorMsgEventHandler OnError;
        /// <summary>
        /// Stays null until EnableOnErrorEvent first runs, which is why DisableOnErrorEvent reaches
        /// it through ?.
        /// </summary>
        private static Timer _check_error_timer;
        /// <summary>
        /// This flag has two roles. It stops EnableOnErrorEvent from creating a second timer, and
        /// it decides whether the Elapsed handler re-arms the current one.
        /// </summary>
        private static bool _check_error_thread_started = false;

        /// <summary>
        /// Calling this repeatedly is harmless. After the first call, the early return prevents a
        /// second timer and a second Elapsed subscription.
        /// </summary>
        public static void EnableOnErrorEvent()
        {
            if (_check_error_thread_started == true)
            {
                return;
            }

            // With a 20 ms interval and a one-shot timer, polls are spaced 20 ms after each
            // handler finishes, not on a fixed 20 ms grid.
            _check_error_timer = new Timer(20);
            _check_error_timer.Elapsed += _check_error_timer_Elapsed;
            // The flag is set before Start. If it were set afterwards, a first Elapsed that fired
            // early could see false in its finally block and never re-arm.
            _check_error_thread_started = true;

            // The 0 is sent before the timer starts, so it takes effect before the first GetError
            // poll.
            OpenCloseErrorMsgAutoAssert(0);

            // AutoReset must be false before Start so that each Start yields exactly one Elapsed.
            // The handler then restarts the timer itself.
            _check_error_timer.AutoReset = false;
            _check_error_timer.Start();
        }

        /// <summary>
        /// Each tick calls GetError once and raises at most one OnError. A backlog of errors
        /// therefore drains one per poll.
        /// </summary>
        private static void _check_error_timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // C# requires ref arguments to be definitely assigned, so all four locals start at 0
            // and are passed in as 0.
            int iThreadID = 0;
            Int64 nInsPointer = 0;
            int nErrorStrLen = 0;
            int nErrorCode = 0;

            // This call sits outside the try, and its int return value is not examined. Only the
            // error string decides whether the event is raised.
            GetError(ref iThreadID, ref nInsPointer, out string ErrorStr, ref nErrorStrLen, ref nErrorCode);
            try
            {
                // If the native pointer was IntPtr.Zero, PtrToStringUni returns null, so both null
                // and empty strings mean no error to report.
                if (string.IsNullOrEmpty(ErrorStr) == false)
                {
                    // The ?. operator reads the delegate once, so a subscriber removed on another
                    // thread between the check and the call cannot cause a null reference. The
                    // sender is null because the class is static.
                    OnError?.Invoke(null, new ErrorMsgEventArgs(iThreadID, nInsPointer, ErrorStr, nErrorCode));
                }
            }
            finally
            {
                // The timer is re-armed by hand only while polling is enabled, even when an
                // OnError subscriber throws. Because AutoReset is false, at most one handler runs
                // at a time, and a slow OnError subscriber stretches the poll interval instead of
                // overlapping calls.
                if (_check_error_thread_started == true)
                {
                    _check_error_timer.Start();
                }
            }
        }

        /// <summary>
        /// Stops the poll loop. If polling was never enabled, this call is a no-op.
        /// </summary>
        public static void DisableOnErrorEvent()
        {
            // The flag is cleared before Stop, so a handler already running on another thread will
            // not restart the timer in its finally block.
            _check_error_thread_started = false;

            // Stop cancels a pending tick, but a handler already in progress still completes its
            // current GetError and OnError.
            _check_error_timer?.Stop();
        }
        #endregion

        /// <summary>
        /// The out string replaces the raw IntPtr of _ConnectControlServer, and the int status is
        /// returned unchanged.
        /// </summary>
        public static int ConnectControlServer([MarshalAs(UnmanagedType.LPWStr)] string pServerIP, int iControlerPort, out string pErroRetCodeStr)
        {
            IntPtr pStr;
            int nRetVal = _ConnectControlServer(pServerIP, iControlerPort, out pStr);
            // On Windows, PtrToStringAuto reads UTF-16 characters up to the first null terminator
            // and copies them into a new managed string. An IntPtr.Zero pointer yields null.
            pErroRetCodeStr = Marshal.PtrToStringAuto(pStr);
            return nRetVal;
        }

        /// <summary>
        /// Same argument order as _GetError, except that ErrorStr is a managed string rather than a
        /// pointer. This is the method the poll handler calls on every tick.
        /// </summary>
        public static int GetError(ref int iThreadID, ref Int64 nInsPointer, out string ErrorStr, ref int nErrorStrLen, ref int nErrorCode)
        {
            int nRetVal = _GetError(ref iThreadID, ref nInsPointer, out IntPtr ptrStr, ref nErrorStrLen, ref nErrorCode);
            // PtrToStringUni reads up to the first null character and does not use nErrorStrLen to
            // bound the read. A zero pointer gives null, which the poll handler treats as no
            // error.
            ErrorStr = Marshal.PtrToStringUni(ptrStr);
            return nRetVal;
        }

        /// <summary>
        /// Each member's int value is what a native datatype or ndatatype parameter receives after
        /// a cast. Renumbering a member changes the code sent to the device.
        /// </summary>
        public enum datatype : int
        {
            datatype_int8 = 0,
            datatype_uint8 = 1,
            /// <summary>
            /// The numbering is not uniform. At 16 bits the unsigned code (2) precedes the signed
            /// one (3), while at 8, 32 and 48 bits the signed code comes first.
            /// </summary>
            datatype_uint16 = 2,
            datatype_int16 = 3,
            datatype_int32 = 4,
            datatype_uint32 = 5,
            datatype_int48 = 6,
            datatype_uint48 = 7,
            /// <summary>
            /// datatype_float32 is the last member and the only floating-point code, with the value
            /// 8.
            /// </summary>
            datatype_float32 = 8
        };
    }

}
