/*
 * Holds a plotting layout for one machine type: stage pitches, scales, an origin in machine
 * coordinates and a two-dimensional table of XY offsets. The constructor picks per-machine
 * defaults and sizes the offset table. setParameter then overrides pitches, scales and origin and
 * fills offset cells from a configuration file, and storeParameters writes all of them back. Cells
 * the file doesn't name stay null until saved, and saving writes them as zero offsets. StartYno
 * and PitchYno are neither read nor written, so they keep the values the constructor chose.
 */
using System;
using System.Collections.Generic;
using Oblelor.McLibs;

namespace Oblelor.Alignment
{
    /// <summary>
    /// Overrides the ConfigFile hooks initialize, setParameter and storeParameters.
    /// </summary>
    public class PlotPositions : ConfigFile
    {
        public int StartYno;												// 描画開始のY座標（コマ座標系）
        public int PitchYno;												// Yのピッチの数
        public double PitchX;												// Xのステージピッチ
        public double PitchY;												// Yのステージピッチ
        public double ScaleX;												// Xの変倍
        public double ScaleY;												// Yの変倍

        public double OriginX;												// 描画起点座標（機械座標系）
        public double OriginY;

        /// <summary>
        /// Dimension 0 takes the second field of an offset line and dimension 1 the first. Entries
        /// are null until a line sets them.
        /// </summary>
        public OblelorPointD[,] Offset;											// XYオフセット[マガジンNo,コマNo]

