/*
 * Shows frames from an assigned ImageCapture on a MarkDisplay with a Cognex toolbar and status
 * bar. The live button starts free-run capture, each completed cycle pushes its image to the
 * display, and closing the form stops free run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Oblelor.VisionControls
{
    public partial class LiveDisplayForm : Form
    {
        private ImageCapture capture = null;

        public LiveDisplayForm()
        {
            InitializeComponent();

            // Bind Tools
            markDisplay.AddToolBar(toolBar);
            markDisplay.AddStatusBar(statusBar);

            // Detaches the frame handler on disposal so the capture stops calling into this form.
            Disposed += (s, e) => { if (capture != null) capture.CycleCaptureCompleted -= capture_CycleCaptureCompleted; };
        }



        /// <summary>
        /// Live does nothing until a capture is assigned. Each assignment replaces the previous
        /// capture's frame handler.
        /// </summary>
        public ImageCapture Capture
        {
            set
            {
                // Detaches the old capture first so frames from only one capture reach the
                // display.
                if (capture != null) capture.CycleCaptureCompleted -= capture_CycleCaptureCompleted;
                capture = value;
                capture.CycleCaptureCompleted += capture_CycleCaptureCompleted;
            }
        }
        
        
        
        private void liveButton_Click(object sender, EventArgs e)
        {
            if (capture != null)
            {
                capture.StartFreeRun();
            }
        }



        private void capture_CycleCaptureCompleted(
            object sender, Cognex.VisionPro.ICogImage image)
        {
            markDisplay.Image = image;
        }



        /// <summary>
        /// Stops free run on closing, before disposal detaches the handler.
        /// </summary>
        private void LiveDisplayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (capture != null) 
            {
                capture.StopFreeRun();
            }
        }
    }
}
