/*
 * Holds the settings of a vision measurement setup for up to eight cameras and converts them to
 * and from text lines of the form "Key = value, value". Settings shared by every camera sit in
 * single nested objects (common, training, alignment, blob, fitting, caliper and extractor), while
 * acquisition and calibration settings are kept once per camera in eight-entry arrays. initialize
 * restores defaults and creates the per-camera objects. setParameter takes one line as a list
 * whose first entry is the key and updates the matching field. storeParameters writes the current
 * values back under the same key names, and initialize must run before any per-camera key is
 * loaded, because the two arrays hold no objects until it fills them.
 */
using Oblelor.McLibs;
using System;
using System.Collections.Generic;
using System.IO;
using Cognex.VisionPro;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.CalibFix;
using System.Drawing;

namespace Oblelor.VisionControls
{
	/// <summary>
	/// Define MeasureConfig class.
	/// </summary>
	public class MeasureConfig : ConfigFile
    {
		/// <summary>
		/// Number of Camera
		/// </summary>
		public const int NUM_OF_CAMERA = 8;

		/// <summary>
		/// Number of thread for image process
		/// </summary>
		public const int NUM_OF_THREAD = 8;

		/// <summary>
		/// Common Parameters Instance
		/// </summary>
		public CommonParams Common = new CommonParams();

		/// <summary>
		/// Train Parameters Instance
		/// </summary>
		public TrainParams Train = new TrainParams();

        ///-----------------------------------------------------------------
        /// <summary>
        ///   Acquisition Parameters Instance
        /// </summary>
        ///-----------------------------------------------------------------
        public AcquisitionParams[] Acquisition = new AcquisitionParams[NUM_OF_CAMERA];

        ///-----------------------------------------------------------------
        /// <summary>
        ///   Calibration Parameters Instance
        /// </summary>
        ///-----------------------------------------------------------------
        public CalibrationParams[] Calibration = new CalibrationParams[NUM_OF_CAMERA];

		/// <summary>
		/// Alignment Parameters Instance
		/// </summary>
		public AlignParams Align = new AlignParams();

		/// <summary>
		/// Fitting Parameters Instance
		/// </summary>
		public FittingParams Fitting = new FittingParams();

		/// <summary>
		/// Blob Parameters Instance
		/// </summary>
		public BlobParams Blob = new BlobParams();

		/// <summary>
		/// Caliper Parameters Instance
		/// </summary>
		public CaliperParams Caliper = new CaliperParams();

		/// <summary>
		/// Extractor Parameters Instance
		/// </summary>
		public ExtractorParams Extractor = new ExtractorParams();

		/// <summary>
		/// Common Parameters Class
		/// </summary>
		public class CommonParams
		{
			/// <summary>
			/// Camera Rotation Type
			/// </summary>
			public enum CameraRotation
			{
				/// <summary>
				/// Each value is a quarter turn. setParameter maps the text "90", "180" and "270"
				/// to the last three values and any other text to DEG0 without an error, and
				/// storeParameters writes the same numbers back.
				/// </summary>
				DEG0 = 0,
				DEG90,
				DEG180,
				DEG270
			}

			/// <summary>
			/// Gray Filter Type
			/// </summary>
			public enum GrayFilter
			{
				/// <summary>
				/// The chosen filters are kept as two parallel lists, FilterType and FilterValue,
				/// where entry i of one belongs to entry i of the other. Every value here can be
				/// named in a three-entry GrayFilter line, while only Eroding and Dilating also
				/// have their own two-entry keys.
				/// </summary>
				Eroding = 0,
				Dilating,
				Equalizing,
				GaussSampler,
				AddConstant,
				MedianFilter,
				PixelMap
			}

			/// <summary>
			/// Channel Count
			/// </summary>
			public int ChannelCount = 0;

			/// <summary>
			/// Number of Thread
			/// </summary>
			public int ThreadNum = 1;

			/// <summary>
			/// Camera Rotation
			/// </summary>
			public CameraRotation Rotation = CameraRotation.DEG0;

			/// <summary>
			/// Filter Type List
			/// </summary>
			public List<GrayFilter> FilterType = new List<GrayFilter>();

			/// <summary>
			/// Filter Value List
			/// </summary>
			public List<int> FilterValue = new List<int>();

			/// <summary>
			/// GigE Line Inverter
			/// </summary>
			public string GigELineInverter = "0";

			/// <summary>
			/// GigE Packet Size
			/// </summary>
			public int GigEPacketSize = 2000;

			/// <summary>
			/// Resolution[mm/pixel]
			/// </summary>
			public double Resolution = 0.001;

			/// <summary>
			/// Sort With Score
			/// </summary>
			public bool SortWithScore = false;

			/// <summary>
			/// Pixel Map (before color filter)
			/// </summary>
			public int PixelMapLow = 0;

			/// <summary>
			/// Pixel Map (before color filter)
			/// </summary>
			public int PixelMapHigh = 255;

			/// <summary>
			/// Pixel Map (before color filter)
			/// </summary>
			public int PixelMapSlope = 45;

			/// <summary>
			/// Pixel Map (before color filter)
			/// </summary>
			public int PixelMapShift = 0;

			/// <summary>
			/// Capture Offset file
			/// </summary>
			public string CaptureOffset = "none";

			/// <summary>
			/// Capture Offset file (YE)
			/// </summary>
			public string CaptureOffsetYE = "none";

			/// <summary>
			/// Capture Offset file (IR)
			/// </summary>
			public string CaptureOffsetIR = "none";

			/// <summary>
			/// Camera Position Correct
			/// </summary>
			public string CameraPosition = "none";
		}

		/// <summary>
		/// Train Parameters
		/// </summary>
		public class TrainParams
		{
			/// <summary>
			/// Defaults used until a Train key is read. initialize sets none of these, so values
			/// loaded earlier stay in place when it runs again.
			/// </summary>
			public CogPMAlignTrainAlgorithmConstants Algorithm = CogPMAlignTrainAlgorithmConstants.PatMaxAndPatQuick;
			public double Elasticity = 0.0;
			public bool GrainLimitAutoSelect = true;
			public double GrainLimitCoarse = 4.0;
			public double GrainLimitFine = 1.0;
			public bool TrainWithImage = false;
        }

        ///-----------------------------------------------------------------
        /// <summary>
        ///   Acquisition Parameters
        /// </summary>
        ///-----------------------------------------------------------------
        public class AcquisitionParams
        {
            /// <summary>
            /// One set per camera channel, indexed 0 to NUM_OF_CAMERA - 1. A BoardNo and CameraPort
            /// of -1 mark a camera chosen by FrameGrabber, VideoFormat and PortName rather than by
            /// board and port. The five-entry CameraPort key sets that form, and storeParameters
            /// tests BoardNo &lt; 0 to write it back the same way.
            /// </summary>
            public string InputSelect = "CAMERA";
            public string ImageFile = "none";
            /// <summary>
            /// Size is a struct held in a field, so setParameter can assign its Width and Height in
            /// place. The 1024 by 768 default matches the copy region that initialize sets.
            /// </summary>
            public Size ImageSize = new Size(1024, 768);
            public int BoardNo = 0;
            public int CameraPort = 0;
            public string FrameGrabber = "none";
            public string VideoFormat = "none";
            public string PortName = "none";
            public double Brightness = 0.5;
            public double Contrast = 0.5;
			public double Exposure = 10;
            public CogRectangle InputCopyRegion = new CogRectangle();
			public double BandOffset;
        }

