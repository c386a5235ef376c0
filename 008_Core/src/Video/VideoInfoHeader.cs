using System.Runtime.InteropServices;

namespace Video
{
    /// <summary>
    /// DirectShow's VIDEOINFOHEADER, as MediaDet's StreamMediaType points at it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VideoInfoHeader
    {
        public int SourceLeft, SourceTop, SourceRight, SourceBottom;
        public int TargetLeft, TargetTop, TargetRight, TargetBottom;
        public int BitRate;
        public int BitErrorRate;
        public long AvgTimePerFrame;
        public BitmapInfoHeader BmiHeader;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BitmapInfoHeader
    {
        public int Size;
        public int Width;
        public int Height;
        public short Planes;
        public short BitCount;
        public int Compression;
        public int ImageSize;
        public int XPelsPerMeter;
        public int YPelsPerMeter;
        public int ClrUsed;
        public int ClrImportant;
    }
}
