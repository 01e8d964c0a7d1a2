/*
 * Provides a docked tool window with a tree of program instruction names, plus static helpers that
 * turn the integer fields of a program row into display or edit text and parse edited text back.
 * TC45ProgOrder_Update fills the tree from the instruction name table and sets the shared static
 * order count that the converters read. The converters use the order code as the row of
 * NumberType, and the column picks the format for that field. Per-field bits in mRegBits and
 * progParaBits switch a field to register or parameter notation. String_to_ProgDataInt32 parses
 * text, clamps it, stores it and updates those bits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using WeifenLuo.WinFormsUI.Docking;

namespace iScadaEdit
{
    /// <summary>
    /// Tool window whose radio buttons choose between inserting a new instruction and changing the
    /// selected one. Its tree lists the instruction names that can be chosen.
    /// </summary>
    public class TC45ProgOrder : ToolWindow
    {
        const int Nkind_PROG_MAX_TC5510A = 44;
        /// <summary>
        /// Row count of the TC5540 name table, which holds exactly 48 rows, one for each order code
        /// 0 to 47. TC45ProgOrder_Update copies it into _Nkind_PROG_MAX, which then bounds the tree
        /// fill and the order-name lookup.
        /// </summary>
        const int Nkind_PROG_MAX_TC5540A = 48;

        public const int N_WENJIAN_MAX = 49;
        public const int N_ProgTask_MAX = 20;
        public const int N_PROG_MAX = 512;//每工件N_PROG_MAX行，连续的多个工件程序，共用一个街指数组
        public const int MAX = 18;// 每步指令数量
        public const int MAXROW = 400; // 每文件的工步数量
        public const int S_REG_MAX = 200;//S寄存器数量

        /// <summary>
        /// Marker for an unset numeric field. _ProgData_to_String shows it as "无", and
        /// String_to_ProgDataInt32 stores it whenever the input text contains "无".
        /// </summary>
        public const int INVAL_VALUE = 1431633920;//整数无效值

        public const int NU32_perPROG = 8;
        /// <summary>
        /// String_to_ProgDataInt32 clamps a "参" parameter index to 0..69 with this value.
        /// </summary>
        public const int ProgParaPara_REG_N = 70;//参数数量

        //强制bit定义：前40字节，     comments字节定义;最多MAXchar_1Comments个字符=2+2*16个字节=34字节
        public const int MAXchar_1Comments = 16;//一行注释文字：最多MAXchar_1Comments个字符=2+2*16个字节=34字节

        public const int MAXbyte_1ROW = 48; //一行数据48字节，包括一个16个字符的注释。一行48字节=16字节+16字符*2字节

        public const int STARTADR_FILEDATA = 280;

        public const int SUBCALLWithPara_MAXROW = 1;
        
        /// <summary>
        /// Register references are stored as plain integers. Timer n is stored as ADR_mRegTimer+n,
        /// so T3 is 7003. Subroutine n is stored as ADR_mRegSUB+n-1, so 子1 is 8000. On display,
        /// _ProgData_to_String maps [7000,8000) back to T and [8000,9000) back to 子.
        /// </summary>
        public const int ADR_mRegSUB = 8000;
        public const int ADR_mRegTimer = 7000;
        /// <summary>
        /// String_to_ProgDataInt32 clamps the timer index of a "T" entry to 0..49 with this value
        /// before adding ADR_mRegTimer.
        /// </summary>
        public const int TimerProg_MAX = 50;


        public const int N_mRegNoSave_MAX = 300;//绝对不可改！！！
        public const int ADR_mRegSave = 300;
        public const int N_mRegSave_MAX = 10;

        public const int PROG_START =128;

        /// <summary>
        /// Each order code equals its row index in strProgItemNameTC5540V and in NumberType. For
        /// example, PROG_SUBCALL = 40 selects "[子程调用]" and row 40 of NumberType.
        /// </summary>
        public const int PROG_Linego = 0;
        public const int PROG_Absgo = 1;	 	 	//绝对
        public const int PROG_Fastgo = 2;	 	 	//快速
        public const int PROG_ZERO = 3;	 	 	//回机械零
        public const int PROG_ARC_CW = 4;	 	 	//顺圆弧
        public const int PROG_ARC_CCW = 5;	 	 	//逆圆弧
        public const int PROG_ARC_CW_IJK = 6;	 	 	//顺圆弧,r
        public const int PROG_ARC_CCW_IJK = 7;	 	 	//逆圆弧,r
        public const int PROG_Delay = 8;	 	 	//延时
        public const int PROG_Linego_TiaoGuo = 9;	 	 	//Free New 有条件跳过。以后逻辑控制完成，没用了
        public const int PROG_Absgo_TiaoGuo = 10;	 	 	//Free New 有条件跳过。以后逻辑控制完成，没用了
        public const int PROG_Absgo_IsOk = 11;	 	 	//Free New
        public const int PROG_MOTOR_LianXu = 12;
        public const int PROG_DULI_sudu = 13;	 	 	//Free New
        public const int PROG_DULI_Linego = 14;	 	 	//Free New
        public const int PROG_DULI_Absgo = 15;	 	 	//Free New
        public const int PROG_DULI_slowSTOP = 16;	 	 	//Free New
        public const int PROG_DULI_ImmediateSTOP = 17;	 	 	//Free New
        public const int PROG_DULI_IsOk = 18;	 	 	//Free New
        public const int PROG_DULI_WaitOk = 19;	 	 	//Free New
        public const int PROG_CoorJmp = 20;	 	 	//Free New
        public const int PROG_Setcoor = 21;	 	 	//Free New
        public const int PROG_k_vSet = 22;	 	 	//Free New
        public const int PROG_DULI_k_vSet = 23;	 	 	//Free New
        public const int PROG_Out = 24;	 	 	//Free New
        public const int PROG_WorkPieceSet = 25;	 	 	//Free New
        public const int PROG_WorkPieceCount = 26;	 	 	//Free New
        public const int PROG_Jc = 27;	 	 	//判条件跳转
        public const int PROG_Jmp = 28;	 	 	//无条件跳转
        public const int PROG_Loop = 29;	 	 	//有条件跳转+循环
        public const int PROG_ZEROisOk = 30;
        public const int PROG_JMP_TO_START = 31;	 	 	//JMP to start
        public const int PROG_NULL = 32;	 	 	//空
        public const int PROG_mRegJmp = 33;	 	 	//mReg跳转
        public const int PROG_mRegSet = 34;	 	 	//mReg设定
        public const int PROG_BitToggle = 35;	 	 	//Bit翻转
        public const int PROG_Calc = 36;
        public const int PROG_TimerJmp = 37;	 	 	//定时器跳转
        public const int PROG_TimerStart = 38;	 	 	//定时器启动
        public const int PROG_Timer_to_mReg = 39;	 	 	//定时器01拷贝到mReg

        public const int PROG_SUBCALL = 40;	 	 	//子程调用
        public const int PROG_SUBSTART = 41;	 	 	//SUB子程开始
        public const int PROG_SUBEND = 42;	 	 	//SUB子程结束

        public const int PROG_End = 43;	 	 	//结束

        public const int PROG_PAUSEALL = 44;	 	 	//暂停
        public const int PROG_ZERO_TiaoGuo = 45;	 	 	//有条件跳回机械零
        public const int PROG_GoJw = 46;	 	 	//有条件等待跳转
        public const int PROG_MoniOut = 47;	 	 	//Free New

        /// <summary>
        /// Stays 0 until TC45ProgOrder_Update runs. Until then every order code is at or above it,
        /// so order names display as "NULL".
        /// </summary>
        static private int _Nkind_PROG_MAX = 0;
        /// <summary>
        /// Read by the tree fill loop and by _ProgData_to_String, which shows "NULL" for any order
        /// code at or above it.
        /// </summary>
        static public int Nkind_PROG_MAX { get { return _Nkind_PROG_MAX; } }
        /// <summary>
        /// Replaced by the TC5540 table in TC45ProgOrder_Update. The row index is the instruction
        /// code, and column 0 is the name shown in the list.
        /// </summary>
        static private string[,] _strPROGName = new string[Nkind_PROG_MAX_TC5540A, 9];
        /// <summary>
        /// Each row has nine strings: the bracketed instruction name first, then the label text of
        /// that instruction's fields. Only column 0 is read in this class.
        /// </summary>
        static private readonly string[,] strProgItemNameTC5540V = {
			            {"[联动相对(等待)]", ":","X","Y","Z","A","F","。",""},
			            {"[联动绝对(等待)]", ":","X","Y","Z","A","F","。",""},
			            {"[联动快速(等待)]", ":","X","Y","Z","A","。",""," "},
			            {"[回机械零(等待)]", ":","","轴回机械零,","。"," "," ",""," "},
			            {"[联动顺圆(等待)]", ":","X","Y","R","F","。",""," "},
			            {"[联动逆圆(等待)]", ":","X","Y","R","F","。",""," "},
			            {"[顺圆IJ(等待)]", ":","X","Y","I","J","F","。",""},
			            {"[逆圆IJ(等待)]", ":","X","Y","I","J","F","。",""},
			            {"[延时]", ":","","秒。"," "," "," "," "," "},
			            {"[联动相对]", ":","X","Y","Z","A","F","。",""},
			            {"[联动绝对]", ":","X","Y","Z","A","F","。",""},
			            {"[联动判OK]", ":","如果（电机OK了）下执，否则跳到","。"," "," "," "," "," "},
			            {"[联动连续模式]", ":","","。"," "," "," "," "," "},
			            {"[非联动速度]", ":","FX","FY","FZ","FA","FB","FC","。"},
			            {"[非联动相对]", ":","","","F","。","","",""},
			            {"[非联动绝对]", ":","","","F","。","","",""},
			            {"[非联动缓停]", ":","X"," Y"," Z"," A","B","C","。"},
			            {"[非联动急停]", ":","X"," Y"," Z"," A","B","C","。"},
			            {"[非联动判OK]", ":","如果（","轴电机OK了）下执，否则跳到","。","","","",""},
			            {"[非联动等待OK]", ":","等待，直到","轴OK。"," "," "," "," "," "},
			            {"[坐标比较]", ":","如果（","","","）下执，否则跳到","。",""," "},
			            {"[设定坐标]", ":","X","Y","Z","A","B","C","。"},
			            {"[联动倍率设定]", ":","","%。"," "," "," "," "," "},
			            {"[非联动倍率设定]", ":","","轴","%。"," "," "," "," "},
			            {"[输出]", ":","","","","",""," ","。"},
			            {"[工件置数]", ":","","。"," "," "," "," "," "},
			            {"[工件计数]", ":"," ","1。"," "," "," "," "," "},
			            {"[判断跳转]", ":","如果（输入","＝","）下执，否则跳到","。",""," "," "},
			            {"[绝对跳转]", ":","直接跳到","。"," "," "," "," "," "},
			            {"[循环]", ":","次数","，跳到","。"," "," "," "," "},
			            {"[机械零判OK]", ":","如果（回机械零OK了）下执，否则跳到","。"," "," "," "," "," "},
			            {"[跳转到第1行]", ":","。"," "," "," "," "," "," "},
			            {"[空指令]", ":","。"," "," "," "," "," "," "},
			            {"[M比较]",":","如果（M","","","）下执，否则跳到","。",""," "},
			            {"[M设定]",":","M","＝","。"," "," "," "," "},
			            {"[M逻辑非]",":","M","＝!","。"," "," "," "," "},
			            {"[M运算]",":","M","＝","","","","","。"},
			            {"[定时器比较]",":","如果（T","","","）下执，否则跳到","。",""," "},
			            {"[定时器启动]",":","","T","＝","。"," "," "," "},
			            {"[定时器存入M]",":","M","＝T","。"," "," "," "," "},
			            {"[子程调用]",":","名:","子1:","子2:", "子3:","。"," "," "},
			            {"[子程开始]",":","名:","。"," "," "," "," "," "},
			            {"[子程结束]",":","。"," "," "," "," "," "," "},
			            {"[结束]",":","。"," "," "," "," "," "," "},
			            {"[暂停]",":","。"," "," "," "," "," "," "},
			            {"[回机械零]", ":","","轴回机械零,","。"," "," "," ",""},
			            {"[判断等待]", ":","如果（输入","＝","）在此行等待，否则下执。","",""," ",""},
			            {"[模拟量输出]", ":","","","r/min。","","","",""}
			                                    };

        /// <summary>
        /// Its first node is the "加工指令" root created in InitializeComponent. TC45ProgOrder_Update
        /// replaces that root's children with the instruction names.
        /// </summary>
        private ToolBox treeView1;
        /// <summary>
        /// Display format table with one row per order code, 48 rows in all. Column 0 formats the
        /// order, column 1 formats biaohao, and columns 2..7 format data[0]..data[5]. So a data
        /// index k reads column 2+k, and k must stay within 0..5.
        /// </summary>
        static public readonly NumT[,] NumberType = {

            {NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},           //0
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_ZHOU,NumT.TYPE_ZHENGXIANG,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD}, 
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD}, //4
		    {NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},
		    {NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_5bitBCD,NumT.TYPE_3bitBCD},
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_5bitBCD,NumT.TYPE_3bitBCD},
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_53_FLOAT,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD}, 
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD}, //9
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_biaohao,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_YOUXIAO,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},  
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_5bitSigned,NumT.TYPE_5bitSigned,NumT.TYPE_5bitSigned,NumT.TYPE_5bitSigned,NumT.TYPE_5bitSigned,NumT.TYPE_5bitSigned},    //13
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_ZHOU,NumT.TYPE_53_FLOAT,NumT.TYPE_5bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD},    
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_ZHOU,NumT.TYPE_53_FLOAT,NumT.TYPE_5bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD},
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_YOUXIAO,NumT.TYPE_YOUXIAO,NumT.TYPE_YOUXIAO,NumT.TYPE_YOUXIAO,NumT.TYPE_YOUXIAO,NumT.TYPE_YOUXIAO},    
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_YOUXIAO,NumT.TYPE_YOUXIAO,NumT.TYPE_YOUXIAO,NumT.TYPE_YOUXIAO,NumT.TYPE_YOUXIAO,NumT.TYPE_YOUXIAO},    
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_ZHOU,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},         //18
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_ZHOU,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_ZHOU,NumT.TYPE_XIAOYU,NumT.TYPE_53_FLOAT,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT,NumT.TYPE_53_FLOAT},    
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},   
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_ZHOU,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},   
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_2bitBCD,NumT.TYPE_2bitBCD,NumT.TYPE_2bitBCD,NumT.TYPE_2bitBCD,NumT.TYPE_2bitBCD,NumT.TYPE_TONGDUAN},
		    {NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_6bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},  
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_AddMinus,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},  
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_2bitBCD,NumT.TYPE_TONGDUAN,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},			//27   判断跳转//
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_biaohao,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},  
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},      
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},  
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD}, //32
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_4bitBCD,NumT.TYPE_XIAOYU,NumT.TYPE_8bitSigned,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},   
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_4bitBCD,NumT.TYPE_8bitSigned,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},   
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_4bitBCD,NumT.TYPE_8bitSigned,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},   
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_4bitBCD,NumT.TYPE_8bitSigned,NumT.TYPE_CALC,NumT.TYPE_8bitSigned,NumT.TYPE_CALC,NumT.TYPE_8bitSigned},  
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_2bitBCD,NumT.TYPE_XIAOYU,NumT.TYPE_8bitSigned,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},   
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_START,NumT.TYPE_2bitBCD,NumT.TYPE_8bitSigned,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},   
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_4bitBCD,NumT.TYPE_2bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},   
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_8bitSigned,NumT.TYPE_8bitSigned,NumT.TYPE_8bitSigned,NumT.TYPE_8bitSigned,NumT.TYPE_8bitSigned},   
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},   
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},   
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},   
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},   
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_ZHOU,NumT.TYPE_ZHENGXIANG,NumT.TYPE_3bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD}, 
			{NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_2bitBCD,NumT.TYPE_TONGDUAN,NumT.TYPE_biaohao,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},			//46   判断等待//
            {NumT.TYPE_ProgOrder,NumT.TYPE_biaohao,NumT.TYPE_NUM_Axis,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD,NumT.TYPE_5bitBCD},                     
		};

        /// <summary>
        /// Builds the controls only. Until TC45ProgOrder_Update is called, the tree holds just the
        /// empty root node.
        /// </summary>
        public TC45ProgOrder()
        {
            InitializeComponent();
        }
        public void TC45ProgOrder_Update()
        {
            // Clearing first lets the method be called again without duplicating the instruction
            // list.
            treeView1.Nodes[0].Nodes.Clear();

            _Nkind_PROG_MAX = Nkind_PROG_MAX_TC5540A;
            _strPROGName = strProgItemNameTC5540V;

            // Adds one child node per order code in code order, so the node position matches the
            // order code unless entries are skipped below.
            for (int i = 0; i < Nkind_PROG_MAX; i++)
            {
                // For the TC5510C product type, the four arc instructions (codes 4 to 7) are left
                // out of the tree. Every node from position 4 onward then sits four places below
                // its order code.
                if ((mainForm.xmlProductType == "TC5510C") && 
                        ((strPROGName[i,0].CompareTo("[顺圆IJ(等待)]") == 0) ||
                        (strPROGName[i,0].CompareTo("[逆圆IJ(等待)]") == 0) ||
                        (strPROGName[i, 0].CompareTo("[联动顺圆(等待)]") == 0) ||
                        (strPROGName[i, 0].CompareTo("[联动逆圆(等待)]") == 0))
                    )
                    continue;
                treeView1.Nodes[0].Nodes.Add(strPROGName[i,0]);
            }
            treeView1.ExpandAll();

            // Each refresh resets the window to insert mode. The two buttons share one panel, so
            // WinForms keeps only one of them checked.
            radioButton_InsertOrder.Checked = true;
            radioButton_ChangeOrder.Checked = false;
        }

        private System.Windows.Forms.RadioButton radioButton_InsertOrder;
        private System.Windows.Forms.RadioButton radioButton_ChangeOrder;
        private System.Windows.Forms.SplitContainer splitContainer1;

        /// <summary>
        /// True when insert mode is checked and false when change mode is checked.
        /// </summary>
        public bool TC45ProgOrder_isInsertOrder()
        {

            return this.radioButton_InsertOrder.Checked;
        }

        /// <summary>
        /// Exposes the instruction tree so other code can read the selected node.
        /// </summary>
        public System.Windows.Forms.TreeView ToolTreeWindow
        {
            get
            {
                return treeView1;
            }
        }
        //加工指令对应的字符串//顶部指令选择的字符串
        static public string[,] strPROGName { get { return _strPROGName; } }


        /////////////////////////////////////////////////////
		static public string longToString53(int data)
        {
            // Formats a value stored in thousandths as a decimal string. The integer part is
            // printed, then three zero-padded fractional digits, then at most two trailing zeros
            // are cut. So 12340 gives "12.34", 12000 gives "12.0", 5 gives "0.005" and -1500 gives
            // "-1.5".
            string str = "";

            if (data < 0) str += "-";

            // Math.Abs throws OverflowException for int.MinValue.
            data = Math.Abs(data);
            str += (data / 1000).ToString();
            str += ".";

            str += ((data % 1000).ToString("D3"));

            // Only two zeros can be removed, so at least one fractional digit always remains.
            if (str.EndsWith("0")) //last char
            {
                str = str.Substring(0,str.Length-1);
                if (str.EndsWith("0")) //last char
                {
                    str = str.Substring(0, str.Length - 1);
                }
            }

            return str;
        }


        /// <summary>
        /// Converts to text, clamping the magnitude to nBCD decimal digits. nBCD is first forced
        /// into 0..9, and any larger magnitude becomes all nines with the sign kept. For example,
        /// itoa(123456, 5) gives "99999" and itoa(-123456, 5) gives "-99999". With nBCD 0, every
        /// value gives "0".
        /// </summary>
        static string itoa(int data, int nBCD)
        {
            if (nBCD < 0) nBCD = 0;
            if (nBCD > 9) nBCD = 9;
            // Indexed by nBCD, where x[n] is 10 to the power n and the first value with n+1
            // digits.
            int[] x = { 1, 10, 100, 1000, 10000, 100000, 1000000, 10000000, 100000000, 1000000000, };

            if (Math.Abs(data) >= x[nBCD])
            {
                if (data >= 0) data = x[nBCD] - 1;
                else            
                    data = -(x[nBCD] - 1);
             }

            return (data.ToString());    //fanhui str
        }
        /// <summary>
        /// Chooses the text for one field from its NumT type. In edit mode a zero number shows as
        /// an empty box, and the parsers read an empty box back as 0. ismReg and isProgPara are
        /// checked last and replace whatever text the type produced. ismReg wins when both are set.
        /// </summary>
        static public string _ProgData_to_String(bool isEdit, int data, NumT type, bool ismReg, bool isProgPara)
        {
            string str="";

            if (type == NumT.TYPE_ProgOrder)
            {
                // A code at or above Nkind_PROG_MAX, including every code before
                // TC45ProgOrder_Update has run, shows as "NULL".
                if (data < Nkind_PROG_MAX)
                    str = strPROGName[data, 0];
                else
                    str = "NULL";
            }
            else if (type == NumT.TYPE_biaohao)
            {
                // A zero label is blank while editing and "0" when only displayed.
                if (data == 0)  //！！！
                {
                    if (isEdit)
                        str = "";
                    else str = data.ToString();
                }
                else
                    str = data.ToString();
            }
            else if (type == NumT.TYPE_TONGDUAN)
            {
                // Each of these two-state types treats any nonzero value as the first word and
                // zero as the second.
                if (data != 0) str = "通"; else str = "断";
            }
            else if (type == NumT.TYPE_BUDENG)
            {
                if (data != 0) str = "不等"; else str = "等待";
            }
            else if (type == NumT.TYPE_YOUXIAO)
            {
                if (data != 0) str = "有效"; else str = "禁止";
            }
            else if (type == NumT.TYPE_ZHENGXIANG)
            {
                if (data != 0) str = "正向"; else str = "负向";
            }
            else if (type == NumT.TYPE_AddMinus)
            {
                if (data != 0) str = "加"; else str = "减";
            }
            else if (type == NumT.TYPE_START)
            {
                if (data != 0) str = "启动"; else str = "停止";
            }
            else if (type == NumT.TYPE_ZHOU)
            {
                // Axis index 0..5 maps to X..C. Every other value, including negatives, shows "无".
                if (data == 0) str = "X";
                else if (data == 1) str = "Y";
                else if (data == 2) str = "Z";
                else if (data == 3) str = "A";
                else if (data == 4) str = "B";
                else if (data == 5) str = "C";
                else str = "无";
            }
            else if (type == NumT.TYPE_ZERO_ZHOU)
            {
                // Same axis letters shifted by one, where 0 means no axis and values above 6 show
                // "无效".
                if (data == 0) str = "无";
                else if (data == 1) str = "X";
                else if (data == 2) str = "Y";
                else if (data == 3) str = "Z";
                else if (data == 4) str = "A";
                else if (data == 5) str = "B";
                else if (data == 6) str = "C";
                else str = "无效";
            }
            else if (type == NumT.TYPE_CALC)
            {
                // Operator code 0..4 maps to the five arithmetic signs, and any other value shows
                // "无".
                if (data == 0) str = "＋";
                else if (data == 1) str = "－";
                else if (data == 2) str = "＊";
                else if (data == 3) str = "÷";
                else if (data == 4) str = "％";
                else str = "无";
            }
            else if (type == NumT.TYPE_XIAOYU)
            {
                // Comparison code 0..5 maps to the six relations, and any other value shows "无".
                if (data == 0) str = "＞";
                else if (data == 1) str = "＝";
                else if (data == 2) str = "＜";
                else if (data == 3) str = "≥";
                else if (data == 4) str = "≤";
                else if (data == 5) str = "≠";
                else str = "无";
            }
            else if (type == NumT.TYPE_NUM_Axis)
            {
                // Only 1 shows "S2", and every other value shows "S1".
                if (data == 1) str = "S2";
                else str = "S1";
            }
            else if ((int)type >= 1 && (int)type <= 8)
            {
                // For NumT values 1 to 8, the enum's numeric value itself is the digit limit
                // passed to itoa.
                if (data == 0)  //！！！
                {
                    if (isEdit)
                        str = "";
                    else str = data.ToString();
                }
                else if (data == INVAL_VALUE) str = "无";
                else str = itoa(data, (int)type);
            }
            else if ((int)type >= PROG_JMP_TO_START && (int)type <= PROG_TimerStart)
            {
                // This branch compares the numeric value of the NumT type with order constants
                // 31..38. The digit limit is type-30, so 31 gives 1 digit and 38 gives 8 digits.
                if (data == 0)  //！！！
                {
                    if (isEdit)
                        str = "";
                    else str = data.ToString();
                }
                else if (data == INVAL_VALUE) str = "无";
                else str = itoa(data, (int)type - PROG_JMP_TO_START + 1);
            }
            else if (type == NumT.TYPE_53_FLOAT)
            {
                // Fixed-point field stored in thousandths. Zero and INVAL_VALUE are handled as in
                // the other numeric branches.
                if (data == 0)     //！！！
                {
                    if (isEdit)
                        str = "";
                    else str = data.ToString();
                }
                else if (data == INVAL_VALUE) str = "无";
                else
                {
                    // In edit mode a whole number drops its fraction, with up to six digits: 5000
                    // edits as "5". In display mode the same value shows "5.0" through
                    // longToString53.
                    if (isEdit && (data % 1000 == 0)) str = itoa(data / 1000, 6);
                    else str = longToString53(data);
                }
            }

            //以下是M寄存器，显示时再计算
            if (ismReg)
            {
                // A register field ignores the type chosen above. The stored address picks the
                // prefix: 7003 shows "T3", 8000 shows "子1", and 309 shows "M309". The digit limit
                // is the numeric value of TYPE_5bitBCD.
                type = NumT.TYPE_5bitBCD;

                if (data >= ADR_mRegTimer && data < ADR_mRegSUB)
                {
                    str = "T" + itoa(data - ADR_mRegTimer, (int)type);
                }
                else if (data >= ADR_mRegSUB && data < ADR_mRegSUB+1000)
                {
                    str = "子" + itoa(data - ADR_mRegSUB + 1, (int)type);
                }
                else
                {
                    str = "M" + itoa(data, (int)type);
                }
            }
            else if (isProgPara)
            {
                // A parameter field shows its stored index after "参", with the same digit limit as
                // register fields.
                type = NumT.TYPE_5bitBCD;
                str = "参" + itoa(data, (int)type);
            }

            return str;
        }

        static public string ProgOrder_to_String(ProgRowClass row)
        {
            // row.order must be a valid NumberType row (0..47), or the table access throws.
            return _ProgData_to_String(false, row.order, TC45ProgOrder.NumberType[row.order, 0], false, false);
        }
        static public string ProgBiaohao_to_String(bool isEdit, ProgRowClass row)
        {
            // Formats the label field with NumberType column 1 of the row's order.
            return _ProgData_to_String(isEdit, row.biaohao, TC45ProgOrder.NumberType[row.order, 1], false, false);
        }

        static public string ProgData_to_String(bool isEdit, ProgRowClass row, int k)
        {
            bool ismReg = false;
            // Bit k of mRegBits marks data[k] as a register reference, and bit k of progParaBits
            // marks it as a parameter reference.
            if (((row.mRegBits >> k)&0x01)!=0) ismReg = true;
            bool isProgPara = false;
            if (((row.progParaBits >> k) & 0x01) != 0) isProgPara = true;
            // Data field k reads column 2+k of NumberType.
            return _ProgData_to_String(isEdit, row.data[k], TC45ProgOrder.NumberType[row.order, 2 + k], ismReg, isProgPara);
        }

        static public bool String_to_ProgBiaohaoInt32(ProgRowClass row, string str)
        {
            int value = 0;

            try
            {
                // An empty box means zero, matching the blank that edit mode shows for a zero
                // label.
                if (str == "") str = "0";
                value = (int)Convert.ToDouble(str);
                row.biaohao = value;
            }
            catch (Exception)
            {
                // On a parse failure the row is left as it was, and the caller gets false.
                return false;
            }
            return (true);
        }
        /// <summary>
        /// Parses edited text for data[k]. The text may carry one of the prefixes M, T, 子, 参 or 无.
        /// The prefix decides the digit rules, the clamping and the stored encoding. The register
        /// and parameter bits are updated only when the prefix state changes. If parsing fails,
        /// false is returned before anything in the row is written.
        /// </summary>
        static public bool String_to_ProgDataInt32(ProgRowClass row, int k, string str)
        {
            int value = 0;
            bool ans = true;
            bool oldFlag;
            bool ismReg=false;
            string oldstr;
            bool mRegChanged;
            bool ismPara = false;
            bool paraChanged;

            // The field's normal format. The register and parameter prefixes below replace it so
            // their index is parsed as a plain integer.
            NumT type = NumberType[row.order, 2 + k];//当前寄存器的显示样式 的缓存
            int data = row.data[k];           //当前寄存器的data 的缓存
            int bits = row.mRegBits;
            int progPara = row.progParaBits;
            
            // Old register state of field k, to compare with the new text.
            value = bits & (1<<k);
            if (value == 0) oldFlag = false; else oldFlag = true;

            bool newFlag = false;
            // Any of M, 子 or T anywhere in the text counts as a register reference.
            if (str.Contains("M")) newFlag = true;
            if (str.Contains("子")) newFlag = true;
            if (str.Contains("T")) newFlag = true;
            // mRegChanged is set only when the register prefix state differs from the stored bit, so the
            // flag is rewritten only on a change. ismReg is meaningful only while mRegChanged is true.
            if (newFlag != oldFlag)
            {
                mRegChanged = true;
                ismReg = newFlag;
            }
            else mRegChanged = false;


            ///////
            value = progPara & (1 << k);
            if (value == 0) oldFlag = false; else oldFlag = true;

            newFlag = false;
            if (str.Contains("参")) newFlag = true;
            // paraChanged works like mRegChanged above, but for the parameter bit.
            if (newFlag != oldFlag)
            {
                paraChanged = true;
                ismPara = newFlag;
            }
            else paraChanged = false;


            // The untrimmed text is kept so the prefix checks below still work after str has been
            // stripped.
            oldstr = str;
            if (oldstr.Contains("M"))
            {
                // TrimStart removes only leading copies of the character, so "M12" becomes "12",
                // while a letter elsewhere makes the parse fail.
                str = str.TrimStart("M".ToCharArray());
                type = NumT.TYPE_5bitBCD;
            }
            if (oldstr.Contains("T"))
            {
                str = str.TrimStart("T".ToCharArray());
                type = NumT.TYPE_5bitBCD;
            }
            if (oldstr.Contains("参"))
            {
                str = str.TrimStart("参".ToCharArray());
                type = NumT.TYPE_5bitBCD;
            }
            if (oldstr.Contains("子"))
            {
                str = str.TrimStart("子".ToCharArray());
                type = NumT.TYPE_5bitBCD;
            }
            // "无" keeps the field's own type. The stripped text is usually empty, parses as 0, and
            // is then replaced by INVAL_VALUE further down.
            if (oldstr.Contains("无"))
            {
                str = str.TrimStart("无".ToCharArray());
            }

            
            try
            {
                if (type == NumT.TYPE_53_FLOAT)
                {
                    if (str == "") str = "0";
                    // Fixed-point input is stored in thousandths and cut toward zero by the cast.
                    // For example "1.5" becomes 1500, "1.005" becomes 1005 and "0.0019" becomes 1.
                    value = (int)(Convert.ToDecimal(str) * 1000);
                }
                else
                {
                    // Integer fields take decimal text cut toward zero, so "3.9" stores 3.
                    if (str == "") str = "0";
                    value = (int)Convert.ToDouble(str);
                }
            }
            catch (Exception)
            {
                // Returning here leaves row.data and both bit masks unchanged.
                ans = false;
                return ans;
            }


            //以下将寄存器设置成 mRegBits[i] = 1

            if (oldstr.Contains("M"))
            {
                // M is tested first, and the chain is else-if, so M wins when several prefixes
                // appear. M indices are capped at 309, which stays below ADR_mRegTimer and so
                // always shows again as M.
                if (value >= 310) value = 309;
            }
            else if (oldstr.Contains("T"))
            {
                // Timer text "T3" stores 7003, and any index from 50 up is stored as 7049.
                if (value >= TimerProg_MAX) value = (TimerProg_MAX-1);
                value += ADR_mRegTimer;
            }
            else if (oldstr.Contains("子"))
            {
                // Subroutine index is clamped to 1..8 and then encoded. "子0" and "子1" both store
                // 8000, and "子9" stores 8007.
                if (value == 0) value = 1;
                if (value > 8) value = 8;
                value += ADR_mRegSUB - 1;
            }
            else if (oldstr.Contains("参"))
            {
                if (value >= ProgParaPara_REG_N) value = (ProgParaPara_REG_N-1);
            }
            else if (oldstr.Contains("无"))
            {
                // Any number typed after "无" is discarded.
                value = INVAL_VALUE;
            }

            // The value is written before the bits. Both are reached only after parsing succeeded.
            row.data[k] = value;

            // The bit is touched only when the prefix state changed from the stored one, so ismReg
            // is valid here.
            if (mRegChanged == true)
            {
                if (ismReg == true)
                    row.mRegBits |= (1 << k);
                else
                    row.mRegBits &= ~(1 << k);
            }

            // Same rule for the parameter bit, with ismPara valid only when paraChanged is true.
            if (paraChanged == true)
            {
                if (ismPara == true)
                    row.progParaBits |= (1 << k);
                else
                    row.progParaBits &= ~(1 << k);
            }

            return ans;
        }

        private System.ComponentModel.IContainer components = null;

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void TC45ProgOrder_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases designer components when disposing, then lets the docking base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a horizontal split. The top panel keeps a fixed size and holds the two mode
        /// buttons, and the instruction tree fills the bottom panel. The tree gets one root node
        /// that TC45ProgOrder_Update fills later. The window asks to dock on the left.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("加工指令");
            this.treeView1 = new iScadaEdit.ToolBox();
            this.radioButton_InsertOrder = new System.Windows.Forms.RadioButton();
            this.radioButton_ChangeOrder = new System.Windows.Forms.RadioButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.treeView1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView1.FullRowSelect = true;
            this.treeView1.HotTracking = true;
            this.treeView1.Indent = 20;
            this.treeView1.ItemHeight = 18;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "节点1";
            treeNode1.Text = "加工指令";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeView1.ShowLines = false;
            this.treeView1.Size = new System.Drawing.Size(199, 449);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // radioButton_InsertOrder
            // 
            this.radioButton_InsertOrder.AutoSize = true;
            this.radioButton_InsertOrder.Location = new System.Drawing.Point(92, 9);
            this.radioButton_InsertOrder.Name = "radioButton_InsertOrder";
            this.radioButton_InsertOrder.Size = new System.Drawing.Size(71, 16);
            this.radioButton_InsertOrder.TabIndex = 1;
            this.radioButton_InsertOrder.TabStop = true;
            this.radioButton_InsertOrder.Text = "插入指令";
            this.radioButton_InsertOrder.UseVisualStyleBackColor = true;
            // 
            // radioButton_ChangeOrder
            // 
            this.radioButton_ChangeOrder.AutoSize = true;
            this.radioButton_ChangeOrder.Location = new System.Drawing.Point(12, 9);
            this.radioButton_ChangeOrder.Name = "radioButton_ChangeOrder";
            this.radioButton_ChangeOrder.Size = new System.Drawing.Size(71, 16);
            this.radioButton_ChangeOrder.TabIndex = 0;
            this.radioButton_ChangeOrder.TabStop = true;
            this.radioButton_ChangeOrder.Text = "更改指令";
            this.radioButton_ChangeOrder.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.radioButton_InsertOrder);
            this.splitContainer1.Panel1.Controls.Add(this.radioButton_ChangeOrder);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.treeView1);
            this.splitContainer1.Size = new System.Drawing.Size(199, 484);
            this.splitContainer1.SplitterDistance = 31;
            this.splitContainer1.TabIndex = 2;
            // 
            // TC45ProgOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(199, 484);
            this.Controls.Add(this.splitContainer1);
            this.Name = "TC45ProgOrder";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.TabText = "指令选择";
            this.Text = "指令选择";
            this.Load += new System.EventHandler(this.TC45ProgOrder_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
