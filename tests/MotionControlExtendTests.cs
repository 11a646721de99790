/*
 * Tests the profile reader and the extended motion calls. Profile names are queried by index or by
 * name, and relative moves are read back singly and in batches. Line curves report cumulative
 * lengths, and values are wrapped into a ring range. The motion tests read starting positions
 * first, so their expectations hold wherever earlier tests left the axes.
 */
using System;
using System.IO;
using XT_MotionControlerExtend_Client_Lib;
using Xunit;

// The library's state is process-wide, so its tests stay in this one class and run in turn.
public class MotionControlExtendTests
{
    [Fact]
    public void ProfileNamesAreReadFromTheLoadedFile()
    {
        string path = Path.GetTempFileName();
        try
        {
            // Each line gives a kind and a name, and indices count per kind from 0, so "out Pump"
            // is output 1.
            File.WriteAllText(path, "axis X\naxis Y\nin Door\nout Lamp\nout Pump\n");
            Assert.Equal(0, EvviTia.Profile_Load(path));

            Assert.Equal(path, EvviTia.Profile_Get_Controller_Path());
            Assert.Equal("Y", EvviTia.Profile_Get_Axis_Name(1));
            Assert.Equal("Door", EvviTia.Profile_Get_IoIn_Name(0));
            Assert.Equal("Pump", EvviTia.Profile_Get_IoOut_Name(1));
            Assert.Equal(1, EvviTia.Profile_Find_Axis_Name("Y"));
            Assert.Equal(-1, EvviTia.Profile_Find_Axis_Name("Z"));
            // An index equal to the count is one past the end and yields null.
            Assert.Null(EvviTia.Profile_Get_Axis_Name(EvviTia.Profile_Get_Axis_Count()));
            Assert.Null(EvviTia.Profile_Get_IoIn_Name(EvviTia.Profile_Get_IoIn_Count()));
            Assert.Null(EvviTia.Profile_Get_IoOut_Name(EvviTia.Profile_Get_IoOut_Count()));

            // A failed load returns nonzero and leaves the earlier profile loaded, as the path
            // check below shows.
            Assert.NotEqual(0, EvviTia.Profile_Load(path + ".missing"));
            Assert.Equal(path, EvviTia.Profile_Get_Controller_Path());
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void SgoIncreaseMovesTheAxis()
    {
        double before = 0, after = 0;
        // The return value is not checked here; the test only needs whatever position axis 5
        // holds.
        EvviTia.Get_Cur_Axis_Pos(5, ref before);
        EvviTia.SGO_INCREASE(0, 5, 2.5);
        Assert.Equal(0, EvviTia.Get_Cur_Axis_Pos(5, ref after));
        Assert.Equal(before + 2.5, after);

        double[] pos = new double[1];
        // A one-axis batch read must agree with the single-axis read.
        Assert.Equal(0, EvviTia.Axis_BatchGet_Cur_Pos(1, new[] { 5 }, pos));
        Assert.Equal(after, pos[0]);
    }

    [Fact]
    public void CurveLengthsAndExecution()
    {
        int[] axes = { 0, 1 };
        double[] start = new double[2];
        EvviTia.Axis_BatchGet_Cur_Pos(2, axes, start);

        int first = -1, second = -1;
        // From the start, (3,4) is length 5. The second point (3,10) is 6 further, so its
        // cumulative length is 11. The ref argument receives each point's index, 0 then 1.
        Assert.Equal(0, EvviTia.Append_Line_Pos(3, 2, axes, new[] { start[0] + 3, start[1] + 4 }, 10, 0, 0, ref first));
        Assert.Equal(0, EvviTia.Append_Line_Pos(3, 2, axes, new[] { start[0] + 3, start[1] + 10 }, 10, 0, 0, ref second));
        Assert.Equal(new[] { 0, 1 }, new[] { first, second });
        Assert.Equal(2, EvviTia.Get_Curve_Point_Count(3));
        Assert.Equal(5, EvviTia.Curve_Get_LengthPos(3, 0), 9);
        Assert.Equal(11, EvviTia.Curve_Get_LengthPos(3, 1), 9);
        // Appending alone does not run the curve; Check_Finish turns 1 only after Exec_Curve runs
        // points 0 through 1.
        Assert.Equal(0, EvviTia.Check_Finish(3));

        Assert.Equal(0, EvviTia.Exec_Curve(3, 0, 1, 1));
        Assert.Equal(1, EvviTia.Check_Finish(3));
        double[] end = new double[2];
        EvviTia.Axis_BatchGet_Cur_Pos(2, axes, end);
        Assert.Equal(new[] { start[0] + 3, start[1] + 10 }, end);
    }

    [Theory]
    [InlineData(-30, 330)]
    [InlineData(90, 90)]
    [InlineData(725, 5)]
    public void CalRingRangeMapsIntoTheRange(double source, double expected)
    {
        // -30 + 360 = 330 and 725 - 720 = 5; 90 already lies in the range.
        Assert.Equal(expected, EvviTia.Cal_Ring_Range(source, 0, 360), 9);
    }
}
