/*
 * Holds the alignment layout: a grid of zones, each with hole positions, the mark numbers listed
 * for each hole and a correction center. It also holds per-shape mark offsets and regions, and
 * per-zone barcode positions. The SetMarks overloads and SetBarcodePosition replace their grid
 * arrays from CommonControls inputs. SetMarkOffset writes into the fixed 200-slot offset and
 * region arrays, and the copy constructor allocates fresh copies of all of it. MarkInfo carries
 * one mark's zone and mark indices, coordinates and shape number, and CameraViewInfoLS adds a
 * bounding box that begins as that single point.
 */
using System;
using Oblelor.McLibs;
using Oblelor.CommonControls;

namespace Oblelor.Alignment
{
    public class AlignParams
    {
        public Oblelor.McLibs.OblelorPointD Center = new Oblelor.McLibs.OblelorPointD();
        public Oblelor.McLibs.OblelorBoardSizeD BoardSize = new Oblelor.McLibs.OblelorBoardSizeD();
        /// <summary>
        /// Indexed as [zone row, zone column][hole]. It stays null until a SetMarks call or a copy,
        /// and entries for zones with no input stay null.
        /// </summary>
        public OblelorPointD[,][] MarkPosition = null;
        /// <summary>
        /// Holds one point per zone, with the same zone shape as MarkPosition.
        /// </summary>
        public OblelorPointD[,] CorrectionCenter = null;
        /// <summary>
        /// Indexed as [zone row, zone column][hole][n], holding the mark numbers listed for each
        /// hole in the same order as MarkPosition.
        /// </summary>
        public int[,][][] MarkNo = null;
        /// <summary>
        /// Slot i belongs to shape i passed to SetMarkOffset, so at most 200 shapes fit.
        /// </summary>
        public OblelorPointD[] MarkOffset = new Oblelor.McLibs.OblelorPointD[200];
        public OblelorRegionD[] MarkRegion = new OblelorRegionD[200]; //要素はSetMarkOffsetで初期化
        /// <summary>
        /// Takes the full dimensions of the info grid given to SetBarcodePosition, unlike
        /// MarkPosition, which SetMarks trims.
        /// </summary>
        public OblelorPointD[,] BarcodePosition = null;

        public const int MAX_ZONE_ROWS = 150;
        public const int MAX_ZONE_COLOMNS = 150;
        public const int MAX_MARKS_ROWS = 7;
        public const int MAX_MARKS_COLOMNS = 7;

        /// <summary>
        /// Only MarkOffset gets filled elements here; the zone grids stay null until SetMarks or
        /// SetBarcodePosition runs.
        /// </summary>
        public AlignParams()
        {
            BoardSize.Width = 0.0;
            BoardSize.Height = 0.0;
            BoardSize.Thick = 0.0;
            MarkPosition = null;
            CorrectionCenter = null;
            MarkNo = null;
            for (int i = 0; i < MarkOffset.Length; i++)
            {
                MarkOffset[i] = new OblelorPointD();
                //MarkRegion[i]は初期化しない
            }

        }

