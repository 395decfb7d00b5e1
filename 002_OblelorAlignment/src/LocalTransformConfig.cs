/*
 * Builds area rectangles, group ranges and, per area and group, lists of local zones, centres,
 * scales, offsets and rotations from text records, then answers lookups against them. setParameter
 * dispatches each record on its first field and its field count. Each local record has a short
 * form that always lands in area 0 and a long form with an explicit area number. Area and group
 * numbers must arrive in order and never go back. GetScaleNo picks a group from a measured scale,
 * the GetLocal getters return new arrays for one area and group, and GetCornerOffset and
 * GetMarkOffset give each point the offset of its nearest local centre.
 */
using System.Collections.Generic;

namespace Oblelor.Alignment
{
    using System;
    using Oblelor.McLibs;

    /// <summary>
    ///     Class LocalTransformConfig.
    ///     Implements the <see cref="Oblelor.McLibs.ConfigFile" />
    /// </summary>
    /// <seealso cref="Oblelor.McLibs.ConfigFile" />
    public class LocalTransformConfig : ConfigFile
    {
        /// <summary>
        /// Area rectangles by area number; setParameter accepts them only in order 0, 1, 2 and so
        /// on.
        /// </summary>
        public List<OblelorRegionD> AreaRegion = new List<OblelorRegionD>();
        /// <summary>
        /// Group ranges searched by GetScaleNo; the list position is the group number.
        /// </summary>
        List<OblelorRegionD> ScaleRegion = new List<OblelorRegionD>();

        /// <summary>
        /// Each nested list is indexed [area][group][entry]. GetCornerOffset and GetMarkOffset read
        /// entry i of LocalCenter together with entry i of LocalOffset, with the count taken from
        /// LocalRotate.
        /// </summary>
        List<List<List<OblelorRegionD>>> localZone = new List<List<List<OblelorRegionD>>>();
        List<List<List<OblelorPointD>>> localCenter = new List<List<List<OblelorPointD>>>();
        List<List<List<OblelorPointD>>> localScale = new List<List<List<OblelorPointD>>>();
        List<List<List<OblelorPointD>>> localOffset = new List<List<List<OblelorPointD>>>();
        List<List<List<double>>> localRotate = new List<List<List<double>>>();

        /// <summary>
        ///     Initializes a new instance of the <see cref="LocalTransformConfig" /> class.
        /// </summary>
        public LocalTransformConfig()
            : base()
        {
        }

        /// <inheritdoc cref="ConfigFile.initialize"/>
        protected override void initialize() 
        {
            // Only the five nested lists are replaced; AreaRegion and ScaleRegion keep whatever
            // entries they already hold.
            localZone = new List<List<List<OblelorRegionD>>>();
            localCenter = new List<List<List<OblelorPointD>>>();
            localScale = new List<List<List<OblelorPointD>>>();
            localOffset = new List<List<List<OblelorPointD>>>();
            localRotate = new List<List<List<double>>>();
        }
        
