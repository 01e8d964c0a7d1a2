/*
 * Plain data classes whose public fields XmlSerializer reads and writes. A DeviceManage owns its
 * list of Variable rows, and each row's Device names the table it belongs to.
 */
using System.Collections.Generic;

namespace iScadaBasic
{
    /// <summary>
    /// 一张变量表（内存变量、设备变量、报警设置、按键设置）：表名、设备地址和它的变量，以 XmlSerializer 存入 .dev 文件。
    /// </summary>
    public class DeviceManage
    {
        /// <summary>
        /// 所有设备变量，供事件设置选择变量时使用
        /// </summary>
        public static List<Variable> EventAllVarList = new List<Variable>();

        public string DeviceName = "";
        public string DeviceAddr = "";      //OPC服务器名或连接字符串
        public string Rename = "";
        public int RefreshTime = 1;         //刷新时间(s)
        public List<Variable> AllVarList = new List<Variable>();
    }

    /// <summary>
    /// 变量表的一行
    /// </summary>
    public class Variable
    {
        public string Device = "";          //所属表
        public int LoadVarCount;            //表的行数计数
        public string Name = "";
        public float Minvalue;              //初始值/最小值
        public float Maxvalue;
        public float Step;
        public uint STime;
        public string Varway = "";          //变化方式 / 报警条件
        public string Addr = "";            //Modbus地址
        public string DataType = "";        //整型/浮点型/布尔型
        public string mbUse = "";           //只读/只写/读写
        public string sType = "";
        public string Description = "";
    }
}
