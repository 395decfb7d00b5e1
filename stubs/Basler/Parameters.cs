// Stands in for the Basler pylon .NET API (Basler.Pylon): camera parameters and their names.
// The stand-in camera holds every parameter: what is set is kept and read back (unset numbers
// read 0, within the limits given below).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Basler.Pylon
{
    public abstract class ParameterName
    {
        public readonly string Name;

        protected ParameterName(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class FloatName : ParameterName { public FloatName(string name) : base(name) { } }
    public class IntegerName : ParameterName { public IntegerName(string name) : base(name) { } }
    public class BooleanName : ParameterName { public BooleanName(string name) : base(name) { } }
    public class StringName : ParameterName { public StringName(string name) : base(name) { } }
    public class CommandName : ParameterName { public CommandName(string name) : base(name) { } }
    public class EnumName : ParameterName { public EnumName(string name) : base(name) { } }

    public interface IParameter
    {
        string Name { get; }
        bool IsEmpty { get; }
    }

    public interface IFloatParameter : IParameter
    {
        double GetValue();
        void SetValue(double value);
        double GetMinimum();
        double GetMaximum();
    }

    public interface IIntegerParameter : IParameter
    {
        long GetValue();
        void SetValue(long value);
        long GetMinimum();
        long GetMaximum();
    }

    public interface IBooleanParameter : IParameter
    {
        bool GetValue();
        void SetValue(bool value);
    }

    public interface IStringParameter : IParameter
    {
        string GetValue();
        void SetValue(string value);
    }

    public interface IEnumParameter : IParameter
    {
        string GetValue();
        void SetValue(string value);
    }

    public interface ICommandParameter : IParameter
    {
        void Execute();
    }

    /// <summary>The parameters of one camera (every name is there).</summary>
    public class ParameterCollection : IEnumerable<IParameter>
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>Limits of the numeric parameters [min, max]; others are 0 .. 1e6 (integers 0 .. int.MaxValue).</summary>
        private static readonly Dictionary<string, double[]> limits = new Dictionary<string, double[]>
        {
            { "ExposureTime", new double[] { 10, 1e6 } }, { "ExposureTimeAbs", new double[] { 10, 1e6 } },
            { "Gain", new double[] { 0, 24 } }, { "GainAbs", new double[] { 0, 24 } }, { "GainRaw", new double[] { 0, 1023 } },
            { "BlackLevel", new double[] { 0, 255 } }, { "BlackLevelAbs", new double[] { 0, 255 } }, { "BlackLevelRaw", new double[] { 0, 1023 } },
        };

        internal void Init(ParameterName name, object value)
        {
            values[name.Name] = value;
        }

        /// <summary>
        /// Answers true for any name, so a caller that checks for a feature before using it always
        /// goes on to use it; pylon answers false for parameters the camera does not have.
        /// </summary>
        public bool Contains(ParameterName name)
        {
            return true;
        }

        public IFloatParameter this[FloatName name] { get { return new Parameter(this, name.Name); } }
        public IIntegerParameter this[IntegerName name] { get { return new Parameter(this, name.Name); } }
        public IBooleanParameter this[BooleanName name] { get { return new Parameter(this, name.Name); } }
        public IStringParameter this[StringName name] { get { return new Parameter(this, name.Name); } }
        public IEnumParameter this[EnumName name] { get { return new Parameter(this, name.Name); } }
        public ICommandParameter this[CommandName name] { get { return new Parameter(this, name.Name); } }

        public IEnumerator<IParameter> GetEnumerator()
        {
            List<IParameter> list = new List<IParameter>();
            lock (values)
            {
                foreach (string n in values.Keys)
                {
                    list.Add(new Parameter(this, n));
                }
            }
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private class Parameter : IFloatParameter, IIntegerParameter, IBooleanParameter, IStringParameter, IEnumParameter, ICommandParameter
        {
            private readonly ParameterCollection owner;

            public Parameter(ParameterCollection collection, string name)
            {
                owner = collection;
                Name = name;
            }

            public string Name { get; private set; }

            /// <summary>
            /// Empty only until a value is stored for the name; in pylon, IsEmpty tells whether the
            /// camera has the parameter at all, not whether it was set.
            /// </summary>
            public bool IsEmpty
            {
                get { return get() == null; }
            }

            public override string ToString()
            {
                object v = get();
                return v == null ? string.Empty : Convert.ToString(v, CultureInfo.InvariantCulture);
            }

            private object get()
            {
                lock (owner.values)
                {
                    object v;
                    return owner.values.TryGetValue(Name, out v) ? v : null;
                }
            }

            private void set(object value)
            {
                lock (owner.values)
                {
                    owner.values[Name] = value;
                }
            }

            private double limit(int i, double other)
            {
                double[] l;
                return limits.TryGetValue(Name, out l) ? l[i] : other;
            }

            double IFloatParameter.GetValue() { return Convert.ToDouble(get() ?? 0.0); }
            /// <summary>
            /// Stores the value without checking it against GetMinimum/GetMaximum or whether the
            /// parameter is writable; pylon throws for a value outside the range, so a setting
            /// accepted here can fail on a camera.
            /// </summary>
            void IFloatParameter.SetValue(double value) { set(value); }
            double IFloatParameter.GetMinimum() { return limit(0, 0); }
            double IFloatParameter.GetMaximum() { return limit(1, 1e6); }
            long IIntegerParameter.GetValue() { return Convert.ToInt64(get() ?? 0L); }
            /// <summary>
            /// As with floats, any long is stored unchecked; a camera also rejects values outside
            /// its range.
            /// </summary>
            void IIntegerParameter.SetValue(long value) { set(value); }
            long IIntegerParameter.GetMinimum() { return (long)limit(0, 0); }
            long IIntegerParameter.GetMaximum() { return (long)limit(1, int.MaxValue); }
            bool IBooleanParameter.GetValue() { return Convert.ToBoolean(get() ?? false); }
            void IBooleanParameter.SetValue(bool value) { set(value); }
            string IStringParameter.GetValue() { return ToString(); }
            void IStringParameter.SetValue(string value) { set(value); }
            string IEnumParameter.GetValue() { return ToString(); }
            /// <summary>
            /// Any string is kept; pylon rejects a value that is not one of the enumeration's
            /// entries.
            /// </summary>
            void IEnumParameter.SetValue(string value) { set(value); }

            /// <summary>ClearLastError clears LastError; ShaftEncoderModuleCounterReset zeroes the counter.</summary>
            void ICommandParameter.Execute()
            {
                // Any other command name is accepted and does nothing here, whereas in pylon a
                // command triggers the camera feature it names.
                if (Name == "ClearLastError")
                {
                    owner.Init(PLCamera.LastError, "NoError");
                }
                else if (Name == "ShaftEncoderModuleCounterReset")
                {
                    owner.Init(PLCamera.ShaftEncoderModuleCounter, 0L);
                }
            }
        }
    }

    /// <summary>Names of the camera parameters (those with named values carry them as fields).</summary>
    public static class PLCamera
    {
        public static readonly FloatName AcquisitionFrameRate = new FloatName("AcquisitionFrameRate"), AcquisitionLineRateAbs = new FloatName("AcquisitionLineRateAbs"),
            BlackLevel = new FloatName("BlackLevel"), BlackLevelAbs = new FloatName("BlackLevelAbs"), ExposureTime = new FloatName("ExposureTime"),
            ExposureTimeAbs = new FloatName("ExposureTimeAbs"), Gain = new FloatName("Gain"), GainAbs = new FloatName("GainAbs"), Gamma = new FloatName("Gamma"),
            LineDebouncerTimeAbs = new FloatName("LineDebouncerTimeAbs"), ReadoutTimeAbs = new FloatName("ReadoutTimeAbs"), TimerDelay = new FloatName("TimerDelay"),
            TimerDelayAbs = new FloatName("TimerDelayAbs"), TimerDuration = new FloatName("TimerDuration"), TimerDurationAbs = new FloatName("TimerDurationAbs"),
            TriggerDelay = new FloatName("TriggerDelay");

        public static readonly IntegerName BlackLevelRaw = new IntegerName("BlackLevelRaw"), GainRaw = new IntegerName("GainRaw"), DigitalShift = new IntegerName("DigitalShift"),
            FrequencyConverterMultiplier = new IntegerName("FrequencyConverterMultiplier"), GevHeartbeatTimeout = new IntegerName("GevHeartbeatTimeout"),
            GevSCFTD = new IntegerName("GevSCFTD"), GevSCPD = new IntegerName("GevSCPD"), GevSCPSPacketSize = new IntegerName("GevSCPSPacketSize"),
            Width = new IntegerName("Width"), Height = new IntegerName("Height"), OffsetX = new IntegerName("OffsetX"), OffsetY = new IntegerName("OffsetY"),
            ShaftEncoderModuleCounter = new IntegerName("ShaftEncoderModuleCounter"), ShaftEncoderModuleCounterMax = new IntegerName("ShaftEncoderModuleCounterMax");

        public static readonly BooleanName AcquisitionFrameRateEnable = new BooleanName("AcquisitionFrameRateEnable"), CenterX = new BooleanName("CenterX"),
            CenterY = new BooleanName("CenterY"), ChunkEnable = new BooleanName("ChunkEnable"), ChunkModeActive = new BooleanName("ChunkModeActive"),
            GlobalResetReleaseModeEnable = new BooleanName("GlobalResetReleaseModeEnable"), LineInverter = new BooleanName("LineInverter"),
            ReverseX = new BooleanName("ReverseX"), ReverseY = new BooleanName("ReverseY"), ShadingEnable = new BooleanName("ShadingEnable"),
            UserOutputValue = new BooleanName("UserOutputValue");

        public static readonly CommandName ClearLastError = new CommandName("ClearLastError"), ShaftEncoderModuleCounterReset = new CommandName("ShaftEncoderModuleCounterReset");

        public static readonly StringName DeviceModelName = new StringName("DeviceModelName"), DeviceSerialNumber = new StringName("DeviceSerialNumber");

        public static readonly EnumName AcquisitionStatusSelector = new EnumName("AcquisitionStatusSelector"), BlackLevelSelector = new EnumName("BlackLevelSelector"),
            ChunkSelector = new EnumName("ChunkSelector"), CounterEventSource = new EnumName("CounterEventSource"), CounterResetActivation = new EnumName("CounterResetActivation"),
            CounterResetSource = new EnumName("CounterResetSource"), CounterSelector = new EnumName("CounterSelector"), EventNotification = new EnumName("EventNotification"),
            EventSelector = new EnumName("EventSelector"), ExpertFeatureAccessSelector = new EnumName("ExpertFeatureAccessSelector"), ExposureAuto = new EnumName("ExposureAuto"),
            ExposureMode = new EnumName("ExposureMode"), GainAuto = new EnumName("GainAuto"), GainSelector = new EnumName("GainSelector"), LastError = new EnumName("LastError"),
            LineMode = new EnumName("LineMode"), LineSelector = new EnumName("LineSelector"), LineSource = new EnumName("LineSource"),
            RemoveParameterLimitSelector = new EnumName("RemoveParameterLimitSelector"), ShutterMode = new EnumName("ShutterMode"),
            SoftwareSignalSelector = new EnumName("SoftwareSignalSelector"), TimerSelector = new EnumName("TimerSelector"), TimerTriggerSource = new EnumName("TimerTriggerSource"),
            UserDefinedValueSelector = new EnumName("UserDefinedValueSelector"), UserOutputSelector = new EnumName("UserOutputSelector"),
            UserSetDefaultSelector = new EnumName("UserSetDefaultSelector");

        public static readonly AcquisitionModeName AcquisitionMode = new AcquisitionModeName();
        public static readonly TriggerModeName TriggerMode = new TriggerModeName();
        public static readonly TriggerSelectorName TriggerSelector = new TriggerSelectorName();
        public static readonly TriggerSourceName TriggerSource = new TriggerSourceName();
        public static readonly TriggerActivationName TriggerActivation = new TriggerActivationName();
        public static readonly FrequencyConverterInputSourceName FrequencyConverterInputSource = new FrequencyConverterInputSourceName();
        public static readonly FrequencyConverterSignalAlignmentName FrequencyConverterSignalAlignment = new FrequencyConverterSignalAlignmentName();
        public static readonly ShaftEncoderModuleModeName ShaftEncoderModuleMode = new ShaftEncoderModuleModeName();
        public static readonly ShaftEncoderModuleCounterModeName ShaftEncoderModuleCounterMode = new ShaftEncoderModuleCounterModeName();
        public static readonly ShadingSelectorName ShadingSelector = new ShadingSelectorName();

        public class AcquisitionModeName : EnumName { public readonly string Continuous = "Continuous", SingleFrame = "SingleFrame"; public AcquisitionModeName() : base("AcquisitionMode") { } }
        public class TriggerModeName : EnumName { public readonly string On = "On", Off = "Off"; public TriggerModeName() : base("TriggerMode") { } }
        public class TriggerSelectorName : EnumName { public readonly string LineStart = "LineStart"; public TriggerSelectorName() : base("TriggerSelector") { } }
        public class TriggerSourceName : EnumName { public readonly string Line1 = "Line1", FrequencyConverter = "FrequencyConverter"; public TriggerSourceName() : base("TriggerSource") { } }
        public class TriggerActivationName : EnumName { public readonly string FallingEdge = "FallingEdge"; public TriggerActivationName() : base("TriggerActivation") { } }
        public class FrequencyConverterInputSourceName : EnumName { public readonly string ShaftEncoderModuleOut = "ShaftEncoderModuleOut"; public FrequencyConverterInputSourceName() : base("FrequencyConverterInputSource") { } }
        public class FrequencyConverterSignalAlignmentName : EnumName { public readonly string FallingEdge = "FallingEdge"; public FrequencyConverterSignalAlignmentName() : base("FrequencyConverterSignalAlignment") { } }
        public class ShaftEncoderModuleModeName : EnumName { public readonly string AnyDirection = "AnyDirection"; public ShaftEncoderModuleModeName() : base("ShaftEncoderModuleMode") { } }
        public class ShaftEncoderModuleCounterModeName : EnumName { public readonly string IgnoreDirection = "IgnoreDirection"; public ShaftEncoderModuleCounterModeName() : base("ShaftEncoderModuleCounterMode") { } }
        public class ShadingSelectorName : EnumName { public readonly string GainShading = "GainShading", OffsetShading = "OffsetShading"; public ShadingSelectorName() : base("ShadingSelector") { } }
    }

    public static class PLCameraInstance
    {
        public static readonly IntegerName MaxNumBuffer = new IntegerName("MaxNumBuffer"), MaxNumGrabResults = new IntegerName("MaxNumGrabResults");
    }

    public static class PLStream
    {
        public static readonly IntegerName MaxTransferSize = new IntegerName("MaxTransferSize");
    }
}
