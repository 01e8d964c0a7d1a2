/*
 * Holds one mutable record of settings as a flat set of public int fields and fixed-length int
 * arrays, with no methods, so every read and write goes straight to a field. Fields without an
 * initializer start at 0, the C# default. Fields with an initializer carry their stated value on a
 * new instance until a caller overwrites it. Each instance allocates its arrays once at
 * construction, and unProgParaPara takes its length from TC45ProgOrder.ProgParaPara_REG_N. Because
 * the type is a class, every holder of the same reference sees the same field values.
 */
namespace iScadaEdit
{
    /// <summary>
    /// Assigning an instance copies only the reference, so code that needs an independent set of
    /// values must copy each field and each array itself.
    /// </summary>
    public class StructTC45
    {
        /// <summary>
        /// The explicit 0 on these three Coor_ fields matches the C# default and changes nothing at
        /// construction.
        /// </summary>
        public int Coor_Xzero = 0;
        public int Coor_Yzero = 0;
        public int Coor_Zzero = 0;        
        /// <summary>
        /// EN_Xzero starts at 1, while EN_Over_Xzheng and EN_Over_Xfu after it start at 0, so a
        /// fresh instance has only the first of these three set.
        /// </summary>
        public int EN_Xzero = 1;
        public int EN_Over_Xzheng;
        public int EN_Over_Xfu;
        public int EN_Yzero = 1;
        public int EN_Over_Yzheng;
        public int EN_Over_Yfu;
        public int EN_Zzero = 1;
        public int EN_Over_Zzheng;
        public int EN_Over_Zfu;
        /// <summary>
        /// The fields from EN_Alarm through EN_hand_Adisufu have no initializer, so each starts at
        /// 0.
        /// </summary>
        public int EN_Alarm;
        public int EN_Stop;
        public int EN_Startup;
        public int EN_Pause;
        public int EN_RiseSpeed;
        public int EN_FallSpeed;
        public int EN_hand_Xzheng;
        public int EN_hand_Xfu;
        public int EN_hand_Yzheng;
        public int EN_hand_Yfu;
        public int EN_hand_Zzheng;
        public int EN_hand_Zfu;
        public int EN_hand_Xzero;
        public int EN_hand_Yzero;
        public int EN_hand_Zzero;
        public int EN_ManProgZero;
        public int EN_zidong;
        public int EN_shoudong;
        public int EN_hand_Xgaosuzheng;
        public int EN_hand_Xgaosufu;
        public int EN_hand_Xdisuzheng;
        public int EN_hand_Xdisufu;
        public int EN_hand_Ygaosuzheng;
        public int EN_hand_Ygaosufu;
        public int EN_hand_Ydisuzheng;
        public int EN_hand_Ydisufu;
        public int EN_hand_Zgaosuzheng;
        public int EN_hand_Zgaosufu;
        public int EN_hand_Zdisuzheng;
        public int EN_hand_Zdisufu;
        public int EN_hand_Agaosuzheng;
        public int EN_hand_Agaosufu;
        public int EN_hand_Adisuzheng;
        public int EN_hand_Adisufu;
        /// <summary>
        /// The OnOff_ run repeats the suffixes of the EN_ run above in the same order, from Xzero
        /// through hand_Adisufu, so each OnOff_ field can be matched to its EN_ field by suffix.
        /// </summary>
        public int OnOff_Xzero;
        public int OnOff_Over_Xzheng;
        public int OnOff_Over_Xfu;
        public int OnOff_Yzero;
        public int OnOff_Over_Yzheng;
        public int OnOff_Over_Yfu;
        public int OnOff_Zzero;
        public int OnOff_Over_Zzheng;
        public int OnOff_Over_Zfu;
        public int OnOff_Alarm;
        public int OnOff_Stop;
        public int OnOff_Startup;
        public int OnOff_Pause;
        public int OnOff_RiseSpeed;
        public int OnOff_FallSpeed;
        public int OnOff_hand_Xzheng;
        public int OnOff_hand_Xfu;
        public int OnOff_hand_Yzheng;
        public int OnOff_hand_Yfu;
        public int OnOff_hand_Zzheng;
        public int OnOff_hand_Zfu;
        public int OnOff_hand_Xzero;
        public int OnOff_hand_Yzero;
        public int OnOff_hand_Zzero;
        public int OnOff_ManProgZero;
        public int OnOff_zidong;
        public int OnOff_shoudong;
        public int OnOff_hand_Xgaosuzheng;
        public int OnOff_hand_Xgaosufu;
        public int OnOff_hand_Xdisuzheng;
        public int OnOff_hand_Xdisufu;
        public int OnOff_hand_Ygaosuzheng;
        public int OnOff_hand_Ygaosufu;
        public int OnOff_hand_Ydisuzheng;
        public int OnOff_hand_Ydisufu;
        public int OnOff_hand_Zgaosuzheng;
        public int OnOff_hand_Zgaosufu;
        public int OnOff_hand_Zdisuzheng;
        public int OnOff_hand_Zdisufu;
        public int OnOff_hand_Agaosuzheng;
        public int OnOff_hand_Agaosufu;
        public int OnOff_hand_Adisuzheng;
        public int OnOff_hand_Adisufu;
        /// <summary>
        /// The InN_ run follows the same suffix order again. The entry at the position of
        /// EN_ManProgZero and OnOff_ManProgZero is named ManProgZero, with no prefix.
        /// </summary>
        public int InN_Xzero;
        public int InN_Over_Xzheng;
        public int InN_Over_Xfu;
        public int InN_Yzero;
        public int InN_Over_Yzheng;
        public int InN_Over_Yfu;
        public int InN_Zzero;
        public int InN_Over_Zzheng;
        public int InN_Over_Zfu;
        public int InN_Alarm;
        public int InN_Stop;
        public int InN_Startup;
        public int InN_Pause;
        public int InN_RiseSpeed;
        public int InN_FallSpeed;
        public int InN_hand_Xzheng;
        public int InN_hand_Xfu;
        public int InN_hand_Yzheng;
        public int InN_hand_Yfu;
        public int InN_hand_Zzheng;
        public int InN_hand_Zfu;
        public int InN_hand_Xzero;
        public int InN_hand_Yzero;
        public int InN_hand_Zzero;
        public int ManProgZero;
        public int InN_zidong;
        public int InN_shoudong;
        public int InN_hand_Xgaosuzheng;
        public int InN_hand_Xgaosufu;
        public int InN_hand_Xdisuzheng;
        public int InN_hand_Xdisufu;
        public int InN_hand_Ygaosuzheng;
        public int InN_hand_Ygaosufu;
        public int InN_hand_Ydisuzheng;
        public int InN_hand_Ydisufu;
        public int InN_hand_Zgaosuzheng;
        public int InN_hand_Zgaosufu;
        public int InN_hand_Zdisuzheng;
        public int InN_hand_Zdisufu;
        public int InN_hand_Agaosuzheng;
        public int InN_hand_Agaosufu;
        public int InN_hand_Adisuzheng;
        public int InN_hand_Adisufu;
        /// <summary>
        /// The three inputST arrays have 18 entries each, all 0 at construction. Indexes 0 to 17
        /// are valid, and index 18 throws IndexOutOfRangeException.
        /// </summary>
        public int[] EN_inputST = new int[18];
        public int[] OnOff_inputST = new int[18];
        public int[] InN_inputST = new int[18];
        /// <summary>
        /// Each gear setting is an _m and _n pair, and every non-DULI pair in the class starts at 1
        /// and 1.
        /// </summary>
        public int Xgear_m = 1;
        public int Xgear_n = 1;
        public int Ygear_m = 1;
        public int Ygear_n = 1;
        public int Zgear_m = 1;
        public int Zgear_n = 1;
        /// <summary>
        /// The starting values here are StartupSpeed 200, X, Y and Z max speeds 2000, RiseTime 200,
        /// DianSpeed 200, DianS 100, and Zero_HighSpeed 1000 against Zero_LowSpeed 500.
        /// </summary>
        public int StartupSpeed = 200;
        public int XmaxSpeed = 2000;
        public int YmaxSpeed = 2000;
        public int ZmaxSpeed = 2000;
        public int RiseTime = 200;
        public int DianSpeed = 200;
        public int DianS = 100;
        public int Zero_HighSpeed = 1000;
        public int Zero_LowSpeed = 500;
        /// <summary>
        /// mode_Xzero through mode_Azero start at 1, not 0.
        /// </summary>
        public int mode_Xzero = 1;
        public int mode_Yzero = 1;
        public int mode_Zzero = 1;
        public int mode_Azero = 1;
        /// <summary>
        /// These three ReverseClearance fields start at 0 by default. A_ReverseClearance further
        /// down is set to 0 explicitly, with the same result.
        /// </summary>
        public int X_ReverseClearance;
        public int Y_ReverseClearance;
        public int Z_ReverseClearance;
        /// <summary>
        /// enorder has 30 entries, indexes 0 to 29, all 0 at construction.
        /// </summary>
        public int[] enorder = new int[30];
        /// <summary>
        /// These eight fields and ruanxianwei are set to 0 explicitly, the value C# would give them
        /// anyway.
        /// </summary>
        public int Xzhengxian = 0;
        public int Xfuxian = 0;
        public int Yzhengxian = 0;
        public int Yfuxian = 0;
        public int Zzhengxian = 0;
        public int Zfuxian = 0;
        public int Azhengxian = 0;
        public int Afuxian = 0;
        public int ruanxianwei = 0;
        /// <summary>
        /// The A fields are declared here, after the X, Y and Z blocks rather than beside them, so
        /// searching by suffix finds every member of a letter group more reliably than reading in
        /// declaration order.
        /// </summary>
        public int EN_XzeroAuto;
        public int EN_YzeroAuto;
        public int EN_ZzeroAuto;
        public int EN_Over_Azheng;
        public int EN_Over_Afu;
        public int EN_hand_Azheng;
        public int EN_hand_Afu;
        public int EN_hand_Azero;
        /// <summary>
        /// Coor_Azero and EN_Azero follow the X, Y and Z pattern: 0 for the Coor_ value and 1 for
        /// the EN_ value.
        /// </summary>
        public int Coor_Azero = 0;
        public int EN_Azero = 1;
        public int OnOff_Azero;
        public int OnOff_Over_Azheng;
        public int OnOff_Over_Afu;
        public int OnOff_hand_Azheng;
        public int OnOff_hand_Afu;
        public int OnOff_hand_Azero;
        public int InN_Azero;
        public int InN_Over_Azheng;
        public int InN_Over_Afu;
        public int InN_hand_Azheng;
        public int InN_hand_Afu;
        public int InN_hand_Azero;
        public int EN_AzeroAuto;
        /// <summary>
        /// Agear_m, Agear_n and AmaxSpeed start at the same 1, 1 and 2000 as their X, Y and Z
        /// counterparts.
        /// </summary>
        public int Agear_m = 1;
        public int Agear_n = 1;
        public int AmaxSpeed = 2000;
        public int A_ReverseClearance = 0;
        /// <summary>
        /// The fields from EN_ZuTai to mianbanjitingK have no initializer and start at 0.
        /// </summary>
        public int EN_ZuTai;
        public int zhuanjicanshu;
        public int chengxubianji;
        public int chengxuxianshi;
        public int suojiyouxiao;
        public int mianbanqidong;
        public int mianbanzanting;
        public int mianbanjiting;
        public int mianbanqidongKB;
        public int mianbanzantingKB;
        public int mianbanjitingKB;
        public int mianbanqidongK;
        public int mianbanzantingK;
        public int mianbanjitingK;
        /// <summary>
        /// These three arrays have 64 entries each, indexes 0 to 63, all 0 at construction. Because
        /// they share a length, one loop bound of 64 covers all three.
        /// </summary>
        public int[] shuchuyouxiao = new int[64];
        public int[] shuchutongduan = new int[64];
        public int[] jiyishuchuzhuangtai = new int[64];
        /// <summary>
        /// bPCA9555 and bPLCconnected are explicitly 0, IsChinese is 0, Lightness starts at 63 and
        /// shoumaizengliang at 1.
        /// </summary>
        public int bPCA9555 = 0;
        public int bPLCconnected = 0;
        public int IsChinese = 0;
        public int Lightness = 63;
        public int shoumaizengliang = 1;
        /// <summary>
        /// Smax_mainAxis starts at 1500 and BootImage_ShowTime at 1.
        /// </summary>
        public int Smax_mainAxis = 1500;
        public int BootImage_ShowTime = 1;
        /// <summary>
        /// yuliu has 14 entries, indexes 0 to 13.
        /// </summary>
        public int[] yuliu = new int[14];
        public int kaijishoujiemian = 1;
        /// <summary>
        /// The length is read from TC45ProgOrder.ProgParaPara_REG_N, so changing that value changes
        /// this array's length with no edit to this line.
        /// </summary>
        public int[] unProgParaPara = new int[TC45ProgOrder.ProgParaPara_REG_N];
        /// <summary>
        /// huilingA to huilingH start at 0 through 7 in letter order, one step per field: huilingA
        /// is 0, huilingD is 3 and huilingH is 7.
        /// </summary>
        public int huilingA = 0;
        public int huilingB = 1;
        public int huilingC = 2;
        public int huilingD = 3;
        public int huilingE = 4;
        public int huilingF = 5;
        public int huilingG = 6;
        public int huilingH = 7;

