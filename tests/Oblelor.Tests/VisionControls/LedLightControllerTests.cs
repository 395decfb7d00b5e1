/*
 * Drives LedLightController and LedPowerController against an LedPowerSupplyServer started on port
 * 0, so the system picks a free port that the tests read from supply.Port and connect to on
 * loopback. Results are checked on the server side through GetValue, given a command letter and a
 * channel. In these tests F holds the raw brightness, S the strobe step and L the on/off state.
 * Most tests stop the server in a finally block, so a failed assertion does not leave it
 * listening.
 */
using System;
using LedPowerSupply;
using Oblelor.VisionControls;
using Xunit;

namespace Oblelor.Tests.VisionControls
{
    /// <summary>The LED light controllers against the power supply stand-in on a free loopback port.</summary>
    public class LedLightControllerTests
    {
        [Fact]
        public void LedLightController_SetsChannels_AndReadsThemBackOnOpen()
        {
            LedPowerSupplyServer supply = new LedPowerSupplyServer();
            supply.Start(0);
            try
            {
                LedLightController led = new LedLightController();
                led.InitOpen("127.0.0.1", supply.Port);
                led.SetBrightness(2, 15);      // step 15 is sent as 255
                led.SetPulseLength(3, 0.5);    // 0.5 falls in strobe step 4
                led.Close();
                Assert.Equal(255, supply.GetValue('F', 2));
                Assert.Equal(4, supply.GetValue('S', 3));

                LedLightController again = new LedLightController();
                again.InitOpen("127.0.0.1", supply.Port);
                again.Close();
                // Opening reads the channels back from the unit and stores them as steps: raw 255
                // on channel 2 comes back as 15.
                Assert.Equal(15, again.BrightLed[2]);
            }
            finally
            {
                supply.Stop();
            }
        }

        [Fact]
        public void LedLightController_SupplyGone_SetBrightnessThrowsAndKeepsCache()
        {
            LedPowerSupplyServer supply = new LedPowerSupplyServer();
            supply.Start(0);
            LedLightController led = new LedLightController();
            led.InitOpen("127.0.0.1", supply.Port);
            // Stopping the server after InitOpen makes the next send fail.
            supply.Stop();

            // Assert.Throws requires exactly System.Exception, and BrightLed[1] must stay 0 when
            // the send fails.
            Assert.Throws<Exception>(() => led.SetBrightness(1, 10));
            Assert.Equal(0, led.BrightLed[1]);
            // Close must not throw once the server is gone.
            led.Close();
        }

        [Fact]
        public void LedLightController_SwitchOnOff_SwitchesTheChannelPair_SwitchOffAll()
        {
            LedPowerSupplyServer supply = new LedPowerSupplyServer();
            supply.Start(0);
            try
            {
                LedLightController led = new LedLightController();
                led.InitOpen("127.0.0.1", supply.Port);
                led.SwitchOn_Off(2, 1);        // channels 2 and 3 together
                // L for channels 1 to 4 reads 0, 1, 1, 0, so only channels 2 and 3 are switched
                // on.
                Assert.Equal(new[] { 0, 1, 1, 0 }, new[] { supply.GetValue('L', 1), supply.GetValue('L', 2), supply.GetValue('L', 3), supply.GetValue('L', 4) });
                led.SwitchOff();
                Assert.Equal(0, supply.GetValue('L', 2));
                led.Close();
            }
            finally
            {
                supply.Stop();
            }
        }

        [Fact]
        public void LedLightController_CachedStateDoesNotSkipACommandTheUnitNeeds()
        {
            LedPowerSupplyServer supply = new LedPowerSupplyServer();
            supply.Start(0);
            try
            {
                LedLightController led = new LedLightController();
                led.InitOpen("127.0.0.1", supply.Port);
                // switched on again after all were switched off
                led.SwitchOn_Off(2, 1);
                led.SwitchOff();
                led.SwitchOn_Off(2, 1);
                Assert.Equal(1, supply.GetValue('L', 2));
                // switched off after all were switched on
                led.SwitchOn();
                // After SwitchOn, switching channel 4 off must still reach the unit rather than be
                // skipped as matching a cached state.
                led.SwitchOn_Off(4, 0);
                Assert.Equal(0, supply.GetValue('L', 4));

                // percentage mode: 20 % is raw 51, then 51 % is raw 130
                led.SetPercentageMode = true;
                led.SetBrightness(1, 20);
                // 20 % of 255 is 51, and 51 % of 255 is 130.05, which is sent as 130. The second
                // percentage equals the first call's raw value, so this call must still be sent.
                led.SetBrightness(1, 51);
                Assert.Equal(130, supply.GetValue('F', 1));
                led.Close();
            }
            finally
            {
                supply.Stop();
            }
        }

        [Fact]
        public void LedPowerController_UpdateValues_SendsFlashStepAndIntensity()
        {
            LedPowerSupplyServer supply = new LedPowerSupplyServer();
            supply.Start(0);
            LedPowerController ctl = new LedPowerController();
            try
            {
                ctl.ClearUnits();
                ctl.AddUnit(0, "127.0.0.1", supply.Port, 4, LedPowerController.DriveType.NormalDrive);
                ctl.LinkCameraNo(0, 1, 0, 0);
                // SetValues records intensity 200 and pulse 500 for unit 0, and the values are
                // checked only after UpdateValues; the link made by LinkCameraNo puts them on
                // channel 1.
                ctl.StrobeMode = true;
                ctl.SetValues(0, 0, 200, 500);   // 500 falls in strobe step 4
                ctl.UpdateValues();
                Assert.Equal(200, supply.GetValue('F', 1));
                Assert.Equal(4, supply.GetValue('S', 1));
            }
            finally
            {
                ctl.ClearUnits();
                supply.Stop();
            }
        }
    }
}
