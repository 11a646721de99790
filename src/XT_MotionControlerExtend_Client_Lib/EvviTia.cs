/*
 * Declares a static interop layer over the native MotionControlExtendDll.dll. It covers jog and
 * single-axis moves, axis binding and limits, encoder and IO access, building and running
 * interpolated curves, profile lookups, coordinate transforms, sync objects, controller-side IF
 * and WHILE blocks, and 3D geometry helpers. Every import uses the Cdecl calling convention and
 * CharSet.Auto, so string parameters and the four string-returning wrappers are marshalled as
 * Unicode on Windows. The class holds no fields. All state lives in the native library behind the
 * thread, axis, curve, encoder, IO, register and sync-object IDs passed into each call. Curve
 * members share an nCurve_ID, and the Append_ calls report each added entry through nPoint_Index,
 * which the trigger and position members take back as their nPoint_Index.
 */
using System;
using System.Runtime.InteropServices;//必须包含这个

namespace XT_MotionControlerExtend_Client_Lib
{
    /// <summary>
    /// Static class with no instance state, made only of extern declarations plus four small
    /// managed wrappers. Any method can be called directly, but the IDs passed in must already mean
    /// something to the native side. Arrays of int, long and double are blittable, so the
    /// marshaller pins them and passes a pointer to the first element. Writes made by the native
    /// side land in the caller's array, but no length travels with the pointer.
    /// </summary>
    public static class EvviTia
    {
        #region Jog 运动

        //开始连续运动
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void JOG_GO
            (
            int iThreadID,
            int nAxisID,
            double fStep,
            double fTargetPos
            );

        //固定步进运动
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void JOG_STEP
            (
            int iThreadID,
            int nAxisID,
            double fStep,
            double fTargetPos
            );

        //停止运动
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void JOG_STOP
            (
            int iThreadID,
            int nAxisID
            );

        #endregion

        #region 光顺机 轴控制接口

        #region 单轴控制
        //特殊 控制，位置控制模式，无限运动 方便制作虚拟轴
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void SGO_INFINITE
            (
            int iThreadID,      //控制指令所需要的线程ID
            int nAxisID,
            int nInfinite_Dir   //无限旋转方向，INFINITE_DIR_POSITIVE 与编码器反馈方向一致
            );

        //位置控制
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void SGO_INCREASE
            (
            int iThreadID,
            int nAxisID,
            double fIncreasePos
            );

        //位置控制，寄存器参数
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void SGO_INCREASE_R
            (
            int iThreadID,
            int nAxisID,
            int nIncreasePosReg
            );

        //位置控制，附带目标限定 
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void SGO_INCREASE_LIMIT
            (
            int iThreadID,
            int nAxisID,
            double fIncreasePos,
            double fLimitPos
            );

        //位置控制，寄存器参数，附带目标限定 
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void SGO_INCREASE_LIMIT_R
            (
            int iThreadID,
            int nAxisID,
            int nIncreasePosReg,
            int nLimitPosReg
            );

        //位置控制，循环编码器控制方式 
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void SGO_CIRCULAR
            (
            int iThreadID,
            int nAxisID,
            double fTargetPos,
            double fRange,
            int bIncrease
            );

        //位置控制，循环编码器控制方式 ，寄存器参数
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void SGO_CIRCULAR_R
            (
            int iThreadID,
            int nAxisID,
            int nTargetPosReg,
            int nRangeReg,
            int nBeIncreaseReg
            );

        //搜索电机原点
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void AXIS_SEEKORIGIN(
            int iThreadID,
            int iAxis,
            double fVel,
            int iIo_In_Origin,
            int bIo_In_Origin_Dir,
            double fPos,
            double fNeg,
            double fOffset,
            double fMultilpy
            );

        /// <summary>
        /// Keeps the first nine parameters of AXIS_SEEKORIGIN in the same order. It then adds a
        /// negative and a positive limit input, each followed by its valid-state int, and finally a
        /// CAN ID, a channel and fSeekIndex_Range. Like the other thread commands in this region it
        /// returns nothing, so no status comes back.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void AXIS_SEEKORIGIN_Z(
            int iThreadID,
            int iAxis,
            double fVel,
            int iIo_In_Origin,
            int bIo_In_Origin_Dir,
            double fPos,
            double fNeg,
            double fOffset,
            double fMultilpy,
            int iIoIn_NegLimit,
            int bNegLimit_ValidState,
            int iIoIn_PosLimit,
            int bPosLimit_ValidState,
            int iCANID, int nChannel, double fSeekIndex_Range
            );