        /// <summary>
        /// The DULI_mode_ fields start at 1, like the mode_ fields above.
        /// </summary>
        public int DULI_mode_Xzero = 1;
        public int DULI_mode_Yzero = 1;
        public int DULI_mode_Zzero = 1;
        public int DULI_mode_Azero = 1;

        /// <summary>
        /// The hand speed pairs for X, Y, Z and A each start at 2000 for HighSpeed and 500 for
        /// LowSpeed.
        /// </summary>
        public int Xhand_HighSpeed = 2000;
        public int Xhand_LowSpeed = 500;
        public int Yhand_HighSpeed = 2000;
        public int Yhand_LowSpeed = 500;
        public int Zhand_HighSpeed = 2000;
        public int Zhand_LowSpeed = 500;
        public int Ahand_HighSpeed = 2000;
        public int Ahand_LowSpeed = 500;

        /// <summary>
        /// The B settings start at the same values as the other letters: gear pair 1 and 1, mode 1,
        /// max speed 2000, hand speeds 2000 and 500, and EN_Bzero 1.
        /// </summary>
        public int Bgear_m = 1;
        public int Bgear_n = 1;
        public int mode_Bzero = 1;
        public int BmaxSpeed = 2000;
        public int Bhand_HighSpeed = 2000;
        public int Bhand_LowSpeed = 500;
        public int EN_Bzero = 1;

