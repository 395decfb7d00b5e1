using System.Collections.Generic;
using System.Text;
using Oblelor.McLibs;

namespace Oblelor.CommonControls
{
    /// <summary>
    /// The marks of one alignment zone: the zone Region, its CorrectionCenter (null when not
    /// given) and the mark positions, each with the numbers of the shapes searched there.
    /// The *ForReport methods write the report lines that the report reader parses back.
    /// </summary>
    public class AlignHoleInfo
    {
        public OblelorRegionD Region = new OblelorRegionD();
        public OblelorPointD CorrectionCenter = null;
        public List<OblelorPointD> HolePos = new List<OblelorPointD>();
        public List<List<int>> HoleNo = new List<List<int>>();

        public void AddPosition(OblelorPointD pos, List<int> mark_no)
        {
            HolePos.Add(new OblelorPointD(pos.X, pos.Y));
            HoleNo.Add(new List<int>(mark_no));
        }

        /// <summary>Zone lines without row and column (for display).</summary>
        public override string ToString()
        {
            return lines("AlignRegion = ", "CorrectionCenter = ", "AlignMark = ", string.Empty);
        }

        /// <summary>"AlignRegion", "CorrectionCenter" and "AlignMark" lines of zone row, col.</summary>
        public string ToStringForReport(int row, int col)
        {
            return lines("AlignRegion = ", "CorrectionCenter = ", "AlignMark = ", row + ", " + col + ", ");
        }

        /// <summary>As ToStringForReport, with the "AlignArea" and "MarkPosition" keys.</summary>
        public string ToStringForReport2(int row, int col)
        {
            return lines("AlignArea = ", "CorrectionCenter = ", "MarkPosition = ", row + ", " + col + ", ");
        }

        /// <summary>"MeasMark = 0, 0, x, y, shapes..." per measuring position.</summary>
        public string MeasPointToStringForReport()
        {
            return marks("MeasMark = 0, 0, ", int.MaxValue);
        }

        /// <summary>"DataMatrixMark = x, y, shape" per position (for display).</summary>
        public string DataMatrixMarkToString()
        {
            return marks("DataMatrixMark = ", 1);
        }

        /// <summary>"DataMatrixMark = row, col, x, y, shape" per position.</summary>
        public string DataMatrixMarkToStringForReport(int row, int col)
        {
            return marks("DataMatrixMark = " + row + ", " + col + ", ", 1);
        }

        private string lines(string region_key, string center_key, string mark_key, string cell)
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine(region_key + cell + MarkShape.Num(Region.Min.X) + ", " + MarkShape.Num(Region.Min.Y) + ", "
                + MarkShape.Num(Region.Max.X) + ", " + MarkShape.Num(Region.Max.Y));
            if (CorrectionCenter != null)
            {
                s.AppendLine(center_key + cell + MarkShape.Num(CorrectionCenter.X) + ", " + MarkShape.Num(CorrectionCenter.Y));
            }
            s.Append(marks(mark_key + cell, int.MaxValue));
            return s.ToString();
        }

        private string marks(string head, int max_no)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < HolePos.Count; i++)
            {
                s.Append(head + MarkShape.Num(HolePos[i].X) + ", " + MarkShape.Num(HolePos[i].Y));
                for (int j = 0; j < HoleNo[i].Count && j < max_no; j++)
                {
                    s.Append(", " + HoleNo[i][j]);
                }
                s.AppendLine();
            }
            return s.ToString();
        }
    }
}
