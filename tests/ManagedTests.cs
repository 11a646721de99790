/*
 * Tests three managed helpers: string hashing in HashCodeHelper, pixel access and grayscale
 * conversion in PointBitmap, and splitting a drawing into continuous runs with
 * ExtractContinueDrawings. The PointBitmap tests lock a small bitmap, write through SetPixel and
 * read back through GetPixel. Where the format allows, they then compare against GDI+'s own
 * Bitmap.GetPixel after unlocking.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using CSharp_DotNet;
using Xunit;

public class HashCodeHelperTests
{
    [Fact]
    public void HashIsBaseThreePolynomialAndZeroForNullOrEmpty()
    {
        // 'a' is 97 and 'b' is 98, so "ab" hashes to 97 * 3 + 98 = 389.
        Assert.Equal(97 * 3 + 98, HashCodeHelper.GetHashCode("ab"));
        Assert.Equal(0, HashCodeHelper.GetHashCode(null));
        Assert.Equal(0, HashCodeHelper.GetHashCode(""));
    }
}

public class PointBitmapTests
{
    // SetPixel writes A, R, G, B = 10, 20, 30, 40 at (3, 2) and grey 77 at (4, 1).
    [Theory]
    [InlineData(PixelFormat.Format32bppArgb, new byte[] { 10, 20, 30, 40 }, new byte[] { 255, 77, 77, 77 })]
    [InlineData(PixelFormat.Format24bppRgb, new byte[] { 255, 20, 30, 40 }, new byte[] { 255, 77, 77, 77 })]
    [InlineData(PixelFormat.Format8bppIndexed, new byte[] { 255, 40, 40, 40 }, new byte[] { 255, 77, 77, 77 })]
    public void SetPixelIsReadBackByGetPixel(PixelFormat format, byte[] expected, byte[] expectedGray)
    {
        // The 24bpp format has no alpha byte, so alpha reads back as 255. The 8bpp indexed format
        // keeps one byte, and the expected row reads the blue value 40 back on all three channels.
        using (var bmp = new Bitmap(5, 3, format))
        {
            var pb = new PointBitmap(bmp);
            pb.LockBits();
            // The four bytes are unmanaged memory, freed in finally. UnlockBits also runs there,
            // so the bitmap is unlocked even when an assertion fails.
            IntPtr pArgb = Marshal.AllocHGlobal(4);
            try
            {
                Marshal.Copy(new byte[] { 10, 20, 30, 40 }, 0, pArgb, 4);
                pb.SetPixel(3, 2, pArgb);
                // The int overload writes one grey value, which reads back with alpha 255.
                pb.SetPixel(4, 1, 77);
                Assert.Equal(expected, pb.GetPixel(3, 2));
                Assert.Equal(expectedGray, pb.GetPixel(4, 1));
            }
            finally
            {
                Marshal.FreeHGlobal(pArgb);
                pb.UnlockBits();
            }
            // The bytes sit where GDI+ itself reads them (an indexed bitmap reads its palette).
            if (format != PixelFormat.Format8bppIndexed)
            {
                // This read happens after UnlockBits, because Bitmap.GetPixel needs the bitmap
                // unlocked.
                Color c = bmp.GetPixel(3, 2);
                Assert.Equal(expected, new[] { c.A, c.R, c.G, c.B });
            }
        }
    }

    [Fact]
    public void LockBitsRejectsSixteenBitBitmaps()
    {
        using (var bmp = new Bitmap(2, 2, PixelFormat.Format16bppRgb565))
        {
            // The 565 format has two bytes per pixel, and LockBits is expected to refuse it with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new PointBitmap(bmp).LockBits());
        }
    }

    [Theory]
    [InlineData(0, 124)]   // 50 * .114 + 100 * .587 + 200 * .299 = 124.2
    [InlineData(1, 116)]   // (50 + 100 + 200) / 3 = 116.7
    public void ToGrayWeightsOrAveragesTheChannels(int mode, int gray)
    {
        using (var bmp = new Bitmap(3, 2, PixelFormat.Format24bppRgb))
        {
            bmp.SetPixel(2, 1, Color.FromArgb(200, 100, 50));
            // ToGray returns the same instance, so the conversion happens in place.
            Assert.Same(bmp, PointBitmap.ToGray(bmp, mode));
            Color c = bmp.GetPixel(2, 1);
            // The expected values show the fraction is cut off, not rounded.
            Assert.Equal(new[] { gray, gray, gray }, new int[] { c.R, c.G, c.B });
        }
        Assert.Null(PointBitmap.ToGray(null, mode));
    }
}

public class ExtractContinueDrawingsTests
{
    static XT_CADTranslateDll.tXT_CADTranslateDll_Curve Curve(int pen, params double[] pos)
    {
        return new XT_CADTranslateDll.tXT_CADTranslateDll_Curve { iPen = pen, nCount = pos.Length / 2, pgfPos = pos };
    }

    static XT_CADTranslateDll.tXT_CADTranslateDll_Drawing Drawing(params XT_CADTranslateDll.tXT_CADTranslateDll_Curve[] curves)
    {
        return new XT_CADTranslateDll.tXT_CADTranslateDll_Drawing { nCount = curves.Length, pgCurve = curves };
    }

    [Fact]
    public void PenChangesAndGapsStartNewDrawingsAndEmptyCurvesAreDropped()
    {
        // Both empty pen-1 curves are dropped. (1,1)-(2,2) starts where the previous curve ended,
        // so it stays in run one. The pen change and the jump from (3,3) to (5,5) each open a new
        // run, giving counts 2, 1, 1.
        var runs = XT_CADTranslateDll.ExtractContinueDrawings(Drawing(
            Curve(1),
            Curve(1, 0, 0, 1, 1),
            Curve(1, 1, 1, 2, 2),   // continues the first run
            Curve(1),
            Curve(2, 2, 2, 3, 3),   // pen change
            Curve(2, 5, 5, 6, 6))); // gap

        Assert.Equal(new[] { 2, 1, 1 }, Array.ConvertAll(runs, d => d.nCount));
        Assert.Equal(new double[] { 1, 1, 2, 2 }, runs[0].pgCurve[1].pgfPos);
        Assert.Equal(2, runs[1].pgCurve[0].iPen);
        Assert.Equal(new double[] { 5, 5, 6, 6 }, runs[2].pgCurve[0].pgfPos);
    }

    [Fact]
    public void EmptyDrawingGivesNoRuns()
    {
        // A drawing with no curves yields an empty array, not null.
        Assert.Empty(XT_CADTranslateDll.ExtractContinueDrawings(Drawing()));
    }
}
