/*
 * Unit tests that call the updater's rules directly, without running a window: ButtonShow's update
 * offer for the device held in GlobalManagercs.DeviceIDST, log's size-based restart and
 * Configuration's JSON reading. They change shared static state and depend on the assembly's tests
 * running one at a time.
 */
using System.IO;
using Xunit;

namespace GALDANIA.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// Each row gives a hardware revision, a device type and its expected bundled version; for
        /// example, hardware 1 with the left hand expects 2.1, so 2.0 gets an update and 2.1 does
        /// not.
        /// </summary>
        [Theory]
        [InlineData(2, ValrevioDeviceTypeID.ID_BASE_TYPE, 1f)]
        [InlineData(2, ValrevioDeviceTypeID.ID_DEVICE_HMD, 1.1f)]
        [InlineData(2, ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT, 1.1f)]
        [InlineData(2, ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT, 1.1f)]
        [InlineData(1, ValrevioDeviceTypeID.ID_BASE_TYPE, 2f)]
        [InlineData(1, ValrevioDeviceTypeID.ID_DEVICE_HMD, 2f)]
        [InlineData(1, ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT, 2.1f)]
        [InlineData(3, ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT, 2.1f)]
        public void CheckOffersAnUpdateBelowTheBundledVersionOfTheHardware(int hardware, ValrevioDeviceTypeID type, float bundled)
        {
            GlobalManagercs.DeviceIDST = new DeviceIDS { deviceTypeID = (int)type, HardwareVId = hardware };
            using (var form = new Form1())
            {
                // An update must be offered one tenth below the bundled version but not at
                // equality, so the reported version has to be strictly below it.
                Assert.True(form.ButtonShow(bundled - 0.1f));
                Assert.False(form.ButtonShow(bundled));
            }
        }

        [Fact]
        public void CheckOffersNothingForAnUnknownType()
        {
            GlobalManagercs.DeviceIDST = new DeviceIDS { deviceTypeID = 0, HardwareVId = 1 };
            using (var form = new Form1())
                Assert.False(form.ButtonShow(0));
        }

        [Fact]
        public void LogStartsItsFolderAndStartsAfreshPastTwoMegabytes()
        {
            // Reading Updater.Log first runs Updater's static constructor, which points log's
            // private path at the tests' temp folder, so writelog must recreate the folder deleted
            // here.
            string folder = Path.GetDirectoryName(Updater.Log);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            log.writelog("first");
            Assert.Contains("first", Updater.LogText());

            // 2 * 1024 * 1024 = 2,097,152 characters push the file past two megabytes, so the next
            // write must start a new file.
            File.AppendAllText(Updater.Log, new string('x', 2 * 1024 * 1024));
            log.writelog("second");
            Assert.DoesNotContain("first", Updater.LogText());
            Assert.Contains("second", Updater.LogText());
        }

        [Fact]
        public void ReadConfigReadsBothKeysAndThrowsWithoutOne()
        {
            string folder = Path.Combine(Path.GetTempPath(), "galdania-tests", "config");
            Directory.CreateDirectory(folder);
            var configuration = new Configuration(folder);
            File.WriteAllText(configuration.path, "{\"language_setting\": 1, \"riftcat_setting\": 2}");
            configuration.ReadConfig();
            Assert.Equal(1, configuration.setting.language_setting);
            Assert.Equal(2, configuration.setting.riftcat_setting);

            File.WriteAllText(configuration.path, "{\"language_setting\": 1}");
            Assert.ThrowsAny<System.Exception>(() => new Configuration(folder).ReadConfig());
        }
    }
}
