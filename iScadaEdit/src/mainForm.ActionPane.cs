/*
 * Edits made in the property grid are written back into the first selected drawing object, and a
 * flag recording whether that object carries any dynamic action is kept in step with them. Clicks
 * on custom grid items open modal dialogs whose results become the property's new value. Mouse
 * presses in the tool tree and the project tree are also handled: the first picks a drawing
 * command, the second picks a context menu. The handlers share the form's state, chiefly frmedit,
 * DeviceFormList, the product type and the project path. Each object kind has its own block of
 * field writes, and each block ends by recomputing bHaveAction from every action field of that
 * kind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid;
using WeifenLuo.WinFormsUI.Docking;
using PropertyGridEx;
using System.Media;
using VisualGraph;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Net.NetworkInformation;

namespace iScadaEdit
{
	public partial class mainForm : Form
	{
        #region 属性改变，更新属性
        //客户端自定义属性改变
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // With nothing selected there is nothing to write to. With several objects selected,
            // only the one at index 0 receives the edit.
            if (frmedit.drawArea.Document.SelectedDrawObjectList.Count <= 0)
            {
                return;
            }
            //选中控件
            VisualGraph.BaseDrawObject draw = frmedit.drawArea.Document.SelectedDrawObjectList[0];
            //线段
            if (draw.GraphType == GraphTypeCode.Line)
            {
                // The cast relies on GraphType matching the runtime type. The grid row is then
                // found by its Chinese display label, so a renamed label silently stops updating
                // its field.
                DrawLine draw_line = (DrawLine)draw;
                // Labels with no case here fall through without change, but the action flag below
                // is still recomputed.
                switch (e.ChangedItem.Label)
                {
                    case "水平表达式":
                        draw_line.HExpression = e.ChangedItem.Value.ToString().Trim();
                        break;
                    case "向左":
                        // uint.Parse and int.Parse throw on text that is not a whole number in
                        // range, for example "-1" for a uint field or an empty cell; the exception
                        // leaves this handler before the flag is recomputed.
                        draw_line.ToLeftName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "向右":
                        draw_line.ToRightName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最左":
                        draw_line.MostLeftName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最右":
                        draw_line.MostRightName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "垂直表达式":
                        draw_line.VExpression = e.ChangedItem.Value.ToString().Trim();
                        break;
                    case "向上":
                        draw_line.ToUpName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "向下":
                        draw_line.ToDownName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最上":
                        draw_line.MostUpName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最下":
                        draw_line.MostDownName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "显隐":
                        draw_line.ShowHidden = e.ChangedItem.Value.ToString().Trim();
                        break;
                }

                // The flag is false only when every horizontal, vertical and show/hide field is
                // empty or zero. Setting, say, ToLeftName to 5 alone is enough to mark the line as
                // having an action.
                if ((draw_line.HExpression == "") && (draw_line.ToLeftName == 0) && (draw_line.ToRightName == 0) && (draw_line.MostLeftName == 0) && (draw_line.MostRightName == 0) &&
                    (draw_line.VExpression == "") && (draw_line.ToUpName == 0) && (draw_line.ToDownName == 0) && (draw_line.MostUpName == 0) && (draw_line.MostDownName == 0) &&
                    (draw_line.ShowHidden == ""))
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
                // For a line the first and fourth label slots are passed empty and only horizontal
                // movement, vertical movement and show/hide are named, matching the fields this
                // block edits.
                m_actionWindow_propertyGrid_Update("", "水平移动", "垂直移动", "", "显隐");
            }
            //程序流程图
            if (draw.GraphType == GraphTypeCode.FlowChart)
            {
                // Flow charts expose only the show/hide field here, but their flag below also
                // depends on MonitorValues, which this handler does not change.
                BaseDrawObject draw_flow = draw;
                switch (e.ChangedItem.Label)
                {
                    case "显隐":
                        // DEL characters (U+007F) in the entered text become spaces, and the trim
                        // on the next line then removes any that sit at either end.
                        draw_flow.ShowHidden = e.ChangedItem.Value.ToString().Replace('\u007F', ' ');
                        draw_flow.ShowHidden = draw_flow.ShowHidden.Trim();
                        break;
                    default:
                        break;
                }

                // No refresh of the action window follows for flow charts, unlike lines and
                // shapes.
                if ((draw_flow.MonitorValues == "") &&  (draw_flow.ShowHidden == ""))
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
            }
            
            //多边形
            if (draw.GraphType == GraphTypeCode.Polygon)
            {
                // Polygons keep their dynamic fields as names (edge colour, edge width,
                // visibility, fill colour), and the colour values are packed strings that are
                // parsed below.
                DrawPolygon draw_poly = (DrawPolygon)draw;
                switch (e.ChangedItem.Label)
                {
                    case "边缘色":
                        //字符串格式为#name#>65535#
                        //#选择的变量#选择的静态颜色#
                        string str = e.ChangedItem.Value.ToString();
                        // Parsing walks the string "#name#colour#" by repeatedly finding the next
                        // '#' and cutting off what came before it. For example, "#T1#255#" yields
                        // edgeColorName "T1" and newEdgeColor = Color.FromArgb(255).
                        int i_sharp = str.IndexOf('#');
                        if (i_sharp == 0)
                        {
                            // Dropping the leading '#' makes the next IndexOf find the separator
                            // that ends the name.
                            str = str.Remove(0, 1);
                            i_sharp = str.IndexOf('#');
                            // If the name is empty ("##...") or no second '#' exists, neither
                            // field is touched and the previous name stays.
                            if (i_sharp > 0)
                            {
                                draw_poly.edgeColorName = str.Substring(0, i_sharp);
                                str = str.Remove(0, i_sharp + 1);
                                i_sharp = str.IndexOf('#');
                                if (i_sharp > 0)
                                {
                                    // Color.FromArgb(int) reads the 32-bit value as packed alpha,
                                    // red, green and blue. Convert.ToInt32 throws on text that is
                                    // not a number, and that exception leaves the handler.
                                    draw_poly.newEdgeColor = Color.FromArgb(Convert.ToInt32(str.Substring(0, i_sharp)));
                                }
                                else
                                {
                                    // A name without a following colour part is discarded, while
                                    // the old newEdgeColor is kept.
                                    draw_poly.edgeColorName = "";
                                }
                            }
                        }
                        else
                        {
                            // Text that does not start with '#' clears the colour name, which
                            // removes the dynamic edge colour.
                            draw_poly.edgeColorName = "";
                        }
                        break;
                    case "边缘宽":
                        // Edge width and visibility are stored as entered, without trimming, so a
                        // value of only spaces counts as set in the flag check below.
                        draw_poly.edgeWidthName = e.ChangedItem.Value.ToString();
                        break;
                    case "可见":
                        draw_poly.visibleName = e.ChangedItem.Value.ToString();
                        break;
                    case "填充色":
                        //字符串格式为#name#>65535#
                        //#选择的变量#选择的静态颜色#
                        str = e.ChangedItem.Value.ToString();
                        // Same three-step parse as for the edge colour, writing FillColorName and
                        // newFillColor instead.
                        i_sharp = str.IndexOf('#');
                        if (i_sharp == 0)
                        {
                            str = str.Remove(0, 1);
                            i_sharp = str.IndexOf('#');
                            if (i_sharp > 0)
                            {
                                draw_poly.FillColorName = str.Substring(0, i_sharp);
                                str = str.Remove(0, i_sharp + 1);
                                i_sharp = str.IndexOf('#');
                                if (i_sharp > 0)
                                {
                                    draw_poly.newFillColor = Color.FromArgb(Convert.ToInt32(str.Substring(0, i_sharp)));
                                }
                                else
                                {
                                    draw_poly.FillColorName = "";
                                }
                            }
                        }
                        else
                        {
                            draw_poly.FillColorName = "";
                        }
                        break;
                }

                // Any one of the four names being non-empty marks the polygon as having an action.
                // No action-window refresh follows for polygons.
                if ( (draw_poly.edgeColorName == "")&&  (draw_poly.edgeWidthName == "")  &&  (draw_poly.visibleName == "")  &&  (draw_poly.FillColorName == ""))
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
            }
            //矩形和椭圆
            if ((draw.GraphType == GraphTypeCode.Rectangle) || (draw.GraphType == GraphTypeCode.Ellipse))
            {
                // Rectangles and ellipses share one block because every field they edit lives on
                // BaseDrawObject, so no cast is needed.
                BaseDrawObject draw_shape = draw;
                switch (e.ChangedItem.Label)
                {
                    case "水平表达式":
                        draw_shape.HExpression = e.ChangedItem.Value.ToString().Trim();
                        break;
                    case "向左":
                        draw_shape.ToLeftName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "向右":
                        draw_shape.ToRightName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最左":
                        draw_shape.MostLeftName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最右":
                        draw_shape.MostRightName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "垂直表达式":
                        draw_shape.VExpression = e.ChangedItem.Value.ToString().Trim();
                        break;
                    case "向上":
                        draw_shape.ToUpName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "向下":
                        draw_shape.ToDownName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最上":
                        draw_shape.MostUpName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最下":
                        draw_shape.MostDownName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "缩放表达式":
                        // The scaling group (expression, value range, percentage range, direction)
                        // is only offered to rectangles, ellipses and pictures.
                        draw_shape.ZExpression = e.ChangedItem.Value.ToString().Trim();
                        break;
                    case "最小时对应值":
                        draw_shape.MinValueName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最大时对应值":
                        draw_shape.MaxValueName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最小时占据百分比":
                        draw_shape.MinPercentName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最大时占据百分比":
                        draw_shape.MaxPercentName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "变化方向":
                        // The grid hands the enum value itself, so it is cast rather than parsed.
                        // In the flag test it is compared with 0, so the enum member with value
                        // zero counts as no direction.
                        draw_shape.ChangeDirectionName = (VisualGraph.ChangeDirection)e.ChangedItem.Value;
                        break;
                    case "显隐":
                        draw_shape.ShowHidden = e.ChangedItem.Value.ToString().Trim();
                        break;
                }

                // Any one movement, scaling or show/hide field that is set keeps bHaveAction true.
                if ((draw_shape.HExpression == "") && (draw_shape.ToLeftName == 0) && (draw_shape.ToRightName == 0) && (draw_shape.MostLeftName == 0) && (draw_shape.MostRightName == 0) &&
                    (draw_shape.VExpression == "") && (draw_shape.ToUpName == 0) && (draw_shape.ToDownName == 0) && (draw_shape.MostUpName == 0) && (draw_shape.MostDownName == 0) && (draw_shape.ZExpression == "") &&
                    (draw_shape.MinValueName == 0) && (draw_shape.MaxValueName == 0) && (draw_shape.MinPercentName == 0) && (draw_shape.MaxPercentName == 0) && (draw_shape.ChangeDirectionName == 0) &&
                    (draw_shape.ShowHidden == ""))
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
                // Unlike the line block, the fourth slot is named here, so scaling also appears
                // for rectangles and ellipses.
                m_actionWindow_propertyGrid_Update("", "水平移动", "垂直移动", "缩放", "显隐");
            }
            //动态文本
            if (draw.GraphType == GraphTypeCode.Text)
            {
                // Dynamic text keeps its bound expression in MonitorValues, and its digit counts
                // live on DrawText, which is reached by casting inside the cases.
                BaseDrawObject draw_text = draw;
                switch (e.ChangedItem.Label)
                {
                    case "文本":
                        // DEL characters become spaces, then the trim on the next line removes
                        // surrounding blanks.
                        draw_text.MonitorValues = e.ChangedItem.Value.ToString().Replace('\u007F', ' ');
                        draw_text.MonitorValues = draw_text.MonitorValues.Trim();
                        break;
                    case "显隐":
                        draw_text.ShowHidden = e.ChangedItem.Value.ToString().Replace('\u007F', ' ');
                        draw_text.ShowHidden = draw_text.ShowHidden.Trim();
                        break;
                    case "整数位数":
                        ((DrawText)draw_text).ZhengShu = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "小数位数":
                        ((DrawText)draw_text).XiaoShu = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    default:
                        break;
                }

                // Digit counts do not affect the flag; only a text expression or a show/hide value
                // makes the object count as having an action.
                if ((draw_text.MonitorValues == "") && (draw_text.ShowHidden == ""))
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
                // Dynamic text uses its own refresh routine, which this handler calls after every
                // change, including changes to the digit counts.
                m_actionWindow_propertyGrid_Update_Xiaoshu_ZhengShu();
            }
            //状态文本
            if (draw.GraphType == GraphTypeCode.StateText)
            {
                BaseDrawObject draw_stext = draw;
                switch (e.ChangedItem.Label)
                {
                    case "文本":
                        // For state text only the DEL replacement is applied to MonitorValues,
                        // with no trim, so surrounding spaces are kept and a value of only spaces
                        // counts as set.
                        draw_stext.MonitorValues = e.ChangedItem.Value.ToString().Replace('\u007F', ' ');
                        break;
                    case "显隐":
                        draw_stext.ShowHidden = e.ChangedItem.Value.ToString().Replace('\u007F', ' ');
                        draw_stext.ShowHidden = draw_stext.ShowHidden.Trim();
                        break;
                    default:
                        break;
                }

                // Either a state-text expression or a show/hide value keeps bHaveAction true.
                if ((draw_stext.MonitorValues == "") && (draw_stext.ShowHidden == ""))
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
                m_actionWindow_propertyGrid_Update_StateText();
            }
            //实时时钟
            if (draw.GraphType == GraphTypeCode.RTC)
            {
                // The real-time clock block is handled like state text: MonitorValues gets the DEL
                // replacement but is not trimmed, while ShowHidden is trimmed.
                BaseDrawObject draw_RTC = draw;
                switch (e.ChangedItem.Label)
                {
                    case "文本":
                        draw_RTC.MonitorValues = e.ChangedItem.Value.ToString().Replace('\u007F', ' ');
                        break;
                    case "显隐":
                        draw_RTC.ShowHidden = e.ChangedItem.Value.ToString().Replace('\u007F', ' ');
                        draw_RTC.ShowHidden = draw_RTC.ShowHidden.Trim();
                        break;
                    default:
                        break;
                }

                if ((draw_RTC.MonitorValues == "") && (draw_RTC.ShowHidden == ""))
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
                m_actionWindow_propertyGrid_Update_RTC();
            }
            //程序信息
            if (draw.GraphType == GraphTypeCode.MixProginfo)
            {
                // For program-info objects, the monitored task number is cast to DrawMixProginfo
                // and parsed with int.Parse, which throws on non-numeric text.
                BaseDrawObject draw_MixProginfo = draw;
                switch (e.ChangedItem.Label)
                {
                    case "显隐":
                        draw_MixProginfo.ShowHidden = e.ChangedItem.Value.ToString().Replace('\u007F', ' ');
                        draw_MixProginfo.ShowHidden = draw_MixProginfo.ShowHidden.Trim();
                        break;
                    case "监视的任务号":
                        ((DrawMixProginfo)draw_MixProginfo).nTaskDis = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    default:
                        break;
                }

                // Only show/hide decides the flag here, so changing the task number alone never
                // marks an action.
                if ((draw_MixProginfo.ShowHidden == ""))
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
                m_actionWindow_propertyGrid_Update_DrawMixProginfo();
            }
            //输入输出
            if (draw.GraphType == GraphTypeCode.MixInput)
            {
                // Input/output objects expose show/hide alone, so the flag is simply whether that
                // field is non-empty.
                BaseDrawObject draw_MixInput = draw;
                switch (e.ChangedItem.Label)
                {
                    case "显隐":
                        draw_MixInput.ShowHidden = e.ChangedItem.Value.ToString().Replace('\u007F', ' ');
                        draw_MixInput.ShowHidden = draw_MixInput.ShowHidden.Trim();
                        break;
                    default:
                        break;
                }

                if ((draw_MixInput.ShowHidden == ""))
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
                m_actionWindow_propertyGrid_Update_DrawMixInput();
            }
            //变色按钮
            if (draw.GraphType == GraphTypeCode.VarButton)
            {
                // The colour-changing button stores its linked variable in MonitorValues, so
                // either that variable or show/hide gives it an action. No refresh call follows.
                BaseDrawObject draw_varButton = draw;
                switch (e.ChangedItem.Label)
                {
                    case "显隐":
                        draw_varButton.ShowHidden = e.ChangedItem.Value.ToString().Replace('\u007F', ' ');
                        draw_varButton.ShowHidden = draw_varButton.ShowHidden.Trim();
                        break;
                    case "变色关联变量":
                        draw_varButton.MonitorValues = e.ChangedItem.Value.ToString().Replace('\u007F', ' ');
                        draw_varButton.MonitorValues = draw_varButton.MonitorValues.Trim();
                        break;
                    default:
                        break;
                }

                if ((draw_varButton.MonitorValues == "") && (draw_varButton.ShowHidden == ""))
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
            }
            //图片
            if (draw.GraphType == GraphTypeCode.Pic)
            {
                // Pictures take the same movement, scaling and show/hide fields as rectangles, but
                // through a DrawPic cast.
                DrawPic draw_pic = (DrawPic)draw;

                switch (e.ChangedItem.Label)
                {
                    case "水平表达式":
                        draw_pic.HExpression = e.ChangedItem.Value.ToString().Trim();
                        break;
                    case "向左":
                        draw_pic.ToLeftName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "向右":
                        draw_pic.ToRightName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最左":
                        draw_pic.MostLeftName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最右":
                        draw_pic.MostRightName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "垂直表达式":
                        draw_pic.VExpression = e.ChangedItem.Value.ToString().Trim();
                        break;
                    case "向上":
                        draw_pic.ToUpName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "向下":
                        draw_pic.ToDownName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最上":
                        draw_pic.MostUpName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最下":
                        draw_pic.MostDownName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "缩放表达式":
                        draw_pic.ZExpression = e.ChangedItem.Value.ToString().Trim();
                        break;
                    case "最小时对应值":
                        draw_pic.MinValueName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最大时对应值":
                        draw_pic.MaxValueName = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最小时占据百分比":
                        draw_pic.MinPercentName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "最大时占据百分比":
                        draw_pic.MaxPercentName = uint.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "变化方向":
                        draw_pic.ChangeDirectionName = (VisualGraph.ChangeDirection)e.ChangedItem.Value;
                        break;
                    case "显隐":
                        draw_pic.ShowHidden = e.ChangedItem.Value.ToString().Trim();
                        break;
                    default:
                        break;
                }
                //保存动作
                if ((draw_pic.HExpression == "") && (draw_pic.ToLeftName == 0) && (draw_pic.ToRightName == 0) && (draw_pic.MostLeftName == 0) && (draw_pic.MostRightName == 0) &&
                    (draw_pic.VExpression == "") && (draw_pic.ToUpName == 0) && (draw_pic.ToDownName == 0) && (draw_pic.MostUpName == 0) && (draw_pic.MostDownName == 0) && (draw_pic.ZExpression == "") &&
                    (draw_pic.MinValueName == 0) && (draw_pic.MaxValueName == 0) && (draw_pic.MinPercentName == 0) && (draw_pic.MaxPercentName == 0) && (draw_pic.ChangeDirectionName == 0) &&
                    (draw_pic.ShowHidden == ""))
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
                // Which action groups are refreshed depends on the product type: "ConfigereCNC"
                // gets all four dynamic groups, types starting with "M" get show/hide only, and
                // any other type gets no refresh call.
                if (ProductType_Select.ProductType.Equals("ConfigereCNC"))
                {
                    m_actionWindow_propertyGrid_Update("", "水平移动", "垂直移动", "缩放", "显隐");
                }
                else if (ProductType_Select.ProductType.StartsWith("M"))
                {
                    // The same property edits are still stored for "M" products even though only
                    // show/hide is refreshed.
                    m_actionWindow_propertyGrid_Update("", "", "", "", "显隐");
                }
            }
            //仪表控件
            if (draw.GraphType == GraphTypeCode.Meter)
            {
                // Meters bind one variable plus the variable values at the dial's maximum and
                // minimum. int.Parse throws on non-numeric text for either limit.
                DrawMeter draw_meter = (DrawMeter)draw;

                switch (e.ChangedItem.Label)
                {
                    case "关联的变量名":
                        draw_meter.MonitorValues = e.ChangedItem.Value.ToString().Trim();
                        break;
                    case "表盘最大时的变量值":
                        draw_meter.MaxDuiYing = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                    case "表盘最小时的变量值":
                        draw_meter.MinDuiYing = int.Parse(e.ChangedItem.Value.ToString().Trim());
                        break;
                }

                // Only the bound variable decides the meter's flag; the two limits may be set
                // without making it an action.
                if (draw_meter.MonitorValues == "")
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
                // Only the first label slot is named for meters, and it is refreshed after every
                // meter edit.
                m_actionWindow_propertyGrid_Update("仪表变量", "", "", "", "");
            }
            //曲线控件
            if (draw.GraphType == GraphTypeCode.Curve)
            {
                // For curves, only the curve variable row is read, and the flag follows whether it
                // is empty.
                DrawCurve draw_curve = (DrawCurve)draw;

                switch (e.ChangedItem.Label)
                {
                    case "曲线变量":
                        draw_curve.MonitorValues = e.ChangedItem.Value.ToString().Trim();
                        break;
                }

                if (draw_curve.MonitorValues == "")
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
            }
            //可编辑轴标
            if (draw.GraphType == GraphTypeCode.LineEdit)
            {
                // The editable axis label keeps its data variable in eventContent2, and that field
                // alone drives the flag.
                DrawLineEdit draw_tableEdit = (DrawLineEdit)draw;

                switch (e.ChangedItem.Label)
                {
                    case "设置数据变量":
                        draw_tableEdit.eventContent2 = e.ChangedItem.Value.ToString().Trim();
                        break;
                }
                // The data-type row is accepted only when the product type starts with "M". For
                // other products a change to that row is ignored here.
                if (ProductType_Select.ProductType.StartsWith("M"))
                {
                    switch (e.ChangedItem.Label)
                    {
                        case "类型":
                            // The enum arrives already typed from the grid, so it is cast
                            // directly.
                            draw_tableEdit.EditDateTypeName = (VisualGraph.EditDateType)e.ChangedItem.Value;
                            break;
                        default:
                            break;
                    }
                }
                if (draw_tableEdit.eventContent2 == "")
                {
                    draw.bHaveAction = false;
                }
                else
                {
                    draw.bHaveAction = true;
                }
            }
        }

        //更改PorpertyValueChanged中自定义动作属性时弹出变量窗口
        private object CustomActionItem_OnClick(object sender, EventArgs e)
        {
            // The sender is the grid's descriptor for the clicked row. Its CustomProperty is read
            // and written directly, and its Value is also what this method returns.
            CustomProperty cp = ((CustomProperty.CustomPropertyDescriptor)sender).CustomProperty;
            VarForm form = new VarForm();
            //如果是多边形边缘颜色和填充色属性直接按原方式处理
            if (cp.Name == "填充色" || cp.Name == "边缘色")
            {
                // Polygon colour rows are not edited through VarForm. The form created above is
                // disposed unused, and the current value is returned unchanged.
                form.Dispose();
                return cp.Value;
            }

            // The dialog opens on the current expression and the list of devices, with its
            // fill-colour part hidden.
            form.VarExpress = cp.Value.ToString();
            form.actionList(DeviceFormList);
            form.SetFillColorVisible(false);

            // ShowDialog blocks until the user closes the form, so the result checked below is
            // final.
            form.ShowDialog();

            // Only OK copies the edited expression back. Cancel or close leaves cp.Value as it
            // was, so the same old text is returned.
            if (form.DialogResult == DialogResult.OK)
            {
                cp.Value = form.VarExpress;
            }
            form.Dispose();

            return cp.Value;
        }

        //设置文本状态不同值状态的转换
        private object CustomActionItem_StateText_OnClick(object sender, EventArgs e)
        {
            
            CustomProperty cp = ((CustomProperty.CustomPropertyDescriptor)sender).CustomProperty;


            // State-text rows use a separate dialog that receives only the current value, with no
            // device list.
            StateTextForm form = new StateTextForm();
            form.VarExpress = cp.Value.ToString();
            form.ShowDialog();

            if (form.DialogResult == DialogResult.OK)
            {
                cp.Value = form.VarExpress;
            }
            form.Dispose();

            // The return is the new text on OK and the previous text otherwise. The grid edit then
            // reaches propertyGrid_PropertyValueChanged under the "文本" label.
            return cp.Value;
        }

        //更改PorpertyValueChanged可编辑文本属性
        private object CustomLineEditItem_OnClick(object sender, EventArgs e)
        {
            CustomProperty cp = ((CustomProperty.CustomPropertyDescriptor)sender).CustomProperty;

            // LineEditForm gets the current data variable and the device list. Its result feeds
            // the "设置数据变量" row, which the handler stores in eventContent2.
            LineEditForm form = new LineEditForm();
            form.LineEditVar = cp.Value.ToString();
            form.LineEditList(DeviceFormList);
            form.ShowDialog();

            if (form.DialogResult == DialogResult.OK)
            {
                cp.Value = form.LineEditVar;
            }
            form.Dispose();

            return cp.Value;
        }

        /// <summary>
        /// An event string has the form "#action#content#value#", with the value empty for actions
        /// other than setting a variable. It is split into the dialog's three fields, and a new
        /// string is built from them on OK. Malformed input shows a message and returns the old
        /// value without opening the dialog.
        /// </summary>
        private object CustomEventItem_OnClick(object sender, EventArgs e)
        {
            CustomProperty cp = ((CustomProperty.CustomPropertyDescriptor)sender).CustomProperty;

            EventSetupForm form = new EventSetupForm();

            string str = cp.Value.ToString();
            //创建新方法时，事件默认为空#
            if (str == "")
            {
                // An empty value means a new event. All three fields start blank, and InitVar is
                // set true before the dialog opens, whereas a parsed existing event sets it false.
                form.sComboBoxContent = "";
                form.sComboBoxContent2 = "";
                form.sValue = "";
                VisualGraph.SysFlag.InitVar = true;
            }
            else
            {
                if (str.Length > 0)
                {
                    // The first character must be '#'. The action name then runs up to the second
                    // '#', so "#A#B#V#" gives sComboBoxContent "A" and leaves "B#V#".
                    int i_sharp = str.IndexOf('#');
                    if (i_sharp == 0)
                    {
                        str = str.Remove(0, 1);
                        i_sharp = str.IndexOf('#');
                        if (i_sharp > 0)
                        {
                            form.sComboBoxContent = str.Substring(0, i_sharp);
                            str = str.Remove(0, i_sharp + 1);
                        }
                        else
                        {
                            // An empty action ("##...") or a missing second '#' ends here, before
                            // the dialog is shown.
                            MessageBox.Show("事件字符串格式错误!");
                            // On a badly formed string the old value is returned without showing
                            // the dialog.
                            form.Dispose();
                            return cp.Value;
                        }
                    }
                    else
                    {
                        MessageBox.Show("事件字符串格式错误!");
                        form.Dispose();
                        return cp.Value;
                    }

                    // The event content must be non-empty and end with a '#'. From "B#V#" this
                    // takes "B" and leaves "V#".
                    i_sharp = str.IndexOf('#');
                    if (i_sharp > 0)
                    {
                        form.sComboBoxContent2 = str.Substring(0, i_sharp);
                        str = str.Remove(0, i_sharp + 1);
                    }
                    else
                    {
                        MessageBox.Show("事件字符串格式错误,没有选择事件内容!");
                        form.Dispose();
                        return cp.Value;
                    }
                    // An empty remainder, as in "#A#B#", means no value.
                    if (str != "")
                    {
                        // A remainder that starts with '#' (the "##" tail written below for
                        // actions without a value) has '#' at index 0. sValue is then not assigned
                        // and keeps whatever the form holds.
                        i_sharp = str.IndexOf('#');
                        if (i_sharp > 0)
                        {
                            form.sValue = str.Substring(0, i_sharp);
                            str = str.Remove(0, i_sharp + 1);
                            if (str != "")
                            {
                                // Extra text after the value's closing '#' only produces a
                                // warning; the parsed fields are still used and the dialog still
                                // opens.
                                MessageBox.Show("事件字符串格式错误!");
                            }
                        }
                    }
                    else
                    {
                        form.sValue = "";
                    }
                }
                // Marks the dialog as editing an existing event rather than creating one.
                VisualGraph.SysFlag.InitVar = false;
            }

            form.ShowDialog();

            if (form.DialogResult == DialogResult.OK)
            {
                // Confirming with no action selected clears the event entirely.
                if (form.sComboBoxContent == "")
                {
                    cp.Value = "";
                }
                else
                {
                    // An action without content is rejected, and the old value is kept rather than
                    // the half-filled dialog result.
                    if (form.sComboBoxContent2 == "")
                    {
                        MessageBox.Show("没有选择事件内容!");
                        form.Dispose();
                        return cp.Value;
                    }

                    // Only the "设置变量值" action carries a value, and it must not be empty. For
                    // example, action A, content B and value V become "#A#B#V#".
                    if (form.sComboBoxContent == "设置变量值")
                    {
                        if (form.sValue == "")
                        {
                            MessageBox.Show("没有设定变量串!");
                            form.Dispose();
                            return cp.Value;
                        }
                        cp.Value = "#" + form.sComboBoxContent + "#" + form.sComboBoxContent2 + "#" + form.sValue + "#";
                    }
                    else
                    {
                        // Other actions are written with an empty value slot, for example
                        // "#A#B##". The parser above reads that back as A and B, with a trailing
                        // "#" that holds no value.
                        cp.Value = "#" + form.sComboBoxContent + "#" + form.sComboBoxContent2 + "##";
                    }
                }
            }
            // After Cancel, cp.Value is still the original string, so the row keeps its old event.
            form.Dispose();

            return cp.Value;
        }
        #endregion

        #region  创建工具菜单
        // 工具条点击菜单处理
        private void ToolTreeWindow_MouseDown(Object sender, MouseEventArgs e)
        {
            // Tool selection is ignored unless bForm类型_Activated equals 1. Only a left press with
            // an open editor continues.
            if (bForm类型_Activated != 1)
                return;
            if (e.Button == MouseButtons.Left)
            {
                if (frmedit != null)
                {
                    System.Drawing.Point p = new Point(e.X, e.Y);
                    // The node is found at the mouse-down position, so the press itself selects
                    // the tool without waiting for a click event.
                    TreeNode tn = m_toolWindow.ToolTreeWindow.GetNodeAt(p);

                    if (tn != null)
                    {
                        // Each tool node's display text maps to one command on the editor; text
                        // with no case, such as a group heading, does nothing.
                        switch (tn.Text)
                        {
                            //从工具条选择光标
                            case "指针":
                                frmedit.CommandPointer();
                                break;
                            case "线段":
                                frmedit.CommandLine();
                                break;
                            case "多边形":
                                frmedit.CommandPoly();
                                break;
                            case "圆形":
                                frmedit.CommandCircle();
                                break;
                            case "矩形":
                                frmedit.CommandRectangle();
                                break;
                            case "图片":
                                frmedit.CommandPic();
                                break;
                            case "文本":
                                frmedit.CommandText();
                                break;
                            case "输入输出":
                                frmedit.CommandMixInput();
                                break;
                            case "程序信息":
                                frmedit.CommandMixProginfo();
                                break;
                            case "变色按钮":
                                frmedit.CommandVarButton();
                                break;
                            case "状态文本":
                                frmedit.CommandStateText();
                                break;
                            case "时钟":
                                frmedit.CommandRTC();
                                break;
                            case "按钮":
                                frmedit.CommandButton();
                                break;
                            case "数据编辑":
                                frmedit.CommandLineEdit();
                                break;
                            case "报警":
                                frmedit.CommandAlarmlist();
                                break;
                            case "曲线":
                                frmedit.CommandCurve();
                                break;
                            case "仪表":
                                frmedit.CommandMeter();
                                break;
                            case "刻度条":
                                frmedit.CommandArticleScale();
                                break;
                        }
                    }
                }
            }
        }
        #endregion

        #region   工程树控件菜单
        /// <summary>
        /// Right-clicking a project tree node chooses the context menu that node will show, based
        /// on its own text and then on its parent's text.
        /// </summary>
        private void solutionwindow_MouseDown(Object sender, MouseEventArgs e)
        {
            // Any mouse button in the tree first requires an open project; with an empty path,
            // only the prompt is shown.
            if (myProjectPath == "")
            {
                MessageBox.Show("请新建一个工程", "重要提示");
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                System.Drawing.Point p = new Point(e.X, e.Y);
                // Only right presses on an actual node go on; a press on empty space leaves every
                // menu unchanged.
                TreeNode tn = m_solutionExplorer.solutionwindow.GetNodeAt(p);
                if (tn != null)
                {
                    // The two top-level group nodes get their "new" menus from their own text.
                    switch (tn.Text)
                    {
                        case "画面编辑":
                            tn.ContextMenuStrip = contextMenuStripnewkj;
                            break;
                        case "设备程序":
                            tn.ContextMenuStrip = contextMenuStripnew;
                            break;
                    }
                    // Selecting the node on right press means the menu's actions can read
                    // SelectedNode as the node that was clicked.
                    m_solutionExplorer.solutionwindow.SelectedNode = tn;

                    //当父节点为“画面编辑时”
                    if (tn.Parent != null)
                    {
                        // Parent checks run after the text checks, so a child of a group gets its
                        // group's item menu. A child named like a group still ends with the item
                        // menu.
                        if (tn.Parent.Text == "画面编辑")
                        {
                            tn.ContextMenuStrip = contextMenuEditForm;
                        }
                        //当父节点为“设备程序时菜单”
                        if (tn.Parent.Text == "设备程序")
                        {
                            tn.ContextMenuStrip = contextMenuProg;
                        }
                        //当父节点为“数据变量时”
                        if (tn.Parent.Text == "数据变量")
                        {
                            // Items under the data-variable group get the device-viewing menu;
                            // nodes matching none of these texts keep whatever menu they already
                            // had.
                            tn.ContextMenuStrip = contextMenuStripdevicelook;
                        }
                    }
                }
            }
        }
        #endregion

    }
}
