/*
 * This partial of mainForm keeps track of the open document windows by their title text: screen
 * editors (FormEdit in editFormList), device and variable windows (virtualForm in DeviceFormList)
 * and program windows (TC45prog in m_TC45progFormList). It finds or creates them and picks unused
 * default names for new ones. The lookup methods store the window they find in shared fields
 * (frmedit, DevForm, m_currTC45progForm), which the toolbar and property-grid handlers then read.
 * The constructor docks the tool windows and wires their events, and it hooks Application.Idle so
 * SetStateOfControls runs whenever the message loop goes idle. A system timer keeps the toolbox
 * selection and the property grid in step with flags in BaseDrawTool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using VisualGraph;
using iScadaBasic;

namespace iScadaEdit
{
    public partial class mainForm : Form
    {

        ProjectConfig mProjectConfig = new ProjectConfig();

        /// <summary>
        /// Open program windows, searched by title in ShowTC45ProgForm.
        /// </summary>
        List<TC45prog> m_TC45progFormList = new List<TC45prog>();

        /// <summary>
        /// A value of 1 lets SetStateOfControls enable the screen-editing buttons; any other value
        /// disables select-all, align and edit buttons together.
        /// </summary>
        private int bForm类型_Activated = 1;


        //查询软件是否已打开该文件，如果没有打开，则返回false
        public bool ShowForm(string sFormname)
        {
            // Only an exact title match counts. A hit stores the window in frmedit but does not
            // bring it forward; a miss leaves frmedit unchanged and returns false.
            bool exist = false;
            foreach (FormEdit frm in editFormList)
            {
                if (sFormname == frm.Text)
                {
                    frmedit = frm;
                    exist = true;
                    break;
                }
            }
            if (exist == false) return false;//表示没有打开
            return true;
        }


        //判断
        public bool ShowDevForm(string sFormname)
        {
            // Same exact-title search over device windows; a hit stores the window in DevForm, a
            // miss leaves DevForm as it was.
            bool exist = false;
            foreach (virtualForm frm in DeviceFormList)
            {
                if (frm.Text == sFormname)
                {
                    DevForm = frm;
                    exist = true;
                    break;
                }
            }
            if (exist == false) return false;//表示没有打开
            return true;
        }
        //判断 TC45Prog窗体
        public bool ShowTC45ProgForm(string sFormname)
        {
            // A hit stores the program window in m_currTC45progForm, which becomes the current
            // program window; a miss returns false without changing it.
            bool exist = false;
            foreach (TC45prog frm in m_TC45progFormList)
            {
                if (sFormname == frm.Text)
                {
                    m_currTC45progForm = frm;
                    exist = true;
                    break;
                }
            }
            if (exist == false) return false;//表示没有打开
            return true;
        }

        //查询软件是否已打开该文件，如果没有打开，则新建新的窗体
        public bool LookOrCreateForm(string sFormname)
        {
            bool exist = false;
            foreach (FormEdit frm in editFormList)
            {
                // The whole window title must match, as in ShowForm, so "Form1" never finds "Form12".
                if (frm.Text == sFormname)
                {
                    frmedit = frm;
                    // Showing it again in dockPanel1 activates the already open tab instead of
                    // opening a second copy.
                    frmedit.Show(dockPanel1);
                    exist = true;
                    break;
                }
            }
            if (exist == false)
            {
                // A new editor is created only for names containing "Form" or "开机画面". Any other
                // unknown name returns false and opens nothing. For example, "Form3" not yet open
                // creates a Form3 editor and still returns false.
                if (sFormname.Contains("Form") || sFormname.Contains("开机画面"))
                    NewFormEdit(sFormname);
                return false;//表示没有打开，创建
            }
            return true;
        }

        //设备
        private IDockContent FindDeviceDocument(string text)
        {
            // Returns the first device window whose title matches exactly, or null; CreateFormName
            // uses it to test whether a name is taken.
            foreach (virtualForm content in DeviceFormList)
            {
                if (content.Text == text)
                    return content;
            }
            return null;
        }

        //画面
        private IDockContent FindDocument(string text)
        {
            // Returns the first open screen editor with exactly this title, or null.
            foreach (FormEdit content in editFormList)
            {
                if (content.Text == text)
                    return content;
            }
            return null;
        }


        /// <summary>
        /// The argument only picks which kind of name to generate; the result is the first
        /// candidate not used by an open window of that kind. Any other argument returns the
        /// literal string "error".
        /// </summary>
        public string CreateFormName(string name)
        {

            if (name.Contains("画面编辑"))
            {
                // Screen names count up from Form1. With Form1 and Form2 open the loop returns
                // Form3; if only Form2 is open it returns Form1.
                int i = 1;
                string str = "Form" + i.ToString();
                while (FindDocument(str) != null)
                {
                    i++;
                    str = "Form" + i.ToString();
                }
                return str;
            }

            // This branch needs exact equality, while the other kinds only need the text to
            // contain their keyword.
            if (name == "内存变量")
            {
                int i = 1;
                string str = "内存变量";
                // A name already taken gets the next number, e.g. 内存变量2.
                while (FindDeviceDocument(str) != null)
                {
                    i++;
                    str = "内存变量" + i.ToString();
                    continue;
                }
                return str;
            }

            if (name.Contains("设备变量"))
            {
                int i = 1;
                // The first device variable window gets the bare name 设备变量, and later ones get
                // 设备变量2, 设备变量3 and so on. Both this kind and the memory variable kind are checked
                // against DeviceFormList.
                string str = "设备变量";
                while (FindDeviceDocument(str) != null)
                {
                    i++;
                    str = "设备变量" + i.ToString();
                    continue;
                }
                return str;
            }
            if (name.Contains("设备程序"))
            {
                int i = 1;
                // Program names start numbered at 程序1 and are checked against open program windows
                // through FindTC45ProgDocument.
                string str = "程序" + i.ToString();
                while (FindTC45ProgDocument(str) != null)
                {
                    i++;
                    str = "程序" + i.ToString();
                }
                return str;
            }
            return "error";
        }

        //根据当前选择设置工具按钮的可用状态
        public void SetStateOfControls()
        {
            // The context menu is usable only while the current screen has at least one selected
            // drawing object; with no current editor it is disabled.
            if (frmedit != null)
            {
                bool hasSelection = frmedit.drawArea.Document.SelectedDrawObjectList.Count > 0;
                contextMenuStrip1.Enabled = hasSelection;
            }
            else
            {
                contextMenuStrip1.Enabled = false;
            }

            if (editFormList.Count > 0)
            {
                try
                {
                    // Select-all depends only on the window-type flag, not on whether anything is
                    // selected.
                    toolStripButton_SelectAll.Enabled = bForm类型_Activated == 1;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "frmedit.Controls[0].Controls[0].Controls[0].Controls.Count");
                }

                // Aligning needs at least two selected objects: a selection of two enables the six
                // align buttons, a selection of one disables them. The edit buttons need only one.
                SetAlignButtonsEnabled(bForm类型_Activated == 1 && frmedit.drawArea.Document.SelectedDrawObjectList.Count > 1);
                SetEditButtonsEnabled(bForm类型_Activated == 1 && frmedit.drawArea.Document.SelectedDrawObjectList.Count > 0);

                // With more than one screen open and objects in the shared copy buffer, the edit
                // buttons are turned back on even with nothing selected, so a copy from one screen
                // can be pasted into another. This also enables Delete, Copy and the ordering
                // buttons.
                if (bForm类型_Activated == 1 && editFormList.Count > 1 && DrawDoc._CopyObjectList.Count != 0)
                {
                    SetEditButtonsEnabled(true);
                }

                // Runs last so that a non-1 window-type flag overrides everything enabled above.
                if (bForm类型_Activated != 1)
                {
                    toolStripButton_SelectAll.Enabled = false;
                    SetAlignButtonsEnabled(false);
                    SetEditButtonsEnabled(false);
                }
            }
            else
            {
                // With no screen editor open, every selection-dependent button is disabled.
                toolStripButton_SelectAll.Enabled = false;
                SetAlignButtonsEnabled(false);
                SetEditButtonsEnabled(false);
            }
        }

        /// <summary>
        /// Switches the six alignment buttons together.
        /// </summary>
        private void SetAlignButtonsEnabled(bool enabled)
        {
            toolStripButton_AlignLeft.Enabled = enabled;
            toolStripButton_AlignCenter.Enabled = enabled;
            toolStripButton_AlignRight.Enabled = enabled;
            toolStripButton_AlignTop.Enabled = enabled;
            toolStripButton_AlignMiddle.Enabled = enabled;
            toolStripButton_AlignBottom.Enabled = enabled;
        }

        /// <summary>
        /// Switches delete, copy, paste and the two z-order buttons together.
        /// </summary>
        private void SetEditButtonsEnabled(bool enabled)
        {
            toolStripButton_Delete.Enabled = enabled;
            toolStripButton_Copy.Enabled = enabled;
            toolStripButton_Paste.Enabled = enabled;
            toolStripButton_BringForward.Enabled = enabled;
            toolStripButton_SendBackward.Enabled = enabled;
        }



        public mainForm()
        {
            InitializeComponent();

            // The tool windows are created and docked in this order into dockPanel1. The property
            // window is shown again after the dock proportions are set.
            m_solutionExplorer = new Solution();
            m_solutionExplorer.Show(dockPanel1);
            m_toolWindow = new ToolboxWindow();
            m_toolWindow.Show(dockPanel1);
            m_TC45ProgOrderWindow = new TC45ProgOrder();
            m_TC45ProgOrderWindow.Show(dockPanel1);
            m_solutionExplorer.Show(dockPanel1);
            m_propertyWindow = new Property();
            m_propertyWindow.Show(dockPanel1);
            m_outputWindow = new OutputWindow();
            m_outputWindow.Show(dockPanel1);
            m_actionWindow = new Action();
            m_actionWindow.Show(dockPanel1);

            m_eventWindow = new Event();
            m_eventWindow.Show(dockPanel1);

            // Products whose type string starts with "M" hide the help-document menu item.
            if (ProductType_Select.ProductType.StartsWith("M"))
            {
                this.帮助文档ToolStripMenuItem.Visible = false;
            }
            // The left, right and bottom dock areas take 15%, 15% and 10% of the panel.
            this.dockPanel1.DockLeftPortion = 0.15;//设置停靠工具条的宽度
            this.dockPanel1.DockRightPortion = 0.15;
            this.dockPanel1.DockBottomPortion = 0.1;
            this.m_propertyWindow.Show(this.dockPanel1);
            // Starts with the selection tool highlighted in the toolbox.
            this.m_toolWindow.XuanZhong_SelectionTool();

            // Edits in the event, action and property grids are routed to handlers in this form,
            // which write the values back to the selected drawing object or device.
            this.m_eventWindow.GetEventProperty.PropertyValueChanged += new
             PropertyValueChangedEventHandler(GetEventProperty_PropertyValueChanged);

            this.m_actionWindow.propertyGrid.PropertyValueChanged +=
                new PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            this.m_propertyWindow.propertyGrid.PropertyValueChanged +=
               new PropertyValueChangedEventHandler(this.GetpropertyGrid_PropertyValueChanged);
            m_solutionExplorer.solutionwindow.MouseClick += new MouseEventHandler(this.solutionwindow_MouseClick);
            m_solutionExplorer.solutionwindow.MouseDown += new MouseEventHandler(this.solutionwindow_MouseDown);
            m_solutionExplorer.solutionwindow.MouseDoubleClick += new MouseEventHandler(this.solutionwindow_MouseDoubleClick);
            m_toolWindow.ToolTreeWindow.MouseDown += new MouseEventHandler(ToolTreeWindow_MouseDown);

            m_TC45ProgOrderWindow.ToolTreeWindow.MouseDown += new MouseEventHandler(TC45ProgOrderWindow_MouseDown);
            m_TC45ProgOrderWindow.ToolTreeWindow.MouseUp += new MouseEventHandler(TC45ProgOrderWindow_MouseUp);

            myProjectPath = "";
            // SetStateOfControls is re-run on every idle pass rather than after each individual
            // change, so button states follow any selection change.
            Application.Idle += (o, a) => SetStateOfControls();
        }

        private void timer_Sys_Tick(object sender, EventArgs e)
        {
            // Counts timer ticks.
            tSys++;

            // The toolbox is updated only when the drawing tool actually changes, and only when it
            // changes back to Selection. Remembering the last tool stops the toolbox from being
            // reselected on every tick.
            if (BaseDrawTool.CurrentDrawTool != _DrawTool_last)
            {          
                if (BaseDrawTool.CurrentDrawTool == DrawToolEnum.Selection)
                {
                    this.m_toolWindow.XuanZhong_SelectionTool();
                }
                _DrawTool_last = BaseDrawTool.CurrentDrawTool;
            }


            // The flag is set from BaseDrawTool and cleared before the refresh, so each request
            // causes one property-grid refresh.
            if (BaseDrawTool.bRefresh_m_propertyWindow == true)
            {
                BaseDrawTool.bRefresh_m_propertyWindow = false;
                this.m_propertyWindow.propertyGrid.Refresh();
            }

            // Passes the main window's position and size to the static TC45prog side on every
            // tick.
            TC45prog.Update_mainFormLocation(this.Location, this.Size);

        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Key events reach the program windows through static TC45prog handlers, after the
            // form's normal processing.
            TC45prog.mainForm_OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            TC45prog.mainForm_OnKeyUp(e);
        }

        private void GetpropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The device cases all find the device window whose title equals the selected tree
            // node, then the DeviceManage in it whose DeviceName equals that same title. They
            // write the new value there and stop at the first match.
            switch (e.ChangedItem.Label)
            { 
                // ConnectionString, UserDriverName and OpcServerName all write to DeviceAddr, so
                // the last one edited wins.
                case "ConnectionString":
                    foreach (virtualForm frm in DeviceFormList)
                    {
                        if (frm.Text.Equals(this.m_solutionExplorer.solutionwindow.SelectedNode.Text))
                        {
                            foreach (DeviceManage dm in frm.DeviceList)
                            {
                                if (dm.DeviceName.Equals(frm.Text))
                                {
                                    dm.DeviceAddr = e.ChangedItem.Value.ToString();
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    break;
                case "UserDriverName":
                    foreach (virtualForm frm in DeviceFormList)
                    {
                        if (frm.Text.Equals(this.m_solutionExplorer.solutionwindow.SelectedNode.Text))
                        {
                            foreach (DeviceManage dm in frm.DeviceList)
                            {
                                if (dm.DeviceName.Equals(frm.Text))
                                {
                                    dm.DeviceAddr = e.ChangedItem.Value.ToString();
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    break;

                // UserDriverInfo is stored in Rename, not DeviceAddr.
                case "UserDriverInfo":
                    foreach (virtualForm frm in DeviceFormList)
                    {
                        if (frm.Text.Equals(this.m_solutionExplorer.solutionwindow.SelectedNode.Text))
                        {
                            foreach (DeviceManage dm in frm.DeviceList)
                            {
                                if (dm.DeviceName.Equals(frm.Text))
                                {
                                    dm.Rename = e.ChangedItem.Value.ToString();
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    break;
                case "OpcServerName":
                    foreach (virtualForm frm in DeviceFormList)
                    {
                        if (frm.Text.Equals(this.m_solutionExplorer.solutionwindow.SelectedNode.Text))
                        {
                            foreach (DeviceManage dm in frm.DeviceList)
                            {
                                if (dm.DeviceName.Equals(frm.Text))
                                {
                                    dm.DeviceAddr = e.ChangedItem.Value.ToString();
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    break;
                case "RefreshTime":
                    foreach (virtualForm frm in DeviceFormList)
                    {
                        if (frm.Text.Equals(this.m_solutionExplorer.solutionwindow.SelectedNode.Text))
                        {
                            foreach (DeviceManage dm in frm.DeviceList)
                            {
                                if (dm.DeviceName.Equals(frm.Text))
                                {
                                    // Zero or a negative value is replaced by 1 and a warning is
                                    // shown; for example, entering -5 stores 1, while 3 is stored
                                    // as 3.
                                    int refreshTime = Convert.ToInt32(e.ChangedItem.Value);
                                    if (refreshTime <= 0)
                                    {
                                        MessageBox.Show(" 刷新时间不能小于1s");
                                        dm.RefreshTime = 1;
                                    }
                                    else
                                    {
                                        dm.RefreshTime = Convert.ToInt32(e.ChangedItem.Value);
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    break;
            }

            // Height and width edits with nothing selected are reported as having no effect; the
            // drawing area is still refreshed after this. A device edit with no screen open ends here.
            if (this.frmedit == null) return;
            if (this.frmedit.drawArea.Document.SelectedDrawObjectList.Count <= 0)
            {
                if (e.ChangedItem.Label == "高度")
                {
                    MessageBox.Show("修改无效", "提示");
                }
                if (e.ChangedItem.Label == "宽度")
                {
                    MessageBox.Show("修改无效", "提示");
                }
            }

            // Redraws the current screen after any property edit so the change becomes visible.
            this.frmedit.drawArea.Refresh();
        }

        private void GetEventProperty_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Only the first selected object receives the event-grid value, even when several are
            // selected.
            if (this.frmedit.drawArea.Document.SelectedDrawObjectList.Count > 0)
            {
                BaseDrawObject obj = this.frmedit.drawArea.Document.SelectedDrawObjectList[0];

                switch (e.ChangedItem.Label)
                {
                    case "鼠标单击":
                        obj.eventContent1 = e.ChangedItem.Value.ToString();
                        break;
                    case "仪表变量":
                        obj.MonitorValues = e.ChangedItem.Value.ToString();
                        break;
                    default:
                        break;
                }

                // Buttons and variable buttons are cast to DrawButton to set their permission
                // fields.
                if (obj.GraphType == GraphTypeCode.Button || obj.GraphType == GraphTypeCode.VarButton)
                {
                    DrawButton drawButton = (DrawButton)obj;
                    switch (e.ChangedItem.Label)
                    {
                        case "有效时长(min)":
                            // The text is trimmed and parsed with int.Parse, so a value that is
                            // not a whole number throws a FormatException here.
                            drawButton.PermissionTimes = int.Parse(e.ChangedItem.Value.ToString().Trim());
                            break;
                        case "权限":
                            // The grid value is cast directly to ButtonPermissionType.
                            drawButton.ButtonPermissionTypeName = (ButtonPermissionType)e.ChangedItem.Value;
                            break;
                        default:

                            break;


                    }

                }// =================================BUTTON  权限管理end
            }
        }

    }
}
