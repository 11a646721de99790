/*
 * Loads an axis profile, looks up the axes named X and Y, connects to a local control server,
 * reports controller errors through OnError and maps thread 0's first two axis slots to those
 * indices. The drawing is split into continuous runs, and each run's points go out as SGO moves.
 * The program then waits for the run to finish and prints where the pen ended. Teardown disables
 * the error event, clears and deinitializes the translator, then releases the device.
 */
using System;
using SelraVio;
using Extend = XT_MotionControlerExtend_Client_Lib.EvviTia;

// Plots an HP-GL drawing through the library: the profile names the axes, the motion controller
// moves them, and the CAD translator reads the drawing.
static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: mono Example.exe DRAWING.plt PROFILE.txt");
            // Exit code 2 means wrong usage; 1 means a failure while running.
            return 2;
        }

        if (Extend.Profile_Load(args[1]) != 0)
        {
            Console.Error.WriteLine("cannot load the profile " + args[1]);
            return 1;
        }
        for (int i = 0; i < Extend.Profile_Get_Axis_Count(); i++)
            Console.WriteLine("axis {0}: {1}", i, Extend.Profile_Get_Axis_Name(i));
        int x = Extend.Profile_Find_Axis_Name("X");
        int y = Extend.Profile_Find_Axis_Name("Y");
        if (x < 0 || y < 0)
        {
            Console.Error.WriteLine("the profile has no axes named X and Y");
            return 1;
        }

        EvviTia.InitDevice_PC_Local_Controler(0, "");
        if (EvviTia.ConnectControlServer("127.0.0.1", 5000, out string error) != 0)
        {
            Console.Error.WriteLine(error);
            return 1;
        }
        EvviTia.OnError += (sender, e) =>
            Console.WriteLine("error on thread {0} at instruction {1}: {2} (code {3})", e.Thread, e.Instruction, e.ErrorString, e.Code);
        EvviTia.EnableOnErrorEvent();
        EvviTia.SET_AXIS_MAP(0, 1, 0, x);
        EvviTia.SET_AXIS_MAP(0, 1, 1, y);

        XT_CADTranslateDll.Init();
        var drawing = XT_CADTranslateDll.GetDrawing(args[0]);
        foreach (var run in XT_CADTranslateDll.ExtractContinueDrawings(drawing))
        {
            // Runs that report no curves are skipped, so run.pgCurve[0] below is read only for
            // runs with a nonzero nCount.
            if (run.nCount == 0)
                continue;
            foreach (var curve in run.pgCurve)
            {
                // pgfPos holds x,y pairs: point i sits at indices 2i and 2i+1, so point 1 of
                // {0,0,10,0} is (10,0).
                for (int i = 0; i < curve.nCount; i++)
                {
                    EvviTia.SGO(0, x, curve.pgfPos[i * 2]);
                    EvviTia.SGO(0, y, curve.pgfPos[i * 2 + 1]);
                }
            }
            // Waiting here means the position read next is the end of this run, not a point still
            // in motion.
            EvviTia.WaitForAllInsFinish(0);

            // The buffer must reach the higher axis index; with x = 0 and y = 1 it has length 2,
            // and count passes that capacity by ref.
            double[] pos = new double[Math.Max(x, y) + 1];
            int count = pos.Length;
            EvviTia.GetCurOutputPos(pos, ref count);
            Console.WriteLine("pen {0}: {1} curve(s), ends at X = {2}, Y = {3}", run.pgCurve[0].iPen, run.nCount, pos[x], pos[y]);
        }

        EvviTia.DisableOnErrorEvent();
        XT_CADTranslateDll.Clear();
        XT_CADTranslateDll.DeInit();
        EvviTia.ReleaseDevice();
        return 0;
    }
}
