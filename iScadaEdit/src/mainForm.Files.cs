/*
 * Handles the project-level file work of the main editor window: creating, importing and deleting
 * screen forms and device program files, opening data-variable and configuration windows, and
 * saving or opening a whole project. Each create or import path adds a node under a parent found
 * in the solution explorer tree by its text. It then creates or loads the matching window and
 * records it in editFormList, m_TC45progFormList or DeviceFormList. Opening a project sets
 * myProjectPath, myProjectName, myProjectFullName and DelFullPath, and the save and delete paths
 * build file names from these. Saving writes the tree file, the variable windows and the forms,
 * then compiles every program before any .cx file is written.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SourceGrid;
using VisualGraph;
using System.IO;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing.Drawing2D;
using iScadaBasic;

namespace iScadaEdit
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Normalizes a program file name in place (it is passed by ref) and reports whether it may
        /// be used, showing a message box for each rejection. Steps: trim; an empty name becomes
        /// "0"; every character must be 0-9; leading zeros are stripped; at most 4 digits remain;
        /// no open program window may have the same text. Example: " 0042 " becomes "42" and passes
        /// unless "42" exists, "12a" fails on the digit test, and "012345" becomes "12345" and
        /// fails on length.
        /// </summary>
        private bool TC45Progfilename_Check(ref string name)
        {
            name = name.Trim();

            if (name == "")
                name = "0";

            //检查文件名，只允许0-9
            Regex rex;
            int confirmLength = 0;
            // The pattern is only ever applied to single-character substrings, so the "+" has no
            // effect; confirmLength counts the digits and equals name.Length only when every
            // character is a digit.
            rex = new Regex("[0-9]+");

            for (int i = 0; i < name.Length; i++)			//检查每一个在这种设定范围的字符
            {
                if (rex.IsMatch(name.Substring(i, 1)))		//取1字符长度，检查是否为0-9
                    confirmLength++;
            }

            if (confirmLength != name.Length) 				//判断返回值
            {
                MessageBox.Show("文件名必须全部都是数字，请重新修改文件名！", "提示");
                return false;
            }

            // Stripping zeros before the length test lets "00001234" pass as "1234". It also makes
            // "007" and "7" the same name for the duplicate check below. An all-zero input such as
            // "000" collapses to "0".
            name = name.TrimStart('0'); 	// 去掉前导0
            if (name == "") name = "0";
            if (name.Length > 4)
            {
                MessageBox.Show("数字字符数不能超过4个，请重新修改文件名！", "提示");
                return false;
            }

            //检查有没有重名的形式
            foreach (TC45prog progForm in m_TC45progFormList)
            {
                // The comparison is exact against each program window's Text, which holds the
                // normalized name given when the window was created.
                if (name == progForm.Text)
                {
                    MessageBox.Show("重名，请重新修改文件名！", "提示");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Applies the same rules as TC45Progfilename_Check but silently, with no message boxes,
        /// and normalizes through Convert.ToInt32 and back instead of TrimStart. Example: "0042"
        /// becomes 42 and then "42". A digit string above int.MaxValue, such as "99999999999",
        /// makes Convert.ToInt32 throw OverflowException instead of returning false, and nothing
        /// here catches it.
        /// </summary>
        public bool TC45Progfilename_Check_OpenProject(ref string name)
        {
            name = name.Trim();

            if (name == "")
                name = "0";

            //检查文件名，只允许0-9
            Regex rex;
            int confirmLength = 0;
            rex = new Regex("[0-9]+");

            for (int i = 0; i < name.Length; i++)			//检查每一个在这种设定范围的字符
            {
                if (rex.IsMatch(name.Substring(i, 1)))		//取1字符长度，检查是否为0-9
                    confirmLength++;
            }

            if (confirmLength != name.Length) 				//判断返回值
            {
                return false;
            }

            int f = Convert.ToInt32(name); // 字符转化成整数
            name = f.ToString(); 			// 整数转化成字符串
            // After the round trip through int, a name longer than 4 characters means a value of
            // 10000 or more.
            if (name.Length > 4)
            {
                return false;
            }

            //检查有没有重名的形式
            foreach (TC45prog progForm in m_TC45progFormList)
            {
                if (name == progForm.Text)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Checks the program count limit TC45ProgOrder.N_WENJIAN_MAX before the name, so a full
        /// list is refused whatever name is given. Only when the name passes is a tree node added
        /// under "设备程序" and an editor window created. The caller receives true so it can stop
        /// re-showing its naming dialog.
        /// </summary>
        private bool NewTC45ProgForm_and_solutionExplorer(string name)
        {
            if (m_TC45progFormList.Count >= TC45ProgOrder.N_WENJIAN_MAX)
            {
                MessageBox.Show("程序文件数超限！", "提示");
                return false;
            }
            //设备程序的新建
            if (TC45Progfilename_Check(ref name))		//若名称符合条件系统允许其名称存在
            {
                // name here is the normalized value written back by the check, so the tree node,
                // the window and later duplicate checks all use the same text.
                TreeNode treenode1 = new TreeNode(name);
                treenode1.ImageIndex = 11;
                treenode1.SelectedImageIndex = 12;
                TreeNode currnode = FindNode_from_solutionExplorer("设备程序");
                currnode.Nodes.Add(treenode1);
                m_solutionExplorer.solutionwindow.ExpandAll();
                NewTC45ProgForm(name, true);		//程序编辑项
                return true;
            }
            return false;
        }
        /// <summary>
        /// Acts on the text of the selected tree node. For "画面编辑", product types starting with "M"
        /// are capped by SetFormNum, with a startup screen ("开机画面") counted separately;
        /// "ConfigereCNC" has no cap here. For "设备程序", the naming dialog reopens after each
        /// rejected name until a name is accepted or the dialog is cancelled.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch (m_solutionExplorer.solutionwindow.SelectedNode.Text)
            {
                case "画面编辑":
                    if (VisualGraph.ProductType_Select.ProductType.StartsWith("M")==true)
                    {
                        if (editFormList.Count == 0)
                        {
                            NewFormEdit_and_solutionExplorer();
                            bForm类型_Activated = 1;
                        }
                        else
                        {
                            // Whether a startup screen exists is judged only by editFormList[0].
                            // Without one, up to SetFormNum-1 forms are allowed; with one, the
                            // count may reach SetFormNum including it. Example with SetFormNum =
                            // 5: without a startup screen a form is added while Count < 4, with
                            // one while Count < 5, so both cases give 4 ordinary forms.
                            if ((editFormList[0]).Text != "开机画面" && editFormList.Count < VisualGraph.ProductType_Select.SetFormNum - 1 ||
                                (editFormList[0]).Text == "开机画面" && editFormList.Count < VisualGraph.ProductType_Select.SetFormNum)
                            {
                                NewFormEdit_and_solutionExplorer();
                                bForm类型_Activated = 1;
                            }
                            else
                            {
                                MessageBox.Show("只允许建立" + (VisualGraph.ProductType_Select.SetFormNum - 1).ToString() + "个Form界面", "提示");
                            }
                        }
                    }
                    else if (VisualGraph.ProductType_Select.ProductType.Equals("ConfigereCNC"))
                    {
                        NewFormEdit_and_solutionExplorer();
                        bForm类型_Activated = 1;
                    }
                    break;
                case "设备程序":
                    {
                        TC45ProgNewDialog dlg = new TC45ProgNewDialog("设备程序 新建");
                        // A rejected name shows its message inside the check and the loop shows
                        // the dialog again; the loop ends on success (break) or on Cancel.
                        while (dlg.ShowDialog() == DialogResult.OK)
                        {
                            if (NewTC45ProgForm_and_solutionExplorer(dlg.FileName))
                            {
                                bForm类型_Activated = 3;
                                break;
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// Allows a single startup screen. Its presence is detected only by checking whether
        /// editFormList[0] is named "开机画面".
        /// </summary>
        private void 新建开机画面ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (editFormList.Count == 0)
            {
                NewFormKaiJi_and_solutionExplorer();
                bForm类型_Activated = 1;
            }
            else
            {
                if ((editFormList[0]).Text != "开机画面")
                {
                    NewFormKaiJi_and_solutionExplorer();
                    bForm类型_Activated = 1;
                }
                else
                {
                    MessageBox.Show("只允许建立1个开机画面", "提示");
                }
            }
        }

        /// <summary>
        /// Chooses the tree node name for an imported item, adds the node and returns the name for
        /// the caller's window. A CreateName containing "设备程序" always yields "1", one containing
        /// "开机画面" yields that text, and any other yields a name from CreateFormName. The startup
        /// screen node is filed under "画面编辑" and inserted at position 0, keeping it first like the
        /// editFormList[0] checks elsewhere expect.
        /// </summary>
        public string 导入_Form_or_Prog(string CreateName,int ImageIndex,int SelectedImageIndex)
        {
            string name;
            if (CreateName.Contains("设备程序") == true)
            {
                name = "1";
            }
            else if (CreateName.Contains("开机画面") == true)
            {
                name = "开机画面";
            }
            else
            {
                name = CreateFormName(CreateName);		//添加新form
            }
            TreeNode treenode1 = new TreeNode(name);
            treenode1.ImageIndex = ImageIndex;
            treenode1.SelectedImageIndex = SelectedImageIndex;
            // Only the parent lookup is redirected here; name was already chosen from the original
            // CreateName above.
            if (CreateName == "开机画面") CreateName = "画面编辑";
            TreeNode currnode = FindNode_from_solutionExplorer(CreateName);
            if (name == "开机画面") currnode.Nodes.Insert(0, treenode1);
            else currnode.Nodes.Add(treenode1);
            m_solutionExplorer.solutionwindow.ExpandAll();
            return name;
        }
        /// <summary>
        /// Imports a file as the kind of item selected in the tree. For forms, the full path
        /// decides the kind: containing "Form" means an ordinary form, ending with "开机画面" means a
        /// startup screen, and anything else is refused. Because "Form" is tested first on the
        /// whole path, a folder name containing "Form" also makes a file count as an ordinary form.
        /// </summary>
        private void 导入FormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool flag = false;
            switch (m_solutionExplorer.solutionwindow.SelectedNode.Text)
            {
                case "画面编辑":
                    {
                        OpenFileDialog dlog = new OpenFileDialog();
                        string fileName = "";
                        if (VisualGraph.ProductType_Select.ProductType.StartsWith("M") == true)
                        {
                            // The same cap as in newToolStripMenuItem_Click, negated; the Count >
                            // 0 test comes first so editFormList[0] is only read when the list has
                            // an entry.
                            if (editFormList.Count > 0 && ((editFormList[0]).Text != "开机画面" && editFormList.Count >= VisualGraph.ProductType_Select.SetFormNum - 1 ||
                                              (editFormList[0]).Text == "开机画面" && editFormList.Count >= VisualGraph.ProductType_Select.SetFormNum))
                            {
                                MessageBox.Show("只允许建立" + (VisualGraph.ProductType_Select.SetFormNum - 1).ToString() + "个Form界面/1个开机画面", "提示");
                                break;
                            }
                            if (dlog.ShowDialog() == DialogResult.OK)
                            {
                                fileName = Path.GetFileName(dlog.FileName);
                                if (dlog.FileName.Contains("Form") == true)
                                {
                                    string name = 导入_Form_or_Prog("画面编辑",2,3);
                                    importForm(fileName, name, dlog.FileName);
                                }
                                else if (dlog.FileName.EndsWith("开机画面") == true)//开机画面
                                {
                                    flag = false;
                                    // A startup screen is imported only when none is at index 0;
                                    // otherwise this branch does nothing and shows no message.
                                    if (editFormList.Count == 0) flag = true;
                                    else if ((editFormList[0]).Text != "开机画面") flag = true;
                                    if (flag == true)
                                    {
                                        string name = "开机画面";
                                        // The returned name is not needed here because a startup
                                        // screen is always named "开机画面".
                                        导入_Form_or_Prog("开机画面", 2, 3);
                                        importForm(fileName, name, dlog.FileName);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("请选择包含Form/开机画面的文件,不识别图片", "提示");
                                }
                            }
                        }
                        else if (VisualGraph.ProductType_Select.ProductType.Equals("ConfigereCNC"))
                        {
                            if (dlog.ShowDialog() == DialogResult.OK)
                            {
                                fileName = Path.GetFileName(dlog.FileName);
                                if (dlog.FileName.Contains("Form") == true)
                                {
                                    string name = 导入_Form_or_Prog("画面编辑", 2, 3);
                                    importForm(fileName, name, dlog.FileName);
                                }
                                else
                                {
                                    MessageBox.Show("请选择包含Form*的文件", "提示");
                                }
                            }
                        }
                        break;
                    }
                case "设备程序":
                    {
                        OpenFileDialog dlog = new OpenFileDialog();
                        string fileName = "";						//定义文件名称
                        if (dlog.ShowDialog() == DialogResult.OK)	//使对话框显示
                        {
                            fileName = Path.GetFileName(dlog.FileName);		//显示对话框的文件名
                            TC45ProgNewDialog dlg = new TC45ProgNewDialog("设备程序 导入");
                            // Replace removes every ".cx" in the name, not only a trailing
                            // extension. The result is only a suggestion that the user can edit in
                            // the dialog.
                            dlg.FileName = fileName.Replace(".cx", "");	//去掉扩展名".cx"
                            while (dlg.ShowDialog() == DialogResult.OK)
                            {
                                if (NewTC45ProgForm_and_solutionExplorer(dlg.FileName))
                                {
                                    // The chosen file is opened into whichever window
                                    // m_currTC45progForm refers to once the new program window has
                                    // been created, and the loop ends.
                                    m_currTC45progForm.CommandOpen(dlog.FileName);
                                    bForm类型_Activated = 3;
                                    break;
                                }
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
        }
        //Virtual
        private void virGrid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                Grid grid = (Grid)sender;
                int row = grid.MouseDownPosition.Row;
                int col = grid.MouseDownPosition.Column;

                if (grid[0, col].DisplayText == "报警条件" && row != 0)
                {
                    SourceGrid.Cells.ICellVirtual CurCell = grid.GetCell(row, col);
                    SourceGrid.Position CurPos = new SourceGrid.Position(row, col);
                    SourceGrid.CellContext context = new SourceGrid.CellContext(grid, CurPos, CurCell);
                    VarForm dlg = new VarForm();
                    dlg.VarExpress = context.DisplayText;
                    dlg.actionList(DeviceFormList);
                    dlg.SetFillColorVisible(false);
                    dlg.ShowDialog();//显示查找对话框
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        // Setting Editor to null stops in-place typing, so the condition can only
                        // be changed again through this dialog.
                        grid[row, col] = new SourceGrid.Cells.Cell(dlg.VarExpress, typeof(System.String));
                        grid[row, col].Editor = null;
                        grid.Refresh();
                    }
                    dlg.Dispose();
                }
                else if (grid[0, col].DisplayText == "Modbus地址" && row != 0)
                {
                    SourceGrid.Cells.ICellVirtual CurCell = grid.GetCell(row, col);
                    SourceGrid.Position CurPos = new SourceGrid.Position(row, col);
                    SourceGrid.CellContext context = new SourceGrid.CellContext(grid, CurPos, CurCell);
                    ProgModbus dlg = new ProgModbus();
                    dlg.ShowDialog();		//显示查找对话框
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        grid[row, col] = new SourceGrid.Cells.Cell(dlg.Modbus, typeof(System.String));
                        // Besides the address, the device name chosen in the dialog is written
                        // into column 0 of the same row.
                        grid[row, 0] = new SourceGrid.Cells.Cell(dlg.DevName, typeof(System.String));
                        grid.Refresh();
                    }
                    dlg.Dispose();
                }
                else if (grid[0, col].DisplayText == "按键功能" && row != 0)
                {
                    EventSetupForm dlg = new EventSetupForm();
                    SourceGrid.Cells.ICellVirtual CurCell = grid.GetCell(row, col);
                    SourceGrid.Position CurPos = new SourceGrid.Position(row, col);
                    SourceGrid.CellContext context = new SourceGrid.CellContext(grid, CurPos, CurCell);
                    // SysFlag.InitVar tells the dialog whether the cell starts empty: true for an
                    // empty or blank cell, false when it already holds a value.
                    if (grid[row, col].ToString().Trim() != "")
                    {
                        VisualGraph.SysFlag.InitVar = false;
                    }
                    else
                    {
                        VisualGraph.SysFlag.InitVar = true;
                    }
                    dlg.ShowDialog();
                    // An empty event type leaves the cell untouched, whichever button closed the
                    // dialog.
                    if (dlg.sComboBoxContent == "")
                    {
                    }

                    else if (dlg.DialogResult == DialogResult.OK)
                    {
                        // The early returns dispose the dialog themselves, since the Dispose call
                        // at the end of the branch would be skipped.
                        if (dlg.sComboBoxContent2 == "")
                        {
                            MessageBox.Show("没有选择事件内容!");
                            dlg.Dispose();
                            return;
                        }
                        if (dlg.sComboBoxContent == "设置变量值")
                        {
                            if (dlg.sValue == "")
                            {
                                MessageBox.Show("没有设定变量串!");
                                dlg.Dispose();
                                return;
                            }
                            // The event is stored as "#type#content#value#". Example: type
                            // "设置变量值", content "A" and value "1" give "#设置变量值#A#1#". Only this
                            // type requires a non-empty value.
                            string clientStr = "#" + dlg.sComboBoxContent + "#" + dlg.sComboBoxContent2 + "#" + dlg.sValue + "#";
                            grid[row, col] = new SourceGrid.Cells.Cell(clientStr, typeof(System.String));
                            grid[row, col].Editor = null;
                            grid.Refresh();
                        }
                        else
                        {
                            // Other types are stored the same way; an empty value gives a string
                            // such as "#type#content##".
                            string clientStr = "#" + dlg.sComboBoxContent + "#" + dlg.sComboBoxContent2 + "#" + dlg.sValue + "#";
                            grid[row, col] = new SourceGrid.Cells.Cell(clientStr, typeof(System.String));
                            grid[row, col].Editor = null;
                            grid.Refresh();
                        }

                    }
                    dlg.Dispose();
                }
            }
            catch
            {
                MessageBox.Show("鼠标双击各个设备视图时，列表的响应事件", "提示");
            }
        }
        //菜单名称：保存工程
        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {//点击保存菜单的时候弹出配置界面，点击确定后才开始保存
            // Right after a project is opened (path set, NewFlag false), the configuration dialog
            // is skipped once by forcing its DialogResult to OK and setting NewFlag; later saves
            // show the dialog. Nothing is saved while myProjectPath is empty.
            if (myProjectPath != "" && NewFlag == false)//初始化工程时的配置修改时
            {
                NewFlag = true;
                mProjectConfig.DialogResult = DialogResult.OK;
            }
            else
                mProjectConfig.ShowDialog();
            if (mProjectConfig.DialogResult == DialogResult.OK && myProjectPath != "")
            {
                if (myProjectPath == "")
                    return;
                //保存工程配置文件
                string CfgFileFullName = myProjectFullName + "\\" + myProjectName + ".ZT";
                DelFullPath = CfgFileFullName;
                Usb通讯编程.USBForm.UsbAddr = myProjectFullName;
                m_solutionExplorer.saveTreeSolution(CfgFileFullName);
                iScadaBasic.DeviceManage.EventAllVarList.Clear();
                // Each variable window is saved as <Text>.dev under its shown text.
                foreach (virtualForm devGrid in DeviceFormList)
                {
                    string fullFileName = myProjectFullName + "\\" + devGrid.Text + ".dev";
                    devGrid.SaveVar(fullFileName);
                    // Windows named "内存变量", "设备变量" or "报警设置" are written a second time under a
                    // fixed name. Example: "内存变量" gives both "内存变量.dev" and "MemoryVariable1.dev".
                    // Text is swapped only to build the second path and restored at once, so the
                    // window title is unchanged afterwards.
                    if (devGrid.Text.Equals("内存变量"))
                    {
                        devGrid.Text = "MemoryVariable1";
                        string str = myProjectFullName + "\\" + devGrid.Text + ".dev";
                        devGrid.SaveVar(str);
                        devGrid.Text = "内存变量";
                    }
                    else if (devGrid.Text.Equals("设备变量"))
                    {
                        devGrid.Text = "DeviceVariable1";
                        string str = myProjectFullName + "\\" + devGrid.Text + ".dev";
                        devGrid.SaveVar(str);
                        devGrid.Text = "设备变量";
                    }
                    else if (devGrid.Text.Equals("报警设置"))
                    {
                        devGrid.Text = "AlarmEquipment";
                        string str = myProjectFullName + "\\" + devGrid.Text + ".dev";
                        devGrid.SaveVar(str);
                        devGrid.Text = "报警设置";
                    }
                    else if (devGrid.Text.Equals("按键设置"))
                    {
                    }
                }
                // Each form is written to a file named exactly as its Text, with no extension
                // added.
                foreach (FormEdit editForm in editFormList)			//保存窗口
                {
                    string fullPathName = myProjectFullName + "\\" + editForm.Text;
                    editForm.CommandSave(fullPathName);
                }
                // All programs are compiled before any is saved. Success is recognized only by the
                // exact string "程序编译成功！". The first failure stops the loop, puts that program's
                // compiler output in the output window, and no .cx file is written. Variables and
                // forms have already been saved at that point.
                bool allok = true;
                foreach (TC45prog progForm in m_TC45progFormList)			//逐个编译程序编辑窗口
                {
                    TC45prog programEdit = progForm;
                    String compileResult = programEdit.Command_ProgCompiler();//看看程序是否编译成功
                    if (compileResult == "程序编译成功！")
                    {
                    }
                    else
                    {
                        allok = false;
                        m_outputWindow.textBox.Text = "程序文件" + programEdit.Text + "的编译信息：\r\n" + compileResult;
                        break;
                    }
                }

                if (allok == true)
                {
                    m_outputWindow.textBox.Text = "所有的程序file都编译成功！";
                    foreach (TC45prog progForm in m_TC45progFormList)			//逐个保存程序编辑窗口
                    {
                        TC45prog programEdit = progForm;
                        // Programs are written as <Text>.cx, the same path DeleteTC45Prog later
                        // removes.
                        string fullPathName = myProjectFullName + "\\" + programEdit.Text + ".cx";
                        programEdit.CommandSave(fullPathName);
                    }

                }
                // The parameter window is saved only when its text is "设备参数", to a path with no
                // extension.
                if (m_TC45ParaWindow.Text.Equals("设备参数"))
                {

                    m_TC45ParaWindow.Text = "设备参数";
                    string str_TC45ProgParaPath = myProjectFullName + "\\" + m_TC45ParaWindow.Text;
                    m_TC45ParaWindow.ParaSave(str_TC45ProgParaPath);
                }
                if (!allok)
                {
                    MessageBox.Show("保存程序失败！", "程序保存");
                }
            }
        }

        //菜单名称：打开工程
        private void toolStripButtonOpen_Click(object sender, EventArgs e)
        {
            // With a project already open, the user must confirm; the current project is then
            // closed and the tree reset before the file dialog appears. Choosing No returns with
            // nothing changed.
            if (myProjectPath != "")//已有工程打开时
            {
                if (DialogResult.No == MessageBox.Show("确定要打开新的工程吗？", "重要提示", MessageBoxButtons.YesNo))	//在关闭当前工程前的提示
                {
                    return;
                }
                CloseProject();
                m_solutionExplorer.closeTreeSolution();		//关闭当前工程
                m_solutionExplorer.initTreeSolution();		//初始化工程
            }
            //打开新工程
            BaseDrawTool.CurrentDrawTool = DrawToolEnum.Selection;//缺省为箭头工具
            update属性栏();

            openFileDialog1.Filter = "组态配置文件 (*.ZT)|*.ZT";
            openFileDialog1.InitialDirectory = "";
            openFileDialog1.Title = "打开工程文件";
            openFileDialog1.FileName = "";             //设置文件目录
            // The project fields below change only when a file is chosen; on Cancel the title is
            // still rebuilt from the existing values.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)	//显示对话框
            {
                string filename = openFileDialog1.FileName;
                importFullName   = filename;
                // The folder of the .ZT file becomes the project folder and is passed to the
                // static picture, button, USB and program path holders, so later lookups resolve
                // files there.
                myProjectPath    = new FileInfo(filename).DirectoryName;
                string filename2 = new FileInfo(filename).Name;
                DelFullPath      = myProjectPath + "\\" + filename2;     //用于删除树节点
                if (filename2.Contains(".ZT"))
                {
                    // The last three characters are dropped. Example: "Demo.ZT" gives the project
                    // name "Demo". The test is Contains, not EndsWith, so any name holding ".ZT"
                    // loses its last three characters.
                    myProjectName = filename2.Substring(0, filename2.Length - 3);
                }
                myProjectFullName = myProjectPath;
                DrawPic._picPath = myProjectFullName;
                //设定画面图片路径，以便于查找
                DrawButton._buttonPath = myProjectFullName;
                //设定按钮图片路径，以便于查找
                Usb通讯编程.USBForm.UsbAddr = myProjectFullName;
                Solution.ProgProjectPath = myProjectFullName;
                bForm类型_Activated = 1;
                // The form flag is set to 1 before the tree is opened so that the shape tool sees
                // the same value.
                QuardShapeTool.Form标识有效 = bForm类型_Activated;
                m_solutionExplorer.openTreeSolution(filename, this);
            }
            update属性栏();
            this.Text = SysPara.ProductName;
            if (VisualGraph.ProductType_Select.ProductType.Equals("ConfigereCNC"))
            {
                this.Text = this.Text + "---" + myProjectFullName;
            }
            if (VisualGraph.ProductType_Select.ProductType.StartsWith("M") == true)
            {
                string pt = "";
                // For "M" product types, xmlProductType selects a suffix added to the product
                // type. Example: "TC5520C" adds "2010". An unmatched value leaves pt empty, giving
                // a title with "------" before the path.
                if (xmlProductType == "TC5510C") pt = VisualGraph.ProductType_Select.ProductType + "1010";
                if (xmlProductType == "TC5520C") pt = VisualGraph.ProductType_Select.ProductType + "2010";
                if (xmlProductType == "TC5530C") pt = VisualGraph.ProductType_Select.ProductType + "3010";
                if (xmlProductType == "TC5540C") pt = VisualGraph.ProductType_Select.ProductType + "4010";
                if (xmlProductType == "TC5550C") pt = VisualGraph.ProductType_Select.ProductType + "5010";
                if (xmlProductType == "TC5560C") pt = VisualGraph.ProductType_Select.ProductType + "6010";
                this.Text = this.Text + "---" + pt + "---" + myProjectFullName;
            }
        }
        /// <summary>
        /// Only tree nodes whose text contains "Form" open a window; other selections do nothing.
        /// </summary>
        private void 查看ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string formName = m_solutionExplorer.solutionwindow.SelectedNode.Text;
            if (formName.Contains("Form") == true)
            {
                LookOrCreateForm(formName);		//查看窗口
            }
        }
        //删除过程需要照顾周全
        private bool DeleteForm(string name)
        {
            bool existFormFile = false;
            foreach (FormEdit editForm in editFormList)
            {
                if (editForm.Text == name)
                {
                    frmedit = editForm;
                    frmedit.Close();
                    editFormList.Remove(editForm);		//删除Form页面
                    string windpath = myProjectFullName + "\\" + name;
                    FileInfo wind = new FileInfo(windpath);
                    if (wind.Exists == true)			//如果存在此窗口文件
                    {
                        existFormFile = true;
                        wind.Delete();					//删除文件
                    }
                    break;
                }
            }
            if (existFormFile == false)		//不存在窗口文件
            {
                return false;
            }
            return true;
        }
        //删除过程需要照顾周全
        private bool DeleteTC45Prog(string name)
        {
            //根据显示的名称删除窗口
            bool existFormFile = false;//存在窗口文件

            foreach (TC45prog progForm in m_TC45progFormList)
            {
                if (progForm.Text == name)
                {
                    m_currTC45progForm = progForm;
                    m_currTC45progForm.Close();
                    m_TC45progFormList.Remove(progForm);		//删除.cx程序
                    string windpath = myProjectFullName + "\\" + name + ".cx";
                    FileInfo wind = new FileInfo(windpath);
                    if (wind.Exists == true)			//如果存在此窗口文件
                    {
                        existFormFile = true;
                        wind.Delete();					//删除文件
                    }

                    break;
                }
            }

            if (existFormFile == false)		//不存在窗口文件
            {
                return false;

            }
            return true;	//用于更新树节点
        }
        /// <summary>
        /// Deletes the selected tree item after confirmation. Deleting a "Form" is refused when it
        /// is the last ordinary form. Example: with a startup screen at index 0 and Count == 2,
        /// only one ordinary form remains, so the deletion is refused.
        /// </summary>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string selectedname = m_solutionExplorer.solutionwindow.SelectedNode.Text;
            if (selectedname != "")
            {
                if (selectedname.Contains("Form") == true)
                {
                    if (((editFormList[0]).Text == "开机画面" & editFormList.Count == 2) ||
                        (((editFormList[0]).Text != "开机画面" && editFormList.Count == 1)))
                    {
                        MessageBox.Show("工程至少需要保存一个Form界面");
                        return;
                    }
                }
                if (DialogResult.No == MessageBox.Show("确实要删除吗？", "重要提示", MessageBoxButtons.YesNo))	//删除前的提示
                {
                    return;
                }

                // Names containing neither "Form" nor "开机画面" are treated as program files.
                if (selectedname.Contains("Form") == true)
                {
                    DeleteForm(selectedname);
                }
                else if (selectedname.Contains("开机画面") == true)
                {
                    DeleteForm(selectedname);
                }
                else DeleteTC45Prog(selectedname);
                // The node is removed and the tree file rewritten to DelFullPath whatever the
                // delete methods returned.
                m_solutionExplorer.solutionwindow.SelectedNode.Remove();
                m_solutionExplorer.saveTreeSolution(DelFullPath);

                // Afterwards the first remaining window whose text contains "Form" is shown in the
                // dock panel.
                foreach (FormEdit editForm in editFormList)
                {
                    if (editForm.Text.Contains("Form") == true)
                    {
                        frmedit = editForm;
                        frmedit.Show(dockPanel1);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new memory-variable window: a tree node under "数据变量", a virtualForm holding
        /// one DeviceManage named like the window, an initial row, and the grid and activation
        /// handlers. Without these handlers, double-click editing in virGrid_MouseDoubleClick would
        /// not reach this grid.
        /// </summary>
        private void ToolStripMenuItemVirtual_Click(object sender, EventArgs e)
        {
            string virtualName = "内存变量";
            string name = CreateFormName(virtualName);
            TreeNode treenode1 = new TreeNode(name);
            treenode1.ImageIndex = 5;//内存变量图标
            treenode1.SelectedImageIndex = 5;
            TreeNode currnode = FindNode_from_solutionExplorer("数据变量");
            currnode.Nodes.Add(treenode1);
            m_solutionExplorer.solutionwindow.ExpandAll();
            DevForm = new virtualForm();
            DeviceFormList.Add(DevForm);		//建立一个新的控制器
            DeviceManage ctl = new DeviceManage();					  //建立一个虚拟控制器
            DevForm.DeviceList.Add(ctl);									//将虚拟控制器加入控制器列表中
            ctl.DeviceName = name;								//默认虚拟控制器名为当前编辑窗口的名字
            DevForm.Text = name;							//设备窗口的名字设置为当前编辑窗口的名字
            DevForm.TabText = name;						//设备窗口Tab上的文件名设置为当前编辑窗口的名字
            DevForm.loadvirtualme();							//建立初始内存变量
            DevForm.Show(dockPanel1);
            DevForm.addvirrow(this);										//初始行
            DevForm.virGrid.MouseDown += new MouseEventHandler(virGrid_MouseDown);
            DevForm.virGrid.MouseDoubleClick += new MouseEventHandler(virGrid_MouseDoubleClick);
            DevForm.Activated += new EventHandler(DevForm_Activated);//设备列表窗口变化
        }
        /// <summary>
        /// Same steps as ToolStripMenuItemVirtual_Click for a device-variable window, using
        /// loadOPCme and addNewDevVar for the initial table.
        /// </summary>
        private void ToolStripMenuItemOPC_Click(object sender, EventArgs e)
        {
            string virtualName = "设备变量";
            string name = CreateFormName(virtualName);
            TreeNode treenode1 = new TreeNode(name);
            treenode1.ImageIndex = 5;
            treenode1.SelectedImageIndex = 5;
            TreeNode currnode = FindNode_from_solutionExplorer("数据变量");
            currnode.Nodes.Add(treenode1);
            m_solutionExplorer.solutionwindow.ExpandAll();
            DevForm = new virtualForm();
            DeviceFormList.Add(DevForm);		//建立一个新的控制器
            DeviceManage ctl = new DeviceManage();					  //建立一个虚拟控制器
            DevForm.DeviceList.Add(ctl);									//将虚拟控制器加入控制器列表中
            ctl.DeviceName = name;								//默认虚拟控制器名为当前编辑窗口的名字
            DevForm.Text = name;							//设备窗口的名字设置为当前编辑窗口的名字
            DevForm.TabText = name;						//设备窗口Tab上的文件名设置为当前编辑窗口的名字
            DevForm.loadOPCme();							//建立初始设备变量
            DevForm.Show(dockPanel1);
            DevForm.addNewDevVar(this);
            DevForm.virGrid.MouseDown += new MouseEventHandler(virGrid_MouseDown);
            DevForm.virGrid.MouseDoubleClick += new MouseEventHandler(virGrid_MouseDoubleClick);
            DevForm.Activated += new EventHandler(DevForm_Activated);//设备列表窗口变化
        }

        /// <summary>
        /// Adds the system-configuration nodes under "系统配置", each only if no node with that text
        /// exists yet, so repeated clicks add no duplicates. For "ConfigereCNC" it also shows each
        /// existing "报警设置" window, or creates one when none exists.
        /// </summary>
        private void ToolStripMenuItemNew_Click(object sender, EventArgs e)
        {
            if (VisualGraph.ProductType_Select.ProductType.Equals("ConfigereCNC"))
            {   //报警设置
                bool flagForm = false;
                TreeNode treenode1 = new TreeNode("报警设置");//报警图标
                treenode1.ImageIndex = 7;
                treenode1.SelectedImageIndex = 7;
                TreeNode currnode = FindNode_from_solutionExplorer("系统配置");
                if (FindNode_from_solutionExplorer("报警设置") == null) currnode.Nodes.Add(treenode1);
                m_solutionExplorer.solutionwindow.ExpandAll();
                // Every window named "报警设置" is shown, not only the first.
                foreach (virtualForm deviceForm in DeviceFormList)
                {
                    if (deviceForm.Text == "报警设置")
                    {
                        deviceForm.Show(dockPanel1);
                        flagForm = true;
                    }
                }
                if (flagForm == false)
                {

                    DevForm = new virtualForm();
                    DeviceFormList.Add(DevForm);		//建立一个新的控制器
                    DeviceManage ctl = new DeviceManage();					  //建立一个虚拟控制器
                    DevForm.DeviceList.Add(ctl);									//将虚拟控制器加入控制器列表中
                    ctl.DeviceName = "报警设置";								//默认虚拟控制器名为当前编辑窗口的名字
                    DevForm.TabText = "报警设置";						//设备窗口Tab上的文件名设置为当前编辑窗口的名字
                    DevForm.Text = "报警设置";							//设备窗口的名字设置为当前编辑窗口的名字
                    DevForm.loadAlarmme();
                    DevForm.Show(dockPanel1);
                    DevForm.addAlarmrow(this);										//初始行
                    DevForm.virGrid.MouseDown += new MouseEventHandler(virGrid_MouseDown);
                    DevForm.virGrid.MouseDoubleClick += new MouseEventHandler(virGrid_MouseDoubleClick);
                    DevForm.Activated += new EventHandler(DevForm_Activated);//设备列表窗口变化
                }
            }
            //工程配置
            {
                TreeNode treenode1 = new TreeNode("工程配置");//工程配置图标
                treenode1.ImageIndex = 8;
                treenode1.SelectedImageIndex = 8;
                TreeNode currnode = FindNode_from_solutionExplorer("系统配置");
                if (FindNode_from_solutionExplorer("工程配置") == null) currnode.Nodes.Add(treenode1);
                m_solutionExplorer.solutionwindow.ExpandAll();
            }
            //设备参数的配置
            {
                TreeNode treenode1 = new TreeNode("设备参数");//设备参数图标
                treenode1.ImageIndex = 10;
                treenode1.SelectedImageIndex = 10;
                TreeNode currnode = FindNode_from_solutionExplorer("系统配置");
                if (FindNode_from_solutionExplorer("设备参数") == null) currnode.Nodes.Add(treenode1);
                m_solutionExplorer.solutionwindow.ExpandAll();
            }
        }
        private void ToolStripMenuItemUser_Click(object sender, EventArgs e)
        {
        }

        //打开设备窗口
        public void OpenDevForm(string spath)
        {
            string devpath = myProjectPath + "\\" + spath + ".dev";
            string CtlChType = spath;
            DevForm = new virtualForm();
            DeviceFormList.Add(DevForm);		//建立一个新的控制器
            DeviceManage ctl = new DeviceManage();					  //建立一个虚拟控制器
            DevForm.DeviceList.Add(ctl);
            ctl.DeviceName = CtlChType;
            DevForm.Text = CtlChType;
            DevForm.TabText = CtlChType;
            if (CtlChType.Equals("内存变量"))
            {
                DevForm.loadvirtualme();				//加载虚拟控制器
            }
            else if (CtlChType.Equals("设备变量"))
                DevForm.loadOPCme();					//加载设备变量
            else if (CtlChType.Equals("报警设置"))
                DevForm.loadAlarmme();					//加载报警设置
            else if (CtlChType.Equals("按键设置"))
                DevForm.loadKeyme();					//加载按键设置
            else if (CtlChType.Equals("工程配置"))
            {
            }
            // The test is on the whole path, so a project folder whose name contains "工程配置" also
            // skips loading and showing.
            if (devpath.Contains("工程配置") == false)
            {
                DevForm.LoadVar(devpath);				//载入设备变量
                DevForm.Show(dockPanel1);
            }
            DevForm.virGrid.MouseDown += new MouseEventHandler(virGrid_MouseDown);
            DevForm.virGrid.MouseDoubleClick += new MouseEventHandler(virGrid_MouseDoubleClick);
            DevForm.Activated += new EventHandler(DevForm_Activated);//设备列表窗口变化
        }
        /// <summary>
        /// Context-menu creation of another memory-variable window under the selected node. Unlike
        /// ToolStripMenuItemVirtual_Click, no initial row is added with addvirrow. A selected
        /// "设备变量" node does nothing.
        /// </summary>
        private void contextMenuStripnew_Click(object sender, EventArgs e)
        {
            string chooseNodeText = m_solutionExplorer.solutionwindow.SelectedNode.Text;
            if (chooseNodeText.Contains("内存变量"))
            {
                string name = CreateFormName(chooseNodeText);
                TreeNode treenode1 = new TreeNode(name);
                treenode1.ImageIndex = 5;
                treenode1.SelectedImageIndex = 5;
                TreeNode currnode = m_solutionExplorer.solutionwindow.SelectedNode;
                currnode.Nodes.Add(treenode1);
                m_solutionExplorer.solutionwindow.ExpandAll();
                DevForm = new virtualForm();
                DeviceFormList.Add(DevForm);		//建立一个新的控制器
                DeviceManage ctl = new DeviceManage();					  //建立一个虚拟控制器
                DevForm.DeviceList.Add(ctl);									//将虚拟控制器加入控制器列表中
                ctl.DeviceName = name;								//默认虚拟控制器名为当前编辑窗口的名字
                DevForm.Text = name;							//设备窗口的名字设置为当前编辑窗口的名字
                DevForm.TabText = name;						//设备窗口Tab上的文件名设置为当前编辑窗口的名字
                DevForm.loadvirtualme();							//建立初始内存变量
                DevForm.Show(dockPanel1);
                DevForm.virGrid.MouseDown += new MouseEventHandler(virGrid_MouseDown);
                DevForm.virGrid.MouseDoubleClick += new MouseEventHandler(virGrid_MouseDoubleClick);
                DevForm.Activated += new EventHandler(DevForm_Activated);//设备列表窗口变化
            }
            else if (chooseNodeText.Contains("设备变量"))
            {
            }
        }
    }
}
