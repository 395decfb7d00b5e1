using System;
using Oblelor.VisionControls;
using Oblelor.McLibs;
using Oblelor.CommonControls;

namespace Oblelor.Alignment
{
    /// <summary>
    /// Wrong mount of Camera is Calibrated.
    /// </summary>
    public class CameraSight
    {
        double th = 0.0;
        public string Messages;

        /// <summary>
        /// With debug set, the tilt is forced to zero and Messages is left as it was, so the marks
        /// are neither checked nor logged.
        /// </summary>
        public void createSlope(OblelorPointD p1, OblelorPointD p2, double xpitch, double ypitch, bool debug)
        {
            if (debug == true) 
            { 
                th = 0.0;
                return;
            }
            else
            { 
                Messages = "CameraSight, P1, " + p1.ToString(4) + ", P2, " + p2.ToString(4) + ", XP, " +
                            xpitch.ToString("F4") + ", YP, " + ypitch.ToString("F4")+
                            System.Environment.NewLine;
                
                // The marks must be apart in X to at least three decimals, or neither slope
                // formula can divide by the X gap.
                if (Math.Round(p2.X - p1.X,3) == 0.0)
                {
                    throw new Exception("Wrong Camera Scale Marks, P1 = (" + p1.X.ToString("F4") + ", " + p1.Y.ToString("F4") + "), P2 = (" +
                                                    p2.X.ToString("F4") + ", " + p2.Y.ToString("F4") + ")");
                }
                else if (Math.Abs(p2.Y - p1.Y) < ypitch / 2.0)
                {
                    th = Math.Atan((p2.Y - p1.Y) / (p2.X - p1.X));
                    Messages = Messages + "CameraSight, TH1, " + th.ToString("F7") + System.Environment.NewLine;
                }
                else
                { 
                    /*
                     * 毫米单位轴线下机械精度
                     * x = cos(th)*X + sin(th)*Y + p
                     * y = -sin(th)*X + cos(th)*Y - q
                     * =>
                     * (X2-X1)*y - (Y2-Y1)*x + D = 0
                     * m = sin(th), n = cos(th) 
                     * (x2-x1)*n - (y2-y1)*m + D = 0
                     * n^2 + m^2 = 1
                     * */
                    OblelorPointD po = new OblelorPointD(p2.X - p1.X, p2.Y - p1.Y);
                    // Solves dx*m + dy*n = xpitch with m^2 + n^2 = 1, which reduces to a*m^2 -
                    // 2*xpitch*dx*m + (xpitch^2 - dy^2) = 0, as the marks lie xpitch apart in X
                    // once the tilt is taken out. Only the root with the plus sign is taken. A
                    // negative discriminant makes Sqrt return NaN, and the NaN carries through to th.
                    double a = po.X * po.X + po.Y * po.Y;
                    double b = -xpitch * po.X;
                    double c = xpitch * xpitch - Math.Pow(po.Y, 2);
                    double m = (-b + Math.Sqrt(b * b - a * c)) / a;
                    // dy is not zero here, because this branch needs |dy| >= ypitch / 2.
                    double n = (xpitch - po.X * m) / po.Y;
                    // m is the cosine and n the sine of the tilt here, so atan(n/m) is the tilt
                    // itself, as in the same-row branch.
                    th = Math.Atan(n / m);
                    Messages = Messages + "CameraSight, TH2, " + th.ToString("F7") + System.Environment.NewLine;                   
                }
            }
        }

        public double Th { get { return th; } }

        /// <summary>
        /// Rotates the point by -th and takes th off its rotation. Messages is overwritten, so the
        /// text from createSlope is lost.
        /// </summary>
        public MarkResult correct(MarkResult p)
        {
            MarkResult pc = new MarkResult(p.X * Math.Cos(-th) - p.Y * Math.Sin(-th),
                                           p.X * Math.Sin(-th) + p.Y * Math.Cos(-th),
                                           p.Scaling, p.Rotation - th, p.Score, p.Type);
            Messages = "CameraSight : P = " + p.ToString()+", PC = "+ pc.ToString() + System.Environment.NewLine;
            return pc;
        }
    }
}
