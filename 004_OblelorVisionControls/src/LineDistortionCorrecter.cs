/*
 * Corrects geometric distortion in line-camera images by moving every pixel by a per-column
 * horizontal and vertical amount. The amounts come from piecewise-linear tables of distortion
 * points. These tables are built from measured points in CreateCorrections, read from config lines
 * in setParameter, or set to flat defaults in the constructor. finalize then interpolates, smooths
 * and offsets them into one value per column. Run splats each input pixel into float accumulators
 * with bilinear weights and divides by the summed weights. The accumulators persist between calls,
 * so spill past the bottom of one image lands at the top of the next until Clear drops it.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Cognex.VisionPro;
using Oblelor.VisionControls;
using Oblelor.McLibs;

namespace Oblelor.VisionControls
{
    /// <summary>
    /// Corrections for Distortion by Line Camera
    /// </summary>
    public class LineDistortionCorrecter : ConfigFile
    {
        /// <summary>
        /// Orders points by Y; the difference is scaled by 1000 and truncated, so points closer
        /// than 0.001 in Y compare equal.
        /// </summary>
        private static Comparison<OblelorPointD> comparer = (p1, p2) => { return (int)((p1.Y - p2.Y) * 1000); };

        private int width = 12288;
        private int height = 2362;
        /// <summary>
        /// Extra accumulator rows, half above and half below the image, so shifted pixels can leave
        /// the image without leaving the buffer.
        /// </summary>
        private int OVERLAP_LINES = 20;

        // Distortion of Each H&V
        private List<OblelorPointD> distortionH = new List<OblelorPointD>();
        /// <summary>
        /// Both lists hold (column, distortion) points in ascending column order, paired by index;
        /// H is in pixels across, V in lines.
        /// </summary>
        private List<OblelorPointD> distortionV = new List<OblelorPointD>();

        // Correction for Each Pixel Value
        private float[] correctionsH = null;
        private float[] correctionsV = null;

        // Slope of V-Distorsion
        private float slope = 0.0f;

        // Offset
        private float offsetH = 0.0f;
        private float offsetV = 0.0f;

        // Buffer For Correcting
        private float[,] greys = null;
        /// <summary>
        /// greys sums weighted grey levels and rates sums the weights landing in each cell; an
        /// output pixel is their quotient.
        /// </summary>
        private float[,] rates = null;

        /// <summary>
        /// Starts with three zero points at columns 0, width / 2 and width, so every correction is
        /// zero until offsets or new points are applied.
        /// </summary>
        public LineDistortionCorrecter(Size image_size)
        {
            width = image_size.Width;
            height = image_size.Height;

            correctionsH = new float[width];
            correctionsV = new float[width];
            greys = new float[height + OVERLAP_LINES, width];
            rates = new float[height + OVERLAP_LINES, width];

            slope = 0.0f;

            offsetH = 0.0f;
            offsetV = 0.0f;

            // Initialize With Default Distorsion Data (No Correction)
            distortionH.Add(new OblelorPointD(0.0, 0.0));
            distortionH.Add(new OblelorPointD(width / 2, 0.0));
            distortionH.Add(new OblelorPointD(width, 0.0));

            distortionV.Add(new OblelorPointD(0.0, 0.0));
            distortionV.Add(new OblelorPointD(width / 2, 0.0));
            distortionV.Add(new OblelorPointD(width, 0.0));

            // Calculate Corrections
            finalize();
        }



        /// <summary>
        /// Create Correction Data by Results of Measurement
        /// </summary>
        /// <param name="results"></param>
        /// <param name="pitch"></param>
        public void CreateCorrections(List<OblelorPointD> results, double pitch)
        {
            // Convert Absolute Position (Corrdenate of 0 degree ) to Relative Position (Center line is 0)
            List<OblelorPointD> relatives = new List<OblelorPointD>();
            // Starts at 0 and tracks the largest relative X, so the V distortion max_relative - X
            // below is never negative.
            double max_relative = 0.0;
            for (int i = 0; i < results.Count; i++)
            {
                // Measured X runs along the image height and Y along the width, both taken from
                // the centre; height 2362 and X 1170 give relative_x 11.
                double relative_x = height / 2 - results[i].X;
                double relative_y = width / 2 - results[i].Y;

                max_relative = Math.Max(max_relative, relative_x);

                relatives.Add(new OblelorPointD(relative_x, relative_y));
            }

            // Sort by Y Position
            relatives.Sort(comparer);

            // Append Points (To the Left Edge)
            double current_x = relatives[0].X;
            double current_y = relatives[0].Y;
            // Extends the table leftwards with the step of the first two sorted points until Y
            // passes 0; this needs at least two points, and the loop ends only if their Y step is
            // positive.
            double interval_x = relatives[1].X - relatives[0].X;
            double interval_y = relatives[1].Y - relatives[0].Y;
            while (0.0 < current_y)
            {
                current_x -= interval_x;
                current_y -= interval_y;
                relatives.Insert(0, new OblelorPointD(current_x, current_y));
            }

            // Append Points (To Right Edge)
            current_x = relatives[relatives.Count - 1].X;
            current_y = relatives[relatives.Count - 1].Y;
            // Same extrapolation to the right using the last step, until Y reaches width - 1.
            interval_x = relatives[relatives.Count - 1].X - relatives[relatives.Count - 2].X;
            interval_y = relatives[relatives.Count - 1].Y - relatives[relatives.Count - 2].Y;
            while (current_y < width - 1)
            {
                current_x += interval_x;
                current_y += interval_y;
                relatives.Add(new OblelorPointD(current_x, current_y));
            }

            // Modify points to be a pitch(interval of X) is constant
            current_y = relatives[0].Y;
            // Each point gets an evenly spaced column, start + pitch * i; H is how far that column
            // lies from the measured Y, so start 0, pitch 50, i 3 and measured Y 148 give (150,
            // 2).
            distortionH.Clear();
            for (int i = 0; i < relatives.Count; i++)
            {
                distortionH.Add(new OblelorPointD(
                    current_y + pitch * i,
                    current_y + pitch * i - relatives[i].Y));
            }

            // V is how far each point's relative X lies below the largest one.
            distortionV.Clear();
            for (int i = 0; i < relatives.Count; i++)
            {
                distortionV.Add(new OblelorPointD(
                    current_y + pitch * i,
                    max_relative - relatives[i].X));
            }

            // Calculate Corrections
            finalize();
        }



        /// <summary>
        /// Correction
        /// </summary>
        /// <param name="input_image"></param>
        public CogImage8Grey Run(CogImage8Grey input_image, bool forward)
        {
            // Slide Image Vertically (Distorted Image of 0 degree)
            return _slideImage(input_image, forward);
        }



        /// <summary>
        /// Clear
        /// </summary>
        public void Clear()
        {
            // Zeroing both accumulators drops the rows carried over from the previous image, so
            // the next Run starts without spill from it.
            if (greys != null)
                Array.Clear(greys, 0, greys.Length);

            if (rates != null)
                Array.Clear(rates, 0, rates.Length);
        }



        // ==================================================



        protected override void initialize()
        {
            // Empties both tables; setParameter only appends to them.
            distortionH.Clear();
            distortionV.Clear();
        }

        protected override void setParameter(List<string> args)
        {
            // Skips empty lines and lines starting with '#', such as the header that
            // storeParameters writes.
            if (args.Count <= 0)
                return;

            if (args[0][0] == '#')
                return;

            // Reallocates every buffer; the corrections become zero arrays until finalize runs
            // again.
            if (args.Count == 3 && args[0] == "ImageSize")
            {
                width = getInteger(args, 1);
                height = getInteger(args, 2);

                correctionsH = new float[width];
                correctionsV = new float[width];
                greys = new float[height + OVERLAP_LINES, width];
                rates = new float[height + OVERLAP_LINES, width];
            }
            else if (args.Count == 3 && args[0] == "ImageOffset")
            {
                offsetH = (float)getDouble(args, 1);
                offsetV = (float)getDouble(args, 2);
            }
            else if (args.Count == 3 && args[0] == "ImageSlope")
            {
                double px = getDouble(args, 1);
                double pv = getDouble(args, 2);
                // Read as a rise of pv over px columns, so 3.0 over 12288 gives about 0.000244
                // lines per column, or 1.5 lines at column 6144.
                slope = (float)(pv / px);
            }
            else if (args.Count == 3)
            {
                // Any other three-value line is one table point: column, H distortion, V
                // distortion.
                distortionH.Add(new OblelorPointD(getDouble(args, 0), getDouble(args, 1)));
                distortionV.Add(new OblelorPointD(getDouble(args, 0), getDouble(args, 2)));
            }
        }



        /// <summary>
        /// Needs at least one point per table and corrections arrays of length width; columns
        /// between two points get straight-line values.
        /// </summary>
        protected override void finalize()
        {
            float[] correctionX = new float[width];

            // Collection Correction H
            {
                // j carries across segments, so each column is written by the segment containing
                // it; columns left of the first point or at or past the last point are not written
                // here.
                int j = (int)distortionH[0].X;         // Counter for each 'X' position

                for (int i = 0; i < distortionH.Count - 1; i++)
                {
                    // Line through neighbouring points: (0, 0) and (100, 2) give a = 0.02 and b =
                    // 0, so column 50 gets 1.0.
                    double a = (distortionH[i + 1].Y - distortionH[i].Y) / (distortionH[i + 1].X - distortionH[i].X);
                    double b = distortionH[i].Y - a * distortionH[i].X;

                    for (; j < (int)distortionH[i + 1].X; j++)
                    {
                        if (0 <= j && j < width)
                        {
                            correctionX[j] = (float)(a * j + b);
                        }
                    }
                }

                // Smoothing
                correctionsH[0] = correctionX[0];

                // Three-column moving average; the two end columns are copied without smoothing.
                for (int i = 1; i < width - 1; i++)
                {
                    correctionsH[i] = (correctionX[i - 1] + correctionX[i] + correctionX[i + 1]) / 3.0f;
                }

                correctionsH[width - 1] = correctionX[width - 1];
            }

            // Collection Correction V
            {
                int j = (int)distortionV[0].X;         // Counter for each 'X' position

                for (int i = 0; i < distortionV.Count - 1; i++)
                {
                    double a = (distortionV[i + 1].Y - distortionV[i].Y) / (distortionV[i + 1].X - distortionV[i].X);
                    double b = distortionV[i].Y - a * distortionV[i].X;

                    for (; j < (int)distortionV[i + 1].X; j++)
                    {
                        if (0 <= j && j < width)
                        {
                            correctionX[j] = (float)(a * j + b);
                        }
                    }
                }

                // Smoothing
                correctionsV[0] = correctionX[0];

                for (int i = 1; i < width - 1; i++)
                {
                    correctionsV[i] = (correctionX[i - 1] + correctionX[i] + correctionX[i + 1]) / 3.0f;
                }

                correctionsV[width - 1] = correctionX[width - 1];
            }

            {
                // Enable Offset ('correctionsH' First is 0)
                float offset_h = correctionsH[0];
                // Shifts the whole curve so that column 0 gets exactly offsetH.
                for (int i = 0; i < correctionsH.Length; i++)
                    correctionsH[i] = correctionsH[i] - offset_h + offsetH;

                // Enable Offset ('correctionsV' First is 0)
                float offset_v = correctionsV[0];
                for (int i = 0; i < correctionsV.Length; i++)
                {
                    // Same zeroing at column 0, plus offsetV and a linear tilt of slope lines per
                    // column.
                    correctionsV[i] = correctionsV[i] - offset_v + offsetV + slope * i;

                    // _slideImage writes one row below lv, which lies within |correction| rows of
                    // line + 10, so keeping the correction under 9 keeps edge_v and edge_v + 1
                    // inside the height + 20 rows.
                    if (OVERLAP_LINES / 2 - 1 <= Math.Abs(correctionsV[i]))
                        throw new Exception("Correction(V) is too Large, Limit = Abs(" + OVERLAP_LINES / 2 + ")");
                }
            }
        }



        protected override void storeParameters(StreamWriter writer)
        {
            writer.WriteLine("# Created on " + DateTime.Now.ToString());
            writer.WriteLine("ImageSize, " + width + ", " + height);
            writer.WriteLine("ImageOffset, " + offsetH.ToString("F4") + ", " + offsetV.ToString("F4"));
            // Written as the width and the total rise across it, so setParameter's pv / px reads
            // back the same slope.
            writer.WriteLine("ImageSlope, " + width + ", " + ((double)slope * width).ToString("F6"));

            // Pairs the tables by index; every path that fills them adds to both together, so
            // their lengths and columns match.
            for (int i = 0; i < distortionH.Count; i++)
                writer.WriteLine(
                    distortionH[i].X.ToString("F4") + ", " +
                    distortionH[i].Y.ToString("F4") + ", " +
                    distortionV[i].Y.ToString("F4"));
        }



        // ==================================================



        private unsafe CogImage8Grey _slideImage(CogImage8Grey input_image, bool forward)
        {
            // The accumulators are sized by ImageSize, which must equal the size of each image
            // passed in.
            if (
                input_image.Height + OVERLAP_LINES != greys.GetLength(0) ||
                input_image.Width != greys.GetLength(1)
                )
                throw new Exception("Bad Image Size(" + input_image.Width + " x " + input_image.Height +
                    ") or Settings(" + greys.GetLength(1) + " x " + (greys.GetLength(0) - OVERLAP_LINES) + ")");

            CogImage8Grey output_image = new CogImage8Grey(input_image.Width, input_image.Height);

            // Pixel (line, pixel) is addressed as pixels * line + pixel in both images.
            byte* input = (byte*)input_image.Get8GreyPixelMemory(CogImageDataModeConstants.ReadWrite,
                0, 0, input_image.Width, input_image.Height).Scan0;
            byte* output = (byte*)output_image.Get8GreyPixelMemory(CogImageDataModeConstants.ReadWrite,
                0, 0, output_image.Width, output_image.Height).Scan0;

            // Control Buffers for cross the seam
            int lines = greys.GetLength(0);
            int pixels = greys.GetLength(1);

            // Slide (Move to Upper Line)
            for (int line = 0; line < OVERLAP_LINES / 2; line++)
            {
                for (int pixel = 0; pixel < pixels; pixel++)
                {
                    // Rows height + 10 to height + 19 hold spill from the bottom of the last
                    // image; moving them to rows 10 to 19, the first output rows, joins it to the
                    // top of this one.
                    greys[line + OVERLAP_LINES / 2, pixel] = greys[line + lines - OVERLAP_LINES / 2, pixel];
                    rates[line + OVERLAP_LINES / 2, pixel] = rates[line + lines - OVERLAP_LINES / 2, pixel];
                }
            }

            // Clear Unused Buffer of Upper Line
            for (int line = 0; line < lines; line++)
            {
                // Every row except the carry-over is zeroed, including rows 0 to 9, whose upward
                // spill is never output.
                if (OVERLAP_LINES / 2 <= line && line < OVERLAP_LINES)
                    continue;
                for (int pixel = 0; pixel < pixels; pixel++)
                {
                    greys[line, pixel] = 0.0f;
                    rates[line, pixel] = 0.0f;
                }
            }

            // Correct Lines
            for (int line = 0; line < lines - OVERLAP_LINES; line++)
            {
                for (int pixel = 0; pixel < pixels; pixel++)
                {
                    int grey = input[pixels * line + pixel];

                    float lh = pixel + correctionsH[pixel];
                    float lv = (forward) ?
                        line + OVERLAP_LINES / 2 + correctionsV[pixel] : 
                        line + OVERLAP_LINES / 2 - correctionsV[pixel];

                    int edge_h = (int)lh;
                    int edge_v = (int)lv;

                    // Bilinear split: lh 100.3 gives edge_h 100, ph0 0.7 and ph1 0.3; the four
                    // products always sum to 1.
                    float ph0 = edge_h + 1 - lh;
                    float ph1 = 1.0f - ph0;
                    float pv0 = edge_v + 1 - lv;
                    float pv1 = 1.0f - pv0;

                    // Weights beyond the left or right edge are dropped; rows need no check
                    // because of the V limit in finalize.
                    if (0 <= edge_h && edge_h < pixels)
                    {
                        greys[edge_v, edge_h] += grey * pv0 * ph0;
                        rates[edge_v, edge_h] += pv0 * ph0;
                    }
                    if (0 <= edge_h + 1 && edge_h + 1 < pixels)
                    {
                        greys[edge_v, edge_h + 1] += grey * pv0 * ph1;
                        rates[edge_v, edge_h + 1] += pv0 * ph1;
                    }
                    if (0 <= edge_h           && edge_h     < pixels)
                    {
                        greys[edge_v + 1, edge_h] += grey * pv1 * ph0;
                        rates[edge_v + 1, edge_h] += pv1 * ph0;
                    }
                    if (0 <= edge_h + 1 && edge_h + 1 < pixels)
                    {
                        greys[edge_v + 1, edge_h + 1] += grey * pv1 * ph1;
                        rates[edge_v + 1, edge_h + 1] += pv1 * ph1;
                    }
                }
            }

            // Preview
            for (int line = 0; line < lines - OVERLAP_LINES; line++)
            {
                for (int pixel = 0; pixel < pixels; pixel++)
                {
                    // Divides the summed grey by the summed weight; buffer rows from 10 on are
                    // output, and the rows below them stay for the next call.
                    output[pixels * line + pixel] =
                       (byte)(greys[line + OVERLAP_LINES / 2, pixel] / rates[line + OVERLAP_LINES / 2, pixel]);
                }
            }

            return output_image;
        }
    }
}
