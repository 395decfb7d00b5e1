/*
 * Keeps a list of reference marks along a camera travel scale, turns a mark measured after a known
 * move into a per-camera origin, and turns later measurements into alignment positions through
 * that origin. SetScalePitch must run first, because it sets the pitch and mark count that
 * SetDefault, SetCameraPosition and the mark adjusters depend on. Marks comes either from
 * SetDefault or from two-field records through the ConfigFile hooks, and can then be corrected in
 * place. SetCameraPosition writes CamOrigin for one camera and GetMarkPosition reads it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Oblelor.McLibs;
using Oblelor.VisionControls;

namespace Oblelor.Alignment
{
    /// <summary>
    /// Class CameraScale.
    /// Implements the <see cref="Oblelor.McLibs.ConfigFile" />
    /// </summary>
    /// <seealso cref="Oblelor.McLibs.ConfigFile" />
    public class CameraScale : ConfigFile
    {
        public OblelorPointD Origin = new OblelorPointD();
        public OblelorPointD Offset = new OblelorPointD();
        /// <summary>
        /// Scale marks in travel order; SetDefault places mark k at Y = k times the pitch.
        /// </summary>
        public List<OblelorPointD> Marks = new List<OblelorPointD>();
        /// <summary>
        /// One origin per camera, so only camera numbers 0 to 3 index it. The constructor fills
        /// every slot so that X and Y can be assigned in place.
        /// </summary>
        public OblelorPointD[] CamOrigin = new OblelorPointD[4];
        /// <summary>
        /// Log text; SetCameraPosition and GetMarkPosition each start it afresh, so it holds only
        /// the latest call.
        /// </summary>
        public string Messages = "";
        double markPitch = 0;
        int markNum = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraScale"/> class.
        /// </summary>
        public CameraScale()
            : base()
        {
            for (int i = 0; i < CamOrigin.Length; i++)
            {
                CamOrigin[i] = new OblelorPointD();
            }
        }

        /// <summary>
        /// Sets the scale pitch.
        /// </summary>
        /// <param name="pitch">The pitch.</param>
        /// <param name="len">The length.</param>
        /// <exception cref="Exception"></exception>
        public void SetScalePitch(double pitch, double len)
        {
            // The count below and the mark search in SetCameraPosition both divide by the pitch.
            if (pitch == 0)
            {
                throw new Exception("Wrong Camera Scale Pitch");
            }

            // Marks needed to cover len, rounded to nearest, plus one for the mark at zero: pitch
            // 2 and len 100 give (int)(50 + 0.5) + 1 = 51. Marks itself is not rebuilt until
            // SetDefault runs.
            int markCount = (int)(len/pitch +0.5) + 1;
            markPitch = pitch;
            if (markNum != markCount)
            {
                markNum = markCount;
            }
        }

        /// <summary>
        /// Gets the pitch.
        /// </summary>
        /// <value>The pitch.</value>
        public double Pitch
        {
            get { return markPitch; }
        }

        /// <summary>
        /// Sets the default.
        /// </summary>
        public void SetDefault()
        {
            Marks.Clear();
            // Pitch 2 with 51 marks gives points (0, 0), (0, 2), ... (0, 100).
            for (int i = 0; i < markNum; i++)
            {
                Marks.Add(new OblelorPointD(0, i * markPitch));
            }
        }

        /// <summary>
        /// Sets the camera position.
        /// </summary>
        /// <param name="camno">The camno.</param>
        /// <param name="len">The length.</param>
        /// <param name="pos">The position.</param>
        /// <exception cref="Exception"></exception>
        public void SetCameraPosition(int camno, double len, MarkResult pos)
        {
            // Candidate readings are the image Y each of ten nominal marks would show after a move
            // of len, starting five marks below it.
            double[] readings = new double[10];
            // Pitch 2 and len 21 give ind0 = 10 - 5 = 5, so the readings are 10 - 21, 12 - 21, ...
            // that is -11, -9, ... 7.
            int ind0 = (int)(len / markPitch) - (readings.Length / 2);
            if(ind0 < 0)
            {
                ind0 = 0;
            }
            
            for (int i = 0; i < readings.Length; i++)
            {
                readings[i] = (ind0 + i)*markPitch - len;
            }
            int ind1 = 0;
            // The nearest reading wins, the first on a tie. Measured Y -1.2 picks i = 5 (reading
            // -1), giving mark 5 + 5 = 10.
            double nearestDiff = Math.Abs(pos.Y - readings[0]);
            for (int i = 1; i < readings.Length; i++)
            {
                if (Math.Abs(pos.Y - readings[i]) < nearestDiff)
                {
                    nearestDiff = Math.Abs(pos.Y - readings[i]);
                    ind1 = i;
                }
            }
            ind0 += ind1;
            // The chosen mark must exist in Marks, so an empty list always throws.
            if ((ind0 < 0)||(ind0 >= Marks.Count))
            {
                throw new Exception("Bad Camera Scale Origin(total index = " + Marks.Count + ", required index = " + ind0 + ")");
            }

            Messages = "CameraScale : Setting Camera Position" + System.Environment.NewLine;
            Messages += "CameraScale : Camera" + camno.ToString() + " Move Length, " + len + System.Environment.NewLine;
            Messages += "CameraScale : Mark No, " + ind0.ToString() + ", Mark Num " + markNum.ToString() + System.Environment.NewLine;
            Messages += "CameraScale : Scale Position , " + Marks[ind0].X.ToString("F4") + ", " + Marks[ind0].Y.ToString("F4") + System.Environment.NewLine;

            Messages += "CameraScale : Camera Offset, " + Offset.X.ToString("F4") + ", " + Offset.Y.ToString("F4") + System.Environment.NewLine;
            Messages += "CameraScale : Input Position, " + pos.X.ToString("F4") + ", " + pos.Y.ToString("F4") + System.Environment.NewLine;
            // The search uses nominal pitch positions, but the origin uses the stored, possibly
            // corrected mark: origin = Origin + mark + Offset - measured position.
            CamOrigin[camno].X = Origin.X + Marks[ind0].X + Offset.X - pos.X;
            CamOrigin[camno].Y = Origin.Y + Marks[ind0].Y + Offset.Y - pos.Y;
            Messages += "CameraScale : Scale Origin " + camno + ", " + CamOrigin[camno].X.ToString("F3") + ", " + CamOrigin[camno].Y.ToString("F3") + System.Environment.NewLine;
        }

        /// <summary>
        /// Gets the mark position.
        /// </summary>
        /// <param name="camno">The camera no.</param>
        /// <param name="dx">The dx.</param>
        /// <param name="Values">The result.</param>
        public MarkResult GetMarkPosition(int camno, double dx, MarkResult Values)
        {
            Messages = "CameraScale : Getting Mark Position" + System.Environment.NewLine;
            Messages += "CameraScale : Camera Origin[" + camno + "] = "
                    + CamOrigin[camno].X.ToString("F4") + ", " + CamOrigin[camno].Y.ToString("F4")
                    + ", Mark Result = " + Values.ToString()
                    + ", Dx = " + dx + System.Environment.NewLine;

            // Origin (10, 5), measurement (0.3, -0.2) and dx 2 give (8.3, 4.8). Scaling, rotation,
            // score and type pass through unchanged.
            MarkResult rt = new MarkResult(CamOrigin[camno].X + Values.X - dx,
                CamOrigin[camno].Y + Values.Y, Values.Scaling, Values.Rotation, Values.Score, Values.Type);

            Messages += "CameraScale : Mesured Position = " + Values.X.ToString("F4")
                    + ", " + Values.Y.ToString("F4") + ", " + Values.Scaling.ToString("F4") + ", " + Values.Score.ToString("F2")
                    + System.Environment.NewLine;
            Messages += "CameraScale : Alignment Position = " + rt.X.ToString("F4")
                  + ", " + rt.Y.ToString("F4")
                  + System.Environment.NewLine;
            return rt;
        }


        public void SkewMarks(double sk)
        {
            // All three adjusters change only the first min(Marks.Count, markNum) marks. Skew
            // shears X by Y: sk 0.001 moves a mark at Y 100 by 0.1 in X.
            int cnt = Marks.Count < markNum ? Marks.Count : markNum;
            for (int k = 0; k < cnt; k++)
            {
                Marks[k].X = Marks[k].X + sk * Marks[k].Y;
            }
        }

        public void ScaleMarks(double sc)
        {
            // Only Y changes, so sc 1.001 moves Y 100 to 100.1.
            int cnt = Marks.Count < markNum ? Marks.Count : markNum;
            for (int k = 0; k < cnt; k++)
            {
                Marks[k].Y = Marks[k].Y * sc;
            }
        }

        public void OffsetMarks(OblelorPointD off)
        {
            int cnt = Marks.Count < markNum ? Marks.Count : markNum;
            for (int k = 0; k < cnt; k++)
            {
                Marks[k].X += off.X;
                Marks[k].Y += off.Y;
            }
        }

        protected override void initialize()
        {
            // Empties Marks so that records passed to setParameter afterwards rebuild it from
            // nothing.
            Marks.Clear();
        }

        protected override void setParameter(List<string> args)
        {
            // Each record is exactly one mark, X then Y, appended in arrival order.
            if (args.Count == 2)
            {
                Marks.Add(new OblelorPointD(getDouble(args, 0), getDouble(args, 1)));
            }
            else
            {
                throw new Exception("Wrong Camera Scale Data, " + args[0]);
            }
        }


        protected override void storeParameters(StreamWriter writer)
        {
            // Writes one line per mark, in list order, with both coordinates to four decimals.
            for (int i = 0; i < Marks.Count; i++)
            {
                writer.WriteLine(Marks[i].X.ToString("F4") + ", " + Marks[i].Y.ToString("F4"));
            }
        }
    }
}
