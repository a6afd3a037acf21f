/*
 * Returns the MAC address of the first network adapter configuration that WMI reports with
 * IPEnabled set, by enumerating Win32_NetworkAdapterConfiguration instances and disposing each
 * one.
 */
using System.Management; //添加对System.Management.dll的引用, ManagementObject是Management类库命名空间中的一个类,主要提供访问和管理对象基础
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace MelbeTro.CoreFiles
{
    public class CommonFun
    {
        #region 获取电脑MAC地址
        ///<summary>
        ///获取电脑的MAC地址
        ///</summary>
        public static string GetMacAddr()
        {
            // Returned unchanged when no adapter has IPEnabled true, so callers always get a
            // non-null string.
            string strMac = "F0F0F0F0"; //获取MAC

            //创建ManagementClass对象
            using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
            //通过ManagementClass实例对象获取所有的实例对象，即得到ManagementObjectCollection对象
            using (ManagementObjectCollection mocs = mc.GetInstances())
            {
                foreach (ManagementObject mo in mocs)
                {
                    using (mo)
                    {
                        //只获取IP Enabled 为true（即本地网卡（包括有线网卡与无线网卡）且处于可用状态）的物理地址
                        if ((bool)mo["IPEnabled"] == true)
                        {
                            strMac = mo["MacAddress"].ToString();
                            // The first match wins, so with several enabled adapters the result
                            // depends on the order WMI enumerates them.
                            break;
                        }
                    }
                }
            }

            return strMac;
        }
        #endregion
    }
}
