/*
 * Groups lists of align and mark row and column indices, search regions and mark shapes. Each list
 * starts empty, and nothing here keeps their lengths in step.
 */
using System.Collections.Generic;
using Cognex.VisionPro;
using Oblelor.McLibs;
using Oblelor.CommonControls;

namespace Oblelor.VisionControls
{
    public class SeachInfo
    {
        public List<int> AlignRows = new List<int>();
        public List<int> AlignColumns = new List<int>();
        public List<int> MarkRows = new List<int>();
        public List<int> MarkColumns = new List<int>();
        public List<OblelorRegionD> SearchRegions = new List<OblelorRegionD>();
        public List<MarkShape> Shapes = new List<MarkShape>();
    }
}
