/*
 * Wraps one camera reached through the TeliCamAPI .NET library as an ImageCapture source that
 * delivers Cognex VisionPro images. initialize finds the camera whose serial number equals
 * AcqParams.PortName, opens it, sets the pixel format, trigger and I/O lines, applies exposure,
 * brightness and contrast, then opens and starts the stream and subscribes to its events. The
 * trigger methods stop, reconfigure and restart that stream, and the ImageAcquired handler copies
 * each locked buffer into a CogImage that it passes to addImage. All instances share one static
 * CameraSystem and a static counter: the system is set up when the counter is zero and shut down
 * when terminate brings it back to zero, so the properties and trigger methods need a successful
 * initialize first.
 */
using System;

using Cognex.VisionPro;
using Cognex.VisionPro.CalibFix;

using Teli.TeliCamAPI.NET;
using Teli.TeliCamAPI.NET.Utility;

namespace Oblelor.VisionControls
{
	public class TeliCameraCapture : ImageCapture
	{
		/// <summary>
		/// Shared by every instance. cameraCount counts instances whose initialize ran to the end,
		/// because the increment is its last statement, so an exception partway through leaves the
		/// count unchanged.
		/// </summary>
		private static CameraSystem camSystem = new CameraSystem();
		private static int cameraCount = 0;
		/// <summary>
		/// Stays null until initialize creates it and is nulled again by terminate; every property
		/// accessor and trigger method throws while it is null.
		/// </summary>
		private CameraDevice camDevice = null;

		public TeliCameraCapture(int capture_num)
			: base(capture_num)
		{
			// Assigns VisionPro N-point and checkerboard calibration tools to the CalibTool and
			// CalibCheckerTool properties.
			CalibTool = new CogCalibNPointToNPointTool();
			CalibCheckerTool = new CogCalibCheckerboardTool();
		}

		public override double ExposureTime
		{
			get
			{
				if (this.camDevice == null)
				{
					throw new Exception("Cannot Get Exposure Time, Camera Device is not Created");
				}

				double exposure_time = 0.0;
				CamApiStatus err = this.camDevice.camControl.GetExposureTime(ref exposure_time);
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Cannot Get Exposure Time, " + err.ToString());
				}

				double timer_duration = 0.0;
				err = this.camDevice.camControl.GetTimerDuration(ref timer_duration);
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Cannot Get Exposure Time, " + err.ToString());
				}

				double time;
				// Reports the smaller of exposure time and timer duration, divided by 1000.
				// Example: exposure 5000 and timer 8000 give 5000 / 1000 = 5.0.
				if (timer_duration < exposure_time)
				{
					time = timer_duration;
				}
				else
				{
					time = exposure_time;
				}

				return time / 1000.0; // ms -> value
			}

			set
			{
				if (this.camDevice == null)
				{
					throw new Exception("Cannot Set Exposure Time, Camera Device is not Created");
				}

				string errstr = string.Empty;
				// Up to three attempts: any failing step stores its message and restarts the whole
				// sequence from the top, and the third failure throws the last stored message.
				for (int i = 0; i <= 3; i++)
				{
					if (i == 3)
					{
						throw new Exception(errstr);
					}

					// [Timed]状態にしてからtimer_durationを変更、露光時間を変更、timer_durationを戻してから[固定]に戻す
					CameraExposureTimeCtrl exposure_time_ctrl = default(CameraExposureTimeCtrl);
					// The current control mode is saved here so it can be written back at the end
					// of the sequence.
					CamApiStatus err = this.camDevice.camControl.GetExposureTimeControl(ref exposure_time_ctrl);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Exposure Time, " + err.ToString();
						continue;
					}

					err = this.camDevice.camControl.SetExposureTimeControl(CameraExposureTimeCtrl.TIMED);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Exposure Time, " + err.ToString();
						continue;
					}

