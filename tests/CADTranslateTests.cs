/*
 * Exercises the CAD translator: reading an HP-GL file into pen-tagged curves, joining curves whose
 * ends lie within a distance, simplifying a curve and splitting it into segments, and reversing
 * point order. xUnit builds a new instance per test, so every test starts with Init in the
 * constructor and ends with Clear in Dispose. Curves are built by MakeCurve from flat coordinate
 * lists.
 */
using System;
using System.IO;
using Xunit;
using Curve = XT_CADTranslateDll.tXT_CADTranslateDll_Curve;
using Drawing = XT_CADTranslateDll.tXT_CADTranslateDll_Drawing;

public class CADTranslateTests : IDisposable
{
    public CADTranslateTests()
    {
        Assert.Equal(0, XT_CADTranslateDll.Init());
    }

    public void Dispose()
    {
        XT_CADTranslateDll.Clear();
    }

    static Curve MakeCurve(int pen, params double[] pos)
    {
        // nCount counts x,y pairs, so eight values give four points.
        return new Curve { iPen = pen, nCount = pos.Length / 2, pgfPos = pos };
    }

    [Fact]
    public void GetDrawingReadsPensAndPenUpMovesOfAnHpglFile()
    {
        string path = Path.GetTempFileName();
        try
        {
            // Each PU starts a new curve. After SP2 the pen-down move starts from the last
            // position (30,20) but forms its own curve under pen 2.
            File.WriteAllText(path, "IN;SP1;PU0,0;PD10,0,10,10;PU20,20;PD30,20;\nSP2;PD30,30;");
            Drawing d = XT_CADTranslateDll.GetDrawing(path);

            Assert.Equal(3, d.nCount);
            Assert.Equal(new[] { 1, 1, 2 }, Array.ConvertAll(d.pgCurve, c => c.iPen));
            Assert.Equal(new double[] { 0, 0, 10, 0, 10, 10 }, d.pgCurve[0].pgfPos);
            Assert.Equal(new double[] { 20, 20, 30, 20 }, d.pgCurve[1].pgfPos);
            Assert.Equal(new double[] { 30, 20, 30, 30 }, d.pgCurve[2].pgfPos);
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void GetDrawingOfAMissingFileIsEmpty()
    {
        // A fresh GUID name gives a path that does not exist; the expected result is an empty
        // drawing rather than an exception.
        Drawing d = XT_CADTranslateDll.GetDrawing(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".plt"));
        Assert.Equal(0, d.nCount);
        Assert.Empty(d.pgCurve);
    }

    [Fact]
    public void CombHeadTrailJoinsCurvesWithinTheDistanceOnly()
    {
        Drawing d = new Drawing
        {
            nCount = 3,
            pgCurve = new[] { MakeCurve(1, 0, 0, 1, 0), MakeCurve(1, 1.05, 0, 2, 0), MakeCurve(1, 5, 0, 6, 0) }
        };
        // The gap from (1,0) to (1.05,0) is 0.05, within 0.1, so the first two curves join; the
        // gap from (2,0) to (5,0) is 3, so the third stays apart.
        Drawing r = XT_CADTranslateDll.CombHeadTrail(ref d, 0.1);

        Assert.Equal(2, r.nCount);
        Assert.Equal(new double[] { 0, 0, 1, 0, 1.05, 0, 2, 0 }, r.pgCurve[0].pgfPos);
        Assert.Equal(new double[] { 5, 0, 6, 0 }, r.pgCurve[1].pgfPos);
    }

    [Fact]
    public void PretreatDropsCollinearPointsAndFillsTheSegments()
    {
        Curve c = MakeCurve(3, 0, 0, 1, 0, 2, 0, 2, 1);
        Drawing segments = new Drawing();
        // (1,0) lies on the line from (0,0) to (2,0), so it is dropped. segments receives one
        // two-point curve per remaining edge.
        Drawing r = XT_CADTranslateDll.Pretreat(ref c, 0.01, 0, ref segments);

        Assert.Equal(1, r.nCount);
        Assert.Equal(3, r.pgCurve[0].iPen);
        Assert.Equal(new double[] { 0, 0, 2, 0, 2, 1 }, r.pgCurve[0].pgfPos);
        Assert.Equal(2, segments.nCount);
        Assert.Equal(new double[] { 0, 0, 2, 0 }, segments.pgCurve[0].pgfPos);
        Assert.Equal(new double[] { 2, 0, 2, 1 }, segments.pgCurve[1].pgfPos);
    }

    [Fact]
    public void ChangeDirWithANonzeroModeReversesThePoints()
    {
        Curve c = MakeCurve(2, 0, 0, 1, 2, 3, 4);
        // Mode 1 reverses the pairs, not the single values, and keeps the pen.
        Curve r = XT_CADTranslateDll.ChangeDir(ref c, 1);

        Assert.Equal(2, r.iPen);
        Assert.Equal(new double[] { 3, 4, 1, 2, 0, 0 }, r.pgfPos);
    }
}