        /// <inheritdoc cref="ConfigFile.setParameter"/>
        protected override void setParameter(List<string> args) 
        {
            // 0,1,2,3         4
            // Area No., Min X, Min Y, Max X, Max Y
            if((args.Count == 6)&&(args[0] == "AreaRegion"))
            {
                // Area numbers must arrive as 0, 1, 2 with no gap or repeat: with two areas
                // stored, only 2 is accepted and anything else throws.
                int areano = getInteger(args, 1);
                double minx = getDouble(args, 2);
                double miny = getDouble(args, 3);
                double maxx = getDouble(args, 4);
                double maxy = getDouble(args, 5);
                if (areano != AreaRegion.Count)
                {
                    throw new Exception("Bad Area Number Order of AreaRegion, Area No = " + areano);
                }

                AreaRegion.Add(new OblelorRegionD(minx, miny, maxx, maxy));
                return;
            }

            // 0,1,2,3         4
            // Scale No., Min X, Min Y, Max X, Max Y
            if ((args.Count == 6) && (args[0] == "GroupTransform"))
            {
                int scaleno = getInteger(args, 1);
                double minx = getDouble(args, 2);
                double miny = getDouble(args, 3);
                double maxx = getDouble(args, 4);
                double maxy = getDouble(args, 5);
                // If no area was given before the first group, a default area (0, 0)-(640, 540) is
                // added so that area 0 exists.
                if (AreaRegion.Count == 0)
                {
                    AreaRegion.Add(new OblelorRegionD(0, 0, 640, 540));
                }
                // Group numbers follow the same strict order as area numbers.
                if (scaleno != ScaleRegion.Count)
                {
                    throw new Exception("Bad Scale Number Order of GroupTransform, Scale No = " + scaleno);
                }

                ScaleRegion.Add(new OblelorRegionD(minx, miny, maxx, maxy));
                return;
            }

            // 0,1,2,3,        4
            // Scale No., Zone No., Min X, Min Y, Max X, Max Y
            if ((args.Count == 7) && (args[0] == "LocalZone"))
            {
                int scaleno = getInteger(args, 1);
                int zoneno = getInteger(args, 2);
                double minx = getDouble(args, 3);
                double miny = getDouble(args, 4);
                double maxx = getDouble(args, 5);
                double maxy = getDouble(args, 6);

                // The short form always uses area 0. That area's list is created on first use, so
                // a later long-form record for area 0 continues it and one for area 1 opens the
                // next area.
                if (localZone.Count == 0)
                {
                    localZone.Add(new List<List<OblelorRegionD>>());
                }
                // A group number equal to the group count opens a new group, one less appends to
                // the latest group, and any other throws. With groups 0 and 1 open, 1 appends, 2
                // opens group 2 and 0 throws, so a finished group cannot be reopened.
                if (scaleno == localZone[0].Count)
                {
                    localZone[0].Add(new List <OblelorRegionD>());
                }
                else if(scaleno != (localZone[0].Count - 1))
                {
                    throw new Exception("Bad Group Number of LocalZone, Scale No = " + scaleno);
                }

                // The zone number is read, but the slot comes from arrival order, so a group's
                // zones must be listed in the order they are to be indexed.
                localZone[0][scaleno].Add(new OblelorRegionD(minx, miny, maxx, maxy));
                return;
            }

            // 0,1,2,3,4,      5
            // Area No., Scale No., Zone No., Min X, Min Y, Max X, Max Y
            if ((args.Count == 8) && (args[0] == "LocalZone"))
            {
                int areano = getInteger(args, 1);
                int scaleno = getInteger(args, 2);
                int zoneno = getInteger(args, 3);
                double minx = getDouble(args, 4);
                double miny = getDouble(args, 5);
                double maxx = getDouble(args, 6);
                double maxy = getDouble(args, 7);

                // The long form applies the open-or-continue rule to the area number too. All
                // records of one area for this record type must therefore be contiguous before the
                // next area starts.
                if (areano == localZone.Count)
                {
                    localZone.Add(new List<List<OblelorRegionD>>());
                }
                else if (areano != (localZone.Count - 1))
                {
                    throw new Exception("Bad Area Number of LocalZone, Area No = " + areano);
                }

                // The group number is then checked against that area's own group list under the
                // same rule.
                if (scaleno == localZone[areano].Count)
                {
                    localZone[areano].Add(new List<OblelorRegionD>());
                }
                else if (scaleno != (localZone[areano].Count - 1))
                {
                    throw new Exception("Bad Group Number of LocalZone, Scale No = " + scaleno);
                }

                localZone[areano][scaleno].Add(new OblelorRegionD(minx, miny, maxx, maxy));
                return;
            }

            // 0,1,2,3,       4
            // Scale No., Mark No., Pos X, Pos Y (in Area[0])
            if ((args.Count == 5) && (args[0] == "LocalCenter"))
            {
                // LocalCenter, LocalScale, LocalOffset and LocalRotate repeat the LocalZone rules
                // in both forms, each on its own nested list. Their mark number is read but does
                // not place the entry.
                int scaleno = getInteger(args, 1);
                int markno = getInteger(args, 2);
                double posx = getDouble(args, 3);
                double posy = getDouble(args, 4);

                if (localCenter.Count == 0)
                {
                    localCenter.Add(new List<List<OblelorPointD>>());
                }
                if (scaleno == localCenter[0].Count)
                {
                    localCenter[0].Add(new List<OblelorPointD>());
                }
                else if (scaleno != (localCenter[0].Count - 1))
                {
                    throw new Exception("Bad Group Number of LocalCenter, Scale No = " + scaleno);
                }

                localCenter[0][scaleno].Add(new OblelorPointD(posx, posy));
                return;
            }

            // 0,1,2,3,4,      5
            // Area No., Scale No., Mark No., Pos X, Pos Y
            if ((args.Count == 6) && (args[0] == "LocalCenter"))
            {
                int areano = getInteger(args, 1);
                int scaleno = getInteger(args, 2);
                int markno = getInteger(args, 3);
                double posx = getDouble(args, 4);
                double posy = getDouble(args, 5);

                if (areano == localCenter.Count)
                {
                    localCenter.Add(new List<List<OblelorPointD>>());
                }
                else if (areano != (localCenter.Count - 1))
                {
                    throw new Exception("Bad Area Number of LocalCenter, Area No = " + areano);
                }

                if (scaleno == localCenter[areano].Count)
                {
                    localCenter[areano].Add(new List<OblelorPointD>());
                }
                else if (scaleno != (localCenter[areano].Count - 1))
                {
                    throw new Exception("Bad Group Number of LocalCenter, Scale No = " + scaleno);
                }

                localCenter[areano][scaleno].Add(new OblelorPointD(posx, posy));
                return;
            }

            // 0,1,2,3,       4           
            // Scale No., Mark No., Pitch X, Pitch Y (in Area[0])
            if ((args.Count == 5) && (args[0] == "LocalScale"))
            {
                int scaleno = getInteger(args, 1);
                int markno = getInteger(args, 2);
                double posx = getDouble(args, 3);
                double posy = getDouble(args, 4);

                if (localScale.Count == 0)
                {
                    localScale.Add(new List<List<OblelorPointD>>());
                }
                if (scaleno == localScale[0].Count)
                {
                    localScale[0].Add(new List<OblelorPointD>());
                }
                else if (scaleno != (localScale[0].Count - 1))
                {
                    throw new Exception("Bad Group Number of LocalScale, Scale No = " + scaleno);
                }

                localScale[0][scaleno].Add(new OblelorPointD(posx, posy));
                return;
            }

            // 0,1,2,3,4,      5
            // Area No., Scale No., Mark No., Pitch X, Pitch Y
            if ((args.Count == 6) && (args[0] == "LocalScale"))
            {
                int areano = getInteger(args, 1);
                int scaleno = getInteger(args, 2);
                int markno = getInteger(args, 3);
                double posx = getDouble(args, 4);
                double posy = getDouble(args, 5);

                if (areano == localScale.Count)
                {
                    localScale.Add(new List<List<OblelorPointD>>());
                }
                else if (areano != (localScale.Count - 1))
                {
                    throw new Exception("Bad Area Number of LocalScale, Area No = " + areano);
                }

                if (scaleno == localScale[areano].Count)
                {
                    localScale[areano].Add(new List<OblelorPointD>());
                }
                else if (scaleno != (localScale[areano].Count - 1))
                {
                    throw new Exception("Bad Group Number of LocalScale, Scale No = " + scaleno);
                }

                localScale[areano][scaleno].Add(new OblelorPointD(posx, posy));
                return;
            }

            // 1,2,3,    4                  
            // Scale No., Mark No., OffsetX, OffsetY (in Area[0])
            if ((args.Count == 5) && (args[0] == "LocalOffset"))
            {
                int scaleno = getInteger(args, 1);
                int markno = getInteger(args, 2);
                double posx = getDouble(args, 3);
                double posy = getDouble(args, 4);

                if (localOffset.Count == 0)
                {
                    localOffset.Add(new List<List<OblelorPointD>>());
                }
                if (scaleno == localOffset[0].Count)
                {
                    localOffset[0].Add(new List<OblelorPointD>());
                }
                else if (scaleno != (localOffset[0].Count - 1))
                {
                    throw new Exception("Bad Group Number of LocalOffset, Scale No = " + scaleno);
                }

                localOffset[0][scaleno].Add(new OblelorPointD(posx, posy));
                return;
            }

            // 0,1,2,3,4,      5
            // Area No., Scale No., Mark No., OffsetX, OffsetY
            if ((args.Count == 6) && (args[0] == "LocalOffset"))
            {
                int areano = getInteger(args, 1);
                int scaleno = getInteger(args, 2);
                int markno = getInteger(args, 3);
                double posx = getDouble(args, 4);
                double posy = getDouble(args, 5);

                if (areano == localOffset.Count)
                {
                    localOffset.Add(new List<List<OblelorPointD>>());
                }
                else if (areano != (localOffset.Count - 1))
                {
                    throw new Exception("Bad Area Number of LocalOffset, Area No = " + areano);
                }

                if (scaleno == localOffset[areano].Count)
                {
                    localOffset[areano].Add(new List<OblelorPointD>());
                }
                else if (scaleno != (localOffset[areano].Count - 1))
                {
                    throw new Exception("Bad Group Number of LocalOffset, Scale No = " + scaleno);
                }

                localOffset[areano][scaleno].Add(new OblelorPointD(posx, posy));
                return;
            }
    
            // 0,1,2,3          
            // Scale No., Mark No., angle (in Area[0])
            if ((args.Count == 4) && (args[0] == "LocalRotate"))
            {
                // A rotation is one value rather than a point, so its short form has four fields
                // and its long form five.
                int scaleno = getInteger(args, 1);
                int markno = getInteger(args, 2);
                double rotation = getDouble(args, 3);

                if (localRotate.Count == 0)
                {
                    localRotate.Add(new List<List<double>>());
                }
                if (scaleno == localRotate[0].Count)
                {
                    localRotate[0].Add(new List<double>());
                }
                else if (scaleno != (localRotate[0].Count - 1))
                {
                    throw new Exception("Bad Group Number of LocalRotate, Scale No = " + scaleno);
                }

                localRotate[0][scaleno].Add(rotation);
                return;
            }

            // 0,1,2,3,4              
            // Area No., Scale No., Mark No., angle
            if ((args.Count == 5) && (args[0] == "LocalRotate"))
            {
                // A record that matches no branch, such as LocalRotate with six fields or an
                // unknown first field, leaves the method without storing anything or throwing.
                int areano = getInteger(args, 1);
                int scaleno = getInteger(args, 2);
                int markno = getInteger(args, 3);
                double rotation = getDouble(args, 4);

                if (areano == localRotate.Count)
                {
                    localRotate.Add(new List<List<double>>());
                }
                else if (areano != (localRotate.Count - 1))
                {
                    throw new Exception("Bad Area Number of LocalRotate, Area No = " + areano);
                }

                if (scaleno == localRotate[areano].Count)
                {
                    localRotate[areano].Add(new List<double>());
                }
                else if (scaleno != (localRotate[areano].Count - 1))
                {
                    throw new Exception("Bad Group Number of LocalRotate, Scale No = " + scaleno);
                }
                localRotate[areano][scaleno].Add(rotation);
                return;
            }
        }