        /// <summary>
        /// The C settings repeat the B starting values line for line.
        /// </summary>
        public int Cgear_m = 1;
        public int Cgear_n = 1;
        public int mode_Czero = 1;
        public int CmaxSpeed = 2000;
        public int Chand_HighSpeed = 2000;
        public int Chand_LowSpeed = 500;
        public int EN_Czero = 1;

        /// <summary>
        /// These three fields form one more EN_/OnOff_/InN_ triple, all starting at 0.
        /// </summary>
        public int EN_Over_qingling;
        public int OnOff_Over_qingling;
        public int InN_Over_qingling;

        public int EN_protectXout;
        public int BootImage_switch;

        /// <summary>
        /// Unlike StartupSpeed, RiseTime, Zero_HighSpeed and Zero_LowSpeed, these DULI_
        /// counterparts have no initializer. They start at 0 rather than at 200, 200, 1000 and 500.
        /// </summary>
        public int DULI_StartupSpeed;
        public int DULI_RiseTime;
        public int DULI_Zero_HighSpeed;
        public int DULI_Zero_LowSpeed;

        public int DULI_mode_zero;
        /// <summary>
        /// DULI_mode_zero and the gogogo speeds have no initializer, so each starts at 0.
        /// </summary>
        public int Xgogogo_Speed;
        public int Ygogogo_Speed;
        public int Zgogogo_Speed;
        public int Agogogo_Speed;

