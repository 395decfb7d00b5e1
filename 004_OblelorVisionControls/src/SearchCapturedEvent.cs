/*
 * Event arguments for one search capture: camera number, align and mark row and column, output
 * image, a thread count and a position. The constructor copies each argument into a public field,
 * and the fields stay writable afterwards.
 */
using System;
using Cognex.VisionPro;
using Oblelor.McLibs;

namespace Oblelor.VisionControls
{
    public class SearchCapturedEvent : EventArgs
    {
        public SearchCapturedEvent(int cam, int alignRow, int alignCol, int markRow, int markCol, ICogImage outputImage, int threadCnt, OblelorPointD pos)
        {
            CameraNo = cam;
            OutputImage = outputImage;
            AlignRow = alignRow;
            AlignColumn = alignCol;
            MarkRow = markRow;
            MarkColumn = markCol;
            ThreadCnt = threadCnt;
            Position = pos;
        }
        public int CameraNo;
        public ICogImage OutputImage;
        public int AlignRow;
        public int AlignColumn;
        public int MarkRow;
        public int MarkColumn;
        public int ThreadCnt;
        public OblelorPointD Position;
    }
}
