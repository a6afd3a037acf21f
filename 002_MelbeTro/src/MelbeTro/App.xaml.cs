/*
 * Enforces a single running instance. The constructor hooks App_Startup, which tries to take a
 * named mutex. If another instance holds it, App_Startup exits; otherwise it initialises the
 * shared TheApp state.
 */
using System;
using System.Threading;
using System.Windows;

namespace MelbeTro
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        System.Threading.Mutex APPmutex;
        public App() {
            this.Startup += new StartupEventHandler(App_Startup);
        }

        private void App_Startup(object sender, StartupEventArgs e)
        {
            bool ret;
            
            APPmutex = new System.Threading.Mutex(true, "ObtavexWPFAssistant", out ret);
            if(!ret)    
            {
                System.Windows.MessageBox.Show("APP is running！");
                Environment.Exit(0);
            }

            CoreFiles.TheApp.InitTheApp();
        }
    }
}
