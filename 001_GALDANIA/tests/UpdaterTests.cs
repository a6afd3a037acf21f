/*
 * End-to-end tests that run the whole updater through Updater. They plug and unplug hardware by
 * writing or deleting its device file, click controls by name, and wait for screens, images,
 * message texts and log lines. The flows covered are start-up language, connection, the version
 * check, flashing from bundled firmware, failure, and recovery in update mode. Firmware files are
 * written to or deleted from the shared Download folder before the window opens. Each Updater
 * deletes the log first, so log checks see only the lines written during that test.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace GALDANIA.Tests
{
    public class UpdaterTests
    {
        /// <summary>
        /// The language argument reaches GlobalManagercs.languageName through Main, and the window
        /// title, the Language subclass and the home page's warning image must all follow it.
        /// </summary>
        [Theory]
        [InlineData("zh_CN", "固件升级器", typeof(CnConfig))]
        [InlineData("en_US", "Firmware Update Tool", typeof(EnConfig))]
        public void OpensOnTheHomePageInTheGivenLanguage(string language, string title, Type config)
        {
            using (var updater = new Updater(language))
            {
                Assert.Equal(title, updater.Read(() => updater.Form.Text));
                Assert.IsType(config, updater.Language);
                Assert.Same(updater.Language.soft_warn_bmp, updater.Control("warn").BackgroundImage);
            }
        }

        /// <summary>
        /// The leading number of the plugged string is the device type, and types 1, 3 and 4 each
        /// pick a different title image on the connected screen.
        /// </summary>
        [Theory]
        [InlineData(1, "hmd_con_title_bmp")]
        [InlineData(3, "controller_con_title_bmp")]
        [InlineData(4, "basestation_con_title_bmp")]
        public void PluggingInShowsTheDevicesScreenAndPullingOutWaitsAgain(int type, string title)
        {
            using (var updater = new Updater())
            {
                updater.Click("home_btn");
                Assert.True(updater.Visible("recover_model"));
                updater.Click("init_agree_btn");
                Updater.Plug(type + " 1 1 0 ST_" + type + "_3.0");
                Updater.WaitFor(() => updater.Visible("check_button"));
                Assert.Same(updater.Image(title), updater.Control("title").BackgroundImage);

                // Once the device file is gone, the connected screen must give way to the
                // not-connected picture.
                Updater.Unplug();
                Updater.WaitFor(() => !updater.Visible("check_button"));
                Assert.Same(updater.Language.not_connected_bmp, ((PictureBox)updater.Control("gif")).Image);
            }
        }

        [Fact]
        public void CheckOffersTheBundledVersionWhenItIsNewer()
        {
            using (var updater = new Updater())
            {
                // The device reports 2.0 and the expected bundled version is 2.1, so the check
                // offers the update and labels both versions.
                updater.Connect("2 1 2 0 ST_2_3.0");
                updater.Check();
                Assert.True(updater.Visible("update_start"));
                Assert.Equal(updater.Language.controllerupdate, updater.Text("devices_message"));
                Assert.Equal(updater.Language.nowVersionLabelText + "2.0", updater.Text("now_version_label"));
                Assert.Equal(updater.Language.newVersionLabelText + "2.1", updater.Text("new_version_label"));
            }
        }

        [Fact]
        public void UpToDateDeviceIsNotOfferedAnUpdateAndItsButtonWaitsForTheNext()
        {
            using (var updater = new Updater())
            {
                // Here the reported 2.0 is not below the bundled version, so update_start stays
                // hidden and only the single version label is filled.
                updater.Connect("1 2 1 1 ST_1_3.0");
                updater.Check();
                Assert.False(updater.Visible("update_start"));
                Assert.Equal(updater.Language.hmdnotupdate, updater.Text("devices_message"));
                Assert.Equal(updater.Language.VersionLabelText + "2.0", updater.Text("now_version_label"));

                // With no update on offer, update_finish leads back to waiting for the next
                // device.
                updater.Click("update_finish");
                Assert.Same(updater.Language.not_connected_bmp, updater.Read(() => ((PictureBox)updater.Control("gif")).Image));
            }
        }

        [Fact]
        public void UpdateFlashesTheBundledFirmwareThenFinishAndBackWait()
        {
            // The flash reads this base-station file from the firmware folder, and without it the
            // update takes the failure path tested below.
            File.WriteAllText(Path.Combine(Updater.FirmwareFolder, GlobalManagercs.T2PRO_ST_BASE), "firmware");
            using (var updater = new Updater())
            {
                updater.Connect("4 1 1 0 ST_4_3.0");
                updater.Check();
                updater.Click("update_start");
                Updater.WaitFor(() => updater.Text("devices_message") == updater.Language.basestationupdatesuc);
                Assert.Equal(updater.Language.VersionLabelText + "2.0", updater.Text("now_version_label"));
                // The log line names both the flasher path taken and the full file path, which
                // shows the bundled file was used.
                Assert.Contains("ST T2PRO hid->dfu update file:" + GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_BASE, Updater.LogText());

                updater.Click("update_finish");
                Assert.True(updater.Visible("back_btn"));
                updater.Click("back_btn");
                Assert.Same(updater.Language.not_connected_bmp, updater.Read(() => ((PictureBox)updater.Control("gif")).Image));
            }
        }

        [Theory]
        [InlineData("4 1 1 0 GD_4_3.0", "GD T2PRO hid->dfu update file:", "VALREVIO_FIRMWARE_FILE_3_3.bin")]
        [InlineData("4 2 0 5 STBASE", "ST T2 hid->dfu update file:", "VALREVIO_FIRMWARE_FILE_1_3.dfu")]
        public void UpdateChoosesTheFileAndFlasherByTheDevicesName(string device, string line, string file)
        {
            // The plugged string picks both the flasher and the file: the GD name leads to the GD
            // T2PRO line and the .bin file, and STBASE leads to the ST T2 line and the .dfu file.
            File.WriteAllText(Path.Combine(Updater.FirmwareFolder, file), "firmware");
            using (var updater = new Updater())
            {
                updater.Connect(device);
                updater.Check();
                updater.Click("update_start");
                Updater.WaitFor(() => updater.Text("devices_message") == updater.Language.basestationupdatesuc);
                Assert.Contains(line + GlobalManagercs.firmwareFilePath + file, Updater.LogText());
            }
        }

        [Fact]
        public void MissingFirmwareFailsTheUpdateAndRecoverGoesBackToTheStart()
        {
            // The folder is shared between tests, so a file written by an earlier test is removed
            // to force the failure.
            File.Delete(Path.Combine(Updater.FirmwareFolder, GlobalManagercs.T2PRO_ST_BASE));
            using (var updater = new Updater())
            {
                updater.Connect("4 1 1 0 ST_4_3.0");
                updater.Check();
                updater.Click("update_start");
                Updater.WaitFor(() => updater.Visible("recover_btn"));
                Assert.Equal(updater.Language.basestationupdatefail, updater.Text("devices_message"));

                updater.Click("recover_btn");
                Assert.True(updater.Visible("recover_model"));
            }
        }

        [Fact]
        public void RecoveryFlashesTheChosenDeviceInUpdateMode()
        {
            // Recovery of a controller flashes the hand firmware, so this file must exist before
            // the search starts.
            File.WriteAllText(Path.Combine(Updater.FirmwareFolder, GlobalManagercs.T2PRO_ST_HAND), "firmware");
            using (var updater = new Updater())
            {
                updater.Click("home_btn");
                updater.Click("recover_model");
                updater.Click("recover_sure_btn");
                updater.Click("controller_btn");
                Assert.True(updater.Visible("controller_guid"));
                // A type-0 STDFU string is a device already in update mode, and it is plugged
                // before controller_guid is clicked so the search can find it.
                Updater.Plug("0 1 0 0 STDFU");
                updater.Click("controller_guid");
                Updater.WaitFor(() => updater.Text("devices_message") == updater.Language.controllerupdatesuc);
                Assert.Equal(updater.Language.VersionLabelText + "2.1", updater.Text("now_version_label"));
                Assert.Contains("ST T2PRO dfu update file:" + GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_HAND, Updater.LogText());
            }
        }

        [Fact]
        public void RecoveryWithNoDeviceFailsAfterTheWaitAndExitGoesBackToTheStart()
        {
            using (var updater = new Updater())
            {
                // Updater's constructor deleted the device file, so the search must give up within
                // ten seconds and show exit_btn.
                updater.Recover("hmd");
                Assert.True(updater.Visible("gif"));
                Updater.WaitFor(() => updater.Visible("exit_btn"), 10);
                Assert.Equal(updater.Language.hmdupdatefail2, updater.Text("devices_message"));

                updater.Click("exit_btn");
                Assert.True(updater.Visible("recover_model"));
            }
        }

        [Fact]
        public void ClosingDuringTheRecoveryWaitFlashesNothing()
        {
            using (var updater = new Updater())
                updater.Recover("hmd");
            // The pause gives any search still pending after the close time to reach the log
            // before the log is checked for a flash attempt.
            Thread.Sleep(1500);
            Assert.DoesNotContain("find dfu device:", Updater.LogText());
        }
    }
}