        /// <summary>
        ///     Gets the scale no.
        /// </summary>
        /// <param name="scale">The scale.</param>
        /// <returns>System.Int32.</returns>
        /// <exception cref="Exception"></exception>
        public int GetScaleNo(OblelorPointD scale)
        {
            // Returns the first group whose range contains the scale, with bounds inclusive on
            // both axes, so where ranges touch or overlap the lower number wins. A range ending at
            // (1.0, 1.0) and one starting there both contain (1.0, 1.0), which returns the first.
            for (int i = 0; i < ScaleRegion.Count; i++)
            {
                if ((ScaleRegion[i].Min.X <= scale.X && scale.X <= ScaleRegion[i].Max.X)
                    && (ScaleRegion[i].Min.Y <= scale.Y && scale.Y <= ScaleRegion[i].Max.Y))
                {
                    return i;
                }
            }
            // Reached when no range matches, including when no GroupTransform record was loaded.
            throw new Exception("Bad Scale Value(" + scale.ToString(7) + "), No Scale Region Selected");
        }
    
        /// <summary>
        ///     Gets the local zone.
        /// </summary>
        /// <param name="area_no">The area_no.</param>
        /// <param name="scale_no">The scale_no.</param>
        /// <returns>OblelorRegionD[].</returns>
        public OblelorRegionD[] GetLocalZone(int area_no, int scale_no)
        {
            // Both indexes must name a loaded area and group, or the list indexer throws. The
            // result is a new array holding a newly constructed region for each stored one, in
            // stored order.
            int count = localZone[area_no][scale_no].Count;
            OblelorRegionD[] rt = new OblelorRegionD[count];
            for (int i = 0; i < count; i++)
            {
                rt[i] = new OblelorRegionD(localZone[area_no][scale_no][i]);
            }
            return rt;
        }

