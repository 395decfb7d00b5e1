/*
 * Derives the alignment offset, rotation and scale from the two extreme corners of the data grid
 * modData and the measured grid modResult, and writes them to the inherited Created members. It
 * then checks the pitch error and the residual at each corner against the shared limits. Status is
 * set to NG first and to OK only at the end, so any thrown limit exception leaves it NG. An
 * optional correctionCenter then moves the plot center and adjusts the offset to match.
 */
using System;
using System.Linq;
using Oblelor.McLibs;


namespace Oblelor.Alignment
{
    public class LineAlignment : AlignMethod
    {
        /// <summary>コンストラクタ</summary>
        public LineAlignment():base() { }

        /// <summary>コンストラクタ</summary>
        /// <param name="alg">アライメントデータクラス</param>
        public LineAlignment(LineAlignment alg):base(alg){ }
        
        /// <summary>アライメント計算を行います</summary>
        /// <param name="org">プロット原点</param>
        public override void Calculate(OblelorPointD org){
            // Status stays NG unless every check below passes, because each failure leaves by
            // exception before the last line.
            Status = AlignStatus.NG;

            // Only corners [0,0] and [mx,my] feed the calculation; the other grid entries are only
            // logged.
            int mx = modData.GetLength(0) - 1;
            int my = modData.GetLength(1) - 1;

            for (int i = 0; i <= mx; i++)
            {
                for (int j = 0; j <= my; j++)
                {
                    Messages += "Data[" + i + ", " + j + "] = " + modData[i,j].ToString(3) + Environment.NewLine;
                }
            }
            for (int i = 0; i <= mx; i++)
            {
                for (int j = 0; j <= my; j++)
                {
                    Messages += "Result[" + i + ", " + j + "] = " + modResult[i,j].ToString() + Environment.NewLine;
                }
            }

            //アライメント座標作成
            Messages += "Auto Scale = " + AlignMethod.ScaleType.ToString() + Environment.NewLine;
            Messages += "Alignment Offset = " + AlignOffset.ToString(4) + Environment.NewLine;
            Messages += "Alignment Scale = " + AlignScale.X.ToString("F8") + ", " + AlignScale.Y.ToString("F8") + Environment.NewLine;
            Messages += "Alignment Rotation = " + AlignRotate.X.ToString("F8") + Environment.NewLine;
            Messages += "Plot Origin = " + org.X.ToString("F4") + ", " + org.Y.ToString("F4") + Environment.NewLine;
            // Each center is the midpoint of its two corners. CreatedOffset is the shift from the
            // data center to the measured center, plus the configured AlignOffset.
            OblelorPointD currCenter = new OblelorPointD((modData[0, 0].X+modData[mx,my].X)/2.0,(modData[0,0].Y+modData[mx,my].Y)/2.0);
            OblelorPointD backCenter = new OblelorPointD((modResult[0, 0].X+modResult[mx,my].X)/2.0,(modResult[0,0].Y+modResult[mx,my].Y)/2.0);
            CreatedOffset.SetXY(backCenter.X - currCenter.X + AlignOffset.X, backCenter.Y - currCenter.Y + AlignOffset.Y);
            double crz,brz;
            // The angle formula follows the data line's main direction. A more vertical line uses
            // atan(-dx/dy), otherwise atan(dy/dx), and the measured line uses the same formula so
            // that brz - crz is their angle difference. Example: data (0,0) to (100,0) with marks
            // (0,0) to (100,1) takes the second branch, giving crz 0 and brz about 0.01 rad.
            if(Math.Abs(modData[mx,my].X - modData[0,0].X)<Math.Abs(modData[mx,my].Y - modData[0,0].Y)){
                crz = Math.Atan(-(modData[mx,my].X - modData[0,0].X)/(modData[mx,my].Y - modData[0,0].Y));
                brz = Math.Atan(-(modResult[mx,my].X - modResult[0,0].X)/(modResult[mx,my].Y - modResult[0,0].Y));
            }else{
                crz = Math.Atan((modData[mx,my].Y - modData[0,0].Y)/(modData[mx,my].X - modData[0,0].X));
                brz = Math.Atan((modResult[mx,my].Y - modResult[0, 0].Y)/(modResult[mx,my].X - modResult[0,0].X));
            }
            // The same angle change goes to X and Y, each plus its own AlignRotate component.
            CreatedRotate.X = brz - crz + AlignRotate.X;
            CreatedRotate.Y = brz - crz + AlignRotate.Y;
            double crlen = Math.Sqrt(Math.Pow(modData[mx,my].X - modData[0,0].X, 2) + Math.Pow(modData[mx,my].Y - modData[0,0].Y, 2));
            double brlen = Math.Sqrt(Math.Pow(modResult[mx,my].X - modResult[0,0].X, 2) + Math.Pow(modResult[mx,my].Y - modResult[0,0].Y, 2));
            Messages += "Data Length = " + crlen.ToString("F4") + Environment.NewLine;
            Messages += "Mark Length = " + brlen.ToString("F4") + Environment.NewLine;
            // FIX keeps unit scale. Otherwise both axes use the ratio of measured to data corner
            // distance, for example 100.02 / 100 = 1.0002, before AlignScale is applied per axis.
            if (AlignMethod.ScaleType == AlignMethod.ScaleMode.FIX)
            {
                CreatedScale.SetXY(1.0, 1.0);
            }
            else
            {
                CreatedScale.SetXY(brlen / crlen, brlen / crlen);
            }
            CreatedScale.X *= AlignScale.X;
            CreatedScale.Y *= AlignScale.Y;
            CreatedScales[0,0] = new OblelorPointD(CreatedScale);
            // AlignCenter is the measured center shifted by AlignOffset, and PlotCenter expresses
            // it relative to the plot origin org.
            AlignCenter.SetXY(backCenter.X + AlignOffset.X, backCenter.Y + AlignOffset.Y);
            PlotCenter.SetXY(AlignCenter.X - org.X, AlignCenter.Y - org.Y);

            Messages += "Offset = " + CreatedOffset.X.ToString("F4") + ", " + CreatedOffset.Y.ToString("F4") + Environment.NewLine;
            Messages += "Scale = " + CreatedScale.X.ToString("F8") + ", " + CreatedScale.Y.ToString("F8") + Environment.NewLine;
            Messages += "Rotate = " + CreatedRotate.X.ToString("F8") + ", " + CreatedRotate.Y.ToString("F8") + Environment.NewLine;
            Messages += "Data Center = " + currCenter.ToString(4) + Environment.NewLine;
            Messages += "Mark Center = " + AlignCenter.ToString(4) + Environment.NewLine;
            Messages += "* Last Center = " +  PlotCenter.ToString(4) + Environment.NewLine;

            //点ピッチ補正計算
            double pitch_error = brlen - crlen * CreatedScale.X;
            // The pitch error is the measured length minus the scaled data length. With auto scale
            // and AlignScale.X of 1 it is zero up to rounding.
            Pe[0,0, 0] = pitch_error;
            Messages += "PE Limit Range = " + AlignMethod.PeLimit.Min.ToString("F4") + ", " + AlignMethod.PeLimit.Max.ToString("F4") + Environment.NewLine;
            Messages += "Pitch Error = " + Pe[0, 0, 0].ToString("F4") + Environment.NewLine;
            // Both bounds are exclusive, so an error equal to Min or Max already fails.
            if(pitch_error<= AlignMethod.PeLimit.Min || AlignMethod.PeLimit.Max <=pitch_error){
                throw new Exception("Pitch Error(Min = " + AlignMethod.PeLimit.Min.ToString("F4") + ", Max = " + AlignMethod.PeLimit.Max.ToString("F4") + ", L = " + pitch_error.ToString("F4") + ")");
            }
            // Each corner is scaled about the data center, rotated by CreatedRotate, shifted by
            // CreatedOffset and compared with its measured corner. Index 0 is corner [0,0] and
            // index 1 is corner [mx,my].
            double x1 = (modData[0,0].X - currCenter.X) * CreatedScale.X;
            double y1 = (modData[0,0].Y - currCenter.Y) * CreatedScale.Y;
            double fx1 = x1*Math.Cos(CreatedRotate.X)-y1*Math.Sin(CreatedRotate.Y) + CreatedOffset.X + currCenter.X;
            double fy1 = x1*Math.Sin(CreatedRotate.X)+y1*Math.Cos(CreatedRotate.Y) + CreatedOffset.Y + currCenter.Y;
            JeX[0, 0, 0] = fx1-modResult[0,0].X;
            JeY[0, 0, 0] = fy1-modResult[0,0].Y;
            // JeR is the straight-line distance made from the X and Y residuals.
            JeR[0, 0, 0] = Math.Sqrt(Math.Pow(JeX[0, 0, 0], 2) + Math.Pow(JeY[0, 0, 0], 2));
            double x2 = (modData[mx,my].X - currCenter.X) * CreatedScale.X;
            double y2 = (modData[mx,my].Y - currCenter.Y) * CreatedScale.Y;
            double fx2 = x2*Math.Cos(CreatedRotate.X) - y2*Math.Sin(CreatedRotate.Y) + CreatedOffset.X + currCenter.X;
            double fy2 = x2*Math.Sin(CreatedRotate.X) + y2*Math.Cos(CreatedRotate.Y) + CreatedOffset.Y + currCenter.Y;

            JeX[0, 0, 1] = fx2 - modResult[mx,my].X;
            JeY[0, 0, 1] = fy2 - modResult[mx,my].Y;
            JeR[0, 0, 1] = Math.Sqrt(Math.Pow(JeX[0, 0, 1], 2) + Math.Pow(JeY[0, 0, 1], 2));
            Messages += "Judge Error Limit  = " + AlignMethod.JeLimit.ToString("F3") + Environment.NewLine;
            Messages += "Judge Error[0, 0, 0] = " + JeX[0, 0, 0].ToString("F4") + ", " + JeY[0, 0, 0].ToString("F4") + ", " + JeR[0, 0, 0].ToString("F4") + Environment.NewLine;
            Messages += "Judge Error[0, 0, 1] = " + JeX[0, 0, 1].ToString("F4") + ", " + JeY[0, 0, 1].ToString("F4") + ", " + JeR[0, 0, 1].ToString("F4") + Environment.NewLine;
            for (int i = 0; i < 2; i++)
            {
                // A distance equal to JeLimit still passes; only a larger one throws.
                if (AlignMethod.JeLimit < JeR[0, 0, i])
                {
                    throw new Exception("Judge Error(Limit = " + AlignMethod.JeLimit.ToString("F4") + ", JE = " + JeR[0, 0, i].ToString("F4") + ")");
                }
            }

            //フレーム中心位置基準補正計算
            if (correctionCenter != null)
            {
                // Moving the reference from DataCenter to correctionCenter shifts PlotCenter by
                // the raw difference d, and the offset gains R·d - d, the rotated minus the
                // unrotated difference. Example: d = (10, 0) at 0.01 rad adds about -0.0005 to
                // CreatedOffset.X and 0.1 to CreatedOffset.Y.
                double dx = correctionCenter.X - DataCenter.X;
                double dy = correctionCenter.Y - DataCenter.Y;
                double xoffset = dx * Math.Cos(CreatedRotate.X) - dy * Math.Sin(CreatedRotate.Y);
                double yoffset = dx * Math.Sin(CreatedRotate.X) + dy * Math.Cos(CreatedRotate.Y);
                PlotCenter.X += dx;
                PlotCenter.Y += dy;
                CreatedOffset.X += (xoffset-dx);
                CreatedOffset.Y += (yoffset-dy);
                Messages += "Corrected Center = " + PlotCenter.X.ToString("F4") + ", " + PlotCenter.Y.ToString("F4") + Environment.NewLine;
                Messages += "Corrected Offset = " + CreatedOffset.X.ToString("F4") + ", " + CreatedOffset.Y.ToString("F4") + Environment.NewLine;
            }

            // Reached only when both the pitch error and the judge errors are within their limits.
            Status = AlignStatus.OK;
        }

        /// <summary>指定された座標を補正演算に基づいて補正した位置を計算します</summary>
        /// <param name="source_p">ソース座標</param>
        /// <returns>補正した位置</returns>
        public override OblelorPointD CreateCorrectedMarkPosition(OblelorPointD source_p)
        {
            throw new Exception("CreateCorrectedMarkPosition() is not implementaed");
        }
    }
}
