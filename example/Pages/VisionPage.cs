using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Oblelor.CommonControls;
using Oblelor.VisionControls;

namespace Oblelor.Example
{
    /// <summary>
    /// 004 VisionControls: MarkShapeEdit with a MeasureTool2D loaded from SampleData/004/measure.cfg
    /// (acquisition FILE: the camera plays mark.png). "Measure" captures and searches the circle mark
    /// and the display shows where it was found. Moving a light bar raises LightChangeRequired, which
    /// drives LedLightController against the LED power supply stand-in on 127.0.0.1:40001.
    /// </summary>
    public class VisionPage : LogPage
    {
        private const string LedAddress = "127.0.0.1";
        private const int LedPort = 40001;

        private MarkShapeEdit markEdit;
        private MeasureTool2D tool = new MeasureTool2D();
        private LedLightController led = new LedLightController();

        public VisionPage()
            : base(120)
        {
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleData", "004");

            Button measureButton = new Button();
            measureButton.Text = "Measure";
            measureButton.Dock = DockStyle.Top;
            measureButton.Click += new EventHandler(measureButton_Click);

            markEdit = new MarkShapeEdit();
            markEdit.Dock = DockStyle.Fill;
            Controls.Add(markEdit);
            Controls.Add(measureButton);
            Controls.Add(logBox);
            Text = "004 Vision";

            try
            {
                // The config names its image without a folder; a copy in the temp folder gets the
                // full path (the config reader splits on blanks, so the path must have none).
                string config = Path.Combine(Path.GetTempPath(), "oblelor_004_measure.cfg");
                File.WriteAllText(config, File.ReadAllText(Path.Combine(sample, "measure.cfg"))
                    .Replace("mark.png", Path.Combine(sample, "mark.png")));
                tool.LoadConfig(config, 4, true);

                MarkShape[] marks = new MarkShape[200];
                marks[0] = new CircleMarkShape(0.24, 0, 0, TwoDMarkPolarity.Dark);
                markEdit.Tools = tool;
                markEdit.SetMarks(marks);
                markEdit.SetEffectiveChannels(new bool[] { true });
                markEdit.LightEditEnable = true;
                markEdit.LightMaxValue = 15;
                markEdit.SetLightName(0, "Ring");
                markEdit.SetLightName(1, "Coaxial");
                markEdit.LightChangeRequired += new BrightnessChangeHandler(markEdit_LightChangeRequired);
                log("Loaded " + config + " (channel 0 plays mark.png). Press Measure.");
            }
            catch (Exception ex)
            {
                log("Load error: " + ex.Message);
            }

            try
            {
                led.InitOpen(LedAddress, LedPort);
                log("LED power supply connected on " + LedAddress + ":" + LedPort + ".");
            }
            catch (Exception ex)
            {
                log("LED power supply not reached on " + LedAddress + ":" + LedPort + " (start stubs/LedPowerSupply first): " + ex.Message);
            }
        }

        private void measureButton_Click(object sender, EventArgs e)
        {
            try
            {
                markEdit.MeasureMarks(new List<int> { 0 });
                MarkResults results = markEdit.GetResult(0);
                if (results == null || results.Count == 0)
                {
                    log("Mark not found. " + tool.Message);
                    return;
                }
                for (int i = 0; i < results.Count; i++)
                {
                    log("Mark found: " + results[i].ToString());
                }
            }
            catch (Exception ex)
            {
                log("Measure error: " + ex.Message);
            }
        }

        // The light names map to the power supply's channels: Ring = 0, Coaxial = 1.
        private void markEdit_LightChangeRequired(object sender, BrightnessChangeEvent e)
        {
            try
            {
                if (e.Type == "ON")
                {
                    led.SwitchOn();
                }
                else if (e.Type == "OFF")
                {
                    led.SwitchOff();
                }
                else if (e.Type == "Ring" || e.Type == "Coaxial")
                {
                    int ch = e.Type == "Ring" ? 0 : 1;
                    led.SetBrightness(ch, e.Brightness);
                    log("LED ch " + ch + " (" + e.Type + ") set to step " + e.Brightness + ".");
                    return;
                }
                log("Light change " + e.Type + " on camera " + e.Channel + ".");
            }
            catch (Exception ex)
            {
                log("LED error: " + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                led.Close();
                tool.Terminate();
            }
            base.Dispose(disposing);
        }
    }
}