        ///-----------------------------------------------------------------
        /// <summary>
        ///   Calibration Parameters
        /// </summary>
        ///-----------------------------------------------------------------
        public class CalibrationParams
        {
            /// <summary>
            /// The point lists come in X/Y pairs: UncalibratedPointX[i] goes with
            /// UncalibratedPointY[i], and likewise for the RawCalibratedPoint lists. setParameter
            /// adds to both lists of a pair in the same branch, and storeParameters reads Y at each
            /// index of X.
            /// </summary>
            public string CalibrationType = "normal";
            public List<double> UncalibratedPointX = new List<double>();
            public List<double> UncalibratedPointY = new List<double>();
            public List<double> RawCalibratedPointX = new List<double>();
            public List<double> RawCalibratedPointY = new List<double>();
            public CogCalibCheckerboardAdjustmentSpaceConstants CalibratedOriginSpace = CogCalibCheckerboardAdjustmentSpaceConstants.RawCalibrated;
            public double CalibratedOriginX = 0.0;
            public double CalibratedOriginY = 0.0;
            public CogCalibCheckerboardAdjustmentSpaceConstants CalibratedXAxisRotationSpace = CogCalibCheckerboardAdjustmentSpaceConstants.RawCalibrated;
            public double CalibratedXAxisRotation = 0.0;
            public Boolean SwapCalibratedHandness = false;
            public string CalibratedSpaceName = "N-Point Calibration";
            public CogCalibSpaceToOutputConstants SpaceToOutput = CogCalibSpaceToOutputConstants.CalibratedSpace;
            public double CalibrationDotPitch = 0.5;
            public OblelorRegionD CalibratedRectangle = new OblelorRegionD(0, 0, 0, 0);
            public string DistortionFile = "none";
            public string OnTheFlyShift = "none";
            public string LineDistortionFile = "none";
            public int LineDistortionSplitNum = 0;
            public string LineDistortionFileYE = "none";
            public string LineDistortionFileIR = "none";
        }

		/// <summary>
		/// Alignment Parameters
		/// </summary>
		public class AlignParams
		{
			/// <summary>
			/// A single alignment set shared by all channels. The alignment keys carry a channel
			/// number in args[1], but setParameter never reads it, so every channel's line sets
			/// this same object.
			/// </summary>
			public CogPMAlignRunParams RunParams = new CogPMAlignRunParams();
			public OblelorPointD Center = new OblelorPointD();
			public OblelorPointD Margin = new OblelorPointD();
			/// <summary>
			/// Holds the value left after the AlignTimeout conversion in setParameter, which
			/// divides values of 1000 or more by 1000, so both 10 and 10000 end up as 10.
			/// </summary>
			public double Timeout = 10;
			public bool BlobEnable = false;
			public bool BlobDisplayEnable = false;
			public bool CaliperEnable = false;
		}

		/// <summary>
		/// Circle Fitting Parameters
		/// </summary>
		public class FittingParams
		{
			/// <summary>
			/// These match the values initialize sets, so they hold whether or not initialize has
			/// run.
			/// </summary>
			public double ErrorLimit = 0.005;
			public double MinimumRate = 0.5;
		}

		/// <summary>
		/// Blob Parameters
		/// </summary>
		public class BlobParams
		{
			/// <summary>
			/// initialize replaces these 0.5 and 1.5 bounds with 0.9 and 1.1 for both ranges.
			/// </summary>
			public OblelorRangeD AreaRange = new OblelorRangeD(0.5, 1.5);
			public OblelorRangeD PerimeterRange = new OblelorRangeD(0.5, 1.5);
			public int ContrastThreshold = 0;
			public string Polarity = "dark-blobs";
			public int Morphologys = 0;
        }

		/// <summary>
		/// Caliper Parameters
		/// </summary>
		public class CaliperParams
		{
			/// <summary>
			/// CaliperLength is divided by 1000 on load when it is 10 or more, so 250 is stored as
			/// 0.25 while 5 is kept as 5.
			/// </summary>
			public string SearchDirection = "inward";
			public double CaliperLength = 0.25;
			public int CaliperNum = 20;
			public double ContrastThreshold = 5;
			public int FilterSize = 2;
			public string SearchMethod = "from-edge";
		}

		/// <summary>
		/// Extractor Parameters
		/// </summary>
		public class ExtractorParams
		{
			/// <summary>
			/// ContrastThreshold starts at 20 here, but initialize sets it to 5.
			/// </summary>
			public double ContrastThreshold = 20;
			public double ConnectTolerance = 0.003;
			public double PerimeterMin = 1.0;
			public double PerimeterMax = 20.0;
			public double ApproximationTolerance = 0.003;
        }

		/// <summary>
		/// Initialize parameters
		/// </summary>
		protected override void initialize()
		{
			// Common Parameters
			Common.Rotation = CommonParams.CameraRotation.DEG0;
			// Both filter lists are cleared together so they keep the same length, which
			// storeParameters needs when it reads FilterValue[i] for each FilterType[i].
			Common.FilterType.Clear();
			Common.FilterValue.Clear();

			// ChannelCount, ThreadNum, the GigE values, the PixelMap values and all Train values
			// are not reset in this method and keep whatever they held.
			Common.Resolution = 0.001;
			Common.SortWithScore = false;
			Common.CaptureOffset = "none";
			Common.CaptureOffsetYE = "none";
			Common.CaptureOffsetIR = "none";
			Common.CameraPosition = "none";

			// Acquisition Parameters
			for (int i = 0; i < Acquisition.Length; i++)
			{
				// Each channel gets a new object, so anything loaded for a channel earlier is
				// dropped. Until this loop runs the array entries are null, so every per-channel
				// branch of setParameter depends on it.
				Acquisition[i] = new AcquisitionParams();
				// The copy region starts as the whole default 1024 by 768 image, from the corner
				// at 0, 0.
				Acquisition[i].InputCopyRegion.X = 0;
				Acquisition[i].InputCopyRegion.Y = 0;
				Acquisition[i].InputCopyRegion.Width = 1024;
				Acquisition[i].InputCopyRegion.Height = 768;
				Acquisition[i].BandOffset = 0;
			}

            // calibration paramter
            for (int i = 0; i < Calibration.Length; i++)
            {
                // A new CalibrationParams also starts with empty point lists, so points from later
                // UncalibratedPoint and RawCalibratedPoint lines are not added to old ones.
                Calibration[i] = new CalibrationParams();
            }

			// Alignment Parameters
			Align.RunParams.AcceptThreshold = 0.2;
			// The coarse threshold value is stored but switched off. setParameter switches it on
			// only when a nonzero CoarseAcceptThreshold is read.
			Align.RunParams.CoarseAcceptThresholdEnabled = false;
			Align.RunParams.CoarseAcceptThreshold = 0.1;
			Align.RunParams.ContrastThreshold = 10;
			Align.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.BestTrained;
			Align.RunParams.Timeout = 1000;
			// Angle zone values are kept in radians, the unit setParameter converts to. A value of
			// zero is the same in degrees and in radians.
			Align.RunParams.ZoneAngle.Configuration = CogPMAlignZoneConstants.Nominal;
			Align.RunParams.ZoneAngle.Nominal = 0.0;			// 0.0[deg]
			Align.RunParams.ZoneAngle.Low = 0.0;				// 0.0[deg]
			Align.RunParams.ZoneAngle.High = 0.0;				// 0.0[deg]
			// Only the uniform scale zone starts as a Low/High range, from 0.95 to 1.05, which is
			// 5 % either side of 1.0. The separate X and Y scale zones start as Nominal at 1.0.
			Align.RunParams.ZoneScale.Configuration = CogPMAlignZoneConstants.LowHigh;
			Align.RunParams.ZoneScale.Nominal = 1.0;
			Align.RunParams.ZoneScale.Low = 0.95;
			Align.RunParams.ZoneScale.High = 1.05;
			Align.RunParams.ZoneScaleX.Configuration = CogPMAlignZoneConstants.Nominal;
			Align.RunParams.ZoneScaleX.Nominal = 1.0;
			Align.RunParams.ZoneScaleX.Low = 0.95;
			Align.RunParams.ZoneScaleX.High = 1.05;
			Align.RunParams.ZoneScaleY.Configuration = CogPMAlignZoneConstants.Nominal;
			Align.RunParams.ZoneScaleY.Nominal = 1.0;
			Align.RunParams.ZoneScaleY.Low = 0.95;
			Align.RunParams.ZoneScaleY.High = 1.05;
			Align.RunParams.ScoreUsingClutter = true;
			Align.RunParams.OutsideRegionThreshold = 0;
			// Center and Margin are replaced with new points here, while RunParams above is kept
			// and changed in place.
			Align.Center = new OblelorPointD(0.0, 0.0);
			Align.Margin = new OblelorPointD(0.0, 0.0);
			Align.Timeout = 10;
			Align.BlobEnable = false;
			Align.BlobDisplayEnable = false;
			Align.CaliperEnable = false;

			// Circle Fitting Parameter
			Fitting.ErrorLimit = 0.005;						// 0.005[mm]
			// A rate of 0.5 is the same as the 1/2 noted beside it.
			Fitting.MinimumRate = 0.5;						// 1/2

			// Blob Parameters
			Blob.AreaRange.Min = 0.9;
			// These bounds replace the 0.5 and 1.5 from the field initializers.
			Blob.AreaRange.Max = 1.1;
			Blob.PerimeterRange.Min = 0.9;
			Blob.PerimeterRange.Max = 1.1;
			Blob.ContrastThreshold = 0;
			Blob.Morphologys = 0;
			Blob.Polarity = "dark-blobs";

			// Caliper Parameters
			Caliper.SearchDirection = "inward";
			// The value is already below 10, so the load-time division by 1000 would leave it
			// unchanged if it were read back.
			Caliper.CaliperLength = 0.25;					// 0.25[mm]
			Caliper.CaliperNum = 20;
			Caliper.ContrastThreshold = 5;
			Caliper.FilterSize = 2;
			Caliper.SearchMethod = "from-edge";

			// Extractor Parameters
			Extractor.ContrastThreshold = 5;
			// Extractor.ContrastThreshold, set just above, becomes 5 rather than the 20 from the
			// field initializer.
			Extractor.ConnectTolerance = 0.003;				// 0.003[mm]
			Extractor.PerimeterMin = 1.0;
			Extractor.PerimeterMax = 20.0;
			Extractor.ApproximationTolerance = 0.003;		// 0.003[mm]
		}

