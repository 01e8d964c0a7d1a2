/*
 * Wires up the editor's main window for projects: mouse handlers on the solution tree and the
 * device grid open the matching edit, device, program or parameter windows and fill the property
 * grid. Creating a project closes everything open, builds the project folder, creates default
 * windows, saves once and writes the tree file. Edit windows are created through NewFormEdit,
 * which hooks their click and activation events. A click on a drawing then rebuilds the property,
 * action and event grids for the first selected object. Several fields are shared across these
 * handlers, including frmedit, DevForm, editFormList, DeviceFormList and the m_TC45ParaWindow
 * window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using iScadaBasic;
using VisualGraph;
using iScadaEdit;
using PropertyGridEx;
using System.Data.SqlClient;


namespace iScadaEdit
{
    public partial class mainForm : Form
    {
        #region 设备视窗-mainforma
        /// <summary>
        /// Right-click on the device grid opens the device context menu, but only while DevForm is
        /// the activated window; otherwise a message is shown and nothing opens.
        /// </summary>
        private void virGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (!DevForm.IsActivated)
                {
                    MessageBox.Show("控件焦点发生变化，请重新查看该设备或者在Tab标签页选择该设备!");
                    return;
                }
                // The menu is placed at the raw mouse coordinates of this event, interpreted
                // relative to DevForm.
                Point p = new Point(e.X, e.Y);
                ContextMenuStrip cms = new ContextMenuStrip();
                cms = contextMenuStripDeviceRight;
                cms.Show(DevForm, p);
            }
        }
        #endregion
        #region 视窗-solutionExplorer
        /// <summary>
        /// The tests below are separate ifs rather than else-ifs, so a node whose text matches
        /// several of them triggers each matching action in turn.
        /// </summary>
        private void solutionwindow_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point p = new Point(e.X, e.Y);
                TreeNode tn = this.m_solutionExplorer.solutionwindow.GetNodeAt(p);
                if (tn != null)
                {
                    // Any node whose text contains "Form" anywhere is treated as a drawing window
                    // and opened or created by name.
                    if (tn.Text.Contains("Form"))
                    {
                        LookOrCreateForm(tn.Text);
                    }
                    #region 画开机画面
                    if (tn.Text.Contains("开机画面"))
                    {
                        LookOrCreateForm(tn.Text);
                    }
                    #endregion
                    // Program nodes are recognized only by their parent's text, so the node's own
                    // text can be anything.
                    if (tn.Parent != null)
                    {
                        if (tn.Parent.Text == "设备程序")
                        {
                            LookOrCreateTC45ProgForm(tn.Text); //查找或建造特定TC45Prog窗体               
                        }
                    }
                    // These four names are acted on only when the node has a parent, so root-level
                    // nodes with the same text do nothing.
                    if (tn.Text.Equals("内存变量") || tn.Text.Equals("设备变量") || tn.Text.Equals("按键设置") || tn.Text.Equals("报警设置"))
                    {
                        // Reads SelectedNode rather than tn; the single-click handler sets
                        // SelectedNode to the clicked node before a double-click arrives, so the
                        // two normally refer to the same node.
                        if (this.m_solutionExplorer.solutionwindow.SelectedNode.Parent != null)
                        {
                            if (this.m_solutionExplorer.solutionwindow.SelectedNode.Text == "内存变量" || this.m_solutionExplorer.solutionwindow.SelectedNode.Text == "报警设置"
                                || this.m_solutionExplorer.solutionwindow.SelectedNode.Text == "设备变量" || this.m_solutionExplorer.solutionwindow.SelectedNode.Text == "按键设置")
                            {
                                string FormName;
                                FormName = this.m_solutionExplorer.solutionwindow.SelectedNode.Text;
                                // The device window whose title is the node text becomes DevForm
                                // and is shown. If none matches, nothing opens.
                                foreach (virtualForm formNode in DeviceFormList)
                                {
                                    if (formNode.Text == FormName)
                                    {
                                        DevForm = formNode;
                                        DevForm.Show();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // The project configuration dialog is modal, so the double-click handler waits
                    // here until it closes.
                    if (tn.Text.Equals("工程配置"))
                    {
                        mProjectConfig.ShowDialog();
                    }
                    if (tn.Text.Equals("设备参数"))
                    {
                        // A new parameter window is built only when the current one's title is not
                        // "设备参数"; otherwise the existing window is reused and simply shown again.
                        if (!m_TC45ParaWindow.Text.Equals("设备参数"))
                        {
                            m_TC45ParaWindow = new TC45para();
                            openTC45ParaForm("设备参数");
                        }
                        m_TC45ParaWindow.Show(dockPanel1);
                        // The handler is detached first, so a reused window runs it once per activation.
                        m_TC45ParaWindow.Activated -= new EventHandler(TC45Para_Activated);
                        m_TC45ParaWindow.Activated += new EventHandler(TC45Para_Activated);
                    }
                    // The clicked node is selected last, after any window it opened has been
                    // shown.
                    m_solutionExplorer.solutionwindow.SelectedNode = tn;
                }
            }
        }
        /// <summary>
        /// A single left click selects the node under the cursor and sets the property grid: OPC
        /// settings for the "设备变量" node, nothing for any other node.
        /// </summary>
        private void solutionwindow_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point p = new Point(e.X, e.Y);
                TreeNode tn = this.m_solutionExplorer.solutionwindow.GetNodeAt(p);
                if (tn != null)
                {
                    if (tn.Text.Equals("设备变量"))
                    {
                        // If no device window or device entry matches, the grid shows an OPCInfo
                        // that keeps its default values.
                        OPCInfo opc = new OPCInfo();
                        foreach (virtualForm virF in DeviceFormList)
                        {
                            if (virF.Text.Equals(tn.Text))
                            {
                                // Only the first device whose name equals the window title
                                // supplies the server name and refresh time; later matches are
                                // ignored.
                                foreach (DeviceManage de in virF.DeviceList)
                                {
                                    if (de.DeviceName.Equals(virF.Text))
                                    {
                                        opc.OpcServerName = de.DeviceAddr;
                                        opc.RefreshTime = de.RefreshTime;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        this.m_propertyWindow.propertyGrid.SelectedObject = opc;
                    }
                    else
                    {
                        this.m_propertyWindow.propertyGrid.SelectedObject = null;
                    }
                    this.m_solutionExplorer.solutionwindow.SelectedNode = tn;
                }
                // The refresh runs on every left click, including clicks on empty space where tn
                // is null and the grid keeps its previous object.
                m_propertyWindow.propertyGrid.Refresh();
            }
        }
        #endregion
        #region 工具/菜单事件处理

        private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// The next three handlers each dock one tool window into dockPanel1.
        /// </summary>
        private void 工程PToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.m_solutionExplorer.Show(this.dockPanel1);
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.m_propertyWindow.Show(this.dockPanel1);

        }
        private void 输出视图OToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.m_outputWindow.Show(this.dockPanel1);
        }
        #endregion


        #region 工程打开或新建
        /// <summary>
        /// Closes every open edit, device and program window and empties their lists, then closes
        /// the parameter window if one exists.
        /// </summary>
        public void CloseProject()
        {
            //打开编辑窗口的
            foreach (FormEdit frmEdit in editFormList)
            {

                // The window is stored in the shared field before closing, so afterwards frmedit,
                // DevForm and m_currTC45progForm still point at the last window closed.
                this.frmedit = frmEdit;
                frmedit.Close();
            }
            editFormList.Clear();
            //打开设备的
            foreach (virtualForm frmDev in DeviceFormList)
            {
                this.DevForm = frmDev;
                DevForm.Close();
            }
            DeviceFormList.Clear();
            //打开设备程序的
            foreach (TC45prog frmtc45Prog in m_TC45progFormList)
            {
                this.m_currTC45progForm = frmtc45Prog;
                m_currTC45progForm.Close();
            }
            m_TC45progFormList.Clear();
            //设备参数
            if (m_TC45ParaWindow != null)
            {
                // The parameter window is closed but the field keeps its reference.
                m_TC45ParaWindow.Close();
            }
        }
        /// <summary>
        /// A non-empty myProjectPath means a project is open; it is closed and the tree reset only
        /// after the user confirms, and refusing leaves the open project untouched.
        /// </summary>
        private void toolStripButtonNew_Click(object sender, EventArgs e)
        {
            if (myProjectPath != "")
            {
                if (DialogResult.No == MessageBox.Show("工程已经存在，确实要新建吗？", "重要提示", MessageBoxButtons.YesNo))
                {
                    return;
                }
                CloseProject();
                m_solutionExplorer.closeTreeSolution();
                m_solutionExplorer.initTreeSolution();

            }
            // Only after the dialog returns OK are the project folder, default windows and saved
            // files created.
            FormNewProject frmNewProject = new FormNewProject();
            if (frmNewProject.ShowDialog() == DialogResult.OK)
            {
                // The drawing tool is reset to selection so the new project starts with no drawing
                // mode active.
                BaseDrawTool.CurrentDrawTool = DrawToolEnum.Selection;
                myProjectPath = frmNewProject.MyPath;
                myProjectName = frmNewProject.MyPrjName;

                // The last character decides whether a separator is needed: "D:\Prj\" with name
                // "A" gives "D:\Prj\A", and "D:\Prj" gives the same result by adding the
                // backslash.
                string str = myProjectPath.Substring(myProjectPath.Length - 1, 1);
                if (str.Equals("\\"))
                {
                    myProjectFullName = myProjectPath + myProjectName;//工程路径
                }
                else
                {
                    myProjectFullName = myProjectPath + "\\" + myProjectName;
                }
                // An existing folder with the new project's name is deleted with all its contents
                // only when the user agrees, so a new project always starts in an empty folder.
                if (Directory.Exists(myProjectFullName))
                {
                    if (DialogResult.No == MessageBox.Show("工程已经存在，确实要覆盖吗？", "重要提示", MessageBoxButtons.YesNo))
                    {
                        // Refusing to overwrite clears the path and full name so the editor
                        // behaves as if no project is open.
                        myProjectPath = myProjectFullName = "";
                        this.Text = SysPara.ProductName;
                        return;
                    }
                    Directory.Delete(myProjectFullName, true);
                }
                // The folder is created fresh here; the overwrite branch has already removed any
                // old copy.
                DirectoryInfo myDirInfo = new DirectoryInfo(myProjectFullName);
                myDirInfo.Create();


                // One program window named "1" is created together with its tree node before the
                // product-specific menu actions run.
                this.NewTC45ProgForm_and_solutionExplorer("1");
                // "ConfigereCNC" does not start with "M", so at most one of these two branches
                // runs; other product types run neither.
                if (VisualGraph.ProductType_Select.ProductType.Equals("ConfigereCNC"))
                {
                    ToolStripMenuItemVirtual.PerformClick();
                    ToolStripMenuItemOPC.PerformClick();
                    ToolStripMenuItemNew.PerformClick();
                }
                else if (VisualGraph.ProductType_Select.ProductType.StartsWith("M"))
                {
                    ToolStripMenuItemNew.PerformClick();
                }
                //创建默认的TC45参数对象
                m_TC45ParaWindow = new TC45para();
                // The program order window is updated after the default parameter window exists
                // and before the first edit window is created.
                m_TC45ProgOrderWindow.TC45ProgOrder_Update();
                this.NewFormEdit_and_solutionExplorer();                
                NewFlag = false;
                // NewFlag is cleared before the save click, so the save handler treats this as an
                // existing project rather than starting another new one.
                toolStripButtonSave.PerformClick();
                // Parameter initialization and the static picture and button paths are set after
                // the save, and both paths point at the new project folder.
                ProjectConfig.Para_Init();
                DrawPic._picPath = this.myProjectFullName;
                DrawButton._buttonPath = this.myProjectFullName;
                bForm类型_Activated = 1;
                
                 // The tree is saved to "<project folder>\<project name>.ZT" once the save click
                 // has completed.
                 string filepath = this.myProjectFullName +"\\"+ this.myProjectName + ".ZT";
                m_solutionExplorer.saveTreeSolution(filepath);
                this.Text = SysPara.ProductName;
                if (VisualGraph.ProductType_Select.ProductType.Equals("ConfigereCNC"))
                {
                    this.Text += "---" + this.myProjectFullName;
                }
                // For "M" products the title gains a model code built from xmlProductType: with
                // "TC5520C" the product type gets "2010" appended. Any other value leaves NowType
                // empty, so the title shows two separators with nothing between them.
                if (VisualGraph.ProductType_Select.ProductType.StartsWith("M"))
                {
                    string NowType="";
                    if (xmlProductType == "TC5510C")
                        NowType = VisualGraph.ProductType_Select.ProductType + "1010";
                    if (xmlProductType == "TC5520C")
                        NowType = VisualGraph.ProductType_Select.ProductType + "2010";
                    if (xmlProductType == "TC5530C")
                        NowType = VisualGraph.ProductType_Select.ProductType + "3010";
                    if (xmlProductType == "TC5540C")
                        NowType = VisualGraph.ProductType_Select.ProductType + "4010";
                    if (xmlProductType == "TC5550C")
                        NowType = VisualGraph.ProductType_Select.ProductType + "5010";
                    if (xmlProductType == "TC5560C")
                        NowType = VisualGraph.ProductType_Select.ProductType + "6010";
                    this.Text = this.Text + "---" + NowType + "---" + this.myProjectFullName;
                }
                // The project configuration window is opened last, once the title and files are in
                // place.
                OpenDevForm("工程配置");
            }
            else
            {
                // Cancelling clears the full name and title but leaves myProjectPath as it was.
                myProjectFullName = "";
                this.Text = SysPara.ProductName;
            }
            // This check runs after either branch, so the message appears when the dialog is
            // cancelled while no project path has ever been set.
            if (myProjectPath == "")
            {
                MessageBox.Show("请输入文件名", "提示");
            }

            
        }
        #endregion
        #region FormEdit 操作

        /// <summary>
        /// Opens a saved drawing: a new edit window is created under the name, then loaded from
        /// "&lt;project folder&gt;\&lt;name&gt;" and repainted.
        /// </summary>
        public void openForm(string name)
        {
            this.NewFormEdit(name);
            string fullFileName = this.myProjectFullName + "\\" + name;
            frmedit.CommandOpen(fullFileName, name);
            this.frmedit.drawArea.Invalidate();
        }
        /// <summary>
        /// Imports a drawing: the window takes new_name while the content is loaded from spath
        /// under old_name.
        /// </summary>
        public void importForm(string old_name,string new_name,string spath)
        {
            this.NewFormEdit(new_name);
            frmedit.CommandOpen(spath, old_name);
            this.frmedit.drawArea.Invalidate();
        }
        /// <summary>
        /// Every call builds a new edit window sized from SysPara and makes it the current frmedit,
        /// replacing the previous reference.
        /// </summary>
        public void NewFormEdit(string name)
        {
            this.frmedit = new FormEdit();
            this.frmedit.NewFormEdit(name, SysPara.Width_kuang, SysPara.Height_kuang);
            frmedit.Text = name;
            this.frmedit.TabText = name;
            // The "开机画面" window is kept at the front of the list and every other window is
            // appended.
            if (name == "开机画面")
                editFormList.Insert(0, frmedit);
            else
                editFormList.Add(frmedit);
            eventFormList = editFormList;
            frmedit.Show(dockPanel1);
            // frmedit_MouseClick reads the frmedit field, not its sender, so it acts on whichever
            // window the field points to when the click arrives.
            frmedit.drawArea.MouseClick += new MouseEventHandler(frmedit_MouseClick);//属性窗口
            frmedit.Activated += new EventHandler(frmedit_Activated);

        }
        /// <summary>
        /// On activation, marks an edit window as the active kind, refreshes the property bar and
        /// shows the window matching the activated title.
        /// </summary>
        void frmedit_Activated(object sender, EventArgs e)
        {
            bool bFind = false;
            FormEdit activatedForm;
            activatedForm = ((FormEdit)(sender));
            // The flag is copied to the static on QuardShapeTool so the drawing tools see the same
            // value.
            bForm类型_Activated = 1;
            VisualGraph.QuardShapeTool.Form标识有效 = this.bForm类型_Activated;
            update属性栏();
            update属性栏();
            // ShowForm looks the window up by its title; a false result only produces a message
            // and changes nothing.
            bFind = ShowForm(activatedForm.Text);
            if (bFind == false)
            {
                MessageBox.Show("没发现该窗体！");
            }
        }
        /// <summary>
        /// Left click fills the three grids from the selection; right click either ends the current
        /// drawing or opens the object menu.
        /// </summary>
        void frmedit_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only the first selected object is shown, even when several are selected.
                if (frmedit.drawArea.Document.SelectedDrawObjectList.Count > 0)
                {
                    VisualGraph.BaseDrawObject objSel = this.frmedit.drawArea.Document.SelectedDrawObjectList[0];
                    this.m_propertyWindow.propertyGrid.SelectedObject = objSel;
                    m_propertyWindow.propertyGrid.Refresh();
                    frmedit.drawArea.Refresh();
                    string strEdgeColor, strFillColor;
                    //动作属性栏
                    m_actionWindow.propertyGrid.ShowCustomProperties = true;
                    this.m_actionWindow.propertyGrid.Item.Clear();
                    // A color entry is empty when its name is empty; otherwise it has the form
                    // "#name#argb#", so name "X1" with opaque red gives "#X1#-65536#".
                    if (objSel.edgeColorName == "") strEdgeColor = "";
                    else
                    {
                        strEdgeColor = "#" + objSel.edgeColorName + "#" + objSel.newEdgeColor.ToArgb().ToString() + "#";
                    }
                    if (objSel.FillColorName == "") strFillColor = "";
                    else
                    {
                        strFillColor = "#" + objSel.FillColorName + "#" + objSel.newFillColor.ToArgb().ToString() + "#";
                    }
                    // The action grid is rebuilt for the object's graph type; a type with no
                    // branch below leaves the grid empty after the Clear.
                    if (objSel.GraphType == GraphTypeCode.Line)
                    {
                        //设置显隐性
                        this.m_actionWindow.propertyGrid.Item.Add("显隐", objSel.ShowHidden, false, "视觉", "是否可见，变量为0时隐藏，变量为非0时显示", true);
                        // Each new item is appended at the end, so Count - 1 retrieves it in order
                        // to hook its click editor.
                        CustomProperty itemShowHidden1 = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemShowHidden1.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                    }
                    else if (objSel.GraphType == GraphTypeCode.Polygon)
                    {
                        this.m_actionWindow.propertyGrid.Item.Add("填充色", strFillColor, false, "填充色", "填充色", true);
                        CustomProperty itemFillColor = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemFillColor.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                        this.m_actionWindow.propertyGrid.Item.Add("边缘色", strEdgeColor, false, "边缘", "边缘色", true);
                        CustomProperty itemEdgeColor = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemEdgeColor.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                        this.m_actionWindow.propertyGrid.Item.Add("可见", objSel.visibleName, false, "视觉", "是否可见，变量为0时隐藏，变量为非0时显示", true);
                        CustomProperty itemShowHidden = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemShowHidden.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                    }
                    else if (objSel.GraphType == GraphTypeCode.Rectangle || objSel.GraphType == GraphTypeCode.Ellipse)
                    {
                        //设置显隐性
                        this.m_actionWindow.propertyGrid.Item.Add("显隐", objSel.ShowHidden, false, "视觉", "是否可见，变量为0时隐藏，变量为非0时显示", true);
                        CustomProperty itemShowHidden2 = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemShowHidden2.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                    }
                    else if (objSel.GraphType == GraphTypeCode.Text)
                    {
                        //设置显隐性
                        this.m_actionWindow.propertyGrid.Item.Add("显隐", objSel.ShowHidden, false, "视觉", "是否可见，变量为0时隐藏，变量为非0时显示", true);
                        CustomProperty itemShowHidden3 = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemShowHidden3.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                        this.m_actionWindow.propertyGrid.Item.Add("文本", objSel.MonitorValues, false, "文本", "文本", true);
                        CustomProperty itemText = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemText.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                        // For "M" products text objects also show integer and decimal digit
                        // counts, and these items get no click editor.
                        if (VisualGraph.ProductType_Select.ProductType.StartsWith("M"))
                        {
                            this.m_actionWindow.propertyGrid.Item.Add("整数位数", ((DrawText)objSel).ZhengShu, false, "文本", "整数位数", true);
                            this.m_actionWindow.propertyGrid.Item.Add("小数位数", ((DrawText)objSel).XiaoShu, false, "文本", "小数位数", true);                            
                        }
                        
                    }
                    else if (objSel.GraphType == GraphTypeCode.StateText)
                    {
                        //设置显隐性
                        this.m_actionWindow.propertyGrid.Item.Add("显隐", objSel.ShowHidden, false, "视觉", "是否可见，变量为0时隐藏，变量为非0时显示", true);
                        CustomProperty itemShowHidden3 = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemShowHidden3.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                        // State text uses its own click editor instead of the shared action
                        // editor.
                        this.m_actionWindow.propertyGrid.Item.Add("文本", objSel.MonitorValues, false, "状态文本", "文本", true);
                        CustomProperty itemText = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemText.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_StateText_OnClick);
                    }
                    else if (objSel.GraphType == GraphTypeCode.RTC)
                    {
                        //设置显隐性
                        this.m_actionWindow.propertyGrid.Item.Add("显隐", objSel.ShowHidden, false, "视觉", "是否可见，变量为0时隐藏，变量为非0时显示", true);
                        CustomProperty itemShowHidden4 = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemShowHidden4.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                    }
                    else if (objSel.GraphType == GraphTypeCode.MixProginfo)
                    {
                        //设置显隐性
                        this.m_actionWindow.propertyGrid.Item.Add("显隐", objSel.ShowHidden, false, "视觉", "是否可见，变量为0时隐藏，变量为非0时显示", true);
                        CustomProperty itemShowHidden3 = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemShowHidden3.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                        if (VisualGraph.ProductType_Select.ProductType.StartsWith("M"))
                        {
                            this.m_actionWindow.propertyGrid.Item.Add("监视的任务号", ((DrawMixProginfo)objSel).nTaskDis, false, "文本", "监视的任务号", true);
                        }

                    }
                    else if (objSel.GraphType == GraphTypeCode.MixInput)
                    {
                        //设置显隐性
                        this.m_actionWindow.propertyGrid.Item.Add("显隐", objSel.ShowHidden, false, "视觉", "是否可见，变量为0时隐藏，变量为非0时显示", true);
                        CustomProperty itemShowHidden3 = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemShowHidden3.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                    }
                    else if (objSel.GraphType == GraphTypeCode.VarButton)
                    {
                        //设置显隐性
                        this.m_actionWindow.propertyGrid.Item.Add("显隐", objSel.ShowHidden, false, "视觉", "是否可见，变量为0时隐藏，变量为非0时显示", true);
                        CustomProperty itemShowHidden3 = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemShowHidden3.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                        this.m_actionWindow.propertyGrid.Item.Add("变色关联变量", objSel.MonitorValues, false, "变量", "变量值是0时或非0时会导致按钮改变外观", true);
                        CustomProperty itemColorVar = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemColorVar.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                    }
                    else if (objSel.GraphType == GraphTypeCode.Button)
                    {
                        //设置显隐性
                        this.m_actionWindow.propertyGrid.Item.Add("显隐", objSel.ShowHidden, false, "视觉", "是否可见，变量为0时隐藏，变量为非0时显示", true);
                        CustomProperty itemShowHidden3 = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemShowHidden3.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                    }
                    else if (objSel.GraphType == GraphTypeCode.Pic)
                    {
                        //设置显隐性
                        this.m_actionWindow.propertyGrid.Item.Add("显隐", objSel.ShowHidden, false, "视觉", "是否可见，变量为0时隐藏，变量为非0时显示", true);
                        CustomProperty itemShowHidden3 = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemShowHidden3.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);
                    }
                    else if (objSel.GraphType == GraphTypeCode.Meter)
                    {
                        // MeterFlag records the selected type for the line-edit editor: the graph
                        // type for meters, but EventType for edit boxes.
                        MeterFlag = objSel.GraphType;
                        // The meter's variable name uses the line-edit editor, which reads
                        // MeterFlag to tell a meter from an edit box.
                        this.m_actionWindow.propertyGrid.Item.Add("关联的变量名", objSel.MonitorValues, false, "仪表变量", "关联的变量名", true);
                        CustomProperty itemRelateVariableName = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemRelateVariableName.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomLineEditItem_OnClick);
                        this.m_actionWindow.propertyGrid.Item.Add("表盘最大时的变量值", objSel.MaxDuiYing, false, "仪表变量", "表盘最大时的变量值", true);
                        this.m_actionWindow.propertyGrid.Item.Add("表盘最小时的变量值", objSel.MinDuiYing, false, "仪表变量", "表盘最小时的变量值", true);
                    }
                    else if (objSel.GraphType == GraphTypeCode.Curve)
                    {
                        this.m_actionWindow.propertyGrid.Item.Add("曲线变量", objSel.MonitorValues, false, "曲线变量", "关联的变量名", true);
                        CustomProperty itemRelateVariableName1 = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemRelateVariableName1.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomActionItem_OnClick);

                    }
                    //编辑框
                    else if (objSel.GraphType == GraphTypeCode.LineEdit)
                    {
                        // The edit box variable comes from eventContent2, while the event grid
                        // below uses eventContent1.
                        this.m_actionWindow.propertyGrid.Item.Add("设置数据变量", objSel.eventContent2, false, "操作", "设置数据变量", true);
                        CustomProperty itemRelateVariableName = this.m_actionWindow.propertyGrid.Item[this.m_actionWindow.propertyGrid.Item.Count - 1];
                        itemRelateVariableName.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomLineEditItem_OnClick);
                        if (VisualGraph.ProductType_Select.ProductType.StartsWith("M"))
                        {
                            this.m_actionWindow.propertyGrid.Item.Add("类型", ((DrawLineEdit)objSel).EditDateTypeName, false, "操作", "显示的方式", true);
                        }
                        MeterFlag = objSel.EventType;
                    }
                    m_actionWindow.propertyGrid.Refresh();

                    //事件属性栏
                    m_eventWindow.GetEventProperty.ShowCustomProperties = true;
                    // The event grid is rebuilt from EventType alone, so only Click objects get
                    // entries and all others leave it empty.
                    this.m_eventWindow.GetEventProperty.Item.Clear();

                    if (objSel.EventType == EventTypeCode.Click)
                    {
                        this.m_eventWindow.GetEventProperty.Item.Add("鼠标单击", objSel.eventContent1, false, "操作", "鼠标单击", true);
                        CustomProperty itemmouseclick = this.m_eventWindow.GetEventProperty.Item[this.m_eventWindow.GetEventProperty.Item.Count - 1];
                        itemmouseclick.OnClick += new PropertyGridEx.UICustomEventEditor.OnClick(this.CustomEventItem_OnClick);
                        // The cast requires that only DrawButton objects carry the Click event
                        // type; any other type would throw here.
                        this.m_eventWindow.GetEventProperty.Item.Add("权限", ((DrawButton)objSel).ButtonPermissionTypeName, false, "执行权限", "执行按钮动作需要的权限", true);
                        this.m_eventWindow.GetEventProperty.Item.Add("有效时长(min)", ((DrawButton)objSel).PermissionTimes, false, "执行权限", "本次登录权限有效时长单位分钟(min),范围(1-99999)", true);
                    }
                    m_eventWindow.GetEventProperty.Refresh();
                }
                else
                {
                    // With nothing selected, the property grid shows the drawing document itself
                    // and both custom grids are emptied.
                    m_propertyWindow.propertyGrid.SelectedObject = frmedit.drawArea.Document;
                    m_propertyWindow.propertyGrid.Refresh();
                    frmedit.drawArea.Refresh();
                    //动作页面
                    m_actionWindow.propertyGrid.ShowCustomProperties = true;
                    // Clearing the action items and refreshing removes entries left from an
                    // earlier selection.
                    this.m_actionWindow.propertyGrid.Item.Clear();
                    this.m_actionWindow.propertyGrid.Refresh();
                    //事件页面
                    m_eventWindow.GetEventProperty.ShowCustomProperties = true;
                    // The event grid is cleared the same way so it also shows nothing.
                    this.m_eventWindow.GetEventProperty.Item.Clear();
                    this.m_eventWindow.GetEventProperty.Refresh();
                }
            }
            else if (e.Button == MouseButtons.Right)//右键
            {

                // While a shape is being drawn, a right click only switches back to the pointer
                // and no menu appears.
                if (frmedit.IsDrawing())
                {
                    frmedit.CommandPointer();

                }
                else if (frmedit.drawArea.Document.SelectedDrawObjectList.Count > 0)
                {

                    // Mouse coordinates are relative to the drawing area, so its offset turns them
                    // into window coordinates: a click at (10,20) with the area at Left 5, Top 30
                    // puts the menu at (15,50).
                    Point p = new Point(e.X, e.Y);
                    p.X += frmedit.drawArea.Left;
                    p.Y += frmedit.drawArea.Top;
                    contextMenuStrip1.Show(frmedit, p);


                }
            }
        }
        #endregion

        #region FindNode_from_solutionExplorer
        /// <summary>
        /// Searches only the root nodes and their direct children, in tree order, returning the
        /// first node whose text matches exactly.
        /// </summary>
        private TreeNode FindNode_from_solutionExplorer(string nodeText)
        {
            foreach (TreeNode tn in this.m_solutionExplorer.solutionwindow.Nodes)
            {
                if (tn.Text == nodeText)
                {
                    return tn;
                }
                // Deeper descendants are not searched, so a match three levels down is not found.
                foreach (TreeNode tn1 in tn.Nodes)
                {
                    if (tn1.Text == nodeText)
                    {
                        return tn1;
                    }
                }
            }
            // Null means no node within the first two levels has the text.
            return null;
        }
        #endregion
        #region FormEdit_ADD
        /// <summary>
        /// Adds a new drawing window and its tree node together; "画面编辑" must exist within the first
        /// two tree levels or the parent lookup returns null.
        /// </summary>
        private void NewFormEdit_and_solutionExplorer()
        {
            // CreateFormName builds the new window's name from the prefix "画面编辑".
            string name = CreateFormName("画面编辑");
            TreeNode formNode = new TreeNode(name);
            formNode.ImageIndex = 2;
            formNode.SelectedImageIndex = 3;
            TreeNode parentNode = FindNode_from_solutionExplorer("画面编辑");
            parentNode.Nodes.Add(formNode);
            m_solutionExplorer.solutionwindow.ExpandAll();
            NewFormEdit(name);
        }
        /// <summary>
        /// Adds the "开机画面" window with its tree node, kept first both in the tree and in
        /// editFormList.
        /// </summary>
        private void NewFormKaiJi_and_solutionExplorer()
        {
            string name = "开机画面";
            TreeNode formNode = new TreeNode(name);
            formNode.ImageIndex = 2;
            formNode.SelectedImageIndex = 3;
            TreeNode parentNode = FindNode_from_solutionExplorer("画面编辑");
            // Inserting at index 0 matches NewFormEdit, which also puts this window first in
            // editFormList.
            parentNode.Nodes.Insert(0, formNode);
            m_solutionExplorer.solutionwindow.ExpandAll();
            NewFormEdit(name);
        }
        #endregion

    }
}
