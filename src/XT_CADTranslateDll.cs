/*
 * Wraps a native CAD translation library through P/Invoke, converting between managed curve and
 * drawing structs and the flat native records the library reads and returns. A curve is marshaled
 * as two ints (pen, point count) followed by a pointer to interleaved x,y doubles. A drawing is
 * marshaled as a curve count followed, at offset IntPtr.Size, by a pointer to a contiguous table
 * of curve records. Each wrapper pins the managed point arrays, builds the records in a pinned
 * buffer or HGlobal block, calls the native entry point, copies the result back through
 * FromIntPtr, and releases every pin and block in finally. ExtractContinueDrawings is purely
 * managed and splits a drawing into runs of connected curves.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public static class XT_CADTranslateDll
{
    #region Dll - PInvoke

    #region
    /// <summary>
    /// Init, DeInit and Clear are public and called directly; the other entry points are private
    /// and used only by the marshaling wrappers below, which build the native records they expect.
    /// </summary>
    [DllImport("XT_CADTranslate.dll", EntryPoint = "XT_CADTranslateDll_Init", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    public static extern int Init();
    [DllImport("XT_CADTranslate.dll", EntryPoint = "XT_CADTranslateDll_DeInit", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    public static extern void DeInit();

    /// <summary>
    /// Takes a path string and returns a pointer to a native drawing header, or zero, which
    /// GetDrawing turns into an empty drawing.
    /// </summary>
    [DllImport("XT_CADTranslate.dll", EntryPoint = "XT_CADTranslateDll_GetDrawing", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr _GetDrawing(string pPath);

    [DllImport("XT_CADTranslate.dll", EntryPoint = "XT_CADTranslateDll_CombHeadTrail", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr _CombHeadTrail(IntPtr pDrawing, double fCombDistance);

    /// <summary>
    /// Besides the returned drawing pointer, the library writes a second drawing pointer through
    /// pOutput_Vector.
    /// </summary>
    [DllImport("XT_CADTranslate.dll", EntryPoint = "XT_CADTranslateDll_Pretreat", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr _Pretreat(IntPtr pInput_Curce, double fMax_Error, int bSmooth, ref IntPtr pOutput_Vector);

    [DllImport("XT_CADTranslate.dll", EntryPoint = "XT_CADTranslateDll_Clear", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    public static extern void Clear();

    [DllImport("XT_CADTranslate.dll", EntryPoint = "XT_CADTranslateDll_ChangeDir", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr _ChangeDir(IntPtr pInput_Curce, int iMode);
    #endregion

    #endregion

    /// <summary>
    /// File.Exists resolves these relative names against the process's current working directory.
    /// </summary>
    static XT_CADTranslateDll()
    {
        bool bXT_CADTranslate = File.Exists("XT_CADTranslate.dll");
        bool bXT_Common_Lib = File.Exists("XT_Common_Lib.dll");
        bool bMotionControlDll = File.Exists("MotionControlDll.dll");
        bool bCommonDll = File.Exists("CommonDll.dll");
        bool bXT_HID = File.Exists("XT_HID.dll");
    }

    /// <summary>
    /// A zero pointer from the library yields a drawing with nCount 0 and an empty curve array
    /// rather than null.
    /// </summary>
    public static tXT_CADTranslateDll_Drawing GetDrawing(string pPath)
    {
        IntPtr pDrawing = _GetDrawing(pPath);
        return tXT_CADTranslateDll_Drawing.FromIntPtr(pDrawing);
    }

    /// <summary>
    /// Precondition: pgCurve holds at least nCount entries, and each curve's pgfPos holds at least
    /// 2 × its nCount doubles, because those counts, not the array lengths, are written into the
    /// records. pDrawing is read but not modified.
    /// </summary>
    public static tXT_CADTranslateDll_Drawing CombHeadTrail(ref tXT_CADTranslateDll_Drawing pDrawing, double fCombDistance)
    {
        // Each curve becomes a C record (int pen, int point count, address of its pinned points),
        // the same 8 + IntPtr.Size byte layout that FromIntPtr reads back.
        int nCurveSize = 8 + IntPtr.Size;
        // Example on 64-bit: the record size is 16, so 3 curves need a 48-byte table with curve i
        // starting at byte 16i.
        byte[] _Commands_Copy = new byte[pDrawing.nCount * nCurveSize];
        // One pin per curve point array; all are released in finally, which runs only after
        // FromIntPtr has copied the native result.
        GCHandle[] _tempHandles = new GCHandle[pDrawing.nCount];
        GCHandle _DrawingHandle = new GCHandle();
        IntPtr pDataEntity = IntPtr.Zero;

        try
        {
            _DrawingHandle = GCHandle.Alloc(_Commands_Copy, GCHandleType.Pinned);
            IntPtr pProgress = Marshal.UnsafeAddrOfPinnedArrayElement(_Commands_Copy, 0);
            for (int i = 0; i < pDrawing.nCount; i++)
            {
                Marshal.WriteInt32(pProgress, i * nCurveSize, pDrawing.pgCurve[i].iPen);
                Marshal.WriteInt32(pProgress, i * nCurveSize + 4, pDrawing.pgCurve[i].nCount);

                _tempHandles[i] = GCHandle.Alloc(pDrawing.pgCurve[i].pgfPos, GCHandleType.Pinned);
                // The pointer goes at offset 8 of the record, which is aligned for both 4- and
                // 8-byte pointers and matches the layout Curve.FromIntPtr reads.
                Marshal.WriteIntPtr(pProgress, i * nCurveSize + 8, Marshal.UnsafeAddrOfPinnedArrayElement(pDrawing.pgCurve[i].pgfPos, 0));
            }

            // This is the drawing header: curve count, then at offset IntPtr.Size the address of
            // the pinned command table.
            // This HGlobal block is freed in the finally block, after the result has been copied.
            pDataEntity = Marshal.AllocHGlobal(IntPtr.Size * 2);
            Marshal.WriteInt32(pDataEntity, pDrawing.nCount);
            Marshal.WriteIntPtr(pDataEntity, IntPtr.Size, pProgress);

            // The arrays must still be pinned here, since the native call dereferences the
            // addresses stored in the table.
            IntPtr pResult = _CombHeadTrail(pDataEntity, fCombDistance);
            return tXT_CADTranslateDll_Drawing.FromIntPtr(pResult);
        }
        catch (Exception err)
        {
            throw err;
        }
        finally
        {   // 最后释放掉占用的内存句柄
            foreach (var handle in _tempHandles)
            {
                // IsAllocated skips entries that were never pinned because an exception stopped
                // the loop early.
                if (handle.IsAllocated)
                    handle.Free();
            }

            if (_DrawingHandle.IsAllocated)
                _DrawingHandle.Free();

            if (pDataEntity != IntPtr.Zero)
                Marshal.FreeHGlobal(pDataEntity);
        }
    }

    /// <summary>
    /// Groups consecutive non-empty curves into separate drawings, starting a new group whenever
    /// the pen changes or a curve does not begin exactly (exact double equality) where the previous
    /// one ended. Example: A pen 1 (0,0)→(1,0), B pen 1 (1,0)→(1,1), C pen 2 (1,1)→(2,2) yields
    /// [A,B] and [C]. Curves with nCount ≤ 0 are dropped without breaking a run.
    /// </summary>
    public static tXT_CADTranslateDll_Drawing[] ExtractContinueDrawings(tXT_CADTranslateDll_Drawing pDrawing)
    {
        List<tXT_CADTranslateDll_Drawing> _pResults = new List<tXT_CADTranslateDll_Drawing>();
        // An empty input returns an empty array; otherwise at least one drawing is returned.
        if (pDrawing.nCount <= 0)
        {
            return _pResults.ToArray();
        }
        List<tXT_CADTranslateDll_Curve> _pCurves = new List<tXT_CADTranslateDll_Curve>();

        tXT_CADTranslateDll_Curve pPre_Curve = pDrawing.pgCurve[0];
        if (pPre_Curve.nCount > 0)
            _pCurves.Add(pPre_Curve);

        for (int i = 1; i < pDrawing.nCount; i++)
        {
            tXT_CADTranslateDll_Curve pCurve = pDrawing.pgCurve[i];
            if (pCurve.nCount > 0)
            {   // 需要将同样类型的，放在一块
                // This holds only while every curve so far has been empty, which means the first
                // curve was empty; the first non-empty curve then starts the first group without a
                // split.
                if (pPre_Curve.nCount <= 0)
                {
                    pPre_Curve = pCurve;
                    _pCurves.Add(pPre_Curve);
                    continue;
                }

                // pgfPos is interleaved x,y, so the last point of an n-point curve sits at indices
                // 2(n-1) and 2(n-1)+1; for n = 3 these are 4 and 5.
                double fPreEndX = pPre_Curve.pgfPos[(pPre_Curve.nCount - 1) * 2];
                double fPreEndY = pPre_Curve.pgfPos[ (pPre_Curve.nCount - 1) * 2 + 1]; ;

                double fCurBeginX = pCurve.pgfPos[0];
                double fCurBeginY = pCurve.pgfPos[1];

                if (pPre_Curve.iPen != pCurve.iPen // 画笔不相等
                    || fPreEndX != fCurBeginX
                    || fPreEndY != fCurBeginY
                    )
                {   // 上一条同上条不连续
                    tXT_CADTranslateDll_Drawing _pNewDrawing = new tXT_CADTranslateDll_Drawing();
                    _pNewDrawing.nCount = _pCurves.Count;
                    _pNewDrawing.pgCurve = _pCurves.ToArray();
                    _pResults.Add(_pNewDrawing);
                    _pCurves.Clear();
                }

                pPre_Curve = pCurve;
                _pCurves.Add(pPre_Curve);
            }
        }

        // 最后一条的添加
        tXT_CADTranslateDll_Drawing pLast_Drawing = new tXT_CADTranslateDll_Drawing();
        // The final group is appended unconditionally, so an input whose curves are all empty
        // gives one drawing with nCount 0.
        pLast_Drawing.nCount = _pCurves.Count;
        pLast_Drawing.pgCurve = _pCurves.ToArray();
        _pResults.Add(pLast_Drawing);

        return _pResults.ToArray();
    }

    /// <summary>
    /// Sends one curve to the library and returns the drawing it produces. The second drawing
    /// reported through the out pointer replaces pOutput_Vector, and either drawing comes back
    /// empty if its pointer is zero. pInput_Curce itself is not changed.
    /// </summary>
    public static tXT_CADTranslateDll_Drawing Pretreat(ref tXT_CADTranslateDll_Curve pInput_Curce, double fMax_Error, int bSmooth, ref tXT_CADTranslateDll_Drawing pOutput_Vector)
    {
        int[] _Commands_Copy = new int[2];
        GCHandle _ProcessHandle = new GCHandle();
        IntPtr pDataEntity = IntPtr.Zero;

        try
        {
            _Commands_Copy[0] = pInput_Curce.iPen;
            _Commands_Copy[1] = pInput_Curce.nCount;

            _ProcessHandle = GCHandle.Alloc(pInput_Curce.pgfPos, GCHandleType.Pinned);

            // One curve record: two ints, then the address of the points.
            pDataEntity = Marshal.AllocHGlobal(8 + IntPtr.Size);
            // This writes pen and count as the first 8 bytes of the record, in that order.
            Marshal.Copy(_Commands_Copy, 0, pDataEntity, 2);
            Marshal.WriteIntPtr(pDataEntity, 8, Marshal.UnsafeAddrOfPinnedArrayElement(pInput_Curce.pgfPos, 0));

            IntPtr pOutput = IntPtr.Zero;
            IntPtr pResult = _Pretreat(pDataEntity, fMax_Error, bSmooth, ref pOutput);
            tXT_CADTranslateDll_Drawing _Results = tXT_CADTranslateDll_Drawing.FromIntPtr(pResult);
            pOutput_Vector = tXT_CADTranslateDll_Drawing.FromIntPtr(pOutput);

            return _Results;
        }
        catch (Exception err)
        {
            throw err;
        }
        finally
        {   // 最后释放掉占用的内存句柄

            if (_ProcessHandle.IsAllocated)
                _ProcessHandle.Free();

            if (pDataEntity != IntPtr.Zero)
                Marshal.FreeHGlobal(pDataEntity);
        }
    }

    /// <summary>
    /// Uses the same single-curve record as Pretreat and passes iMode through unchanged. The
    /// returned curve is a managed copy, or pen 0 with no points if the result pointer is zero.
    /// </summary>
    public static tXT_CADTranslateDll_Curve ChangeDir(ref tXT_CADTranslateDll_Curve pInput_Curce, int iMode)
    {
        int[] _Commands_Copy = new int[2];
        GCHandle _ProcessHandle = new GCHandle();
        IntPtr pDataEntity = IntPtr.Zero;

        try
        {
            _Commands_Copy[0] = pInput_Curce.iPen;
            _Commands_Copy[1] = pInput_Curce.nCount;

            _ProcessHandle = GCHandle.Alloc(pInput_Curce.pgfPos, GCHandleType.Pinned);

            pDataEntity = Marshal.AllocHGlobal(8 + IntPtr.Size);
            Marshal.Copy(_Commands_Copy, 0, pDataEntity, 2);
            Marshal.WriteIntPtr(pDataEntity, 8, Marshal.UnsafeAddrOfPinnedArrayElement(pInput_Curce.pgfPos, 0));

            IntPtr pResult = _ChangeDir(pDataEntity, iMode);
            tXT_CADTranslateDll_Curve _Results = tXT_CADTranslateDll_Curve.FromIntPtr(pResult);

            return _Results;
        }
        catch (Exception err)
        {
            throw err;
        }
        finally
        {   // 最后释放掉占用的内存句柄
            if (_ProcessHandle.IsAllocated)
                _ProcessHandle.Free();

            if (pDataEntity != IntPtr.Zero)
                Marshal.FreeHGlobal(pDataEntity);
        }
    }

    /// <summary>
    /// Managed form of one native curve; pgfPos holds nCount points as interleaved x,y pairs.
    /// </summary>
    public struct tXT_CADTranslateDll_Curve
    {
        public int iPen;
        public int nCount;
        public double[] pgfPos;

        /// <summary>
        /// Reads pen and count from the first 8 bytes, then copies 2 × nCount doubles from the
        /// point pointer. Example: nCount 3 copies 6 doubles, x0,y0,x1,y1,x2,y2. A zero p gives pen
        /// 0, count 0 and an empty array.
        /// </summary>
        public static tXT_CADTranslateDll_Curve FromIntPtr(IntPtr p)
        {
            tXT_CADTranslateDll_Curve myStruct = new tXT_CADTranslateDll_Curve()
            {
                iPen = 0,
                nCount = 0,
                pgfPos = new double[0]
            };
            if (p == IntPtr.Zero)
            {
                return myStruct;
            }

            var intsA = new int[2];
            Marshal.Copy(p, intsA, 0, 2);
            myStruct.iPen = intsA[0]; // 内存对齐方式设定，自动填充0方式对齐，和C++默认一样
            myStruct.nCount = intsA[1];

            // The point pointer follows the two ints and is IntPtr.Size wide.
            IntPtr ptrB = Marshal.ReadIntPtr(p, 8);
            myStruct.pgfPos = new double[myStruct.nCount * 2];
            Marshal.Copy(ptrB, myStruct.pgfPos, 0, myStruct.nCount * 2);

            return myStruct;
        }
    }

    /// <summary>
    /// Managed form of a native drawing; the wrappers iterate by nCount, so it should equal
    /// pgCurve.Length.
    /// </summary>
    public struct tXT_CADTranslateDll_Drawing
    {
        public int nCount;
        public tXT_CADTranslateDll_Curve[] pgCurve;

        public static tXT_CADTranslateDll_Drawing FromIntPtr(IntPtr p)
        {
            tXT_CADTranslateDll_Drawing myStruct = new tXT_CADTranslateDll_Drawing()
            {
                nCount = 0,
                pgCurve = new tXT_CADTranslateDll_Curve[0]
            };
            if (p == IntPtr.Zero)
            {
                return myStruct;
            }

            var intsA = new int[2];
            // Only intsA[0] is used as the curve count; on 64-bit the second int covers the bytes
            // before the pointer at offset 8.
            Marshal.Copy(p, intsA, 0, 2);
            myStruct.nCount = intsA[0]; // 内存对齐方式设定，自动填充0方式对齐，和C++默认一样
            myStruct.pgCurve = new tXT_CADTranslateDll_Curve[myStruct.nCount];
            for (int i = 0; i < myStruct.nCount; i++)
            {
                // Native curve records sit back to back, 8 + IntPtr.Size bytes each (pen, count,
                // pointer); the table's address is at offset IntPtr.Size of the header.
                myStruct.pgCurve[i] = tXT_CADTranslateDll_Curve.FromIntPtr(Marshal.ReadIntPtr(p, IntPtr.Size) + i * (8 + IntPtr.Size));
            }
            return myStruct;
        }
    }
}
