/*
 * Locates marks of several shape kinds (single circles, circles on a ring or a grid, crosses,
 * corners, edges and composite shapes) in an 8-bit grey image with VisionPro tools, and reports
 * positions converted by CommonParams.Resolution. The public entry points reset the shared
 * Results, Records, DispShapes and Message, group equal shapes with their expected positions, and
 * pass each group to searchMark, which dispatches on shape type and on the BlobEnable and
 * CaliperEnable flags. Most shape searches first run PMAlign with a pattern from createAlignModel,
 * which caches trained patterns keyed by shape equality. They then refine hits with blob analysis,
 * caliper fits, circle fitting or grid fitting. Initialize copies stored align settings into the
 * tool and UpdateParams copies them back; all searches share one set of tool instances and result
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using Cognex.VisionPro;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.ImageProcessing;
using Oblelor.McLibs;
using Oblelor.CommonControls;
using System.Windows.Forms;

namespace Oblelor.VisionControls
{
    public class MarkMeasure
    {
        /// <summary>
        /// Limit on cached trained patterns. When the cache is full, createAlignModel evicts the
        /// entry at index 1, so the first pattern trained after a clear is never evicted.
        /// </summary>
        private const int MODEL_MAX = 5;

        /// <summary>
        /// Diagnostic text from the last search. Single-shape searches overwrite it, and the
        /// multi-shape entry points append one line per failed shape group. Each public search
        /// resets it to an empty string, so "none" only shows before the first search.
        /// </summary>
        public string Message = "none";

        /// <summary>
        /// Parameter groups read by the searches. SearchMarkPosition and
        /// SearchCameraScaleMarkPosition overwrite some AlignParams, CommonParams and TrainParams
        /// fields for their run and put the saved values back in a finally block.
        /// </summary>
        public MeasureConfig.CommonParams CommonParams = new MeasureConfig.CommonParams();
        public MeasureConfig.CalibrationParams CalibParams = new MeasureConfig.CalibrationParams();
        public MeasureConfig.TrainParams TrainParams = new MeasureConfig.TrainParams();
        public MeasureConfig.AlignParams AlignParams = new MeasureConfig.AlignParams();
        public MeasureConfig.BlobParams BlobParams = new MeasureConfig.BlobParams();
        public MeasureConfig.FittingParams FittingParams = new MeasureConfig.FittingParams();
        public MeasureConfig.CaliperParams CaliperParams = new MeasureConfig.CaliperParams();
        public MeasureConfig.ExtractorParams ExtractorParams = new MeasureConfig.ExtractorParams();

        /// <summary>
        /// The tools are long-lived fields that each search reconfigures before running. Settings
        /// one search leaves on a tool carry into the next search unless that search sets them
        /// again, so the order of calls affects tool state.
        /// </summary>
        public CogPMAlignTool AlignTool = new CogPMAlignTool();
        public CogBlobTool BlobTool = new CogBlobTool();
        public CogFindLineTool FindLineTool = new CogFindLineTool();
        public CogFindCircleTool FindCircleTool = new CogFindCircleTool();
        public CogFitCircleTool FitCircleTool = new CogFitCircleTool();
        public CogShapeExtract ShapeExtractor = new CogShapeExtract();

        /// <summary>
        /// Last-run records added by the searches in the order the tools ran, for display. They are
        /// cleared at the start of each public search and accumulate across shape groups within it.
        /// </summary>
        public List<ICogRecord> Records = new List<ICogRecord>();
        /// <summary>
        /// Every candidate of the last search, including rejected ones tagged with an error
        /// AlignType. The private searches return only accepted candidates in a separate list, so
        /// Results.Count can exceed the returned count.
        /// </summary>
        public MarkResults Results = new MarkResults();
        /// <summary>
        /// Graphics for display, added as the search runs: search regions, grid cells, fitted
        /// lines, corner points, and failed line guesses in red.
        /// </summary>
        public MarkShapes DispShapes = new MarkShapes();
        /// <summary>
        /// Extra acceptance windows applied after the PMAlign zone checks. The default score window
        /// 0..1 passes any normal score. The scale window 0.7..1.4 also bounds the fitted scale of
        /// caliper and ring searches.
        /// </summary>
        public OblelorRangeD ScoreLimit = new OblelorRangeD(0, 1.0);
        public OblelorRangeD ScaleLimit = new OblelorRangeD(0.7, 1.4);
        public OblelorRangeD PositionLimit = new OblelorRangeD(-5.0, 5.0);
        /// <summary>
        /// Overwritten by searchMark with the shape's symmetric extent in image units, so it
        /// reflects the last shape searched.
        /// </summary>
        public OblelorRectD ModelSize = new OblelorRectD(1000, 1000);

        /// <summary>
        /// Duration of the last public search in seconds, measured with stopWatch.
        /// </summary>
        public double RunTime = 0.0;
        /// <summary>
        /// Coarse and fine grain limits read back from the last pattern that createAlignModel
        /// trained: index 0 is coarse and index 1 is fine. A pattern loaded from a file leaves them
        /// unchanged.
        /// </summary>
        public double[] LastTrainedGrainLimit = new double[2] { 4, 1 };

        /// <summary>
        /// Provides the X correction that searches subtract from found positions, computed from
        /// TableSpeed, ExposureTime and LightPower. Its table comes from Initialize when
        /// CalibParams.OnTheFlyShift is not "none".
        /// </summary>
        private OnTheFlyShift onTheFlyShift = new OnTheFlyShift();
        /// <summary>
        /// Exposes the current correction for the present speed, exposure and power. The searches
        /// call onTheFlyShift.GetShiftValue directly with the same three fields, so both give the
        /// same value.
        /// </summary>
        public double DelayShift
        {
            get { return onTheFlyShift.GetShiftValue(TableSpeed, ExposureTime, LightPower); }
        }
        /// <summary>
        /// Inputs to the shift correction. Set them before a search so that found X positions get
        /// the correction matching the acquisition conditions.
        /// </summary>
        public double TableSpeed = 0.0;
        public double ExposureTime = 0.0;
        public double LightPower = 100.0;
        public bool SortWithScore = false;
        public OblelorRectD CamPosSearchRegion = new OblelorRectD();

        /// <summary>
        /// One stopwatch is reused by every public search. Each search resets and restarts it, so
        /// overlapping calls would corrupt RunTime.
        /// </summary>
        private Stopwatch stopWatch = new Stopwatch();
        /// <summary>
        /// Folder that createAlignModel checks for a serialized pattern named by a MultiShapes
        /// ModelName. The path is built by joining this folder and the name with a backslash.
        /// </summary>
        public string InfoPath = "";
        /// <summary>
        /// alignModels and alignShapes are parallel lists. alignShapes[i] is the cache key for the
        /// trained pattern alignModels[i], so every add, removal and eviction must change both at
        /// the same index.
        /// </summary>
        private List<CogPMAlignPattern> alignModels = new List<CogPMAlignPattern>();
        private List<MarkShape> alignShapes = new List<MarkShape>();

        /******************************
         * Initialize
         ******************************/
        public void Initialize()
        {
            // Cached patterns were trained with the previous TrainParams and are discarded first.
            // The next search retrains them on demand.
            ClearAlignModels();
            // The literal "none" means no shift table, and GetShiftValue is then used with
            // whatever onTheFlyShift holds by default.
            if (CalibParams.OnTheFlyShift != "none")
                onTheFlyShift.Load(CalibParams.OnTheFlyShift);

            // Copies the stored PMAlign run settings into the live tool field by field, covering
            // the accept thresholds, contrast threshold, the four zones and clutter scoring.
            AlignTool.RunParams.RunAlgorithm = AlignParams.RunParams.RunAlgorithm;
            AlignTool.RunParams.AcceptThreshold = AlignParams.RunParams.AcceptThreshold;
            AlignTool.RunParams.CoarseAcceptThreshold = AlignParams.RunParams.CoarseAcceptThreshold;
            AlignTool.RunParams.CoarseAcceptThresholdEnabled = AlignParams.RunParams.CoarseAcceptThresholdEnabled;
            AlignTool.RunParams.ContrastThreshold = AlignParams.RunParams.ContrastThreshold;

            // Clears any pattern left on the tool. Every search method assigns a pattern from
            // createAlignModel before running.
            AlignTool.Pattern = null;

            // Each zone copies its configuration and its nominal, low and high values. Which of
            // these apply depends on the configuration: Nominal uses only Nominal, LowHigh uses
            // Low and High.
            AlignTool.RunParams.ZoneAngle.Configuration = AlignParams.RunParams.ZoneAngle.Configuration;
            AlignTool.RunParams.ZoneAngle.Nominal = AlignParams.RunParams.ZoneAngle.Nominal;
            AlignTool.RunParams.ZoneAngle.Low = AlignParams.RunParams.ZoneAngle.Low;
            AlignTool.RunParams.ZoneAngle.High = AlignParams.RunParams.ZoneAngle.High;

            AlignTool.RunParams.ZoneScale.Configuration = AlignParams.RunParams.ZoneScale.Configuration;
            AlignTool.RunParams.ZoneScale.Nominal = AlignParams.RunParams.ZoneScale.Nominal;
            AlignTool.RunParams.ZoneScale.Low = AlignParams.RunParams.ZoneScale.Low;
            AlignTool.RunParams.ZoneScale.High = AlignParams.RunParams.ZoneScale.High;

            AlignTool.RunParams.ZoneScaleX.Configuration = AlignParams.RunParams.ZoneScaleX.Configuration;
            AlignTool.RunParams.ZoneScaleX.Nominal = AlignParams.RunParams.ZoneScaleX.Nominal;
            AlignTool.RunParams.ZoneScaleX.Low = AlignParams.RunParams.ZoneScaleX.Low;
            AlignTool.RunParams.ZoneScaleX.High = AlignParams.RunParams.ZoneScaleX.High;

            AlignTool.RunParams.ZoneScaleY.Configuration = AlignParams.RunParams.ZoneScaleY.Configuration;
            AlignTool.RunParams.ZoneScaleY.Nominal = AlignParams.RunParams.ZoneScaleY.Nominal;
            AlignTool.RunParams.ZoneScaleY.Low = AlignParams.RunParams.ZoneScaleY.Low;
            AlignTool.RunParams.ZoneScaleY.High = AlignParams.RunParams.ZoneScaleY.High;

            AlignTool.RunParams.ScoreUsingClutter = AlignParams.RunParams.ScoreUsingClutter;

            // Timeout starts disabled. Each search enables it again when AlignParams.Timeout is
            // non-zero.
            AlignTool.RunParams.TimeoutEnabled = false;
            AlignTool.RunParams.Timeout = 0;

            // Empties the circle fitter's point list so no points from an earlier ring fit remain.
            FitCircleTool.InputImage = null;
            FitCircleTool.RunParams.NumPoints = 0;
        }

        /******************************
         * Update Parameters
         ******************************/
        public void UpdateParams()
        {
            // Reverse of Initialize: captures the settings currently on the tool, for example
            // after they were edited, back into AlignParams. This includes OutsideRegionThreshold.
            AlignParams.RunParams.RunAlgorithm = AlignTool.RunParams.RunAlgorithm;
            AlignParams.RunParams.AcceptThreshold = AlignTool.RunParams.AcceptThreshold;
            AlignParams.RunParams.CoarseAcceptThreshold = AlignTool.RunParams.CoarseAcceptThreshold;
            AlignParams.RunParams.CoarseAcceptThresholdEnabled = AlignTool.RunParams.CoarseAcceptThresholdEnabled;
            AlignParams.RunParams.ContrastThreshold = AlignTool.RunParams.ContrastThreshold;
            AlignParams.RunParams.OutsideRegionThreshold = AlignTool.RunParams.OutsideRegionThreshold;

            AlignParams.RunParams.ZoneAngle.Configuration = AlignTool.RunParams.ZoneAngle.Configuration;
            AlignParams.RunParams.ZoneAngle.Nominal = AlignTool.RunParams.ZoneAngle.Nominal;
            AlignParams.RunParams.ZoneAngle.Low = AlignTool.RunParams.ZoneAngle.Low;
            AlignParams.RunParams.ZoneAngle.High = AlignTool.RunParams.ZoneAngle.High;

            AlignParams.RunParams.ZoneScale.Configuration = AlignTool.RunParams.ZoneScale.Configuration;
            AlignParams.RunParams.ZoneScale.Nominal = AlignTool.RunParams.ZoneScale.Nominal;
            AlignParams.RunParams.ZoneScale.Low = AlignTool.RunParams.ZoneScale.Low;
            AlignParams.RunParams.ZoneScale.High = AlignTool.RunParams.ZoneScale.High;

            AlignParams.RunParams.ZoneScaleX.Configuration = AlignTool.RunParams.ZoneScaleX.Configuration;
            AlignParams.RunParams.ZoneScaleX.Nominal = AlignTool.RunParams.ZoneScaleX.Nominal;
            AlignParams.RunParams.ZoneScaleX.Low = AlignTool.RunParams.ZoneScaleX.Low;
            AlignParams.RunParams.ZoneScaleX.High = AlignTool.RunParams.ZoneScaleX.High;

            AlignParams.RunParams.ZoneScaleY.Configuration = AlignTool.RunParams.ZoneScaleY.Configuration;
            AlignParams.RunParams.ZoneScaleY.Nominal = AlignTool.RunParams.ZoneScaleY.Nominal;
            AlignParams.RunParams.ZoneScaleY.Low = AlignTool.RunParams.ZoneScaleY.Low;
            AlignParams.RunParams.ZoneScaleY.High = AlignTool.RunParams.ZoneScaleY.High;

            AlignParams.RunParams.ScoreUsingClutter = AlignTool.RunParams.ScoreUsingClutter;
        }

        /******************************
         * Clear Alignment Train Models
         ******************************/
        public void ClearAlignModels()
        {
            // Detaches each training image and untrains each pattern before dropping the
            // reference. alignShapes is cleared with alignModels so the two parallel lists stay
            // the same length.
            for (int i = 0; i < alignModels.Count; i++)
            {
                alignModels[i].TrainImage = null;
                alignModels[i].Untrain();
                alignModels[i] = null;
            }
            alignModels.Clear();
            alignShapes.Clear();
        }

        /******************************
         * Train Alignment Train Models
         ******************************/
        public void TrainAlignModels(ICogImage image, MarkShape[] marks)
        {
            // Pre-trains and caches patterns so later searches find them in the cache. Null
            // entries are skipped. A Box or Ring shape is trained as a single circle of its
            // MarkRadius at the origin, which is the same circle its search requests.
            // createAlignModel returns null without training for Cross, Corner and Edge shapes.
            for (int i = 0; i < marks.Length; i++)
            {
                if (marks[i] == null)
                    continue;

                if (marks[i].getShapeType() == MarkShapeConstant.Box)
                {
                    BoxMarkShape box = (BoxMarkShape)marks[i];
                    CircleMarkShape cir = new CircleMarkShape(box.MarkRadius, 0, 0, box.Polarity);
                    createAlignModel(image, cir);
                }
                else if (marks[i].getShapeType() == MarkShapeConstant.Ring)
                {
                    RingMarkShape ring = (RingMarkShape)marks[i];
                    CircleMarkShape cir = new CircleMarkShape(ring.MarkRadius, 0, 0, ring.Polarity);
                    createAlignModel(image, cir);
                }
                else
                    createAlignModel(image, marks[i]);
            }
        }

        /******************************
         * Search Mark Position
         ******************************/
        public MarkResults SearchMarkPosition(ICogImage image, double diameter)
        {
            // Searches one circle of the given diameter near the origin with fixed, tolerant
            // settings. Every setting it changes is saved first and restored in finally, so the
            // caller's configuration survives even when the search throws.
            stopWatch.Reset();
            stopWatch.Start();
            Results.Clear();
            Records.Clear();
            DispShapes.Clear();
            Message = "";

            // Snapshot of each tool and parameter value overridden below. Any new override added
            // here needs a matching save and a restore in the finally block.
            double save_threshold = AlignTool.RunParams.AcceptThreshold;
            bool save_coarse_en = AlignTool.RunParams.CoarseAcceptThresholdEnabled;
            CogPMAlignZoneConstants save_zone_angle_config = AlignTool.RunParams.ZoneAngle.Configuration;
            double save_zone_angle_nominal = AlignTool.RunParams.ZoneAngle.Nominal;
            CogPMAlignZoneConstants save_zone_scale_config = AlignTool.RunParams.ZoneScale.Configuration;
            double save_zone_scale_low = AlignTool.RunParams.ZoneScale.Low;
            double save_zone_scale_high = AlignTool.RunParams.ZoneScale.High;
            double save_zone_scale_nominal = AlignTool.RunParams.ZoneScale.Nominal;
            bool save_caliper_en = AlignParams.CaliperEnable;
            double save_center_x = AlignParams.Center.X;
            double save_center_y = AlignParams.Center.Y;
            double save_margin_x = AlignParams.Margin.X;
            double save_margin_y = AlignParams.Margin.Y;
            bool save_blob_en = AlignParams.BlobEnable;
            bool save_sort = CommonParams.SortWithScore;

            // A shape-only model gets a low accept threshold of 0.4 and a tight LowHigh scale
            // window of 0.95..1.05. An image-trained model gets 0.8 and a fixed nominal scale of
            // 1. The coarse threshold is off in both cases.
            if (TrainParams.TrainWithImage == false)
            {
                AlignTool.RunParams.AcceptThreshold = 0.4;
                AlignTool.RunParams.CoarseAcceptThresholdEnabled = false;
                AlignTool.RunParams.ZoneScale.Low = 0.95;
                AlignTool.RunParams.ZoneScale.High = 1.05;
                AlignTool.RunParams.ZoneScale.Configuration = CogPMAlignZoneConstants.LowHigh;
            }
            else
            {
                AlignTool.RunParams.AcceptThreshold = 0.8;
                AlignTool.RunParams.CoarseAcceptThresholdEnabled = false;
                AlignTool.RunParams.ZoneScale.Nominal = 1;
                AlignTool.RunParams.ZoneScale.Configuration = CogPMAlignZoneConstants.Nominal;
            }

            // Rotation is pinned to a nominal 0, so PMAlign does not search over angle.
            AlignTool.RunParams.ZoneAngle.Configuration = CogPMAlignZoneConstants.Nominal;
            AlignTool.RunParams.ZoneAngle.Nominal = 0;

            // Disabling caliper and blob sends searchMark to plain searchCircleMark. Margins of
            // 3.5 and 2 give a search region around (0,0) that is 7 wider and 4 taller than the
            // circle's outside extent, in caller units. Sorting is by distance from the origin.
            AlignParams.CaliperEnable = false;
            AlignParams.Center.X = 0;
            AlignParams.Center.Y = 0;
            AlignParams.Margin.X = 3.5;
            AlignParams.Margin.Y = 2;
            AlignParams.BlobEnable = false;
            CommonParams.SortWithScore = false;
            MarkResults res;
            // Any failure, including fewer accepted marks than the one required, becomes an empty
            // result instead of an exception.
            try
            {
                List<OblelorPointD> pos = new List<OblelorPointD>();
                pos.Add(new OblelorPointD(0, 0));
                // The circle is built with radius diameter/2 at the origin with polarity 0. For
                // example, diameter 1.0 gives radius 0.5, which is 50 image units at Resolution
                // 0.01.
                res = searchMark(image, new CircleMarkShape(diameter / 2, 0, 0, 0), pos);
            }
            catch
            {
                res = new MarkResults();
            }
            finally
            {
                AlignTool.RunParams.AcceptThreshold = save_threshold;
                AlignTool.RunParams.CoarseAcceptThresholdEnabled = save_coarse_en;
                AlignTool.RunParams.ZoneAngle.Configuration = save_zone_angle_config;
                AlignTool.RunParams.ZoneAngle.Nominal = save_zone_angle_nominal;
                AlignTool.RunParams.ZoneScale.Configuration = save_zone_scale_config;
                AlignTool.RunParams.ZoneScale.Low = save_zone_scale_low;
                AlignTool.RunParams.ZoneScale.High = save_zone_scale_high;
                AlignTool.RunParams.ZoneScale.Nominal = save_zone_scale_nominal;
                AlignParams.CaliperEnable = save_caliper_en;
                AlignParams.Center.X = save_center_x;
                AlignParams.Center.Y = save_center_y;
                AlignParams.Margin.X = save_margin_x;
                AlignParams.Margin.Y = save_margin_y;
                AlignParams.BlobEnable = save_blob_en;
                CommonParams.SortWithScore = save_sort;
                stopWatch.Stop();
                // Milliseconds divided by 1000 give seconds. For example, 1234 ms becomes 1.234.
                RunTime = stopWatch.ElapsedMilliseconds / 1000.0;
            }
            return res;
        }
        /// <summary>
        /// Same save, override and restore flow as SearchMarkPosition, with different overrides.
        /// Shape-only training is forced by setting TrainWithImage to false and restoring it
        /// afterwards. The accept threshold is 0.8 with a 0.95..1.05 scale window, and zero margins
        /// make PMAlign scan the whole image in one run.
        /// </summary>
        public MarkResults SearchCameraScaleMarkPosition(ICogImage image, double diameter)
        {
            stopWatch.Reset();
            stopWatch.Start();
            Results.Clear();
            Records.Clear();
            DispShapes.Clear();
            Message = "";

            double save_threshold = AlignTool.RunParams.AcceptThreshold;
            bool save_coarse_en = AlignTool.RunParams.CoarseAcceptThresholdEnabled;
            CogPMAlignZoneConstants save_zone_angle_config = AlignTool.RunParams.ZoneAngle.Configuration;
            double save_zone_angle_nominal = AlignTool.RunParams.ZoneAngle.Nominal;
            CogPMAlignZoneConstants save_zone_scale_config = AlignTool.RunParams.ZoneScale.Configuration;
            double save_zone_scale_low = AlignTool.RunParams.ZoneScale.Low;
            double save_zone_scale_high = AlignTool.RunParams.ZoneScale.High;
            double save_zone_scale_nominal = AlignTool.RunParams.ZoneScale.Nominal;
            bool save_caliper_en = AlignParams.CaliperEnable;
            double save_center_x = AlignParams.Center.X;
            double save_center_y = AlignParams.Center.Y;
            double save_margin_x = AlignParams.Margin.X;
            double save_margin_y = AlignParams.Margin.Y;
            bool save_blob_en = AlignParams.BlobEnable;
            bool save_sort = CommonParams.SortWithScore;
            // TrainWithImage is saved here as well because this method changes it, unlike
            // SearchMarkPosition.
            bool save_train_with_img = TrainParams.TrainWithImage;

            TrainParams.TrainWithImage = false;
            AlignTool.RunParams.AcceptThreshold = 0.8;
            AlignTool.RunParams.CoarseAcceptThresholdEnabled = false;
            AlignTool.RunParams.ZoneScale.Low = 0.95;
            AlignTool.RunParams.ZoneScale.High = 1.05;
            AlignTool.RunParams.ZoneScale.Configuration = CogPMAlignZoneConstants.LowHigh;
            AlignTool.RunParams.ZoneAngle.Configuration = CogPMAlignZoneConstants.Nominal;
            AlignTool.RunParams.ZoneAngle.Nominal = 0;
            AlignParams.CaliperEnable = false;
            AlignParams.Center.X = 0;
            AlignParams.Center.Y = 0;
            // Zero margins set SearchRegion to null and give a single run. Any match anywhere in
            // the image counts toward the one required position.
            AlignParams.Margin.X = 0;
            AlignParams.Margin.Y = 0;
            AlignParams.BlobEnable = false;
            CommonParams.SortWithScore = false;
            MarkResults res;
            try
            {
                List<OblelorPointD> pos = new List<OblelorPointD>();
                pos.Add(new OblelorPointD(0, 0));
                res = searchMark(image, new CircleMarkShape(diameter / 2, 0, 0, 0), pos);
            }
            catch
            {
                res = new MarkResults();
            }
            finally
            {
                AlignTool.RunParams.AcceptThreshold = save_threshold;
                AlignTool.RunParams.CoarseAcceptThresholdEnabled = save_coarse_en;
                AlignTool.RunParams.ZoneAngle.Configuration = save_zone_angle_config;
                AlignTool.RunParams.ZoneAngle.Nominal = save_zone_angle_nominal;
                AlignTool.RunParams.ZoneScale.Configuration = save_zone_scale_config;
                AlignTool.RunParams.ZoneScale.Low = save_zone_scale_low;
                AlignTool.RunParams.ZoneScale.High = save_zone_scale_high;
                AlignTool.RunParams.ZoneScale.Nominal = save_zone_scale_nominal;
                AlignParams.CaliperEnable = save_caliper_en;
                AlignParams.Center.X = save_center_x;
                AlignParams.Center.Y = save_center_y;
                AlignParams.Margin.X = save_margin_x;
                AlignParams.Margin.Y = save_margin_y;
                AlignParams.BlobEnable = save_blob_en;
                CommonParams.SortWithScore = save_sort;
                TrainParams.TrainWithImage = save_train_with_img;
                stopWatch.Stop();
                RunTime = stopWatch.ElapsedMilliseconds / 1000.0;
            }
            return res;
        }


        /******************************
         * Search Multi Mark Positions
         ******************************/
        public MarkResults SearchMarkPositions(ICogImage image, List<MarkShape> marks, List<OblelorPointD> positions)
        {
            // Groups the inputs by shape equality so each distinct shape is searched once with all
            // of its expected positions. The accepted results of all groups are joined into one
            // flat list.
            stopWatch.Reset();
            stopWatch.Start();
            Results.Clear();
            Records.Clear();
            DispShapes.Clear();
            Message = "";

            // Copies the caller's lists into working lists so the originals are not consumed.
            // Marks and positions are paired by index, so positions needs at least marks.Count
            // entries.
            List<MarkShape> shps = new List<MarkShape>();
            List<OblelorPointD> pos = new List<OblelorPointD>();
            MarkResults mks = new MarkResults();
            for (int i = 0; i < marks.Count; i++)
            {
                shps.Add(marks[i]);
                pos.Add(positions[i]);
            }
            // Each pass takes the first remaining shape and pulls every later equal shape, with
            // its position, out of the working lists. Example: shapes A, B, A with positions p0,
            // p1, p2 give a search of A with p0 and p2, then a search of B with p1.
            while (0 < shps.Count)
            {
                List<OblelorPointD> ps = new List<OblelorPointD>();
                ps.Add(pos[0]);
                MarkShape shp = shps[0];
                shps.RemoveAt(0);
                pos.RemoveAt(0);
                // Scanning from the end keeps the lower indices valid while matching entries are
                // removed.
                for (int i = shps.Count - 1; 0 <= i; i--)
                {
                    if (shp.Equals(shps[i]))
                    {
                        ps.Add(pos[i]);
                        shps.RemoveAt(i);
                        pos.RemoveAt(i);
                    }
                }
                // A failing group only appends a line to Message; the other groups still run.
                // Results and Records keep growing across groups because searchMark does not clear
                // them.
                try
                {
                    MarkResults res = searchMark(image, shp, ps);
                    for (int i = 0; i < res.Count; i++)
                        mks.Add(res[i]);
                }
                catch (Exception e)
                {
                    Message += "Mark Error, " + e.Message + Environment.NewLine;
                }
            }
            stopWatch.Stop();
            RunTime = stopWatch.ElapsedMilliseconds / 1000.0;
            return mks;
        }

        /// <summary>
        /// Same grouping as SearchMarkPositions, but returns one MarkResults per distinct shape, in
        /// order of first appearance. A failed group adds an empty entry, so there is one entry per
        /// group.
        /// </summary>
        public List<MarkResults> SearchMultiMarkPositions(ICogImage image, List<MarkShape> marks, List<OblelorPointD> positions)
        {
            stopWatch.Reset();
            stopWatch.Start();
            Results.Clear();
            Records.Clear();
            DispShapes.Clear();
            Message = "";

            List<MarkShape> shps = new List<MarkShape>();
            List<OblelorPointD> pos = new List<OblelorPointD>();
            List<MarkResults> mks = new List<MarkResults>();
            for (int i = 0; i < marks.Count; i++)
            {
                shps.Add(marks[i]);
                pos.Add(positions[i]);
            }
            while (0 < shps.Count)
            {
                List<OblelorPointD> ps = new List<OblelorPointD>();
                ps.Add(pos[0]);
                MarkShape shp = shps[0];
                shps.RemoveAt(0);
                pos.RemoveAt(0);
                for (int i = shps.Count - 1; 0 <= i; i--)
                {
                    if (shp.Equals(shps[i]))
                    {
                        ps.Add(pos[i]);
                        shps.RemoveAt(i);
                        pos.RemoveAt(i);
                    }
                }
                try
                {
                    // Each group's list is kept separate, so callers can tell which shape each
                    // result came from.
                    mks.Add(searchMark(image, shp, ps));
                }
                catch (Exception e)
                {
                    mks.Add(new MarkResults());
                    Message += "Mark Error, " + e.Message + Environment.NewLine;
                }
            }
            stopWatch.Stop();
            RunTime = stopWatch.ElapsedMilliseconds / 1000.0;
            return mks;
        }

        /******************************
         * Search Overlapping Marks
         ******************************/
        public MarkResults SearchOverlappingMarkPositions(ICogImage image, List<MarkShape> marks, List<OblelorPointD> positions, double weighting, double limit)
        {
            // Searches shape groups as SearchMarkPositions does, then combines the results of
            // exactly two groups into blended positions. The weighting chooses the blend and the
            // limit sets the largest allowed distance between the two marks of a pair.
            stopWatch.Reset();
            stopWatch.Start();
            Results.Clear();
            Records.Clear();
            DispShapes.Clear();
            Message = "";

            List<MarkShape> shps = new List<MarkShape>();
            List<OblelorPointD> pos = new List<OblelorPointD>();
            List<MarkResults> mks = new List<MarkResults>();
            for (int i = 0; i < marks.Count; i++)
            {
                shps.Add(marks[i]);
                pos.Add(positions[i]);
            }
            while (0 < shps.Count)
            {
                List<OblelorPointD> ps = new List<OblelorPointD>();
                ps.Add(pos[0]);
                MarkShape shp = shps[0];
                shps.RemoveAt(0);
                pos.RemoveAt(0);
                for (int i = shps.Count - 1; 0 <= i; i--)
                {
                    if (shp.Equals(shps[i]))
                    {
                        ps.Add(pos[i]);
                        shps.RemoveAt(i);
                        pos.RemoveAt(i);
                    }
                }
                try
                {
                    mks.Add(searchMark(image, shp, ps));
                }
                catch (Exception e)
                {
                    mks.Add(new MarkResults());
                    Message += "Mark Error, " + e.Message + Environment.NewLine;
                }
            }
            // Results is cleared so that afterwards it holds only the combined points, not the
            // individual detections. Records and DispShapes still hold the individual searches.
            Results.Clear();
            MarkResults res = new MarkResults();
            // Only two groups can be combined. Any other number of distinct shapes returns an
            // empty list.
            if (mks.Count == 2)
            {
                for (int i = 0; i < mks[0].Count; i++)
                {
                    double ArrayX0 = mks[0][i].X;
                    double ArrayY0 = mks[0][i].Y;
                    for (int j = 0; j < mks[1].Count; j++)
                    {
                        double ArrayX1 = mks[1][j].X;
                        double ArrayY1 = mks[1][j].Y;
                        // Linear interpolation from the first mark toward the second: weighting 0
                        // gives the first mark, 1 gives the second and 0.5 the midpoint. For
                        // example, (0,0) and (2,4) at 0.25 give (0.5, 1).
                        double tmpX = ArrayX0 + (ArrayX1 - ArrayX0) * weighting;
                        double tmpY = ArrayY0 + (ArrayY1 - ArrayY0) * weighting;
                        // err is the distance between the two marks. With a limit of 0.3, marks
                        // 0.2 apart are combined and marks 0.4 apart are not.
                        double err = Math.Sqrt(Math.Pow(ArrayX0 - ArrayX1, 2) + Math.Pow(ArrayY0 - ArrayY1, 2));
                        if (err < limit)
                        {
                            // The MarkResult slots are filled as position, err in the scale slot,
                            // rotation 0, and weighting in the score slot.
                            MarkResult tmp = new MarkResult(tmpX, tmpY, err, 0, weighting, MarkResult.AlignType.Overlappng);
                            Debug.WriteLine(tmp.ToString());
                            res.Add(tmp);
                            Results.Add(tmp);
                            // The break pairs each first-group mark with at most one second-group
                            // mark: the first one in list order under the limit, which is not
                            // necessarily the closest. The same second-group mark can be paired
                            // with several first-group marks.
                            break;
                        }
                    }
                }
            }
            stopWatch.Stop();
            RunTime = stopWatch.ElapsedMilliseconds / 1000.0;
            return res;
        }

        /******************************
         * Search Mark
         ******************************/
        private MarkResults searchMark(ICogImage image, MarkShape mark, List<OblelorPointD> positions)
        {
            // Dispatches on shape type. For Circle and Ring shapes, BlobEnable is checked before
            // CaliperEnable, so the blob variant wins when both are set.
            MarkResults res = new MarkResults();

            // ModelSize uses twice the larger absolute bound on each axis, so the extent is
            // symmetric about the origin. For example, an outside region from -0.3 to 0.5 gives sx
            // 1.0, which is 100 image units at Resolution 0.01.
            double sx = Math.Max(Math.Abs(mark.OutsideRegion.Min.X), Math.Abs(mark.OutsideRegion.Max.X)) * 2;
            double sy = Math.Max(Math.Abs(mark.OutsideRegion.Min.Y), Math.Abs(mark.OutsideRegion.Max.Y)) * 2;
            ModelSize = new OblelorRectD(sx / CommonParams.Resolution, sy / CommonParams.Resolution);

            switch (mark.getShapeType())
            {
                case MarkShapeConstant.Circle:
                    CircleMarkShape cir = (CircleMarkShape)mark;
                    if (AlignParams.BlobEnable == true)
                        res = searchCircleMarkWithBlob(image, cir, positions);
                    else if (AlignParams.CaliperEnable == true)
                        res = searchCircleMarkWithCaliper(image, cir, positions);
                    else
                        res = searchCircleMark(image, cir, positions);
                    break;
                case MarkShapeConstant.Ring:
                    RingMarkShape ring = (RingMarkShape)mark;
                    if (AlignParams.BlobEnable == true)
                        res = searchCircularMarksWithBlob(image, ring, positions);
                    else if (AlignParams.CaliperEnable == true)
                        res = searchCircularMarksWithCaliper(image, ring, positions);
                    else
                        res = searchCircularMarks(image, ring, positions);
                    break;
                case MarkShapeConstant.Box:
                    BoxMarkShape box = (BoxMarkShape)mark;
                    res = searchMatrixMark(image, box, positions);
                    break;
                case MarkShapeConstant.Cross:
                    CrossMarkShape cross = (CrossMarkShape)mark;
                    res = searchCrossMark(image, cross, positions);
                    break;
                case MarkShapeConstant.Multi:
                    MultiShapes multi = (MultiShapes)mark;
                    res = searchMultiShapes(image, multi, positions);
                    break;
                case MarkShapeConstant.Corner:
                    CornerShape corner = (CornerShape)mark;
                    res = searchCorner(image, corner, positions);
                    break;
                case MarkShapeConstant.Edge:
                    EdgeShape edge = (EdgeShape)mark;
                    res = searchEdge(image, edge, positions);
                    break;
                default:
                    // Unknown shape types throw. The public callers turn this into a Message line,
                    // an empty group entry or an empty result.
                    throw new Exception("Wrong Mark Shape, Cannot Regist Alignment Pattern Models");
            }
            return res;
        }

        /******************************
         * Search Circle Mark
         ******************************/
        private MarkResults searchCircleMark(ICogImage image, CircleMarkShape cir, List<OblelorPointD> positions)
        {
            // Fetches the cached pattern for this circle or trains one. The cast requires the
            // image to be a CogImage8Grey.
            AlignTool.Pattern = createAlignModel(image, cir);
            AlignTool.InputImage = (CogImage8Grey)image;

            // Lets one run return up to about 200 hits, so a single whole-image run can serve many
            // positions.
            AlignTool.RunParams.ApproximateNumberToFind = 200;
            // A non-zero AlignParams.Timeout is multiplied by 1000 before it goes to the tool; for
            // example, 2 becomes 2000. Zero disables the timeout.
            if (AlignParams.Timeout != 0)
            {
                AlignTool.RunParams.TimeoutEnabled = true;
                AlignTool.RunParams.Timeout = AlignParams.Timeout * 1000;
            }
            else
                AlignTool.RunParams.TimeoutEnabled = false;

            int i = 0;
            // With any non-zero margin, each expected position gets its own search region and its
            // own run. With both margins zero, one whole-image run serves all positions, and the
            // required count is still positions.Count.
            int count = (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0) ? positions.Count : 1;

            MarkResults res = new MarkResults();
            while (i < count)
            {
                if (AlignParams.Margin.X == 0 && AlignParams.Margin.Y == 0)
                    AlignTool.SearchRegion = null;
                else
                {
                    CogRectangle reg = new CogRectangle();
                    // The region centre is the expected position plus the configured centre
                    // offset, and its size is the outside extent plus a margin on each side. All
                    // are divided by Resolution to get image units. For example, X 2.0 with
                    // Center.X 0.1 at Resolution 0.01 gives cx 210.
                    double cx = (positions[i].X + AlignParams.Center.X) / CommonParams.Resolution;
                    double cy = (positions[i].Y + AlignParams.Center.Y) / CommonParams.Resolution;
                    double width = (cir.OutsideRegion.Max.X - cir.OutsideRegion.Min.X + AlignParams.Margin.X * 2) / CommonParams.Resolution;
                    double height = (cir.OutsideRegion.Max.Y - cir.OutsideRegion.Min.Y + AlignParams.Margin.Y * 2) / CommonParams.Resolution;
                    reg.SetCenterWidthHeight(cx, cy, width, height);
                    AlignTool.SearchRegion = reg;
                    DispShapes.Add(reg);
                }
                AlignTool.Run();

                // A run that is not accepted only sets Message. Whether that is fatal is decided
                // by the count check after the loop.
                if (AlignTool.RunStatus.Result != CogToolResultConstants.Accept)
                {
                    Message = "Pattern Matching Error(" + AlignTool.RunStatus.Message + ")";
                }
                else
                {
                    // The record flags must be set before CreateLastRunRecord, which builds the
                    // record from them.
                    AlignTool.LastRunRecordEnable = CogPMAlignLastRunRecordConstants.Failed | CogPMAlignLastRunRecordConstants.HighestScore;
                    Records.Add(AlignTool.CreateLastRunRecord());
                    for (int j = 0; j < AlignTool.Results.Count; j++)
                    {
                        // Pose translations are in image units. Multiplying by Resolution converts
                        // back to caller units, and then the on-the-fly shift is subtracted from X
                        // only.
                        OblelorPointD nowPos = new OblelorPointD(AlignTool.Results[j].GetPose().TranslationX * CommonParams.Resolution, AlignTool.Results[j].GetPose().TranslationY * CommonParams.Resolution);
                        nowPos.X -= onTheFlyShift.GetShiftValue(TableSpeed, ExposureTime, LightPower);
                        double nowScale = AlignTool.Results[j].GetPose().Scaling;
                        double nowRotate = AlignTool.Results[j].GetPose().Rotation;
                        double nowScore = AlignTool.Results[j].Score;

                        // Classification cascade: each hit goes into Results tagged with the first
                        // check it fails, and only hits that pass every check are also added to
                        // res. The checks are the tool's accept threshold, the scale windows of
                        // any LowHigh zones (the X and Y zones are also compared to the uniform
                        // scale), the angle zone, then ScoreLimit and ScaleLimit.
                        if (nowScore < AlignTool.RunParams.AcceptThreshold)
                            Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, nowRotate, nowScore, MarkResult.AlignType.ScoreError));
                        else if ((AlignTool.RunParams.ZoneScale.Configuration == CogPMAlignZoneConstants.LowHigh
                            && (nowScale < AlignTool.RunParams.ZoneScale.Low || AlignTool.RunParams.ZoneScale.High < nowScale))
                            || (AlignTool.RunParams.ZoneScaleX.Configuration == CogPMAlignZoneConstants.LowHigh
                            && (nowScale < AlignTool.RunParams.ZoneScaleX.Low || AlignTool.RunParams.ZoneScaleX.High < nowScale))
                            || (AlignTool.RunParams.ZoneScaleY.Configuration == CogPMAlignZoneConstants.LowHigh
                            && (nowScale < AlignTool.RunParams.ZoneScaleY.Low || AlignTool.RunParams.ZoneScaleY.High < nowScale)))
                            Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, nowRotate, nowScore, MarkResult.AlignType.ScaleError));
                        else if (AlignTool.RunParams.ZoneAngle.Configuration == CogPMAlignZoneConstants.LowHigh
                            && (nowRotate < AlignTool.RunParams.ZoneAngle.Low || AlignTool.RunParams.ZoneAngle.High < nowRotate))
                            Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, nowRotate, nowScore, MarkResult.AlignType.ScaleError));
                        else if (nowScore < ScoreLimit.Min || ScoreLimit.Max < nowScore)
                            Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, nowRotate, nowScore, MarkResult.AlignType.ScoreError));
                        else if (nowScale < ScaleLimit.Min || ScaleLimit.Max < nowScale)
                            Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, nowRotate, nowScore, MarkResult.AlignType.ScaleError));
                        else
                        {
                            Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, nowRotate, nowScore, MarkResult.AlignType.PatternMatching));
                            res.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, nowRotate, nowScore, MarkResult.AlignType.PatternMatching));
                        }
                    }
                }
                i++;
            }
            // Fewer accepted marks than expected positions throws. The message reports the number
            // of candidates in Results, rejected ones included, against the required count.
            if (res.Count < positions.Count)
                throw new Exception("Found " + Results.Count + " Marks, Required " + positions.Count + " Marks");
            // Both lists are sorted with the same rule so Results and the returned list are in
            // matching order.
            sortMarks(Results);
            sortMarks(res);
            return res;
        }

        /******************************
         * Search Circle Mark With Caliper
         ******************************/
        private MarkResults searchCircleMarkWithCaliper(ICogImage image, CircleMarkShape cir, List<OblelorPointD> positions)
        {
            // Uses PMAlign for coarse centres only. Each hit is refined by a circular caliper fit
            // in findCircle, and the fitted centre and radius replace the pose.
            AlignTool.Pattern = createAlignModel(image, cir);
            AlignTool.InputImage = (CogImage8Grey)image;

            AlignTool.RunParams.ApproximateNumberToFind = 200;
            if (AlignParams.Timeout != 0)
            {
                AlignTool.RunParams.TimeoutEnabled = true;
                AlignTool.RunParams.Timeout = AlignParams.Timeout * 1000;
            }
            else
                AlignTool.RunParams.TimeoutEnabled = false;

            int i = 0;
            int count = (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0) ? positions.Count : 1;

            MarkResults res = new MarkResults();
            while (i < count)
            {
                if (AlignParams.Margin.X == 0 && AlignParams.Margin.Y == 0)
                    AlignTool.SearchRegion = null;
                else
                {
                    CogRectangle reg = new CogRectangle();
                    double cx = (positions[i].X + AlignParams.Center.X) / CommonParams.Resolution;
                    double cy = (positions[i].Y + AlignParams.Center.Y) / CommonParams.Resolution;
                    // Here the region is the circle's radius plus the margin on each side, instead
                    // of the outside region used by searchCircleMark.
                    double width = (cir.Radius + AlignParams.Margin.X) * 2 / CommonParams.Resolution;
                    double height = (cir.Radius + AlignParams.Margin.Y) * 2 / CommonParams.Resolution;
                    reg.SetCenterWidthHeight(cx, cy, width, height);
                    AlignTool.SearchRegion = reg;
                    DispShapes.Add(reg);
                }
                AlignTool.Run();

                // No PMAlign record is added in this variant; findCircle adds a caliper record for
                // each successful fit.
                if (AlignTool.RunStatus.Result != CogToolResultConstants.Accept)
                    Message = "Pattern Matching Error(" + AlignTool.RunStatus.Message + ")";
                else
                {
                    for (int j = 0; j < AlignTool.Results.Count; j++)
                    {
                        double px = AlignTool.Results[j].GetPose().TranslationX;
                        double py = AlignTool.Results[j].GetPose().TranslationY;
                        // Expected radius in image units, scaled by the match scale. For example,
                        // radius 0.5 at Resolution 0.01 with scale 1.02 gives 51.
                        double radius = AlignTool.Results[j].GetPose().Scaling * (cir.Radius / CommonParams.Resolution);
                        try
                        {
                            // findCircle throws when it cannot fit. The empty catch drops that
                            // hit, and the other hits still count toward the required number.
                            MarkResult nowRes = findCircle(image, px, py, radius, cir.Polarity, true);
                            OblelorPointD nowPos = new OblelorPointD(nowRes.X * CommonParams.Resolution, nowRes.Y * CommonParams.Resolution);
                            nowPos.X -= onTheFlyShift.GetShiftValue(TableSpeed, ExposureTime, LightPower);
                            // nowRes.Scaling carries the fitted radius in image units; dividing by
                            // the nominal radius in image units gives the relative scale. For
                            // example, 51 / 50 = 1.02.
                            double nowScale = nowRes.Scaling / (cir.Radius / CommonParams.Resolution);
                            // Only ScaleLimit is checked here. The score slot carries the fit RMS
                            // error converted to caller units.
                            if (nowScale < ScaleLimit.Min || ScaleLimit.Max < nowScale)
                                Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, 0, nowRes.Score * CommonParams.Resolution, MarkResult.AlignType.ScaleError));
                            else
                            {
                                Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, 0, nowRes.Score * CommonParams.Resolution, MarkResult.AlignType.CircleCaliper));
                                res.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, 0, nowRes.Score * CommonParams.Resolution, MarkResult.AlignType.CircleCaliper));
                            }
                        }
                        catch { }
                    }
                }
                i++;
            }
            if (res.Count < positions.Count)
            {
                Debug.WriteLine("ERROR");
                throw new Exception("Found " + Results.Count + " Marks, Required " + positions.Count + " Marks");
            }
            sortMarks(Results);
            sortMarks(res);
            return res;
        }

        /******************************
         * Search Circle Mark With Blob
         ******************************/
        private MarkResults searchCircleMarkWithBlob(ICogImage image, CircleMarkShape cir, List<OblelorPointD> positions)
        {
            AlignTool.Pattern = createAlignModel(image, cir);
            AlignTool.InputImage = (CogImage8Grey)image;

            AlignTool.RunParams.ApproximateNumberToFind = 200;
            if (AlignParams.Timeout != 0)
            {
                AlignTool.RunParams.TimeoutEnabled = true;
                AlignTool.RunParams.Timeout = AlignParams.Timeout * 1000;
            }
            else
                AlignTool.RunParams.TimeoutEnabled = false;

            int i = 0;
            int count = (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0) ? positions.Count : 1;

            MarkResults res = new MarkResults();
            // With zero margins the whole image is searched once. Otherwise each position gets its
            // own region.
            for (i = 0; i < count; i++)
            {
                if (AlignParams.Margin.X == 0 && AlignParams.Margin.Y == 0)
                    AlignTool.SearchRegion = null;
                else
                {
                    CogRectangle reg = new CogRectangle();
                    double cx = (positions[i].X + AlignParams.Center.X) / CommonParams.Resolution;
                    double cy = (positions[i].Y + AlignParams.Center.Y) / CommonParams.Resolution;
                    double width = (cir.Radius + AlignParams.Margin.X) * 2 / CommonParams.Resolution;
                    double height = (cir.Radius + AlignParams.Margin.Y) * 2 / CommonParams.Resolution;
                    reg.SetCenterWidthHeight(cx, cy, width, height);
                    DispShapes.Add(reg);
                    AlignTool.SearchRegion = reg;
                }
                AlignTool.Run();

                // A failed run skips blob analysis for this region entirely.
                if (AlignTool.RunStatus.Result != CogToolResultConstants.Accept)
                {
                    Message = "Pattern Matching Error(" + AlignTool.RunStatus.Message + ")";
                    continue;
                }

                // Mark radius in image units, used to size the blob filters and the blob window.
                double markRadius = cir.Radius / CommonParams.Resolution;
                int markPolarity = cir.Polarity;

                // The measures are rebuilt for each region. Index 0 is always Area (filtered only
                // when AreaRange has width) and index 1 is always Perimeter. The indexed filter
                // settings below rely on this order.
                BlobTool.RunParams.RunTimeMeasures.Clear();
                if (BlobParams.AreaRange.Min == BlobParams.AreaRange.Max)
                    BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.Area, CogBlobMeasureModeConstants.Default));
                else
                {
                    BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.Area, CogBlobMeasureModeConstants.Filter));
                    BlobTool.RunParams.RunTimeMeasures[0].FilterMode = CogBlobFilterModeConstants.Range;
                    // The area filter is the nominal disc area times the range factors. For
                    // example, radius 50 image units with a range of 0.8..1.2 gives about
                    // 6283..9425 pixels.
                    BlobTool.RunParams.RunTimeMeasures[0].FilterRangeLow = markRadius * markRadius * Math.PI * BlobParams.AreaRange.Min;
                    BlobTool.RunParams.RunTimeMeasures[0].FilterRangeHigh = markRadius * markRadius * Math.PI * BlobParams.AreaRange.Max;
                }
                BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.Perimeter, CogBlobMeasureModeConstants.Filter));
                BlobTool.RunParams.RunTimeMeasures[1].FilterMode = CogBlobFilterModeConstants.Range;
                // The perimeter filter uses the nominal circumference scaled by the AreaRange
                // factors. Radius 50 gives 314.16, so about 251..377 for 0.8..1.2.
                BlobTool.RunParams.RunTimeMeasures[1].FilterRangeLow = markRadius * 2 * Math.PI * BlobParams.AreaRange.Min;
                BlobTool.RunParams.RunTimeMeasures[1].FilterRangeHigh = markRadius * 2 * Math.PI * BlobParams.AreaRange.Max;
                BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.CenterOfMassX, CogBlobMeasureModeConstants.Default));
                BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.CenterOfMassY, CogBlobMeasureModeConstants.Default));

                // Blobs smaller than 100 pixels are discarded by connectivity before measurement.
                BlobTool.RunParams.ConnectivityMinPixels = 100;
                BlobTool.LastRunRecordEnable = CogBlobLastRunRecordConstants.Results | CogBlobLastRunRecordConstants.InputImage;
                BlobTool.InputImage = (CogImage8Grey)image;

                // Zero PMAlign hits in this region throws at once, which ends the whole search
                // instead of moving on to the next position.
                if (AlignTool.Results.Count == 0)
                    throw new Exception("Blob Search Error(Result Count = 0)");

                for (int j = 0; j < AlignTool.Results.Count; j++)
                {
                    // The blob window is a square three mark radii wide, centred on the match. For
                    // example, radius 50 at (400,300) gives a 150 by 150 square starting at
                    // (325,225).
                    CogRectangle region = new CogRectangle();
                    region.X = AlignTool.Results[j].GetPose().TranslationX - markRadius * 1.5;
                    region.Y = AlignTool.Results[j].GetPose().TranslationY - markRadius * 1.5;
                    region.Width = markRadius * 2 * 1.5;
                    region.Height = markRadius * 2 * 1.5;
                    region.SelectedSpaceName = ".";
                    BlobTool.Region = region;
                    BlobTool.RunParams.ConnectivityCleanup = CogBlobConnectivityCleanupConstants.Fill;
                    BlobTool.RunParams.ConnectivityMode = CogBlobConnectivityModeConstants.Gray;

                    // A ContrastThreshold of zero switches to adaptive low-contrast segmentation.
                    // Any other value is used as a hard fixed grey threshold.
                    if (BlobParams.ContrastThreshold == 0)
                        BlobTool.RunParams.SegmentationParams.Mode = CogBlobSegmentationModeConstants.AdaptiveLowContrast;
                    else
                    {
                        BlobTool.RunParams.SegmentationParams.HardFixedThreshold = BlobParams.ContrastThreshold;
                        BlobTool.RunParams.SegmentationParams.Mode = CogBlobSegmentationModeConstants.HardFixedThreshold;
                    }

                    CogBlobResultCollection blobs = null;

                    // Polarity -1 looks for dark blobs and +1 for light blobs. Polarity 0 tries
                    // dark first and falls back to light when the dark run finds nothing or is not
                    // accepted.
                    if (markPolarity == -1 || markPolarity == 0)
                    {
                        BlobTool.RunParams.MorphologyOperations.Clear();
                        // For dark blobs, adds Morphologys dilations followed by the same number
                        // of erosions, a closing that fills small gaps. A zero or negative count
                        // adds none.
                        for (int k = 0; k < BlobParams.Morphologys; k++)
                            BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.DilateSquare);
                        for (int k = 0; k < BlobParams.Morphologys; k++)
                            BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.ErodeSquare);
                        BlobTool.RunParams.SegmentationParams.Polarity = CogBlobSegmentationPolarityConstants.DarkBlobs;
                        BlobTool.Run();
                        if (BlobTool.RunStatus.Result == CogToolResultConstants.Accept)
                        {
                            blobs = BlobTool.Results.GetBlobs();
                            if (blobs.Count == 0) blobs = null;
                        }
                    }
                    if (markPolarity == +1 || (markPolarity == 0 && blobs == null))
                    {
                        BlobTool.RunParams.MorphologyOperations.Clear();
                        // For light blobs, adds Morphologys erosions, or, when the count is
                        // negative, its magnitude in dilations. For example, 2 gives two erosions
                        // and -2 gives two dilations.
                        for (int k = 0; k < BlobParams.Morphologys; k++)
                            BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.ErodeSquare);
                        for (int k = 0; k < -BlobParams.Morphologys; k++)
                            BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.DilateSquare);

                        BlobTool.RunParams.SegmentationParams.Polarity = CogBlobSegmentationPolarityConstants.LightBlobs;
                        BlobTool.Run();
                        if (BlobTool.RunStatus.Result == CogToolResultConstants.Accept)
                        {
                            blobs = BlobTool.Results.GetBlobs();
                            if (blobs.Count == 0) blobs = null;
                        }
                    }

                    // A match without a blob of either tried polarity contributes nothing.
                    if (blobs == null)
                        continue;

                    // Only the first blob is used. Its centre of mass becomes the position, and
                    // its area, converted by Resolution squared, goes in the scale slot. For
                    // example, 7800 pixels at Resolution 0.01 gives 0.78.
                    OblelorPointD nowPos = new OblelorPointD(blobs[0].CenterOfMassX * CommonParams.Resolution, blobs[0].CenterOfMassY * CommonParams.Resolution);
                    nowPos.X -= onTheFlyShift.GetShiftValue(TableSpeed, ExposureTime, LightPower);
                    Records.Add(BlobTool.CreateLastRunRecord());
                    Results.Add(new MarkResult(nowPos.X, nowPos.Y, blobs[0].Area * Math.Pow(CommonParams.Resolution, 2), 0, 0, MarkResult.AlignType.BlobSearch));
                    res.Add(new MarkResult(nowPos.X, nowPos.Y, blobs[0].Area * Math.Pow(CommonParams.Resolution, 2), 0, 0, MarkResult.AlignType.BlobSearch));
                }
            }
            if (res.Count < positions.Count)
                throw new Exception("Found " + Results.Count + " Marks, Required " + positions.Count + " Marks");
            sortMarks(Results);
            sortMarks(res);
            return res;
        }

        /******************************
         * Search Circular Marks
         ******************************/
        private MarkResults searchCircularMarks(ICogImage image, RingMarkShape ring, List<OblelorPointD> positions)
        {
            // Ring search: PMAlign finds the small marks, and circle fitting through their centres
            // gives the ring. Fitting repeats on the leftover points, so one region can report
            // several rings.
            AlignTool.Pattern = createAlignModel(image, new CircleMarkShape(ring.MarkRadius, 0, 0, ring.Polarity));
            AlignTool.InputImage = (CogImage8Grey)image;

            AlignTool.RunParams.ApproximateNumberToFind = 200;
            if (AlignParams.Timeout != 0)
            {
                AlignTool.RunParams.TimeoutEnabled = true;
                AlignTool.RunParams.Timeout = AlignParams.Timeout * 1000;
            }
            else
                AlignTool.RunParams.TimeoutEnabled = false;

            int i = 0;
            int count = 1;
            if (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0)
                count = positions.Count;

            MarkResults res = new MarkResults();
            while (i < count)
            {
                if (AlignParams.Margin.X == 0 && AlignParams.Margin.Y == 0)
                    AlignTool.SearchRegion = null;
                else
                {
                    CogRectangle reg = new CogRectangle();
                    double cx = (positions[i].X + AlignParams.Center.X) / CommonParams.Resolution;
                    double cy = (positions[i].Y + AlignParams.Center.Y) / CommonParams.Resolution;
                    // The region is sized from the ring's outside extent plus the margins, like
                    // searchCircleMark.
                    double width = (ring.OutsideRegion.Max.X - ring.OutsideRegion.Min.X + AlignParams.Margin.X * 2) / CommonParams.Resolution;
                    double height = (ring.OutsideRegion.Max.Y - ring.OutsideRegion.Min.Y + AlignParams.Margin.Y * 2) / CommonParams.Resolution;
                    reg.SetCenterWidthHeight(cx, cy, width, height);
                    AlignTool.SearchRegion = reg;
                    DispShapes.Add(reg);
                }
                AlignTool.Run();

                if (AlignTool.RunStatus.Result != CogToolResultConstants.Accept)
                {
                    Message = "Pattern Matching Error(" + AlignTool.RunStatus.Message + ")";
                }
                else
                {
                    AlignTool.LastRunRecordEnable = CogPMAlignLastRunRecordConstants.Image | CogPMAlignLastRunRecordConstants.PixelAlignedRegion;
                    Records.Add(AlignTool.CreateLastRunRecord());
                    // Match centres stay in image units because the circle fitter works in image
                    // coordinates.
                    List<OblelorPointD> ps = new List<OblelorPointD>();
                    for (int j = 0; j < AlignTool.Results.Count; j++)
                        ps.Add(new OblelorPointD(AlignTool.Results[j].GetPose().TranslationX, AlignTool.Results[j].GetPose().TranslationY));
                    // A hit count at the 200 requested above skips fitting and only sets Message.
                    if (200 <= ps.Count)
                    {
                        Message = "Detected Too Many Marks, Mark Count = " + ps.Count;
                    }
                    else
                    {
                        FitCircleTool.InputImage = (CogImage8Grey)image;
                        // The radius constraint value is set but disabled, so the fitter solves
                        // for the radius freely.
                        FitCircleTool.RunParams.RadiusConstraint = ring.RingRadius / CommonParams.Resolution;
                        FitCircleTool.RunParams.RadiusConstraintEnabled = false;
                        // Outer loop: each pass refits the points that remain and removes the
                        // points a successful fit used. It ends when a fit errors or too few
                        // points remain.
                        while (true)
                        {
                            // Setting NumPoints to 0 empties the fitter before the current points
                            // are added again.
                            FitCircleTool.RunParams.NumPoints = 0;
                            for (int j = 0; j < ps.Count; j++)
                                FitCircleTool.RunParams.AddPoint(ps[j].X, ps[j].Y);
                            bool fin = false;
                            // The first fit ignores the surplus over the expected mark count, and
                            // each retry ignores one more point. For example, 14 points for a
                            // 12-mark ring start at NumToIgnore 2, then 3, 4 and so on.
                            int offset = (ring.Count < ps.Count) ? ps.Count - ring.Count : 0;
                            for (int j = 0; ; j++)
                            {
                                FitCircleTool.RunParams.NumToIgnore = offset++;
                                FitCircleTool.Run();
                                if (FitCircleTool.RunStatus.Result == CogToolResultConstants.Error)
                                {
                                    fin = true;
                                    break;
                                }
                                // Stops when the points kept fall below Count times MinimumRate.
                                // For example, Count 12 with rate 0.8 needs 9.6, so keeping only 9
                                // ends the search.
                                if (FitCircleTool.Result.NumPoints - FitCircleTool.RunParams.NumToIgnore < ring.Count * FittingParams.MinimumRate)
                                {
                                    fin = true;
                                    break;
                                }
                                // RMS error, centre and radius are converted from image units back
                                // to caller units.
                                double err = FitCircleTool.Result.RMSError * CommonParams.Resolution;
                                double px = FitCircleTool.Result.GetCircle().CenterX * CommonParams.Resolution;
                                double py = FitCircleTool.Result.GetCircle().CenterY * CommonParams.Resolution;
                                double rad = FitCircleTool.Result.GetCircle().Radius * CommonParams.Resolution;
                                // The first fit under ErrorLimit is accepted. Otherwise the inner
                                // loop retries with one more ignored point.
                                if (err < FittingParams.ErrorLimit)
                                {
                                    // Removes the points this fit used, scanning from the back so
                                    // the indices passed to GetUsed still match ps. The outliers
                                    // stay for the next pass.
                                    for (int k = ps.Count - 1; 0 <= k; k--)
                                    {
                                        if (FitCircleTool.Result.GetUsed(k) == false)
                                            continue;
                                        ps.RemoveAt(k);
                                    }
                                    FitCircleTool.LastRunRecordEnable = CogFitCircleLastRunRecordConstants.InputImage | CogFitCircleLastRunRecordConstants.Fit | CogFitCircleLastRunRecordConstants.Points;
                                    Records.Add(FitCircleTool.CreateLastRunRecord());
                                    OblelorPointD nowPos = new OblelorPointD(px, py);
                                    nowPos.X -= onTheFlyShift.GetShiftValue(TableSpeed, ExposureTime, LightPower);
                                    // Scale is the fitted radius over the nominal ring radius,
                                    // both in caller units. For example, 2.02 / 2.0 = 1.01.
                                    double nowScale = rad / ring.RingRadius;
                                    if (nowScale < ScaleLimit.Min || ScaleLimit.Max < nowScale)
                                        Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, 0, err, MarkResult.AlignType.ScaleError));
                                    else
                                    {
                                        Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, 0, err, MarkResult.AlignType.CircleFitting));
                                        res.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, 0, err, MarkResult.AlignType.CircleFitting));
                                    }
                                    break;
                                }
                            }
                            if (fin)
                                break;
                        }
                    }
                }
                i++;
            }
            // Here too few rings only sets Message, and the partial list is still returned. The
            // caliper and blob ring variants throw in the same case.
            if (res.Count < positions.Count)
                Message = "Found " + Results.Count + " Marks, Required " + positions.Count + " Marks";
            sortMarks(Results);
            sortMarks(res);
            return res;
        }

        /******************************
         * Search Circular Marks With Caliper
         ******************************/
        private MarkResults searchCircularMarksWithCaliper(ICogImage image, RingMarkShape ring, List<OblelorPointD> positions)
        {
            // Same ring flow as searchCircularMarks, except each PMAlign hit is first refined by a
            // circular caliper in findCircle before its centre joins the ring fit.
            AlignTool.Pattern = createAlignModel(image, new CircleMarkShape(ring.MarkRadius, 0, 0, ring.Polarity));
            AlignTool.InputImage = (CogImage8Grey)image;

            AlignTool.RunParams.ApproximateNumberToFind = 200;
            if (AlignParams.Timeout != 0)
            {
                AlignTool.RunParams.TimeoutEnabled = true;
                AlignTool.RunParams.Timeout = AlignParams.Timeout * 1000;
            }
            else
                AlignTool.RunParams.TimeoutEnabled = false;

            int i = 0;
            int count = 1;
            if (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0)
                count = positions.Count;

            MarkResults res = new MarkResults();
            while (i < count)
            {
                if (AlignParams.Margin.X == 0 && AlignParams.Margin.Y == 0)
                    AlignTool.SearchRegion = null;
                else
                {
                    CogRectangle reg = new CogRectangle();
                    double cx = (positions[i].X + AlignParams.Center.X) / CommonParams.Resolution;
                    double cy = (positions[i].Y + AlignParams.Center.Y) / CommonParams.Resolution;
                    // The region covers the ring radius plus one mark radius plus the margin on
                    // each side. For example, ring 2.0, mark 0.2 and margin 0.3 give 5.0 across.
                    double width = (ring.RingRadius+ring.MarkRadius + AlignParams.Margin.X) * 2 / CommonParams.Resolution;
                    double height = (ring.RingRadius + ring.MarkRadius + AlignParams.Margin.Y) * 2 / CommonParams.Resolution;
                    reg.SetCenterWidthHeight(cx, cy, width, height);
                    AlignTool.SearchRegion = reg;
                    DispShapes.Add(reg);
                }
                AlignTool.Run();

                // Only an Error status skips this region. Any other status goes on to use whatever
                // results the tool has.
                if (AlignTool.RunStatus.Result == CogToolResultConstants.Error)
                {
                    Message = "Pattern Matching Error(" + AlignTool.RunStatus.Message + ")";
                }
                else
                {
                    List<OblelorPointD> ps = new List<OblelorPointD>();

                    // Zero matches throws at once and ends the whole search.
                    if (AlignTool.Results.Count == 0)
                        throw new Exception("Circle Caliper Error(Result Count = 0)");

                    for (int j = 0; j < AlignTool.Results.Count; j++)
                    {
                        double px = AlignTool.Results[j].GetPose().TranslationX;
                        double py = AlignTool.Results[j].GetPose().TranslationY;
                        double radius = AlignTool.Results[j].GetPose().Scaling * (ring.MarkRadius / CommonParams.Resolution);
                        try
                        {
                            // Caliper failures are dropped silently, so a ring can still fit with
                            // the remaining mark centres.
                            MarkResult nowRes = findCircle(image, px, py, radius, ring.Polarity,false);
                            ps.Add(new OblelorPointD(nowRes.X, nowRes.Y));
                        }
                        catch { }
                    }

                    // This variant skips fitting at 100 or more points rather than 200.
                    if (100 <= ps.Count)
                    {
                        Message = "Detected Too Many Marks, Mark Count = " + ps.Count;
                    }
                    else
                    {
                        FitCircleTool.InputImage = (CogImage8Grey)image;
                        FitCircleTool.RunParams.RadiusConstraint = ring.RingRadius / CommonParams.Resolution;
                        FitCircleTool.RunParams.RadiusConstraintEnabled = false;
                        // The fit loop works as in searchCircularMarks: surplus points are ignored
                        // first, more are ignored on each retry, and the points of an accepted fit
                        // are removed.
                        while (true)
                        {
                            FitCircleTool.RunParams.NumPoints = 0;
                            for (int j = 0; j < ps.Count; j++)
                                FitCircleTool.RunParams.AddPoint(ps[j].X, ps[j].Y);
                            bool fin = false;
                            int offset = (ring.Count < ps.Count) ? ps.Count - ring.Count : 0;
                            for (int j = 0; ; j++)
                            {
                                FitCircleTool.RunParams.NumToIgnore = offset++;
                                FitCircleTool.Run();
                                if (FitCircleTool.RunStatus.Result == CogToolResultConstants.Error)
                                {
                                    fin = true;
                                    break;
                                }
                                if (FitCircleTool.Result.NumPoints - FitCircleTool.RunParams.NumToIgnore < ring.Count * FittingParams.MinimumRate)
                                {
                                    fin = true;
                                    break;
                                }
                                double err = FitCircleTool.Result.RMSError * CommonParams.Resolution;
                                double px = FitCircleTool.Result.GetCircle().CenterX * CommonParams.Resolution;
                                double py = FitCircleTool.Result.GetCircle().CenterY * CommonParams.Resolution;
                                double rad = FitCircleTool.Result.GetCircle().Radius * CommonParams.Resolution;
                                if (err < FittingParams.ErrorLimit)
                                {
                                    for (int k = ps.Count - 1; 0 <= k; k--)
                                    {
                                        if (FitCircleTool.Result.GetUsed(k) == false)
                                            continue;
                                        ps.RemoveAt(k);
                                    }
                                    FitCircleTool.LastRunRecordEnable = CogFitCircleLastRunRecordConstants.InputImage | CogFitCircleLastRunRecordConstants.Fit | CogFitCircleLastRunRecordConstants.Points;
                                    Records.Add(FitCircleTool.CreateLastRunRecord());
                                    OblelorPointD nowPos = new OblelorPointD(px, py);
                                    nowPos.X -= onTheFlyShift.GetShiftValue(TableSpeed, ExposureTime, LightPower);
                                    double nowScale = rad / ring.RingRadius;
                                    if (nowScale < ScaleLimit.Min || ScaleLimit.Max < nowScale)
                                        Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, 0, err, MarkResult.AlignType.ScaleError));
                                    else
                                    {
                                        Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, 0, err, MarkResult.AlignType.CircleFitting));
                                        res.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, 0, err, MarkResult.AlignType.CircleFitting));
                                    }
                                    break;
                                }
                            }
                            if (fin)
                                break;
                        }
                    }
                }
                i++;
            }
            // Unlike searchCircularMarks, fewer rings than positions throws.
            if (res.Count < positions.Count)
                throw new Exception("Found " + Results.Count + " Marks, Required " + positions.Count + " Marks");
            sortMarks(Results);
            sortMarks(res);
            return res;
        }

        /******************************
         * Search Circular Marks With Blob
         ******************************/
        private MarkResults searchCircularMarksWithBlob(ICogImage image, RingMarkShape ring, List<OblelorPointD> positions)
        {
            // Same ring flow, except each PMAlign hit is refined by the centre of mass of a blob
            // before the ring fit.
            AlignTool.Pattern = createAlignModel(image, new CircleMarkShape(ring.MarkRadius, 0, 0, ring.Polarity));
            AlignTool.InputImage = (CogImage8Grey)image;

            AlignTool.RunParams.ApproximateNumberToFind = 200;
            if (AlignParams.Timeout != 0)
            {
                AlignTool.RunParams.TimeoutEnabled = true;
                AlignTool.RunParams.Timeout = AlignParams.Timeout * 1000;
            }
            else
                AlignTool.RunParams.TimeoutEnabled = false;

            int i = 0;
            int count = 1;
            if (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0)
                count = positions.Count;

            MarkResults res = new MarkResults();
            while (i < count)
            {
                if (AlignParams.Margin.X == 0 && AlignParams.Margin.Y == 0)
                    AlignTool.SearchRegion = null;
                else
                {
                    CogRectangle reg = new CogRectangle();
                    double cx = (positions[i].X + AlignParams.Center.X) / CommonParams.Resolution;
                    double cy = (positions[i].Y + AlignParams.Center.Y) / CommonParams.Resolution;
                    double width = (ring.RingRadius+ ring.MarkRadius + AlignParams.Margin.X) * 2 / CommonParams.Resolution;
                    double height = (ring.RingRadius + ring.MarkRadius + AlignParams.Margin.Y) * 2 / CommonParams.Resolution;
                    reg.SetCenterWidthHeight(cx, cy, width, height);
                    AlignTool.SearchRegion = reg;
                    DispShapes.Add(reg);
                }
                AlignTool.Run();

                if (AlignTool.RunStatus.Result != CogToolResultConstants.Accept)
                {
                    Message = "Pattern Matching Error(" + AlignTool.RunStatus.Message + ")";
                }
                else
                {
                    List<OblelorPointD> ps = new List<OblelorPointD>();

                    // The blob measures and filters are set once per region here, not once per
                    // match, since they depend only on the mark radius.
                    double markRadius = ring.MarkRadius / CommonParams.Resolution;
                    int markPolarity = ring.Polarity;

                    BlobTool.RunParams.RunTimeMeasures.Clear();
                    if (BlobParams.AreaRange.Min == BlobParams.AreaRange.Max)
                        BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.Area, CogBlobMeasureModeConstants.Default));
                    else
                    {
                        BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.Area, CogBlobMeasureModeConstants.Filter));
                        BlobTool.RunParams.RunTimeMeasures[0].FilterMode = CogBlobFilterModeConstants.Range;
                        BlobTool.RunParams.RunTimeMeasures[0].FilterRangeLow = markRadius * markRadius * Math.PI * BlobParams.AreaRange.Min;
                        BlobTool.RunParams.RunTimeMeasures[0].FilterRangeHigh = markRadius * markRadius * Math.PI * BlobParams.AreaRange.Max;
                    }
                    BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.Perimeter, CogBlobMeasureModeConstants.Filter));
                    BlobTool.RunParams.RunTimeMeasures[1].FilterMode = CogBlobFilterModeConstants.Range;
                    BlobTool.RunParams.RunTimeMeasures[1].FilterRangeLow = markRadius * 2 * Math.PI * BlobParams.AreaRange.Min;
                    BlobTool.RunParams.RunTimeMeasures[1].FilterRangeHigh = markRadius * 2 * Math.PI * BlobParams.AreaRange.Max;
                    BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.CenterOfMassX, CogBlobMeasureModeConstants.Default));
                    BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.CenterOfMassY, CogBlobMeasureModeConstants.Default));

                    BlobTool.RunParams.ConnectivityMinPixels = 100;
                    BlobTool.LastRunRecordEnable = CogBlobLastRunRecordConstants.Results | CogBlobLastRunRecordConstants.InputImage;
                    BlobTool.InputImage = (CogImage8Grey)image;

                    // Each match gets its own blob window of three mark radii around it, and the
                    // polarity fallback works as in searchCircleMarkWithBlob.
                    for (int j = 0; j < AlignTool.Results.Count; j++)
                    {
                        CogRectangle region = new CogRectangle();
                        region.X = AlignTool.Results[j].GetPose().TranslationX - markRadius * 1.5;
                        region.Y = AlignTool.Results[j].GetPose().TranslationY - markRadius * 1.5;
                        region.Width = markRadius * 2 * 1.5;
                        region.Height = markRadius * 2 * 1.5;
                        region.SelectedSpaceName = ".";
                        BlobTool.Region = region;
                        BlobTool.RunParams.ConnectivityCleanup = CogBlobConnectivityCleanupConstants.Fill;
                        BlobTool.RunParams.ConnectivityMode = CogBlobConnectivityModeConstants.Gray;

                        if (BlobParams.ContrastThreshold == 0)
                            BlobTool.RunParams.SegmentationParams.Mode = CogBlobSegmentationModeConstants.AdaptiveLowContrast;
                        else
                        {
                            BlobTool.RunParams.SegmentationParams.HardFixedThreshold = BlobParams.ContrastThreshold;
                            BlobTool.RunParams.SegmentationParams.Mode = CogBlobSegmentationModeConstants.HardFixedThreshold;
                        }
                        CogBlobResultCollection blobs = null;

                        if (markPolarity == -1 || markPolarity == 0)
                        {
                            BlobTool.RunParams.MorphologyOperations.Clear();
                            for (int k = 0; k < BlobParams.Morphologys; k++)
                                BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.DilateSquare);
                            for (int k = 0; k < BlobParams.Morphologys; k++)
                                BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.ErodeSquare);
                            BlobTool.RunParams.SegmentationParams.Polarity = CogBlobSegmentationPolarityConstants.DarkBlobs;
                            BlobTool.Run();
                            if (BlobTool.RunStatus.Result == CogToolResultConstants.Accept)
                            {
                                blobs = BlobTool.Results.GetBlobs();
                                if (BlobTool.Results.GetBlobs().Count == 0) blobs = null;
                            }
                        }
                        if (markPolarity == +1 || (markPolarity == 0 && blobs == null))
                        {
                            BlobTool.RunParams.MorphologyOperations.Clear();
                            for (int k = 0; k < BlobParams.Morphologys; k++)
                                BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.ErodeSquare);
                            for (int k = 0; k < -BlobParams.Morphologys; k++)
                                BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.DilateSquare);

                            BlobTool.RunParams.SegmentationParams.Polarity = CogBlobSegmentationPolarityConstants.LightBlobs;
                            BlobTool.Run();
                            if (BlobTool.RunStatus.Result == CogToolResultConstants.Accept)
                            {
                                blobs = BlobTool.Results.GetBlobs();
                                if (blobs.Count == 0) blobs = null;
                            }
                        }

                        if (blobs == null)
                            continue;

                        Records.Add(BlobTool.CreateLastRunRecord());
                        // The blob centre stays in image units for the circle fitter.
                        ps.Add(new OblelorPointD(blobs[0].CenterOfMassX, blobs[0].CenterOfMassY));
                    }

                    // As in the caliper variant, 100 or more points skip fitting.
                    if (100 <= ps.Count)
                    {
                        Message = "Detected Too Many Marks, Mark Count = " + ps.Count;
                    }
                    else
                    {
                        FitCircleTool.InputImage = (CogImage8Grey)image;
                        FitCircleTool.RunParams.RadiusConstraint = ring.RingRadius / CommonParams.Resolution;
                        FitCircleTool.RunParams.RadiusConstraintEnabled = false;
                        while (true)
                        {
                            FitCircleTool.RunParams.NumPoints = 0;
                            for (int j = 0; j < ps.Count; j++)
                                FitCircleTool.RunParams.AddPoint(ps[j].X, ps[j].Y);
                            bool fin = false;
                            int offset = (ring.Count < ps.Count) ? ps.Count - ring.Count : 0;
                            for (int j = 0; ; j++)
                            {
                                FitCircleTool.RunParams.NumToIgnore = offset++;
                                FitCircleTool.Run();
                                if (FitCircleTool.RunStatus.Result == CogToolResultConstants.Error)
                                {
                                    fin = true;
                                    break;
                                }
                                if (FitCircleTool.Result.NumPoints - FitCircleTool.RunParams.NumToIgnore < ring.Count * FittingParams.MinimumRate)
                                {
                                    fin = true;
                                    break;
                                }
                                double err = FitCircleTool.Result.RMSError * CommonParams.Resolution;
                                double px = FitCircleTool.Result.GetCircle().CenterX * CommonParams.Resolution;
                                double py = FitCircleTool.Result.GetCircle().CenterY * CommonParams.Resolution;
                                double rad = FitCircleTool.Result.GetCircle().Radius * CommonParams.Resolution;
                                if (err < FittingParams.ErrorLimit)
                                {
                                    for (int k = ps.Count - 1; 0 <= k; k--)
                                    {
                                        if (FitCircleTool.Result.GetUsed(k) == false)
                                            continue;
                                        ps.RemoveAt(k);
                                    }
                                    FitCircleTool.LastRunRecordEnable = CogFitCircleLastRunRecordConstants.InputImage | CogFitCircleLastRunRecordConstants.Fit | CogFitCircleLastRunRecordConstants.Points;
                                    Records.Add(FitCircleTool.CreateLastRunRecord());
                                    OblelorPointD nowPos = new OblelorPointD(px, py);
                                    nowPos.X -= onTheFlyShift.GetShiftValue(TableSpeed, ExposureTime, LightPower);
                                    double nowScale = rad / ring.RingRadius;
                                    if (nowScale < ScaleLimit.Min || ScaleLimit.Max < nowScale)
                                        Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, 0, err, MarkResult.AlignType.ScaleError));
                                    else
                                    {
                                        Results.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, 0, err, MarkResult.AlignType.CircleFitting));
                                        res.Add(new MarkResult(nowPos.X, nowPos.Y, nowScale, 0, err, MarkResult.AlignType.CircleFitting));
                                    }
                                    break;
                                }
                            }
                            if (fin)
                                break;
                        }
                    }
                }
                i++;
            }
            // Too few rings throws.
            if (res.Count < positions.Count)
                throw new Exception("Found " + Results.Count + " Marks, Required " + positions.Count + " Marks");
            sortMarks(Results);
            sortMarks(res);
            return res;
        }

        /******************************
         * Search Matrix Marks
         ******************************/
        private MarkResults searchMatrixMark(ICogImage image, BoxMarkShape matrix, List<OblelorPointD> positions)
        {
            // Grid search: PMAlign finds the individual marks, then extractMatrixPoints picks
            // point sets that land on a NumX by NumY lattice, and getMatrixResult fits each set.
            // Each fitted grid becomes one result.
            AlignTool.Pattern = createAlignModel(image, new CircleMarkShape(matrix.MarkRadius, 0, 0, matrix.Polarity));
            AlignTool.InputImage = (CogImage8Grey)image;
            AlignTool.RunParams.ApproximateNumberToFind = 200;
            if (AlignParams.Timeout != 0)
            {
                AlignTool.RunParams.TimeoutEnabled = true;
                AlignTool.RunParams.Timeout = AlignParams.Timeout * 1000;
            }
            else
                AlignTool.RunParams.TimeoutEnabled = false;

            int i = 0;
            int count = (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0) ? positions.Count : 1;

            MarkResults res = new MarkResults();
            while (i < count)
            {
                if (AlignParams.Margin.X == 0 && AlignParams.Margin.Y == 0)
                    AlignTool.SearchRegion = null;
                else
                {
                    CogRectangle reg = new CogRectangle();
                    // Centre and size stay in caller units until SetCenterWidthHeight divides them
                    // by Resolution.
                    double cx = positions[i].X + AlignParams.Center.X;
                    double cy = positions[i].Y + AlignParams.Center.Y;
                    // The width spans NumX-1 pitches plus a mark radius and the margin on each
                    // side. For example, pitch 1.0, NumX 4, radius 0.2 and margin 0.5 give 3 + 1.4
                    // = 4.4.
                    double width = matrix.PitchX * (matrix.NumX - 1) + (matrix.MarkRadius + AlignParams.Margin.X) * 2;
                    double height = matrix.PitchY * (matrix.NumY - 1) + (matrix.MarkRadius + AlignParams.Margin.Y) * 2;
                    reg.SetCenterWidthHeight(cx / CommonParams.Resolution, cy / CommonParams.Resolution, width / CommonParams.Resolution, height / CommonParams.Resolution);
                    AlignTool.SearchRegion = reg;
                    DispShapes.Add(reg);
                }
                AlignTool.Run();

                // Only an Error status skips. Otherwise a record is added and the grid extraction
                // runs on all hits.
                if (AlignTool.RunStatus.Result == CogToolResultConstants.Error)
                {
                    Message = "Pattern Matching Error(" + AlignTool.RunStatus.Message + ")";
                }
                else
                {
                    AlignTool.LastRunRecordEnable = CogPMAlignLastRunRecordConstants.Image | CogPMAlignLastRunRecordConstants.PixelAlignedRegion;
                    Records.Add(AlignTool.CreateLastRunRecord());
                    List<OblelorPointD> points = new List<OblelorPointD>();
                    for (int j = 0; j < AlignTool.Results.Count; j++)
                        points.Add(new OblelorPointD(AlignTool.Results[j].GetPose().TranslationX, AlignTool.Results[j].GetPose().TranslationY));
                    // Pitch in image units to match the pose coordinates in points.
                    double pitchX = matrix.PitchX / CommonParams.Resolution;
                    double pitchY = matrix.PitchY / CommonParams.Resolution;
                    int xnum = matrix.NumX;
                    int ynum = matrix.NumY;
                    // Three passes lower the required fill from 100% to 90% to 80% of the cells,
                    // so complete grids are taken before partial ones. Each pass repeats until no
                    // grid is found, and extractMatrixPoints removes the points it uses, so a
                    // point cannot belong to two grids.
                    for (int j = 0; j < 3; j++)
                    {
                        double rate = 1.0 - 0.1 * j;
                        while (true)
                        {
                            OblelorPointD[,] matris = extractMatrixPoints(points, pitchX, pitchY, xnum, ynum, rate);
                            if (matris == null)
                                break;
                            MarkResult rem = getMatrixResult(matris, pitchX, pitchY);
                            if (rem == null)
                                break;
                            // getMatrixResult already returns caller units. Separate copies go
                            // into Results and res.
                            Results.Add(new MarkResult(rem));
                            res.Add(new MarkResult(rem));
                        }
                    }
                }
                i++;
            }
            // Too few grids only sets Message, and the partial list is returned.
            if (res.Count < positions.Count)
                Message = "Found " + Results.Count + " Marks, Required " + positions.Count + " Marks";
            sortMarks(Results);
            sortMarks(res);
            return res;
        }

        /******************************
         * Search Multi Shapes
         ******************************/
        private MarkResults searchMultiShapes(ICogImage image, MultiShapes multi, List<OblelorPointD> positions)
        {
            // Composite-shape search: one PMAlign run per region, using a pattern built from the
            // shape's circles and polygons or loaded from a file. Hits are classified as in
            // searchCircleMark.
            AlignTool.Pattern = createAlignModel(image, multi);
            AlignTool.InputImage = (CogImage8Grey)image;

            AlignTool.RunParams.ApproximateNumberToFind = 200;
            if (AlignParams.Timeout != 0)
            {
                AlignTool.RunParams.TimeoutEnabled = true;
                AlignTool.RunParams.Timeout = AlignParams.Timeout * 1000;
            }
            else
                AlignTool.RunParams.TimeoutEnabled = false;

            int i = 0;
            int count = (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0) ? positions.Count : 1;

            MarkResults res = new MarkResults();
            while (i < count)
            {
                if (AlignParams.Margin.X == 0 && AlignParams.Margin.Y == 0)
                    AlignTool.SearchRegion = null;
                else
                {
                    CogRectangle reg = new CogRectangle();
                    // The region centre is shifted by the midpoint of the outside region, because
                    // a composite shape need not be centred on its origin. For example, an outside
                    // range of -1..3 in X shifts the centre by +1.
                    double cx = (positions[i].X + AlignParams.Center.X + (multi.OutsideRegion.Max.X + multi.OutsideRegion.Min.X) / 2) / CommonParams.Resolution;
                    double cy = (positions[i].Y + AlignParams.Center.Y + (multi.OutsideRegion.Max.Y + multi.OutsideRegion.Min.Y) / 2) / CommonParams.Resolution;
                    double width = (multi.OutsideRegion.Max.X - multi.OutsideRegion.Min.X + AlignParams.Margin.X * 2) / CommonParams.Resolution;
                    double height = (multi.OutsideRegion.Max.Y - multi.OutsideRegion.Min.Y + AlignParams.Margin.Y * 2) / CommonParams.Resolution;
                    reg.SetCenterWidthHeight(cx, cy, width, height);
                    AlignTool.SearchRegion = reg;
                    DispShapes.Add(reg);
                    {
                        // Crosshair lines through the region centre, added for display only.
                        CogLineSegment line = new CogLineSegment();
                        line.SetStartEnd(cx - width / 2, cy, cx + width / 2, cy);
                        DispShapes.Add(line);
                    }
                    {
                        CogLineSegment line = new CogLineSegment();
                        line.SetStartEnd(cx, cy - height / 2, cx, cy + height / 2);
                        DispShapes.Add(line);
                    }
                }
                // Patterns trained in image mode also save match information into the diagnostic
                // record. Other modes record the image only.
                if (AlignTool.Pattern.TrainMode == CogPMAlignTrainModeConstants.Image)
                {
                    AlignTool.RunParams.SaveMatchInfo = true;
                    AlignTool.LastRunRecordDiagEnable = CogPMAlignLastRunRecordDiagConstants.MatchInfo | CogPMAlignLastRunRecordDiagConstants.Image;
                }
                else
                {
                    AlignTool.RunParams.SaveMatchInfo = false;
                    AlignTool.LastRunRecordDiagEnable = CogPMAlignLastRunRecordDiagConstants.Image;

                }
                AlignTool.LastRunRecordEnable = CogPMAlignLastRunRecordConstants.Failed | CogPMAlignLastRunRecordConstants.HighestScore;
                AlignTool.Run();
                // A record is created after every run, whatever its status.
                Records.Add(AlignTool.CreateLastRunRecord());

                // Only an Error status skips classification.
                if (AlignTool.RunStatus.Result != CogToolResultConstants.Error)
                {
                    for (int j = 0; j < AlignTool.Results.Count; j++)
                    {
                        OblelorPointD now = new OblelorPointD(AlignTool.Results[j].GetPose().TranslationX * CommonParams.Resolution, AlignTool.Results[j].GetPose().TranslationY * CommonParams.Resolution);
                        now.X -= onTheFlyShift.GetShiftValue(TableSpeed, ExposureTime, LightPower);
                        double ns = AlignTool.Results[j].GetPose().Scaling;
                        double nr = AlignTool.Results[j].GetPose().Rotation;
                        double nc = AlignTool.Results[j].Score;

                        if (nc < AlignTool.RunParams.AcceptThreshold)
                            Results.Add(new MarkResult(now.X, now.Y, ns, nr, nc, MarkResult.AlignType.ScoreError));
                        else if (AlignTool.RunParams.ZoneScale.Configuration == CogPMAlignZoneConstants.LowHigh && (ns < AlignTool.RunParams.ZoneScale.Low || AlignTool.RunParams.ZoneScale.High < ns))
                            Results.Add(new MarkResult(now.X, now.Y, ns, nr, nc, MarkResult.AlignType.ScaleError));
                        else if (AlignTool.RunParams.ZoneScaleX.Configuration == CogPMAlignZoneConstants.LowHigh && (ns < AlignTool.RunParams.ZoneScaleX.Low || AlignTool.RunParams.ZoneScaleX.High < ns))
                            Results.Add(new MarkResult(now.X, now.Y, ns, nr, nc, MarkResult.AlignType.ScaleError));
                        else if (AlignTool.RunParams.ZoneScaleY.Configuration == CogPMAlignZoneConstants.LowHigh && (ns < AlignTool.RunParams.ZoneScaleY.Low || AlignTool.RunParams.ZoneScaleY.High < ns))
                            Results.Add(new MarkResult(now.X, now.Y, ns, nr, nc, MarkResult.AlignType.ScaleError));
                        else if (AlignTool.RunParams.ZoneAngle.Configuration == CogPMAlignZoneConstants.LowHigh && (nr < AlignTool.RunParams.ZoneAngle.Low || AlignTool.RunParams.ZoneAngle.High < nr))
                            Results.Add(new MarkResult(now.X, now.Y, ns, nr, nc, MarkResult.AlignType.ScaleError));
                        else if (nc < ScoreLimit.Min || ScoreLimit.Max < nc)
                            Results.Add(new MarkResult(now.X, now.Y, ns, nr, nc, MarkResult.AlignType.ScoreError));
                        else if (ns < ScaleLimit.Min || ScaleLimit.Max < ns)
                            Results.Add(new MarkResult(now.X, now.Y, ns, nr, nc, MarkResult.AlignType.ScaleError));
                        else
                        {
                            Results.Add(new MarkResult(now.X, now.Y, ns, nr, nc, MarkResult.AlignType.PatternMatching));
                            res.Add(new MarkResult(now.X, now.Y, ns, nr, nc, MarkResult.AlignType.PatternMatching));
                        }
                    }
                }
                i++;
            }
            // Restores the match-info and diagnostic settings so they do not carry into other
            // searches that share AlignTool.
            AlignTool.RunParams.SaveMatchInfo = false;
            AlignTool.LastRunRecordDiagEnable = CogPMAlignLastRunRecordDiagConstants.Image;

            if (res.Count < positions.Count)
                throw new Exception("Found " + Results.Count + " Marks, Required " + positions.Count + " Marks");
            sortMarks(Results);
            sortMarks(res);
            return res;
        }

        /// <summary>
        /// Tries each point as the top-left mark of the grid. The lattice origin is half a pitch
        /// above and to the left of that point, and every point is binned into cell ((x - ox) / px,
        /// (y - oy) / py) truncated. The first anchor that fills enough cells is used, and its
        /// points are removed from the caller's list.
        /// </summary>
        private OblelorPointD[,] extractMatrixPoints(List<OblelorPointD> points, double px, double py, int xnum, int ynum, double rate)
        {
            // volume is the minimum number of filled cells. For example, a 4 by 3 grid at rate 0.9
            // gives (int)10.8 = 10.
            int volume = (int)((double)xnum * ynum * rate);
            OblelorPointD[,] matris = new OblelorPointD[ynum, xnum];
            OblelorPointD origin = new OblelorPointD();
            int count=0;
            for(int i=0;i<points.Count;i++)
            {
                matris = new OblelorPointD[ynum,xnum];
                origin = new OblelorPointD(points[i].X - px/2, points[i].Y-py/2);
                count = 0;
                for (int j = 0; j < points.Count; j++)
                {
                    // Binning assumes the rows and columns roughly follow the image axes. Points
                    // left of or above the origin are skipped.
                    if (points[j].X < origin.X || points[j].Y < origin.Y)
                        continue;
                    // For example, with pitch 100 and origin X 350, a point at X 560 falls in
                    // column (int)(210/100) = 2.
                    int x = (int)((points[j].X-origin.X)/px);
                    int y = (int)((points[j].Y-origin.Y)/py);
                    if (xnum <= x || ynum <= y)
                        continue;
                    matris[y, x]=new OblelorPointD(points[j]);
                    // Stops scanning once the count reaches the total number of cells.
                    if (++count == xnum * ynum)
                        break;
                }
                if (volume <= count)
                    break;
            }
            // Returns null when no anchor fills enough cells, which ends the caller's loop for
            // this fill rate.
            if (count < volume)
                return null;
            // Removes each placed point from the caller's list by exact coordinate match. The
            // shrinking list is what eventually ends the caller's while loop.
            for (int i = 0; i < ynum; i++)
                for(int j=0;j<xnum;j++)
                    for (int k = 0; k < points.Count; k++)
                    {
                        if (matris[i, j] != null && matris[i, j].X == points[k].X && matris[i, j].Y == points[k].Y)
                        {
                            points.RemoveAt(k);
                            break;
                        }
                    }
            return matris;
        }
        /// <summary>
        /// Fits a rotated, uniformly spaced grid to the cells. It fills missing cells with
        /// complementeMatrix, then takes the mean centre, the mean row and column pitch ratios and
        /// the mean row angle, and measures the RMS deviation. While the RMS exceeds ErrorLimit, it
        /// removes the worst cell and tries again.
        /// </summary>
        private MarkResult getMatrixResult(OblelorPointD[,] matrix, double px, double py)
        {
            int ynum = matrix.GetLength(0);
            int xnum = matrix.GetLength(1);
            OblelorPointD[,] vec = new OblelorPointD[ynum, xnum];
            bool[,] alive = new bool[ynum, xnum];
            for (int i = 0; i < ynum; i++)
                for (int j = 0; j < xnum; j++)
                {
                    if (matrix[i, j] == null)
                        alive[i, j] = false;
                    else
                        alive[i, j] = true;
                }
            OblelorPointD center = new OblelorPointD();
            double pitchX = 1;
            double pitchY = 1;
            double theta = 0;
            double totalError = 0;
            int droppedCells = 0;
            for(;;)
            {
                // Fits are tried with 0, 1 and 2 cells dropped. After the third failed fit the
                // method returns null.
                if (3 <= droppedCells)
                    return null;

                // Rebuilds vec from the measured cells that are still live, so cells filled in on
                // the previous pass do not persist.
                for (int i = 0; i < ynum; i++)
                    for (int j = 0; j < xnum; j++)
                    {
                        if (alive[i, j])
                            vec[i, j] = new OblelorPointD(matrix[i, j]);
                        else
                            vec[i, j] = null;
                    }

                // Returns null when the gaps cannot all be filled from 2 by 2 neighbourhoods.
                if (complementeMatrix(vec) == false)
                    return null;

                #region Calc Mark Position
                center = new OblelorPointD();
                for (int i = 0; i < ynum; i++)
                    for (int j = 0; j < xnum; j++)
                    {
                        center.X += vec[i, j].X; center.Y += vec[i, j].Y;
                    }
                // The centre is the plain mean of all cells, filled cells included.
                center.X /= (xnum * ynum);
                center.Y /= (xnum * ynum);
                #endregion

                #region Calc Mark Pitch
                pitchX = 0;
                for (int i = 0; i < ynum; i++)
                {
                    double dX = vec[i, xnum - 1].X - vec[i, 0].X;
                    double dY = vec[i, xnum - 1].Y - vec[i, 0].Y;
                    // For each row, the end-to-end distance over the nominal span gives a scale
                    // ratio. For example, ends 306 apart with pitch 100 and 4 columns give 1.02.
                    // pitchX is the average over the rows.
                    pitchX += Math.Sqrt(dX * dX + dY * dY) / (px * (xnum - 1));
                }
                pitchX /= ynum;
                pitchY = 0;
                for (int i = 0; i < xnum; i++)
                {
                    double dX = vec[ynum - 1, i].X - vec[0, i].X;
                    double dY = vec[ynum - 1, i].Y - vec[0, i].Y;
                    pitchY += Math.Sqrt(dX * dX + dY * dY) / (py * (ynum - 1));
                }
                pitchY /= xnum;
                #endregion

                #region Calc Theta
                theta = 0;
                for (int i = 0; i < ynum; i++)
                {
                    List<OblelorPointD> pts = new List<OblelorPointD>();
                    for (int j = 0; j < xnum; j++)
                        pts.Add(vec[i, j]);
                    double slope, hendegi, rmserr;
                    // theta is the mean arctangent of each row's regression slope of y on x, so it
                    // measures the row direction between -90 and 90 degrees.
                    RegressionLine.CreateSlope(pts, out slope, out hendegi, out rmserr);
                    theta += Math.Atan(slope);
                }
                theta /= ynum;
                #endregion

                #region Calc Matris Error
                // matrixCenter is the nominal grid centre. Subtracting it puts the ideal cell
                // offsets around zero; for example, 4 columns at pitch 100 give -150, -50, 50 and
                // 150 before scaling by pitchX.
                OblelorPointD matrixCenter = new OblelorPointD(px * (xnum - 1) / 2, py * (ynum - 1) / 2);
                totalError = 0;
                double maxErr = 0;
                int maxErrX = 0, maxErrY = 0;
                for (int i = 0; i < ynum; i++)
                    for (int j = 0; j < xnum; j++)
                    {
                        double gx = (j * px - matrixCenter.X) * pitchX;
                        double gy = (i * py - matrixCenter.Y) * pitchY;
                        // Each ideal offset is rotated by theta and moved to the fitted centre,
                        // and the residual is measured against the cell's actual position.
                        double dX = vec[i, j].X - (gx * Math.Cos(theta) - gy * Math.Sin(theta) + center.X);
                        double dY = vec[i, j].Y - (gx * Math.Sin(theta) + gy * Math.Cos(theta) + center.Y);
                        double dist = Math.Sqrt(dX * dX + dY * dY);
                        totalError += dist * dist;
                        if (maxErr < dist)
                        {
                            maxErr = dist;
                            maxErrY = i;
                            maxErrX = j;
                        }
                    }
                // RMS residual over all cells, filled cells included.
                totalError = Math.Sqrt(totalError / (xnum * ynum));
                #endregion

                // ErrorLimit is in caller units, so it is divided by Resolution to compare with
                // image-unit errors. For example, 0.02 at Resolution 0.01 allows an RMS of 2.
                if (totalError < FittingParams.ErrorLimit / CommonParams.Resolution)
                    break;
                // The worst cell is marked dead, and the next pass rebuilds it from its
                // neighbours.
                alive[maxErrY, maxErrX] = false;
                droppedCells++;
            }

            #region Create Scape
            for (int i = 0; i < ynum; i++)
                for (int j = 0; j < xnum; j++)
                {
                    CogCircle cs = new CogCircle();
                    // Every cell is drawn as a circle of radius 35 image units: green for measured
                    // cells, red for dropped ones.
                    cs.SetCenterRadius(vec[i, j].X, vec[i, j].Y, 35);
                    if (alive[i, j])
                        cs.Color = CogColorConstants.Green;
                    else
                        cs.Color = CogColorConstants.Red;
                    DispShapes.Add(cs);
                }
            double width = 0;
            for (int i = 0; i < ynum; i++)
                width += Math.Sqrt(Math.Pow(vec[i, xnum - 1].X - vec[i, 0].X, 2) + Math.Pow(vec[i, xnum - 1].Y - vec[i, 0].Y, 2));
            // width is half the mean row length. The rectangle below uses twice this value, and
            // each axis line extends width to either side of the centre.
            width /= (ynum * 2);
            double height = 0;
            for (int i = 0; i < xnum; i++)
                height += Math.Sqrt(Math.Pow(vec[ynum - 1, i].X - vec[0, i].X, 2) + Math.Pow(vec[ynum - 1, i].Y - vec[0, i].Y, 2));
            height /= (xnum * 2);
            CogRectangleAffine rect = new CogRectangleAffine();
            rect.SetCenterLengthsRotationSkew(center.X, center.Y, width * 2, height * 2, theta, 0);
            rect.Color = CogColorConstants.Green;
            DispShapes.Add(rect);
            CogLineSegment line = new CogLineSegment();
            double vx, vy;
            vx = width * Math.Cos(theta); vy = width * Math.Sin(theta);
            line.SetStartEnd(center.X - vx, center.Y - vy, center.X + vx, center.Y + vy);
            line.Color = CogColorConstants.Green;
            DispShapes.Add(line);
            line = new CogLineSegment();
            vx = height * Math.Cos(theta + Math.PI / 2); vy = height * Math.Sin(theta + Math.PI / 2);
            line.SetStartEnd(center.X - vx, center.Y - vy, center.X + vx, center.Y + vy);
            line.Color = CogColorConstants.Green;
            DispShapes.Add(line);
            #endregion

            // Returns the centre in caller units, the mean of the two pitch ratios as the scale,
            // rotation 0, and the RMS error in caller units.
            return new MarkResult(center.X * CommonParams.Resolution, center.Y * CommonParams.Resolution, (pitchX + pitchY) / 2, 0, totalError * CommonParams.Resolution, MarkResult.AlignType.MatrixFitting);
        }
        /// <summary>
        /// Fills missing cells in place by parallelogram completion. In any 2 by 2 block with
        /// exactly one cell missing, that cell is set to the opposite corner plus the difference of
        /// the other two. Four sweeps in different row and column orders let fills spread from any
        /// side. Returns false if any cell is still empty.
        /// </summary>
        private bool complementeMatrix(OblelorPointD[,] matrix)
        {
            int ynum = matrix.GetLength(0);
            int xnum = matrix.GetLength(1);
            int[,] count = new int[ynum, xnum];
            for (int i = 0; i < ynum - 1; i++)
            {
                for (int j = 0; j < xnum - 1; j++)
                {
                    // Example: top-left missing with the others known gives top-left = bottom-left
                    // - (bottom-right - top-right). With (0,100), (100,100) and (100,0) known, it
                    // gives (0,0).
                    if (matrix[i, j] == null && matrix[i, j + 1] != null && matrix[i + 1, j] != null && matrix[i + 1, j + 1] != null)
                    {
                        double vx = matrix[i + 1, j + 1].X - matrix[i, j + 1].X;
                        double vy = matrix[i + 1, j + 1].Y - matrix[i, j + 1].Y;
                        matrix[i, j] = new OblelorPointD(matrix[i + 1, j].X - vx, matrix[i + 1, j].Y - vy);
                        count[i, j]++;
                    }
                    else if (matrix[i, j] != null && matrix[i, j + 1] == null && matrix[i + 1, j] != null && matrix[i + 1, j + 1] != null)
                    {
                        double vx = matrix[i + 1, j].X - matrix[i, j].X;
                        double vy = matrix[i + 1, j].Y - matrix[i, j].Y;
                        matrix[i, j + 1] = new OblelorPointD(matrix[i + 1, j + 1].X - vx, matrix[i + 1, j + 1].Y - vy);
                        count[i, j]++;
                    }
                    else if (matrix[i, j] != null && matrix[i, j + 1] != null && matrix[i + 1, j] == null && matrix[i + 1, j + 1] != null)
                    {
                        double vx = matrix[i + 1, j + 1].X - matrix[i, j + 1].X;
                        double vy = matrix[i + 1, j + 1].Y - matrix[i, j + 1].Y;
                        matrix[i + 1, j] = new OblelorPointD(matrix[i, j].X + vx, matrix[i, j].Y + vy);
                        count[i, j]++;
                    }
                    else if (matrix[i, j] != null && matrix[i, j + 1] != null && matrix[i + 1, j] != null && matrix[i + 1, j + 1] == null)
                    {
                        double vx = matrix[i + 1, j].X - matrix[i, j].X;
                        double vy = matrix[i + 1, j].Y - matrix[i, j].Y;
                        matrix[i + 1, j + 1] = new OblelorPointD(matrix[i, j + 1].X + vx, matrix[i, j + 1].Y + vy);
                        count[i, j]++;
                    }
                }
            }
            // Second sweep, columns right to left, so gaps near the right edge can fill from cells
            // to their right.
            for (int i = 0; i < ynum - 1; i++)
            {
                for (int j = xnum - 2; 0 <= j; j--)
                {
                    if (matrix[i, j] == null && matrix[i, j + 1] != null && matrix[i + 1, j] != null && matrix[i + 1, j + 1] != null)
                    {
                        double vx = matrix[i + 1, j + 1].X - matrix[i, j + 1].X;
                        double vy = matrix[i + 1, j + 1].Y - matrix[i, j + 1].Y;
                        matrix[i, j] = new OblelorPointD(matrix[i + 1, j].X - vx, matrix[i + 1, j].Y - vy);
                        count[i, j]++;
                    }
                    else if (matrix[i, j] != null && matrix[i, j + 1] == null && matrix[i + 1, j] != null && matrix[i + 1, j + 1] != null)
                    {
                        double vx = matrix[i + 1, j].X - matrix[i, j].X;
                        double vy = matrix[i + 1, j].Y - matrix[i, j].Y;
                        matrix[i, j + 1] = new OblelorPointD(matrix[i + 1, j + 1].X - vx, matrix[i + 1, j + 1].Y - vy);
                        count[i, j]++;
                    }
                    else if (matrix[i, j] != null && matrix[i, j + 1] != null && matrix[i + 1, j] == null && matrix[i + 1, j + 1] != null)
                    {
                        double vx = matrix[i + 1, j + 1].X - matrix[i, j + 1].X;
                        double vy = matrix[i + 1, j + 1].Y - matrix[i, j + 1].Y;
                        matrix[i + 1, j] = new OblelorPointD(matrix[i, j].X + vx, matrix[i, j].Y + vy);
                        count[i, j]++;
                    }
                    else if (matrix[i, j] != null && matrix[i, j + 1] != null && matrix[i + 1, j] != null && matrix[i + 1, j + 1] == null)
                    {
                        double vx = matrix[i + 1, j].X - matrix[i, j].X;
                        double vy = matrix[i + 1, j].Y - matrix[i, j].Y;
                        matrix[i + 1, j + 1] = new OblelorPointD(matrix[i, j + 1].X + vx, matrix[i, j + 1].Y + vy);
                        count[i, j]++;
                    }
                }
            }
            // Third sweep, rows bottom to top, so gaps can fill from rows below.
            for (int i = ynum - 2; 0 <= i; i--)
            {
                for (int j = 0; j < xnum - 1; j++)
                {
                    if (matrix[i, j] == null && matrix[i, j + 1] != null && matrix[i + 1, j] != null && matrix[i + 1, j + 1] != null)
                    {
                        double vx = matrix[i + 1, j + 1].X - matrix[i, j + 1].X;
                        double vy = matrix[i + 1, j + 1].Y - matrix[i, j + 1].Y;
                        matrix[i, j] = new OblelorPointD(matrix[i + 1, j].X - vx, matrix[i + 1, j].Y - vy);
                        count[i, j]++;
                    }
                    else if (matrix[i, j] != null && matrix[i, j + 1] == null && matrix[i + 1, j] != null && matrix[i + 1, j + 1] != null)
                    {
                        double vx = matrix[i + 1, j].X - matrix[i, j].X;
                        double vy = matrix[i + 1, j].Y - matrix[i, j].Y;
                        matrix[i, j + 1] = new OblelorPointD(matrix[i + 1, j + 1].X - vx, matrix[i + 1, j + 1].Y - vy);
                        count[i, j]++;
                    }
                    else if (matrix[i, j] != null && matrix[i, j + 1] != null && matrix[i + 1, j] == null && matrix[i + 1, j + 1] != null)
                    {
                        double vx = matrix[i + 1, j + 1].X - matrix[i, j + 1].X;
                        double vy = matrix[i + 1, j + 1].Y - matrix[i, j + 1].Y;
                        matrix[i + 1, j] = new OblelorPointD(matrix[i, j].X + vx, matrix[i, j].Y + vy);
                        count[i, j]++;
                    }
                    else if (matrix[i, j] != null && matrix[i, j + 1] != null && matrix[i + 1, j] != null && matrix[i + 1, j + 1] == null)
                    {
                        double vx = matrix[i + 1, j].X - matrix[i, j].X;
                        double vy = matrix[i + 1, j].Y - matrix[i, j].Y;
                        matrix[i + 1, j + 1] = new OblelorPointD(matrix[i, j + 1].X + vx, matrix[i, j + 1].Y + vy);
                        count[i, j]++;
                    }
                }
            }
            // Fourth sweep, both directions reversed.
            for (int i = ynum - 2; 0 <= i; i--)
            {
                for (int j = xnum - 2; 0 <= j; j--)
                {
                    if (matrix[i, j] == null && matrix[i, j + 1] != null && matrix[i + 1, j] != null && matrix[i + 1, j + 1] != null)
                    {
                        double vx = matrix[i + 1, j + 1].X - matrix[i, j + 1].X;
                        double vy = matrix[i + 1, j + 1].Y - matrix[i, j + 1].Y;
                        matrix[i, j] = new OblelorPointD(matrix[i + 1, j].X - vx, matrix[i + 1, j].Y - vy);
                        count[i, j]++;
                    }
                    else if (matrix[i, j] != null && matrix[i, j + 1] == null && matrix[i + 1, j] != null && matrix[i + 1, j + 1] != null)
                    {
                        double vx = matrix[i + 1, j].X - matrix[i, j].X;
                        double vy = matrix[i + 1, j].Y - matrix[i, j].Y;
                        matrix[i, j + 1] = new OblelorPointD(matrix[i + 1, j + 1].X - vx, matrix[i + 1, j + 1].Y - vy);
                        count[i, j]++;
                    }
                    else if (matrix[i, j] != null && matrix[i, j + 1] != null && matrix[i + 1, j] == null && matrix[i + 1, j + 1] != null)
                    {
                        double vx = matrix[i + 1, j + 1].X - matrix[i, j + 1].X;
                        double vy = matrix[i + 1, j + 1].Y - matrix[i, j + 1].Y;
                        matrix[i + 1, j] = new OblelorPointD(matrix[i, j].X + vx, matrix[i, j].Y + vy);
                        count[i, j]++;
                    }
                    else if (matrix[i, j] != null && matrix[i, j + 1] != null && matrix[i + 1, j] != null && matrix[i + 1, j + 1] == null)
                    {
                        double vx = matrix[i + 1, j].X - matrix[i, j].X;
                        double vy = matrix[i + 1, j].Y - matrix[i, j].Y;
                        matrix[i + 1, j + 1] = new OblelorPointD(matrix[i, j + 1].X + vx, matrix[i, j + 1].Y + vy);
                        count[i, j]++;
                    }
                }
            }

            // Any cell still null means the grid cannot be completed, and the caller discards this
            // fit.
            for (int i = 0; i < ynum; i++)
            {
                for (int j = 0; j < xnum; j++)
                {
                    if (matrix[i, j] == null)
                        return false;
                    else if (2 <= count[i, j])
                    {
                        matrix[i, j].X /= count[i, j];
                        matrix[i, j].Y /= count[i, j];
                    }
                }
            }
            return true;
        }

        /******************************
         * Search Cross Mark
         ******************************/
        private MarkResults searchCrossMark(ICogImage image, CrossMarkShape cross, List<OblelorPointD> positions)
        {
            // Cross search without PMAlign. Blobs near the expected ink area are found, then two
            // paired-edge line finds across each blob's bounding box locate the two bars, and
            // their intersection is the mark.
            double xlo = cross.Min.X / CommonParams.Resolution;
            double ylo = cross.Min.Y / CommonParams.Resolution;
            double xhi = cross.Max.X / CommonParams.Resolution;
            double yhi = cross.Max.Y / CommonParams.Resolution;
            double lengthX = cross.Width / CommonParams.Resolution;
            double lengthY = cross.Height / CommonParams.Resolution;
            int polarity = cross.Polarity;
            // The ink area in image units is the bounding box minus the four empty corners. For
            // example, a 100 by 100 box with lengthX and lengthY of 20 gives 10000 - 80 x 80 =
            // 3600, the area of a plus with bars that wide.
            double lineWidth = (xhi - xlo) * (yhi - ylo) - (xhi - xlo - lengthX) * (yhi - ylo - lengthY);

            int i = 0;
            int count = (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0) ? positions.Count : 1;
            MarkResults mks = new MarkResults();
            for (int s = 0; s < count; s++)
            {
                CogRectangle Region = null;
                if (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0)
                {
                    double cx = (positions[s].X + AlignParams.Center.X) / CommonParams.Resolution;
                    double cy = (positions[s].Y + AlignParams.Center.Y) / CommonParams.Resolution;
                    double width = (cross.OutsideRegion.Max.X - cross.OutsideRegion.Min.X + AlignParams.Margin.X * 2) / CommonParams.Resolution;
                    double height = (cross.OutsideRegion.Max.Y - cross.OutsideRegion.Min.Y + AlignParams.Margin.Y * 2) / CommonParams.Resolution;
                    Region = new CogRectangle();
                    Region.SetCenterWidthHeight(cx, cy, width, height);
                    DispShapes.Add(Region);
                }

                // The ink area is passed as the blob size that findBlob scales by AreaRange and
                // PerimeterRange.
                CogBlobResultCollection blobs = findBlob(image, lineWidth, polarity, Region);

                FindLineTool.InputImage = (CogImage8Grey)image;
                // Twenty calipers, a contrast threshold of 10, and pair mode, so each caliper
                // looks for both edges of a bar.
                FindLineTool.RunParams.NumCalipers = 20;
                FindLineTool.RunParams.CaliperRunParams.ContrastThreshold = 10;
                FindLineTool.RunParams.CaliperRunParams.EdgeMode = CogCaliperEdgeModeConstants.Pair;
                // Polarity -1 expects a dark bar (light to dark, then dark to light), 0 accepts
                // any edges, and other values expect a light bar.
                switch (polarity)
                {
                    case -1:
                        FindLineTool.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.LightToDark;
                        FindLineTool.RunParams.CaliperRunParams.Edge1Polarity = CogCaliperPolarityConstants.DarkToLight;
                        break;
                    case 0:
                        FindLineTool.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DontCare;
                        FindLineTool.RunParams.CaliperRunParams.Edge1Polarity = CogCaliperPolarityConstants.DontCare;
                        break;
                    default:
                        FindLineTool.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DarkToLight;
                        FindLineTool.RunParams.CaliperRunParams.Edge1Polarity = CogCaliperPolarityConstants.LightToDark;
                        break;
                }
                for (i = 0; i < blobs.Count; i++)
                {
                    OblelorPointD nowPoint1 = new OblelorPointD();
                    OblelorPointD nowPoint2 = new OblelorPointD();
                    CogBlobResult nowBlob = blobs[i];
                    CogRectangleAffine rect = nowBlob.GetBoundingBox(CogBlobAxisConstants.PixelAligned);
                    // Chooses the expected edge-pair spacing for the line across X. It is plus or
                    // minus lengthY/2 when lengthX is less than the rest of the box width, and the
                    // box limits ylo and yhi otherwise. The search length is that span times
                    // AreaRange.Max plus 100.
                    if (lengthX < (xhi - xlo - lengthX))
                    {
                        FindLineTool.RunParams.CaliperRunParams.Edge0Position = -lengthY / 2;
                        FindLineTool.RunParams.CaliperRunParams.Edge1Position = lengthY / 2;
                        FindLineTool.RunParams.CaliperSearchLength = lengthY * BlobParams.AreaRange.Max + 100;
                    }
                    else
                    {
                        FindLineTool.RunParams.CaliperRunParams.Edge0Position = ylo;
                        FindLineTool.RunParams.CaliperRunParams.Edge1Position = yhi;
                        FindLineTool.RunParams.CaliperSearchLength = (yhi - ylo) * BlobParams.AreaRange.Max + 100;
                    }
                    // The projection length is the blob box width divided by 22. The expected line
                    // runs across the blob box at its centre height.
                    FindLineTool.RunParams.CaliperProjectionLength = (rect.CornerOppositeX - rect.CornerOriginX) / 22;
                    FindLineTool.RunParams.ExpectedLineSegment.StartX = rect.CornerOriginX;
                    FindLineTool.RunParams.ExpectedLineSegment.StartY = rect.CenterY;
                    FindLineTool.RunParams.ExpectedLineSegment.EndX = rect.CornerOppositeX;
                    FindLineTool.RunParams.ExpectedLineSegment.EndY = rect.CenterY;
                    FindLineTool.RunParams.NumToIgnore = 0;
                    // Retries, ignoring one more caliper each time up to half of the calipers,
                    // until the RMS error is under 1 image unit.
                    while (FindLineTool.RunParams.NumToIgnore < FindLineTool.RunParams.NumCalipers / 2)
                    {
                        FindLineTool.Run();

                        if (FindLineTool.RunStatus.Result != CogToolResultConstants.Accept)
                            break;

                        if (FindLineTool.Results.NumPointsFound == 0)
                            break;

                        if (FindLineTool.Results.NumPointsFound != 0 && FindLineTool.Results.RMSError < 1.0)
                        {
                            nowPoint1.SetXY(FindLineTool.Results.GetLineSegment().StartX, FindLineTool.Results.GetLineSegment().StartY);
                            nowPoint2.SetXY(FindLineTool.Results.GetLineSegment().EndX, FindLineTool.Results.GetLineSegment().EndY);
                            FindLineTool.LastRunRecordEnable = CogFindLineLastRunRecordConstants.InputImage | CogFindLineLastRunRecordConstants.RegionOfInterest;
                            Records.Add(FindLineTool.CreateLastRunRecord());
                            break;
                        }
                        FindLineTool.RunParams.NumToIgnore++;
                    }

                    // Both points still at their initial equal values means no acceptable line was
                    // found, and the blob is skipped.
                    if (nowPoint1.X == nowPoint2.X && nowPoint1.Y == nowPoint2.Y)
                        continue;


                    OblelorPointD nowPoint3 = new OblelorPointD();
                    OblelorPointD nowPoint4 = new OblelorPointD();
                    rect = nowBlob.GetBoundingBox(CogBlobAxisConstants.PixelAligned);
                    // The second line uses the same scheme with the axes swapped: it runs across Y
                    // through the box centre.
                    if (lengthY < (yhi - ylo - lengthY))
                    {
                        FindLineTool.RunParams.CaliperRunParams.Edge0Position = -lengthX / 2;
                        FindLineTool.RunParams.CaliperRunParams.Edge1Position = lengthX / 2;
                        FindLineTool.RunParams.CaliperSearchLength = lengthX * BlobParams.AreaRange.Max + 100;
                    }
                    else
                    {
                        FindLineTool.RunParams.CaliperRunParams.Edge0Position = xlo;
                        FindLineTool.RunParams.CaliperRunParams.Edge1Position = xhi;
                        FindLineTool.RunParams.CaliperSearchLength = (xhi - xlo) * BlobParams.AreaRange.Max + 100;
                    }
                    FindLineTool.RunParams.CaliperProjectionLength = (rect.CornerOppositeY - rect.CornerOriginY) / 22;
                    FindLineTool.RunParams.ExpectedLineSegment.StartX = rect.CenterX;
                    FindLineTool.RunParams.ExpectedLineSegment.StartY = rect.CornerOriginY;
                    FindLineTool.RunParams.ExpectedLineSegment.EndX = rect.CenterX;
                    FindLineTool.RunParams.ExpectedLineSegment.EndY = rect.CornerOppositeY;
                    FindLineTool.RunParams.NumToIgnore = 0;
                    while (FindLineTool.RunParams.NumToIgnore < FindLineTool.RunParams.NumCalipers / 2)
                    {
                        FindLineTool.Run();

                        if (FindLineTool.RunStatus.Result != CogToolResultConstants.Accept)
                            break;

                        if (FindLineTool.Results.NumPointsFound != 0 && FindLineTool.Results.RMSError < 1.0)
                        {
                            nowPoint3.SetXY(FindLineTool.Results.GetLineSegment().StartX, FindLineTool.Results.GetLineSegment().StartY);
                            nowPoint4.SetXY(FindLineTool.Results.GetLineSegment().EndX, FindLineTool.Results.GetLineSegment().EndY);
                            FindLineTool.LastRunRecordEnable = CogFindLineLastRunRecordConstants.InputImage | CogFindLineLastRunRecordConstants.RegionOfInterest;
                            Records.Add(FindLineTool.CreateLastRunRecord());
                            break;
                        }
                        FindLineTool.RunParams.NumToIgnore++;
                    }

                    if (nowPoint3.X == nowPoint4.X && nowPoint3.Y == nowPoint4.Y)
                        continue;

                    // Intersects two lines written as y = m x + b. When a line's two X values are
                    // equal, its slope is set to 9999. For example, y = 0.01x + 5 and y = -100x +
                    // 1000 meet near x = 9.95.
                    double slope12 = (nowPoint2.X == nowPoint1.X) ? 9999 : (nowPoint2.Y - nowPoint1.Y) / (nowPoint2.X - nowPoint1.X);
                    double slope34 = (nowPoint4.X == nowPoint3.X) ? 9999 : (nowPoint4.Y - nowPoint3.Y) / (nowPoint4.X - nowPoint3.X);
                    double bias12 = nowPoint1.Y - slope12 * nowPoint1.X;
                    double bias34 = nowPoint3.Y - slope34 * nowPoint3.X;
                    double calcPosX = (bias34 - bias12) / (slope12 - slope34);
                    double calcPosY = slope12 * calcPosX + bias12;
                    // The scale slot holds the blob area in caller units. This search has no
                    // required-count check and no sorting.
                    Results.Add(new MarkResult(calcPosX * CommonParams.Resolution, calcPosY * CommonParams.Resolution, nowBlob.Area * Math.Pow(CommonParams.Resolution, 2), 0, 0, MarkResult.AlignType.CornerCaliper));
                    mks.Add(new MarkResult(calcPosX * CommonParams.Resolution, calcPosY * CommonParams.Resolution, nowBlob.Area * Math.Pow(CommonParams.Resolution, 2), 0, 0, MarkResult.AlignType.CornerCaliper));
                }
            }
            return mks;
        }

        /******************************
         * Search Corner
         ******************************/
        private MarkResults searchCorner(ICogImage image, CornerShape corner, List<OblelorPointD> positions)
        {
            // Search Mark
            int i = 0;
            // Corner search without PMAlign. Contour segments from shape extraction are turned
            // into lines near the X and Y axes, each is refined by a line caliper, and every pair
            // meeting at 80 to 100 degrees gives a corner at its intersection.
            int count = (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0) ? positions.Count : 1;
            MarkResults res = new MarkResults();
            for (i = 0; i < count; i++)
            {
                CogRectangle Region = null;
                if (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0)
                {
                    double cx = (positions[i].X + AlignParams.Center.X) / CommonParams.Resolution;
                    double cy = (positions[i].Y + AlignParams.Center.Y) / CommonParams.Resolution;
                    double width = (corner.OutsideRegion.Max.X - corner.OutsideRegion.Min.X + AlignParams.Margin.X * 2) / CommonParams.Resolution;
                    double height = (corner.OutsideRegion.Max.Y - corner.OutsideRegion.Min.Y + AlignParams.Margin.Y * 2) / CommonParams.Resolution;
                    Region = new CogRectangle();
                    Region.SetCenterWidthHeight(cx, cy, width, height);
                    DispShapes.Add(Region);
                }

                // Search Corner
                CogShapeModelCollection shapes = extractShapes(image, Region);
                // Segments are drawn in detail mode, and only those within 10 degrees of an axis
                // are kept.
                List<CogLineSegment> lines = extractLineSegments(shapes, true);
                // Orients the segments before the caliper runs, because findLine searches at a
                // fixed side of each segment's direction.
                arrangeCornerLineDirection(lines, corner);
                List<CogCaliperPolarityConstants> plts = createLinePolarity(lines, corner.Polarity);
                List<CogLineSegment> ns = new List<CogLineSegment>();
                List<double> errors = new List<double>();
                for (int j = 0; j < lines.Count; j++)
                {
                    try
                    {
                        // A line that cannot be found is dropped. ns and errors grow together, so
                        // they stay index-parallel.
                        CogLineSegment nowLine = findLine(image, lines[j].StartX, lines[j].StartY, lines[j].EndX, lines[j].EndY, plts[j], false);
                        ns.Add(nowLine);
                        // RMSError is read from the tool right after findLine returns, so it is
                        // the error of that successful run, converted to caller units.
                        errors.Add(FindLineTool.Results.RMSError * CommonParams.Resolution);
                    }
                    catch { }
                }
                for (int j = 0; j < ns.Count; j++)
                {
                    for (int k = j + 1; k < ns.Count; k++)
                    {
                        OblelorPointD p0 = new OblelorPointD(ns[j].StartX, ns[j].StartY);
                        OblelorPointD p1 = new OblelorPointD(ns[j].EndX, ns[j].EndY);
                        OblelorPointD p2 = new OblelorPointD(ns[k].StartX, ns[k].StartY);
                        OblelorPointD p3 = new OblelorPointD(ns[k].EndX, ns[k].EndY);
                        double slope1 = (p1.X == p0.X) ? 9999 : (p1.Y - p0.Y) / (p1.X - p0.X);
                        double slope2 = (p3.X == p2.X) ? 9999 : (p3.Y - p2.Y) / (p3.X - p2.X);
                        double bias1 = p0.Y - slope1 * p0.X;
                        double bias2 = p2.Y - slope2 * p2.X;
                        double px = (bias2 - bias1) / (slope1 - slope2);
                        double py = slope1 * px + bias1;
                        // angle is the difference of the two arctangents, so a horizontal line and
                        // a near-vertical line (slope 9999) give about 90 degrees.
                        double angle = Math.Abs(Math.Atan(slope1) - Math.Atan(slope2));
                        double error = (errors[j] + errors[k]) / 2;

                        // Pairs outside 4π/9 to 5π/9, that is 80 to 100 degrees, are not treated
                        // as corners.
                        if (Math.Abs(angle) < Math.PI / 9 * 4 || Math.PI / 9 * 5 < Math.Abs(angle))
                            continue;

                        CogCircle cs = new CogCircle();
                        // The corner point is drawn with a radius of 0.5 caller units.
                        cs.SetCenterRadius(px, py, 0.5 / CommonParams.Resolution);
                        cs.Color = CogColorConstants.Green;
                        DispShapes.Add(cs);

                        // Each line is drawn from its endpoint nearer the intersection to the
                        // intersection, showing how far it was extended.
                        double dist0 = Math.Sqrt(Math.Pow(px - p0.X, 2) + Math.Pow(py - p0.Y, 2));
                        double dist1 = Math.Sqrt(Math.Pow(px - p1.X, 2) + Math.Pow(py - p1.Y, 2));
                        double dist2 = Math.Sqrt(Math.Pow(px - p2.X, 2) + Math.Pow(py - p2.Y, 2));
                        double dist3 = Math.Sqrt(Math.Pow(px - p3.X, 2) + Math.Pow(py - p3.Y, 2));

                        CogLineSegment line = new CogLineSegment();
                        if (dist0 < dist1)
                        {
                            line.SetStartEnd(p0.X, p0.Y, px, py);
                            line.Color = CogColorConstants.Green;
                            DispShapes.Add(line);
                        }
                        else
                        {
                            line.SetStartEnd(p1.X, p1.Y, px, py);
                            line.Color = CogColorConstants.Green;
                            DispShapes.Add(line);
                        }
                        line = new CogLineSegment();
                        if (dist2 < dist3)
                        {
                            line.SetStartEnd(p2.X, p2.Y, px, py);
                            line.Color = CogColorConstants.Green;
                            DispShapes.Add(line);
                        }
                        else
                        {
                            line.SetStartEnd(p3.X, p3.Y, px, py);
                            line.Color = CogColorConstants.Green;
                            DispShapes.Add(line);
                        }
                        // Each qualifying pair yields a corner whose error is the mean of the two
                        // lines' RMS errors. Several pairs in one region can give several corners.
                        Results.Add(new MarkResult(px * CommonParams.Resolution, py * CommonParams.Resolution, 0, 0, error, MarkResult.AlignType.CornerCaliper));
                        res.Add(new MarkResult(px * CommonParams.Resolution, py * CommonParams.Resolution, 0, 0, error, MarkResult.AlignType.CornerCaliper));
                    }
                }
            }
            if (res.Count < positions.Count)
                throw new Exception("Found " + Results.Count + " Marks, Required " + positions.Count + " Marks");
            sortMarks(Results);
            sortMarks(res);
            return res;
        }

        /******************************
         * Search Edge
         ******************************/
        private MarkResults searchEdge(ICogImage image, EdgeShape edge, List<OblelorPointD> positions)
        {
            // Search Mark
            int i = 0;
            // Edge search. Extracted contours become long lines running along the edge direction,
            // each is refined by a line caliper, and each result near an axis is reported at its
            // midpoint with its rotation.
            int count = (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0) ? positions.Count : 1;
            MarkResults res = new MarkResults();
            for (i = 0; i < count; i++)
            {
                CogRectangle Region = null;
                if (AlignParams.Margin.X != 0 || AlignParams.Margin.Y != 0)
                {
                    double cx = (positions[i].X + AlignParams.Center.X) / CommonParams.Resolution;
                    double cy = (positions[i].Y + AlignParams.Center.Y) / CommonParams.Resolution;
                    double width = (edge.OutsideRegion.Max.X - edge.OutsideRegion.Min.X + AlignParams.Margin.X * 2) / CommonParams.Resolution;
                    double height = (edge.OutsideRegion.Max.Y - edge.OutsideRegion.Min.Y + AlignParams.Margin.Y * 2) / CommonParams.Resolution;
                    Region = new CogRectangle();
                    Region.SetCenterWidthHeight(cx, cy, width, height);
                    DispShapes.Add(Region);
                }

                CogShapeModelCollection shapes = extractShapes(image, Region);

                List<CogLineSegment> lines;
                // When the edge spans more in Y than in X, lines along Y (rotation within 5
                // degrees of π/2) are extracted; otherwise lines along X.
                double deltaX = Math.Abs(edge.End.X - edge.Start.X);
                double deltaY = Math.Abs(edge.End.Y - edge.Start.Y);
                if (deltaX < deltaY)
                    lines = extractHorizontalLines(shapes, true);
                else
                    lines = extractVerticalLines(shapes, true);

                // Drops lines more than 10 degrees from the edge's Start to End direction and
                // reverses those pointing the opposite way.
                arrangeEdgeLineDirection(lines, edge);
                List<CogCaliperPolarityConstants> plts = createLinePolarity(lines, edge.Polarity);
                List<CogLineSegment> ns = new List<CogLineSegment>();
                List<double> errors = new List<double>();
                for (int j = 0; j < lines.Count; j++)
                {
                    try
                    {
                        CogLineSegment nowLine = findLine(image, lines[j].StartX, lines[j].StartY, lines[j].EndX, lines[j].EndY, plts[j], false);
                        ns.Add(nowLine);
                        errors.Add(FindLineTool.Results.RMSError * CommonParams.Resolution);
                    }
                    catch { }
                }
                for (int j = 0; j < ns.Count; j++)
                {
                    double angle = ns[j].Rotation;
                    double error = errors[j];
                    // Skips lines between 10 and 80 degrees or between 100 and 170 degrees from
                    // the X axis, so only lines near an axis are reported.
                    if (Math.PI / 18 < Math.Abs(angle) && Math.Abs(angle) < Math.PI / 9 * 4
                        || Math.PI / 9 * 5 < Math.Abs(angle) && Math.Abs(angle) < Math.PI / 18 * 17)
                        continue;

                    CogLine line = new CogLine();
                    line.SetFromLineSegment(ns[j]);
                    line.Color = CogColorConstants.Green;
                    DispShapes.Add(line);

                    double px = (ns[j].StartX + ns[j].EndX) / 2;
                    double py = (ns[j].StartY + ns[j].EndY) / 2;
                    double rot = ns[j].Rotation;
                    // Scale is fixed at 1 and the rotation slot carries the fitted line angle in
                    // radians.
                    Results.Add(new MarkResult(px * CommonParams.Resolution, py * CommonParams.Resolution, 1, rot, error, MarkResult.AlignType.EdgeCaliper));
                    res.Add(new MarkResult(px * CommonParams.Resolution, py * CommonParams.Resolution, 1, rot, error, MarkResult.AlignType.EdgeCaliper));
                }
            }
            if (res.Count < positions.Count)
                throw new Exception("Found " + Results.Count + " Marks, Required " + positions.Count + " Marks");
            sortMarks(Results);
            sortMarks(res);
            return res;
        }

        /******************************
         * Sort Marks
         ******************************/
        private void sortMarks(MarkResults marks)
        {
            // Sorting depends on CommonParams.SortWithScore. With it set, results sort by score:
            // descending when the first item is a PatternMatching result, ascending otherwise, for
            // example fit errors. Without it they sort by distance from the origin.
            if (marks.Count == 0)
                return;
            bool large_first = (marks[0].Type == MarkResult.AlignType.PatternMatching) ? true : false;
            marks.Sort(
                delegate(MarkResult r1, MarkResult r2)
                {
                    if (CommonParams.SortWithScore)
                    {
                        if (large_first)
                            return (int)((r2.Score - r1.Score) * 100000);
                        else
                            return (int)((r1.Score - r2.Score) * 100000);
                    }
                    else
                    {
                        double dist1 = Math.Sqrt(Math.Pow(r1.X, 2) + Math.Pow(r1.Y, 2));
                        double dist2 = Math.Sqrt(Math.Pow(r2.X, 2) + Math.Pow(r2.Y, 2));
                        // Distances are compared in image units, with 0.5 added before truncation.
                        // For example, distances of 1.00 and 1.02 at Resolution 0.01 give (int)(-2
                        // + 0.5) = -1.
                        return (int)((dist1 - dist2) / CommonParams.Resolution + 0.5);
                    }
                });
        }

        /******************************
         * Vision Pro Calc
         ******************************/
        private MarkResult findCircle(ICogImage image, double x, double y, double r, int pol, bool detail)
        {
            // Fits a circle around the expected centre (x, y) and radius r in image units,
            // retrying with more ignored calipers until the RMS error is under ErrorLimit. It
            // throws on any failure. The returned MarkResult carries the fitted radius in the
            // scale slot and the RMS error in the score slot, both in image units.
            FindCircleTool.InputImage = (CogImage8Grey)image;

            // Inward and outward searches flip the edge polarity for the same mark polarity. A -1
            // mark uses LightToDark inward and DarkToLight outward. Any SearchDirection other than
            // "inward" searches outward.
            if (CaliperParams.SearchDirection == "inward")
            {
                FindCircleTool.RunParams.CaliperSearchDirection = CogFindCircleSearchDirectionConstants.Inward;
                switch (pol)
                {
                    case -1:
                        FindCircleTool.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.LightToDark;
                        break;
                    case 0:
                        FindCircleTool.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DontCare;
                        break;
                    default:
                        FindCircleTool.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DarkToLight;
                        break;
                }
            }
            else
            {
                FindCircleTool.RunParams.CaliperSearchDirection = CogFindCircleSearchDirectionConstants.Outward;
                switch (pol)
                {
                    case -1:
                        FindCircleTool.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DarkToLight;
                        break;
                    case 0:
                        FindCircleTool.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DontCare;
                        break;
                    default:
                        FindCircleTool.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.LightToDark;
                        break;
                }
            }
            // Caliper length is converted from caller units to image units.
            FindCircleTool.RunParams.CaliperSearchLength = CaliperParams.CaliperLength / CommonParams.Resolution;
            FindCircleTool.RunParams.NumCalipers = CaliperParams.CaliperNum;
            // The projection length is half the arc per caliper, circumference / (2 x CaliperNum).
            // For example, r 50 with 24 calipers gives about 6.5.
            FindCircleTool.RunParams.CaliperProjectionLength = 2 * Math.PI * r / (CaliperParams.CaliperNum * 2);
            FindCircleTool.RunParams.CaliperRunParams.ContrastThreshold = CaliperParams.ContrastThreshold;
            FindCircleTool.RunParams.CaliperRunParams.FilterHalfSizeInPixels = CaliperParams.FilterSize;
            FindCircleTool.RunParams.CaliperRunParams.SingleEdgeScorers.Clear();
            // "from-edge" scores edges with a position scorer spanning half the caliper length on
            // each side. Any other method scores by contrast.
            if (CaliperParams.SearchMethod == "from-edge")
            {
                CogCaliperScorerPositionNeg tmp = new CogCaliperScorerPositionNeg();
                tmp.SetXYParameters(-CaliperParams.CaliperLength / CommonParams.Resolution / 2, CaliperParams.CaliperLength / CommonParams.Resolution / 2, CaliperParams.CaliperLength / CommonParams.Resolution / 2, 1, 0);
                tmp.Scores(1);
                FindCircleTool.RunParams.CaliperRunParams.SingleEdgeScorers.Add(tmp);
            }
            else
            {
                CogCaliperScorerContrast tmp = new CogCaliperScorerContrast();
                tmp.SetXYParameters(255, 0, 0, 1, 0);
                tmp.Scores(1);
                FindCircleTool.RunParams.CaliperRunParams.SingleEdgeScorers.Add(tmp);
            }
            // Detail mode adds caliper results and the region of interest to the record. Otherwise
            // only the input image is recorded.
            if (detail)
                FindCircleTool.LastRunRecordEnable = CogFindCircleLastRunRecordConstants.CaliperResults | CogFindCircleLastRunRecordConstants.InputImage | CogFindCircleLastRunRecordConstants.RegionOfInterest;
            else
                FindCircleTool.LastRunRecordEnable = CogFindCircleLastRunRecordConstants.InputImage;
            // The expected arc covers the full 360 degrees.
            FindCircleTool.RunParams.ExpectedCircularArc.SetCenterRadiusAngleStartAngleSpan(x, y, r, CogMisc.DegToRad(0), CogMisc.DegToRad(360));
            for (int i = 0;; i++)
            {
                // At most (int)(NumCalipers x (1 - MinimumRate)) calipers may be ignored. For
                // example, 24 calipers at 0.8 give (int)4.8 = 4, so ignore counts 0 to 4 are tried
                // before throwing.
                if ((int)(FindCircleTool.RunParams.NumCalipers * (1.0 - FittingParams.MinimumRate)) < i)
                    throw new Exception("Circle Caliper Error(RMS Error = " + FindCircleTool.Results.RMSError + ", Ignore Count = " + i + ")");
                FindCircleTool.RunParams.NumToIgnore = i;
                FindCircleTool.Run();
                if (FindCircleTool.RunStatus.Result != CogToolResultConstants.Accept)
                    throw new Exception("Circle Caliper Error(" + FindCircleTool.RunStatus.Message + ")");
                // Too few caliper hits throws at once instead of retrying. For example, 24
                // calipers at 0.8 require 19 points.
                if (FindCircleTool.Results.NumPointsFound < (int)(FindCircleTool.RunParams.NumCalipers * FittingParams.MinimumRate))
                    throw new Exception("Circle Caliper Error(Results Count = " + FindCircleTool.Results.NumPointsFound + " / " + FindCircleTool.RunParams.NumCalipers + ")");
                if (FindCircleTool.Results.RMSError < FittingParams.ErrorLimit / CommonParams.Resolution)
                    break;
            }
            // A record is added only for a successful fit.
            Records.Add(FindCircleTool.CreateLastRunRecord());
            return new MarkResult(FindCircleTool.Results.GetCircle().CenterX, FindCircleTool.Results.GetCircle().CenterY, FindCircleTool.Results.GetCircle().Radius, 0, FindCircleTool.Results.RMSError, MarkResult.AlignType.CircleCaliper);
        }
        /// <summary>
        /// Fits a line with the caliper tool along the expected segment in image units. Like
        /// findCircle, it retries with more ignored calipers until the RMS error is under
        /// ErrorLimit. On failure it draws the expected segment in red and throws.
        /// </summary>
        private CogLineSegment findLine(ICogImage image, double sx, double sy, double ex, double ey, CogCaliperPolarityConstants polarity, bool detail)
        {
            double length = Math.Sqrt(Math.Pow(ex - sx, 2) + Math.Pow(ey - sy, 2));

            FindLineTool.InputImage = (CogImage8Grey)image;
            FindLineTool.RunParams.CaliperRunParams.ContrastThreshold = CaliperParams.ContrastThreshold;
            FindLineTool.RunParams.CaliperRunParams.EdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
            FindLineTool.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DontCare;
            FindLineTool.RunParams.CaliperRunParams.Edge0Position = 0;
            FindLineTool.RunParams.CaliperSearchLength = CaliperParams.CaliperLength / CommonParams.Resolution;
            // Calipers are spaced 5 caller units divided by CaliperNum apart. For example, length
            // 1000, Resolution 0.01 and CaliperNum 10 give a spacing of 50 and 20 calipers.
            FindLineTool.RunParams.NumCalipers = (int)(length / (5 / CommonParams.Resolution / CaliperParams.CaliperNum));
            // The projection length fills the segment, so neighbouring calipers touch.
            FindLineTool.RunParams.CaliperProjectionLength = length / FindLineTool.RunParams.NumCalipers;
            // The search direction is perpendicular to the segment's direction: +π/2 inward with
            // the given polarity, and -π/2 outward with the polarity reversed. The segment's
            // orientation therefore decides which side is searched.
            if (CaliperParams.SearchDirection == "inward")
            {
                FindLineTool.RunParams.CaliperSearchDirection = Math.PI / 2;
                FindLineTool.RunParams.CaliperRunParams.Edge0Polarity = polarity;
            }
            else
            {
                FindLineTool.RunParams.CaliperSearchDirection = -Math.PI / 2;
                switch (polarity)
                {
                    case CogCaliperPolarityConstants.LightToDark:
                        FindLineTool.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DarkToLight;
                        break;
                    case CogCaliperPolarityConstants.DarkToLight:
                        FindLineTool.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.LightToDark;
                        break;
                    default:
                        FindLineTool.RunParams.CaliperRunParams.Edge0Polarity = CogCaliperPolarityConstants.DontCare;
                        break;
                }
            }
            FindLineTool.RunParams.CaliperRunParams.SingleEdgeScorers.Clear();
            if (CaliperParams.SearchMethod == "from-edge")
            {
                CogCaliperScorerPositionNeg tmp = new CogCaliperScorerPositionNeg();
                tmp.SetXYParameters(-CaliperParams.CaliperLength / CommonParams.Resolution / 2, CaliperParams.CaliperLength / CommonParams.Resolution / 2, CaliperParams.CaliperLength / CommonParams.Resolution / 2, 1, 0);
                tmp.Scores(1);
                FindLineTool.RunParams.CaliperRunParams.SingleEdgeScorers.Add(tmp);
            }
            else
            {
                CogCaliperScorerContrast tmp = new CogCaliperScorerContrast();
                tmp.SetXYParameters(255, 0, 0, 1, 0);
                tmp.Scores(1);
                FindLineTool.RunParams.CaliperRunParams.SingleEdgeScorers.Add(tmp);
            }
            if (detail)
                FindLineTool.LastRunRecordEnable = CogFindLineLastRunRecordConstants.CaliperResults | CogFindLineLastRunRecordConstants.InputImage | CogFindLineLastRunRecordConstants.RegionOfInterest;
            else
                FindLineTool.LastRunRecordEnable = CogFindLineLastRunRecordConstants.InputImage | CogFindLineLastRunRecordConstants.RegionOfInterest;
            FindLineTool.RunParams.ExpectedLineSegment.SetStartEnd(sx, sy, ex, ey);

            FindLineTool.RunParams.NumToIgnore = 0;
            for (int j = 0;; j++)
            {
                // Stops once the ignore count reaches (int)(NumCalipers x (1 - MinimumRate)). For
                // example, 20 calipers at 0.8 allow ignore counts 0 to 3.
                if ((int)(FindLineTool.RunParams.NumCalipers * (1.0 - FittingParams.MinimumRate)) <= FindLineTool.RunParams.NumToIgnore)
                {
                    CogLineSegment tmp = new CogLineSegment();
                    tmp.SetStartEnd(sx, sy, ex, ey);
                    tmp.Color = CogColorConstants.Red;
                    DispShapes.Add(tmp);
                    throw new Exception("Cannot Find Line Segment");
                }
                FindLineTool.Run();
                // A run that is not accepted, or too few points found, fails at once without
                // further retries.
                if (FindLineTool.RunStatus.Result != CogToolResultConstants.Accept || FindLineTool.Results.NumPointsFound < (int)(FindLineTool.RunParams.NumCalipers * FittingParams.MinimumRate))
                {
                    CogLineSegment tmp = new CogLineSegment();
                    tmp.SetStartEnd(sx, sy, ex, ey);
                    tmp.Color = CogColorConstants.Red;
                    DispShapes.Add(tmp);
                    throw new Exception("Cannot Find Line Segment");
                }
                if (FindLineTool.Results.RMSError < FittingParams.ErrorLimit / CommonParams.Resolution)
                {
                    // A record is added only for the accepted fit.
                    Records.Add(FindLineTool.CreateLastRunRecord());
                    return FindLineTool.Results.GetLineSegment();
                }
                FindLineTool.RunParams.NumToIgnore++;
            }
        }
        /// <summary>
        /// Runs one blob analysis over the region, or the whole image when the region is null, and
        /// returns every blob found. The caller uses marksize as the expected area in image pixels.
        /// </summary>
        private CogBlobResultCollection findBlob(ICogImage image, double marksize, int polarity, CogRectangle region)
        {
            BlobTool.RunParams.RunTimeMeasures.Clear();
            // The area filter is marksize times the AreaRange factors and is added only when the
            // range has width. For example, 3600 with 0.8..1.2 keeps 2880 to 4320.
            if (BlobParams.AreaRange.Min != BlobParams.AreaRange.Max)
            {
                BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.Area, CogBlobMeasureModeConstants.Filter));
                BlobTool.RunParams.RunTimeMeasures[0].FilterMode = CogBlobFilterModeConstants.Range;
                BlobTool.RunParams.RunTimeMeasures[0].FilterRangeLow = marksize * BlobParams.AreaRange.Min;
                BlobTool.RunParams.RunTimeMeasures[0].FilterRangeHigh = marksize * BlobParams.AreaRange.Max;
            }
            if (BlobParams.PerimeterRange.Min != BlobParams.PerimeterRange.Max)
            {
                BlobTool.RunParams.RunTimeMeasures.Add(new CogBlobMeasure(CogBlobMeasureConstants.Perimeter, CogBlobMeasureModeConstants.Filter));
                BlobTool.RunParams.RunTimeMeasures[1].FilterMode = CogBlobFilterModeConstants.Range;
                // The perimeter filter uses the square perimeter 4 x sqrt(marksize). For example,
                // 3600 gives 240, so 192 to 288 for a 0.8..1.2 range.
                BlobTool.RunParams.RunTimeMeasures[1].FilterRangeLow = Math.Sqrt(marksize) * 4 * BlobParams.PerimeterRange.Min;
                BlobTool.RunParams.RunTimeMeasures[1].FilterRangeHigh = Math.Sqrt(marksize) * 4 * BlobParams.PerimeterRange.Max;
            }
            // ConnectivityMinPixels is not set here, so the value left by the last blob setup
            // applies: 100 in the circle searches, 40000 in extractShapes.
            BlobTool.InputImage = (CogImage8Grey)image;
            BlobTool.Region = region;
            BlobTool.RunParams.ConnectivityCleanup = CogBlobConnectivityCleanupConstants.Fill;
            BlobTool.RunParams.ConnectivityMode = CogBlobConnectivityModeConstants.Gray;
            if (BlobParams.ContrastThreshold == 0)
                BlobTool.RunParams.SegmentationParams.Mode = CogBlobSegmentationModeConstants.AdaptiveLowContrast;
            else
            {
                BlobTool.RunParams.SegmentationParams.HardFixedThreshold = BlobParams.ContrastThreshold;
                BlobTool.RunParams.SegmentationParams.Mode = CogBlobSegmentationModeConstants.HardFixedThreshold;
            }

            // Polarity -1 or 0 adds closing steps (dilations, then erosions). Other values add
            // erosions, or dilations for a negative count.
            if (polarity == -1 || polarity == 0)
            {
                BlobTool.RunParams.MorphologyOperations.Clear();
                for (int i = 0; i < BlobParams.Morphologys; i++)
                    BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.DilateSquare);
                for (int i = 0; i < BlobParams.Morphologys; i++)
                    BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.ErodeSquare);
            }
            else
            {
                BlobTool.RunParams.MorphologyOperations.Clear();
                for (int i = 0; i < BlobParams.Morphologys; i++)
                    BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.ErodeSquare);
                for (int i = 0; i < -BlobParams.Morphologys; i++)
                    BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.DilateSquare);
            }

            // BlobParams.Polarity "light-blobs" selects DarkBlobs segmentation and anything else
            // selects LightBlobs. The polarity argument only changes the morphology steps.
            if (BlobParams.Polarity == "light-blobs")
                BlobTool.RunParams.SegmentationParams.Polarity = CogBlobSegmentationPolarityConstants.DarkBlobs;
            else
                BlobTool.RunParams.SegmentationParams.Polarity = CogBlobSegmentationPolarityConstants.LightBlobs;
            BlobTool.Run();

            // A null collection is replaced by an empty one, so callers can loop over the result
            // directly.
            CogBlobResultCollection res = BlobTool.Results.GetBlobs();
            if(res==null)
                res = new CogBlobResultCollection();

            return res;
        }
        /// <summary>
        /// Optionally replaces the image with a binary blob image, so contours follow region
        /// boundaries. It then extracts up to 100 open line-fit shapes inside the region, ranked by
        /// length.
        /// </summary>
        private CogShapeModelCollection extractShapes(ICogImage image, CogRectangle region)
        {
            CogImage8Grey img = (CogImage8Grey)image;
            if (AlignParams.BlobEnable)
            {
                BlobTool.RunParams.RunTimeMeasures.Clear();
                BlobTool.InputImage = (CogImage8Grey)image;
                BlobTool.Region = region;
                BlobTool.RunParams.ConnectivityCleanup = CogBlobConnectivityCleanupConstants.Fill;
                BlobTool.RunParams.ConnectivityMode = CogBlobConnectivityModeConstants.Gray;
                // Blob analysis here keeps only regions of at least 40000 pixels.
                BlobTool.RunParams.ConnectivityMinPixels = 40000;
                if (BlobParams.ContrastThreshold == 0)
                    BlobTool.RunParams.SegmentationParams.Mode = CogBlobSegmentationModeConstants.AdaptiveLowContrast;
                else
                {
                    BlobTool.RunParams.SegmentationParams.HardFixedThreshold = BlobParams.ContrastThreshold;
                    BlobTool.RunParams.SegmentationParams.Mode = CogBlobSegmentationModeConstants.HardFixedThreshold;
                }

                BlobTool.RunParams.MorphologyOperations.Clear();
                BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.OpenSquare);
                BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.CloseSquare);

                // "dark-blobs" selects LightBlobs segmentation with erosions or dilations. Any
                // other value selects DarkBlobs with a closing.
                if (BlobParams.Polarity == "dark-blobs")
                {
                    BlobTool.RunParams.MorphologyOperations.Clear();
                    for (int i = 0; i < BlobParams.Morphologys; i++)
                        BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.ErodeSquare);
                    for (int i = 0; i < -BlobParams.Morphologys; i++)
                        BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.DilateSquare);
                    BlobTool.RunParams.SegmentationParams.Polarity = CogBlobSegmentationPolarityConstants.LightBlobs;
                }
                else
                {
                    BlobTool.RunParams.MorphologyOperations.Clear();
                    for (int i = 0; i < BlobParams.Morphologys; i++)
                        BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.DilateSquare);
                    for (int i = 0; i < BlobParams.Morphologys; i++)
                        BlobTool.RunParams.MorphologyOperations.Add(CogBlobMorphologyConstants.ErodeSquare);
                    BlobTool.RunParams.SegmentationParams.Polarity = CogBlobSegmentationPolarityConstants.DarkBlobs;
                }
                BlobTool.Run();

                // The blob image replaces the input image for shape extraction.
                img = BlobTool.Results.CreateBlobImage();
                if (AlignParams.BlobDisplayEnable)
                {
                    BlobTool.LastRunRecordEnable = CogBlobLastRunRecordConstants.InputImage;
                    Records.Add(BlobTool.CreateLastRunRecord());
                }
            }

            ShapeExtractor.ContrastThreshold = ExtractorParams.ContrastThreshold;
            // Distance settings are converted from caller units to image units.
            ShapeExtractor.ConnectTolerance = ExtractorParams.ConnectTolerance / CommonParams.Resolution;
            ShapeExtractor.PerimeterLimitsEnabled = true;
            ShapeExtractor.PerimeterLimitMin = ExtractorParams.PerimeterMin / CommonParams.Resolution;
            ShapeExtractor.PerimeterLimitMax = ExtractorParams.PerimeterMax / CommonParams.Resolution;
            ShapeExtractor.Vocabulary = CogShapeExtractVocabularyConstants.LineFit;
            ShapeExtractor.ApproximationTolerance = ExtractorParams.ApproximationTolerance / CommonParams.Resolution;
            // Closed contours are rejected, and both edge polarities are accepted.
            ShapeExtractor.Closure = CogShapeExtractClosureConstants.Reject;
            ShapeExtractor.Polarity = CogShapeExtractPolarityConstants.NonSelective;
            ShapeExtractor.RankMode = CogShapeExtractRankModeConstants.Length;
            ShapeExtractor.MaxNumShapes = 100;

            return (CogShapeModelCollection)ShapeExtractor.Execute(img, region);
        }
        /// <summary>
        /// Turns the extracted shapes into straight segments. Each shape's line pieces are merged
        /// greedily while a regression through their endpoints stays within 0.05 caller units RMS.
        /// Merged segments shorter than PerimeterMin, or more than 10 degrees off both axes, are
        /// dropped.
        /// </summary>
        private List<CogLineSegment> extractLineSegments(CogShapeModelCollection shapes, bool detail)
        {
            List<CogLineSegment> splitedSegments = new List<CogLineSegment>();
            for (int i = 0; i < shapes.Count; i++)
            {
                List<CogLineSegment> me = new List<CogLineSegment>();
                if (detail)
                {
                    shapes[i].Color = CogColorConstants.Cyan;
                    DispShapes.Add(shapes[i]);
                }
                // Line-segment shapes give one piece, and general contours give one piece per line
                // segment. Other segment types are ignored.
                if (typeof(Cognex.VisionPro.Implementation.Internal.CogShapeModelLineSegment).IsAssignableFrom(shapes[i].GetType()))
                {
                    me.Add(new CogLineSegment((CogLineSegment)shapes[i].Shape));
                }
                else if (typeof(Cognex.VisionPro.Implementation.Internal.CogShapeModelGeneralContour).IsAssignableFrom(shapes[i].GetType()))
                {
                    CogGeneralContour cg = (CogGeneralContour)shapes[i].Shape;
                    CogGeneralContourSegmentIterator it = cg.CreateSegmentIterator(0);
                    while (!it.IsEnd)
                    {
                        if (it.SegmentType == CogGeneralContourSegmentTypeConstants.Line)
                        {
                            CogLineSegment l = new CogLineSegment();
                            l.SetStartEnd(it.StartX, it.StartY, it.EndX, it.EndY);
                            me.Add(l);
                        }
                        it.MoveToNext();
                    }
                }
                // The inner while advances this same j, so one pass of the for loop uses up a run
                // of consecutive pieces. The j-- hands the piece that broke the fit to the next
                // run.
                for (int j = 0; j < me.Count; j++)
                {
                    List<double> xs = new List<double>();
                    List<double> ys = new List<double>();
                    xs.Add(me[j].StartX);
                    xs.Add(me[j].EndX);
                    ys.Add(me[j].StartY);
                    ys.Add(me[j].EndY);
                    double dx = me[j].EndX - me[j].StartX;
                    double dy = me[j].EndY - me[j].StartY;

                    CogLineSegment splited = new CogLineSegment();
                    splited.SetStartEnd(xs[0], ys[0], xs[1], ys[1]);
                    while (++j < me.Count)
                    {
                        // Pieces shorter than 0.1 caller units are skipped without being merged.
                        if (me[j].Length < 0.1 / CommonParams.Resolution)
                            continue;
                        xs.Add(me[j].StartX);
                        xs.Add(me[j].EndX);
                        ys.Add(me[j].StartY);
                        ys.Add(me[j].EndY);
                        dx += me[j].EndX - me[j].StartX;
                        dy += me[j].EndY - me[j].StartY;
                        double slope, hendegi, rmserr;
                        // The direction of the accumulated vector selects a regression of y on x
                        // for mostly horizontal runs and x on y otherwise, so near-vertical runs
                        // avoid huge slopes.
                        if (Math.Abs(dy) < Math.Abs(dx))//Horizontal
                        {
                            RegressionLine.CreateSlope(xs, ys, out slope, out hendegi, out rmserr);
                            // With 0.05/Resolution at Resolution 0.01, an RMS over 5 image units
                            // ends the run. The last added X and Y are removed, and the segment is
                            // refitted from what remains.
                            if (0.05 / CommonParams.Resolution < rmserr)
                            {
                                xs.RemoveAt(xs.Count - 1);
                                ys.RemoveAt(ys.Count - 1);
                                RegressionLine.CreateSlope(xs, ys, out slope, out hendegi, out rmserr);
                                // The segment's endpoints lie on the fitted line at the first and
                                // last collected X.
                                splited.SetStartEnd(xs[0], xs[0] * slope + hendegi, xs[xs.Count - 1], xs[xs.Count - 1] * slope + hendegi);
                                j--;
                                break;
                            }
                            else if (j == me.Count - 1)
                            {
                                splited.SetStartEnd(xs[0], xs[0] * slope + hendegi, xs[xs.Count - 1], xs[xs.Count - 1] * slope + hendegi);
                                break;
                            }
                        }
                        else//Vertical
                        {
                            RegressionLine.CreateSlope(ys, xs, out slope, out hendegi, out rmserr);
                            if (0.05 / CommonParams.Resolution < rmserr)
                            {
                                xs.RemoveAt(xs.Count - 1);
                                ys.RemoveAt(ys.Count - 1);
                                RegressionLine.CreateSlope(ys, xs, out slope, out hendegi, out rmserr);
                                splited.SetStartEnd(ys[0] * slope + hendegi, ys[0], ys[ys.Count - 1] * slope + hendegi, ys[ys.Count - 1]);
                                j--;
                                break;
                            }
                            else if (j == me.Count - 1)
                            {
                                splited.SetStartEnd(ys[0] * slope + hendegi, ys[0], ys[ys.Count - 1] * slope + hendegi, ys[ys.Count - 1]);
                                break;
                            }
                        }
                    }
                    if (splited.Length < ExtractorParams.PerimeterMin / CommonParams.Resolution)
                        continue;
                    // Keeps segments within 10 degrees of an axis. When both |sin| and |cos|
                    // exceed sin 10°, the segment is diagonal; for example, 45 degrees gives 0.707
                    // for both and is dropped.
                    if (Math.Sin(CogMisc.DegToRad(10)) < Math.Abs(Math.Sin(splited.Rotation)) && Math.Sin(CogMisc.DegToRad(10)) < Math.Abs(Math.Cos(splited.Rotation)))
                        continue;

                    if (detail)
                    {
                        splited.Color = CogColorConstants.Magenta;
                        DispShapes.Add(splited);
                    }
                    splitedSegments.Add(splited);
                }
            }
            return splitedSegments;
        }
        /// <summary>
        /// Collects contour vertices, then repeatedly takes points from the end of the list while
        /// their X spread stays within 70% of the caliper length. It fits x as a function of y and
        /// keeps lines at least 500 image units long within 5 degrees of π/2.
        /// </summary>
        private List<CogLineSegment> extractHorizontalLines(CogShapeModelCollection shapes, bool detail)
        {
            List<CogLineSegment> res = new List<CogLineSegment>();

            // For example, a caliper length of 0.5 at Resolution 0.01 allows an X spread of 35
            // image units.
            double smallest = CaliperParams.CaliperLength / CommonParams.Resolution * 0.7 ;

            List<OblelorPointD> points = new List<OblelorPointD>();
            for (int s = 0; s < shapes.Count; s++)
            {
                shapes[s].Color = CogColorConstants.Cyan;
                DispShapes.Add(shapes[s]);
                if (typeof(Cognex.VisionPro.Implementation.Internal.CogShapeModelLineSegment).IsAssignableFrom(shapes[s].GetType()))
                {
                    CogLineSegment line = (CogLineSegment)shapes[s].Shape;
                    points.Add(new OblelorPointD(line.StartX, line.StartY));
                    points.Add(new OblelorPointD(line.EndX, line.EndY));
                }
                else if (typeof(Cognex.VisionPro.Implementation.Internal.CogShapeModelGeneralContour).IsAssignableFrom(shapes[s].GetType()))
                {
                    CogGeneralContour contour = (CogGeneralContour)shapes[s].Shape;
                    CogGeneralContourSegmentIterator iter = contour.CreateSegmentIterator(0);
                    // For contours, each line piece adds its start point and only the final piece
                    // adds its end, so shared vertices are not duplicated.
                    OblelorPointD last = null;
                    while (!iter.IsEnd)
                    {
                        if (iter.SegmentType != CogGeneralContourSegmentTypeConstants.Line)
                        {
                            iter.MoveToNext();
                            continue;
                        }
                        points.Add(new OblelorPointD(iter.StartX, iter.StartY));
                        last = new OblelorPointD(iter.EndX, iter.EndY);
                        iter.MoveToNext();
                    }
                    if (last != null)
                        points.Add(last);
                }
            }
            for (; ; )
            {
                List<double> xs = new List<double>();
                List<double> ys = new List<double>();
                OblelorRangeD xr = null;
                OblelorRangeD yr = null;
                // Points are taken from the back of the list. A point that would widen the X
                // spread beyond smallest ends the group and stays for the next group. The first
                // point always joins, so each pass uses at least one point.
                for (; 0 < points.Count; )
                {
                    int p = points.Count - 1;
                    if (xs.Count == 0)
                    {
                        xr = new OblelorRangeD(points[p].X, points[p].X);
                        yr = new OblelorRangeD(points[p].Y, points[p].Y);
                    }
                    else
                    {
                        double xmin = Math.Min(xr.Min, points[p].X);
                        double xmax = Math.Max(xr.Max, points[p].X);
                        if (smallest < xmax - xmin)
                            break;
                        xr.Min = xmin;
                        xr.Max = xmax;
                        yr.Min = Math.Min(yr.Min, points[p].Y);
                        yr.Max = Math.Max(yr.Max, points[p].Y);
                    }
                    xs.Add(points[p].X);
                    ys.Add(points[p].Y);
                    points.RemoveAt(p);
                }
                if (xs.Count == 0)
                    break;

                double slope, hendegi, rmserr;
                RegressionLine.CreateSlope(ys, xs, out slope, out hendegi, out rmserr);

                CogLineSegment line = new CogLineSegment();
                // The line runs from the smallest to the largest Y, so a line along Y has a
                // rotation near +π/2.
                line.SetStartEnd(yr.Min * slope + hendegi, yr.Min, yr.Max * slope + hendegi, yr.Max);

                // Lines shorter than 500 image units are discarded.
                if (line.Length < 500) continue;
                if (CogMisc.DegToRad(5) < Math.Abs(line.Rotation - Math.PI / 2)) continue;

                if (detail)
                {
                    line.Color = CogColorConstants.Magenta;
                    DispShapes.Add(line);
                }
                res.Add(line);
            }

            return res;
        }
        /// <summary>
        /// Mirror of extractHorizontalLines with the axes swapped. Groups are limited by Y spread,
        /// y is fitted on x, and lines within 5 degrees of rotation 0 are kept.
        /// </summary>
        private List<CogLineSegment> extractVerticalLines(CogShapeModelCollection shapes, bool detail)
        {
            List<CogLineSegment> res = new List<CogLineSegment>();

            double smallest = CaliperParams.CaliperLength / CommonParams.Resolution * 0.7;

            List<OblelorPointD> points = new List<OblelorPointD>();
            for (int s = 0; s < shapes.Count; s++)
            {
                shapes[s].Color = CogColorConstants.Cyan;
                DispShapes.Add(shapes[s]);
                if (typeof(Cognex.VisionPro.Implementation.Internal.CogShapeModelLineSegment).IsAssignableFrom(shapes[s].GetType()))
                {
                    CogLineSegment line = (CogLineSegment)shapes[s].Shape;
                    points.Add(new OblelorPointD(line.StartX, line.StartY));
                    points.Add(new OblelorPointD(line.EndX, line.EndY));
                }
                else if (typeof(Cognex.VisionPro.Implementation.Internal.CogShapeModelGeneralContour).IsAssignableFrom(shapes[s].GetType()))
                {
                    CogGeneralContour contour = (CogGeneralContour)shapes[s].Shape;
                    CogGeneralContourSegmentIterator iter = contour.CreateSegmentIterator(0);
                    OblelorPointD last = null;
                    while (!iter.IsEnd)
                    {
                        if (iter.SegmentType != CogGeneralContourSegmentTypeConstants.Line)
                        {
                            iter.MoveToNext();
                            continue;
                        }
                        points.Add(new OblelorPointD(iter.StartX, iter.StartY));
                        last = new OblelorPointD(iter.EndX, iter.EndY);
                        iter.MoveToNext();
                    }
                    if (last != null)
                        points.Add(last);
                }
            }
            for (; ; )
            {
                List<double> xs = new List<double>();
                List<double> ys = new List<double>();
                OblelorRangeD xr = null;
                OblelorRangeD yr = null;
                for (; 0 < points.Count; )
                {
                    int p = points.Count - 1;
                    if (xs.Count == 0)
                    {
                        xr = new OblelorRangeD(points[p].X, points[p].X);
                        yr = new OblelorRangeD(points[p].Y, points[p].Y);
                    }
                    else
                    {
                        double ymin = Math.Min(yr.Min, points[p].Y);
                        double ymax = Math.Max(yr.Max, points[p].Y);
                        if (smallest < ymax - ymin)
                            break;
                        yr.Min = ymin;
                        yr.Max = ymax;
                        xr.Min = Math.Min(xr.Min, points[p].X);
                        xr.Max = Math.Max(xr.Max, points[p].X);
                    }
                    xs.Add(points[p].X);
                    ys.Add(points[p].Y);
                    points.RemoveAt(p);
                }
                if (xs.Count == 0)
                    break;

                double slope, hendegi, rmserr;
                RegressionLine.CreateSlope(xs, ys, out slope, out hendegi, out rmserr);

                CogLineSegment line = new CogLineSegment();
                // The line runs from the smallest to the largest X, so its rotation lies between
                // -π/2 and π/2, and a line along X is near 0.
                line.SetStartEnd(xr.Min, xr.Min * slope + hendegi, xr.Max, xr.Max * slope + hendegi);

                if (line.Length < 500) continue;
                if (CogMisc.DegToRad(5) < Math.Abs(line.Rotation)) continue;

                if (detail)
                {
                    line.Color = CogColorConstants.Magenta;
                    DispShapes.Add(line);
                }
                res.Add(line);
            }

            return res;
        }
        /// <summary>
        /// Orients each line for findLine, whose search side follows the segment direction. A line
        /// closer to vertical runs toward smaller Y when the midpoint of corner.Start and
        /// corner.End has positive X, and toward larger Y otherwise. A flatter line runs toward
        /// larger X when that midpoint's Y is positive, and toward smaller X otherwise.
        /// </summary>
        private void arrangeCornerLineDirection(List<CogLineSegment> lines,CornerShape corner)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                    double x1 = lines[i].StartX;
                    double y1 = lines[i].StartY;
                    double x2 = lines[i].EndX;
                    double y2 = lines[i].EndY;
                    bool rev = false;
                    if (Math.Abs(x2 - x1) <= Math.Abs(y2 - y1))
                    {
                        if (0 < (corner.Start.X + corner.End.X) / 2)
                        {
                            if (y1 < y2)
                                rev = true;
                        }
                        else
                        {
                            if (y2 < y1)
                                rev = true;
                        }
                    }
                    else
                    {
                        if (0 < (corner.Start.Y + corner.End.Y) / 2)
                        {
                            if (x2 < x1)
                                rev = true;
                        }
                        else
                        {
                            if (x1 < x2)
                                rev = true;
                        }
                    }
                    if (rev)
                    {
                        lines[i].StartX = x2;
                        lines[i].StartY = y2;
                        lines[i].EndX = x1;
                        lines[i].EndY = y1;
                    }
            }

        }
        private void arrangeEdgeLineDirection(List<CogLineSegment> lines, EdgeShape edge)
        {
            // Keeps only lines within 10 degrees of the edge's Start to End direction in either
            // sense, and reverses those pointing the opposite way. For example, a line at 170
            // degrees to the edge maps to -10 degrees and is kept but reversed.
            double lx = edge.End.X - edge.Start.X;
            double ly = edge.End.Y - edge.Start.Y;

            // Iterates backwards because lines are removed while scanning.
            for (int i = lines.Count - 1; 0 <= i; i--)
            {
                bool rev = false;
                double mx = (lines[i].EndX - lines[i].StartX)*CommonParams.Resolution;
                double my = (lines[i].EndY - lines[i].StartY) * CommonParams.Resolution;
                double cross = Math.Acos((lx * mx + ly * my) / ( Math.Sqrt(lx * lx + ly * ly) * Math.Sqrt(mx * mx + my * my)));
                if (cross < -Math.PI / 2)
                {
                    cross += Math.PI;
                    rev = true;
                }
                else if (Math.PI / 2 < cross)
                {
                    cross -= Math.PI;
                    rev = true;
                }
                if (CogMisc.DegToRad(10) < Math.Abs(cross))
                {
                    lines.RemoveAt(i);
                    continue;
                }
                if (rev)
                {
                    double t = lines[i].StartX;
                    double u = lines[i].StartY;
                    lines[i].StartX = lines[i].EndX;
                    lines[i].StartY = lines[i].EndY;
                    lines[i].EndX = t;
                    lines[i].EndY = u;
                }
            }
        }
        /// <summary>
        /// Builds one polarity per line, the same for all: -1 gives LightToDark, 0 gives DontCare
        /// and anything else DarkToLight. The list stays index-parallel with lines.
        /// </summary>
        private List<CogCaliperPolarityConstants> createLinePolarity(List<CogLineSegment> lines,int p)
        {
            List<CogCaliperPolarityConstants> res=new List<CogCaliperPolarityConstants>();
            for (int i = 0; i < lines.Count; i++)
            {
                switch (p)
                {
                    case -1:
                        res.Add(CogCaliperPolarityConstants.LightToDark);
                        break;
                    case 0:
                        res.Add(CogCaliperPolarityConstants.DontCare);
                        break;
                    default:
                        res.Add(CogCaliperPolarityConstants.DarkToLight);
                        break;
                }
            }
            return res;
        }

        /******************************
         * Create Alignment Train Models
         ******************************/
        private CogPMAlignPattern createAlignModel(ICogImage image, MarkShape mark)
        {
            // Returns a trained pattern for a Circle or Multi shape, either from the cache or by
            // building one from synthetic shape models (or a serialized file for Multi) and
            // caching it. Other shape types get null.
            if (mark.getShapeType() != MarkShapeConstant.Circle && mark.getShapeType() != MarkShapeConstant.Multi)
                return null;
            // Cache lookup uses shape Equals. A hit returns the stored pattern even if TrainParams
            // changed since, until ClearAlignModels runs.
            for (int i = 0; i < alignShapes.Count; i++)
            {
                if (mark.Equals(alignShapes[i]))
                    return alignModels[i];
            }

            Debug.WriteLine(DateTime.Now.ToString("mm:ss:fff") + "===> Making Train Model");
            Cognex.VisionPro.Implementation.Internal.CogShapeModelPropCollection modelPropCollection = new Cognex.VisionPro.Implementation.Internal.CogShapeModelPropCollection();
            double xlo = 0, ylo = 0, xhi = 0, yhi = 0;
            if (mark.getShapeType() == MarkShapeConstant.Circle)
            {
                CircleMarkShape cir = (CircleMarkShape)mark;
                CogCircle cs = new CogCircle();
                // Converted to image units. The bounding box starts from 0, so it always contains
                // the origin; for example, radius 0.5 at the origin with Resolution 0.01 spans -50
                // to 50.
                cs.CenterX = cir.Center.X / CommonParams.Resolution;
                cs.CenterY = cir.Center.Y / CommonParams.Resolution;
                cs.Radius = cir.Radius / CommonParams.Resolution;
                modelPropCollection.Add(cs.MakeShapeModel(1, (CogShapeModelPolarityConstants)cir.Polarity, true));
                xlo = Math.Min(xlo, cs.CenterX - cs.Radius);
                ylo = Math.Min(ylo, cs.CenterY - cs.Radius);
                xhi = Math.Max(xhi, cs.CenterX + cs.Radius);
                yhi = Math.Max(yhi, cs.CenterY + cs.Radius);
            }
            else
            {
                MultiShapes multi = (MultiShapes)mark;
                if (multi.CircleShapeEnable)
                {
                    for (int i = 0; i < multi.Circles.Count; i++)
                    {
                        // The circle's bounds include CircleRadiusOffset, the same enlarged radius
                        // the model uses.
                        double x0 = multi.Circles[i].Center.X - (multi.Circles[i].Radius + multi.CircleRadiusOffset);
                        double x1 = multi.Circles[i].Center.X + (multi.Circles[i].Radius + multi.CircleRadiusOffset);
                        double y0 = multi.Circles[i].Center.Y - (multi.Circles[i].Radius + multi.CircleRadiusOffset);
                        double y1 = multi.Circles[i].Center.Y + (multi.Circles[i].Radius + multi.CircleRadiusOffset);
                        // When InsideRegion has size, circles overlapping it are left out, as are
                        // circles not fully inside OutsideRegion.
                        if ((multi.InsideRegion.Max.X - multi.InsideRegion.Min.X != 0 && multi.InsideRegion.Max.Y - multi.InsideRegion.Min.Y != 0 && multi.InsideRegion.Min.X < x1 && x0 < multi.InsideRegion.Max.X && multi.InsideRegion.Min.Y < y1 && y0 < multi.InsideRegion.Max.Y))
                            continue;
                        if (x0 < multi.OutsideRegion.Min.X || multi.OutsideRegion.Max.X < x1 || y0 < multi.OutsideRegion.Min.Y || multi.OutsideRegion.Max.Y < y1)
                            continue;
                        CogCircle cs = new CogCircle();
                        cs.CenterX = multi.Circles[i].Center.X / CommonParams.Resolution;
                        cs.CenterY = multi.Circles[i].Center.Y / CommonParams.Resolution;
                        cs.Radius = (multi.Circles[i].Radius + multi.CircleRadiusOffset) / CommonParams.Resolution;
                        modelPropCollection.Add(cs.MakeShapeModel(1, (CogShapeModelPolarityConstants)multi.Circles[i].Polarity, true));
                    }
                }
                if (multi.PolygonShapeEnable)
                {
                    for (int i = 0; i < multi.Polygons.Count; i++)
                    {
                        // Clip
                        List<PolygonShape> clips = new List<PolygonShape>();
                        PolygonShape clipOrg = new PolygonShape(multi.Polygons[i]);

                        // With an empty inside region the polygon is clipped to the outside
                        // region. Otherwise it is clipped to four bands around the inside region:
                        // a full-width band below it in Y, one above it, and left and right bands
                        // between them, so the inside area is cut out.
                        double deltaX = multi.InsideRegion.Max.X - multi.InsideRegion.Min.X;
                        double deltaY = multi.InsideRegion.Max.Y - multi.InsideRegion.Min.Y;
                        if (deltaX * deltaY == 0)
                        {
                            clipOrg.Clip(multi.OutsideRegion);
                            if (clipOrg.Vertices.Count != 0)
                                clips.Add(clipOrg);
                        }
                        else
                        {
                            PolygonShape clip;
                            OblelorRegionD reg;

                            clip = new PolygonShape(clipOrg);
                            reg = new OblelorRegionD(multi.OutsideRegion.Min.X, multi.OutsideRegion.Min.Y, multi.OutsideRegion.Max.X, multi.InsideRegion.Min.Y);
                            clip.Clip(reg);
                            if (clip.Vertices.Count != 0)
                                clips.Add(clip);

                            clip = new PolygonShape(clipOrg);
                            reg = new OblelorRegionD(multi.OutsideRegion.Min.X, multi.InsideRegion.Max.Y, multi.OutsideRegion.Max.X, multi.OutsideRegion.Max.Y);
                            clip.Clip(reg);
                            if (clip.Vertices.Count != 0)
                                clips.Add(clip);

                            clip = new PolygonShape(clipOrg);
                            reg = new OblelorRegionD(multi.OutsideRegion.Min.X, multi.InsideRegion.Min.Y, multi.InsideRegion.Min.X, multi.InsideRegion.Max.Y);
                            clip.Clip(reg);
                            if (clip.Vertices.Count != 0)
                                clips.Add(clip);

                            clip = new PolygonShape(clipOrg);
                            reg = new OblelorRegionD(multi.InsideRegion.Max.X, multi.InsideRegion.Min.Y, multi.OutsideRegion.Max.X, multi.InsideRegion.Max.Y);
                            clip.Clip(reg);
                            if (clip.Vertices.Count != 0)
                                clips.Add(clip);
                        }

                        for (int j = 0; j < clips.Count; j++)
                        {
                            CogPolygon pt = new CogPolygon();
                            for (int k = 0; k < clips[j].Vertices.Count; k++)
                            {
                                double vx = clips[j].Vertices[k].X / CommonParams.Resolution;
                                double vy = clips[j].Vertices[k].Y / CommonParams.Resolution;
                                pt.AddVertex(vx,vy,-1);
                            }
                            modelPropCollection.Add(pt.MakeShapeModel(1, (CogShapeModelPolarityConstants)clips[j].Polarity, true));
                        }
                    }
                }
                // The Multi model's bounding box is the outside region in image units.
                xlo = multi.OutsideRegion.Min.X / CommonParams.Resolution;
                xhi = multi.OutsideRegion.Max.X / CommonParams.Resolution;
                ylo = multi.OutsideRegion.Min.Y / CommonParams.Resolution;
                yhi = multi.OutsideRegion.Max.Y / CommonParams.Resolution;
            }

            // Cache full: the entry at index 1 is evicted from both lists. For example, with 5
            // cached, the second-oldest goes and index 0 stays.
            if (MODEL_MAX <= alignModels.Count)
            {
                alignModels[1].Untrain();
                alignModels[1] = null;
                alignModels.RemoveAt(1);
                alignShapes.RemoveAt(1);
            }
            // Index at which the new pattern and its shape key will sit.
            int now_model = alignModels.Count;

            // A Multi shape with a file at InfoPath\ModelName loads that serialized pattern
            // instead of training. None of the train settings below apply, and
            // LastTrainedGrainLimit is left unchanged.
            if (mark.getShapeType() == MarkShapeConstant.Multi && File.Exists(InfoPath + "\\" + ((MultiShapes)mark).ModelName))
            {
                CogPMAlignPattern pattern = (CogPMAlignPattern)CogSerializer.LoadObjectFromFile(InfoPath + "\\" + ((MultiShapes)mark).ModelName);
                alignModels.Add(pattern);
            }
            else
            {
                alignModels.Add(new CogPMAlignPattern());
                alignModels[now_model].Origin.TranslationX = 0;
                alignModels[now_model].Origin.TranslationY = 0;
                alignModels[now_model].TrainAlgorithm = TrainParams.Algorithm;
                alignModels[now_model].TrainRegionMode = CogRegionModeConstants.PixelAlignedBoundingBox;
                alignModels[now_model].TrainMode = CogPMAlignTrainModeConstants.ShapeModelsWithTransform;
                alignModels[now_model].Elasticity = TrainParams.Elasticity;
                alignModels[now_model].GrainLimitAutoSelect = TrainParams.GrainLimitAutoSelect;
                alignModels[now_model].GrainLimitCoarse = TrainParams.GrainLimitCoarse;
                alignModels[now_model].GrainLimitFine = TrainParams.GrainLimitFine;
                alignModels[now_model].TrainShapeModels.Clear();
                alignModels[now_model].TrainShapeModels = (ICogShapeModelCollection)modelPropCollection;
                // IgnorePolarity follows the first shape model's polarity, so the collection needs
                // at least one model.
                if (((ICogModelFeature)modelPropCollection[0]).Polarity == CogShapeModelPolarityConstants.None)
                    alignModels[now_model].IgnorePolarity = true;
                else
                    alignModels[now_model].IgnorePolarity = false;
                // The train region is the model bounding box grown by 10 image units on each side.
                // For example, -50..50 becomes -60..60, a width of 120.
                CogRectangle region = new CogRectangle();
                region.X = xlo - 10;
                region.Y = ylo - 10;
                region.Width = xhi - xlo + 20;
                region.Height = yhi - ylo + 20;
                alignModels[now_model].TrainRegion = region;
                // Without image training, or with no image, the pattern is trained from the shapes
                // alone. Otherwise the shapes are trained against the supplied image.
                if (TrainParams.TrainWithImage == false || image == null)
                {
                    alignModels[now_model].TrainImage = null;
                    alignModels[now_model].TrainMode = CogPMAlignTrainModeConstants.ShapeModelsWithTransform;
                }
                else
                {
                    alignModels[now_model].TrainImage = (CogImage8Grey)image;
                    alignModels[now_model].TrainMode = CogPMAlignTrainModeConstants.ShapeModelsWithImage;
                }
                // A training exception removes the entry just added, so the two lists stay
                // parallel, then rethrows with the tool's message.
                try
                {
                    alignModels[now_model].Train();
                }
                catch (Exception e)
                {
                    alignModels.RemoveAt(now_model);
                    throw new Exception("Cannot Train Model(" + e.Message + ")");
                }
                if (alignModels[now_model].Trained == false)
                {
                    alignModels[now_model] = null;
                    alignModels.RemoveAt(now_model);
                    throw new Exception("Cannnot Train Model");
                }
                LastTrainedGrainLimit[0] = alignModels[now_model].GrainLimitCoarse;
                LastTrainedGrainLimit[1] = alignModels[now_model].GrainLimitFine;
            }
            // Adds a new shape object built from the mark as the cache key, at the same index as
            // its pattern.
            switch (mark.getShapeType())
            {
                case MarkShapeConstant.Circle:
                    alignShapes.Add(new CircleMarkShape((CircleMarkShape)mark));
                    break;
                case MarkShapeConstant.Ring:
                    alignShapes.Add(new RingMarkShape((RingMarkShape)mark));
                    break;
                case MarkShapeConstant.Box:
                    alignShapes.Add(new BoxMarkShape((BoxMarkShape)mark));
                    break;
                case MarkShapeConstant.Cross:
                    alignShapes.Add(new CrossMarkShape((CrossMarkShape)mark));
                    break;
                case MarkShapeConstant.Corner:
                    alignShapes.Add(new CornerShape((CornerShape)mark));
                    break;
                case MarkShapeConstant.Edge:
                    alignShapes.Add(new EdgeShape((EdgeShape)mark));
                    break;
                case MarkShapeConstant.Multi:
                    alignShapes.Add(new MultiShapes((MultiShapes)mark));
                    break;
                default:
                    alignModels.RemoveAt(now_model);
                    throw new Exception("Cannnot Train Model");
            }
            Debug.WriteLine(DateTime.Now.ToString("mm:ss:fff") + "===> Return Train Model[" + now_model + "]");
            return alignModels[now_model];
        }
        /// <summary>
        /// Trains a standalone image pattern that is not cached, from a rectangle, offset and
        /// rotation given in caller units. The pattern origin is set to the offset, so match poses
        /// report that point.
        /// </summary>
        public CogPMAlignPattern CreateAlignModelFromImage(ICogImage image, bool ignore_polarity, OblelorRegionD region, OblelorPointD offset, double rotate)
        {
            Debug.WriteLine(DateTime.Now.ToString("mm:ss:fff") + "===> Making Train Model");

            // The rectangle is shifted by the offset and converted to image units. For example, X
            // from -1 to 1 with offset 2 at Resolution 0.01 spans 100 to 300.
            double xlo = (region.Min.X + offset.X) / CommonParams.Resolution;
            double ylo = (region.Min.Y + offset.Y) / CommonParams.Resolution;
            double xhi = (region.Max.X + offset.X) / CommonParams.Resolution;
            double yhi = (region.Max.Y + offset.Y) / CommonParams.Resolution;
            double center_x = offset.X / CommonParams.Resolution;
            double center_y = offset.Y / CommonParams.Resolution;

            Debug.WriteLine(DateTime.Now.ToString("mm:ss:fff") + "===> Making New Train Model");
            CogPMAlignPattern pattern = new CogPMAlignPattern();
            pattern.Origin.TranslationX = center_x;
            pattern.Origin.TranslationY = center_y;
            pattern.TrainAlgorithm = TrainParams.Algorithm;
            pattern.TrainRegionMode = CogRegionModeConstants.PixelAlignedBoundingBox;
            pattern.TrainMode = CogPMAlignTrainModeConstants.ShapeModelsWithTransform;
            pattern.Elasticity = TrainParams.Elasticity;
            pattern.GrainLimitAutoSelect = TrainParams.GrainLimitAutoSelect;
            pattern.GrainLimitCoarse = TrainParams.GrainLimitCoarse;
            pattern.GrainLimitFine = TrainParams.GrainLimitFine;
            pattern.TrainShapeModels.Clear();
            pattern.IgnorePolarity = ignore_polarity;

            CogRectangleAffine region_affine = new CogRectangleAffine();
            // The train region is an affine rectangle centred on the shifted box and rotated by
            // rotate, which SetCenterLengthsRotationSkew takes in radians.
            region_affine.SetCenterLengthsRotationSkew((xlo + xhi) / 2, (ylo + yhi) / 2, xhi - xlo, yhi - ylo, rotate, 0);
            pattern.TrainRegion = region_affine;
            pattern.TrainImage = (CogImage8Grey)image;
            pattern.TrainMode = CogPMAlignTrainModeConstants.Image;
            pattern.Train();
            // A pattern that is not trained after Train throws instead of being returned.
            if (pattern.Trained == false)
                throw new Exception("Cannnot Train Model");
            GC.Collect();
            Debug.WriteLine(DateTime.Now.ToString("mm:ss:fff") + "===> Made New Train Model");
            return pattern;
        }
    }
}
