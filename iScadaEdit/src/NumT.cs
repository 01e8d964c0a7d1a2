namespace iScadaEdit
{
    /// <summary>
    /// 程序行各列数据的显示样式：nbitBCD = n 位数字（非负），nbitSigned = 30 + n（带符号 n 位），
    /// 其余为浮点、标号及枚举样式。
    /// </summary>
    public enum NumT
    {
        TYPE_2bitBCD = 2,
        TYPE_3bitBCD = 3,
        TYPE_4bitBCD = 4,
        TYPE_5bitBCD = 5,
        TYPE_6bitBCD = 6,
        TYPE_5bitSigned = 35,
        TYPE_8bitSigned = 38,
        TYPE_53_FLOAT = 50,   // 千分之一：5位整数3位小数
        TYPE_ProgOrder,       // 指令
        TYPE_biaohao,         // 标号
        TYPE_TONGDUAN,        // 断/通
        TYPE_BUDENG,          // 等待/不等
        TYPE_YOUXIAO,         // 禁止/有效
        TYPE_ZHENGXIANG,      // 负向/正向
        TYPE_AddMinus,        // 减/加
        TYPE_START,           // 停止/启动
        TYPE_ZHOU,            // X Y Z A B C
        TYPE_ZERO_ZHOU,       // 无 X Y Z A B C
        TYPE_CALC,            // ＋－＊÷％
        TYPE_XIAOYU,          // ＞＝＜≥≤≠
        TYPE_NUM_Axis         // S1/S2
    }
}