		/// <summary>
		/// Set Parameter from parameters list
		/// </summary>
		/// <param name="args"></param>
		protected override void setParameter(List<string> args)
		{
			// args[0] is the key, and args.Count, which includes the key, selects the form of the
			// key. For example, "InputSelect" with 2 entries sets every camera and with 3 entries
			// sets one channel. A known key with a count that no branch expects, or an unknown
			// key, changes nothing and raises no error.
			if (args.Count == 2 && args[0] == "ChannelCount")
			{
				Common.ChannelCount = getInteger(args, 1);
			}
			// The else-if chain starts at this test. The ChannelCount test above stands alone, so
			// a ChannelCount line also runs through the chain below, where no other branch matches
			// it.
			if (args.Count == 2 && args[0] == "ThreadNum")
			{
				Common.ThreadNum = getInteger(args, 1);
			}

			// Common Parameters
			else if (args.Count == 2 && args[0] == "CameraRotation")
			{
				// Any text other than 90, 180 or 270 falls through to DEG0.
				if (args[1] == "90") Common.Rotation = CommonParams.CameraRotation.DEG90;
				else if (args[1] == "180") Common.Rotation = CommonParams.CameraRotation.DEG180;
				else if (args[1] == "270") Common.Rotation = CommonParams.CameraRotation.DEG270;
				else Common.Rotation = CommonParams.CameraRotation.DEG0;
			}
			else if (args.Count == 2 && args[0] == "Eroding")
			{
				// A one-value Eroding or Dilating line is a short form of the three-entry
				// GrayFilter line. Every filter line appends, so filters build up in file order,
				// and a repeated line adds the filter again.
				Common.FilterType.Add(CommonParams.GrayFilter.Eroding);
				Common.FilterValue.Add(getInteger(args, 1));
			}
			else if (args.Count == 2 && args[0] == "Dilating")
			{
				Common.FilterType.Add(CommonParams.GrayFilter.Dilating);
				Common.FilterValue.Add(getInteger(args, 1));
			}
			else if (args.Count == 3 && args[0] == "GrayFilter")
			{
				// Unlike CameraRotation, an unknown filter name throws, and it does so before
				// either list is changed.
				if (args[1] == "Eroding") Common.FilterType.Add(CommonParams.GrayFilter.Eroding);
				else if (args[1] == "Dilating") Common.FilterType.Add(CommonParams.GrayFilter.Dilating);
				else if (args[1] == "Equalizing") Common.FilterType.Add(CommonParams.GrayFilter.Equalizing);
				else if (args[1] == "GaussSampler") Common.FilterType.Add(CommonParams.GrayFilter.GaussSampler);
				else if (args[1] == "AddConstant") Common.FilterType.Add(CommonParams.GrayFilter.AddConstant);
				else if (args[1] == "MedianFilter") Common.FilterType.Add(CommonParams.GrayFilter.MedianFilter);
				else if (args[1] == "PixelMap") Common.FilterType.Add(CommonParams.GrayFilter.PixelMap);
				else throw new Exception("Bad Gray Filter Type(" + args[1] + ")");
				// The value is added after its type, so index i in FilterValue lines up with index
				// i in FilterType.
				Common.FilterValue.Add(getInteger(args, 2));
			}
			else if (args.Count == 2 && args[0] == "GigELineInverter")
			{
				// The inverter setting is kept as text, not read as a number.
				Common.GigELineInverter = getString(args, 1);
			}
			else if (args.Count == 2 && args[0] == "GigEPacketSize")
			{
				Common.GigEPacketSize = getInteger(args, 1);
			}
			else if (args.Count == 2 && args[0] == "Resolution")
			{
				Common.Resolution = getDouble(args, 1);
			}
			else if (args.Count == 2 && args[0] == "SortWithScore")
			{
				Common.SortWithScore = getBoolean(args, 1);
			}
			else if (args.Count == 2 && args[0] == "PixelMapLow")
			{
				Common.PixelMapLow = getInteger(args, 1);
			}
			else if (args.Count == 2 && args[0] == "PixelMapHigh")
			{
				Common.PixelMapHigh = getInteger(args, 1);
			}
			else if (args.Count == 2 && args[0] == "PixelMapSlope")
			{
				Common.PixelMapSlope = getInteger(args, 1);
			}
			else if (args.Count == 2 && args[0] == "PixelMapShift")
			{
				Common.PixelMapShift = getInteger(args, 1);
			}
			else if (args.Count == 2 && args[0] == "CaptureOffsetFile")
			{
				Common.CaptureOffset = getString(args, 1);
			}
			else if (args.Count == 2 && args[0] == "CaptureOffsetFileYE")
			{
				Common.CaptureOffsetYE = getString(args, 1);
			}
			else if (args.Count == 2 && args[0] == "CaptureOffsetFileIR")
			{
				Common.CaptureOffsetIR = getString(args, 1);
			}
			else if (args.Count == 2 && args[0] == "CameraPositionFile")
			{
				Common.CameraPosition = getString(args, 1);
			}
			else if (args.Count == 5 && args[0] == "InputCopyRegion")
			{
				// The five-entry form gives every camera the same copy region. The six-entry form
				// further down sets one channel.
				for (int ch = 0; ch < NUM_OF_CAMERA; ch++)
				{
					Acquisition[ch].InputCopyRegion.X = getDouble(args, 1);
					Acquisition[ch].InputCopyRegion.Y = getDouble(args, 2);
					Acquisition[ch].InputCopyRegion.Width = getDouble(args, 3);
					Acquisition[ch].InputCopyRegion.Height = getDouble(args, 4);
				}
			}

			// Train Parameters
			else if (args.Count == 2 && args[0] == "TrainAlgorithm")
			{
				// Names must match exactly, and anything else throws. storeParameters writes these
				// same names and writes any value other than the first four as
				// PatMaxHighSensitivity.
				if (args[1] == "PatMax") Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMax;
				else if (args[1] == "PatQuick") Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatQuick;
				else if (args[1] == "PatFlex") Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatFlex;
				else if (args[1] == "PatMaxAndPatQuick") Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMaxAndPatQuick;
				else if (args[1] == "PatMaxHighSensitivity") Train.Algorithm = CogPMAlignTrainAlgorithmConstants.PatMaxHighSensitivity;
				else throw new Exception("Bad Train Algorithm(" + args[1] + ")");
			}
			else if (args.Count == 2 && args[0] == "TrainElasticity")
			{
				// Training values have no channel number and are stored once.
				Train.Elasticity = getDouble(args, 1);
			}
			else if (args.Count == 2 && args[0] == "TrainGrainLimitAutoSelect")
			{
				Train.GrainLimitAutoSelect = getBoolean(args, 1);
			}
			else if (args.Count == 2 && args[0] == "TrainGrainLimitCoarse")
			{
				Train.GrainLimitCoarse = getDouble(args, 1);
			}
			else if (args.Count == 2 && args[0] == "TrainGrainLimitFine")
			{
				Train.GrainLimitFine = getDouble(args, 1);
			}
			else if (args.Count == 2 && args[0] == "TrainWithImage")
			{
				Train.TrainWithImage = getBoolean(args, 1);
			}

			// Acquisition Parameters
			else if (args.Count == 2 && args[0] == "InputSelect")
			{
				// The two-entry form sets every camera. The three-entry form below sets one
				// channel.
				for (int ch = 0; ch < NUM_OF_CAMERA; ch++) Acquisition[ch].InputSelect = getString(args, 1);
			}
			else if (args.Count == 3 && args[0] == "InputSelect")
			{
				int ch = getInteger(args, 1);
				Acquisition[ch].InputSelect = getString(args, 2);
			}
			else if (2 <= args.Count && args[0] == "VideoFormat")
			{
				// Two or more entries are accepted, but only args[1] is used, and it is copied to
				// every camera.
				for (int ch = 0; ch < NUM_OF_CAMERA; ch++) Acquisition[ch].VideoFormat = getString(args, 1);
			}
			else if (args.Count == 3 && args[0] == "ImageSize")
			{
				for (int ch = 0; ch < NUM_OF_CAMERA; ch++)
				{
					// The three-entry form gives every camera the same width and height. The
					// four-entry form below takes a channel first.
					Acquisition[ch].ImageSize.Width = getInteger(args, 1);
					Acquisition[ch].ImageSize.Height = getInteger(args, 2);
				}
			}
			else if (args.Count == 4 && args[0] == "ImageSize")
			{
				int ch = getInteger(args, 1);
				Acquisition[ch].ImageSize.Width = getInteger(args, 2);
				Acquisition[ch].ImageSize.Height = getInteger(args, 3);
			}
			else if (args.Count == 3 && args[0] == "BandOffset")
			{
				int ch = getInteger(args, 1);
				// Each per-channel branch from here on checks that the channel is within 0 to
				// NUM_OF_CAMERA - 1 before touching the arrays, and throws with the channel number
				// otherwise.
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				Acquisition[ch].BandOffset = getDouble(args, 2);
			}
			else if (2 <= args.Count && args[0] == "ImageFile")
			{
				// The try first reads args[1] as a channel and args[2] onward as that channel's
				// file. If anything in the try throws, the catch instead treats args[1] onward as
				// one file name for every camera. In both paths, the text of each later entry is
				// appended directly after the previous one, with no separator.
				try
				{
					int ch = getInteger(args, 1);
					Acquisition[ch].ImageFile = getString(args, 2);
					for (int i = 3; i < args.Count; i++)
					{
						Acquisition[ch].ImageFile += getString(args, i);
					}
				}
				catch
				{
					// Every camera ends up with the same name as camera 0. A channel that was
					// partly set in the try before the failure is overwritten here as well.
					Acquisition[0].ImageFile = getString(args, 1);
					for (int i = 2; i < args.Count; i++)
					{
						Acquisition[0].ImageFile += getString(args, i);
					}
					for (int ch = 1; ch < NUM_OF_CAMERA; ch++)
					{
						Acquisition[ch].ImageFile = Acquisition[0].ImageFile;
					}
				}
			}
			else if (args.Count == 3 && args[0] == "CameraPort")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				// With three entries the board is taken as 0 and only the port is read.
				Acquisition[ch].BoardNo = 0;
				Acquisition[ch].CameraPort = getInteger(args, 2);
			}
			else if (args.Count == 4 && args[0] == "CameraPort")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				Acquisition[ch].BoardNo = getInteger(args, 2);
				Acquisition[ch].CameraPort = getInteger(args, 3);
			}
			else if (args.Count == 5 && args[0] == "CameraPort")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				// A board and port of -1 mark this channel as selected by frame grabber name. The
				// VideoFormat set here belongs to this channel only, unlike the VideoFormat key,
				// which sets every camera.
				Acquisition[ch].BoardNo = -1;
				Acquisition[ch].CameraPort = -1;
				Acquisition[ch].FrameGrabber = getString(args, 2);
				Acquisition[ch].VideoFormat = getString(args, 3);
				Acquisition[ch].PortName = getString(args, 4);
			}
			else if (args.Count == 3 && args[0] == "Brightness")
			{
				// Brightness, Contrast and Exposure are stored as given, with no range check on
				// the value itself.
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				Acquisition[ch].Brightness = getDouble(args, 2);
			}
			else if (args.Count == 3 && args[0] == "Contrast")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				Acquisition[ch].Contrast = getDouble(args, 2);
			}
			else if (args.Count == 3 && args[0] == "Exposure")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				Acquisition[ch].Exposure = getDouble(args, 2);
			}
			else if (args.Count == 6 && args[0] == "InputCopyRegion")
			{
				// This per-channel form overrides, for one camera, a shared region set by the
				// five-entry form.
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				Acquisition[ch].InputCopyRegion.X = getDouble(args, 2);
				Acquisition[ch].InputCopyRegion.Y = getDouble(args, 3);
				Acquisition[ch].InputCopyRegion.Width = getDouble(args, 4);
				Acquisition[ch].InputCopyRegion.Height = getDouble(args, 5);
			}

			// Calibration Parameters
			else if (args.Count == 3 && args[0] == "CalibrationType")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
                // The type is stored as free text and is not checked against a list of names.
                Calibration[ch].CalibrationType = getString(args, 2);
            }
			else if (args.Count == 4 && args[0] == "UncalibratedPoint")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				// Each line adds one point. X and Y are added in the same branch, so both lists
				// keep equal counts and points collect in file order.
				Calibration[ch].UncalibratedPointX.Add(getDouble(args, 2));
				Calibration[ch].UncalibratedPointY.Add(getDouble(args, 3));
			}
			else if (args.Count == 4 && args[0] == "RawCalibratedPoint")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				Calibration[ch].RawCalibratedPointX.Add(getDouble(args, 2));
				Calibration[ch].RawCalibratedPointY.Add(getDouble(args, 3));
			}
			else if (args.Count == 3 && args[0] == "CalibratedOriginSpace")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				// Only the exact names "RawCalibrated" and "Uncalibrated" are accepted. Any other
				// text throws and leaves the setting as it was.
				if (args[2] == "RawCalibrated") Calibration[ch].CalibratedOriginSpace = CogCalibCheckerboardAdjustmentSpaceConstants.RawCalibrated;
				else if (args[2] == "Uncalibrated") Calibration[ch].CalibratedOriginSpace = CogCalibCheckerboardAdjustmentSpaceConstants.Uncalibrated;
				else throw new Exception("Bad CalibratedOriginSpace Name(" + args[2] + ")");
			}
			else if (args.Count == 4 && args[0] == "CalibratedOrigin")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				// The origin is stored as given. The space it refers to is set separately by
				// CalibratedOriginSpace.
				Calibration[ch].CalibratedOriginX = getDouble(args, 2);
				Calibration[ch].CalibratedOriginY = getDouble(args, 3);
			}
			else if (args.Count == 3 && args[0] == "CalibratedXAxisRotationSpace")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				if (args[2] == "RawCalibrated") Calibration[ch].CalibratedXAxisRotationSpace = CogCalibCheckerboardAdjustmentSpaceConstants.RawCalibrated;
				else if (args[2] == "Uncalibrated") Calibration[ch].CalibratedXAxisRotationSpace = CogCalibCheckerboardAdjustmentSpaceConstants.Uncalibrated;
				else throw new Exception("Bad CalibratedXAxisRotationSpace Name(" + args[2] + ")");
			}
			else if (args.Count == 3 && args[0] == "CalibratedXAxisRotation")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				// The rotation is stored as given, with no degree-to-radian change, unlike
				// ZoneAngle.
				Calibration[ch].CalibratedXAxisRotation = getDouble(args, 2);
			}
			else if (args.Count == 3 && args[0] == "SwapCalibratedHandness")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				// Only "true" or "True" switch it on. Any other text, including "TRUE", switches
				// it off, because this branch compares the text directly instead of calling
				// getBoolean.
				if (args[2] == "true" || args[2] == "True") Calibration[ch].SwapCalibratedHandness = true;
				else Calibration[ch].SwapCalibratedHandness = false;
			}
			else if (3 <= args.Count && args[0] == "CalibratedSpaceName")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				// Entries from args[2] on are joined with single spaces, so
				// ["CalibratedSpaceName", "0", "N-Point", "Calibration"] becomes "N-Point
				// Calibration". The raw list entries are used rather than getString.
				Calibration[ch].CalibratedSpaceName = args[2];
				for (int i = 3; i < args.Count; i++)
				{
					Calibration[ch].CalibratedSpaceName = Calibration[ch].CalibratedSpaceName + " " + args[i];
				}
			}
			else if (args.Count == 3 && args[0] == "SpaceToOutput")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				// Only the exact names "CalibratedSpace" and "UncalibratedSpace" are accepted. Any
				// other text throws.
				if (args[2] == "CalibratedSpace") Calibration[ch].SpaceToOutput = CogCalibSpaceToOutputConstants.CalibratedSpace;
				else if (args[2] == "UncalibratedSpace") Calibration[ch].SpaceToOutput = CogCalibSpaceToOutputConstants.UncalibratedSpace;
				else throw new Exception("Bad SpaceToOutput Name(" + args[2] + ")");
			}
			else if (args.Count == 3 && args[0] == "CalibrationDotPitch")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				Calibration[ch].CalibrationDotPitch = getDouble(args, 2);
			}
			else if (args.Count == 6 && args[0] == "CalibratedRectangle")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				// The four values are read in the order Min.X, Min.Y, Max.X, Max.Y, the same order
				// storeParameters writes them.
				Calibration[ch].CalibratedRectangle.Min.X = getDouble(args, 2);
				Calibration[ch].CalibratedRectangle.Min.Y = getDouble(args, 3);
				Calibration[ch].CalibratedRectangle.Max.X = getDouble(args, 4);
				Calibration[ch].CalibratedRectangle.Max.Y = getDouble(args, 5);
			}
			else if (args.Count == 3 && args[0] == "DistortionFile")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				Calibration[ch].DistortionFile = getString(args, 2);
			}
			else if (args.Count == 3 && args[0] == "OnTheFlyShift")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				Calibration[ch].OnTheFlyShift = getString(args, 2);
			}
			else if (args.Count == 3 && args[0] == "LineDistortionFile")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				Calibration[ch].LineDistortionFile = getString(args, 2);
			}
			else if (args.Count == 3 && args[0] == "LineDistortionSplitNum")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel LineDistortionSplitNum(Ch = " + ch + ")");
				// The split count is stored as given.
				Calibration[ch].LineDistortionSplitNum = getInteger(args, 2);
			}
			else if (args.Count == 3 && args[0] == "LineDistortionFileYE")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				Calibration[ch].LineDistortionFileYE = getString(args, 2);
			}
			else if (args.Count == 3 && args[0] == "LineDistortionFileIR")
			{
				int ch = getInteger(args, 1);
				if (ch < 0 || NUM_OF_CAMERA <= ch) throw new Exception("Bad Number of Channel(Ch = " + ch + ")");
				Calibration[ch].LineDistortionFileIR = getString(args, 2);
			}

			// Fine Tuning Parameters
			else if (args.Count == 3 && args[0] == "RunAlgorithm")
			{
				// args[1], the channel number, is not read. The name in args[2] sets the one
				// shared RunParams for all channels. Training-only names such as PatMaxAndPatQuick
				// are not accepted here and throw.
				if (args[2] == "BestTrained") Align.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.BestTrained;
				else if (args[2] == "PatMax") Align.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.PatMax;
				else if (args[2] == "PatQuick") Align.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.PatQuick;
				else if (args[2] == "PatFlex") Align.RunParams.RunAlgorithm = CogPMAlignRunAlgorithmConstants.PatFlex;
				else throw new Exception("Bad Run Algorithm(" + args[2] + ")");
			}
			else if (args.Count == 3 && args[0] == "AcceptThreshold")
			{
				Align.RunParams.AcceptThreshold = getDouble(args, 2);
			}
			else if (args.Count == 3 && args[0] == "CoarseAcceptThreshold")
			{
				// A value of 0 switches the coarse threshold off, and any other value switches it
				// on. For example, 0.3 stores 0.3 and enables it. storeParameters writes 0.0 when
				// it is off, so a saved file loads back as off.
				Align.RunParams.CoarseAcceptThreshold = getDouble(args, 2);
				if (Align.RunParams.CoarseAcceptThreshold == 0)
				{
					Align.RunParams.CoarseAcceptThresholdEnabled = false;
				}
				else
				{
					Align.RunParams.CoarseAcceptThresholdEnabled = true;
				}
			}
			else if (args.Count == 3 && args[0] == "ContrastThreshold")
			{
				// This is the alignment contrast threshold. The blob, caliper and extractor
				// thresholds have their own keys.
				Align.RunParams.ContrastThreshold = getDouble(args, 2);
			}
			else if (args.Count == 6 && args[0] == "ZoneAngle")
			{
				// Only "Nominal" and "LowHigh" change the configuration, and any other text leaves
				// it as it was. The three angles are read in degrees and stored in radians, so 90
				// becomes 90 / 180 × π ≈ 1.5708.
				if (args[2] == "Nominal") Align.RunParams.ZoneAngle.Configuration = CogPMAlignZoneConstants.Nominal;
				else if (args[2] == "LowHigh") Align.RunParams.ZoneAngle.Configuration = CogPMAlignZoneConstants.LowHigh;
				Align.RunParams.ZoneAngle.Nominal = getDouble(args, 3) / 180.0 * Math.PI;
				Align.RunParams.ZoneAngle.Low = getDouble(args, 4) / 180.0 * Math.PI;
				Align.RunParams.ZoneAngle.High = getDouble(args, 5) / 180.0 * Math.PI;
			}
			else if (args.Count == 6 && args[0] == "ZoneScale")
			{
				// Here any text other than "Nominal" selects LowHigh. Scale values are stored as
				// given, with no unit change, and the same holds for ZoneScaleX and ZoneScaleY
				// below.
				if (args[2] == "Nominal") Align.RunParams.ZoneScale.Configuration = CogPMAlignZoneConstants.Nominal;
				else Align.RunParams.ZoneScale.Configuration = CogPMAlignZoneConstants.LowHigh;
				Align.RunParams.ZoneScale.Nominal = getDouble(args, 3);
				Align.RunParams.ZoneScale.Low = getDouble(args, 4);
				Align.RunParams.ZoneScale.High = getDouble(args, 5);
			}
			else if (args.Count == 6 && args[0] == "ZoneScaleX")
			{
				if (args[2] == "Nominal") Align.RunParams.ZoneScaleX.Configuration = CogPMAlignZoneConstants.Nominal;
				else Align.RunParams.ZoneScaleX.Configuration = CogPMAlignZoneConstants.LowHigh;
				Align.RunParams.ZoneScaleX.Nominal = getDouble(args, 3);
				Align.RunParams.ZoneScaleX.Low = getDouble(args, 4);
				Align.RunParams.ZoneScaleX.High = getDouble(args, 5);
			}
			else if (args.Count == 6 && args[0] == "ZoneScaleY")
			{
				if (args[2] == "Nominal") Align.RunParams.ZoneScaleY.Configuration = CogPMAlignZoneConstants.Nominal;
				else Align.RunParams.ZoneScaleY.Configuration = CogPMAlignZoneConstants.LowHigh;
				Align.RunParams.ZoneScaleY.Nominal = getDouble(args, 3);
				Align.RunParams.ZoneScaleY.Low = getDouble(args, 4);
				Align.RunParams.ZoneScaleY.High = getDouble(args, 5);
			}
			else if (args.Count == 3 && args[0] == "ScoreUsingClutter")
			{
				// The channel entry is skipped, and the value is read from args[2].
				Align.RunParams.ScoreUsingClutter = getBoolean(args, 2);
			}
			else if (args.Count == 3 && args[0] == "OutsideRegionThreshold")
			{
				Align.RunParams.OutsideRegionThreshold = getDouble(args, 2);
			}
			else if (args.Count == 6 && args[0] == "AlignPosition")
			{
				// The center comes from args[2] and args[3], and the margin from args[4] and
				// args[5]. Both points are changed in place with SetXY rather than replaced.
				Align.Center.SetXY(getDouble(args, 2), getDouble(args, 3));
				Align.Margin.SetXY(getDouble(args, 4), getDouble(args, 5));
			}
			else if (args.Count == 3 && args[0] == "AlignTimeout")
			{
				double value = getDouble(args, 2);
				// Values of 1000 or more are divided by 1000, so 2500 becomes 2.5. Smaller values
				// are kept as they are, so 10 stays 10 and 999 stays 999.
				if (1000 <= value)
				{
					Align.Timeout = value / 1000.0;
				}
				else
				{
					Align.Timeout = value;
				}
			}
			else if (args.Count == 3 && args[0] == "BlobEnable")
			{
				// Like the other alignment switches, this one reads args[2] and ignores the
				// channel.
				Align.BlobEnable = getBoolean(args, 2);
			}
			else if (args.Count == 3 && args[0] == "BlobDisplayEnable")
			{
				Align.BlobDisplayEnable = getBoolean(args, 2);
			}
			else if (args.Count == 3 && args[0] == "CaliperEnable")
			{
				Align.CaliperEnable = getBoolean(args, 2);
			}

			// Blob and Circle Fitting Parameters
			else if (args.Count == 3 && args[0] == "BlobAreaRange")
			{
				// The two values are read in Min, Max order. The blob, fitting, caliper and
				// extractor keys carry no channel number.
				Blob.AreaRange.Min = getDouble(args, 1);
				Blob.AreaRange.Max = getDouble(args, 2);
			}
			else if (args.Count == 3 && args[0] == "BlobPerimeterRange")
			{
				Blob.PerimeterRange.Min = getDouble(args, 1);
				Blob.PerimeterRange.Max = getDouble(args, 2);
			}
			else if (args.Count == 2 && args[0] == "BlobThreshold")
			{
				// The key name in the file differs from the field name here, as it also does for
				// CaliperThreshold and the Extract-prefixed keys below.
				Blob.ContrastThreshold = getInteger(args, 1);
			}
			else if (args.Count == 2 && args[0] == "BlobMorphologys")
			{
				Blob.Morphologys = getInteger(args, 1);
			}
			else if (args.Count == 2 && args[0] == "BlobPolarity")
			{
				// Polarity is kept as free text, and its value is not checked here.
				Blob.Polarity = getString(args, 1);
			}
			else if (args.Count == 2 && args[0] == "FitErrorLimit")
			{
				Fitting.ErrorLimit = getDouble(args, 1);
			}
			else if (args.Count == 2 && args[0] == "FitMinimumRate")
			{
				// The rate is stored as given, with no check that it lies between 0 and 1.
				Fitting.MinimumRate = getDouble(args, 1);
			}

			// Caliper Parameters
			else if (args.Count == 2 && args[0] == "CaliperSearchDirection")
			{
				// Search direction and search method are kept as free text, as they are read.
				Caliper.SearchDirection = getString(args, 1);
			}
			else if (args.Count == 2 && args[0] == "CaliperLength")
			{
				// Values of 10 or more are divided by 1000, so 250 becomes 0.25 and 10 becomes
				// 0.01, while 5 stays 5.
				Caliper.CaliperLength = getDouble(args, 1);
				if (10 <= Caliper.CaliperLength)
					Caliper.CaliperLength /= 1000.0;
			}
			else if (args.Count == 2 && args[0] == "CaliperNum")
			{
				// The caliper count is stored as given.
				Caliper.CaliperNum = getInteger(args, 1);
			}
			else if (args.Count == 2 && args[0] == "CaliperThreshold")
			{
				Caliper.ContrastThreshold = getDouble(args, 1);
			}
			else if (args.Count == 2 && args[0] == "CaliperFilterSize")
			{
				Caliper.FilterSize = getInteger(args, 1);
			}
			else if (args.Count == 2 && args[0] == "CaliperSearchMethod")
			{
				Caliper.SearchMethod = getString(args, 1);
			}

			// Extractor Parameters
			else if (args.Count == 2 && args[0] == "ExtractContrastThreshold")
			{
				// This threshold is stored as read. storeParameters writes it back with one
				// decimal place.
				Extractor.ContrastThreshold = getDouble(args, 1);
			}
			else if (args.Count == 2 && args[0] == "ExtractConnectTolerance")
			{
				Extractor.ConnectTolerance = getDouble(args, 1);
			}
			else if (args.Count == 2 && args[0] == "ExtractPerimeterMin")
			{
				Extractor.PerimeterMin = getDouble(args, 1);
			}
			else if (args.Count == 2 && args[0] == "ExtractPerimeterMax")
			{
				Extractor.PerimeterMax = getDouble(args, 1);
			}
			else if (args.Count == 2 && args[0] == "ExtractApproximationTolerance")
			{
				// The tolerance is stored as read. storeParameters writes it back with three
				// decimal places.
				Extractor.ApproximationTolerance = getDouble(args, 1);
			}
		}

		/// <summary>
		/// Store Parameters
		/// </summary>
		/// <param name="writer"></param>
		protected override void storeParameters(StreamWriter writer)
		{
			// Common Parameters
			writer.WriteLine("# Common Parameters");
			// Lines are written as "Key = values", with values joined by ", ", under "#" heading
			// lines, and a blank line closes each group. ChannelCount limits every per-channel
			// loop below, so only channels 0 to ChannelCount - 1 are saved.
			writer.WriteLine("ChannelCount = " + Common.ChannelCount);
			writer.WriteLine("ThreadNum = " + Common.ThreadNum);
			// The numbers written match those setParameter reads, and any value other than DEG90,
			// DEG180 or DEG270 is written as 0.
			switch (Common.Rotation)
			{
				case CommonParams.CameraRotation.DEG90:
					writer.WriteLine("CameraRotation = 90");
					break;
				case CommonParams.CameraRotation.DEG180:
					writer.WriteLine("CameraRotation = 180");
					break;
				case CommonParams.CameraRotation.DEG270:
					writer.WriteLine("CameraRotation = 270");
					break;
				default:
					writer.WriteLine("CameraRotation = 0");
					break;
			}
			// Every filter is saved in the three-entry GrayFilter form, even one loaded with an
			// Eroding or Dilating short key. Filters are written in list order, so reloading
			// rebuilds the same chain.
			for (int i = 0; i < Common.FilterType.Count; i++)
			{
				if (Common.FilterType[i] == CommonParams.GrayFilter.Eroding)
					writer.WriteLine("GrayFilter = Eroding, " + Common.FilterValue[i].ToString());
				else if (Common.FilterType[i] == CommonParams.GrayFilter.Dilating)
					writer.WriteLine("GrayFilter = Dilating, " + Common.FilterValue[i].ToString());
				else if (Common.FilterType[i] == CommonParams.GrayFilter.Equalizing)
					writer.WriteLine("GrayFilter = Equalizing, " + Common.FilterValue[i].ToString());
				else if (Common.FilterType[i] == CommonParams.GrayFilter.GaussSampler)
					writer.WriteLine("GrayFilter = GaussSampler, " + Common.FilterValue[i].ToString());
				else if (Common.FilterType[i] == CommonParams.GrayFilter.AddConstant)
					writer.WriteLine("GrayFilter = AddConstant, " + Common.FilterValue[i].ToString());
				else if (Common.FilterType[i] == CommonParams.GrayFilter.MedianFilter)
					writer.WriteLine("GrayFilter = MedianFilter, " + Common.FilterValue[i].ToString());
				else if (Common.FilterType[i] == CommonParams.GrayFilter.PixelMap)
					writer.WriteLine("GrayFilter = PixelMap, " + Common.FilterValue[i].ToString());
			}
			// Values in this group use the default text form of their type, while later groups use
			// fixed formats such as F1 or F3.
			writer.WriteLine("GigELineInverter = " + Common.GigELineInverter);
			writer.WriteLine("GigEPacketSize = " + Common.GigEPacketSize);
			writer.WriteLine("Resolution = " + Common.Resolution);
			// Booleans are written as the literal text "true" or "false".
			if (Common.SortWithScore)
				writer.WriteLine("SortWithScore = true");
			else
				writer.WriteLine("SortWithScore = false");
			writer.WriteLine("PixelMapLow = " + Common.PixelMapLow);
			writer.WriteLine("PixelMapHigh = " + Common.PixelMapHigh);
			writer.WriteLine("PixelMapSlope = " + Common.PixelMapSlope);
			writer.WriteLine("PixelMapShift = " + Common.PixelMapShift);
			writer.WriteLine("CaptureOffsetFile = " + Common.CaptureOffset);
			writer.WriteLine("CaptureOffsetFileYE = " + Common.CaptureOffsetYE);
			writer.WriteLine("CaptureOffsetFileIR = " + Common.CaptureOffsetIR);
			writer.WriteLine("CameraPositionFile = " + Common.CameraPosition);
			writer.WriteLine();

			// Train Parameters
			writer.WriteLine("# Train Model Parameters");
			// Each of the first four algorithms is written by name, and any other value is written
			// as PatMaxHighSensitivity.
			if (Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatMax)
				writer.WriteLine("TrainAlgorithm = PatMax");
			else if (Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatQuick)
				writer.WriteLine("TrainAlgorithm = PatQuick");
			else if (Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatFlex)
				writer.WriteLine("TrainAlgorithm = PatFlex");
			else if (Train.Algorithm == CogPMAlignTrainAlgorithmConstants.PatMaxAndPatQuick)
				writer.WriteLine("TrainAlgorithm = PatMaxAndPatQuick");
			else
				writer.WriteLine("TrainAlgorithm = PatMaxHighSensitivity");
			writer.WriteLine("TrainElasticity = " + Train.Elasticity);
			if (Train.GrainLimitAutoSelect)
				writer.WriteLine("TrainGrainLimitAutoSelect = true");
			else
				writer.WriteLine("TrainGrainLimitAutoSelect = false");
			writer.WriteLine("TrainGrainLimitCoarse = " + Train.GrainLimitCoarse);
			writer.WriteLine("TrainGrainLimitFine = " + Train.GrainLimitFine);
			if (Train.TrainWithImage)
				writer.WriteLine("TrainWithImage = true");
			else
				writer.WriteLine("TrainWithImage = false");
			writer.WriteLine();

			// Acquisition Parameters
			// The loader reads VideoFormat only for all cameras at once, so the format of a
			// camera selected by board and port is written once, before the five-argument
			// CameraPort lines that set their own.
			for (int ch = 0; ch < Common.ChannelCount; ch++)
			{
				// If no channel below ChannelCount has a board number of 0 or more, no VideoFormat
				// line is written.
				if (Acquisition[ch].BoardNo >= 0)
				{
					writer.WriteLine("VideoFormat = \"" + Acquisition[ch].VideoFormat + "\"");
					break;
				}
			}
			for (int ch = 0; ch < Common.ChannelCount; ch++)
			{
				writer.WriteLine("# Acquisition Parameters[" + ch + "]");
				// Each line here puts the channel number first, which selects the per-channel
				// forms of InputSelect and ImageSize in setParameter.
				writer.WriteLine("InputSelect = " + ch + ", " + Acquisition[ch].InputSelect);
				// With a channel number first, this line loads through the try path of the
				// ImageFile branch.
				writer.WriteLine("ImageFile = " + ch + ", " + Acquisition[ch].ImageFile);
				writer.WriteLine("ImageSize = " + ch + ", " + Acquisition[ch].ImageSize.Width + ", " + Acquisition[ch].ImageSize.Height);
				writer.WriteLine("BandOffset = " + ch + ", " + Acquisition[ch].BandOffset);
				// A camera selected by frame grabber (board -1) is written in the five-argument
				// CameraPort form, otherwise board and port are written in the four-argument form.
				if (Acquisition[ch].BoardNo < 0)
					writer.WriteLine("CameraPort = " + ch + ", \"" + Acquisition[ch].FrameGrabber + "\", \"" + Acquisition[ch].VideoFormat + "\", " + Acquisition[ch].PortName);
				else
					writer.WriteLine("CameraPort = " + ch + ", " + Acquisition[ch].BoardNo + ", " + Acquisition[ch].CameraPort);
				writer.WriteLine("Brightness = " + ch + ", " + Acquisition[ch].Brightness);
				writer.WriteLine("Contrast = " + ch + ", " + Acquisition[ch].Contrast);
				writer.WriteLine("Exposure = " + ch + ", " + Acquisition[ch].Exposure);
				// Writing the channel first produces six entries, which selects the per-channel
				// InputCopyRegion branch on reload.
				writer.WriteLine("InputCopyRegion = " + ch + ", " + Acquisition[ch].InputCopyRegion.X + ", " + Acquisition[ch].InputCopyRegion.Y + ", " + Acquisition[ch].InputCopyRegion.Width + ", " + Acquisition[ch].InputCopyRegion.Height);
				writer.WriteLine();
			}

			// Calibration Parameters
			for (int ch = 0; ch < Common.ChannelCount; ch++)
			{
                writer.WriteLine("# Calibration Parameters[" + ch + "]");
                writer.WriteLine("CalibrationType = " + ch + ", " + Calibration[ch].CalibrationType);
                // Every uncalibrated point and every raw calibrated point of the channel is
                // written.
                for (int i = 0; i < Calibration[ch].UncalibratedPointX.Count; i++)
				{
					// Y is read at the same index as X, which needs both lists to have the same
					// count, as setParameter keeps them.
					writer.WriteLine("UncalibratedPoint = " + ch + ", " + Calibration[ch].UncalibratedPointX[i] + ", " + Calibration[ch].UncalibratedPointY[i]);
				}
				for (int i = 0; i < Calibration[ch].RawCalibratedPointX.Count; i++)
				{
					writer.WriteLine("RawCalibratedPoint = " + ch + ", " + Calibration[ch].RawCalibratedPointX[i] + ", " + Calibration[ch].RawCalibratedPointY[i]);
				}
				// Any value other than RawCalibrated is written as Uncalibrated, one of the two
				// names setParameter accepts.
				if (Calibration[ch].CalibratedOriginSpace == CogCalibCheckerboardAdjustmentSpaceConstants.RawCalibrated)
					writer.WriteLine("CalibratedOriginSpace = " + ch + ", RawCalibrated");
				else
					writer.WriteLine("CalibratedOriginSpace = " + ch + ", Uncalibrated");
				writer.WriteLine("CalibratedOrigin = " + ch + ", " + Calibration[ch].CalibratedOriginX + ", " + Calibration[ch].CalibratedOriginY);
				if (Calibration[ch].CalibratedXAxisRotationSpace == CogCalibCheckerboardAdjustmentSpaceConstants.RawCalibrated)
					writer.WriteLine("CalibratedXAxisRotationSpace = " + ch + ", RawCalibrated");
				else
					writer.WriteLine("CalibratedXAxisRotationSpace = " + ch + ", Uncalibrated");
				// The rotation is written as stored, with no unit change, matching how it is read.
				writer.WriteLine("CalibratedXAxisRotation = " + ch + ", " + Calibration[ch].CalibratedXAxisRotation);
				if (Calibration[ch].SwapCalibratedHandness)
					writer.WriteLine("SwapCalibratedHandness = " + ch + ", true");
				else
					writer.WriteLine("SwapCalibratedHandness = " + ch + ", false");
				writer.WriteLine("CalibratedSpaceName = " + ch + ", " + Calibration[ch].CalibratedSpaceName);
				if (Calibration[ch].SpaceToOutput == CogCalibSpaceToOutputConstants.CalibratedSpace)
					writer.WriteLine("SpaceToOutput = " + ch + ", CalibratedSpace");
				else
					writer.WriteLine("SpaceToOutput = " + ch + ", UncalibratedSpace");
				// The dot pitch is written with its default text form.
				writer.WriteLine("CalibrationDotPitch = " + ch + ", " + Calibration[ch].CalibrationDotPitch);
				writer.WriteLine("CalibratedRectangle = " + ch + ", " + Calibration[ch].CalibratedRectangle.Min.X + ", " + Calibration[ch].CalibratedRectangle.Min.Y + ", " + Calibration[ch].CalibratedRectangle.Max.X + ", " + Calibration[ch].CalibratedRectangle.Max.Y);
				writer.WriteLine("DistortionFile = " + ch + ", " + Calibration[ch].DistortionFile);
				writer.WriteLine("OnTheFlyShift = " + ch + ", " + Calibration[ch].OnTheFlyShift);
				writer.WriteLine("LineDistortionFile = " + ch + ", " + Calibration[ch].LineDistortionFile);
				writer.WriteLine("LineDistortionFileYE = " + ch + ", " + Calibration[ch].LineDistortionFileYE);
				writer.WriteLine("LineDistortionFileIR = " + ch + ", " + Calibration[ch].LineDistortionFileIR);
				writer.WriteLine("LineDistortionSplitNum  = " + ch + ", " + Calibration[ch].LineDistortionSplitNum);
				writer.WriteLine();
			}

			// Fine Tuning Parameters
			for (int ch = 0; ch < Common.ChannelCount; ch++)
			{
				// The shared alignment values are written once per channel. Because setParameter
				// ignores the channel number of these keys, reloading sets the same values
				// ChannelCount times and ends with them unchanged.
				writer.WriteLine("# Alignment Parameters[" + ch + "]");
				// Any value other than BestTrained, PatMax or PatQuick is written as PatFlex.
				if (Align.RunParams.RunAlgorithm == CogPMAlignRunAlgorithmConstants.BestTrained)
					writer.WriteLine("RunAlgorithm = " + ch + ", BestTrained");
				else if (Align.RunParams.RunAlgorithm == CogPMAlignRunAlgorithmConstants.PatMax)
					writer.WriteLine("RunAlgorithm = " + ch + ", PatMax");
				else if (Align.RunParams.RunAlgorithm == CogPMAlignRunAlgorithmConstants.PatQuick)
					writer.WriteLine("RunAlgorithm = " + ch + ", PatQuick");
				else
					writer.WriteLine("RunAlgorithm = " + ch + ", PatFlex");
				writer.WriteLine("AcceptThreshold = " + ch + ", " + Align.RunParams.AcceptThreshold);
				if (Align.RunParams.CoarseAcceptThresholdEnabled)
				{
					writer.WriteLine("CoarseAcceptThreshold = " + ch + ", " + Align.RunParams.CoarseAcceptThreshold);
				}
				else
				{
					// Writing 0.0 for a disabled threshold makes setParameter switch it off again
					// on reload, whatever value it held.
					writer.WriteLine("CoarseAcceptThreshold = " + ch + ", 0.0");
				}
				writer.WriteLine("ContrastThreshold = " + ch + ", " + Align.RunParams.ContrastThreshold);
				// Angles are converted back from radians to degrees, so 1.5708 is written as about
				// 90, which setParameter turns back into radians.
				if (Align.RunParams.ZoneAngle.Configuration == CogPMAlignZoneConstants.Nominal)
					writer.WriteLine("ZoneAngle = " + ch + ", Nominal, " + Align.RunParams.ZoneAngle.Nominal * 180.0 / Math.PI + ", " + Align.RunParams.ZoneAngle.Low * 180.0 / Math.PI + ", " + Align.RunParams.ZoneAngle.High * 180.0 / Math.PI);
				else
					writer.WriteLine("ZoneAngle = " + ch + ", LowHigh, " + Align.RunParams.ZoneAngle.Nominal * 180.0 / Math.PI + ", " + Align.RunParams.ZoneAngle.Low * 180.0 / Math.PI + ", " + Align.RunParams.ZoneAngle.High * 180.0 / Math.PI);
				if (Align.RunParams.ZoneScale.Configuration == CogPMAlignZoneConstants.Nominal)
					writer.WriteLine("ZoneScale = " + ch + ", Nominal, " + Align.RunParams.ZoneScale.Nominal + ", " + Align.RunParams.ZoneScale.Low + ", " + Align.RunParams.ZoneScale.High);
				else
					writer.WriteLine("ZoneScale = " + ch + ", LowHigh, " + Align.RunParams.ZoneScale.Nominal + ", " + Align.RunParams.ZoneScale.Low + ", " + Align.RunParams.ZoneScale.High);
				if (Align.RunParams.ZoneScaleX.Configuration == CogPMAlignZoneConstants.Nominal)
					writer.WriteLine("ZoneScaleX = " + ch + ", Nominal, " + Align.RunParams.ZoneScaleX.Nominal + ", " + Align.RunParams.ZoneScaleX.Low + ", " + Align.RunParams.ZoneScaleX.High);
				else
					writer.WriteLine("ZoneScaleX = " + ch + ", LowHigh, " + Align.RunParams.ZoneScaleX.Nominal + ", " + Align.RunParams.ZoneScaleX.Low + ", " + Align.RunParams.ZoneScaleX.High);
				if (Align.RunParams.ZoneScaleY.Configuration == CogPMAlignZoneConstants.Nominal)
					writer.WriteLine("ZoneScaleY = " + ch + ", Nominal, " + Align.RunParams.ZoneScaleY.Nominal + ", " + Align.RunParams.ZoneScaleY.Low + ", " + Align.RunParams.ZoneScaleY.High);
				else
					writer.WriteLine("ZoneScaleY = " + ch + ", LowHigh, " + Align.RunParams.ZoneScaleY.Nominal + ", " + Align.RunParams.ZoneScaleY.Low + ", " + Align.RunParams.ZoneScaleY.High);
				if (Align.RunParams.ScoreUsingClutter)
					writer.WriteLine("ScoreUsingClutter = " + ch + ", true");
				else
					writer.WriteLine("ScoreUsingClutter = " + ch + ", false");
				writer.WriteLine("OutsideRegionThreshold = " + ch + ", " + Align.RunParams.OutsideRegionThreshold);
				// F1 keeps one decimal place, so a center of 12.34 is saved as 12.3 and loads back
				// as 12.3.
				writer.WriteLine("AlignPosition = " + ch + ", " + Align.Center.X.ToString("F1") + ", " + Align.Center.Y.ToString("F1") + ", " + Align.Margin.X.ToString("F1") + ", " + Align.Margin.Y.ToString("F1"));
				// The timeout is written with one decimal place, so 10 is written as 10.0. Any
				// value below 1000 reloads unchanged.
				writer.WriteLine("AlignTimeout = " + ch + ", " + Align.Timeout.ToString("F1"));
				if (Align.BlobEnable)
					writer.WriteLine("BlobEnable = " + ch + ", true");
				else
					writer.WriteLine("BlobEnable = " + ch + ", false");
				if (Align.BlobDisplayEnable)
					writer.WriteLine("BlobDisplayEnable = " + ch + ", true");
				else
					writer.WriteLine("BlobDisplayEnable = " + ch + ", false");
				if (Align.CaliperEnable)
					writer.WriteLine("CaliperEnable = " + ch + ", true");
				else
					writer.WriteLine("CaliperEnable = " + ch + ", false");
				writer.WriteLine();
			}

			// Blob Parameters
			writer.WriteLine("# Blob Parameters");
			// F2 writes two decimal places, so the 0.9 default is written as 0.90.
			writer.WriteLine("BlobAreaRange = " + Blob.AreaRange.Min.ToString("F2") + ", " + Blob.AreaRange.Max.ToString("F2"));
			writer.WriteLine("BlobPerimeterRange = " + Blob.PerimeterRange.Min.ToString("F2") + ", " + Blob.PerimeterRange.Max.ToString("F2"));
			writer.WriteLine("BlobThreshold = " + Blob.ContrastThreshold);
			writer.WriteLine("BlobMorphologys = " + Blob.Morphologys);
			writer.WriteLine("BlobPolarity = " + Blob.Polarity);
			writer.WriteLine();

			// Fitting Parameters
			writer.WriteLine("# Fitting Parameters");
			// F3 keeps three decimal places, which is enough to keep the 0.005 default exact.
			writer.WriteLine("FitErrorLimit = " + Fitting.ErrorLimit.ToString("F3"));
			writer.WriteLine("FitMinimumRate = " + Fitting.MinimumRate.ToString("F3"));
			writer.WriteLine();

			// Caliper Parameters
			writer.WriteLine("# Caliper Parameters");
			writer.WriteLine("CaliperSearchDirection = " + Caliper.SearchDirection);
			// The length is written as stored. A stored value of 10 or more would be divided by
			// 1000 again on reload, so 20 would come back as 0.02.
			writer.WriteLine("CaliperLength = " + Caliper.CaliperLength);		// [mm]
			writer.WriteLine("CaliperNum = " + Caliper.CaliperNum);
			writer.WriteLine("CaliperThreshold = " + Caliper.ContrastThreshold);
			writer.WriteLine("CaliperFilterSize = " + Caliper.FilterSize);
			writer.WriteLine("CaliperSearchMethod = " + Caliper.SearchMethod);
			writer.WriteLine();

			// Extractor Parameters
			writer.WriteLine("# Extractor Parameters");
			// The contrast threshold keeps one decimal place and the tolerances and perimeters
			// keep three, so 0.003 is written as 0.003.
			writer.WriteLine("ExtractContrastThreshold = " + Extractor.ContrastThreshold.ToString("F1"));
			writer.WriteLine("ExtractConnectTolerance = " + Extractor.ConnectTolerance.ToString("F3"));
			writer.WriteLine("ExtractPerimeterMin = " + Extractor.PerimeterMin.ToString("F3"));
			writer.WriteLine("ExtractPerimeterMax = " + Extractor.PerimeterMax.ToString("F3"));
			writer.WriteLine("ExtractApproximationTolerance = " + Extractor.ApproximationTolerance.ToString("F3"));
		}
    }
}