        /// <summary>
        /// Unlike most thread commands here, this returns an int. Its three trailing ints are named
        /// as sync objects, the same kind of ID that the SyncObject_ members further down create,
        /// signal and wait on. The mark and track window positions are passed as direct double
        /// values.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int TILL_AXIS_TRACK_AXIS_C(int nThreadID, int nSlaveAxisID, int nMasterAxisID, double fAxis_Ratio, double fTarget_MarkPos, double fTrack_MinPos, double fTrack_MaxPos,
            int nSyncObject_SyncPosOK, int nSyncObject_SyncPosReqExit, int nSyncObject_SyncPosExit);


        /// <summary>
        /// Same parameter order as TILL_AXIS_TRACK_AXIS_C, except the three position doubles become
        /// register numbers (nReg_Target_MarkPos, nReg_Track_MinPos, nReg_Track_MaxPos).
        /// fAxis_Ratio stays a direct double in both versions, so only the positions move into
        /// registers.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int TILL_AXIS_TRACK_AXIS_R(int nThreadID, int nSlaveAxisID, int nMasterAxisID, double fAxis_Ratio, 
            int nReg_Target_MarkPos, int nReg_Track_MinPos, int nReg_Track_MaxPos,
            int nSyncObject_SyncPosOK, int nSyncObject_SyncPosReqExit, int nSyncObject_SyncPosExit);


        /// <summary>
        /// Takes one axis, a position and an int trigger direction on a given thread. The return
        /// type is void, so the caller gets no status and has to read axis state through the Get_
        /// members if it needs confirmation.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void TILL_AXIS_POS(
            int iThreadID,
            int iAxis,
            double fPos,
            int nTrigDir);


        /// <summary>
        /// Takes no thread ID, unlike the SGO_ and TILL_ commands. It acts on the axis passed as
        /// nSlaveAxisID and returns an int.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Axis_Set_Delay(int nSlaveAxisID, double fDelay_s);

       
        /// <summary>
        /// The ref double crosses as a pointer to the caller's variable, and the native side writes
        /// the position into it. The two range bounds go in by value. The unsafe modifier changes
        /// nothing here, because the signature contains no pointer types.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static unsafe extern int Get_Cur_Output_Circular_Pos(int nAxisID, double fMin_Pos, double fMax_Pos,ref double fAxisPos);

        //轴绑定，主轴指令联动为从轴指令 
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Set_Axis_Bind
            (
            int nSlaveAxisID,
            int nMasterAxisID,
            int bFeedback2Master,
            int bEnable
            );

        /// <summary>
        /// Counterpart of Set_Axis_Bind for the same nSlaveAxisID. The master axis ID and the state
        /// come back through two ref ints, which C# requires to be assigned before the call is
        /// made.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Get_Axis_Bind_State
            (
            int nSlaveAxisID,
            ref int nMasterAxisID,
            ref int bState
            );

        /// <summary>
        /// Ties an input IO to the axis as a limit, with polarity, side and enable passed as plain
        /// ints. Get_Cur_Axis_SensorLimit_State and Axis_BatchGet_SensorLimit_State read limit
        /// state per axis.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Set_Axis_Limit_Sensor
            (
            int nSlaveAxisID,
            int nIoInID,
            int bNormalOpen,
            int bMax_Dir,
            int bEnable
            );

        //设置运动限制，如果电机的编码器反馈为主轴的位置
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Set_Axis_Limit_Pos
        (
            int nSlaveAxisID,
            int bLimit_Master_Pos,
            int bMax_Dir,
            int bEnable,
            double fLimit_Pos);


        //设置急停输入，触发时运动停止
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Set_Axis_Stop_Trig
            (
            int nSlaveAxisID,
            int nIoInID,
            int bNormalOpen,
            int bEnable
            );

        /// <summary>
        /// Each of the three double arrays crosses as a bare pointer, so each one must hold at
        /// least nPoint_Count values. For example, nPoint_Count = 50 needs three arrays of 50
        /// doubles. The import, sub and export axis IDs pair with those arrays in order. The result
        /// is a double rather than the int status most setters here return.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static unsafe extern double Set_Axis_Trim(
            int nPoint_Count,
            int iAxis_Import, double[] pgfAxis_Ideal_Pos,
            int iAxis_Sub, double[] pgfAxis_Ideal_Pos_Sub,
            int iAxis_Export, double[] pgfAxis_Actual_Pos,	// Actual->Ideal
            int bValidate2Controller);

        /// <summary>
        /// Takes the same input, polarity and enable parameters as Set_Axis_Stop_Trig, but without
        /// an axis ID, so the setting is not tied to any one axis.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Set_Axis_All_Stop_Trig
            (
            int iIoInID,
            int bNormalOpen,
            int bEnable
            );

        /// <summary>
        /// Takes no arguments at all, so no axis, thread or IO has to be named to call it. It
        /// returns an int.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Manual_Trig_All_Stop();
        #endregion

        #region 输出轴
        #region 轴 输出脉冲

        /// <summary>
        /// Associates a CAN ID, channel and output index with timer, rising and falling channels
        /// and a sync time under nOutIoID. The DIGITOUT_PRECIOUTTRIG_ and
        /// TILL_DIGITOUT_PRECIOUTTRIG_ calls below, and DigitOut_PreciousTrig_SetCurIoOutput, all
        /// address the output by that same nOutIoID.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int DigitOut_PreciousTrig_Init(
            int nCanID, int nChannel, int iOutIoIndex,
            int nTimer_Channel, int nRising_Channel, int nFalling_Channel,
            double fSync_Time_ms, int nOutIoID);

        //直接命令输出，更新此值到可以立即更新，用于实际的微妙脉冲操作
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void
            DIGITOUT_PRECIOUTTRIG_SET_OUTPUT_IO(int iThread,
            int nOutIoID, double fDelay_ms, int bVal);

        //直接命令输出，更新此值到可以立即更新，用于实际的微妙脉冲操作

        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void
            DIGITOUT_PRECIOUTTRIG_SET_OUTPUT_IO_R(int iThread,
            int nOutIoID, int nDelay_ms_REG, int nVal_REG);


        //直接命令输出，更新此值到可以立即更新，用于实际的微妙脉冲操作
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void
            DIGITOUT_PRECIOUTTRIG_TOGGLE_OUTPUT_IO(int iThread, int nOutIoID, double fDelay_ms);


        //产生PWM输出
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void
            TILL_DIGITOUT_PRECIOUTTRIG_GENERATE_PWM
            (int iThread, int nOutIoID, double fON_ms, double fOFF_ms, int nCount);


            //产生PWM输出
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void
            TILL_DIGITOUT_PRECIOUTTRIG_GENERATE_PWM_R
            (int iThread, int nOutIoID, int nON_ms_REG, int nOFF_ms_REG, int nCount_REG);


        //直接命令输出，更新此值到可以立即更新，用于实际的微妙脉冲操作- 有重复开关此IO的功能
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int DigitOut_PreciousTrig_SetCurIoOutput(
            int nOutIoID, int bVal);

        #endregion

        #region 设置单位计量的轴 输出 IO
        /// <summary>
        /// 单位计量的 设置轴 运动中输出位置
        /// </summary>
        /// <param name="nAxis_ID">轴编号</param>
        /// <param name="nTrig_Mode">输出类型：0不输出 1绝对位置输出 2增量输出 3绝对位置并填补距离 4增量距离并填补距离 5:绝对位置填距离并按固定数量填充 6:增量距离并按固定数量填充</param>
        /// <param name="fInit_Trig_Pos">触发初始绝对位置</param>
        /// <param name="fIncrease_Distance">增量距离</param>
        /// <param name="nTrig_Count">输出数量。填充时，必须指定输出数量</param>
        /// <param name="nTrig_TargetID">0-电平输出，取值1-16表示501 1502 1503 1504 1701 1702 1703 1704 2501 2502 2503 2504 2701 2702 2703 2704</param>
        /// <param name="nTrig_Action">nTrig_TargetID非电平输出值时，1就是触发脉冲，尝试利用第一个编码器通道的上升沿触发</param>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Axis_Set_Trig_Output(int nAxis_ID, int nTrig_Mode, double fInit_Trig_Pos, double fIncrease_Distance, int nTrig_Count,
            int nTrig_TargetID, int nTrig_Action, double fVal);


        /// <summary>
        /// 单位计量的 清除单位计量的轴输出IO
        /// </summary>
        /// <param name="nAxis_ID">作用的轴，转换的轴请根据实际插补关联动态确定</param>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Axis_Clear_Trig(int nAxis_ID);


        /// <summary>
        /// 获取当前轴当前的触发数量
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Axis_Get_Trigged_Count(int nAxis_ID, ref int nTrigCount);


        #endregion
        #endregion
        #endregion

        #region 编码器接口
        //通道值，取值范围ENCODER_CHANNEL_INDEX_1_1~ENCODER_CHANNEL_INDEX_1_4或者ENCODER_CHANNEL_INDEX_2_1~ENCODER_CHANNEL_INDEX_2_4
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Encoder_Init(int nCanID, int nChannel, int nEncoder_Data_ID);


        //读取编码器值
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public unsafe static extern int Encoder_Read_Value(int nEncoder_Data_ID, ref long nValue);

        //g 获得编码器数值，批量数操作
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static unsafe extern int Encoder_BatchGet_Value(int nCount, int[] pgnEncoderID, long[] pgnValue);

        //写入编码器值
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Encoder_Write_Value(int nEncoder_Data_ID, long nValue);

        //设置编码器为循环编码器，设置后有位置修正功能
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Encoder_Set_Circular_Range(int nEncoder_Data_ID, long nMinVal, long nMaxVal);

        /// <summary>
        /// Takes only the nEncoder_Data_ID that Encoder_Init associated with a CAN ID and channel,
        /// and returns an int.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Encoder_Get_DataIn_Channel(int nEncoder_Data_ID);


        //设置脉冲输出，NONE值0 PULSE 值1 PULSE_LEVEL值2 REG_VALUE 值3，ACTION_OFF=0, ACTION_ON
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Encoder_Set_TrigOutput(int nEncoder_Data_ID, int nTrig_Mode, long nInit_Trig_Pos, double fIncrease_Distance, int nTrig_Count,
            int nTrig_TargetID, int nTrig_Action, double fPulse_ms);

        /// <summary>
        /// Keeps the last three parameters of Encoder_Set_TrigOutput (target, action, pulse width)
        /// and drops mode, start position, distance and count. Only one output setting is described
        /// per call.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Encoder_Set_ImdTrigOutput(int nEncoder_Data_ID,
            int nTrig_TargetID, int nTrig_Action, double fPulse_ms);

        /// <summary>
        /// Five parallel arrays each need at least nTrig_Count entries, because the native side
        /// receives pointers only. For example, nTrig_Count = 4 needs four ints in each int array,
        /// four longs in pgnTrig_Pos and four doubles in pgfPulse_ms. Positions are long, which
        /// matches the 64-bit value Encoder_Read_Value returns.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Encoder_Set_TrigOutput_Batch(int nEncoder_Data_ID, int nTrig_Count,
            int[] pgnTrig_Mode, long[] pgnTrig_Pos, int[] pgnTrig_TargetID, int[] pgnTrig_Action, double[] pgfPulse_ms);


        /// <summary>
        /// Uses the same five parallel arrays and nTrig_Count sizing as
        /// Encoder_Set_TrigOutput_Batch, with an extra nExtTrigPos_Edge int placed before the
        /// count.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Encoder_Set_ExtTrigOutput(int nEncoder_Data_ID, int nExtTrigPos_Edge, int nTrig_Count,
            int[] pgnTrig_Mode, long[] pgnTrig_Pos, int[] pgnTrig_TargetID, int[] pgnTrig_Action, double[] pgfPulse_ms);

        /// <summary>
        /// Takes only the encoder data ID used by the Encoder_Set_ trigger calls, so it covers
        /// whatever trigger settings are held for that ID.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Encoder_Clear_TrigOutput(int nEncoder_Data_ID);


        /// <summary>
        /// The count comes back through a ref int that points at the caller's variable. Its
        /// partner, Encoder_Get_TrigOutput_PendingCount, reads the other count for the same encoder
        /// data ID.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Encoder_Get_TrigOutput_DoneCount(int nEncoder_Data_ID, ref int nCount);

        /// <summary>
        /// Same shape as Encoder_Get_TrigOutput_DoneCount: an encoder data ID goes in, and one int
        /// comes back through a ref pointer.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Encoder_Get_TrigOutput_PendingCount(int nEncoder_Data_ID, ref int nCount);
        #endregion

        #region 光顺机 轴绑定 方法接口
        //手轮控制指令
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int HandWheel_Init(int nCanID, int nChannel, int nHandWheel_Data_ID);


        /// <summary>
        /// Expects the nHandWheel_Data_ID that was registered with HandWheel_Init, plus a target
        /// axis and a double ratio; the ratio's parameter is spelled fRaito.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int HandWheel_Bind_Axis(int nHandWheel_Data_ID, int nAxis_ID, double fRaito);

        /// <summary>
        /// Reads one axis per call through a ref double. To read several axes in one call,
        /// Axis_BatchGet_Cur_Pos takes parallel arrays of IDs and results.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Get_Cur_Axis_Pos(int nAxis_ID, ref double fCur_Pos);

        /// <summary>
        /// Same shape as Get_Cur_Axis_Pos: one axis ID goes in, and one double is written back
        /// through the ref pointer. It has no batch counterpart in this class.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Get_Cur_Axis_Followee_Pos(int nAxis_ID,ref double fCur_Pos);

        /// <summary>
        /// Reads one axis's velocity through a ref double. Axis_BatchGet_Cur_Vel is the array form
        /// of the same read.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Get_Cur_Axis_Vel(int nAxis_ID, ref double fVel);

        /// <summary>
        /// Single-axis read through a ref double. The batch members cover position, target,
        /// velocity, run state and limits, but not acceleration, so reading several axes'
        /// acceleration takes one call per axis.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Get_Cur_Axis_Acc(int nAxis_ID, ref double fAcc);

        /// <summary>
        /// Single-axis target read through a ref double. Axis_BatchGet_Target_Pos returns the same
        /// value for several axes at once.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Get_Cur_Axis_Target_Pos(int nAxis_ID, ref double fCur_Target_Pos);

        /// <summary>
        /// The run flag comes back through a ref int. For several axes, use Axis_BatchGet_RunState
        /// or Get_Cur_Axis_State_Extend, each of which fills an int array of nCount entries.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Get_Cur_Axis_State(int nAxis_ID, ref int bRun);

        /// <summary>
        /// The out parameter is an int named bRunThreadID, written through a ref pointer for the
        /// given axis.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Axis_Get_Cur_Interpolation_State(int nAxis_ID, ref int bRunThreadID);

        /// <summary>
        /// Takes the same bLimit_Master_Pos int that Set_Axis_Limit_Pos accepts. Min and max states
        /// come back separately through two ref ints.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Get_Cur_Axis_SoftLimit_State(int nAxis_ID, int bLimit_Master_Pos, ref int bLimit_Min, ref int bLimit_Max);

        /// <summary>
        /// Min and max come back through two ref ints. The profile-level twin,
        /// Profile_Get_Axis_Cur_SensorLimit_State, takes a profile axis ID instead of a controller
        /// axis ID.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Get_Cur_Axis_SensorLimit_State(int nAxis_ID, ref int nLimit_Min, ref int nLimit_Max);


        /// <summary>
        /// pgnAxisID and pgfPos must both hold at least nCount entries. For example, nCount = 3
        /// with axis IDs {0, 1, 2} needs pgfPos of length 3 or more. The native side writes each
        /// position into the pinned array in place, so the results are visible in the caller's
        /// array after the call returns.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Axis_BatchGet_Cur_Pos(
            int nCount,
            int[] pgnAxisID, double[] pgfPos);

        /// <summary>
        /// Same nCount sizing as Axis_BatchGet_Cur_Pos. It fills pgfPos with one target value per
        /// entry of pgnAxisID, in the same order.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Axis_BatchGet_Target_Pos(
            int nCount,
            int[] pgnAxisID, double[] pgfPos);


        /// <summary>
        /// The parallel arrays pgnAxisID and pgfVel each need nCount entries, and each velocity is
        /// written at the index of its axis ID.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Axis_BatchGet_Cur_Vel(
            int nCount,
            int[] pgnAxisID, double[] pgfVel);

        /// <summary>
        /// Same parallel-array layout with an int result per axis. pgbRun[i] corresponds to
        /// pgnAxisID[i].
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Axis_BatchGet_RunState(
            int nCount,
            int[] pgnAxisID, int[] pgbRun);

        /// <summary>
        /// Three int arrays each sized to nCount. The single bLimit_Master_Pos value applies to
        /// every axis in the batch, unlike the per-axis call, which takes it per call.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Axis_BatchGet_SoftLimit_State(
            int nCount,
            int bLimit_Master_Pos,
            int[] pgnAxisID, int[] pgnLimit_Min, int[] pgnLimit_Max);

        /// <summary>
        /// Three int arrays each need nCount entries. Min and max states land in two separate
        /// arrays, indexed like pgnAxisID.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Axis_BatchGet_SensorLimit_State(
            int nCount,
            int[] pgnAxisID, int[] pgnLimit_Min, int[] pgnLimit_Max);

        /// <summary>
        /// Reads one input ID through a ref int. IoIn_BatchGet_Value covers several inputs in one
        /// call.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Get_IoIn_State(int nIoIn_ID, ref int bState);

        /// <summary>
        /// pgnIoInID and pgnValue must both hold nCount ints, and each value lands at the index of
        /// its input ID.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int IoIn_BatchGet_Value(int nCount, int[] pgnIoInID, int[] pgnValue);		//获得IO输入

        /// <summary>
        /// Same layout as IoIn_BatchGet_Value, but for output IDs. Get_IoOut_State is the single-ID
        /// form.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int IoOut_BatchGet_Value(int nCount, int[] pgnIoOutID, int[] pgnValue);		//获得IO输出位

        /// <summary>
        /// Reads one output ID through a ref int. The batch form is IoOut_BatchGet_Value.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Get_IoOut_State(int nIoOut_ID, ref int bState);

        /// <summary>
        /// Both arrays are read by the native side and must hold nCount ints each. For example,
        /// nCount = 2 with IDs {4, 5} and values {1, 0} pairs output 4 with 1 and output 5 with 0.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int IoOut_BatchSet_CurValue(int nCount, int[] pgnIoOutID, int[] pgnValue);		//设置IO输出位
        #endregion

        #region 光顺机 插补控制模式
        //设置插补速度等参数
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Set_Param(
            int nCurve_ID, int nAxis_Count, int[] pgiAxis_ID, double[] pgfAxis_Vel, double[] pgfAxis_Acc,
            double[] pgfAxis_Jerk, int[] pgbComb_Speed);

        //设置插补速度等参数 只改轴速度
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Set_Section_AxisSpeed(
            int nCurve_ID, int nAxis_Count, int[] pgiAxis_ID, double[] pgfAxis_Vel, double[] pgfAxis_Acc,
            double[] pgfAxis_Jerk, int[] pgbComb_Speed);


        //增加直线插补
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Append_Line_Pos(
            int nCurve_ID, int nAxis_Count, int[] pAxis_ID, double[] pPos, double fMax_Vel, double fEnd_Vel, int nUser_Mark,
            ref int nPoint_Index);

        //增加任意圆弧插补 ，圆心绝对、相对坐标方式
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Append_Arc_Center(
            int nCurve_ID, int nAxis_Count, int[] pAxis_ID, double[] pArc_Center, double[] pEnd_Pos, int bDir_CW, int nRound, double fMax_Vel, double fEnd_Vel,
            int nUser_Mark,
            ref int nPoint_Index);

        //增加任意圆弧插补 ，三点绝对、相对坐标方式
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Append_Arc_3Pos(
            int nCurve_ID, int nAxis_Count, int[] pAxis_ID, double[] pArc_Mid, double[] pArc_End, int nFull_Circle, double fMax_Vel, double fEnd_Vel,
            int nUser_Mark, ref int nPoint_Index);

        //增加多轴空间圆弧三维曲线
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Append_SpaceArc(
            int nCurve_ID, int nAxis_Count, int[] pAxis_ID,
            int nPointCount, double[] pPos, double[] pfMax_Vel, double fEnd_Vel,
            int nUser_Mark, ref int nPoint_Index);

        //增加多轴空间线性方式的多点曲线
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Append_Free_Curve(
            int nCurve_ID, int nAxis_Count, int[] pAxis_ID,
            int nPointCount, double[] pPos, double[] pfMax_Vel, double fEnd_Vel,
            int nUser_Mark, ref int nPoint_Index);

        //使用光顺变换增加多轴空间线性方式的多点曲线
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Append_FreeCurve_Pos(
            int nCurve_ID, int nAxis_Count, int[] pAxis_ID,
            double[] pPos, double fMax_Vel, double fEnd_Vel,
            int nUser_Mark, ref int nPoint_Index);

        //增加曲线插补等待
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Append_Wait_Time(
            int nCurve_ID, double fDelay_Time, int nUser_Mark,
            ref int nPoint_Index);

        //增加曲线插补IO输入等待
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Append_Wait_IoIn(
            int nCurve_ID, int iIoInID, int bState, int nUser_Mark,
            ref int nPoint_Index);

        //增加曲线插补轴状态等待
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Append_Wait_Axis_State(
            int nCurve_ID, int nAxis_ID, int bState, int nUser_Mark,
            ref int nPoint_Index);
        /// <summary>
        /// Takes a point index as reported through nPoint_Index by the Append_ calls on the same
        /// curve, and returns a double directly instead of through a ref parameter.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern double Curve_Get_LengthPos(int nCurve_ID, int nPoint_Index);

        /// <summary>
        /// Same inputs as Curve_Get_LengthPos on the same curve and point index, also returning a
        /// double directly.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern double Curve_Get_TimePos(int nCurve_ID, int nPoint_Index);
        //创建输出触发信号，此函数只标记了触发信息，实际执行取决于轴的速度等
        //创建输出触发信号，包括长度和时间触发信号方式
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Set_Trig_Output(int nCurve_ID, int nPoint_Index,
            double fPos_Offset, double fTime_Offset, int iIo_Out, int bVal);

        /// <summary>
        /// Same parameters as Curve_Set_Trig_Output, except bOffsetToEnd replaces nPoint_Index. The
        /// caller therefore passes no point index from an Append_ call.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Set_Cur_Trig_Output(int nCurve_ID, int bOffsetToEnd,
            double fPos_Offset, double fTime_Offset, int iIo_Out, int bVal);

        /// <summary>
        /// Adds fWidth_s to the Curve_Set_Trig_Output parameters. The rest are the point index, the
        /// position and time offsets, the output IO and its value.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Set_Trig_Output_Pulse(int nCurve_ID, int nPoint_Index,
            double fPos_Offset, double fTime_Offset, int iIo_Out, int bVal, double fWidth_s);


        /// <summary>
        /// Same as Curve_Set_Trig_Output_Pulse, with bOffsetToEnd replacing nPoint_Index, just as
        /// Curve_Set_Cur_Trig_Output differs from Curve_Set_Trig_Output.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Set_Cur_Trig_Output_Pulse(int nCurve_ID, int bOffsetToEnd,
            double fPos_Offset, double fTime_Offset, int iIo_Out, int bVal, double fWidth_s);

        /// <summary>
        /// Attaches an axis move to a curve point. It takes the position and time offsets, then
        /// velocity, acceleration, jerk, target position and bIncrease for nAxis_ID.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Set_Trig_Axis_Run(int nCurve_ID, int nPoint_Index,
            double fPos_Offset, double fTime_Offset, int nAxis_ID,
            double fVel, double fAcc, double fJerk, double fTarget_Pos, int bIncrease);

        /// <summary>
        /// Takes the same move parameters as Set_Trig_Axis_Run, with bOffsetToEnd in place of the
        /// point index.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Set_Cur_Trig_Axis_Run(int nCurve_ID, int bOffsetToEnd,
            double fPos_Offset, double fTime_Offset, int nAxis_ID,
            double fVel, double fAcc, double fJerk, double fTarget_Pos, int bIncrease);

        /// <summary>
        /// Takes the same point index and offsets as Set_Trig_Axis_Run, but names only the axis and
        /// no motion parameters.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Set_Trig_Axis_Stop(int nCurve_ID, int nPoint_Index,
            double fPos_Offset, double fTime_Offset, int nAxis_ID);

        /// <summary>
        /// Keeps the point-free bOffsetToEnd form of the trigger setters and names only the axis.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Set_Cur_Trig_Axis_Stop(int nCurve_ID,int bOffsetToEnd,
            double fPos_Offset, double fTime_Offset, int nAxis_ID);

        /// <summary>
        /// Besides the curve point and offsets, it names a target thread and register and the
        /// double value for that register.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Set_Trig_SetReg(int nCurve_ID, int nPoint_Index,
            double fPos_Offset, double fTime_Offset,
            int iTargetThread,
            int iTargetReg, double fVal);

        /// <summary>
        /// Register-setting counterpart of Set_Trig_SetReg that uses bOffsetToEnd instead of a
        /// point index. The other parameters follow the same order.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Set_Cur_Trig_SetReg(int nCurve_ID, int bOffsetToEnd,
            double fPos_Offset, double fTime_Offset, int iTargetThread, int iTargetReg,double fVal);
        //获取运动曲线边界位置
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static unsafe extern int Curve_Get_Limit(int nCurve_ID, int nStart_Point_Index, int nEnd_Point_Index,
            int[] pAxis_ID, double[] pMax_Pos, double[] pMin_Pos);

        //获得曲线定义点个数
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Get_Curve_Point_Count(
            int nCurve_ID);

        //执行当前的插补命令
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Exec_Curve(
            int nCurve_ID,
            int iThread_Curve,
            int iThread_Trig,
            int bWaitCmdReady
            );

        //清除当前的插补
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Clear_Exec(int nCurve_ID);

        //清除当前的插补
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Curve_Clear_Exec(int nCurve_ID, int bWaitClear);


        //检测当前专线是否完成执行
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Check_Finish(int nCurve_ID);

        /// <summary>
        /// pnUser_Mark is an int array passed without a length. It must be allocated before the
        /// call, and the value written into it is of the same kind given as nUser_Mark to the
        /// Append_ calls.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Get_Current_Mark(int nCurve_ID, int[] pnUser_Mark);

        /// <summary>
        /// The three parallel arrays piIo_Out_ID, pbIo_Out_State and pfTrig_Pos each need
        /// nTrig_Out_Count entries. For example, a count of 2 needs two output IDs, two states and
        /// two positions.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int
            Pause_Interpolation(int nCurve_ID, int iThread_Pause,
            int nTrig_Out_Count, int[] piIo_Out_ID, int[] pbIo_Out_State, double[] pfTrig_Pos, int bWait);

        /// <summary>
        /// Uses the same three parallel arrays and count as Pause_Interpolation on the same curve.
        /// It adds bAbort and has no wait flag.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int
            Resume_Interpolation(int nCurve_ID, int bAbort,
            int nTrig_Out_Count, int[] piIo_Out_ID, int[] pbIo_Out_State, double[] pfTrig_Pos);
        #endregion

        #region widnows 平台方法接口

        //切换到新的profile配置文件
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Load(String pPath);

        //先初始化必备信息，初始化device
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Gen_Prototype(String pPath);

        /// <summary>
        /// Takes a single bReset int and returns an int. Profile_DeInit_Controller takes no
        /// arguments and returns nothing.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Init_Controller(int bReset);

        /// <summary>
        /// Takes no arguments and returns void, so the caller gets no status back.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Profile_DeInit_Controller();

        /// <summary>
        /// The title string is marshalled as Unicode on Windows because of CharSet.Auto. The int
        /// result is returned directly.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Do_Trim_Dlg(
            String pTitle);

        //获得最外围控制器文件路径
        [DllImport("MotionControlExtendDll.dll", EntryPoint = "Profile_Get_Controller_Path", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        private static extern System.IntPtr _Profile_Get_Controller_Path();


        /// <summary>
        /// Public face of the private extern above. That extern uses EntryPoint so this method can
        /// keep the native name while returning a managed string instead of a raw pointer.
        /// </summary>
        public static string Profile_Get_Controller_Path()
        {
            // The native call returns a pointer to a null-terminated character buffer, not a
            // managed object.
            System.IntPtr pRc = _Profile_Get_Controller_Path();
            // Marshal.PtrToStringAuto copies characters up to the terminator into a new managed
            // string, reading them as Unicode on Windows. A zero pointer yields null.
            return Marshal.PtrToStringAuto(pRc);
        }







        /// <summary>
        /// Returns the number of axes in the loaded profile as an int. The other Profile_Get_Axis_
        /// members take a profile axis ID as nProfileAxisID.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Get_Axis_Count();

        /// <summary>
        /// Private import renamed with EntryPoint so that the public Profile_Get_Axis_Name can own
        /// the native name and hide the pointer.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", EntryPoint = "Profile_Get_Axis_Name", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        private static extern System.IntPtr _Profile_Get_Axis_Name(int nProfileAxisID);


        /// <summary>
        /// Same wrapper pattern as Profile_Get_Controller_Path, keyed by the profile axis ID, which
        /// is passed through unchanged.
        /// </summary>
        public static string Profile_Get_Axis_Name(int nProfileAxisID)
        {
            // Raw pointer to the axis name held on the native side for this profile axis ID.
            System.IntPtr pRc = _Profile_Get_Axis_Name(nProfileAxisID);
            // Copies the name into a managed string. A zero pointer, for example for an unknown
            // ID, comes back to the caller as null.
            return Marshal.PtrToStringAuto(pRc);
        }


        //获得操作系统内部的指定名称的主轴ID，如果没有找到，就返回-1，正常ID >= 0
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Find_Axis_Name(
            String pName);

        //获得操作系统内部的指定轴的Master ID轴ID，如果没有绑定，就返回-1，正常ID >= 0
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Get_Axis_Master(
            int nProfileAxisID);

        //获得操作系统内部的指定轴的脉冲比，如果结果小于 =0 则表示没有定义成功 正常>0
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern double Profile_Get_Axis_PulseRatio(
            int nProfileAxisID);

        //获得操作系统内部的指定轴限制最大位置，如果结果小于 =0 则表示没有定义成功 正常>0 
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern double Profile_Get_Axis_MaxPos(
            int nProfileAxisID);


        //获得操作系统内部的指定轴限制最小位置，如果结果小于 =0 则表示没有定义成功 正常>0
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern double Profile_Get_Axis_MinPos(
            int nProfileAxisID);

        //获得操作系统内部的指定轴限制最速度，如果结果小于 =0 则表示没有定义成功 正常>0
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern double Profile_Get_Axis_Vel(
            int nProfileAxisID);

        //获得操作系统内部的指定轴绑定的ACC速度，如果结果小于 =0 则表示没有定义成功 正常>0
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern double Profile_Get_Axis_Acc(
            int nProfileAxisID);

        //获得操作系统内部的指定轴绑定的Jerk速度，如果结果小于 =0 则表示没有定义成功 正常>0
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern double Profile_Get_Axis_Jerk(
            int nProfileAxisID);

        //获得操作系统内部的指定轴传感器限制状态，返回1表示出错
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Profile_Get_Axis_Cur_SensorLimit_State(int nProfileAxisID, ref int nLimit_Min, ref int nLimit_Max);

        //获得操作系统内部的指定轴限制Jog速度，如果结果小于 =0 则表示没有定义成功 正常>0
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern double Profile_Get_Axis_JogVel(
            int nProfileAxisID);

        //获得操作系统内部的指定轴JOG Continue方式无目标时运动的假象一步长度 如果结果小于 =0 则表示没有定义成功 正常>0
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern double Profile_Get_Axis_JogDistance(
            int nProfileAxisID);

        //获得操作系统内部的指定IO输出的轴打开伺服电源IO
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Get_Axis_Enable_Output_ID(
            int nProfileAxisID);

        //获得操作系统内部的指定IO输出的轴运动错误报警IO，一般用于控制器报警
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Get_Axis_ClrAlm_Output_ID(
            int nProfileAxisID);

        //获得操作系统内部的指定IO输出的轴运动错误报警IO，一般用于电机硬件报警
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Get_Axis_Alarm_Input_ID(
            int nProfileAxisID);

        //获得操作系统内部的指定轴运动已到达位置IO输入，实际使用可针对不同的轴采用不托时间110ms 36ms 18ms
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Get_Axis_InPos_Input_ID(
            int nProfileAxisID);

        //获得操作系统内部的指定轴运动已到达位置IO输入，主要用于保证轴不会丢步
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Get_Axis_Ready_Input_ID(
            int nProfileAxisID);

        //获得操作系统内部的指定轴搜索电机原点同步IO输入
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Get_Axis_SeekOrigin_Input_ID(
            int nProfileAxisID);

        //搜索电机原点
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int PROFILE_AXIS_SEEK_ORIGIN(
            int iThreadID, int nProfileAxisID);



        /// <summary>
        /// Returns the number of profile inputs. Profile_Get_IoIn_Name takes an input index as
        /// iIoIn.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Get_IoIn_Count();

        /// <summary>
        /// Private import with an EntryPoint rename, so the public wrapper below can carry the
        /// native name.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", EntryPoint = "Profile_Get_IoIn_Name", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        private static extern System.IntPtr _Profile_Get_IoIn_Name(
            int iIoIn);
        /// <summary>
        /// Turns the native name pointer for input iIoIn into a managed string.
        /// Profile_Find_IoIn_Name works in the reverse direction, from name to number.
        /// </summary>
        public static string Profile_Get_IoIn_Name(int iIoIn)
        {
            // Native pointer to the input's name, or zero if the native side gives none.
            System.IntPtr pRc =  _Profile_Get_IoIn_Name(iIoIn);
            // PtrToStringAuto returns null for a zero pointer and otherwise a new string copied up
            // to the terminator.
            return Marshal.PtrToStringAuto(pRc);
        }

        //获得操作系统内部的指定IoIn名称的IO数量，如果没有找到，就返回-1，正常存在>= 0
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Find_IoIn_Name(
            String pName);

        /// <summary>
        /// Returns the number of profile outputs. Profile_Get_IoOut_Name takes an output index as
        /// iIoOut.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Get_IoOut_Count();



        /// <summary>
        /// Private import renamed through EntryPoint, following the same pattern as the input and
        /// axis name lookups.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", EntryPoint = "Profile_Get_IoOut_Name", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        private static extern System.IntPtr _Profile_Get_IoOut_Name(
            int iIoOut);

        /// <summary>
        /// Output-side twin of Profile_Get_IoIn_Name, returning the name for iIoOut as a managed
        /// string.
        /// </summary>
        public static string Profile_Get_IoOut_Name(int iIoOut)
        {
            // Native pointer to the output name for iIoOut.
            System.IntPtr pRc = _Profile_Get_IoOut_Name(iIoOut);
            // Copies up to the terminator into a managed string, or returns null when the pointer
            // is zero.
            return Marshal.PtrToStringAuto(pRc);
        }



        //获得操作系统内部的指定IoOut名称的IO数量，如果没有找到，就返回-1，正常存在>= 0
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Profile_Find_IoOut_Name(
            String pName);

        //进入某个线程的临界区，是对软件级生效的，阻止某个线程动作，数据会正常运行
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int ThreadInsCriticalSection_Enter(
            int iThread,
            int nTimeOut_ms				//运行时间，-1表示无限进入，会造成后续无任何线程动作，除非进行下一步解操作
            );

        //进入某个线程的临界区，是对软件级生效的，阻止某个线程动作，数据会正常运行
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int ThreadInsCriticalSection_Exit(
            int iThread);

        //同时暂停所有操作：电机/IO输出/插补
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int General_Pause(
            int nAxisCount, int[] pnAxisID,
            int nIoOutCount, int[] pnIoOutID, int[] pbIoOutState, int bWaitPause);

        //同时恢复的所有操作：电机/IO输出/插补  
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int General_Resume(
            int nAxisCount, int[] pnAxisID,
            int nIoOutCount, int[] pnIoOutID, int[] pbIoOutState);

        //同时停止所有正在运动的线程:电机/IO输出/插补
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int General_Stop(
            int nMovingThreadCount, int[] pnMovingThread,
            int nAxisCount, int[] pnAxisID,
            int nIoOutCount, int[] pnIoOutID, int[] pbIoOutState);

        /// <summary>
        /// Same parameter layout as General_Stop: three count-and-array groups for threads, axes
        /// and IO outputs. pnIoOutID and pbIoOutState are parallel and each need nIoOutCount
        /// entries.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int SetConnectServerTimeOutAction(
            int nMovingThreadCount, int[] pnMovingThread,
            int nAxisCount, int[] pnAxisID,
            int nIoOutCount, int[] pnIoOutID, int[] pbIoOutState);





        //开始缓冲同步
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Start_Buffer_Sync(
            int nThreadID_Scan
            );

        //结束缓冲同步
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Stop_Buffer_Sync();

        //单次刷新所有的需要的缓冲区,不再工作中的所有缓冲取最后一次值
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Refresh_Buffer(int nTimeOut_ms);

        //列出内存中的数据包，并写入数据到文本，如果文本需要写入，必须指定文本件名 !=NULL地址
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int List_Function_Container(
            long[] pnContainer_ID, int nCount,			//三个的动态数组必须
            string pExportFilePath
            );
        #endregion

        #region 光顺机动态轴调整 方法接口
        /// <summary>
        /// Both arrays are filled in place and carry no length. Allocate them before the call, at
        /// least as large as the sizes in the inline comments, because nAxis and nTarget only come
        /// back through the refs after the call. nContainer_ID is a long, matching the long[] IDs
        /// accepted by List_Function_Container.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Get_Inv_Param(
            int nCurve_ID,              //插补指令ID
            long nContainer_ID,           //待计算的函数块
            ref int nAxis,          //实际运动的物理轴数，目前规定为5
            int[] pgbRotateAxis,    //5轴，计算时从C,A,Y,Z,X的顺序填入，1表示这个轴影响最后一步输出，0则表示相对累加
            ref int nTarget, //固定为7
            int[] pgbTargetVector   //7条显示，按X Y Z I IJ IX K顺序排列 
           );

        /// <summary>
        /// nOutDataLen is the only size the native side receives for pgfVectorArc, so pass the real
        /// length of that array.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Curve_Get_Inv_Vector_Relation(
            int nCurve_ID,
            int nOutDataLen,		//外部数组尺寸
            double[] pgfVectorArc   //返回的数据保存到这里，7维数据
             );

        /// <summary>
        /// Takes only the curve ID and returns an int. It is the reset counterpart to
        /// Curve_Set_Inv_Param on the same curve.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Reset_Inv_Param(
            int nCurve_ID  //插补指令ID
            );


        /// <summary>
        /// pgiVirtual_Axis is sized by nVirtual_Axis_Count. pgiPhysical_Axis, pgfPhy_Ratio,
        /// pgfPhy_Offset and pgfPhy_InitPos are sized by nPhysical_Axis_Count. For example, 5
        /// virtual and 6 physical axes need one int[5], one int[6] and three double[6] arrays.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Curve_Set_Inv_Param(
            int nCurve_ID,              //插补指令ID
            long nContainer_ID,          //待计算的函数块
            int nVirtual_Axis_Count,   //用于指定后续产生的 pgiVirtual_Axis[]，pgbRotateAxis[] 数组长度，目前开发必须5dof 
            int[] pgiVirtual_Axis,      //机械轴映射，用于二次调试时的倾向性，如果移动到反向则报警，现在在 ID=0的模式的时候无效
            int nPhysical_Axis_Count,     //物理轴数量
            int[] pgiPhysical_Axis,   //串联物理轴标号，光顺机变换后，可以通过此变量将各个物理轴从新排列
            double[] pgfPhy_Ratio,      //相对["每一步距离 或每个脉冲的距离"][物理轴数量] 物理轴的比值，逆变换后除此比值表示本征单位
            double[] pgfPhy_Offset,     //相对["每一步距离 或每个脉冲的距离"][物理轴数量] 物理轴的偏置，= pgfPhy_Pitch[i] * pfPhy_Ratio[i]
            double[] pgfPhy_InitPos,	//物理轴的初始脉冲位置
            double[] pgfMechine_Offset// 机械结构偏置，弃用值
            );

        /// <summary>
        /// pgnAxisOrderIndex must hold nAxisCount ints. For example, three physical axes need a
        /// three-entry order array.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Set_Inv_PhyAxis_ReOrder(
            int nCurve_ID,              //插补指令ID
            int nAxisCount,             //物理轴数量
            int[] pgnAxisOrderIndex);   //光顺机变换后，可以通过此变量将各个物理轴从新排列

        /// <summary>
        /// pgiPhysical_Axis and pgfPhy_InitPos are parallel and each need nPhysical_Axis_Count
        /// entries. Entry i of the positions belongs to axis pgiPhysical_Axis[i].
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Set_Inv_InitPos(
                           int nCurve_ID,              //插补指令ID
                           int nPhysical_Axis_Count, //必须跟物理轴数量相符，否则无效
                           int[] pgiPhysical_Axis, //在每次光顺机参数更新后，必须按顺序设置此参数, 设置的位置整体相对参数值，必须=0
                           double[] pgfPhy_InitPos
            );

        /// <summary>
        /// The axis IDs and their offsets are parallel arrays of nPhysical_Axis_Count entries each.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Set_Inv_PhyAxis_Offset(
               int nCurve_ID,              //插补指令ID
               int nPhysical_Axis_Count, //物理轴数量
               int[] pgiPhysical_Axis, //物理轴编号，想当于调整每个物理轴的原点，正数增量相加，负数增量相减
               double[] pgfPhyAxis_Offset//机械结构偏置
               );

        /// <summary>
        /// pgnAxis_ID, pgfPhysical_Axis_MinPos and pgfPhysical_Axis_MaxPos are parallel, each of
        /// length nAxis_Count. For example, two axes need two IDs, two minimums and two maximums.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Set_Inv_Limit(
               int nCurve_ID,              //插补指令ID
               int nAxis_Count,
               int[] pgnAxis_ID,
               double[] pgfPhysical_Axis_MinPos,
               double[] pgfPhysical_Axis_MaxPos);

        /// <summary>
        /// Returns a double directly. pgfAxis_Pos is a flat array whose row count comes from
        /// nCrossline_Count and whose axis count comes from nAxis_Count.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern double Curve_Modify_Inv_Target_Crossline(
            int nCurve_ID,              //插补指令ID
            long nInv_ID,           //待修正的点
            int nAxis_Count,     //轴的数量
            int nCrossline_Count,             //横条数量
            double[] pgfAxis_Pos   //每行5个点，再加上目标本征单位位置
            );

        //	//将轴位置进行坐标转换，获得用户能理解的笛卡尔坐标系的位置
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Curve_Axis2Coord(
            int nCurve_ID,              //插补指令ID
            double[] pfAxisPos, //输入笛卡尔坐标系下的线性相关无限制因子数据
            double[] pfOutTargetVector, //笛卡尔坐标的矢量
            double[] pfOutTargetPoint   //笛卡尔坐标的空间位置
            );

        /// <summary>
        /// The inline sizes are per point, so the totals scale with nPointCount. For example,
        /// nPointCount = 10 needs 50 doubles in pfAxisPos and 70 in each of the two output arrays.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Curve_BatchAxis2Coord(
            int nCurve_ID,              //插补指令ID
            int nPointCount,    //批量计算的坐标点数量
            double[] pfAxisPos, //输入笛卡尔坐标系下的线性相关无限制因子数据，实际数组尺寸 pfAxisPos[5*nPointCount]，不可以溢出
            double[] pfOutTargetVector, //笛卡尔坐标的矢量，实际数组尺寸 pfOutTargetVector[7*nPointCount]，不可以溢出
            double[] pfOutTargetPoint   //笛卡尔坐标的空间位置，实际数组尺寸 pfOutTargetPoint[7*nPointCount]，不可以溢出
            );

        //坐标变换，用户笛卡尔坐标，转换为轴位置
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Coord2Axis(
            int nCurve_ID,              //插补指令ID
            double[] pfInitAxisPos, //坐标系为5个轴的 初始位置 
            double[] pfTargetVector,    //笛卡尔坐标系下的线性相关数据
            double[] pfTargetPoint, //用户目标点
            double[] pfOutAxisPos   //转换后的坐标系必须为5个轴，实现数值矢量转换
            );

        //坐标变换，用户笛卡尔坐标，转换为轴位置
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Coord2Axis_2Log(
            int nCurve_ID,              //插补指令ID
            double[] pfInitAxisPos, //坐标系为5个轴的 初始位置 
            double[] pfTargetVector,    //笛卡尔坐标系下的线性相关数据
            double[] pfTargetPoint, //用户目标点
            double[] pfOutAxisPos   //转换后的坐标系必须为5个轴，实现数值矢量转换
            );

        //坐标变换，用户笛卡尔坐标，转换为轴位置
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_BatchCoord2Axis(
            int nCurve_ID,              //插补指令ID
            double[] pfInitAxisPos, //坐标系为5个轴的 初始位置 
            int nPointCount,    //批量计算的行数
            double[] pfTargetVector,    //笛卡尔坐标系下的线性相关数据，数组长度 pfTargetVector[7*nPointCount]，不可以溢出
            double[] pfTargetPoint, //用户目标点 + 结锁轴信息，数组长度 pfTargetPoint[6*nPointCount]，不可以溢出
            double[] pfOutAxisPos   //转换后的坐标系必须为5个轴，实现数值矢量转换， 数组长度 pfOutAxisPos[5*nPointCount]，不可以溢出
            );

        //坐标变换，用户笛卡尔坐标，转换为轴位置
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Coord2Axis_LockRotate(
            int nCurve_ID,              //插补指令ID
            double[] pfLockAxisPos, //坐标系为5个轴的 初始位置 
            double[] pfTargetPoint, //用户目标点
            double[] pfOutAxisPos   //转换后的坐标系必须为5个轴，实现数值矢量转换
            );

        //将指定工业坐标系的点，转换为另外一个工业坐标系后点的新的坐标
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static unsafe extern int Curve_TargetTransfer(
            int nCurve_ID,  //根据当前的工业坐标映射参数
            double[] pgfAxisPosA,   //转换之前的工业坐标系
            double[] pgfAxisPosB,    //转换之后的工业坐标系
            double[] pgfTargetPoint,    //要被转换的目标点，XYZIJKUVWABC
            double[] pgfTargetVector    //要被转换的目标矢量，XYZIJKUVWABC
             );
        #endregion

        #region 光顺机 获得位置值接口
        /// <summary>
        /// Same signature as Get_Curve_Axis_Pos below, whose inline comments describe each
        /// parameter. pAxis_ID and pPos are both written by the native side and must be sized
        /// before the call.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Curve_Get_Axis_Pos(
            int nCurve_ID,
            int nIndex,
            int bEnd_Pos,
            int[] pAxis_ID,
            double[] pPos);
        #endregion

        #region 光顺机 内部 同步
        //同步
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int SyncObject_Create(
            int[] pnSyncObject, int nSyncObjectCount);

        /// <summary>
        /// Takes the same array and count pair as SyncObject_Create. The first nSyncObjectCount
        /// entries of pnSyncObject are the objects it acts on.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int SyncObject_Destroy(
            int[] pnSyncObject, int nSyncObjectCount);

        /// <summary>
        /// Signals the listed objects directly, without a thread ID. SYNC_OBJECT_SET is the form
        /// that takes one.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int SyncObject_SetSignal(
            int[] pnSyncObject, int nSyncObjectCount);

        /// <summary>
        /// Same array and count as SyncObject_SetSignal, with nThreadID placed in front so the
        /// signal is tied to a controller thread.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int SYNC_OBJECT_SET(
            int nThreadID, int[] pnSyncObject, int nSyncObjectCount);

        /// <summary>
        /// Waits on the listed objects for up to nTimeOut_ms and reports the count through a ref
        /// int, which C# requires to be assigned before the call.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int SyncObject_WaitSignal(
            int[] pnSyncObject, int nSyncObjectCount, int nTimeOut_ms, ref int nSetCount);

        /// <summary>
        /// Thread-bound form of SyncObject_WaitSignal. Instead of a ref int, the count goes into
        /// the register numbered nDstReg_SetCount.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int SYNC_OBJECT_WAIT(
            int nThreadID, int[] pnSyncObject, int nSyncObjectCount, int nTimeOut_ms, int nDstReg_SetCount);
        #endregion

        #region 光顺机 内部 同步

        /// <summary>
        /// Compares a register with a double on the given thread and returns an int.
        /// Controller_ELSE_IF_EQUAL, Controller_ELSE and Controller_END_IF take an nIF int, and
        /// this member and Controller_IF_NOT_EQUAL are the ones here that return an int fitting
        /// that role.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Controller_IF_EQUAL(
            int iThread, int nREG,
            double fVal);
        /// <summary>
        /// Inequality twin of Controller_IF_EQUAL, with the same thread, register and value
        /// parameters and an int return.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Controller_IF_NOT_EQUAL(
            int iThread, int nREG,
            double fVal);

        /// <summary>
        /// Takes the nIF of an open IF block in place of a thread ID, then a register and a value.
        /// It returns nothing.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Controller_ELSE_IF_EQUAL(
            int nIF, int nREG,
            double fVal);
        /// <summary>
        /// Inequality form of Controller_ELSE_IF_EQUAL. It uses the same nIF, register and value
        /// and returns void.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Controller_ELSE_IF_NOT_EQUAL(
            int nIF, int nREG,
            double fVal);

        /// <summary>
        /// Takes only nIF, so it belongs to the IF block identified by that value.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Controller_ELSE(
            int nIF);
        /// <summary>
        /// Closes the block named by nIF. It returns void, so nothing reports a mismatched nIF.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Controller_END_IF(
            int nIF);
        /// <summary>
        /// Takes a thread and returns an int. Controller_CONTINUE, Controller_BREAK and
        /// Controller_END_WHILE take that kind of int as nWhile.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Controller_WHILE(
            int iThread);
        /// <summary>
        /// Acts on the loop identified by nWhile and returns nothing.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Controller_CONTINUE(
            int nWhile);
        /// <summary>
        /// Takes only nWhile and returns void, like Controller_CONTINUE.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Controller_BREAK(
            int nWhile);
        /// <summary>
        /// Closes the loop identified by nWhile. It returns no status.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void Controller_END_WHILE(
            int        nWhile);

        /// <summary>
        /// Takes a thread, an axis and one double position, and returns void.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void SGO_Extend(int iThread, int iAxis, double fPos);
        #endregion

        #region 轴状态批量方法
        /// <summary>
        /// pnAxis_ID and pnRunState must each hold nCount ints. For example, nCount = 4 needs four
        /// IDs and four state slots, filled index for index.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Get_Cur_Axis_State_Extend(
            int nCount, int[] pnAxis_ID, int[] pnRunState);
        #endregion

        #region 光顺机 计算方法
        /// <summary>
        /// Takes velocity, acceleration and jerk by value and returns a double. pfTime crosses as a
        /// bare pointer with no length and must be allocated before the call.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern double Axis_SgoPos2MaxVel(
            double fVel, double fAcc, double fJerk,
            double[] pfTime);
        #endregion

        #region 光顺机 空间工具计算方法

        /// <summary>
        /// Pure calculation: it takes three doubles, no device or curve IDs, and returns a double
        /// computed from fSource with fBottom and fTop.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern double Cal_Ring_Range(
            double fSource,
            double fBottom,
            double fTop
	);
        //计算三维空间矢量的夹角
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Angle3D_InterSpace(
            double[] pVector1,	//制定顶点的矢量，长度3
            double[] pVector2,	//另外一个矢量，长度3
            double[] pRotate_Axis, //获得转轴的小角度数据
            int nCount,				//计算三维数据的长度，可以用于N维计算
            double[] pResult
            );

        //计算圆弧，核心计算可以反无穷虚拟大小的圆弧
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Arc3D_InterSpace(
            int nPointCount, double[] pgfPoint3D, double[] pgfVector3D,  //设定已知圆弧坐标，可以指定垂直面矢量，不指定可以写成 NULL
            int nDividCount, double[] pgfDividResultPoint,
            double[] pgfDividResultVector,
            double fLeadingLength, int nLeadingCount, double[] pgfLeadingPoint,
            double[] pgfLeadingVector,
            double fTailingLength, int nTailingCount, double[] pgfTailingPoint,
            double[] pgfTailingVector);

        //空间坐标
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern double SpaceCoord_Remap(
            int nMapPointCount, double[] pgfMapSrcPoint3D, double[] pgfMapDstPoint3D,//设定坐标变换
            int nRemapPointCount, double[] pgfRemapPoint3D);

        //计算多点数据的完美圆弧插补
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int PolyArc3D_InterSpace(
            int nSrcPoint, double[] pgcSrcPoint,
            int nDividCount,
            double[] pgcDividResultPoint);

        //计算多点样条插补，内部动态区分直线、圆弧、样条，适当更改X参数可以控制误差范围
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Spline3D_Interpolation(
            int nSrcPoint, double[] pgfSrcPoint,
            int nIncPointCount, double[] pgfInterPoint,
            ref int nInterPointCount,
            int[] pgnSrcPointIndex,
            double[] pgfInterVector);

        //计算多点样条插补的点矢量
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int Vector3D_Interpolation(
            int nSrcPoint, double[] pgfSrcPoint,
            double[] pgfVector);

        //拟合一个已有的
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        unsafe public static extern int PolyArc3D_FitCircle(
            int nSrcPoint, double[] pgcSrcPoint,
            double[] pgfArcCenter,
            double[] pgfArcVector);
        #endregion

        #region 光顺机 系统与基础方法

        /// <summary>
        /// Both strings are marshalled as Unicode on Windows because of CharSet.Auto. bStartServer
        /// is passed as a plain int.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int InitDevice_PC_Controler(int bStartServer, string pControllerAddr, string pTargetServerDir);
        /// <summary>
        /// Takes one controller address string, marshalled like the one in InitDevice_PC_Controler,
        /// and returns an int.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Collect_Controler_DebugMsg(string pControllerAddr);
        #endregion

        #region 插补执行过程中的，寄存器控制与读取接口

        /// <summary>
        /// Same parameters as Curve_Set_Param, with an extra fMax_Arc_R after the curve ID. The
        /// five per-axis arrays each need nAxis_Count entries; for example, three axes need three
        /// IDs, three velocities, three accelerations, three jerks and three pgbComb_Speed ints.
        /// </summary>
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Set_Curve_Param(
          int nCurve_ID, double fMax_Arc_R, int nAxis_Count, int[] pgiAxis_ID, double[] pgfAxis_Vel, double[] pgfAxis_Acc,
          double[] pgfAxis_Jerk, int[] pgbComb_Speed);

        //获取插补曲线的指定点轴位置
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Get_Curve_Axis_Pos(
            int nCurve_ID,         //插补曲线 ID
            int nIndex,            //指定的插补曲线的点
            int bEnd_Pos,          //TRUE 表示取目标点， FALSE 表示取开始点
            int[] pAxis_ID,			//给定此取值的有效数据长度必须大于等于 nAxis_Count，驱动器会把曲线使用到的轴起始座位写入数组
            double[] pPos);			//取指定的位置数据

        //设定光顺参数
        [DllImport("MotionControlExtendDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern int Set_Rotate_Axis(
            int nCurve_ID,	//设定曲线
            int iBindAxis_X,
            int iBindAxis_Y,
            int iBindAxis_C,
            double fOffset_X,  //增量距离，实际数据 = 模拟字符寄存器 + pOffset
            double fRaito_X,   //实际数据 = 增量距离 * fRaito;
            double fOffset_Y,  //增量距离，实际数据 = 模拟字符寄存器 + pOffset
            double fRaito_Y,   //实际数据 = 增量距离 * fRaito;
            double fOffset_C,  //增量距离，实际数据 = 模拟字符寄存器 + pOffset
            double fRaito_C,   //实际数据 = 增量距离 * fRaito;
            int bEnable	//是否激活此设置
        );
    }
    #endregion
}