					double min = 0.0;
					double max = 0.0;
					err = this.camDevice.camControl.GetExposureTimeMinMax(ref min, ref max);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Exposure Time, " + err.ToString();
						continue;
					}

					// Example: a value of 2.5 becomes 2500. The timer duration gets this unclamped
					// number, while the exposure time below is clamped to the device range.
					double duration = value * 1000.0; // value ->  msvalue
					err = this.camDevice.camControl.SetTimerDuration(duration);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Exposure Time, " + err.ToString();
						continue;
					}

					// Clamps the exposure to the range read above. If the duration is below min,
					// for example 100 against a min of 200, the exposure becomes 200 while the
					// timer stays 100, so the getter then reports 100 / 1000 = 0.1.
					if (duration < min)
					{
						err = this.camDevice.camControl.SetExposureTime(min);
						if (err != CamApiStatus.SUCCESS)
						{
							errstr = "Cannot Set Exposure Time, " + err.ToString();
							continue;
						}
					}
					else if (max < duration)
					{
						err = this.camDevice.camControl.SetExposureTime(max);
						if (err != CamApiStatus.SUCCESS)
						{
							errstr = "Cannot Set Exposure Time, " + err.ToString();
							continue;
						}
					}
					else
					{
						err = this.camDevice.camControl.SetExposureTime(duration);
						if (err != CamApiStatus.SUCCESS)
						{
							errstr = "Cannot Set Exposure Time, " + err.ToString();
							continue;
						}
					}

					// The timer duration is written a second time, after the exposure time, still
					// with the unclamped duration.
					err = this.camDevice.camControl.SetTimerDuration(duration);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Exposure Time, " + err.ToString();
						continue;
					}

					// Writes back the mode saved at the start of this attempt; only after this
					// succeeds does the loop end.
					err = this.camDevice.camControl.SetExposureTimeControl(exposure_time_ctrl);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Exposure Time, " + err.ToString();
						continue;
					}

					break;
				}
			}
		}

		public override double Brightness
		{
			get
			{
				if (this.camDevice == null)
				{
					throw new Exception("Cannot Get Brightness, Camera Device is not Created");
				}

				double min = 0.0;
				double max = 0.0;
				CamApiStatus err = this.camDevice.camControl.GetBlackLevelMinMax(ref min, ref max);
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Cannot Set Brightness, " + err.ToString());
				}

				double bv = 0.0;
				err = this.camDevice.camControl.GetBlackLevel(ref bv);
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Cannot Get Brightness, " + err.ToString());
				}

				// Maps the black level onto 0..1. Example: min 0, max 64 and a level of 16 give
				// 0.25. If the device reports equal min and max, this double division gives NaN or
				// infinity instead of throwing.
				return (bv - min) / (max - min);
			}

			set
			{
				if (this.camDevice == null)
				{
					throw new Exception("Cannot Set Brightness, Camera Device is not Created");
				}

				string errstr = string.Empty;
				for (int i = 0; i <= 3; i++)
				{
					if (i == 3)
					{
						throw new Exception(errstr);
					}

					double min = 0.0;
					double max = 0.0;
					CamApiStatus err = this.camDevice.camControl.GetBlackLevelMinMax(ref min, ref max);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Brightness, " + err.ToString();
						continue;
					}

					// Out-of-range input is clamped to 0..1, so setting 1.7 has the same effect as
					// setting 1.0.
					double new_value = value;
					if (new_value < 0.0)
					{
						new_value = 0.0;
					}
					else if (1.0 < new_value)
					{
						new_value = 1.0;
					}

					// Linear map back to device units. Example: 0.5 with min 0 and max 64 writes a
					// black level of 32.
					err = this.camDevice.camControl.SetBlackLevel(min + (max - min) * new_value);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Brightness, " + err.ToString();
						continue;
					}

					break;
				}
			}
		}

		public override double Contrast
		{
			get
			{
				if (this.camDevice == null)
				{
					throw new Exception("Cannot Get Contrast, Camera Device is not Created");
				}

				double min = 0.0;
				double max = 0.0;
				CamApiStatus err = this.camDevice.camControl.GetGainMinMax(ref min, ref max);
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Cannot Set Contrast, " + err.ToString());
				}

				double cont = 0.0;
				err = this.camDevice.camControl.GetGain(ref cont);
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Cannot Get Contrast, " + err.ToString());
				}

				// Reads only the gain, normalized like Brightness, so the white balance writes
				// made by the setter do not affect this value.
				return (cont - min) / (max - min);
			}

			set
			{
				if (this.camDevice == null)
				{
					throw new Exception("Cannot Set Contrast, Camera Device is not Created");
				}

				string errstr = string.Empty;
				for (int i = 0; i <= 3; i++)
				{
					if (i == 3)
					{
						throw new Exception(errstr);
					}

					double min = 0.0;
					double max = 0.0;
					CamApiStatus err = this.camDevice.camControl.GetGainMinMax(ref min, ref max);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Contrast, " + err.ToString();
						continue;
					}

					double new_value = value;
					if (new_value < 0.0)
					{
						new_value = 0.0;
					}
					else if (1.0 < new_value)
					{
						new_value = 1.0;
					}

					// The clamped 0..1 value is mapped onto the gain range the same way Brightness
					// maps the black level.
					err = this.camDevice.camControl.SetGain(min + (max - min) * new_value);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Contrast, " + err.ToString();
						continue;
					}

					// ホワイトバランス機能シミュレーション
					err = this.camDevice.camControl.SetBalanceWhiteAuto(CameraBalanceWhiteAuto.CONTINUOUS);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Contrast, " + err.ToString();
						continue;
					}

					// min and max are reused here and overwritten. The blue and then the red
					// balance ratio are each set to their own maximum, whatever contrast value was
					// requested.
					err = this.camDevice.camControl.GetBalanceRatioMinMax(CameraBalanceRatioSelector.BLUE, ref min, ref max);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Contrast, " + err.ToString();
						continue;
					}

					err = this.camDevice.camControl.SetBalanceRatio(CameraBalanceRatioSelector.BLUE, max);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Contrast, " + err.ToString();
						continue;
					}

					err = this.camDevice.camControl.GetBalanceRatioMinMax(CameraBalanceRatioSelector.RED, ref min, ref max);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Contrast, " + err.ToString();
						continue;
					}

					err = this.camDevice.camControl.SetBalanceRatio(CameraBalanceRatioSelector.RED, max);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr = "Cannot Set Contrast, " + err.ToString();
						continue;
					}

					break;
				}
			}
		}

		/// <summary>
		/// ch is used only in the camera information heading, as ch + 1. The device index comes
		/// from the serial number search below.
		/// </summary>
		protected override void initialize(int ch)
		{
			CamApiStatus err;

			// Prefix for every initialize failure message below.
			const string msg_pre = "Please reset the PC." + "\r\n" + "Initialize Error, ";

			// System init
			if (cameraCount == 0)
			{
				// ERR_ALREADY_INITIALIZED is accepted as success, so a CameraSystem that is
				// already initialized when the count is zero does not stop initialize.
				err = camSystem.Initialize();
				if (err != CamApiStatus.SUCCESS && err != CamApiStatus.ERR_ALREADY_INITIALIZED)
				{
					throw new Exception(msg_pre + err.ToString());
				}

				// Runs only together with system initialization, when no instance is counted as
				// initialized.
				err = CameraUtility.PrepareLUT();
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception(msg_pre + err.ToString());
				}
			}

			// sys info
			CamSystemInfo sys_info = null;
			err = camSystem.GetInformation(ref sys_info);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}

			if (cameraCount == 0)
			{
				// The first camera starts Info with "=", which replaces anything it held. Later
				// instances only append their camera lines.
				Info = " <System information>" + Environment.NewLine;
				Info += "  TeliU3vDriver.sys  version : " + sys_info.u3vInfo.DriverVersion + Environment.NewLine;
				Info += "  TeliU3vApi2.dll    version : " + sys_info.u3vInfo.DllVersion + Environment.NewLine;
				Info += "  TeliU3vCamApi.dll  version : " + sys_info.u3vInfo.DllVersion + Environment.NewLine;

				Info += "  TeliGevDriver.sys  version : " + sys_info.gevInfo.DriverVersion + Environment.NewLine;
				Info += "  TeliGevApi2.dll    version : " + sys_info.gevInfo.DllVersion + Environment.NewLine;
				Info += "  TeliGevCamApi.dll  version : " + sys_info.gevInfo.DllVersion + Environment.NewLine;

				Info += "  TeliCamApi.dll     version : " + sys_info.APIDllVersion + Environment.NewLine;
				Info += "  TeliCamApiDNet.dll version : " + sys_info.APIDNetDllVersion + Environment.NewLine;
			}

			int numCameras = 0;
			err = camSystem.GetNumOfCameras(ref numCameras);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}

            // AcqParams.PortName should be serial number.
			for (int i = 0; i <= numCameras; i++)
			{
				// The loop runs one step past the last index. Reaching i == numCameras means no
				// serial number matched, and with zero cameras this throws on the first pass.
				if (i == numCameras)
				{
					throw new Exception("Please reset the PC." + Environment.NewLine + "Camera(Serial Number = " + AcqParams.PortName + ") is not found");
				}

				CameraInfo info = null;
				err = camSystem.GetCameraInformation(i, ref info);
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception(msg_pre + err.ToString());
				}

				// Information is appended for every camera checked before the match, including
				// cameras that do not match.
				Info += "<Camera " + (ch + 1) + " information>" + Environment.NewLine;
				if (info.CamType == CameraType.U3V)
				{
					Info += " Type = USB3 Vision Camera" + Environment.NewLine;
				}
				else
				{
					Info += "Type = Unknown Camera" + Environment.NewLine;
				}

				Info += "Manufacturer = " + info.Manufacturer + Environment.NewLine;
				Info += "Model Name = " + info.ModelName + Environment.NewLine;
				Info += "Serial Number = " + info.SerialNumber + Environment.NewLine;
				Info += "User Defined Name = " + info.UserDefinedName + Environment.NewLine;

				if (info.CamType == CameraType.U3V)
				{
					Info += "U3v Family Name = " + info.u3vCamInfo.FamilyName + Environment.NewLine;
					Info += "U3v Device Version = " + info.u3vCamInfo.DeviceVersion + Environment.NewLine;
					Info += "U3v Manufacturer Information = " + info.u3vCamInfo.ManufacturerInfo + Environment.NewLine;
					Info += "U3v Adapter Vendor ID = " + info.u3vCamInfo.AdapterVendorID.ToString("X4") + Environment.NewLine;
					Info += "U3v Adapter Device ID = " + info.u3vCamInfo.AdapterDeviceID.ToString("X4") + Environment.NewLine;
					Info += "U3v Adapter Default MaxPacketSize = " + info.u3vCamInfo.AdapterDfltMaxPacketSize.ToString() + Environment.NewLine;
				}

				if (info.SerialNumber == AcqParams.PortName)
				{
					// The matching index is stored in channel, which CreateDeviceObject uses
					// below.
					channel = i;
					break;
				}
			}

			// Closes and disposes a device left from an earlier initialize on this instance before
			// a new one is created.
			if (this.camDevice != null)
			{
				this.camDevice.Close();
				this.camDevice.Dispose();
				this.camDevice = null;
			}

			err = camSystem.CreateDeviceObject(channel, ref this.camDevice);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}

			err = this.camDevice.Open();
			// INTERNAL_ERROR_ALREADY_IN_USE is tolerated, so the setup continues when Open reports
			// the device as already in use.
			if (err != CamApiStatus.SUCCESS && err != CamApiStatus.INTERNAL_ERROR_ALREADY_IN_USE)
			{
				throw new Exception(msg_pre + err.ToString());
			}

			// ここまででカメラ初期化完了

			// カメラ個体差補正モードに設定
			err = this.camDevice.camControl.SetExposureTimeControl(CameraExposureTimeCtrl.TIMED);
			// If switching to TIMED fails, the port is reset and the camera list is polled once a
			// second, up to 61 times, until the serial number reappears. When it does, setup
			// continues without retrying the TIMED call. Otherwise it throws with the original
			// status.
			if (err != CamApiStatus.SUCCESS)
			{
				this.camDevice.ResetPort();

				for (int i = 0; i <= 60; i++)
				{
					System.Threading.Thread.Sleep(1000);

					camSystem.GetNumOfCameras(ref numCameras);
					bool found = false;
					for (int j = 0; j < numCameras; j++)
					{
						CameraInfo info = null;
						camSystem.GetCameraInformation(j, ref info);
						if (AcqParams.PortName == info.SerialNumber)
						{
							found = true;
							break;
						}
					}

					if (found == true)
					{
						break;
					}

					if (i >= 60)
					{
						throw new Exception(msg_pre + err.ToString());
					}
				}
			}

			// 内部フレームレートで撮像
			err = this.camDevice.camControl.SetAcquisitionFrameRateControl(CameraAcqFrameRateCtrl.INTERNAL_FRAMERATE);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}

			// 白黒撮像
			err = this.camDevice.camControl.SetPixelFormat(CameraPixelFormat.MONO8);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}

			// トリガーモード設定
			err = this.camDevice.camControl.SetTriggerMode(true);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}

			// 通常のトリガーシーケンス
			err = this.camDevice.camControl.SetTriggerSequence(CameraTriggerSequence.TRGSEQ_1);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}

			// ソフトウェアトリガーを選択
			err = this.camDevice.camControl.SetTriggerSource(CameraTriggerSource.SOFTWARE);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}

			// 入出力講座設定

			// 入力ライン：アノードLow
			err = this.camDevice.camControl.SetLineInverterAll(0); // 0 Anode Low, 1 Cathode Low
			// Applies to all input lines at once.
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}

			// 出力ライン1：有効出力
			err = this.camDevice.camControl.SetLineSource(CameraLineSelector.LINE_1, CameraLineSource.USER_OUTPUT);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}
			err = this.camDevice.camControl.SetTimerDelay(0);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}
			// 出力ライン2：撮像時パルス出力
			err = this.camDevice.camControl.SetLineSource(CameraLineSelector.LINE_2, CameraLineSource.PULSE_GENERATOR_1);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}

			// 露出時間設定
			ExposureTime = AcqParams.Exposure;

			// 明るさ設定
			Brightness = AcqParams.Brightness;

			// コントラスト設定
			Contrast = AcqParams.Contrast;

			int newstream = 0;
			// The stream must be open before it is started below.
			err = this.camDevice.camStream.Open(ref newstream);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}

			// Trigger mode is turned off, held off for one second and turned on again before the
			// stream starts.
			err = this.camDevice.camControl.SetTriggerMode(false);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}
			System.Threading.Thread.Sleep(1000);

			err = this.camDevice.camControl.SetTriggerMode(true);
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}

			err = this.camDevice.camStream.Start();
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception(msg_pre + err.ToString());
			}

			// The handlers are attached after Start, so an image delivered before they are
			// attached does not reach them.
			this.camDevice.camStream.ImageAcquired += new ImageAcquiredEventHandler(camStream_ImageAcquired);
			this.camDevice.camStream.ImageErrorReceived += new ImageErrorReceivedEventHandler(camStream_ImageErrorReceived);
			this.camDevice.camStream.BufferBusyReceived += new BufferBusyReceivedEventHandler(camStream_BufferBusyReceived);

			// Counted only after every step above has succeeded.
			cameraCount++;
		}

		/// <summary>
		/// Stops and closes the stream, then closes and disposes the device. If Stop or Close
		/// fails, it throws before the device is released and the count stays unchanged.
		/// </summary>
		protected override void terminate()
		{
			if (this.camDevice == null)
			{
				throw new Exception("Terminate Error, Camera Device is not Created");
			}

			CamApiStatus err = this.camDevice.camStream.Stop();
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception("Terminate Error, " + err.ToString());
			}

			err = this.camDevice.camStream.Close();
			if (err != CamApiStatus.SUCCESS)
			{
				throw new Exception("Terminate Error, " + err.ToString());
			}

			if (this.camDevice != null)
			{
				this.camDevice.Close();
				this.camDevice.Dispose();
				this.camDevice = null;
			}

			// When the last counted instance ends, the shared system is terminated and the count
			// is clamped back to zero, so a later initialize sets the system up again.
			cameraCount--;
			if (cameraCount <= 0)
			{
				camSystem.Terminate();
				cameraCount = 0;
			}
		}

		/// <summary>
		/// Each attempt stops the stream, enables trigger mode, restarts the stream and fires a
		/// software trigger. Failures in Stop, SetTriggerMode or Start retry up to three times and
		/// then throw the last message.
		/// </summary>
		protected override void setManualTrigger()
		{
			if (this.camDevice == null)
			{
				throw new Exception("Capture Error, Device is not Created");
			}

			string errstr = string.Empty;
			for (int i = 0; i <= 3; i++)
			{
				if (i == 3)
				{
					throw new Exception(errstr);
				}

				// ソフトウェアトリガー要設定＆トリガー
				// [Stop→トリガーモード→Start]の順に実行しないとexec内で[Stopから呼べ]となる
				// たまにタイムアウト
				// Sleepして[ソフトウェアトリガー→トリガーモード解除→Stop→トリガーモード→Start]
				// たまにout of bufferと言われ、撮像できなくなる
				// エラー時Once(true)、[ソフトウェアトリガー→トリガーモード解除→Sleep→Once(true)]

				CamApiStatus err = this.camDevice.camStream.Stop();
				if (err != CamApiStatus.SUCCESS)
				{
					errstr = "Capture Error in Stop(), " + err.ToString();
					continue;
				}

				err = this.camDevice.camControl.SetTriggerMode(true);
				if (err != CamApiStatus.SUCCESS)
				{
					errstr = "Capture Error in SetTriggerMode(), " + err.ToString();
					continue;
				}

				err = this.camDevice.camStream.Start();
				if (err != CamApiStatus.SUCCESS)
				{
					errstr = "Capture Error in Start(), " + err.ToString();
					continue;
				}

				// A failed trigger does not retry. Trigger mode is toggled off, a one-second pause
				// follows, and it is turned back on. If both calls succeed, the loop ends at
				// break, the error text is dropped and nothing is thrown.
				err = this.camDevice.camControl.ExecuteSoftwareTrigger();
				if (err != CamApiStatus.SUCCESS)
				{
					errstr = "Capture Error in ExecuteSoftwareTrigger(), " + err.ToString();

					err = this.camDevice.camControl.SetTriggerMode(false);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr += "SetTriggerMode(false), " + err.ToString();
						continue;
					}

					System.Threading.Thread.Sleep(1000);

					err = this.camDevice.camControl.SetTriggerMode(true);
					if (err != CamApiStatus.SUCCESS)
					{
						errstr += "SetTriggerMode(true), " + err.ToString();
						continue;
					}
				}

				break;
			}
		}

		/// <summary>
		/// Both branches run the same stop, trigger mode on, source, start sequence and differ only
		/// in the trigger source. There are no retries: the first failure throws and can leave the
		/// stream stopped.
		/// </summary>
		protected override void setAutoTrigger(bool flag)
		{
			if (this.camDevice == null)
			{
				throw new Exception("Capture Error, Device is not Created");
			}

			CamApiStatus err;
			if (flag)
			{
				err = this.camDevice.camStream.Stop();
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Capture Error in Stop(), " + err.ToString());
				}

				err = this.camDevice.camControl.SetTriggerMode(true);
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Capture Error in SetTriggerMode(), " + err.ToString());
				}

				// 入力ラインに設定
				err = this.camDevice.camControl.SetTriggerSource(CameraTriggerSource.LINE0);
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Capture Error in SetTriggerSource(), " + err.ToString());
				}

				err = this.camDevice.camStream.Start();
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Capture Error in Start(), " + err.ToString());
				}
			}
			else
			{
				err = this.camDevice.camStream.Stop();
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Capture Error in Stop(), " + err.ToString());
				}

				err = this.camDevice.camControl.SetTriggerMode(true);
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Capture Error in SetTriggerMode(), " + err.ToString());
				}

				// ソフトウェアトリガーに設定
				err = this.camDevice.camControl.SetTriggerSource(CameraTriggerSource.SOFTWARE);
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Capture Error in SetTriggerSource(), " + err.ToString());
				}

				err = this.camDevice.camStream.Start();
				if (err != CamApiStatus.SUCCESS)
				{
					throw new Exception("Capture Error in Start(), " + err.ToString());
				}
			}
		}

		private void camStream_ImageAcquired(CameraStream sender, ImageAcquiredEventArgs e)
		{
			CamApiStatus err;

			int index;
			// An index of -1 is treated as "no buffer". The error is reported and the handler
			// returns without locking anything.
			err = this.camDevice.camStream.GetCurrentBufferIndex(out index);
			if (err != CamApiStatus.SUCCESS || index == -1)
			{
				setCaptureError("Cannot Get Current Buffer");
				return;
			}

			CameraImageInfo info = null;
			err = this.camDevice.camStream.LockBuffer(index, ref info);
			// Both the call status and the status carried in the buffer must be SUCCESS. On
			// failure the handler returns without unlocking.
			if (err != CamApiStatus.SUCCESS || info.Status != CamApiStatus.SUCCESS)
			{
				setCaptureError("Cannot Lock Buffer");
				return;
			}

			try
			{
				int width = info.SizeX;
				int height = info.SizeY;

				ICogImage cog;
				// Mono8 frames become an 8-bit grey image, and info.Size bytes are copied from the
				// camera buffer into its pixel memory.
				if (info.PixelFormat == CameraPixelFormat.MONO8)
				{
					cog = new CogImage8Grey();
					cog.Allocate(width, height);
					ICogImage8GreyData cid_temp = (CogImage8Grey)cog;
					ICogImage8PixelMemory cm = cid_temp.Get8GreyPixelMemory(CogImageDataModeConstants.Write, 0, 0, width, height);
					CameraUtility.CopyMemoryT(cm.Scan0, info.BufferPointer, info.Size);
					cm.Dispose();
				}
				else
				{
					// Any other pixel format goes into a planar color image. The raw buffer is
					// copied into the blue plane only; the green and red plane memories are
					// obtained and released without being written.
					cog = new CogImage24PlanarColor();
					cog.Allocate(width, height);
					ICogImage24PlanarColorData cid_temp = (CogImage24PlanarColor)cog;

					ICogImage8PixelMemory cm_b;
					ICogImage8PixelMemory cm_g;
					ICogImage8PixelMemory cm_r;
					cid_temp.Get24PlanarColorPixelMemory(CogImageDataModeConstants.Write, 0, 0, width, height, out cm_b, out cm_g, out cm_r);

					CameraUtility.CopyMemoryT(cm_b.Scan0, info.BufferPointer, info.Size);
					cm_b.Dispose();
					cm_g.Dispose();
					cm_r.Dispose();
				}

				// The finished image is handed to addImage. An exception here or during the copy
				// is reported through setCaptureError.
				addImage(cog);
			}
			catch (Exception ex)
			{
				setCaptureError(ex.Message);
			}
			finally
			{
				// Runs after every successful lock, including when the copy or addImage throws, so
				// the buffer is always returned to the stream.
				this.camDevice.camStream.UnlockBuffer(index);
			}
		}

		private void camStream_ImageErrorReceived(CameraStream sender, ImageErrorReceivedEventArgs e)
		{
			// Stream image errors are not thrown; they are forwarded as text through
			// setCaptureError.
			setCaptureError(e.ErrorStatus.ToString());
		}

		private void camStream_BufferBusyReceived(CameraStream sender, BufferBusyReceivedEventArgs e)
		{
			// The busy buffer's index is included in the reported message.
			setCaptureError("Buffer Busy, id = " + e.BufferIndex.ToString());
		}
	}
}
