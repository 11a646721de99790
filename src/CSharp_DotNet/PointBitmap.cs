/*
 * Gives pointer-based pixel access to GDI+ bitmaps of 8, 24 or 32 bits per pixel. LockBits pins
 * the buffer and records the size, the depth and the scan pointer that GetPixel and SetPixel use,
 * so those calls are valid only until UnlockBits. Pixels are exchanged in A,R,G,B order, while 32
 * bpp memory holds B,G,R,A. ToGray separately converts a whole bitmap in place.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace CSharp_DotNet
{
    public unsafe class PointBitmap
    {
        public int Depth { get; private set; }

        public int Width { get; private set; }
        public int Height { get; private set; }

        private Bitmap source = null;

        private IntPtr Iptr = IntPtr.Zero;
        private BitmapData bitmapData = null;
        public PointBitmap(Bitmap source)
        {
            this.source = source;
        }

        public void LockBits()
        {
            try
            {
                Width = source.Width;
                Height = source.Height;
                int PixelSize = Width * Height;
                Rectangle rect = new Rectangle(0, 0, Width, Height);
                Depth =System.Drawing.Image.GetPixelFormatSize(source.PixelFormat);

                // Depth is checked before locking, so an unsupported format throws without leaving
                // the bitmap locked.
                if (Depth != 8 && Depth != 24 && Depth != 32)
                {
                    throw new ArgumentException("Only 8, 24 and 32 bpp images are supported.");
                }
                bitmapData = source.LockBits(rect, ImageLockMode.ReadWrite, source.PixelFormat);
                Iptr = bitmapData.Scan0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void UnlockBits()
        {
            try
            {
                source.UnlockBits(bitmapData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public byte[] GetPixel(int x, int y)
        {
            byte* _ptr = (byte*)(void*)Iptr;
            // The row start is Stride*y and the column offset is Depth*x/8 bytes, so x=5 at 24 bpp
            // gives 15.
            _ptr = _ptr + (bitmapData.Stride * y);
            _ptr = _ptr + (Depth * x / 8);
            byte[] ret = new byte[4];
            if (Depth == 32)
            {
                // Memory order is B,G,R,A, so the bytes are reversed to return A,R,G,B.
                ret[0] = _ptr[3];
                ret[1] = _ptr[2];
                ret[2] = _ptr[1];
                ret[3] = _ptr[0];
            }
            else if (Depth == 24)
            {
                // 24 bpp has no alpha, so the pixel is reported as opaque 255.
                ret[0] = 255;
                ret[1] = _ptr[2];
                ret[2] = _ptr[1];
                ret[3] = _ptr[0];
            }
            else if (Depth == 8)
            {
                // The single byte is repeated into R, G and B as a gray value.
                ret[0] = 255;
                ret[1] = _ptr[0];
                ret[2] = _ptr[0];
                ret[3] = _ptr[0];
            }
            return ret;
        }

        /// <summary>
        /// Cptr must point to at least four bytes in A,R,G,B order; 24 bpp drops the alpha byte and
        /// 8 bpp writes only the last (blue) byte.
        /// </summary>
        public void SetPixel(int x, int y, IntPtr Cptr)
        {
            byte* ptr = (byte*)(void*)Cptr;
            byte* _ptr = (byte*)(void*)Iptr;
            _ptr = _ptr + (bitmapData.Stride * y);
            _ptr = _ptr + (Depth * x / 8);
            if (Depth == 32)
            {
                _ptr[3] = ptr[0];
                _ptr[2] = ptr[1];
                _ptr[1] = ptr[2];
                _ptr[0] = ptr[3];
            }
            else if (Depth == 24)
            {
                _ptr[2] = ptr[1];
                _ptr[1] = ptr[2];
                _ptr[0] = ptr[3];
            }
            else if (Depth == 8)
            {
                _ptr[0] = ptr[3];
            }
        }
        /// <summary>
        /// Writes the same value to every color channel; 32 bpp also sets alpha to opaque.
        /// </summary>
        public void SetPixel(int x, int y, byte gray)
        {
            byte* _ptr = (byte*)(void*)Iptr;
            _ptr = _ptr + (bitmapData.Stride * y);
            _ptr = _ptr + (Depth * x / 8);
            if (Depth == 32)
            {
                _ptr[3] = 255;
                _ptr[2] = gray;
                _ptr[1] = gray;
                _ptr[0] = gray;
            }
            else if (Depth == 24)
            {
                _ptr[2] = gray;
                _ptr[1] = gray;
                _ptr[0] = gray;
            }
            else if (Depth == 8)
            {
                _ptr[0] = gray;
            }
        }

        /// <summary>
        /// Converts bmp to gray in place and returns the same object; mode 0 uses weighted
        /// luminance, any other mode the plain mean, and any exception yields null.
        /// </summary>
        public static Bitmap ToGray(Bitmap bmp , int mode)
        {
            if (bmp == null) return null;
            int width = bmp.Width;
            int height = bmp.Height;
            try
            {
                byte gy = 0;
                // Locking as 24bppRgb makes every pixel three bytes, whatever the bitmap's own
                // format.
                BitmapData srcData = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                byte* p = (byte*)srcData.Scan0.ToPointer();
                for (int i = 0; i < height; i++)
                {
                    for (int j = 0; j < width; j++)
                    {
                        if (mode == 0)
                        {
                            // p[0] is blue and p[2] is red, so blue gets 0.114 and red 0.299.
                            gy = (byte)(p[0] * .114f + p[1] * .587f + p[2] * .299f);
                        }
                        else
                        {
                            gy = (byte)((p[0] + p[1] + p[2]) / 3f);
                        }
                        p[0] = gy;
                        p[1] = gy;
                        p[2] = gy;
                        p = p + 3;
                    }
                    // Skips row padding: width 5 uses 15 bytes, so a stride of 16 adds one.
                    p = p + srcData.Stride - width * 3;
                }
                bmp.UnlockBits(srcData);
                return bmp;
            }
            catch
            {
                return null;
            }
        }
    }
}
