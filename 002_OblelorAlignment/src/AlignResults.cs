/*
 * Keeps a rolling table of alignment results, one DataRow per aligned area, and saves it to or
 * loads it from comma-separated text through the ConfigFile base. Add turns an AlignMethod into
 * rows: one for a die-by-die alignment, one for a two-point line, or one per cell between four
 * neighbouring points (only the first cell for an edge alignment). Once MaxRowCount is reached,
 * Add first trims the oldest rows. The Group, Employee, Job, Lot, Sequence, DataName, BoardSize
 * and OperationType fields are copied into each row at the moment Add runs. On save,
 * storeParameters writes the header from GetItemString and each row from GetRowString, both
 * filtered by the same Mode flags. On load, setParameter reads each line back by fixed token
 * positions, and ClearResult blanks the measured values of every row whose STAT is not OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;

using Oblelor.McLibs;

namespace Oblelor.Alignment
{
    /// <summary>
    /// Holds every result row in Table, whose column set is fixed once in the constructor. Add,
    /// GetRowString, setParameter and ClearResult all address columns by their exact text names. A
    /// name used there that does not match a column added in the constructor makes the DataRow
    /// indexer throw ArgumentException at run time, not at compile time. When a column is renamed,
    /// every string that refers to it must change with it.
    /// </summary>
    public class AlignResults : ConfigFile
    {
        /// <summary>
        /// Bit flags that choose which optional column groups GetItemString and GetRowString write.
        /// The groups not covered by a flag are always written: identity, STAT to SCL(Y), JE, PE,
        /// DT and RE. Table itself always holds every column whatever the mode, so Mode only
        /// affects the text output.
        /// </summary>
        public enum OutputMode
        {
            /// <summary>
            /// Adding distinct single bits gives the same value as OR-ing them. DEFAULT is
            /// therefore 1 + 2 + 4 = 7, which turns on every optional group except CUSTOM_ATS (8).
            /// </summary>
            DEFAULT = ADDITIONAL_CORRECTIONS + GROUP_SCALE + DETAIL_SCALE,

            /// <summary>
            /// Adds the six AOFF, AROT and ASCL columns directly after OPE, which moves every later
            /// field six places.
            /// </summary>
            ADDITIONAL_CORRECTIONS = 1 << 0,

            /// <summary>
            /// Adds SCL(LX) to SCL(DY), taken from SelectedScale.Min, SelectedScale.Max and
            /// AddScale.
            /// </summary>
            GROUP_SCALE = 1 << 1,

            /// <summary>
            /// Adds SCL(X0) to SCL(Y2). Nothing in this class ever fills SCL(X2) or SCL(Y2), so
            /// those two fields are always written empty.
            /// </summary>
            DETAIL_SCALE = 1 << 2,

            /// <summary>
            /// Adds two blocks: JET right after JE and PET right after PE. This flag is not part of
            /// DEFAULT. setParameter's fixed token indices assume it was off when the file was
            /// written.
            /// </summary>
            CUSTOM_ATS = 1 << 3,
        }

        /// <summary>
        /// Read on every GetItemString and GetRowString call, so the header and the rows follow the
        /// value current at save time. setParameter expects a file saved under DEFAULT, where STAT
        /// is token 23 and JELIMIT is token 44.
        /// </summary>
        public AlignResults.OutputMode Mode = AlignResults.OutputMode.DEFAULT;

        /// <summary>
        /// Created once here and not replaced anywhere in this class. Add locks on this object. The
        /// constructor defines its columns, and initialize clears only its rows.
        /// </summary>
        public DataTable Table = new System.Data.DataTable();

        /// <summary>
        /// Trim threshold for Add. Once the row count has reached this value, Add removes lenX *
        /// lenY of the oldest rows before appending new ones. Rows appended by setParameter are
        /// never trimmed.
        /// </summary>
        public int MaxRowCount = 100;

        /// <summary>
        /// Copied into GRP of each row as Add builds it, so changing it later leaves existing rows
        /// untouched. Like every text field below, it must not contain a comma or a space:
        /// setParameter splits on both, and a split field shifts all later token indices.
        /// </summary>
        public string Group = "none";

        /// <summary>
        /// Written to EMP and read back from token 3.
        /// </summary>
        public string Employee = "none";

        /// <summary>
        /// Written to JOB and read back from token 4.
        /// </summary>
        public string Job = "none";

        /// <summary>
        /// Written to LOT and read back from token 5.
        /// </summary>
        public string Lot = "none";

        /// <summary>
        /// Written to SEQ and read back from token 6.
        /// </summary>
        public string Sequence = "none";

        /// <summary>
        /// Written to DATA and read back from token 7.
        /// </summary>
        public string DataName = "none";

        /// <summary>
        /// Add copies Width, Height and Thick into BS(X), BS(Y) and BS(Z). GetRowString writes them
        /// with four decimals, and setParameter parses them from tokens 8 to 10.
        /// </summary>
        public OblelorBoardSizeD BoardSize = new OblelorBoardSizeD();

        /// <summary>
        /// Written to OPE, the last identity field before the Mode-dependent AOFF group.
        /// setParameter reads it back from token 16.
        /// </summary>
        public string OperationType = "none";





        #region Definitions
        /// <summary>
        /// Defines all 110 columns and their types. Numeric columns start as DBNull in every new
        /// row, and GetRowString prints DBNull as an empty field. Any column that Add does not fill
        /// for a given alignment type therefore appears blank in the saved file.
        /// </summary>
        public AlignResults()
        {
            // TIME is a text column, not a DateTime. It holds the formatted stamp from Add, or the
            // two tokens that setParameter rejoins.
            Table.Columns.Add("TIME", Type.GetType("System.String"));
            Table.Columns.Add("GRP", Type.GetType("System.String"));
            Table.Columns.Add("EMP", Type.GetType("System.String"));
            Table.Columns.Add("JOB", Type.GetType("System.String"));
            Table.Columns.Add("LOT", Type.GetType("System.String"));
            Table.Columns.Add("SEQ", Type.GetType("System.String"));
            Table.Columns.Add("DATA", Type.GetType("System.String"));
            // Board size columns. GetRowString casts them to double, so only a double or DBNull
            // may be stored here.
            Table.Columns.Add("BS(X)", Type.GetType("System.Double"));
            Table.Columns.Add("BS(Y)", Type.GetType("System.Double"));
            Table.Columns.Add("BS(Z)", Type.GetType("System.Double"));
            // The ZONE pair comes from Add's rowNo and colNo. The LOCAL pair is 0 for single-row
            // types and the cell's y and x in the grid branch.
            Table.Columns.Add("ROW(ZONE)", Type.GetType("System.Int32"));
            Table.Columns.Add("COL(ZONE)", Type.GetType("System.Int32"));
            Table.Columns.Add("ROW(LOCAL)", Type.GetType("System.Int32"));
            Table.Columns.Add("COL(LOCAL)", Type.GetType("System.Int32"));
            Table.Columns.Add("TYPE", Type.GetType("System.String"));
            Table.Columns.Add("OPE", Type.GetType("System.String"));
            // Additional corrections, copied straight from AlignOffset, AlignRotate and AlignScale
            // for every alignment type.
            Table.Columns.Add("AOFF(X)", Type.GetType("System.Double"));
            Table.Columns.Add("AOFF(Y)", Type.GetType("System.Double"));
            Table.Columns.Add("AROT(X)", Type.GetType("System.Double"));
            Table.Columns.Add("AROT(Y)", Type.GetType("System.Double"));
            Table.Columns.Add("ASCL(X)", Type.GetType("System.Double"));
            Table.Columns.Add("ASCL(Y)", Type.GetType("System.Double"));
            // Holds OK, NG or Repaired. ClearResult keeps a row only when this is exactly the text
            // OK.
            Table.Columns.Add("STAT", Type.GetType("System.String"));
            Table.Columns.Add("OFF(X)", Type.GetType("System.Double"));
            Table.Columns.Add("OFF(Y)", Type.GetType("System.Double"));
            Table.Columns.Add("CEN(X)", Type.GetType("System.Double"));
            Table.Columns.Add("CEN(Y)", Type.GetType("System.Double"));
            Table.Columns.Add("ROT(X)", Type.GetType("System.Double"));
            Table.Columns.Add("ROT(Y)", Type.GetType("System.Double"));
            Table.Columns.Add("SCL(X)", Type.GetType("System.Double"));
            Table.Columns.Add("SCL(Y)", Type.GetType("System.Double"));
            // L and H hold SelectedScale.Min and SelectedScale.Max; D holds AddScale.
            Table.Columns.Add("SCL(LX)", Type.GetType("System.Double"));
            Table.Columns.Add("SCL(LY)", Type.GetType("System.Double"));
            Table.Columns.Add("SCL(HX)", Type.GetType("System.Double"));
            Table.Columns.Add("SCL(HY)", Type.GetType("System.Double"));
            Table.Columns.Add("SCL(DX)", Type.GetType("System.Double"));
            Table.Columns.Add("SCL(DY)", Type.GetType("System.Double"));
            // Per-index scales from GetScaleX and GetScaleY. A value of exactly zero is stored as
            // DBNull.
            Table.Columns.Add("SCL(X0)", Type.GetType("System.Double"));
            Table.Columns.Add("SCL(Y0)", Type.GetType("System.Double"));
            Table.Columns.Add("SCL(X1)", Type.GetType("System.Double"));
            Table.Columns.Add("SCL(Y1)", Type.GetType("System.Double"));
            Table.Columns.Add("SCL(X2)", Type.GetType("System.Double"));
            Table.Columns.Add("SCL(Y2)", Type.GetType("System.Double"));
            // One limit, then X, Y and R for each of corners 0 to 3.
            Table.Columns.Add("JELIMIT", Type.GetType("System.Double"));
            Table.Columns.Add("JE(X0)", Type.GetType("System.Double"));
            Table.Columns.Add("JE(Y0)", Type.GetType("System.Double"));
            Table.Columns.Add("JE(R0)", Type.GetType("System.Double"));
            Table.Columns.Add("JE(X1)", Type.GetType("System.Double"));
            Table.Columns.Add("JE(Y1)", Type.GetType("System.Double"));
            Table.Columns.Add("JE(R1)", Type.GetType("System.Double"));
            Table.Columns.Add("JE(X2)", Type.GetType("System.Double"));
            Table.Columns.Add("JE(Y2)", Type.GetType("System.Double"));
            Table.Columns.Add("JE(R2)", Type.GetType("System.Double"));
            Table.Columns.Add("JE(X3)", Type.GetType("System.Double"));
            Table.Columns.Add("JE(Y3)", Type.GetType("System.Double"));
            Table.Columns.Add("JE(R3)", Type.GetType("System.Double"));
            // Add copies JE into JET, except for Linear alignments, which get zeros here.
            Table.Columns.Add("JET(X0)", Type.GetType("System.Double"));
            Table.Columns.Add("JET(Y0)", Type.GetType("System.Double"));
            Table.Columns.Add("JET(R0)", Type.GetType("System.Double"));
            Table.Columns.Add("JET(X1)", Type.GetType("System.Double"));
            Table.Columns.Add("JET(Y1)", Type.GetType("System.Double"));
            Table.Columns.Add("JET(R1)", Type.GetType("System.Double"));
            Table.Columns.Add("JET(X2)", Type.GetType("System.Double"));
            Table.Columns.Add("JET(Y2)", Type.GetType("System.Double"));
            Table.Columns.Add("JET(R2)", Type.GetType("System.Double"));
            Table.Columns.Add("JET(X3)", Type.GetType("System.Double"));
            Table.Columns.Add("JET(Y3)", Type.GetType("System.Double"));
            Table.Columns.Add("JET(R3)", Type.GetType("System.Double"));
            // Two limits, then six values, one per corner pair named in the column. Corners are
            // numbered around the cell, so 01, 12, 23 and 30 are neighbouring pairs and 02 and 13
            // are opposite pairs.
            Table.Columns.Add("PELIMIT(L)", Type.GetType("System.Double"));
            Table.Columns.Add("PELIMIT(H)", Type.GetType("System.Double"));
            Table.Columns.Add("PE(01)", Type.GetType("System.Double"));
            Table.Columns.Add("PE(12)", Type.GetType("System.Double"));
            Table.Columns.Add("PE(23)", Type.GetType("System.Double"));
            Table.Columns.Add("PE(30)", Type.GetType("System.Double"));
            Table.Columns.Add("PE(02)", Type.GetType("System.Double"));
            Table.Columns.Add("PE(13)", Type.GetType("System.Double"));
            Table.Columns.Add("PET(01)", Type.GetType("System.Double"));
            Table.Columns.Add("PET(12)", Type.GetType("System.Double"));
            Table.Columns.Add("PET(23)", Type.GetType("System.Double"));
            Table.Columns.Add("PET(30)", Type.GetType("System.Double"));
            Table.Columns.Add("PET(02)", Type.GetType("System.Double"));
            Table.Columns.Add("PET(13)", Type.GetType("System.Double"));
            // Corner points from GetData. Corner 0 is (y, x+1), 1 is (y+1, x+1), 2 is (y+1, x) and
            // 3 is (y, x).
            Table.Columns.Add("DT(X0)", Type.GetType("System.Double"));
            Table.Columns.Add("DT(Y0)", Type.GetType("System.Double"));
            Table.Columns.Add("DT(X1)", Type.GetType("System.Double"));
            Table.Columns.Add("DT(Y1)", Type.GetType("System.Double"));
            Table.Columns.Add("DT(X2)", Type.GetType("System.Double"));
            Table.Columns.Add("DT(Y2)", Type.GetType("System.Double"));
            Table.Columns.Add("DT(X3)", Type.GetType("System.Double"));
            Table.Columns.Add("DT(Y3)", Type.GetType("System.Double"));
            // X, Y, Scaling (D), Rotation (R) and Score (S) of GetResult for each corner, in the
            // same corner order as DT.
            Table.Columns.Add("RE(X0)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(Y0)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(D0)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(R0)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(S0)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(X1)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(Y1)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(D1)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(R1)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(S1)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(X2)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(Y2)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(D2)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(R2)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(S2)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(X3)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(Y3)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(D3)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(R3)", Type.GetType("System.Double"));
            Table.Columns.Add("RE(S3)", Type.GetType("System.Double"));
        }

        /// <summary>
        /// Each line reaches setParameter whole, and setParameter splits it at ',' and space,
        /// keeping the empty fields GetRowString writes for DBNull. A TIME value such as "24/05/01
        /// 12:34:56" therefore becomes two tokens, and every later field sits one index higher
        /// than its column.
        /// </summary>
        public override void Load(string path)
        {
            base.Load(path, new char[] { '\n', '\r' });
        }

        /// <summary>
        /// Counts the rows now in Table, including rows loaded from a file. A single Add can push
        /// the count above MaxRowCount. For example, at 99 rows with a limit of 100, no trim
        /// happens and a grid can still append several rows.
        /// </summary>
        public int RowCount
        {
            get
            {
                return Table.Rows.Count;
            }
        }
        /// <summary>
        /// Clears the rows but keeps the constructor's column schema, so setParameter can append
        /// loaded rows straight after.
        /// </summary>
        protected override void initialize()
        {
            Table.Rows.Clear();
        }
        #endregion








        /// <summary>
        /// Builds rows from one alignment. lenX and lenY are the point counts that GetDataLength
        /// reports for dimensions 0 and 1. A DieByDie alignment yields one row from point (0,0).
        /// Any other alignment with exactly two points yields one Line row, and the rest yield one
        /// row per cell. Every row gets a fresh time stamp, the identity fields and the correction
        /// values, then the values measured at its own points.
        /// </summary>
        public void Add(int rowNo, int colNo, AlignMethod align)
        {
            // Add is the only method in this class that locks Table. GetRowString, setParameter
            // and ClearResult read or write rows without taking this lock.
            lock (Table)
            {
                int lenX = align.GetDataLength(0);
                int lenY = align.GetDataLength(1);
                // The trim runs before any row is added. Example: MaxRowCount is 100, the table
                // holds 100 rows, and the grid has 3 by 3 points, so lenX * lenY = 9. The nine
                // oldest rows are removed, then 4 cell rows are appended, leaving 95.
                if (MaxRowCount <= Table.Rows.Count)
                {
                    for (int i = 0; i < (lenX * lenY); i++)
                    {
                        // Index 0 is the oldest remaining row, because this class only ever
                        // appends rows at the end.
                        Table.Rows.RemoveAt(0);
                    }
                }

                // This test comes before the point count, so a DieByDie alignment takes this
                // branch whatever lenX * lenY is.
                if (align is DieByDieAlignment)
                {
                    string type = "DieByDie";
                    // ScaleType is static on AlignMethod, so the label follows the global mode at
                    // the time Add runs. Any scale mode other than FIX or AUTO leaves the plain
                    // label DieByDie.
                    if (AlignMethod.ScaleType == AlignMethod.ScaleMode.FIX) type += "/Fix";
                    else if (AlignMethod.ScaleType == AlignMethod.ScaleMode.AUTO) type += "/Auto";
                    DataRow row = Table.NewRow();

                    // The stamp is a yy/MM/dd date, one space, then StampTools.TimeString with ':'
                    // as its separator. setParameter relies on that single space when it rejoins
                    // args[0] and args[1].
                    row["TIME"] = DateTime.Now.ToString("yy/MM/dd") + " " + StampTools.TimeString(DateTime.Now, ":", false);
                    row["GRP"] = this.Group;
                    row["EMP"] = this.Employee;
                    row["JOB"] = this.Job;
                    row["LOT"] = this.Lot;
                    row["SEQ"] = this.Sequence;
                    row["OPE"] = this.OperationType;
                    row["DATA"] = this.DataName;
                    row["BS(X)"] = this.BoardSize.Width;
                    row["BS(Y)"] = this.BoardSize.Height;
                    row["BS(Z)"] = this.BoardSize.Thick;
                    row["ROW(ZONE)"] = rowNo;
                    row["COL(ZONE)"] = colNo;
                    // A die-by-die row has no local cell, so both local indices are 0.
                    row["ROW(LOCAL)"] = 0;
                    row["COL(LOCAL)"] = 0;
                    row["TYPE"] = type;
                    row["AOFF(X)"] = align.AlignOffset.X;
                    row["AOFF(Y)"] = align.AlignOffset.Y;
                    row["AROT(X)"] = align.AlignRotate.X;
                    row["AROT(Y)"] = align.AlignRotate.Y;
                    row["ASCL(X)"] = align.AlignScale.X;
                    row["ASCL(Y)"] = align.AlignScale.Y;


                    // Any status other than OK or NG is written as Repaired.
                    if (align.Status == AlignMethod.AlignStatus.OK)
                        row["STAT"] = "OK";
                    else if (align.Status == AlignMethod.AlignStatus.NG)
                        row["STAT"] = "NG";
                    else
                        row["STAT"] = "Repaired";

                    // Uses the single CreatedScale. In this branch the group scale, detail scale,
                    // PE and JET columns and corners 1 to 3 of JE, DT and RE are never set, so
                    // they stay DBNull.
                    row["OFF(X)"] = align.CreatedOffset.X;
                    row["OFF(Y)"] = align.CreatedOffset.Y;
                    row["CEN(X)"] = align.AlignCenter.X;
                    row["CEN(Y)"] = align.AlignCenter.Y;
                    row["ROT(X)"] = align.CreatedRotate.X;
                    row["ROT(Y)"] = align.CreatedRotate.Y;
                    row["SCL(X)"] = align.CreatedScale.X;
                    row["SCL(Y)"] = align.CreatedScale.Y;

                    // Only point (0,0) is used, and it is stored as corner 0. When GetData returns
                    // null the column is set to DBNull instead of reading X or Y.
                    row["DT(X0)"] = align.GetData(0, 0) == null ? DBNull.Value : (object)align.GetData(0, 0).X;
                    row["DT(Y0)"] = align.GetData(0, 0) == null ? DBNull.Value : (object)align.GetData(0, 0).Y;

                    row["RE(X0)"] = align.GetResult(0, 0) == null ? DBNull.Value : (object)align.GetResult(0, 0).X;
                    row["RE(Y0)"] = align.GetResult(0, 0) == null ? DBNull.Value : (object)align.GetResult(0, 0).Y;
                    row["RE(D0)"] = align.GetResult(0, 0) == null ? DBNull.Value : (object)align.GetResult(0, 0).Scaling;
                    row["RE(R0)"] = align.GetResult(0, 0) == null ? DBNull.Value : (object)align.GetResult(0, 0).Rotation;
                    row["RE(S0)"] = align.GetResult(0, 0) == null ? DBNull.Value : (object)align.GetResult(0, 0).Score;

                    // The row is attached here, before the JE values below are set. Those later
                    // assignments still write into the same DataRow, which is now part of Table.
                    Table.Rows.Add(row);

                    // JeLimit is static, so all alignments share it. The JE arrays are indexed [y,
                    // x, corner] as in the grid branch, and only entry [0,0,0] is stored here.
                    row["JELIMIT"] = AlignMethod.JeLimit;
                    row["JE(X0)"] = align.JeX == null ? DBNull.Value : (object)align.JeX[0, 0, 0];
                    row["JE(Y0)"] = align.JeY == null ? DBNull.Value : (object)align.JeY[0, 0, 0];
                    row["JE(R0)"] = align.JeR == null ? DBNull.Value : (object)align.JeR[0, 0, 0];
                }
                else
                {
                    // Exactly two points, as in a 1 by 2 or a 2 by 1 layout, produce one row
                    // labelled Line.
                    if ((lenX * lenY) == 2)
                    {
                        DataRow row = Table.NewRow();

                        row["TIME"] = DateTime.Now.ToString("yy/MM/dd") + " " + StampTools.TimeString(DateTime.Now, ":", false);
                        row["GRP"] = this.Group;
                        row["EMP"] = this.Employee;
                        row["JOB"] = this.Job;
                        row["LOT"] = this.Lot;
                        row["SEQ"] = this.Sequence;
                        row["OPE"] = this.OperationType;
                        row["DATA"] = this.DataName;
                        row["BS(X)"] = this.BoardSize.Width;
                        row["BS(Y)"] = this.BoardSize.Height;
                        row["BS(Z)"] = this.BoardSize.Thick;
                        row["ROW(ZONE)"] = rowNo;
                        row["COL(ZONE)"] = colNo;
                        // A line is a single cell, so its local indices are 0.
                        row["ROW(LOCAL)"] = 0;
                        row["COL(LOCAL)"] = 0;
                        row["TYPE"] = "Line";
                        row["AOFF(X)"] = align.AlignOffset.X;
                        row["AOFF(Y)"] = align.AlignOffset.Y;
                        row["AROT(X)"] = align.AlignRotate.X;
                        row["AROT(Y)"] = align.AlignRotate.Y;
                        row["ASCL(X)"] = align.AlignScale.X;
                        row["ASCL(Y)"] = align.AlignScale.Y;


                        if (align.Status == AlignMethod.AlignStatus.OK)
                            row["STAT"] = "OK";
                        else if (align.Status == AlignMethod.AlignStatus.NG)
                            row["STAT"] = "NG";
                        else
                            row["STAT"] = "Repaired";

                        row["OFF(X)"] = align.CreatedOffset.X;
                        row["OFF(Y)"] = align.CreatedOffset.Y;
                        row["CEN(X)"] = align.AlignCenter.X;
                        row["CEN(Y)"] = align.AlignCenter.Y;
                        row["ROT(X)"] = align.CreatedRotate.X;
                        row["ROT(Y)"] = align.CreatedRotate.Y;
                        row["SCL(X)"] = align.CreatedScale.X;
                        row["SCL(Y)"] = align.CreatedScale.Y;
                        // The selected scale range and the added scale are copied for every
                        // non-DieByDie row. All rows from one Add get the same values.
                        row["SCL(LX)"] = align.SelectedScale.Min.X;
                        row["SCL(LY)"] = align.SelectedScale.Min.Y;
                        row["SCL(HX)"] = align.SelectedScale.Max.X;
                        row["SCL(HY)"] = align.SelectedScale.Max.Y;
                        row["SCL(DX)"] = align.AddScale.X;
                        row["SCL(DY)"] = align.AddScale.Y;



                        // Only indices 0 and 1 are written. A scale of exactly 0 is stored as
                        // DBNull, so GetRowString prints it as an empty field. For example, if
                        // GetScaleX(1) returns 0, SCL(X1) is empty.
                        for (int j = 0; j < 2; j++)
                        {
                            string xString = "SCL(X" + j + ")";
                            string yString = "SCL(Y" + j + ")";

                            if (align.GetScaleX(j) == 0)
                                row[xString] = DBNull.Value;
                            else
                                row[xString] = align.GetScaleX(j);
                            if (align.GetScaleY(j) == 0)
                                row[yString] = DBNull.Value;
                            else
                                row[yString] = align.GetScaleY(j);
                        }

                        // A line keeps corners 0 and 1 of JE for cell (0,0). Corners 2 and 3 and
                        // the whole JET block stay DBNull.
                        row["JELIMIT"] = AlignMethod.JeLimit;
                        row["JE(X0)"] = align.JeX == null ? DBNull.Value : (object)align.JeX[0, 0, 0];
                        row["JE(Y0)"] = align.JeY == null ? DBNull.Value : (object)align.JeY[0, 0, 0];
                        row["JE(R0)"] = align.JeR == null ? DBNull.Value : (object)align.JeR[0, 0, 0];
                        row["JE(X1)"] = align.JeX == null ? DBNull.Value : (object)align.JeX[0, 0, 1];
                        row["JE(Y1)"] = align.JeY == null ? DBNull.Value : (object)align.JeY[0, 0, 1];
                        row["JE(R1)"] = align.JeR == null ? DBNull.Value : (object)align.JeR[0, 0, 1];

                        // PeLimit is static and holds Min and Max. A line keeps only the first PE
                        // value, the one for corner pair 01.
                        row["PELIMIT(L)"] = AlignMethod.PeLimit.Min;
                        row["PELIMIT(H)"] = AlignMethod.PeLimit.Max;
                        row["PE(01)"] = align.Pe == null ? DBNull.Value : (object)align.Pe[0, 0, 0];

                        // The corner order matches the grid branch with y = x = 0: corner 0 reads
                        // (0,1), 1 reads (1,1), 2 reads (1,0) and 3 reads (0,0). Each column is
                        // DBNull wherever GetData returns null for that index.
                        row["DT(X0)"] = align.GetData(0, 1) == null ? DBNull.Value : (object)align.GetData(0, 1).X;
                        row["DT(Y0)"] = align.GetData(0, 1) == null ? DBNull.Value : (object)align.GetData(0, 1).Y;
                        row["DT(X1)"] = align.GetData(1, 1) == null ? DBNull.Value : (object)align.GetData(1, 1).X;
                        row["DT(Y1)"] = align.GetData(1, 1) == null ? DBNull.Value : (object)align.GetData(1, 1).Y;
                        row["DT(X2)"] = align.GetData(1, 0) == null ? DBNull.Value : (object)align.GetData(1, 0).X;
                        row["DT(Y2)"] = align.GetData(1, 0) == null ? DBNull.Value : (object)align.GetData(1, 0).Y;
                        row["DT(X3)"] = align.GetData(0, 0) == null ? DBNull.Value : (object)align.GetData(0, 0).X;
                        row["DT(Y3)"] = align.GetData(0, 0) == null ? DBNull.Value : (object)align.GetData(0, 0).Y;

                        // Results follow the same corner order as DT. Each corner fills X, Y,
                        // Scaling, Rotation and Score.
                        row["RE(X0)"] = align.GetResult(0, 1) == null ? DBNull.Value : (object)align.GetResult(0, 1).X;
                        row["RE(Y0)"] = align.GetResult(0, 1) == null ? DBNull.Value : (object)align.GetResult(0, 1).Y;
                        row["RE(D0)"] = align.GetResult(0, 1) == null ? DBNull.Value : (object)align.GetResult(0, 1).Scaling;
                        row["RE(R0)"] = align.GetResult(0, 1) == null ? DBNull.Value : (object)align.GetResult(0, 1).Rotation;
                        row["RE(S0)"] = align.GetResult(0, 1) == null ? DBNull.Value : (object)align.GetResult(0, 1).Score;

                        row["RE(X1)"] = align.GetResult(1, 1) == null ? DBNull.Value : (object)align.GetResult(1, 1).X;
                        row["RE(Y1)"] = align.GetResult(1, 1) == null ? DBNull.Value : (object)align.GetResult(1, 1).Y;
                        row["RE(D1)"] = align.GetResult(1, 1) == null ? DBNull.Value : (object)align.GetResult(1, 1).Scaling;
                        row["RE(R1)"] = align.GetResult(1, 1) == null ? DBNull.Value : (object)align.GetResult(1, 1).Rotation;
                        row["RE(S1)"] = align.GetResult(1, 1) == null ? DBNull.Value : (object)align.GetResult(1, 1).Score;

                        row["RE(X2)"] = align.GetResult(1, 0) == null ? DBNull.Value : (object)align.GetResult(1, 0).X;
                        row["RE(Y2)"] = align.GetResult(1, 0) == null ? DBNull.Value : (object)align.GetResult(1, 0).Y;
                        row["RE(D2)"] = align.GetResult(1, 0) == null ? DBNull.Value : (object)align.GetResult(1, 0).Scaling;
                        row["RE(R2)"] = align.GetResult(1, 0) == null ? DBNull.Value : (object)align.GetResult(1, 0).Rotation;
                        row["RE(S2)"] = align.GetResult(1, 0) == null ? DBNull.Value : (object)align.GetResult(1, 0).Score;

                        row["RE(X3)"] = align.GetResult(0, 0) == null ? DBNull.Value : (object)align.GetResult(0, 0).X;
                        row["RE(Y3)"] = align.GetResult(0, 0) == null ? DBNull.Value : (object)align.GetResult(0, 0).Y;
                        row["RE(D3)"] = align.GetResult(0, 0) == null ? DBNull.Value : (object)align.GetResult(0, 0).Scaling;
                        row["RE(R3)"] = align.GetResult(0, 0) == null ? DBNull.Value : (object)align.GetResult(0, 0).Rotation;
                        row["RE(S3)"] = align.GetResult(0, 0) == null ? DBNull.Value : (object)align.GetResult(0, 0).Score;

                        Table.Rows.Add(row);
                    }
                    else // (lenX * lenY) = other
                    {
                        // One row per cell bounded by four neighbouring points, so (lenX - 1) *
                        // (lenY - 1) rows in total. The bound on y comes from lenX and the bound
                        // on x from lenY. Example: lenX = 3 and lenY = 4 give y in 0..1 and x in
                        // 0..2, which is 6 rows. If either length is 1 and the product is not 2,
                        // no rows are added.
                        for (int y = 0; y < (lenX - 1); y++)
                        {
                            for (int x = 0; x < (lenY - 1); x++)
                            {
                                string type;
                                // The label depends only on the alignment's type and the static
                                // modes, so every cell of one Add gets the same label even though
                                // it is chosen again per cell.
                                if (align is LinearAlignment) type = "Linear";
                                else if (align is LineAlignment) type = "Marking";
                                else if (align is EdgeAlignment)
                                {
                                    type = "Edge";
                                    // The break leaves only the inner x loop. At y = 0, cell x = 0
                                    // is written and x = 1 breaks. At every later y the test
                                    // already fails at x = 0. An edge alignment therefore adds
                                    // exactly one row, for cell (0,0).
                                    if ((y != 0) || (x != 0)) break;
                                }
                                else
                                {
                                    // The label is a scale prefix followed by the shape. For
                                    // example, AUTO with RECTANGLE gives Auto/Rectangle. An
                                    // AlignType other than the two named ones leaves only the
                                    // prefix, such as Fix/.
                                    if (AlignMethod.ScaleType == AlignMethod.ScaleMode.FIX) type = "Fix/";
                                    else if (AlignMethod.ScaleType == AlignMethod.ScaleMode.AUTO) type = "Auto/";
                                    else if (AlignMethod.ScaleType == AlignMethod.ScaleMode.LIMITAUTO) type = "LimitAuto/";
                                    else type = "SCID/";

                                    if (AlignMethod.AlignType == AlignMethod.AlignMode.RECTANGLE) type += "Rectangle";
                                    else if (AlignMethod.AlignType == AlignMethod.AlignMode.PARALLELOGRAM) type += "Parallelogram";
                                }
                                DataRow row = Table.NewRow();

                                row["TIME"] = DateTime.Now.ToString("yy/MM/dd") + " " + StampTools.TimeString(DateTime.Now, ":", false);
                                row["GRP"] = this.Group;
                                row["EMP"] = this.Employee;
                                row["JOB"] = this.Job;
                                row["LOT"] = this.Lot;
                                row["SEQ"] = this.Sequence;
                                row["OPE"] = this.OperationType;
                                row["DATA"] = this.DataName;
                                row["BS(X)"] = this.BoardSize.Width;
                                row["BS(Y)"] = this.BoardSize.Height;
                                row["BS(Z)"] = this.BoardSize.Thick;
                                row["ROW(ZONE)"] = rowNo;
                                row["COL(ZONE)"] = colNo;
                                // The local indices record the cell, y into ROW(LOCAL) and x into
                                // COL(LOCAL).
                                row["ROW(LOCAL)"] = y;
                                row["COL(LOCAL)"] = x;
                                row["TYPE"] = type;
                                row["AOFF(X)"] = align.AlignOffset.X;
                                row["AOFF(Y)"] = align.AlignOffset.Y;
                                row["AROT(X)"] = align.AlignRotate.X;
                                row["AROT(Y)"] = align.AlignRotate.Y;
                                row["ASCL(X)"] = align.AlignScale.X;
                                row["ASCL(Y)"] = align.AlignScale.Y;


                                if (align.Status == AlignMethod.AlignStatus.OK)
                                    row["STAT"] = "OK";
                                else if (align.Status == AlignMethod.AlignStatus.NG)
                                    row["STAT"] = "NG";
                                else
                                    row["STAT"] = "Repaired";

                                row["OFF(X)"] = align.CreatedOffset.X;
                                row["OFF(Y)"] = align.CreatedOffset.Y;
                                row["CEN(X)"] = align.AlignCenter.X;
                                row["CEN(Y)"] = align.AlignCenter.Y;
                                row["ROT(X)"] = align.CreatedRotate.X;
                                row["ROT(Y)"] = align.CreatedRotate.Y;
                                // Each cell takes its own scale from CreatedScales[y, x], unlike
                                // the single CreatedScale used by the other two branches.
                                row["SCL(X)"] = align.CreatedScales[y, x].X;
                                row["SCL(Y)"] = align.CreatedScales[y, x].Y;
                                row["SCL(LX)"] = align.SelectedScale.Min.X;
                                row["SCL(LY)"] = align.SelectedScale.Min.Y;
                                row["SCL(HX)"] = align.SelectedScale.Max.X;
                                row["SCL(HY)"] = align.SelectedScale.Max.Y;
                                row["SCL(DX)"] = align.AddScale.X;
                                row["SCL(DY)"] = align.AddScale.Y;



                                // Same zero-to-DBNull rule as the Line branch. GetScaleX and
                                // GetScaleY take no cell index, so every cell of one Add gets the
                                // same four values.
                                for (int j = 0; j < 2; j++)
                                {
                                    string xString = "SCL(X" + j + ")";
                                    string yString = "SCL(Y" + j + ")";

                                    if (align.GetScaleX(j) == 0)
                                        row[xString] = DBNull.Value;
                                    else
                                        row[xString] = align.GetScaleX(j);
                                    if (align.GetScaleY(j) == 0)
                                        row[yString] = DBNull.Value;
                                    else
                                        row[yString] = align.GetScaleY(j);
                                }

                                row["JELIMIT"] = AlignMethod.JeLimit;
                                // All four corners of this cell's JE values are stored. A null
                                // JeX, JeY or JeR blanks that whole axis across all four corners.
                                row["JE(X0)"] = align.JeX == null ? DBNull.Value : (object)align.JeX[y, x, 0];
                                row["JE(Y0)"] = align.JeY == null ? DBNull.Value : (object)align.JeY[y, x, 0];
                                row["JE(R0)"] = align.JeR == null ? DBNull.Value : (object)align.JeR[y, x, 0];
                                row["JE(X1)"] = align.JeX == null ? DBNull.Value : (object)align.JeX[y, x, 1];
                                row["JE(Y1)"] = align.JeY == null ? DBNull.Value : (object)align.JeY[y, x, 1];
                                row["JE(R1)"] = align.JeR == null ? DBNull.Value : (object)align.JeR[y, x, 1];
                                row["JE(X2)"] = align.JeX == null ? DBNull.Value : (object)align.JeX[y, x, 2];
                                row["JE(Y2)"] = align.JeY == null ? DBNull.Value : (object)align.JeY[y, x, 2];
                                row["JE(R2)"] = align.JeR == null ? DBNull.Value : (object)align.JeR[y, x, 2];
                                row["JE(X3)"] = align.JeX == null ? DBNull.Value : (object)align.JeX[y, x, 3];
                                row["JE(Y3)"] = align.JeY == null ? DBNull.Value : (object)align.JeY[y, x, 3];
                                row["JE(R3)"] = align.JeR == null ? DBNull.Value : (object)align.JeR[y, x, 3];


                                // A Linear alignment fills the JET block with zeros instead of
                                // copying JE. A null array still gives DBNull, so JE and JET agree
                                // on which fields are empty.
                                if (type != "Linear")
                                {
                                    row["JET(X0)"] = align.JeX == null ? DBNull.Value : (object)align.JeX[y, x, 0];
                                    row["JET(Y0)"] = align.JeY == null ? DBNull.Value : (object)align.JeY[y, x, 0];
                                    row["JET(R0)"] = align.JeR == null ? DBNull.Value : (object)align.JeR[y, x, 0];
                                    row["JET(X1)"] = align.JeX == null ? DBNull.Value : (object)align.JeX[y, x, 1];
                                    row["JET(Y1)"] = align.JeY == null ? DBNull.Value : (object)align.JeY[y, x, 1];
                                    row["JET(R1)"] = align.JeR == null ? DBNull.Value : (object)align.JeR[y, x, 1];
                                    row["JET(X2)"] = align.JeX == null ? DBNull.Value : (object)align.JeX[y, x, 2];
                                    row["JET(Y2)"] = align.JeY == null ? DBNull.Value : (object)align.JeY[y, x, 2];
                                    row["JET(R2)"] = align.JeR == null ? DBNull.Value : (object)align.JeR[y, x, 2];
                                    row["JET(X3)"] = align.JeX == null ? DBNull.Value : (object)align.JeX[y, x, 3];
                                    row["JET(Y3)"] = align.JeY == null ? DBNull.Value : (object)align.JeY[y, x, 3];
                                    row["JET(R3)"] = align.JeR == null ? DBNull.Value : (object)align.JeR[y, x, 3];
                                }
                                else
                                {
                                    row["JET(X0)"] = align.JeX == null ? DBNull.Value : (object)0;
                                    row["JET(Y0)"] = align.JeY == null ? DBNull.Value : (object)0;
                                    row["JET(R0)"] = align.JeR == null ? DBNull.Value : (object)0;
                                    row["JET(X1)"] = align.JeX == null ? DBNull.Value : (object)0;
                                    row["JET(Y1)"] = align.JeY == null ? DBNull.Value : (object)0;
                                    row["JET(R1)"] = align.JeR == null ? DBNull.Value : (object)0;
                                    row["JET(X2)"] = align.JeX == null ? DBNull.Value : (object)0;
                                    row["JET(Y2)"] = align.JeY == null ? DBNull.Value : (object)0;
                                    row["JET(R2)"] = align.JeR == null ? DBNull.Value : (object)0;
                                    row["JET(X3)"] = align.JeX == null ? DBNull.Value : (object)0;
                                    row["JET(Y3)"] = align.JeY == null ? DBNull.Value : (object)0;
                                    row["JET(R3)"] = align.JeR == null ? DBNull.Value : (object)0;
                                }

                                // Pe's third index, 0 to 5, maps to the pairs 01, 12, 23, 30, 02
                                // and 13, in that order.
                                row["PELIMIT(L)"] = AlignMethod.PeLimit.Min;
                                row["PELIMIT(H)"] = AlignMethod.PeLimit.Max;
                                row["PE(01)"] = align.Pe == null ? DBNull.Value : (object)align.Pe[y, x, 0];
                                row["PE(12)"] = align.Pe == null ? DBNull.Value : (object)align.Pe[y, x, 1];
                                row["PE(23)"] = align.Pe == null ? DBNull.Value : (object)align.Pe[y, x, 2];
                                row["PE(30)"] = align.Pe == null ? DBNull.Value : (object)align.Pe[y, x, 3];
                                row["PE(02)"] = align.Pe == null ? DBNull.Value : (object)align.Pe[y, x, 4];
                                row["PE(13)"] = align.Pe == null ? DBNull.Value : (object)align.Pe[y, x, 5];



                                // Same rule as JET: Linear rows get zeros and every other type
                                // copies PE.
                                if (type != "Linear")
                                {
                                    row["PET(01)"] = align.Pe == null ? DBNull.Value : (object)align.Pe[y, x, 0];
                                    row["PET(12)"] = align.Pe == null ? DBNull.Value : (object)align.Pe[y, x, 1];
                                    row["PET(23)"] = align.Pe == null ? DBNull.Value : (object)align.Pe[y, x, 2];
                                    row["PET(30)"] = align.Pe == null ? DBNull.Value : (object)align.Pe[y, x, 3];
                                    row["PET(02)"] = align.Pe == null ? DBNull.Value : (object)align.Pe[y, x, 4];
                                    row["PET(13)"] = align.Pe == null ? DBNull.Value : (object)align.Pe[y, x, 5];
                                }
                                else
                                {
                                    row["PET(01)"] = align.Pe == null ? DBNull.Value : (object)0;
                                    row["PET(12)"] = align.Pe == null ? DBNull.Value : (object)0;
                                    row["PET(23)"] = align.Pe == null ? DBNull.Value : (object)0;
                                    row["PET(30)"] = align.Pe == null ? DBNull.Value : (object)0;
                                    row["PET(02)"] = align.Pe == null ? DBNull.Value : (object)0;
                                    row["PET(13)"] = align.Pe == null ? DBNull.Value : (object)0;
                                }

                                // Example: cell y = 1, x = 0 reads corner 0 at (1,1), corner 1 at
                                // (2,1), corner 2 at (2,0) and corner 3 at (1,0).
                                row["DT(X0)"] = align.GetData(y, (x + 1)) == null ? DBNull.Value : (object)align.GetData(y, (x + 1)).X;
                                row["DT(Y0)"] = align.GetData(y, (x + 1)) == null ? DBNull.Value : (object)align.GetData(y, (x + 1)).Y;
                                row["DT(X1)"] = align.GetData((y + 1), (x + 1)) == null ? DBNull.Value : (object)align.GetData((y + 1), (x + 1)).X;
                                row["DT(Y1)"] = align.GetData((y + 1), (x + 1)) == null ? DBNull.Value : (object)align.GetData((y + 1), (x + 1)).Y;
                                row["DT(X2)"] = align.GetData((y + 1), x) == null ? DBNull.Value : (object)align.GetData((y + 1), x).X;
                                row["DT(Y2)"] = align.GetData((y + 1), x) == null ? DBNull.Value : (object)align.GetData((y + 1), x).Y;
                                row["DT(X3)"] = align.GetData(y, x) == null ? DBNull.Value : (object)align.GetData(y, x).X;
                                row["DT(Y3)"] = align.GetData(y, x) == null ? DBNull.Value : (object)align.GetData(y, x).Y;

                                // Results use the same four indices as DT, so a DT column and an
                                // RE column with the same digit describe the same point.
                                row["RE(X0)"] = align.GetResult(y, (x + 1)) == null ? DBNull.Value : (object)align.GetResult(y, (x + 1)).X;
                                row["RE(Y0)"] = align.GetResult(y, (x + 1)) == null ? DBNull.Value : (object)align.GetResult(y, (x + 1)).Y;
                                row["RE(D0)"] = align.GetResult(y, (x + 1)) == null ? DBNull.Value : (object)align.GetResult(y, (x + 1)).Scaling;
                                row["RE(R0)"] = align.GetResult(y, (x + 1)) == null ? DBNull.Value : (object)align.GetResult(y, (x + 1)).Rotation;
                                row["RE(S0)"] = align.GetResult(y, (x + 1)) == null ? DBNull.Value : (object)align.GetResult(y, (x + 1)).Score;

                                row["RE(X1)"] = align.GetResult((y + 1), (x + 1)) == null ? DBNull.Value : (object)align.GetResult((y + 1), (x + 1)).X;
                                row["RE(Y1)"] = align.GetResult((y + 1), (x + 1)) == null ? DBNull.Value : (object)align.GetResult((y + 1), (x + 1)).Y;
                                row["RE(D1)"] = align.GetResult((y + 1), (x + 1)) == null ? DBNull.Value : (object)align.GetResult((y + 1), (x + 1)).Scaling;
                                row["RE(R1)"] = align.GetResult((y + 1), (x + 1)) == null ? DBNull.Value : (object)align.GetResult((y + 1), (x + 1)).Rotation;
                                row["RE(S1)"] = align.GetResult((y + 1), (x + 1)) == null ? DBNull.Value : (object)align.GetResult((y + 1), (x + 1)).Score;

                                row["RE(X2)"] = align.GetResult((y + 1), x) == null ? DBNull.Value : (object)align.GetResult((y + 1), x).X;
                                row["RE(Y2)"] = align.GetResult((y + 1), x) == null ? DBNull.Value : (object)align.GetResult((y + 1), x).Y;
                                row["RE(D2)"] = align.GetResult((y + 1), x) == null ? DBNull.Value : (object)align.GetResult((y + 1), x).Scaling;
                                row["RE(R2)"] = align.GetResult((y + 1), x) == null ? DBNull.Value : (object)align.GetResult((y + 1), x).Rotation;
                                row["RE(S2)"] = align.GetResult((y + 1), x) == null ? DBNull.Value : (object)align.GetResult((y + 1), x).Score;

                                row["RE(X3)"] = align.GetResult(y, x) == null ? DBNull.Value : (object)align.GetResult(y, x).X;
                                row["RE(Y3)"] = align.GetResult(y, x) == null ? DBNull.Value : (object)align.GetResult(y, x).Y;
                                row["RE(D3)"] = align.GetResult(y, x) == null ? DBNull.Value : (object)align.GetResult(y, x).Scaling;
                                row["RE(R3)"] = align.GetResult(y, x) == null ? DBNull.Value : (object)align.GetResult(y, x).Rotation;
                                row["RE(S3)"] = align.GetResult(y, x) == null ? DBNull.Value : (object)align.GetResult(y, x).Score;

                                // Appended only after all its values are set, one row per pass of
                                // the inner loop.
                                Table.Rows.Add(row);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the header line. Each block gated here is gated by the same flag, at the same
        /// place, in GetRowString. A change in one method must be made in the other, or names and
        /// values drift apart.
        /// </summary>
        public string GetItemString()
        {
            // Sixteen fixed identity names, with TYPE before OPE, in the same order GetRowString
            // writes them.
            string output = "TIME, GRP, EMP, JOB, LOT, SEQ, DATA, BS(X), BS(Y), BS(Z), ROW(ZONE), COL(ZONE), ROW(LOCAL), COL(LOCAL), TYPE, OPE";

            if ((Mode & OutputMode.ADDITIONAL_CORRECTIONS) != 0)
            {
                output += ", AOFF(X), AOFF(Y), AROT(X), AROT(Y), ASCL(X), ASCL(Y)";
            }

            output += ", STAT, OFF(X), OFF(Y), CEN(X), CEN(Y), ROT(X), ROT(Y), SCL(X), SCL(Y)";

            if ((Mode & OutputMode.GROUP_SCALE) != 0)
            {
                output += ", SCL(LX), SCL(LY), SCL(HX), SCL(HY), SCL(DX), SCL(DY)";
            }

            if ((Mode & OutputMode.DETAIL_SCALE) != 0)
            {
                output += ", SCL(X0), SCL(Y0), SCL(X1), SCL(Y1), SCL(X2), SCL(Y2)";
            }

            output += ", JELIMIT, JE(X0), JE(Y0), JE(R0), JE(X1), JE(Y1), JE(R1), JE(X2), JE(Y2), JE(R2), JE(X3), JE(Y3), JE(R3)";

            // CUSTOM_ATS is tested twice: once for JET after JE, and once for PET after PE.
            if ((Mode & OutputMode.CUSTOM_ATS) != 0)
            {
                output += ", JET(X0), JET(Y0), JET(R0), JET(X1), JET(Y1), JET(R1), JET(X2), JET(Y2), JET(R2), JET(X3), JET(Y3), JET(R3)";
            }

            output += ", PELIMIT(L), PELIMIT(H), PE(01), PE(12), PE(23), PE(30), PE(02), PE(13)";

            if ((Mode & OutputMode.CUSTOM_ATS) != 0)
            {
                output += ", PET(01), PET(12), PET(23), PET(30), PET(02), PET(13)";
            }

            output += ", DT(X0), DT(Y0), DT(X1), DT(Y1), DT(X2), DT(Y2), DT(X3), DT(Y3)";
            output += ", RE(X0), RE(Y0), RE(D0), RE(R0), RE(S0), RE(X1), RE(Y1), RE(D1), RE(R1), RE(S1), RE(X2), RE(Y2), RE(D2), RE(R2), RE(S2), RE(X3), RE(Y3), RE(D3), RE(R3), RE(S3)";

            return output;
        }
        /// <summary>
        /// Formats row id as one line of fields separated by commas, under the current Mode.
        /// Table.Rows[id] throws IndexOutOfRangeException when id is outside 0 to RowCount - 1.
        /// </summary>
        public string GetRowString(int id)
        {
            DataRow row = Table.Rows[id];
            // TIME has no DBNull check. DBNull.ToString gives an empty string, so the line would
            // then start directly with the next separator.
            string result = row["TIME"].ToString();
            // Text and integer columns write ' ,' when DBNull. Example: an empty GRP makes the
            // line start 'date time ,, EMP…'. After setParameter's Replace calls this reads 'date
            // time,,EMP', and GRP becomes an empty token at index 2.
            result += (row["GRP"] == DBNull.Value) ? " ," : ", " + row["GRP"].ToString();
            result += (row["EMP"] == DBNull.Value) ? " ," : ", " + row["EMP"].ToString();
            result += (row["JOB"] == DBNull.Value) ? " ," : ", " + row["JOB"].ToString();
            result += (row["LOT"] == DBNull.Value) ? " ," : ", " + row["LOT"].ToString();
            result += (row["SEQ"] == DBNull.Value) ? " ," : ", " + row["SEQ"].ToString();
            result += (row["DATA"] == DBNull.Value) ? " ," : ", " + row["DATA"].ToString();
            // Sizes, positions and offsets use four decimals (F4). Rotations and scales, further
            // down, use eight (F8).
            result += (row["BS(X)"] == DBNull.Value) ? ", " : ", " + ((double)row["BS(X)"]).ToString("F4");
            result += (row["BS(Y)"] == DBNull.Value) ? ", " : ", " + ((double)row["BS(Y)"]).ToString("F4");
            result += (row["BS(Z)"] == DBNull.Value) ? ", " : ", " + ((double)row["BS(Z)"]).ToString("F4");
            result += (row["ROW(ZONE)"] == DBNull.Value) ? " ," : ", " + row["ROW(ZONE)"].ToString();
            result += (row["COL(ZONE)"] == DBNull.Value) ? " ," : ", " + row["COL(ZONE)"].ToString();
            result += (row["ROW(LOCAL)"] == DBNull.Value) ? " ," : ", " + row["ROW(LOCAL)"].ToString();
            result += (row["COL(LOCAL)"] == DBNull.Value) ? " ," : ", " + row["COL(LOCAL)"].ToString();
            result += (row["TYPE"] == DBNull.Value) ? " ," : ", " + row["TYPE"].ToString();
            result += (row["OPE"] == DBNull.Value) ? " ," : ", " + row["OPE"].ToString();

            // Each Mode-gated block sits at the same place as its header names in GetItemString.
            if ((Mode & OutputMode.ADDITIONAL_CORRECTIONS) != 0)
            {
                result += (row["AOFF(X)"] == DBNull.Value) ? ", " : ", " + ((double)row["AOFF(X)"]).ToString("F4");
                result += (row["AOFF(Y)"] == DBNull.Value) ? ", " : ", " + ((double)row["AOFF(Y)"]).ToString("F4");
                result += (row["AROT(X)"] == DBNull.Value) ? ", " : ", " + ((double)row["AROT(X)"]).ToString("F8");
                result += (row["AROT(Y)"] == DBNull.Value) ? ", " : ", " + ((double)row["AROT(Y)"]).ToString("F8");
                result += (row["ASCL(X)"] == DBNull.Value) ? ", " : ", " + ((double)row["ASCL(X)"]).ToString("F8");
                result += (row["ASCL(Y)"] == DBNull.Value) ? ", " : ", " + ((double)row["ASCL(Y)"]).ToString("F8");
            }

            // STAT is written even when ADDITIONAL_CORRECTIONS is off. In that case it lands at
            // token 17 rather than token 23, which is where setParameter reads it.
            result += (row["STAT"] == DBNull.Value) ? " ," : ", " + row["STAT"].ToString();
            result += (row["OFF(X)"] == DBNull.Value) ? ", " : ", " + ((double)row["OFF(X)"]).ToString("F4");
            result += (row["OFF(Y)"] == DBNull.Value) ? ", " : ", " + ((double)row["OFF(Y)"]).ToString("F4");
            result += (row["CEN(X)"] == DBNull.Value) ? ", " : ", " + ((double)row["CEN(X)"]).ToString("F4");
            result += (row["CEN(Y)"] == DBNull.Value) ? ", " : ", " + ((double)row["CEN(Y)"]).ToString("F4");
            result += (row["ROT(X)"] == DBNull.Value) ? ", " : ", " + ((double)row["ROT(X)"]).ToString("F8");
            result += (row["ROT(Y)"] == DBNull.Value) ? ", " : ", " + ((double)row["ROT(Y)"]).ToString("F8");
            result += (row["SCL(X)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(X)"]).ToString("F8");
            result += (row["SCL(Y)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(Y)"]).ToString("F8");

            if ((Mode & OutputMode.GROUP_SCALE) != 0)
            {
                result += (row["SCL(LX)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(LX)"]).ToString("F8");
                result += (row["SCL(LY)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(LY)"]).ToString("F8");
                result += (row["SCL(HX)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(HX)"]).ToString("F8");
                result += (row["SCL(HY)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(HY)"]).ToString("F8");
                result += (row["SCL(DX)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(DX)"]).ToString("F8");
                result += (row["SCL(DY)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(DY)"]).ToString("F8");
            }

            if ((Mode & OutputMode.DETAIL_SCALE) != 0)
            {
                result += (row["SCL(X0)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(X0)"]).ToString("F8");
                result += (row["SCL(Y0)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(Y0)"]).ToString("F8");
                result += (row["SCL(X1)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(X1)"]).ToString("F8");
                result += (row["SCL(Y1)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(Y1)"]).ToString("F8");
                result += (row["SCL(X2)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(X2)"]).ToString("F8");
                result += (row["SCL(Y2)"] == DBNull.Value) ? ", " : ", " + ((double)row["SCL(Y2)"]).ToString("F8");
            }
            // The JE and PE blocks are written whatever Mode is, each with four decimals.
            result += (row["JELIMIT"] == DBNull.Value) ? ", " : ", " + ((double)row["JELIMIT"]).ToString("F4");
            result += (row["JE(X0)"] == DBNull.Value) ? ", " : ", " + ((double)row["JE(X0)"]).ToString("F4");
            result += (row["JE(Y0)"] == DBNull.Value) ? ", " : ", " + ((double)row["JE(Y0)"]).ToString("F4");
            result += (row["JE(R0)"] == DBNull.Value) ? ", " : ", " + ((double)row["JE(R0)"]).ToString("F4");
            result += (row["JE(X1)"] == DBNull.Value) ? ", " : ", " + ((double)row["JE(X1)"]).ToString("F4");
            result += (row["JE(Y1)"] == DBNull.Value) ? ", " : ", " + ((double)row["JE(Y1)"]).ToString("F4");
            result += (row["JE(R1)"] == DBNull.Value) ? ", " : ", " + ((double)row["JE(R1)"]).ToString("F4");
            result += (row["JE(X2)"] == DBNull.Value) ? ", " : ", " + ((double)row["JE(X2)"]).ToString("F4");
            result += (row["JE(Y2)"] == DBNull.Value) ? ", " : ", " + ((double)row["JE(Y2)"]).ToString("F4");
            result += (row["JE(R2)"] == DBNull.Value) ? ", " : ", " + ((double)row["JE(R2)"]).ToString("F4");
            result += (row["JE(X3)"] == DBNull.Value) ? ", " : ", " + ((double)row["JE(X3)"]).ToString("F4");
            result += (row["JE(Y3)"] == DBNull.Value) ? ", " : ", " + ((double)row["JE(Y3)"]).ToString("F4");
            result += (row["JE(R3)"] == DBNull.Value) ? ", " : ", " + ((double)row["JE(R3)"]).ToString("F4");

            if ((Mode & OutputMode.CUSTOM_ATS) != 0)
            {
                result += (row["JET(X0)"] == DBNull.Value) ? ", " : ", " + ((double)row["JET(X0)"]).ToString("F4");
                result += (row["JET(Y0)"] == DBNull.Value) ? ", " : ", " + ((double)row["JET(Y0)"]).ToString("F4");
                result += (row["JET(R0)"] == DBNull.Value) ? ", " : ", " + ((double)row["JET(R0)"]).ToString("F4");
                result += (row["JET(X1)"] == DBNull.Value) ? ", " : ", " + ((double)row["JET(X1)"]).ToString("F4");
                result += (row["JET(Y1)"] == DBNull.Value) ? ", " : ", " + ((double)row["JET(Y1)"]).ToString("F4");
                result += (row["JET(R1)"] == DBNull.Value) ? ", " : ", " + ((double)row["JET(R1)"]).ToString("F4");
                result += (row["JET(X2)"] == DBNull.Value) ? ", " : ", " + ((double)row["JET(X2)"]).ToString("F4");
                result += (row["JET(Y2)"] == DBNull.Value) ? ", " : ", " + ((double)row["JET(Y2)"]).ToString("F4");
                result += (row["JET(R2)"] == DBNull.Value) ? ", " : ", " + ((double)row["JET(R2)"]).ToString("F4");
                result += (row["JET(X3)"] == DBNull.Value) ? ", " : ", " + ((double)row["JET(X3)"]).ToString("F4");
                result += (row["JET(Y3)"] == DBNull.Value) ? ", " : ", " + ((double)row["JET(Y3)"]).ToString("F4");
                result += (row["JET(R3)"] == DBNull.Value) ? ", " : ", " + ((double)row["JET(R3)"]).ToString("F4");
            }

            result += (row["PELIMIT(L)"] == DBNull.Value) ? ", " : ", " + ((double)row["PELIMIT(L)"]).ToString("F4");
            result += (row["PELIMIT(H)"] == DBNull.Value) ? ", " : ", " + ((double)row["PELIMIT(H)"]).ToString("F4");
            result += (row["PE(01)"] == DBNull.Value) ? ", " : ", " + ((double)row["PE(01)"]).ToString("F4");
            result += (row["PE(12)"] == DBNull.Value) ? ", " : ", " + ((double)row["PE(12)"]).ToString("F4");
            result += (row["PE(23)"] == DBNull.Value) ? ", " : ", " + ((double)row["PE(23)"]).ToString("F4");
            result += (row["PE(30)"] == DBNull.Value) ? ", " : ", " + ((double)row["PE(30)"]).ToString("F4");
            result += (row["PE(02)"] == DBNull.Value) ? ", " : ", " + ((double)row["PE(02)"]).ToString("F4");
            result += (row["PE(13)"] == DBNull.Value) ? ", " : ", " + ((double)row["PE(13)"]).ToString("F4");

            if ((Mode & OutputMode.CUSTOM_ATS) != 0)
            {
                result += (row["PET(01)"] == DBNull.Value) ? ", " : ", " + ((double)row["PET(01)"]).ToString("F4");
                result += (row["PET(12)"] == DBNull.Value) ? ", " : ", " + ((double)row["PET(12)"]).ToString("F4");
                result += (row["PET(23)"] == DBNull.Value) ? ", " : ", " + ((double)row["PET(23)"]).ToString("F4");
                result += (row["PET(30)"] == DBNull.Value) ? ", " : ", " + ((double)row["PET(30)"]).ToString("F4");
                result += (row["PET(02)"] == DBNull.Value) ? ", " : ", " + ((double)row["PET(02)"]).ToString("F4");
                result += (row["PET(13)"] == DBNull.Value) ? ", " : ", " + ((double)row["PET(13)"]).ToString("F4");
            }

            // Example: DT(X2) is DBNull between DT(Y1) = 0.5 and DT(Y2) = 2, which writes '0.5000,
            // , 2.0000'. After setParameter's Replace calls this becomes '0.5000,,2.0000', and the
            // empty middle token reads back as DBNull.
            result += (row["DT(X0)"] == DBNull.Value) ? ", " : ", " + ((double)row["DT(X0)"]).ToString("F4");
            result += (row["DT(Y0)"] == DBNull.Value) ? ", " : ", " + ((double)row["DT(Y0)"]).ToString("F4");
            result += (row["DT(X1)"] == DBNull.Value) ? ", " : ", " + ((double)row["DT(X1)"]).ToString("F4");
            result += (row["DT(Y1)"] == DBNull.Value) ? ", " : ", " + ((double)row["DT(Y1)"]).ToString("F4");
            result += (row["DT(X2)"] == DBNull.Value) ? ", " : ", " + ((double)row["DT(X2)"]).ToString("F4");
            result += (row["DT(Y2)"] == DBNull.Value) ? ", " : ", " + ((double)row["DT(Y2)"]).ToString("F4");
            result += (row["DT(X3)"] == DBNull.Value) ? ", " : ", " + ((double)row["DT(X3)"]).ToString("F4");
            result += (row["DT(Y3)"] == DBNull.Value) ? ", " : ", " + ((double)row["DT(Y3)"]).ToString("F4");
            result += (row["RE(X0)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(X0)"]).ToString("F4");
            result += (row["RE(Y0)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(Y0)"]).ToString("F4");
            result += (row["RE(D0)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(D0)"]).ToString("F4");
            result += (row["RE(R0)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(R0)"]).ToString("F4");
            result += (row["RE(S0)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(S0)"]).ToString("F4");
            result += (row["RE(X1)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(X1)"]).ToString("F4");
            result += (row["RE(Y1)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(Y1)"]).ToString("F4");
            result += (row["RE(D1)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(D1)"]).ToString("F4");
            result += (row["RE(R1)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(R1)"]).ToString("F4");
            result += (row["RE(S1)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(S1)"]).ToString("F4");
            result += (row["RE(X2)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(X2)"]).ToString("F4");
            result += (row["RE(Y2)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(Y2)"]).ToString("F4");
            result += (row["RE(D2)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(D2)"]).ToString("F4");
            result += (row["RE(R2)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(R2)"]).ToString("F4");
            result += (row["RE(S2)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(S2)"]).ToString("F4");
            result += (row["RE(X3)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(X3)"]).ToString("F4");
            result += (row["RE(Y3)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(Y3)"]).ToString("F4");
            result += (row["RE(D3)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(D3)"]).ToString("F4");
            result += (row["RE(R3)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(R3)"]).ToString("F4");
            result += (row["RE(S3)"] == DBNull.Value) ? ", " : ", " + ((double)row["RE(S3)"]).ToString("F4");

            // Returns with no trailing separator and no line break. storeParameters adds the
            // newline.
            return result;
        }

        /// <summary>
        /// Takes the line held in args[0] and ignores any other entries. A header line is skipped,
        /// so a file written by storeParameters loads without special handling. Only DEFAULT-layout
        /// files map their tokens onto the right columns here.
        /// </summary>
        protected override void setParameter(List<string> args)
        {
            // Null or empty input adds nothing.
            if (args == null || args.Count <= 0) return;
            else
            {
                // The separators around each comma are dropped, so an empty field stays an empty
                // token and every field keeps its index.
                args = new List<string>(args[0].Replace(" ,", ",").Replace(", ", ",").Split(',', ' '));
                // Only the header starts with the literal token TIME. A data line starts with its
                // date token.
                if (args[0] == "TIME") return;

                // Only the columns assigned below are set. Every other column stays DBNull.
                DataRow row = Table.NewRow();

                // The date and time tokens are rejoined with the single space Add put between
                // them.
                row["TIME"] = args[0] + " " + args[1];
                // GRP and SEQ are String columns and default to "none", so their text is kept as
                // written.
                row["GRP"] = args[2];
                // Text tokens are stored as written. An empty token stores an empty string, not
                // DBNull.
                row["EMP"] = args[3];
                row["JOB"] = args[4];
                row["LOT"] = args[5];
                row["SEQ"] = args[6];
                row["DATA"] = args[7];
                // Board size and zone indices go through double.Parse and int.Parse directly. An
                // empty or non-numeric token here throws FormatException before Rows.Add, so the
                // line adds no row.
                row["BS(X)"] = double.Parse(args[8]);
                row["BS(Y)"] = double.Parse(args[9]);
                row["BS(Z)"] = double.Parse(args[10]);
                row["ROW(ZONE)"] = int.Parse(args[11]);
                row["COL(ZONE)"] = int.Parse(args[12]);
                row["ROW(LOCAL)"] = int.Parse(args[13]);
                row["COL(LOCAL)"] = int.Parse(args[14]);
                row["TYPE"] = args[15];
                row["OPE"] = args[16];
                // Reading STAT at 23 assumes the six ADDITIONAL_CORRECTIONS fields sit at 17 to
                // 22. Tokens 17 to 22 and 24 to 43 are not read, so those columns stay DBNull
                // apart from the four fixed scale values below.
                row["STAT"] = args[23];
                // The file's scale values are not read back. SCL(X) and SCL(Y) are set to 1, and
                // SCL(DX) and SCL(DY) are set to 0.
                row["SCL(X)"] = 1.000000d;
                row["SCL(Y)"] = 1.000000d;
                row["SCL(DX)"] = 0.000000d;
                row["SCL(DY)"] = 0.000000d;
                // The indices continue at 44: JE 45 to 56, PELIMIT 57 and 58, PE 59 to 64, DT 65
                // to 72, RE 73 to 92. A line needs at least 93 tokens. An empty field, written for
                // DBNull, reads back as DBNull; double.Parse throws on other text that is not a number.
                Func<string, object> number = field => field == "" ? DBNull.Value : (object)double.Parse(field);
                // JET and PET are never read here, so they stay DBNull for loaded rows.
                row["JELIMIT"] = number(args[44]);
                row["JE(X0)"] = number(args[45]);
                row["JE(Y0)"] = number(args[46]);
                row["JE(R0)"] = number(args[47]);
                row["JE(X1)"] = number(args[48]);
                row["JE(Y1)"] = number(args[49]);
                row["JE(R1)"] = number(args[50]);
                row["JE(X2)"] = number(args[51]);
                row["JE(Y2)"] = number(args[52]);
                row["JE(R2)"] = number(args[53]);
                row["JE(X3)"] = number(args[54]);
                row["JE(Y3)"] = number(args[55]);
                row["JE(R3)"] = number(args[56]);
                // PELIMIT follows JE directly only when CUSTOM_ATS was off at save time. With it
                // on, JET would fill tokens 57 to 68.
                row["PELIMIT(L)"] = number(args[57]);
                row["PELIMIT(H)"] = number(args[58]);
                row["PE(01)"] = number(args[59]);
                row["PE(12)"] = number(args[60]);
                row["PE(23)"] = number(args[61]);
                row["PE(30)"] = number(args[62]);
                row["PE(02)"] = number(args[63]);
                row["PE(13)"] = number(args[64]);
                row["DT(X0)"] = number(args[65]);
                row["DT(Y0)"] = number(args[66]);
                row["DT(X1)"] = number(args[67]);
                row["DT(Y1)"] = number(args[68]);
                row["DT(X2)"] = number(args[69]);
                row["DT(Y2)"] = number(args[70]);
                row["DT(X3)"] = number(args[71]);
                row["DT(Y3)"] = number(args[72]);
                row["RE(X0)"] = number(args[73]);
                row["RE(Y0)"] = number(args[74]);
                row["RE(D0)"] = number(args[75]);
                row["RE(R0)"] = number(args[76]);
                row["RE(S0)"] = number(args[77]);
                row["RE(X1)"] = number(args[78]);
                row["RE(Y1)"] = number(args[79]);
                row["RE(D1)"] = number(args[80]);
                row["RE(R1)"] = number(args[81]);
                row["RE(S1)"] = number(args[82]);
                row["RE(X2)"] = number(args[83]);
                row["RE(Y2)"] = number(args[84]);
                row["RE(D2)"] = number(args[85]);
                row["RE(R2)"] = number(args[86]);
                row["RE(S2)"] = number(args[87]);
                row["RE(X3)"] = number(args[88]);
                row["RE(Y3)"] = number(args[89]);
                row["RE(D3)"] = number(args[90]);
                row["RE(R3)"] = number(args[91]);
                // With fewer tokens than index 92 needs, the List indexer throws
                // ArgumentOutOfRangeException before Rows.Add, so a short line adds no row.
                row["RE(S3)"] = number(args[92]);

                // Loaded rows are appended without the MaxRowCount trim that Add applies.
                Table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Writes the Mode-filtered header of GetItemString, then one line per row through
        /// GetRowString, so header names and fields stay in step for readers by name.
        /// </summary>
        protected override void storeParameters(StreamWriter writer)
        {
            // The header goes first, and setParameter skips it by its leading TIME token.
            writer.WriteLine(GetItemString());

            // Rows are written in table order, oldest first, which is the end Add trims from.
            for (int i = 0; i < Table.Rows.Count; i++)
            {
                writer.WriteLine(GetRowString(i));
            }
        }

        /// <summary>
        /// Blanks the measured columns of every row whose STAT is not OK. It keeps the identity
        /// fields, TYPE, OPE, STAT, the AOFF to ASCL corrections and the DT points. A row whose
        /// STAT is DBNull is cleared too, since DBNull does not equal OK.
        /// </summary>
        public void ClearResult()
        {
            // Table can be null only if the public field has been reassigned. Columns and Rows of
            // a DataTable are created with the table itself.
            if (Table == null || Table.Columns == null || Table.Rows == null) return;
            for (int i = 0; i < Table.Rows.Count; i++)
            {
                DataRow row = Table.Rows[i];
                // Equals(object, object) compares the stored string by value, so only the exact
                // text OK is kept. NG and Repaired rows are blanked.
                if (Equals(row["STAT"], "OK")) continue;

                // Blanked fields print as empty in GetRowString until Add or setParameter writes
                // the row again.
                row["OFF(X)"] = DBNull.Value;
                row["OFF(Y)"] = DBNull.Value;
                row["CEN(X)"] = DBNull.Value;
                row["CEN(Y)"] = DBNull.Value;
                row["ROT(X)"] = DBNull.Value;
                row["ROT(Y)"] = DBNull.Value;
                row["SCL(X)"] = DBNull.Value;
                row["SCL(Y)"] = DBNull.Value;
                row["SCL(LX)"] = DBNull.Value;
                row["SCL(LY)"] = DBNull.Value;
                row["SCL(HX)"] = DBNull.Value;
                row["SCL(HY)"] = DBNull.Value;
                row["SCL(DX)"] = DBNull.Value;
                row["SCL(DY)"] = DBNull.Value;
                row["SCL(X0)"] = DBNull.Value;
                row["SCL(Y0)"] = DBNull.Value;
                row["SCL(X1)"] = DBNull.Value;
                row["SCL(Y1)"] = DBNull.Value;
                row["SCL(X2)"] = DBNull.Value;
                row["SCL(Y2)"] = DBNull.Value;

                // The limits are cleared along with the values, so a blanked row shows neither.
                row["JELIMIT"] = DBNull.Value;
                row["JE(X0)"] = DBNull.Value;
                row["JE(Y0)"] = DBNull.Value;
                row["JE(R0)"] = DBNull.Value;
                row["JE(X1)"] = DBNull.Value;
                row["JE(Y1)"] = DBNull.Value;
                row["JE(R1)"] = DBNull.Value;
                row["JE(X2)"] = DBNull.Value;
                row["JE(Y2)"] = DBNull.Value;
                row["JE(R2)"] = DBNull.Value;
                row["JE(X3)"] = DBNull.Value;
                row["JE(Y3)"] = DBNull.Value;
                row["JE(R3)"] = DBNull.Value;

                // JET and PET are cleared whatever Mode is, although they are only written when
                // CUSTOM_ATS is set.
                row["JET(X0)"] = DBNull.Value;
                row["JET(Y0)"] = DBNull.Value;
                row["JET(R0)"] = DBNull.Value;
                row["JET(X1)"] = DBNull.Value;
                row["JET(Y1)"] = DBNull.Value;
                row["JET(R1)"] = DBNull.Value;
                row["JET(X2)"] = DBNull.Value;
                row["JET(Y2)"] = DBNull.Value;
                row["JET(R2)"] = DBNull.Value;
                row["JET(X3)"] = DBNull.Value;
                row["JET(Y3)"] = DBNull.Value;
                row["JET(R3)"] = DBNull.Value;

                row["PELIMIT(L)"] = DBNull.Value;
                row["PELIMIT(H)"] = DBNull.Value;
                row["PE(01)"] = DBNull.Value;
                row["PE(12)"] = DBNull.Value;
                row["PE(23)"] = DBNull.Value;
                row["PE(30)"] = DBNull.Value;
                row["PE(02)"] = DBNull.Value;
                row["PE(13)"] = DBNull.Value;
                row["PET(01)"] = DBNull.Value;
                row["PET(12)"] = DBNull.Value;
                row["PET(23)"] = DBNull.Value;
                row["PET(30)"] = DBNull.Value;
                row["PET(02)"] = DBNull.Value;
                row["PET(13)"] = DBNull.Value;

                // RE is cleared but DT is not, so the corner points stay visible for a row whose
                // STAT is not OK.
                row["RE(X0)"] = DBNull.Value;
                row["RE(Y0)"] = DBNull.Value;
                row["RE(D0)"] = DBNull.Value;
                row["RE(R0)"] = DBNull.Value;
                row["RE(S0)"] = DBNull.Value;
                row["RE(X1)"] = DBNull.Value;
                row["RE(Y1)"] = DBNull.Value;
                row["RE(D1)"] = DBNull.Value;
                row["RE(R1)"] = DBNull.Value;
                row["RE(S1)"] = DBNull.Value;
                row["RE(X2)"] = DBNull.Value;
                row["RE(Y2)"] = DBNull.Value;
                row["RE(D2)"] = DBNull.Value;
                row["RE(R2)"] = DBNull.Value;
                row["RE(S2)"] = DBNull.Value;
                row["RE(X3)"] = DBNull.Value;
                row["RE(Y3)"] = DBNull.Value;
                row["RE(D3)"] = DBNull.Value;
                row["RE(R3)"] = DBNull.Value;
                row["RE(S3)"] = DBNull.Value;
            }
        }
    }
}
