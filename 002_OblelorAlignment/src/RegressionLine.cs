/*
 * Fits a least-squares line y = slope·x + intercept through the given points.
 */
using System;
using System.Collections.Generic;
using Oblelor.McLibs;

namespace Oblelor.Alignment
{
    public class RegressionLine
    {
        //###########################################################################
        //	Function	：	傾き計算
        //	Argument	：	pos				計算する座標
        //                  slope           傾き
        //                  intercept       Y切片
        //	Explanation	：	回帰直線で近似
        //###########################################################################
        public static void CreateSlope(List<OblelorPointD> pos, out double slope, out double intercept) 
        {
            double xp = 0.0, yp = 0.0;
            for (int i = 0; i < pos.Count; i++)
            {
                xp = xp + pos[i].X;
                yp = yp + pos[i].Y;
            }
            // An empty list gives 0/0 here, so both means, and with them the intercept, become
            // NaN.
            xp = xp / pos.Count;
            yp = yp / pos.Count;

            double den = 0.0, asu = 0.0;
            for (int i = 0; i < pos.Count; i++)
            {
                asu = asu + ((pos[i].X - xp) * (pos[i].Y - yp));
                den = den + (Math.Pow((pos[i].X - xp), 2.0));
            }
            // den is zero when all X values are equal; the slope is then set to 50000000.0 instead
            // of dividing. Example: (0,1) and (2,5) give means 1 and 3, asu 4, den 2, slope 2,
            // intercept 1.
            slope = (den == 0 ? 50000000.0 : (asu / den));
            intercept = yp - (slope * xp);

        }
    }
}
