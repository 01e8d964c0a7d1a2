/*
 * Wraps a device's OPC server name and refresh time so a PropertyGrid can show and edit them under
 * the OPC category.
 */
using System.ComponentModel;

namespace iScadaEdit
{
    /// <summary>
    /// 设备变量在属性栏中显示的OPC服务器名和刷新时间；属性名就是属性栏改动时认的标签。
    /// </summary>
    public class OPCInfo
    {
        private string _OpcServerName = "";
        /// <summary>
        /// The refresh time is in seconds and starts at 1.
        /// </summary>
        private int _RefreshTime = 1;

        [Category("OPC"), Description("OPC服务器名")]
        public string OpcServerName
        {
            get { return _OpcServerName; }
            set { _OpcServerName = value; }
        }

        [Category("OPC"), Description("刷新时间(s)")]
        public int RefreshTime
        {
            get { return _RefreshTime; }
            set { _RefreshTime = value; }
        }
    }
}
