using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALDANIA.Tests
{
    /// <summary>
    /// Starts the updater through Program's entry point on a thread of its own and drives its
    /// window. The device on the cable is the stand-in's VALREVIO_DEVICE file; firmware files and
    /// the log live in a folder of the tests' own.
    /// </summary>
    sealed class Updater : IDisposable
    {
        static readonly string Folder = Path.Combine(Path.GetTempPath(), "galdania-tests");
        public static readonly string DeviceFile = Path.Combine(Folder, "device.txt");
        public static readonly string FirmwareFolder = Path.Combine(Folder, "Download");
        public static readonly FieldInfo LogPath = typeof(log).GetField("path", BindingFlags.NonPublic | BindingFlags.Static);
        // The stand-in keeps calling the callbacks of closed windows' delegates, so they stay alive.
        static readonly List<Form1> closed = new List<Form1>();

        static Updater()
        {
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(Form1).Assembly.Location);
            Environment.SetEnvironmentVariable("VALREVIO_DEVICE", DeviceFile);
            Directory.CreateDirectory(FirmwareFolder);
            GlobalManagercs.firmwareFilePath = FirmwareFolder + "\\";
            LogPath.SetValue(null, Path.Combine(Folder, "OBTAVEX", "FirmwareUpdatelog.txt"));
        }

        public readonly Form1 Form;
        public readonly Language Language;
        readonly Thread thread;

        public Updater(string language = "en_US")
        {
            File.Delete(DeviceFile);
            File.Delete(Log);
            thread = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { new[] { language } }));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            WaitFor(() => Application.OpenForms.Count == 1);
            Form = (Form1)Application.OpenForms[0];
            // Mono can run an Invoke while Form1_Load is still placing controls, so this waits for
            // its last step: the home page's Start button at its full size.
            FieldInfo languageField = typeof(Form1).GetField("language", BindingFlags.NonPublic | BindingFlags.Instance);
            WaitFor(() => Form.IsHandleCreated && Read(() => languageField.GetValue(Form) is Language config && Control("home_btn").Size == config.init_btn_size));
            Language = (Language)languageField.GetValue(Form);
        }

        public static string Log
        {
            get { return (string)LogPath.GetValue(null); }
        }

        public static string LogText()
        {
            using (var stream = new FileStream(Log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                return new StreamReader(stream).ReadToEnd();
        }

        public T Read<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public Control Control(string name)
        {
            return Form.Controls[name];
        }

        public bool Visible(string name)
        {
            return Read(() => Control(name).Visible);
        }

        public string Text(string name)
        {
            return Read(() => Control(name).Text);
        }

        public object Image(string name)
        {
            return typeof(Language).GetField(name).GetValue(Language);
        }

        public void Click(string name)
        {
            Form.Invoke((Action)(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Control(name), new object[] { EventArgs.Empty })));
        }

        public static void Plug(string device)
        {
            File.WriteAllText(DeviceFile, device);
        }

        public static void Unplug()
        {
            File.Delete(DeviceFile);
            Thread.Sleep(600);
        }

        public static void WaitFor(Func<bool> condition, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(50);
            Assert.True(condition(), "timed out");
        }

        /// <summary>Start, agree, plug the device in and wait for its connected screen.</summary>
        public void Connect(string device)
        {
            Click("home_btn");
            Click("init_agree_btn");
            Plug(device);
            WaitFor(() => Visible("check_button"));
        }

        /// <summary>Check the connected device and wait for the result screen.</summary>
        public void Check()
        {
            Click("check_button");
            WaitFor(() => Visible("update_start") || Visible("update_finish"));
        }

        /// <summary>Start, open recovery, confirm, choose the device and start its search.</summary>
        public void Recover(string device)
        {
            Click("home_btn");
            Click("recover_model");
            Click("recover_sure_btn");
            Click(device + "_btn");
            Click(device + "_guid");
        }

        public void Dispose()
        {
            Unplug();
            Form.Invoke((Action)Form.Close);
            thread.Join(10000);
            closed.Add(Form);
        }
    }
}