        /// <summary>
        /// The DULI_ gogogo and hand speeds start at 0, whereas the non-DULI hand speeds start at
        /// 2000 and 500.
        /// </summary>
        public int DULI_Xgogogo_Speed;
        public int DULI_Xhand_HighSpeed;
        public int DULI_Xhand_LowSpeed;
        public int DULI_Ygogogo_Speed;
        public int DULI_Yhand_HighSpeed;
        public int DULI_Yhand_LowSpeed;
        public int DULI_Zgogogo_Speed;
        public int DULI_Zhand_HighSpeed;
        public int DULI_Zhand_LowSpeed;
        public int DULI_Agogogo_Speed;
        public int DULI_Ahand_HighSpeed;
        public int DULI_Ahand_LowSpeed;

        /// <summary>
        /// The DULI_ max speeds start at 0, not at the 2000 used by XmaxSpeed through AmaxSpeed.
        /// </summary>
        public int DULI_XmaxSpeed;
        public int DULI_YmaxSpeed;
        public int DULI_ZmaxSpeed;
        public int DULI_AmaxSpeed;

        /// <summary>
        /// Every DULI_ gear pair starts at 0 and 0, not 1 and 1. The DULI_ ReverseClearance fields
        /// start at 0, as their non-DULI counterparts do.
        /// </summary>
        public int DULI_Xgear_m;
        public int DULI_Xgear_n;
        public int DULI_Ygear_m;
        public int DULI_Ygear_n;
        public int DULI_Zgear_m;
        public int DULI_Zgear_n;
        public int DULI_Agear_m;
        public int DULI_Agear_n;
        public int DULI_X_ReverseClearance;
        public int DULI_Y_ReverseClearance;
        public int DULI_Z_ReverseClearance;
        public int DULI_A_ReverseClearance;