        /// <summary>
        /// Machine types that share a case group get identical values. The two lengths of the
        /// offset table bound which offset lines setParameter accepts later.
        /// </summary>
        public PlotPositions(AlignMachineType type)
        {
            switch (type)
            {
            case AlignMachineType.DXP3512:
            case AlignMachineType.MMS80:
                StartYno = 2;
                PitchYno = 5;
                PitchX = 18.0;
                // (90 / 5) * 0.25 evaluates to 4.5, the same as in the other cases that use this
                // expression.
                PitchY = (90.0 / 5.0) * 0.25;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 45.0;
                OriginY = 53.25;
                // 123 × 37 cells, so saving this layout writes 4551 offset lines.
                Offset = new OblelorPointD[123, 37];
                break;

            case AlignMachineType.DXP3580:
                StartYno = 2;
                PitchYno = 3;
                PitchX = 18.0;
                PitchY = 5.625;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 45.0;
                OriginY = 51.5625;
                Offset = new OblelorPointD[99, 37];
                break;

            case AlignMachineType.DXP3580_FINE:
            case AlignMachineType.MMS60:
                StartYno = 2;
                PitchYno = 5;
                PitchX = 18.0;
                PitchY = 3.375;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 45.0;
                OriginY = 54.9375;
                Offset = new OblelorPointD[163, 39];
                break;

            case AlignMachineType.DXP3900_NOAF:
            case AlignMachineType.DXP3900:
                StartYno = 2;
                PitchYno = 3;
                PitchX = 18.0;
                PitchY = 2.5;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 45.0;
                OriginY = 56.25;
                Offset = new OblelorPointD[219, 37];
                break;

            case AlignMachineType.EXTRA12:
            case AlignMachineType.EXTRA12_DUO_T1:
                StartYno = 2;
                PitchYno = 3;
                PitchX = 18.0;
                PitchY = 2.02;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 52.5;
                OriginY = 6.77;
                Offset = new OblelorPointD[272, 37];
                break;

            // Differs from the EXTRA12 group only in OriginX, 18.75 instead of 52.5.
            case AlignMachineType.EXTRA12_DUO_T2:
                StartYno = 2;
                PitchYno = 3;
                PitchX = 18.0;
                PitchY = 2.02;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 18.75;
                OriginY = 6.77;
                Offset = new OblelorPointD[272, 37];
                break;

            case AlignMachineType.EXTRA15:
                StartYno = 2;
                PitchYno = 3;
                PitchX = 18.0;
                PitchY = 2.65;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 52.5;
                OriginY = 0.275;
                Offset = new OblelorPointD[212, 37];
                break;

            case AlignMachineType.EXTRA18:
                StartYno = 2;
                PitchYno = 6;
                PitchX = 18.0;
                PitchY = 2.5;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 52.5;
                OriginY = 8.75;
                Offset = new OblelorPointD[219, 37];
                break;

            // Same values as EXTRA18 except PitchYno, which is 3 here and 6 there.
            case AlignMachineType.EDI5008:
            case AlignMachineType.EDI5008_FO:
                StartYno = 2;
                PitchYno = 3;
                PitchX = 18.0;
                PitchY = 2.5;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 52.5;
                OriginY = 8.75;
                Offset = new OblelorPointD[219, 37];
                break;

            case AlignMachineType.EDI6008:
                StartYno = 2;
                PitchYno = 5;
                PitchX = 18.0;
                PitchY = 3.375;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 52.5;
                OriginY = 7.4375;
                Offset = new OblelorPointD[163, 37];
                break;

            case AlignMachineType.EDI8008:
                StartYno = 2;
                PitchYno = 5;
                PitchX = 18.0;
                PitchY = (90.0 / 5.0) * 0.25;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 52.5;
                OriginY = 5.75;
                Offset = new OblelorPointD[123, 37];
                break;

            case AlignMachineType.EDI8010:
                StartYno = 2;
                PitchYno = 5;
                PitchX = 18.0;
                PitchY = (90.0 / 5.0) * 0.25;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 51.5;
                OriginY = 0.75;
                Offset = new OblelorPointD[153, 47];
                break;

            case AlignMachineType.EDI80_RR:
                StartYno = 2;
                PitchYno = 5;
                PitchX = 18;
                PitchY = (90.0 / 5.0) * 0.25;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 72.5;
                OriginY = 5.75;
                Offset = new OblelorPointD[123, 37];
                break;

            case AlignMachineType.FDI8:
                StartYno = 2;
                PitchYno = 3;
                PitchX = 18.0;
                PitchY = 2.045;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 52.5;
                OriginY = 9.4325;
                Offset = new OblelorPointD[267, 37];
                break;

            case AlignMachineType.FDI5:
            case AlignMachineType.FDI5_FO:
                StartYno = 2;
                PitchYno = 3;
                PitchX = 18.0;
                PitchY = 3.1;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 52.5;
                OriginY = 8.15;
                Offset = new OblelorPointD[177, 37];
                break;


            case AlignMachineType.FDI3:
            case AlignMachineType.FDI3M:
                // Evaluates to 10, eight more than most other types.
                StartYno = 2 + 8;
                PitchYno = 4;
                PitchX = 18.0;
                PitchY = 1.55;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 52.5;
                OriginY = 7.375;
                Offset = new OblelorPointD[353, 37];
                break;

            // Differs from FDI3 and FDI3M only in OriginX, 2.5 instead of 52.5.
            case AlignMachineType.FDI3SS:
                StartYno = 2 + 8;
                PitchYno = 4;
                PitchX = 18.0;
                PitchY = 1.55;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 2.5;
                OriginY = 7.375;
                Offset = new OblelorPointD[353, 37];
                break;


            case AlignMachineType.EXTRA10:
                StartYno = 2 + 2;
                PitchYno = 5;
                PitchX = 18.0;
                PitchY = 3.7;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 52.5;
                OriginY = 3.15;
                Offset = new OblelorPointD[150, 37];
                break;

            case AlignMachineType.EXTRA10_DUO:
                StartYno = 2 + 2;
                PitchYno = 4;
                PitchX = 18.0;
                PitchY = 3.9;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 31.0;
                OriginY = 3.65;
                Offset = new OblelorPointD[143, 37];
                break;

            case AlignMachineType.MMS504:
            case AlignMachineType.MMS508:
                StartYno = 2;
                PitchYno = 3;
                PitchX = 18.0;
                PitchY = 2.5;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 18.5;
                OriginY = 8.75;
                Offset = new OblelorPointD[219, 39];
                break;

            // Same values as MMS608 except that the table has 82 rows instead of 163.
            case AlignMachineType.MMS604_HALF:
                StartYno = 2;
                PitchYno = 5;
                PitchX = 18.0;
                PitchY = 3.375;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 18.5;
                OriginY = 7.4375;
                Offset = new OblelorPointD[82, 39];
                break;

            case AlignMachineType.MMS608:
                StartYno = 2;
                PitchYno = 5;
                PitchX = 18.0;
                PitchY = 3.375;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 18.5;
                OriginY = 7.4375;
                Offset = new OblelorPointD[163, 39];
                break;

            case AlignMachineType.MMS808:
                StartYno = 2;
                PitchYno = 5;
                PitchX = 18.0;
                PitchY = (90.0 / 5.0) * 0.25;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 18.5;
                OriginY = 5.75;
                Offset = new OblelorPointD[123, 39];
                break;

            // Every value is identical to the MMS808 case.
            case AlignMachineType.MMS808D:
                StartYno = 2;
                PitchYno = 5;
                PitchX = 18.0;
                PitchY = (90.0 / 5.0) * 0.25;
                ScaleX = 1.0;
                ScaleY = 1.0;
                OriginX = 18.5;
                OriginY = 5.75;
                Offset = new OblelorPointD[123, 39];
                break;

            // Any machine type not listed above throws, so no PlotPositions exists with an unsized
            // Offset table.
            default:
                throw new Exception("Cannot Default Plot Position, Bad Machine Type");
            }
        }

