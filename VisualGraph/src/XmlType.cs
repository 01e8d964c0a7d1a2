/*
 * Enums supplying the option lists for graphic controls: resize direction, shape orientation,
 * button permission and opacity, input or output selection, edit data formats and clock display
 * format.
 */
using System.Windows.Forms;

namespace VisualGraph
{
    public enum ChangeDirection
    {
        无, //在非编辑状态下，图片不能改变大小，则为无
        向上缩放,
        向下缩放,
        向左缩放,
        向右缩放,
        四周向中心缩放
    }

    // 改成下拉菜单，不再有这三种风格
    public enum Style
    {
        水平,
        垂直,
        全圆
    }

    //40 added by 20240810
    public enum HorizontalOrVerticalType
    {
        横向圆形,
        竖向圆形,
        横向正方形,
        竖向正方形,
    }


    public enum ButtonPermissionType
    {
        无,
        用户权限,
        厂商权限
    }

    //改成下拉菜单，不再有这2种风格
    public enum ButtonStyle
    {
        透明, 不透明
    }

    public enum InOutMonitorValuesType
    {
        输入, 输出
    }

    public enum EditDateType
    {
        /// <summary>
        /// Members take implicit values in declaration order, so 整数1位 is 0 and inserting a member
        /// here renumbers every later one.
        /// </summary>
        整数1位,
        整数2位,
        整数3位,
        整数4位,
        整数5位,
        整数6位,
        整数7位,
        整数8位,
        

        有效_禁止,
        常开_常闭,
        通_断,
        过开关_不过开关,
        连续_单步,
        连续_点动,
        高速_低速,
        开启_关闭,

        轴类型,
        浮点53, // 新增支持5.3
    }

    public enum RTC_Format
    {
        年月日时分秒,
        时分秒
    }
}
