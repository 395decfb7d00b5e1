/*
 * Loads an alignment result log from a comma-separated text file into public fields: a board size,
 * the extent of the zone grid, and per-row mark positions and mark results. Load resets every
 * field and reads the header row to find each column by name. Each kept data row then adds one
 * entry to each of the lists RowNo, ColumnNo, Data and Result, so index i in all four describes
 * the same row. Which of four numbered mark slots hold non-zero X and Y decides whether that row
 * becomes a 1x1, 2x1, 1x2 or 2x2 grid. Any failure is rethrown with the file name and the line
 * reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Oblelor.McLibs;
using Oblelor.VisionControls;

namespace Oblelor.Alignment
{
    /// <summary>
    /// All fields are public and are filled only by Load; before Load runs, they are null or zero.
    /// </summary>
    public class AlignResultLog
    {
        /// <summary>
        /// Maps each trimmed header name to its zero-based column index; a lookup of a name the
        /// header lacks throws KeyNotFoundException, which the catch in Load reports with the
        /// current line.
        /// </summary>
        private Dictionary<string, int> paramName;

        /// <summary>
        /// Taken from the first data row whose first field is non-empty, even when that row's zone
        /// is -1,-1 and the row is otherwise skipped.
        /// </summary>
        public OblelorBoardSizeD BoardSize;
        /// <summary>
        /// One more than the largest zone row index kept, e.g. ROW(ZONE) values 0, 2, 1 give 3; it
        /// stays 0 if no row is kept.
        /// </summary>
        public int RowCount;
        public int ColumnCount;
        /// <summary>
        /// RowNo, ColumnNo, Data and Result grow together, one entry per kept row, so they share
        /// indexes.
        /// </summary>
        public List<int> RowNo;
        public List<int> ColumnNo;
        /// <summary>
        /// Each array is indexed [row, column] and is 1x1, 2x1, 1x2 or 2x2; cells of a 2x2 array
        /// may be null.
        /// </summary>
        public List<OblelorPointD[,]> Data;
        /// <summary>
        /// Each non-null cell is a MarkResults holding exactly one MarkResult.
        /// </summary>
        public List<MarkResults[,]> Result;

        public void Load(string filename)
        {
            // Fields are replaced rather than cleared so a second Load starts fresh; if loading
            // fails, they keep whatever was read before the failing line.
            paramName = new Dictionary<string, int>();
            BoardSize = null;
            RowCount = 0;
            ColumnCount = 0;
            RowNo = new List<int>();
            ColumnNo = new List<int>();
            Data = new List<OblelorPointD[,]>();
            Result = new List<MarkResults[,]>();

            int LineNo = 1;

            try
            {
                using (StreamReader reader = new StreamReader(filename))
                {
                    String line;
                    string[] values;

                    line = reader.ReadLine();
                    values = line.Split(new char[] { ',' });
                    for (int n = 0; n < values.Length; n++)
                    {
                        paramName.Add(values[n].Trim(), n);
                    }
                    LineNo = 2;

                    while ((line = reader.ReadLine()) != null)
                    {
                        values = line.Split(new char[] { ',' });
                        // A blank line splits into a single empty string and is skipped; LineNo
                        // still advances so later errors point at the right line.
                        if (values[0] == "")
                        {
                            LineNo++;
                            continue;
                        }

                        // BoardSize
                        if (BoardSize == null)
                        {
                            double x, y, z;
                            // TryParse leaves 0 when a cell is empty or unparsable, so such cells
                            // read as 0; it parses with the current culture.
                            double.TryParse(values[paramName["BS(X)"]], out x);
                            double.TryParse(values[paramName["BS(Y)"]], out y);
                            double.TryParse(values[paramName["BS(Z)"]], out z);
                            BoardSize = new OblelorBoardSizeD(x, y , z);
                        }

                        int rowno, colno;

                        // Zone
                        int.TryParse(values[paramName["ROW(ZONE)"]], out rowno);
                        // Only the pair -1,-1 drops the row; an unparsable zone reads as 0, and a
                        // row with just one -1 is kept.
                        int.TryParse(values[paramName["COL(ZONE)"]], out colno);
                        if ((rowno == -1) && (colno == -1))
                        {
                            LineNo++;
                            continue;
                        }
                        // Math.Max keeps the largest index seen, so rows may arrive in any order.
                        RowCount = Math.Max(RowCount, rowno + 1);
                        ColumnCount = Math.Max(ColumnCount, colno + 1);
                        RowNo.Add(rowno);
                        ColumnNo.Add(colno);

                        // Data
                        double x0, y0, x1, y1, x2, y2, x3, y3;
                        double.TryParse(values[paramName["DT(X0)"]], out x0);
                        double.TryParse(values[paramName["DT(Y0)"]], out y0);
                        double.TryParse(values[paramName["DT(X1)"]], out x1);
                        double.TryParse(values[paramName["DT(Y1)"]], out y1);
                        double.TryParse(values[paramName["DT(X2)"]], out x2);
                        double.TryParse(values[paramName["DT(Y2)"]], out y2);
                        double.TryParse(values[paramName["DT(X3)"]], out x3);
                        double.TryParse(values[paramName["DT(Y3)"]], out y3);

                        OblelorPointD[,] trans;
                        // A slot counts as present only when both its X and Y are non-zero. In a
                        // full grid, slot 3 sits at [0,0], 0 at [0,1], 2 at [1,0] and 1 at [1,1];
                        // the two-slot branches below collapse to one row or one column.
                        if ((x0 != 0) && (y0 != 0) && (x1 == 0) && (y1 == 0) && (x2 == 0) && (y2 == 0) && (x3 == 0) && (y3 == 0))
                        {
                            // 1x1
                            trans = new OblelorPointD[1, 1];
                            trans[0, 0] = new OblelorPointD(x0, y0);
                        }
                        else if ((x0 != 0) && (y0 != 0) && (x1 != 0) && (y1 != 0) && (x2 == 0) && (y2 == 0) && (x3 == 0) && (y3 == 0))
                        {
                            // 2x1
                            trans = new OblelorPointD[2, 1];
                            trans[0, 0] = new OblelorPointD(x0, y0);
                            // Slot 0 is placed above slot 1.
                            trans[1, 0] = new OblelorPointD(x1, y1);
                        }
                        else if ((x0 != 0) && (y0 != 0) && (x1 == 0) && (y1 == 0) && (x2 != 0) && (y2 != 0) && (x3 == 0) && (y3 == 0))
                        {
                            // 2x1
                            trans = new OblelorPointD[2, 1];
                            trans[0, 0] = new OblelorPointD(x0, y0);
                            // Slot 0 is placed above slot 2.
                            trans[1, 0] = new OblelorPointD(x2, y2);
                        }
                        else if ((x0 != 0) && (y0 != 0) && (x1 == 0) && (y1 == 0) && (x2 == 0) && (y2 == 0) && (x3 != 0) && (y3 != 0))
                        {
                            // 1x2
                            trans = new OblelorPointD[1, 2];
                            // Slot 3 is placed left of slot 0.
                            trans[0, 0] = new OblelorPointD(x3, y3);
                            trans[0, 1] = new OblelorPointD(x0, y0);
                        }
                        else if ((x0 == 0) && (y0 == 0) && (x1 != 0) && (y1 != 0) &&(x2 != 0) && (y2 != 0) && (x3 == 0) && (y3 == 0))
                        {
                            // 1x2
                            trans = new OblelorPointD[1, 2];
                            // Slot 2 is placed left of slot 1.
                            trans[0, 0] = new OblelorPointD(x2, y2);
                            trans[0, 1] = new OblelorPointD(x1, y1);
                        }
                        else if ((x0 == 0) && (y0 == 0) && (x1 != 0) && (y1 != 0) && (x2 == 0) && (y2 == 0) && (x3 != 0) && (y3 != 0))
                        {
                            // 1x2
                            trans = new OblelorPointD[1, 2];
                            // Slot 3 is placed left of slot 1.
                            trans[0, 0] = new OblelorPointD(x3, y3);
                            trans[0, 1] = new OblelorPointD(x1, y1);
                        }
                        else if ((x0 == 0) && (y0 == 0) && (x1 == 0) && (y1 == 0) && (x2 != 0) && (y2 != 0) && (x3 != 0) && (y3 != 0))
                        {
                            // 2x1
                            trans = new OblelorPointD[2, 1];
                            // Slot 3 is placed above slot 2.
                            trans[0, 0] = new OblelorPointD(x3, y3);
                            trans[1, 0] = new OblelorPointD(x2, y2);
                        }
                        else
                        {
                            // 2x2
                            trans = new OblelorPointD[2, 2];
                            // Reached for three or four present slots, a lone present slot other
                            // than 0, no present slot, or a slot with exactly one zero coordinate;
                            // e.g. only X1 and Y1 non-zero gives a 2x2 grid with [1,1] set and the
                            // other three cells null.
                            if ((x3 != 0) && (y3 != 0))
                                trans[0, 0] = new OblelorPointD(x3, y3);
                            else
                                trans[0, 0] = null;
                            if ((x0 != 0) && (y0 != 0))
                                trans[0, 1] = new OblelorPointD(x0, y0);
                            else
                                trans[0, 1] = null;
                            if ((x2 != 0) && (y2 != 0))
                                trans[1, 0] = new OblelorPointD(x2, y2);
                            else
                                trans[1, 0] = null;
                            if ((x1 != 0) && (y1 != 0))
                                trans[1, 1] = new OblelorPointD(x1, y1);
                            else
                                trans[1, 1] = null;
                        }
                        // Added only after the zone check, so Data lines up with RowNo and
                        // ColumnNo.
                        Data.Add(trans);

                        // Result
                        double rex0, rey0, red0, rer0, rex1, rey1, red1, rer1, rex2, rey2, red2, rer2, rex3, rey3, red3, rer3 ;
                        // The D and R values are read for each slot, but only X and Y take part in
                        // choosing the grid shape.
                        double.TryParse(values[paramName["RE(X0)"]], out rex0);
                        double.TryParse(values[paramName["RE(Y0)"]], out rey0);
                        double.TryParse(values[paramName["RE(D0)"]], out red0);
                        double.TryParse(values[paramName["RE(R0)"]], out rer0);
                        double.TryParse(values[paramName["RE(X1)"]], out rex1);
                        double.TryParse(values[paramName["RE(Y1)"]], out rey1);
                        double.TryParse(values[paramName["RE(D1)"]], out red1);
                        double.TryParse(values[paramName["RE(R1)"]], out rer1);
                        double.TryParse(values[paramName["RE(X2)"]], out rex2);
                        double.TryParse(values[paramName["RE(Y2)"]], out rey2);
                        double.TryParse(values[paramName["RE(D2)"]], out red2);
                        double.TryParse(values[paramName["RE(R2)"]], out rer2);
                        double.TryParse(values[paramName["RE(X3)"]], out rex3);
                        double.TryParse(values[paramName["RE(Y3)"]], out rey3);
                        double.TryParse(values[paramName["RE(D3)"]], out red3);
                        double.TryParse(values[paramName["RE(R3)"]], out rer3);

                        MarkResults[,] result;
                        // Uses the same slot patterns and cell placement as Data, but tests the RE
                        // values on their own, so a row's Result shape can differ from its Data
                        // shape.
                        if ((rex0 != 0) && (rey0 != 0) && (rex1 == 0) && (rey1 == 0) && (rex2 == 0) && (rey2 == 0) && (rex3 == 0) && (rey3 == 0))
                        {
                            // 1x1
                            result = new MarkResults[1, 1];
                            result[0, 0] = new MarkResults();
                            // The log has no column for the fifth MarkResult argument or the align
                            // type, so every result gets 0 and AlignType.Unknow.
                            result[0, 0].Add(new MarkResult(rex0, rey0, red0, rer0, 0, MarkResult.AlignType.Unknow));
                        }
                        else if ((rex0 != 0) && (rey0 != 0) && (rex1 != 0) && (rey1 != 0) && (rex2 == 0) && (rey2 == 0) && (rex3 == 0) && (rey3 == 0))
                        {
                            // 2x1
                            result = new MarkResults[2, 1];
                            result[0, 0] = new MarkResults();
                            result[0, 0].Add(new MarkResult(rex0, rey0, red0, rer0, 0, MarkResult.AlignType.Unknow));
                            result[1, 0] = new MarkResults();
                            result[1, 0].Add(new MarkResult(rex1, rey1, red1, rer1, 0, MarkResult.AlignType.Unknow));
                        }
                        else if ((rex0 != 0) && (rey0 != 0) && (rex1 == 0) && (rey1 == 0) && (rex2 != 0) && (rey2 != 0) && (rex3 == 0) && (rey3 == 0))
                        {
                            // 2x1
                            result = new MarkResults[2, 1];
                            result[0, 0] = new MarkResults();
                            result[0, 0].Add(new MarkResult(rex0, rey0, red0, rer0, 0, MarkResult.AlignType.Unknow));
                            result[1, 0] = new MarkResults();
                            result[1, 0].Add(new MarkResult(rex2, rey2, red2, rer2, 0, MarkResult.AlignType.Unknow));
                        }
                        else if ((rex0 != 0) && (rey0 != 0) && (rex1 == 0) && (rey1 == 0) && (rex2 == 0) && (rey2 == 0) && (rex3 != 0) && (rey3 != 0))
                        {
                            // 1x2
                            result = new MarkResults[1, 2];
                            result[0, 0] = new MarkResults();
                            result[0, 0].Add(new MarkResult(rex3, rey3, red3, rer3, 0, MarkResult.AlignType.Unknow));
                            result[0, 1] = new MarkResults();
                            result[0, 1].Add(new MarkResult(rex0, rey0, red0, rer0, 0, MarkResult.AlignType.Unknow));
                        }
                        else if ((rex0 == 0) && (rey0 == 0) && (rex1 != 0) && (rey1 != 0) && (rex2 != 0) && (rey2 != 0) && (rex3 == 0) && (rey3 == 0))
                        {
                            // 1x2
                            result = new MarkResults[1, 2];
                            result[0, 0] = new MarkResults();
                            result[0, 0].Add(new MarkResult(rex2, rey2, red2, rer2, 0, MarkResult.AlignType.Unknow));
                            result[0, 1] = new MarkResults();
                            result[0, 1].Add(new MarkResult(rex1, rey1, red1, rer1, 0, MarkResult.AlignType.Unknow));
                        }
                        else if ((rex0 == 0) && (rey0 == 0) && (rex1 != 0) && (rey1 != 0) && (rex2 == 0) && (rey2 == 0) && (rex3 != 0) && (rey3 != 0))
                        {
                            // 1x2
                            result = new MarkResults[1, 2];
                            result[0, 0] = new MarkResults();
                            result[0, 0].Add(new MarkResult(rex3, rey3, red3, rer3, 0, MarkResult.AlignType.Unknow));
                            result[0, 1] = new MarkResults();
                            result[0, 1].Add(new MarkResult(rex1, rey1, red1, rer1, 0, MarkResult.AlignType.Unknow));
                        }
                        else if ((rex0 == 0) && (rey0 == 0) && (rex1 == 0) && (rey1 == 0) && (rex2 != 0) && (rey2 != 0) && (rex3 != 0) && (rey3 != 0))
                        {
                            // 2x1
                            result = new MarkResults[2, 1];
                            result[0, 0] = new MarkResults();
                            result[0, 0].Add(new MarkResult(rex3, rey3, red3, rer3, 0, MarkResult.AlignType.Unknow));
                            result[1, 0] = new MarkResults();
                            result[1, 0].Add(new MarkResult(rex2, rey2, red2, rer2, 0, MarkResult.AlignType.Unknow));
                        }
                        else
                        {
                            // 2x2
                            result = new MarkResults[2, 2];
                            // Same fallback as Data: a slot that is not present leaves its cell
                            // null, and with no present slots all four cells are null.
                            if ((rex3 != 0) && (rey3 != 0))
                            {
                                result[0, 0] = new MarkResults();
                                result[0, 0].Add(new MarkResult(rex3, rey3, red3, rer3, 0, MarkResult.AlignType.Unknow));
                            }
                            else
                            {
                                result[0, 0] = null;
                            }
                            if ((rex0 != 0) && (rey0 != 0))
                            {
                                result[0, 1] = new MarkResults();
                                result[0, 1].Add(new MarkResult(rex0, rey0, red0, rer0, 0, MarkResult.AlignType.Unknow));
                            }
                            else
                            {
                                result[0, 1] = null;
                            }
                            if ((rex2 != 0) && (rey2 != 0))
                            {
                                result[1, 0] = new MarkResults();
                                result[1, 0].Add(new MarkResult(rex2, rey2, red2, rer2, 0, MarkResult.AlignType.Unknow));
                            }
                            else
                            {
                                result[1, 0] = null;
                            }
                            if ((rex1 != 0) && (rey1 != 0))
                            {
                                result[1, 1] = new MarkResults();
                                result[1, 1].Add(new MarkResult(rex1, rey1, red1, rer1, 0, MarkResult.AlignType.Unknow));
                            }
                            else
                            {
                                result[1, 1] = null;
                            }
                        }
                        // Result gets its entry last, after RowNo, ColumnNo and Data; an exception
                        // earlier in the row aborts the whole load.
                        Result.Add(result);
                        LineNo++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches any failure, including missing columns, rows with too few fields and an
                // unreadable file, and reports the file name, the line reached and the original
                // message.
                throw new Exception("Cannot Load " + filename + ", Line No = " + LineNo + ", " + ex.Message);
            }
        }
    }
}