        /// <summary>
        /// Allocates a table of the same shape and copies each point into a new object. Null cells
        /// become (0,0), so the copy holds no nulls, and a later save writes the same zeros either
        /// way.
        /// </summary>
        public PlotPositions(PlotPositions pos)
        {
            StartYno	= pos.StartYno;
            PitchYno	= pos.PitchYno;
            PitchX		= pos.PitchX;
            PitchY		= pos.PitchY;
            ScaleX		= pos.ScaleX;
            ScaleY		= pos.ScaleY;
            OriginX		= pos.OriginX;
            OriginY		= pos.OriginY;

            // The shape comes from the source table and not from a machine type, so a copy can be
            // made without knowing which type built the source.
            Offset = new OblelorPointD[pos.Offset.GetLength(0), pos.Offset.GetLength(1)];
            for (int i = 0; i < Offset.GetLength(0); i++)
            {
                for (int j = 0; j < Offset.GetLength(1); j++)
                {
                    if (pos.Offset[i, j] != null)   Offset[i, j] = new OblelorPointD(pos.Offset[i, j]);
                    else                            Offset[i, j] = new OblelorPointD(0.0, 0.0);
                }
            }
        }

        /// <summary>
        /// Sets every cell back to null and keeps the shape the constructor chose, so offset lines
        /// read afterwards land in a table of the same size.
        /// </summary>
        protected override void initialize()
        {
            for (int m = 0; m < Offset.GetLength(0); m++)
                for (int c = 0; c < Offset.GetLength(1); c++)
                    Offset[m, c] = null;
        }

        protected override void setParameter(List<string> args)
        {
            // Lines starting with '#' are skipped, which includes the "# Created on" header that
            // storeParameters writes. The test reads the first character, so args[0] must not be
            // empty.
            if (args[0][0] == '#')
            {
            }
            else if (args.Count == 2 && args[0] == "XPITCH")
            {
                PitchX = getDouble(args, 1);
            }
            else if (args.Count == 2 && args[0] == "YPITCH")
            {
                PitchY = getDouble(args, 1);
            }
            else if (args.Count == 2 && args[0] == "XSCALE")
            {
                ScaleX = getDouble(args, 1);
            }
            else if (args.Count == 2 && args[0] == "YSCALE")
            {
                ScaleY = getDouble(args, 1);
            }
            else if (args.Count == 2 && args[0] == "XORIGIN")
            {
                OriginX = getDouble(args, 1);
            }
            else if (args.Count == 2 && args[0] == "YORIGIN")
            {
                OriginY = getDouble(args, 1);
            }
            else if (args.Count == 4)
            {
                // Any other 4-field line is an offset entry. The first field, c, indexes dimension
                // 1 and the second, m, indexes dimension 0, matching storeParameters, which writes
                // the dimension-1 index first.
                int c = getInteger(args, 0);
                int m = getInteger(args, 1);
                double dx = getDouble(args, 2);
                double dy = getDouble(args, 3);
                // An out-of-range index drops the line silently instead of throwing. Example: with
                // 37 columns, c = 37 is ignored, so a file written for a larger table still loads
                // into a smaller one.
                if (c < 0 || Offset.GetLength(1) <= c) return;
                if (m < 0 || Offset.GetLength(0) <= m) return;
                Offset[m, c] = new OblelorPointD(dx, dy);
            }
            else
            {
                // Anything else throws, for example a 2-field line with an unknown key or a line
                // with three fields.
                throw new Exception("Bad Parameter(" + args[0] + ")");
            }
        }

        protected override void storeParameters(System.IO.StreamWriter writer)
        {
            // The timestamp goes into a '#' line, which setParameter skips when the file is read.
            writer.WriteLine("# Created on " + DateTime.Now.ToString());

            // Four decimals: 2.045 is written as 2.0450, and any digits beyond the fourth are
            // rounded away.
            writer.WriteLine("XPITCH = " + PitchX.ToString("F4"));
            writer.WriteLine("YPITCH = " + PitchY.ToString("F4"));
            writer.WriteLine("XSCALE = " + ScaleX.ToString("F4"));
            writer.WriteLine("YSCALE = " + ScaleY.ToString("F4"));
            writer.WriteLine("XORIGIN = " + OriginX.ToString("F4"));
            writer.WriteLine("YORIGIN = " + OriginY.ToString("F4"));
            // Every cell is written, set or not, so the file lists every table entry; reading it
            // back leaves no cell null.
            for (int c = 0; c < Offset.GetLength(0); c++)
            {
                for (int m = 0; m < Offset.GetLength(1); m++)
                {
                    if (Offset[c, m] != null)
                        writer.WriteLine(m.ToString() + ", " + c.ToString() + ", " +
                                         Offset[c, m].X.ToString("F4") + ", " +
                                         Offset[c, m].Y.ToString("F4"));
                    else
                        writer.WriteLine(m.ToString() + ", " + c.ToString() + ", " +
                                         "0.0000" + ", " +
                                         "0.0000");
                }
            }
        }
    }

}
