/*
 * Estimates the rotation, scale and offset that carry the designed mark grid in modData onto the
 * measured grid in modResult, using only the four corner entries of each grid. Calculate reduces
 * each grid's corners to four edge midpoints. It takes one tilt angle from the row-direction
 * segment and one from the column-direction segment, compares segment lengths to get scale, and
 * compares corner averages to get offset. Results are written to CreatedRotate, CreatedScale,
 * CreatedOffset, AlignCenter and ActualScale, and each step is appended to Messages. Status
 * becomes OK only if every step and both error checks finish without throwing.
 */
using System;
using Oblelor.McLibs;

namespace Oblelor.Alignment
{
    public class CameraAlignment : AlignMethod
    {
        public override void Calculate(OblelorPointD org)
        {
            // Status starts as NG, so any exception thrown below leaves it NG, including the
            // FIX-scale and error-check throws. It is set to OK only on the method's last line.
            Status = AlignStatus.NG;
            // Both grids are indexed with modData's bounds, so modResult must be at least that
            // large. With a 1x1 grid all four corners are the same point.
            int maxRowData = modData.GetLength(0) - 1;
            int maxColData = modData.GetLength(1) - 1;
            OblelorPointD[] plotPos;
            OblelorPointD[] resPos;

            // FIX scale forces RECTANGLE rotation before the mode is logged, so the log and the
            // angle averaging below both see the forced mode.
            if (ScaleType == ScaleMode.FIX)
            {
                AlignType = AlignMode.RECTANGLE;
            }

            if (ScaleType == ScaleMode.AUTO)
            {
                // Every message is appended to whatever Messages already holds, and nothing in
                // this method clears it.
                Messages += "Scale Mode = AUTO" + Environment.NewLine;
            }
            else if (ScaleType == ScaleMode.FIX)
            {
                Messages += "Scale Mode = FIX" + Environment.NewLine;
            }
            else if (ScaleType == ScaleMode.LIMITAUTO)
            {
                Messages += "Scale Mode = LIMIT-AUTO" + Environment.NewLine;
            }

            if (AlignType == AlignMode.RECTANGLE)
            {
                Messages += "Rotation Mode = Rectangle" + Environment.NewLine;
            }
            else//AlignType==AlignMode.PARARELL
            {
                Messages += "Rotation Mode = Pararell" + Environment.NewLine;
            }
            
            Messages += "Plot Origin = " + org.X.ToString("F3") + ", " + org.Y.ToString("F3") + Environment.NewLine;
            Messages += "Alignment Offset = " + AlignOffset.X.ToString("F3") + ", " + AlignOffset.Y.ToString("F3") + Environment.NewLine;
            Messages += "Alignment Scale = " + AlignScale.X.ToString("F6") + ", " + AlignScale.Y.ToString("F6") + Environment.NewLine;
            Messages += "Alignment Rotation = " + AlignRotate.X.ToString("F6") + ", " + AlignRotate.Y.ToString("F6") + Environment.NewLine;
            

            // Indexes 0 and 1 hold the midpoints of the first and last rows' end corners, and
            // indexes 2 and 3 hold those of the first and last columns' end corners. resPos is
            // built the same way from the measured grid.
            plotPos = new OblelorPointD[4]; //Gerber plot points
            resPos = new OblelorPointD[4]; //Result mark posotion
            plotPos[0] = new OblelorPointD((modData[0, 0].X + modData[0, maxColData].X) / 2.0, (modData[0, 0].Y + modData[0, maxColData].Y) / 2.0);
            plotPos[1] = new OblelorPointD((modData[maxRowData, 0].X + modData[maxRowData, maxColData].X) / 2.0, (modData[maxRowData, 0].Y + modData[maxRowData, maxColData].Y) / 2.0);
            plotPos[2] = new OblelorPointD((modData[0, 0].X + modData[maxRowData, 0].X) / 2.0, (modData[0, 0].Y + modData[maxRowData, 0].Y) / 2.0);
            plotPos[3] = new OblelorPointD((modData[0, maxColData].X + modData[maxRowData, maxColData].X) / 2.0, (modData[0, maxColData].Y + modData[maxRowData, maxColData].Y) / 2.0);

            resPos[0] = new OblelorPointD((modResult[0, 0].X + modResult[0, maxColData].X) / 2.0, (modResult[0, 0].Y + modResult[0, maxColData].Y) / 2.0);
            resPos[1] = new OblelorPointD((modResult[maxRowData, 0].X + modResult[maxRowData, maxColData].X) / 2.0, (modResult[maxRowData, 0].Y + modResult[maxRowData, maxColData].Y) / 2.0);
            resPos[2] = new OblelorPointD((modResult[0, 0].X + modResult[maxRowData, 0].X) / 2.0, (modResult[0, 0].Y + modResult[maxRowData, 0].Y) / 2.0);
            resPos[3] = new OblelorPointD((modResult[0, maxColData].X + modResult[maxRowData, maxColData].X) / 2.0, (modResult[0, maxColData].Y + modResult[maxRowData, maxColData].Y) / 2.0);

            // X is the angle of segment 0→1 from the X axis and Y is the angle of segment 2→3 from
            // the Y axis, so both are 0 for an unrotated grid. Math.Atan of a ratio stays within
            // -π/2..π/2 whichever way the segment points. Example: segment 0→1 from (0,0) to
            // (100,1) gives atan(0.01) ≈ 0.0099997 rad.
            OblelorPointD baseSlope = new OblelorPointD(Math.Atan((plotPos[1].Y - plotPos[0].Y) / (plotPos[1].X - plotPos[0].X)), Math.Atan(-(plotPos[3].X - plotPos[2].X) / (plotPos[3].Y - plotPos[2].Y)));
            OblelorPointD resSlope = new OblelorPointD(Math.Atan((resPos[1].Y - resPos[0].Y) / (resPos[1].X - resPos[0].X)), Math.Atan(-(resPos[3].X - resPos[2].X) / (resPos[3].Y - resPos[2].Y)));
            OblelorPointD breakSlope = new OblelorPointD();
            Messages += "Rotation of Data = " + baseSlope.ToString(8) + Environment.NewLine;
            Messages += "Rotation of Mark = " + resSlope.ToString(8) + Environment.NewLine;

            if (AlignType == AlignMode.RECTANGLE)
            {
                // RECTANGLE averages the two axis angles into one shared angle, so 0.010 and 0.012
                // become 0.011 on both axes. PARARELL leaves each axis with its own angle.
                baseSlope.X = (baseSlope.X + baseSlope.Y) / 2.0;
                baseSlope.Y = baseSlope.X;
                resSlope.X = (resSlope.X + resSlope.Y) / 2.0;
                resSlope.Y = resSlope.X;
                Messages += "Average Slope of Data = " + baseSlope.X.ToString("F6") + ", " + baseSlope.Y.ToString("F6") + Environment.NewLine;
                Messages += "Average Slope of Mark = " + resSlope.X.ToString("F6") + ", " + resSlope.Y.ToString("F6") + Environment.NewLine;
            }
            // The rotation is the measured tilt minus the designed tilt, plus a user correction
            // passed through atan, and the Y correction is negated first. Example: resSlope 0.011,
            // baseSlope 0.010 and AlignRotate.X 0 give 0.001 rad.
            breakSlope.X = resSlope.X - baseSlope.X + Math.Atan(AlignRotate.X);
            breakSlope.Y = resSlope.Y - baseSlope.Y + Math.Atan(-AlignRotate.Y);
            CreatedRotate = breakSlope;

            Messages += "* Last Slope(fig:rad) = " + CreatedRotate.X.ToString("F6") + ", " + CreatedRotate.Y.ToString("F6") + Environment.NewLine;

            OblelorPointD baseLength;
            OblelorPointD resLength;
            baseLength = new OblelorPointD();
            // baseLength.X measures from the first-row midpoint to the last-row midpoint, and
            // baseLength.Y from the first-column to the last-column midpoint, so each is the
            // span of the corner rectangle along one axis.
            baseLength.X = (plotPos[1].X - plotPos[0].X) * (plotPos[1].X - plotPos[0].X) + (plotPos[1].Y - plotPos[0].Y) * (plotPos[1].Y - plotPos[0].Y);
            baseLength.Y = (plotPos[3].X - plotPos[2].X) * (plotPos[3].X - plotPos[2].X) + (plotPos[3].Y - plotPos[2].Y) * (plotPos[3].Y - plotPos[2].Y);
            // The square roots turn the squared sums above into Euclidean lengths, so a run of
            // (100, 1) gives √10001 ≈ 100.005.
            baseLength.X = Math.Sqrt(baseLength.X);
            baseLength.Y = Math.Sqrt(baseLength.Y);
            resLength = new OblelorPointD();
            resLength.X = (resPos[1].X - resPos[0].X) * (resPos[1].X - resPos[0].X) + (resPos[1].Y - resPos[0].Y) * (resPos[1].Y - resPos[0].Y);
            resLength.Y = (resPos[3].X - resPos[2].X) * (resPos[3].X - resPos[2].X) + (resPos[3].Y - resPos[2].Y) * (resPos[3].Y - resPos[2].Y);
            resLength.X = Math.Sqrt(resLength.X);
            resLength.Y = Math.Sqrt(resLength.Y);

            Messages += "Length of Data = " + baseLength.X.ToString("F3") + ", " + baseLength.Y.ToString("F3") + Environment.NewLine;
            Messages += "Length of Mark = " + resLength.X.ToString("F3") + ", " + resLength.Y.ToString("F3") + Environment.NewLine;

            OblelorPointD breakScale = new OblelorPointD();
            OblelorPointD basePos = new OblelorPointD();

            // Scale is measured length over designed length on each axis, for example 100.05 /
            // 100.00 = 1.0005. A zero designed length divides to infinity or NaN.
            breakScale.X = resLength.X / baseLength.X;
            breakScale.Y = resLength.Y / baseLength.Y;
            Messages += "Scale = " + breakScale.X.ToString("F6") + ", " + breakScale.Y.ToString("F6") + Environment.NewLine;

            // ActualScale keeps the raw measured ratio, taken before any FIX substitution and
            // before AlignScale is applied.
            ActualScale.SetXY(breakScale.X, breakScale.Y);
            if (ScaleType == ScaleMode.FIX)
            {
                int i;
                // The first region whose ranges contain both ratios wins, with Min inclusive and
                // Max exclusive. For example, 1.0005 falls in [0.999, 1.001) and is replaced by
                // that region's FX and FY values.
                for (i = 0; i < FixScale.Region.Count; i++)
                {
                    if (FixScale.Region[i].Min.X <= breakScale.X && breakScale.X < FixScale.Region[i].Max.X && FixScale.Region[i].Min.Y <= breakScale.Y && breakScale.Y < FixScale.Region[i].Max.Y)
                    {
                        breakScale.X = FixScale.FX[i];
                        breakScale.Y = FixScale.FY[i];
                        Messages += "Fix Scale(" + breakScale.X + ", " + breakScale.Y + ") is Selected" + Environment.NewLine;
                        break;
                    }
                }
                // i reaches Count only when no region matched, because a match leaves the loop by
                // break. An empty region list therefore always throws here.
                if (i == FixScale.Region.Count)
                {
                    throw new Exception("Scale Result is out of Group Scale, SCX = " + breakScale.X.ToString("F6") + ", SCY = " + breakScale.Y.ToString("F6"));
                }
            }

			// AlignScale multiplies whichever scale was chosen, so in FIX mode the fixed value is
			// adjusted too.
			breakScale.X *= AlignScale.X;
			breakScale.Y *= AlignScale.Y;

            basePos.X = breakScale.X * Math.Cos(breakSlope.X);
            basePos.Y = breakScale.Y * Math.Cos(breakSlope.Y);
            CreatedScale.X = breakScale.X;
            CreatedScale.Y = breakScale.Y;

            OblelorPointD basePoint;
            OblelorPointD resPoint;
            // Each center is the mean of the four corners only, and interior grid points play no
            // part. For example, corners (0,0), (100,0), (0,50) and (100,50) give (50,25).
            basePoint = new OblelorPointD((modData[0, 0].X + modData[0, maxColData].X + modData[maxRowData, 0].X + modData[maxRowData, maxColData].X) / 4.0, (modData[0, 0].Y + modData[0, maxColData].Y + modData[maxRowData, 0].Y + modData[maxRowData, maxColData].Y) / 4.0);
            resPoint = new OblelorPointD((modResult[0, 0].X + modResult[0, maxColData].X + modResult[maxRowData, 0].X + modResult[maxRowData, maxColData].X) / 4.0, (modResult[0, 0].Y + modResult[0, maxColData].Y + modResult[maxRowData, 0].Y + modResult[maxRowData, maxColData].Y) / 4.0);
            AlignCenter = resPoint;

            Messages += "Center of Data = " + basePoint.X.ToString("F3") + ", " + basePoint.Y.ToString("F3") + Environment.NewLine;
            Messages += "Center of Mark = " + resPoint.X.ToString("F3") + ", " + resPoint.Y.ToString("F3") + Environment.NewLine;

            OblelorPointD diffRotate = new OblelorPointD();
            double tmpX, tmpY;

            // The designed center is taken relative to the plot origin, scaled and shifted by
            // AlignOffset, then rotated below. The rotated vector is used only in the log message.
            tmpX = breakScale.X * (basePoint.X - org.X) - AlignOffset.X;
            tmpY = breakScale.Y * (basePoint.Y - org.Y) - AlignOffset.Y;

            Messages += "Origin from Center = " + DataToString.DoubleToString(tmpX, 5) + ", " + DataToString.DoubleToString(tmpY, 5) + Environment.NewLine;

            // With equal X and Y angles this is the standard 2D rotation; in PARARELL mode each
            // axis turns by its own angle.
            diffRotate.X = tmpX * Math.Cos(breakSlope.X) - tmpY * Math.Sin(breakSlope.Y);
            diffRotate.Y = tmpX * Math.Sin(breakSlope.X) + tmpY * Math.Cos(breakSlope.Y);

            Messages += "Origin from Center(Rotate) = " + DataToString.DoubleToString(diffRotate.X, 5) + ", " + DataToString.DoubleToString(diffRotate.Y, 5) + Environment.NewLine;

            // The offset is the plain difference of the two corner centers, and scale, rotation
            // and AlignOffset do not enter it.
            CreatedOffset.X = resPoint.X - basePoint.X;
            CreatedOffset.Y = resPoint.Y - basePoint.Y;

            Messages += "* Last Offset(Fig) = " + CreatedOffset.X.ToString("F3") + ", " + CreatedOffset.Y.ToString("F3") + Environment.NewLine;

            string str = "none";
            // Each check runs in its own try so that the second still runs when the first throws.
            // If both throw, the pitch-check message is the one rethrown, and either way it is
            // rethrown as a plain Exception carrying only the message.
            try { checkJudgeError(0, 0); }
            catch (Exception e) { str = e.Message; }
            try { checkPitchError(0, 0); }
            catch (Exception e) { str = e.Message; }
            if (str != "none")
            {
                throw new Exception(str);
            }
            Status = AlignStatus.OK;
        }

        public override OblelorPointD CreateCorrectedMarkPosition(OblelorPointD source_p)
        {
            throw new Exception("CreateCorrectedMarkPosition() is not implementaed");
        }

        /// <summary>
        /// Starts at (1,1) and is overwritten by each Calculate run that gets past the scale
        /// computation.
        /// </summary>
        public OblelorPointD ActualScale = new OblelorPointD(1, 1);
    }
}