        /// <summary>
        ///     Gets the local center.
        /// </summary>
        /// <param name="area_no">The area_no.</param>
        /// <param name="scale_no">The scale_no.</param>
        /// <returns>OblelorPointD[].</returns>
        public OblelorPointD[] GetLocalCenter(int area_no, int scale_no)
        {
            // Same indexing rule and construction as GetLocalZone, over the centre list.
            int count = localCenter[area_no][scale_no].Count;
            OblelorPointD[] rt = new OblelorPointD[count];
            for (int i = 0; i < count; i++)
            {
                rt[i] = new OblelorPointD(localCenter[area_no][scale_no][i]);
            }
            return rt;
        }
    
        /// <summary>
        ///     Gets the local scale.
        /// </summary>
        /// <param name="area_no">The area_no.</param>
        /// <param name="scale_no">The scale_no.</param>
        /// <returns>OblelorPointD[].</returns>
        public OblelorPointD[] GetLocalScale(int area_no, int scale_no)
        {
            // Same indexing rule and construction as GetLocalZone, over the scale list.
            int count = localScale[area_no][scale_no].Count;
            OblelorPointD[] rt = new OblelorPointD[count];
            for (int i = 0; i < count; i++)
            {
                rt[i] = new OblelorPointD(localScale[area_no][scale_no][i]);
            }
            return rt;
        }