        /// <summary>
        /// Every point and every int array is newly allocated, so later changes to the copy's
        /// elements do not reach the source's elements, and the reverse holds too.
        /// </summary>
        public AlignParams(AlignParams align_params)
        {
            this.Center = new Oblelor.McLibs.OblelorPointD(align_params.Center);
            this.BoardSize = new Oblelor.McLibs.OblelorBoardSizeD(align_params.BoardSize);
            int i, j, k;
            // CorrectionCenter is copied only together with MarkPosition, and only for zones whose
            // MarkPosition entry is non-null; other zones stay null in both.
            if (align_params.MarkPosition != null)
            {
                MarkPosition = new Oblelor.McLibs.OblelorPointD[align_params.MarkPosition.GetLength(0), align_params.MarkPosition.GetLength(1)][];
                CorrectionCenter = new Oblelor.McLibs.OblelorPointD[align_params.MarkPosition.GetLength(0), align_params.MarkPosition.GetLength(1)];
                for (i = 0; i < MarkPosition.GetLength(0); i++)
                {
                    for (j = 0; j < MarkPosition.GetLength(1); j++)
                    {
                        if (align_params.MarkPosition[i, j] == null)
                        {
                            continue;
                        }
                        // Hole arrays keep the source lengths, and each point is copied through
                        // its own constructor.
                        MarkPosition[i, j] = new Oblelor.McLibs.OblelorPointD[align_params.MarkPosition[i, j].Length];
                        for (k = 0; k < MarkPosition[i, j].Length; k++)
                        {
                            MarkPosition[i, j][k] = new Oblelor.McLibs.OblelorPointD(align_params.MarkPosition[i, j][k]);
                        }
                        CorrectionCenter[i, j] = new Oblelor.McLibs.OblelorPointD(align_params.CorrectionCenter[i, j]);
                    }
                }
            }
            if (align_params.MarkNo != null)
            {
                MarkNo = new int[align_params.MarkNo.GetLength(0), align_params.MarkNo.GetLength(1)][][];
                for (i = 0; i < MarkNo.GetLength(0); i++)
                {
                    for (j = 0; j < MarkNo.GetLength(1); j++)
                    {
                        // A zone here is skipped by testing its MarkPosition entry, so this
                        // depends on MarkPosition covering MarkNo's zone shape, as both SetMarks
                        // overloads leave them.
                        if (align_params.MarkPosition[i, j] == null)
                        {
                            continue;
                        }
                        MarkNo[i, j] = new int[align_params.MarkNo[i, j].Length][];
                        for (k = 0; k < MarkNo[i, j].Length; k++)
                        {
                            // Each hole's list of mark numbers is copied value by value into a new
                            // array of the same length.
                            MarkNo[i, j][k] = new int[align_params.MarkNo[i, j][k].Length];
                            for (int l = 0; l < MarkNo[i, j][k].Length; l++)
                            {
                                MarkNo[i, j][k][l] = align_params.MarkNo[i, j][k][l];
                            }
                        }
                    }
                }
            }
            // This constructor does not run the default constructor's loop. MarkOffset and
            // MarkRegion therefore start as 200 null slots from the field initializers, and slots
            // that are null in the source stay null here.
            for (k = 0; k < MarkOffset.Length; k++)
            {
                if (align_params.MarkOffset[k] != null)
                {
                    MarkOffset[k] = new OblelorPointD(align_params.MarkOffset[k]);
                }
            }
            for (k = 0; k < MarkRegion.Length; k++)
            {
                if (align_params.MarkRegion[k] != null)
                {
                    MarkRegion[k] = new OblelorRegionD(align_params.MarkRegion[k]);
                }
            }
            // Barcode points are copied zone by zone, keeping null zones null.
            if (align_params.BarcodePosition != null)
            {
                BarcodePosition = new OblelorPointD[align_params.BarcodePosition.GetLength(0), align_params.BarcodePosition.GetLength(1)];
                for (i = 0; i < align_params.BarcodePosition.GetLength(0); i++)
                {
                    for (j = 0; j < align_params.BarcodePosition.GetLength(1); j++)
                    {
                        if (align_params.BarcodePosition[i, j] != null)
                        {
                            BarcodePosition[i, j] = new OblelorPointD(align_params.BarcodePosition[i, j]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces all three zone arrays with a single 1x1 zone holding every hole in info.
        /// HoleNo[i] is read in step with HolePos[i].
        /// </summary>
        public void SetMarks(Oblelor.CommonControls.AlignHoleInfo info)
        {
            MarkPosition = new OblelorPointD[1, 1][];
            CorrectionCenter = new OblelorPointD[1, 1];
            MarkNo = new int[1, 1][][];

            int holeCount = info.HolePos.Count;
            // The arrays are already replaced when this throws, so a failed call leaves 1x1 grids
            // whose only zone is null.
            if (holeCount == 0)
            {
                throw new Exception("Measurement Mark is not found");
            }
            MarkPosition[0, 0] = new OblelorPointD[holeCount];
            CorrectionCenter[0, 0] = new OblelorPointD();
            MarkNo[0, 0] = new int[holeCount][];
            // Hole coordinates are summed while copying, then divided by the count below. For
            // example, holes (0,0), (10,0) and (20,30) give a correction center of (10,10).
            for (int i = 0; i < holeCount; i++)
            {
                MarkPosition[0, 0][i] = new OblelorPointD(info.HolePos[i]);
                CorrectionCenter[0, 0].X += info.HolePos[i].X;
                CorrectionCenter[0, 0].Y += info.HolePos[i].Y;
                MarkNo[0, 0][i] = new int[info.HoleNo[i].Count];
                for (int j = 0; j < info.HoleNo[i].Count; j++)
                {
                    MarkNo[0, 0][i][j] = info.HoleNo[i][j];
                }
            }
            CorrectionCenter[0, 0].X /= (double)holeCount;
            CorrectionCenter[0, 0].Y /= (double)holeCount;
        }

        /// <summary>
        /// Sizes the zone arrays to the smallest extent that covers every zone with at least one
        /// hole, then copies each non-null zone inside that extent.
        /// </summary>
        public void SetMarks(Oblelor.CommonControls.AlignHoleInfo[,] info)
        {
            int zoneRowCount = 0;
            int zoneColumnCount = 0;
            for (int i = 0; i < info.GetLength(0); i++)
            {
                for (int j = 0; j < info.GetLength(1); j++)
                {
                    if (info[i, j] == null)
                    {
                        continue;
                    }
                    if (info[i, j].HolePos.Count == 0)
                    {
                        continue;
                    }
                    // Example: holes only in info[0,0] and info[2,1] give a 3x2 grid. Rows and
                    // columns beyond the last zone with holes are dropped, and if no zone has
                    // holes the arrays are 0x0.
                    zoneRowCount = Math.Max(zoneRowCount, i + 1);
                    zoneColumnCount = Math.Max(zoneColumnCount, j + 1);
                }
            }
            MarkPosition = new OblelorPointD[zoneRowCount, zoneColumnCount][];
            CorrectionCenter = new OblelorPointD[zoneRowCount, zoneColumnCount];
            MarkNo = new int[zoneRowCount, zoneColumnCount][][];

            for (int i = 0; i < zoneRowCount; i++)
            {
                for (int j = 0; j < zoneColumnCount; j++)
                {
                    // Within the extent, a null zone stays null in all three arrays, while a
                    // non-null zone with no holes gets empty arrays.
                    if (info[i, j] == null)
                    {
                        continue;
                    }
                    int holeCount = info[i, j].HolePos.Count;
                    MarkPosition[i, j] = new OblelorPointD[holeCount];
                    MarkNo[i, j] = new int[holeCount][];
                    for (int k = 0; k < holeCount; k++)
                    {
                        MarkPosition[i, j][k] = new OblelorPointD(info[i, j].HolePos[k]);
                        MarkNo[i, j][k] = new int[info[i, j].HoleNo[k].Count];
                        for (int l = 0; l < info[i, j].HoleNo[k].Count; l++)
                        {
                            MarkNo[i, j][k][l] = info[i, j].HoleNo[k][l];
                        }
                    }
                    // A center supplied by info takes precedence. Otherwise the hole mean is used,
                    // which for a zone with no holes is 0/0 and so NaN.
                    if (info[i, j].CorrectionCenter != null)
                    {
                        CorrectionCenter[i, j] = new OblelorPointD(info[i, j].CorrectionCenter);
                    }
                    else
                    {
                        CorrectionCenter[i, j] = new OblelorPointD();
                        for (int k = 0; k < holeCount; k++)
                        {
                            CorrectionCenter[i, j].X += info[i, j].HolePos[k].X;
                            CorrectionCenter[i, j].Y += info[i, j].HolePos[k].Y;
                        }
                        CorrectionCenter[i, j].X /= (double)holeCount;
                        CorrectionCenter[i, j].Y /= (double)holeCount;
                    }
                }
            }
        }

        /// <summary>
        /// Shape i writes slot i of MarkOffset and MarkRegion, and the slots of null shapes keep
        /// whatever they held before.
        /// </summary>
        public void SetMarkOffset(Oblelor.CommonControls.MarkShape[] shapes)
        {
            for (int i = 0; i < shapes.Length; i++)
            {
                // Indexes 0 to 199 fit. For a longer array the call throws at index 200, after the
                // earlier non-null shapes have already been written.
                if (!(MarkOffset.Length > i))
                {
                    throw new Exception("Cannot Set Mark Offset, Overflow Index(" + i + ")");
                }
                if (!(shapes[i] != null))
                {
                    continue;
                }
                switch (shapes[i].getShapeType())
                {
                    // A corner mark's offset is its End point.
                    case MarkShapeConstant.CORNE:
                        {
                            CornerShape cs = (CornerShape)shapes[i];
                            MarkOffset[i] = new OblelorPointD(cs.End.X, cs.End.Y);
                        }
                        break;
                    case MarkShapeConstant.MULTI:
                        {
                            MultiShapes ms = (MultiShapes)shapes[i];
                            // A multi-shape mark's offset is the center of its outside region, so
                            // Min (-1,-2) and Max (3,4) give (1,1).
                            MarkOffset[i] = new OblelorPointD((ms.OutsideRegion.Min.X + ms.OutsideRegion.Max.X) / 2.0, (ms.OutsideRegion.Min.Y + ms.OutsideRegion.Max.Y) / 2.0);
                        }
                        break;
                    default:
                        {
                            // Any other shape type gets a zero offset.
                            MarkOffset[i] = new OblelorPointD();
                        }
                        break;
                }
                // The region is set for every non-null shape, whatever its type, from the shape's
                // outside region.
                MarkRegion[i] = new OblelorRegionD(shapes[i].OutsideRegion.Min, shapes[i].OutsideRegion.Max);
            }
        }

        /// <summary>
        /// Takes only the first hole of each zone; a zone with an empty HolePos list is skipped.
        /// </summary>
        public void SetBarcodePosition(Oblelor.CommonControls.AlignHoleInfo[,] info)
        {
            // The array is reallocated at info's full size, replacing any earlier one, and the
            // zones skipped below stay null.
            BarcodePosition = new OblelorPointD[info.GetLength(0), info.GetLength(1)];
            for (int i = 0; i < info.GetLength(0); i++)
            {
                for (int j = 0; j < info.GetLength(1); j++)
                {
                    if (info[i, j] == null)
                    {
                        continue;
                    }
                    if (info[i, j].HolePos.Count == 0 || info[i, j].HolePos[0] == null)
                    {
                        continue;
                    }
                    BarcodePosition[i, j] = new OblelorPointD(info[i, j].HolePos[0]);
                }
            }
        }
    }

    public class MarkInfo
    {
        public int AlignRowNo = 0;
        public int AlignColNo = 0;
        public int MarkRowNo = 0;
        public int MarkColNo = 0;
        public double X = 0;
        public double Y = 0;
        public int ShapeNo = 0;
        /// <summary>
        /// The parameterless form sets all four indices to -1, whereas the (x, y) form below sets
        /// them to 0.
        /// </summary>
        public MarkInfo()
        {
            AlignRowNo = -1;
            AlignColNo = -1;
            MarkRowNo = -1;
            MarkColNo = -1;
            X = 0;
            Y = 0;
            ShapeNo = 0;
        }

        /// <summary>
        /// Zone (align) and mark indices, coordinates and shape number are stored as given, with no
        /// range checks.
        /// </summary>
        public MarkInfo(int align_row, int align_col, int mark_row, int mark_col, double x, double y, int shno)
        {
            AlignRowNo = align_row;
            AlignColNo = align_col;
            MarkRowNo = mark_row;
            MarkColNo = mark_col;
            X = x;
            Y = y;
            ShapeNo = shno;
        }

        /// <summary>
        /// Places the point at zone 0, mark 0, with shape 0.
        /// </summary>
        public MarkInfo(double x, double y)
        {
            AlignRowNo = 0;
            AlignColNo = 0;
            MarkRowNo = 0;
            MarkColNo = 0;
            X = x;
            Y = y;
            ShapeNo = 0;
        }

        public MarkInfo(MarkInfo info)
        {
            AlignRowNo = info.AlignRowNo;
            AlignColNo = info.AlignColNo;
            MarkRowNo = info.MarkRowNo;
            MarkColNo = info.MarkColNo;
            X = info.X;
            Y = info.Y;
            ShapeNo = info.ShapeNo;
        }
    }

    public class CameraViewInfoLS : MarkInfo
    {
        public double MinX;
        public double MinY;
        public double MaxX;
        public double MaxY;

        /// <summary>
        /// The bounding box starts collapsed onto (x, y), so MinX equals MaxX and MinY equals MaxY.
        /// </summary>
        public CameraViewInfoLS(int align_row, int align_col, int mark_row, int mark_col, double x, double y, int shapeno)
            : base(align_row, align_col, mark_row, mark_col, x, y, shapeno)
        {
            MinX = x;
            MinY = y;
            MaxX = x;
            MaxY = y;
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        public CameraViewInfoLS(CameraViewInfoLS info)
        {
            // No base constructor is named, so MarkInfo() runs first and sets the -1 indices,
            // which these assignments then overwrite with every field of info.
            this.AlignRowNo = info.AlignRowNo;
            this.AlignColNo = info.AlignColNo;
            this.MarkRowNo = info.MarkRowNo;
            this.MarkColNo = info.MarkColNo;
            this.X = info.X;
            this.Y = info.Y;
            this.ShapeNo = info.ShapeNo;
            this.MinX = info.MinX;
            this.MinY = info.MinY;
            this.MaxX = info.MaxX;
            this.MaxY = info.MaxY;
        }
    }
}