        /// <summary>
        /// The DULI_Coor_ zero fields start at 0, the same as Coor_Xzero through Coor_Azero.
        /// </summary>
        public int DULI_Coor_Xzero;
        public int DULI_Coor_Yzero;
        public int DULI_Coor_Zzero;
        public int DULI_Coor_Azero;

        /// <summary>
        /// DULI_EN_Xzero, DULI_EN_Yzero, DULI_EN_Zzero and DULI_EN_Azero start at 0, whereas
        /// EN_Xzero, EN_Yzero, EN_Zzero and EN_Azero start at 1.
        /// </summary>
        public int DULI_EN_Xzero;
        public int DULI_EN_Over_Xzheng;
        public int DULI_EN_Over_Xfu;
        public int DULI_EN_Yzero;
        public int DULI_EN_Over_Yzheng;
        public int DULI_EN_Over_Yfu;
        public int DULI_EN_Zzero;
        public int DULI_EN_Over_Zzheng;
        public int DULI_EN_Over_Zfu;
        public int DULI_EN_Azero;
        public int DULI_EN_Over_Azheng;
        public int DULI_EN_Over_Afu;

        /// <summary>
        /// This block has twelve fields, the same zero, Over_zheng and Over_fu suffixes for X, Y, Z
        /// and A in the same order as the DULI_EN_ block.
        /// </summary>
        public int DULI_OnOff_Xzero;
        public int DULI_OnOff_Over_Xzheng;
        public int DULI_OnOff_Over_Xfu;
        public int DULI_OnOff_Yzero;
        public int DULI_OnOff_Over_Yzheng;
        public int DULI_OnOff_Over_Yfu;
        public int DULI_OnOff_Zzero;
        public int DULI_OnOff_Over_Zzheng;
        public int DULI_OnOff_Over_Zfu;
        public int DULI_OnOff_Azero;
        public int DULI_OnOff_Over_Azheng;
        public int DULI_OnOff_Over_Afu;

        /// <summary>
        /// The DULI_InN_ block has the same twelve suffixes in the same order, completing the third
        /// set.
        /// </summary>
        public int DULI_InN_Xzero;
        public int DULI_InN_Over_Xzheng;
        public int DULI_InN_Over_Xfu;
        public int DULI_InN_Yzero;
        public int DULI_InN_Over_Yzheng;
        public int DULI_InN_Over_Yfu;
        public int DULI_InN_Zzero;
        public int DULI_InN_Over_Zzheng;
        public int DULI_InN_Over_Zfu;
        public int DULI_InN_Azero;
        public int DULI_InN_Over_Azheng;
        public int DULI_InN_Over_Afu;

        /// <summary>
        /// The softOver fields come as EN_ enables and Coor_ zheng and fu values for X to A, each
        /// with a DULI_ twin, all starting at 0.
        /// </summary>
        public int EN_softOver_X;
        public int EN_softOver_Y;
        public int EN_softOver_Z;
        public int EN_softOver_A;
        public int DULI_EN_softOver_X;
        public int DULI_EN_softOver_Y;
        public int DULI_EN_softOver_Z;
        public int DULI_EN_softOver_A;
        public int Coor_softOver_Xzheng;
        public int Coor_softOver_Yzheng;
        public int Coor_softOver_Zzheng;
        public int Coor_softOver_Azheng;
        public int DULI_Coor_softOver_Xzheng;
        public int DULI_Coor_softOver_Yzheng;
        public int DULI_Coor_softOver_Zzheng;
        public int DULI_Coor_softOver_Azheng;
        public int Coor_softOver_Xfu;
        public int Coor_softOver_Yfu;
        public int Coor_softOver_Zfu;
        public int Coor_softOver_Afu;
        public int DULI_Coor_softOver_Xfu;
        public int DULI_Coor_softOver_Yfu;
        public int DULI_Coor_softOver_Zfu;
        public int DULI_Coor_softOver_Afu;