        /// <summary>
        ///     Gets the local offset.
        /// </summary>
        /// <param name="area_no">The area_no.</param>
        /// <param name="scale_no">The scale_no.</param>
        /// <returns>OblelorPointD[].</returns>
        public OblelorPointD[] GetLocalOffset(int area_no, int scale_no)
        {
            // Same indexing rule and construction as GetLocalZone, over the offset list.
            int count = localOffset[area_no][scale_no].Count;
            OblelorPointD[] rt = new OblelorPointD[count];
            for (int i = 0; i < count; i++)
            {
                rt[i] = new OblelorPointD(localOffset[area_no][scale_no][i]);
            }
            return rt;
        }

        public double[] GetLocalRotate(int area_no, int scale_no)
        {
            // Doubles are copied by value, so changing the returned array leaves the stored
            // rotations as they are.
            int count = localRotate[area_no][scale_no].Count;
            double[] rt = new double[count];
            for (int i = 0; i < count; i++)
            {
                rt[i] = localRotate[area_no][scale_no][i];
            }
            return rt;
        }

        public OblelorPointD[] GetCornerOffset(int area_no, OblelorPointD[] position, int scale_no)
        {
            // Each input point gets the offset of the closest centre in the same area and group;
            // an empty position array gives an empty result.
            OblelorPointD[] rt = new OblelorPointD[position.Length];
            for (int j = 0; j < position.Length; j++)
            {
                // A distance of 1000 is the starting minimum. A point that lies 1000 or more from
                // every centre has no offset, and the check below throws for it.
                double min = 1000;
                // The candidate count comes from LocalRotate, so the centre and offset lists need
                // at least that many entries. Centres (0, 0) and (10, 0) with offsets A and B put
                // point (4, 0) at distances 4 and 6, so it gets A. The strict comparison keeps the
                // earlier centre on a tie.
                for (int i = 0, i_cnt = localRotate[area_no][scale_no].Count; i < i_cnt; i++)
                {
                    double dx = position[j].X - localCenter[area_no][scale_no][i].X;
                    double dy = position[j].Y - localCenter[area_no][scale_no][i].Y;
                    double len = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
                    if (len < min)
                    {
                        min = len;
                        // Each result holds a newly constructed point rather than the stored list
                        // element.
                        rt[j] = new OblelorPointD(localOffset[area_no][scale_no][i]);
                    }
                }
                if (min >= 1000)
                {
                    throw new Exception("Mark Offset not Found, area = " + area_no
                    + ", scale = " + scale_no
                    + ", x = " + position[j].X.ToString("F4")
                    + ", y = " + position[j].Y.ToString("F4"));
                }
            }
            return rt;
        }
    
        /// <summary>
        /// This does the same nearest-centre search as GetCornerOffset, but over a 2-D grid of
        /// points. A cell 1000 or more from every centre stays null.
        /// </summary>
        public OblelorPointD[,] GetMarkOffset(int area_no, OblelorPointD[,] position, int scale_no)
        {
            // Dimension 0 is treated as columns and dimension 1 as rows; the result has the same
            // shape as the input.
            int col_mx = position.GetLength(0);
            int row_mx = position.GetLength(1);
            // Each cell keeps its own best distance because here the candidates form the outer
            // loop and every pass visits every cell.
            double[,] min = new double[col_mx, row_mx];
            OblelorPointD[,] rt = new OblelorPointD[col_mx, row_mx];
            for (int j = 0; j < col_mx; j++)
            {
                for (int k = 0; k < row_mx; k++)
                {
                    min[j, k] = 1000;
                }
            }

            // As in GetCornerOffset, the count comes from LocalRotate and ties keep the earlier
            // centre. Swapping the loop order gives each cell the same centre it would get point
            // by point.
            for (int i = 0, i_cnt = localRotate[area_no][scale_no].Count; i < i_cnt; i++)
            {
                for (int j = 0; j < col_mx; j++)
                {
                    for (int k = 0; k < row_mx; k++)
                    {
                        double dx = position[j, k].X - localCenter[area_no][scale_no][i].X;
                        double dy = position[j, k].Y - localCenter[area_no][scale_no][i].Y;
                        double len = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
                        if (len < min[j, k])
                        {
                            min[j, k] = len;
                            rt[j, k] = new OblelorPointD(localOffset[area_no][scale_no][i]);
                        }
                    }
                }
            }
            return rt;
        }
    }
    
}
