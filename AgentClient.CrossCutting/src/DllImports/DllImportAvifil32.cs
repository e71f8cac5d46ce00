namespace AgentClient.CrossCutting.DllImports
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Video for Windows AVI file functions the screen recording writes its videos with.
    /// </summary>
    public static class DllImportAvifil32
    {
        public const int AvierrNone = 0;

        public static readonly uint StreamtypeVideo = (uint)MmioFourcc('v', 'i', 'd', 's');

        /// <summary>
        /// The four-character code of four characters, the first in the lowest byte.
        /// </summary>
        public static int MmioFourcc(char ch0, char ch1, char ch2, char ch3)
        {
            return (byte)ch0 | ((byte)ch1 << 8) | ((byte)ch2 << 16) | ((byte)ch3 << 24);
        }

        [DllImport("winmm.dll", EntryPoint = "mmioStringToFOURCCA", CharSet = CharSet.Ansi)]
        public static extern int mmioStringToFOURCC([MarshalAs(UnmanagedType.LPStr)] string sz, int uFlags);

        [DllImport("avifil32.dll")]
        public static extern void AVIFileInit();

        [DllImport("avifil32.dll")]
        public static extern void AVIFileExit();

        [DllImport("avifil32.dll", CharSet = CharSet.Unicode, EntryPoint = "AVIFileOpenW")]
        public static extern int AVIFileOpen(ref int ppfile, string szFile, int uMode, int pclsidHandler);

        [DllImport("avifil32.dll")]
        public static extern int AVIFileRelease(int pfile);

        [DllImport("avifil32.dll", EntryPoint = "AVIFileCreateStreamW")]
        public static extern int AVIFileCreateStream(int pfile, out IntPtr ppavi, ref Avistreaminfo psi);

        [DllImport("avifil32.dll")]
        public static extern int AVIMakeCompressedStream(out IntPtr ppsCompressed, IntPtr psSource, ref Avicompressoptions lpOptions, int pclsidHandler);

        [DllImport("avifil32.dll")]
        public static extern int AVISaveOptionsFree(int nStreams, ref AvicompressoptionsClass plpOptions);

        [DllImport("avifil32.dll")]
        public static extern int AVIStreamSetFormat(IntPtr pavi, int lPos, ref Bitmapinfoheader lpFormat, int cbFormat);

        [DllImport("avifil32.dll")]
        public static extern int AVIStreamWrite(IntPtr pavi, int lStart, int lSamples, IntPtr lpBuffer, int cbBuffer, int dwFlags, int plSampWritten, int plBytesWritten);

        [DllImport("avifil32.dll")]
        public static extern int AVIStreamRelease(IntPtr pavi);

        /// <summary>RECT as AVISTREAMINFO holds it.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct AviRect
        {
            public uint Left;
            public uint Top;
            public uint Right;
            public uint Bottom;
        }

        /// <summary>AVISTREAMINFOW.</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Avistreaminfo
        {
            public int fccType;
            public int fccHandler;
            public int dwFlags;
            public int dwCaps;
            public short wPriority;
            public short wLanguage;
            public int dwScale;
            public int dwRate;
            public int dwStart;
            public int dwLength;
            public int dwInitialFrames;
            public int dwSuggestedBufferSize;
            public int dwQuality;
            public int dwSampleSize;
            public AviRect rcFrame;
            public int dwEditCount;
            public int dwFormatChangeCount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public ushort[] szName;
        }

        /// <summary>BITMAPINFOHEADER.</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Bitmapinfoheader
        {
            public int biSize;
            public int biWidth;
            public int biHeight;
            public short biPlanes;
            public short biBitCount;
            public int biCompression;
            public int biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public int biClrUsed;
            public int biClrImportant;
        }

        /// <summary>AVICOMPRESSOPTIONS.</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Avicompressoptions
        {
            public uint fccType;
            public uint fccHandler;
            public uint dwKeyFrameEvery;
            public uint dwQuality;
            public uint dwBytesPerSecond;
            public uint dwFlags;
            public IntPtr lpFormat;
            public uint cbFormat;
            public IntPtr lpParms;
            public uint cbParms;
            public uint dwInterleaveEvery;
        }

        /// <summary>
        /// AVICOMPRESSOPTIONS as a class, for the functions that take a pointer to a pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class AvicompressoptionsClass
        {
            public uint fccType;
            public uint fccHandler;
            public uint dwKeyFrameEvery;
            public uint dwQuality;
            public uint dwBytesPerSecond;
            public uint dwFlags;
            public IntPtr lpFormat;
            public uint cbFormat;
            public IntPtr lpParms;
            public uint cbParms;
            public uint dwInterleaveEvery;

            public Avicompressoptions ToStruct()
            {
                return new Avicompressoptions
                {
                    fccType = this.fccType,
                    fccHandler = this.fccHandler,
                    dwKeyFrameEvery = this.dwKeyFrameEvery,
                    dwQuality = this.dwQuality,
                    dwBytesPerSecond = this.dwBytesPerSecond,
                    dwFlags = this.dwFlags,
                    lpFormat = this.lpFormat,
                    cbFormat = this.cbFormat,
                    lpParms = this.lpParms,
                    cbParms = this.cbParms,
                    dwInterleaveEvery = this.dwInterleaveEvery
                };
            }
        }
    }
}