        /// <summary>
        /// The usAdc and usLcd fields come in numbered X and Y pairs 1 through 4, eight fields per
        /// prefix. These fields and recover all start at 0.
        /// </summary>
        public int TouchDirection;
        public int XYChange;
        public int usAdcX1;
        public int usAdcY1;
        public int usAdcX2;
        public int usAdcY2;
        public int usAdcX3;
        public int usAdcY3;
        public int usAdcX4;
        public int usAdcY4;
        public int usLcdX1;
        public int usLcdY1;
        public int usLcdX2;
        public int usLcdY2;
        public int usLcdX3;
        public int usLcdY3;
        public int usLcdX4;
        public int usLcdY4;
        public int recover;

        /// <summary>
        /// For B, and later C, the EN_, OnOff_ and InN_ fields are interleaved per suffix rather
        /// than kept in separate runs as for X through A.
        /// </summary>
        public int B_ReverseClearance;
        public int Coor_Bzero;
        public int EN_BzeroAuto;
        public int EN_softOver_B;
        public int Coor_softOver_Bzheng;
        public int Coor_softOver_Bfu;
        public int EN_Over_Bzheng;
        public int OnOff_Over_Bzheng;
        public int InN_Over_Bzheng;
        public int EN_Over_Bfu;
        public int OnOff_Over_Bfu;
        public int InN_Over_Bfu;

        /// <summary>
        /// EN_Bzero is not beside OnOff_Bzero and InN_Bzero because it is declared earlier with the
        /// initializer 1.
        /// </summary>
        public int OnOff_Bzero;
        public int InN_Bzero;
        public int EN_hand_Bzero;
        public int OnOff_hand_Bzero;
        public int InN_hand_Bzero;

        /// <summary>
        /// Each hand_B suffix has its EN_, OnOff_ and InN_ fields on consecutive lines, all
        /// starting at 0.
        /// </summary>
        public int EN_hand_Bgaosuzheng;
        public int OnOff_hand_Bgaosuzheng;
        public int InN_hand_Bgaosuzheng;
        public int EN_hand_Bgaosufu;
        public int OnOff_hand_Bgaosufu;
        public int InN_hand_Bgaosufu;
        public int EN_hand_Bdisuzheng;
        public int OnOff_hand_Bdisuzheng;
        public int InN_hand_Bdisuzheng;
        public int EN_hand_Bdisufu;
        public int OnOff_hand_Bdisufu;
        public int InN_hand_Bdisufu;

        /// <summary>
        /// The C block mirrors the B block suffix for suffix. EN_Czero is declared earlier with the
        /// initializer 1.
        /// </summary>
        public int C_ReverseClearance;
        public int Coor_Czero;
        public int EN_CzeroAuto;
        public int EN_softOver_C;
        public int Coor_softOver_Czheng;
        public int Coor_softOver_Cfu;
        public int EN_Over_Czheng;
        public int OnOff_Over_Czheng;
        public int InN_Over_Czheng;
        public int EN_Over_Cfu;
        public int OnOff_Over_Cfu;
        public int InN_Over_Cfu;

        public int OnOff_Czero;
        public int InN_Czero;
        public int EN_hand_Czero;
        public int OnOff_hand_Czero;
        public int InN_hand_Czero;

        public int EN_hand_Cgaosuzheng;
        public int OnOff_hand_Cgaosuzheng;
        public int InN_hand_Cgaosuzheng;
        public int EN_hand_Cgaosufu;
        public int OnOff_hand_Cgaosufu;
        public int InN_hand_Cgaosufu;
        public int EN_hand_Cdisuzheng;
        public int OnOff_hand_Cdisuzheng;
        public int InN_hand_Cdisuzheng;
        public int EN_hand_Cdisufu;
        public int OnOff_hand_Cdisufu;
        public int InN_hand_Cdisufu;

        /// <summary>
        /// These three Porg arrays have 20 entries each, indexes 0 to 19. Only the EN_ name
        /// includes Start_, so lookups must use the exact names.
        /// </summary>
        public int[] EN_Start_Porg = new int[20];
        public int[] OnOff_Porg = new int[20];
        public int[] InN_Porg = new int[20];

        /// <summary>
        /// EN_daobu has no OnOff_ or InN_ partner. The outoff triple is joined by a fourth field,
        /// OutN_outoff. All of these start at 0.
        /// </summary>
        public int EN_daobu;
        public int EN_reset;
        public int OnOff_reset;
        public int InN_reset;
        public int EN_outoff;
        public int OnOff_outoff;
        public int InN_outoff;
        public int OutN_outoff;
    }
}
