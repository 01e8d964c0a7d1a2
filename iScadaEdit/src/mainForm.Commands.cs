/*
 * Handles the editor's menu, toolbar and context-menu commands. It deletes, views and edits driver
 * and device forms held in the static DeviceFormList, edits the shapes of the current frmedit
 * drawing area, and creates, finds, renames and deletes TC45prog program forms held in
 * m_TC45progFormList. Activation handlers record the kind of the active form in bForm类型_Activated
 * (2 for device forms, 3 for program forms, 4 for parameter forms) and copy it to
 * QuardShapeTool.Form标识有效. They then clear the property, action and event panes through update属性栏.
 * Shape handlers refill the action pane through SelectedObjectToPropertyGrid and AddActionItem,
 * and program commands keep the form, its .cx file under myProjectFullName and its tree node in
 * step.
 */
using System;
using System.IO;
using Usb通讯编程;
using System.Drawing;
using System.Data.OleDb;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using VisualGraph;
using PropertyGridEx;
using System.Diagnostics;
using WeifenLuo.WinFormsUI.Docking;
using System.Timers;

namespace iScadaEdit
{
    public partial class mainForm : System.Windows.Forms.Form
    {
        //保存当前的工程晴空信息
        public static string xmlProductType = "TC5510C";
        //仪表标识
        public static int MeterFlag = 0;

        // 保存所创建的所有的虚拟设备驱动 窗体
        public static List<virtualForm> DeviceFormList = new List<virtualForm>();
        // 保存所创建的事件设备驱动 窗体
        public static List<virtualForm> EventDeviceFormList = new List<virtualForm>();
        //保存所创建的编辑画面
        public static List<FormEdit> editFormList = new List<FormEdit>();
        /// <summary>
        /// Static like the lists above, so this collection is shared by every mainForm instance and
        /// lives for the whole process.
        /// </summary>
        public static List<FormEdit> eventFormList = new List<FormEdit>();
        //测试设备已创建的数量
        private static int tSys = 0;

        //窗体激活时设置 行显示，保存，另存 是否Enable的控制 及创建关联 属性栏和行显示栏
        private void DevForm_Activated(Object sender, EventArgs e)
        {
            // Receives the result of ShowDevForm, which looks the form up by its caption.
            bool bFind = false;

            // The handler expects a virtualForm as sender; any other sender makes this cast throw
            // InvalidCastException.
            virtualForm deviceForm = (virtualForm)sender;

            // Code 2 marks a device form as active; the program form handler uses 3 and the
            // parameter handler 4, and the same value is passed to QuardShapeTool so the shape
            // tools know which kind of form has focus.
            bForm类型_Activated = 2;
            VisualGraph.QuardShapeTool.Form标识有效 = bForm类型_Activated;
            
            // update属性栏 detaches the property grid and empties the action and event items, so
            // nothing from a previously selected shape stays visible while a device form is
            // active.
            update属性栏();

            update属性栏();

            bFind = ShowDevForm(deviceForm.Text);

            // A failed lookup only shows a message box; the activation itself still stands.
            if (bFind == false) MessageBox.Show("没发现该设备窗体！"); 
        }
        //设备及驱动节点右键删除操作
        private void ToolStripMenuItemDelete_Click(System.Object sender, System.EventArgs e)
        {
            string SelectText, fullname;
            System.IO.FileInfo devfile;
            // Works on whatever node is selected in the solution tree; a null SelectedNode would
            // throw here.
            SelectText = m_solutionExplorer.solutionwindow.SelectedNode.Text;

            // Driver nodes are recognised by a substring of their caption, so any node whose text
            // contains one of these three words gets the confirmation and the cascade; other nodes
            // go straight to removal of the tree node.
            if (SelectText.Contains("虚拟驱动") || SelectText.Contains("OPC驱动") || SelectText.Contains("用户驱动"))//驱动节点
            {
                // Choosing No aborts before anything is closed or deleted; after Yes the forms are
                // closed and the files deleted, and nothing here undoes that.
                if (DialogResult.No == MessageBox.Show("删除该驱动将导致其下属全部设备驱动被删除，确实要删除吗？", "重要提示", MessageBoxButtons.YesNo))
                {
                    return;
                }
                // Each child node is matched by exact caption to a device form; a child with no
                // matching form is left alone and disappears only with its parent node.
                foreach (TreeNode childNode in m_solutionExplorer.solutionwindow.SelectedNode.Nodes)
                {
                    if (childNode != null)
                    {
                        foreach (virtualForm devform in DeviceFormList)
                        {
                            if (childNode.Text == devform.Text)
                            {
                                devform.Close();
                                // The device file is named after the node caption with a .dev
                                // extension inside the project folder, e.g. project folder Proj
                                // and device Dev1 give Proj\Dev1.dev.
                                fullname = myProjectFullName + "\\" + childNode.Text + ".dev";
                                devfile = new FileInfo(fullname);
                                if (devfile.Exists) devfile.Delete();
                                // Removing from DeviceFormList during its enumeration works here
                                // only because the break right after leaves the inner loop; the
                                // outer loop enumerates tree nodes, not this list.
                                DeviceFormList.Remove(devform);
                                break;
                            }
                        }
                    }
                }
            }

            // Runs for every selected node, driver or not, and removes it together with its
            // children from the tree; the tree is not saved here.
            m_solutionExplorer.solutionwindow.SelectedNode.Remove();//主树列表删除一个节点
        }

        //设备节点右键查阅操作
        private void ToolStripMenuItemDevlook_Click(System.Object sender, System.EventArgs e)
        {
            // Root nodes have no parent and are ignored.
            if (m_solutionExplorer.solutionwindow.SelectedNode.Parent != null)
            {
                // Only children of these categories open a form; any other node does nothing.
                if (m_solutionExplorer.solutionwindow.SelectedNode.Parent.Text == "数据变量" ||
                    m_solutionExplorer.solutionwindow.SelectedNode.Parent.Text == "报警设置" ||
                    m_solutionExplorer.solutionwindow.SelectedNode.Parent.Text == "事件设置" ||
                    m_solutionExplorer.solutionwindow.SelectedNode.Parent.Text == "实时数据库"||
                    m_solutionExplorer.solutionwindow.SelectedNode.Parent.Text == "OPC驱动" ||
                    m_solutionExplorer.solutionwindow.SelectedNode.Parent.Text == "用户驱动")
                   
                {
                    string devname;
                    bool bFindout = false;
                    devname = m_solutionExplorer.solutionwindow.SelectedNode.Text;
                    // The match uses Contains, so the first form whose caption includes the node
                    // text wins, e.g. node text A1 also matches a form titled A10 if that form
                    // comes first in the list.
                    foreach (virtualForm devform in DeviceFormList)
                    {
                        if (devform.Text.Contains(devname))
                        {
                            // The found form becomes the shared DevForm, which the add-row and
                            // remove-row handlers below act on.
                            DevForm = devform;
                            DevForm.Show();
                        bFindout = true;
                            break;
                        }
                    }
                if(bFindout == false)
                {
                } 
                }
            }       
        }
        //设备节点右键删除操作
        private void ToolStripMenuItemDevDel_Click(System.Object sender, System.EventArgs e)
        {
            string devname, fullname;
            FileInfo devfile;
            // Unlike the driver delete, confirmation is asked only once a form with exactly the
            // node caption exists; with no matching form the node stays in the tree and nothing
            // happens.
            devname = m_solutionExplorer.solutionwindow.SelectedNode.Text;
            foreach (virtualForm devform in DeviceFormList)
            {
                if (devname == devform.Text)
                {
                    if (DialogResult.No == MessageBox.Show("确实要删除该设备吗？", "重要提示", MessageBoxButtons.YesNo))
                    {
                        return;
                    }
                    // Closes the form, deletes its .dev file if present, drops it from the list
                    // and removes the tree node; break ends the enumeration right after the list
                    // has changed.
                    devform.Close();
                    fullname = myProjectFullName + "\\" + devname + ".dev";
                    devfile = new FileInfo(fullname);
                    if (devfile.Exists) devfile.Delete();
                    DeviceFormList.Remove(devform);
                    m_solutionExplorer.solutionwindow.SelectedNode.Remove();
                    break;
                }
            }
        }

        //虚拟节点右键编辑添加行操作
        private void ToolStripMenuItemAdd_Click(object sender, EventArgs e)
        {
            // Scans all device forms for one flagged IsActivated, but the row is added through
            // DevForm, the form last assigned to that field.
            foreach (virtualForm f in DeviceFormList)
            {
                if (f.IsActivated)
                {
                    // The caption picks the row kind: 内存变量 adds a virtual row, 设备变量 an OPC row,
                    // 报警设置 an alarm row and 按键设置 a key row; any other caption adds nothing.
                    if (f.Text.Equals("内存变量"))
                    {
                        DevForm.addvirrow(this);
                    }
                    if (f.Text.Equals("设备变量"))
                    {
                        DevForm.addOPCrow(this);
                    }
                    else if (f.Text.Equals("报警设置"))
                    {
                        DevForm.addAlarmrow(this);
                    }
                    else if (f.Text.Equals("按键设置"))
                    {
                        DevForm.addKeyrow(this);
                    }
                }
            }
        }
        //虚拟节点右键编辑删除行表操作
        private void ToolStripMenuItemRemove_Click(object sender, EventArgs e)
        {
            // Each activated form in the list causes one deletevirrow call on DevForm, whatever
            // its caption.
            foreach (virtualForm f in DeviceFormList)
            {
                if (f.IsActivated)
                {
                    DevForm.deletevirrow(this);
                }
            }
        }
        //画面元素右键置前操作
        private void moveToFrontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The toolbar BringForward/SendBackward buttons reuse these items through PerformClick.
            frmedit.drawArea.Document.MoveSelectionToFront();
            // The shape commands below share this pattern: change the document of frmedit, then
            // Refresh the drawing area so the change is painted at once; frmedit must be set or
            // they throw.
            frmedit.drawArea.Refresh();
        }
        //画面元素右键置后操作
        private void moveToBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmedit.drawArea.Document.MoveSelectionToBack();
            frmedit.drawArea.Refresh();
        }
        //画面元素右键复制操作
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
             frmedit.drawArea.Document.Copy();
            frmedit.drawArea.Refresh();
        }
        //画面元素右键粘贴操作
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmedit.drawArea.Document.Paste();
            frmedit.drawArea.Refresh();
        }
        //画面元素右键取消粘贴操作
        private void releaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmedit.drawArea.Document.Release();
            frmedit.drawArea.Refresh();
        }
        //画面元素右键删除操作
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmedit.drawArea.Document.Delete();
            frmedit.drawArea.Refresh();
        }

        //----------------添加弹出菜单-----------------------------------    
        //画面元素右键锁定操作
        private void LockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Locking changes a property of the selected shapes, so the property grid is refreshed
            // as well as the canvas.
            frmedit.drawArea.Document.LockSelected();
            frmedit.drawArea.Refresh();
            m_propertyWindow.propertyGrid.Refresh();
        }
        //画面元素右键解锁操作
        private void UnLockToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            frmedit.drawArea.Document.UnLockSelected();
            frmedit.drawArea.Refresh();
            m_propertyWindow.propertyGrid.Refresh();

        }
        //全选操作
        private void toolStripButton_SelectAll_Click(object sender, EventArgs e)
        {
            // Selects every shape in the document, so the copy, delete and align buttons that
            // follow act on the whole drawing.
            frmedit.drawArea.Document.SelectAll();
            frmedit.drawArea.Refresh();
        }
        //相当于菜单删除
        private void toolStripButton_Delete_Click(object sender, EventArgs e)
        {
            // Goes through the menu item's Click, so the toolbar and the context menu share one
            // code path.
            deleteToolStripMenuItem.PerformClick();
        }
        //相当于菜单复制
        private void toolStripButton_Copy_Click(object sender, EventArgs e)
        {
            copyToolStripMenuItem.PerformClick();
        }
        //相当于菜单粘贴
        private void toolStripButton_Paste_Click(object sender, EventArgs e)
        {
            // Calls the document directly instead of clicking pasteToolStripMenuItem; both perform
            // the same two steps.
            frmedit.drawArea.Document.Paste();
            frmedit.drawArea.Refresh();
        }
        //左对齐
        private void toolStripButton_AlignLeft_Click(object sender, EventArgs e)
        {
             // Alignment acts on the current selection of frmedit's document; the reference
             // position is chosen inside the document's own align methods.
             frmedit.drawArea.Document.AlignLeft();
            frmedit.drawArea.Refresh();
        }
        //水平对齐
        private void toolStripButton_AlignCenter_Click(object sender, EventArgs e)
        {
            frmedit.drawArea.Document.AlignCenter();
            frmedit.drawArea.Refresh();
        }
        

        private void toolStripButton_AlignRight_Click(object sender, EventArgs e)
        {
             frmedit.drawArea.Document.AlignRight();
            frmedit.drawArea.Refresh();
        }

        private void toolStripButton_AlignTop_Click(object sender, EventArgs e)
        {
            frmedit.drawArea.Document.AlignTop();
            frmedit.drawArea.Refresh();
        }

        private void toolStripButton_AlignMiddle_Click(object sender, EventArgs e)
        {
            frmedit.drawArea.Document.AlignMiddle();
            frmedit.drawArea.Refresh();
        }

        private void toolStripButton_AlignBottom_Click(object sender, EventArgs e)
        {
            frmedit.drawArea.Document.AlignBottom();
            frmedit.drawArea.Refresh();
        }

        //置前
        private void toolStripButton_BringForward_Click(object sender, EventArgs e)
        {
            moveToFrontToolStripMenuItem.PerformClick();
        }
        //置后
        private void toolStripButton_SendBackward_Click(object sender, EventArgs e)
        {
            moveToBackToolStripMenuItem.PerformClick();
        }
        //动作视图工具栏

         #region

        private void 动画视图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
                // Shows the action pane docked in dockPanel1; the same m_actionWindow instance is
                // shown each time.
                m_actionWindow.Show(dockPanel1);
        }
        //事件视图
        private void EToolStripMenuItem_event_Click(object sender, EventArgs e)
        {
            m_eventWindow.Show(dockPanel1);//事件窗口
        }
        //工具视图
        private void DToolStripMenuItem_toolBox_Click(object sender, EventArgs e)
        {
            m_toolWindow.Show(dockPanel1);
        }
        //新建调用工具条新建事件
        private void 新建NewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu entries for new, open and save forward to the toolbar buttons, so the real
            // work lives in those buttons' Click handlers.
            toolStripButtonNew.PerformClick();
        }

        private void 程序指令视图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Docks the instruction view that TC45ProgOrderWindow_MouseUp reads nodes from.
            m_TC45ProgOrderWindow.Show(dockPanel1);
        }
        private void 打开OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButtonOpen.PerformClick();
        }

        private void 保存SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButtonSave.PerformClick();
        }

        //程序退出
        private void 退出ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saves through the toolbar button first, then disposes and closes the form and ends
            // the application's message loop.
            toolStripButtonSave.PerformClick();
            Dispose(true);
            Close();
            Application.Exit();
        }

        private void ToolStripMenuItemAbout_Click(object sender, EventArgs e)
        {
            // Shows the about box modally, blocking the editor until it is closed.
            about aboutform = new about();
            aboutform.ShowDialog();
        }
        #endregion
        //窗体报名显示
        private void mainForm_Load(object sender, EventArgs e)
        {
            // The help file is looked up in the program's startup folder; hpMainForm then serves
            // it for the main form when help is requested.
            hpMainForm.HelpNamespace = Application.StartupPath + "\\组态程序指令.chm";
            // The caption comes from the shared system parameters in VisualGraph rather than a
            // fixed string.
            this.Text = VisualGraph.SysPara.ProductName;
            hpMainForm.SetShowHelp(this, true);
        }
       
        
        //主窗体关闭事件
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no project open, closing goes ahead without any question.
            if (myProjectFullName != null)
            {
                DialogResult result = MessageBox.Show("您确定要退出并保存吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // Yes saves through the toolbar button and lets the close continue.
                    toolStripButtonSave.PerformClick();
                }
                else
                {
                    // No cancels the close event and then disposes the form and its help provider.
                    e.Cancel = true;
                    Dispose();
                    hpMainForm.Dispose();
                }
            }
        }

        /// <summary>
        /// The handlers from here through contextMenuStripDeviceDriver_Opening have empty bodies,
        /// so raising their events has no effect.
        /// </summary>
        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void contextMenuEditForm_Opening(object sender, CancelEventArgs e)
        {
        }

        private void dockPanel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void contextMenuStripnew_Opening(object sender, CancelEventArgs e)
        {
        }

        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
        }

        private void contextMenuStripdevicelook_Opening(object sender, CancelEventArgs e)
        {
        }

        private void contextMenuStripDeviceDriver_Opening(object sender, CancelEventArgs e)
        {
        }

        //将选中的图元显示到属性栏，并清空动作栏
        private BaseDrawObject SelectedObjectToPropertyGrid()
        {
            // Uses only the first entry of SelectedDrawObjectList; with nothing selected the index
            // throws, so callers must run only after a selection exists.
            BaseDrawObject selected = frmedit.drawArea.Document.SelectedDrawObjectList[0];
            m_propertyWindow.propertyGrid.SelectedObject = selected;
            m_propertyWindow.propertyGrid.Refresh();
            // Clears the action pane so each update method below starts from an empty list before
            // adding its own items.
            m_actionWindow.propertyGrid.Item.Clear();
            return selected;
        }

        //动作栏添加一项，可挂接点击事件
        private void AddActionItem(string name, object value, string category, string description, UICustomEventEditor.OnClick onClick)
        {
            // Appends the item to the action grid's collection with the given name, value,
            // category and description.
            m_actionWindow.propertyGrid.Item.Add(name, value, false, category, description, true);
            if (onClick != null)
            {
                // The new item is taken as the last one by index, which relies on Add appending;
                // only then is the click handler attached.
                CustomProperty added = m_actionWindow.propertyGrid.Item[m_actionWindow.propertyGrid.Item.Count - 1];
                added.OnClick += onClick;
            }
        }

        //动作栏添加显隐项
        private void AddShowHiddenItem(BaseDrawObject drawObj)
        {
            // 0 hides the shape and non-zero shows it, per the description; each text, clock,
            // program-info and input method adds this item first, and the meter method only when
            // category5 asks for it.
            AddActionItem("显隐", drawObj.ShowHidden, "视觉", "是否可见，变量为0时隐藏，变量为非0时显示", CustomActionItem_OnClick);
        }

        //仪表及显隐的动作栏
        private void m_actionWindow_propertyGrid_Update(string category1, string category2, string category3, string category4, string category5)
        {
            // Only category1 and category5 affect which items are added.
            BaseDrawObject drawObj = SelectedObjectToPropertyGrid();
            if (category1 == "仪表变量")
            {
                // MeterFlag is a static, so the last meter selected sets it for the whole editor.
                MeterFlag = drawObj.GraphType;
                // The variable name item gets the line-edit click handler; the two range items get
                // no click handler.
                AddActionItem("关联的变量名", drawObj.MonitorValues, "仪表变量", "关联的变量名", CustomLineEditItem_OnClick);
                AddActionItem("表盘最大时的变量值", drawObj.MaxDuiYing, "仪表变量", "表盘最大时的变量值", null);
                AddActionItem("表盘最小时的变量值", drawObj.MinDuiYing, "仪表变量", "表盘最小时的变量值", null);
            }
            if (category5 == "显隐")
            {
                AddShowHiddenItem(drawObj);
            }
            // Refresh makes the grid show the items added above.
            m_actionWindow.propertyGrid.Refresh();
        }

        //文本的动作栏，M系列带整数及小数位数
        private void m_actionWindow_propertyGrid_Update_Xiaoshu_ZhengShu()
        {
            BaseDrawObject drawObj = SelectedObjectToPropertyGrid();
            AddShowHiddenItem(drawObj);
            AddActionItem("文本", drawObj.MonitorValues, "文本", "文本", CustomActionItem_OnClick);
            // Product types starting with M get the two digit-count items as well; any other type
            // shows only the visibility and text items.
            if (ProductType_Select.ProductType.StartsWith("M"))
            {
                // The double cast through object compiles for any shape type but throws at runtime
                // if the selected shape is not a DrawText, so this method suits text shapes only.
                DrawText textObj = (DrawText)(object)drawObj;
                AddActionItem("整数位数", textObj.ZhengShu, "文本", "整数位数", null);
                AddActionItem("小数位数", textObj.XiaoShu, "文本", "小数位数", null);
            }
            m_actionWindow.propertyGrid.Refresh();
        }

        //状态文本的动作栏
        private void m_actionWindow_propertyGrid_Update_StateText()
        {
            BaseDrawObject drawObj = SelectedObjectToPropertyGrid();
            AddShowHiddenItem(drawObj);
            // State text binds its text item to the state-text click handler instead of the plain
            // action handler used for ordinary text.
            AddActionItem("文本", drawObj.MonitorValues, "文本", "文本", CustomActionItem_StateText_OnClick);
            m_actionWindow.propertyGrid.Refresh();
        }

        //时钟的动作栏
        private void m_actionWindow_propertyGrid_Update_RTC()
        {
            BaseDrawObject drawObj = SelectedObjectToPropertyGrid();
            AddShowHiddenItem(drawObj);
            // The clock reuses the state-text click handler for its text item.
            AddActionItem("文本", drawObj.MonitorValues, "文本", "文本", CustomActionItem_StateText_OnClick);
            m_actionWindow.propertyGrid.Refresh();
        }

        //程序信息的动作栏
        private void m_actionWindow_propertyGrid_Update_DrawMixProginfo()
        {
            BaseDrawObject drawObj = SelectedObjectToPropertyGrid();
            AddShowHiddenItem(drawObj);
            if (ProductType_Select.ProductType.StartsWith("M"))
            {
                // As with text, the cast throws at runtime unless the selected shape is a
                // DrawMixProginfo.
                AddActionItem("监视的任务号", ((DrawMixProginfo)(object)drawObj).nTaskDis, "文本", "监视的任务号", null);
            }
            m_actionWindow.propertyGrid.Refresh();
        }

        //输入框的动作栏
        private void m_actionWindow_propertyGrid_Update_DrawMixInput()
        {
            BaseDrawObject drawObj = SelectedObjectToPropertyGrid();
            // An input box gets only the visibility item.
            AddShowHiddenItem(drawObj);
            m_actionWindow.propertyGrid.Refresh();
        }

        //读取参数文件
        public void openTC45ParaForm(string name)
        {
            // A new TC45para is created on every call and replaces any earlier one in
            // m_TC45ParaWindow; name is used with no extension added, so it must already carry
            // one.
            m_TC45ParaWindow = new TC45para();
            string paraFullname = myProjectFullName + "\\" + name;
            m_TC45ParaWindow.ParaRead(paraFullname);
            // The instruction view is updated only after the parameters have been read.
            m_TC45ProgOrderWindow.TC45ProgOrder_Update();
        }

        //TC45 ProgOrder
        private void TC45ProgOrderWindow_MouseDown(object sender, MouseEventArgs e)
        {

        }
        private void TC45ProgOrderWindow_MouseUp(object sender, MouseEventArgs e)
        {
            // Tree clicks act only while a program form is the active kind (3) and a current
            // program form exists.
            if (bForm类型_Activated == 3)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (m_currTC45progForm != null)
                    {
                        Point point_P = new Point(e.X, e.Y);
                        var node_n = m_TC45ProgOrderWindow.ToolTreeWindow.GetNodeAt(point_P);

                        if (node_n != null)
                        {
                            string nodeText = node_n.Text;
                            // The node text is compared with the first column of strPROGName for
                            // each of the Nkind_PROG_MAX instruction kinds; the matching index i
                            // is passed on, either inserting a new instruction or replacing the
                            // current one depending on the view's insert mode.
                            for (int i = 0; i < TC45ProgOrder.Nkind_PROG_MAX; i++)
                            {
                                if (nodeText == TC45ProgOrder.strPROGName[i, 0])
                                {
                                    if (m_TC45ProgOrderWindow.TC45ProgOrder_isInsertOrder()) m_currTC45progForm.InsertOrder(i); else m_currTC45progForm.ChangeOrder(i);
                                }
                            }
                        }
                    }
                }
            }
        }
    
        //工程目录树中打开
        public void openTC45ProgForm(string name)
        {
            // Creates a hidden form first so CommandOpen has a current form to load into; the file
            // is the name plus .cx in the project folder.
            NewTC45ProgForm(name, false);
            string tempFullname = myProjectFullName + "\\" + name + ".cx";
            m_currTC45progForm.CommandOpen(tempFullname);
        }

        //工程树查看PLC名称PLC程序
        public void importTC45ProgForm(string importName,string NewName,string spath)
        {
            // The form is named NewName, but its content is loaded from spath, so the file is read
            // from wherever it already lies.
            NewTC45ProgForm(NewName, false);
                m_currTC45progForm.CommandOpen(spath);
        }

        //New Prog
        public void NewTC45ProgForm(string name,bool bShow)
        {
                // Each call adds a new form and makes it current, even if one with the same
                // caption exists; LookOrCreateTC45ProgForm is the call that reuses an existing
                // one.
                m_currTC45progForm = new TC45prog(this);
                m_currTC45progForm.Text = name;
                m_currTC45progForm.TabText = name;
                m_TC45progFormList.Add(m_currTC45progForm);
                
                if (bShow)
                {
                    m_currTC45progForm.Show(dockPanel1);
                }
                // Activation is routed to TC45ProgForm_Activated, which switches the panes into
                // program mode.
                m_currTC45progForm.Activated += new EventHandler(TC45ProgForm_Activated);
        }
        
        //Look or create
        public bool LookOrCreateTC45ProgForm(string sFormname)
        {
            bool bFindout = false;
            // The search is by exact caption.
            foreach (TC45prog tc45prog in m_TC45progFormList)
            {
                if (tc45prog.Text == sFormname)
                {
                if (m_currTC45progForm != null)
                {
                  // The previous current form is told it is closing before the found form takes
                  // its place.
                  m_currTC45progForm.ProgForm_OnClosed();
                 }
                    

                    m_currTC45progForm = tc45prog;
                    m_currTC45progForm.Show(dockPanel1);
                    bFindout = true;
                    break;
                }
            }

            // The return value tells whether an existing form was found: false means a new one was
            // created and shown.
            if (bFindout == false)
            {
                NewTC45ProgForm(sFormname, true);
                return false;
            }
            return true;
        }

        //查找原有的TC45编辑画面
        private IDockContent FindTC45ProgDocument(string text)
        {
            // Returns the first form with the exact caption, or null when none matches, so callers
            // must check for null.
            foreach (TC45prog Doc_f in m_TC45progFormList)
            {
                if (Doc_f.Text == text)
                    return Doc_f;
            }
            return null;
        }
    

        //TC45 ProgForm 可以的操作
        private void TC45ProgForm_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
      
            }
        }

        //TC45 ProgForm 被激活
        private void TC45ProgForm_Activated(object sender, EventArgs e)
        {
            //关闭以前的程序窗口
            m_currTC45progForm.ProgForm_OnClosed();
            bool bFindout = false;
            TC45prog programForm = (TC45prog)sender;
       
            // 3 marks a program form; TC45ProgOrderWindow_MouseUp acts only with this value.
            bForm类型_Activated = 3;
            VisualGraph.QuardShapeTool.Form标识有效 = bForm类型_Activated;

            //更新属性
            update属性栏();
            update属性栏();

            // A failed lookup only shows a message box; the activation itself still stands.
            bFindout = ShowTC45ProgForm(programForm.Text);
            if (bFindout == false) MessageBox.Show("没发现该程序！"); 
            // OnActivated goes to m_currTC45progForm after ShowTC45ProgForm has run, pairing with
            // the OnClosed call at the start of this handler.
            m_currTC45progForm.ProgForm_OnActivated();
        }

        private void TC45Para_Activated(object sender, EventArgs e)
        {
           
            // 4 marks the parameter form; no code in this file branches on 4.
            bForm类型_Activated = 4; VisualGraph.QuardShapeTool.Form标识有效 = bForm类型_Activated;
            update属性栏();
            update属性栏();
        }

        private void 帮助文档ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Under Mono a document reaches its viewer through xdg-open, not through shell execute.
            Process.Start("xdg-open", "\"" + Application.StartupPath + "/组态程序指令.chm\"");
        }

        //清空属性栏、动作栏及事件栏
        public void update属性栏()
        {
            // Clearing SelectedObject detaches the property grid from the last shape before the
            // panes are reset.
            m_propertyWindow.propertyGrid.SelectedObject = null;
            m_propertyWindow.propertyGrid.Refresh();
            m_propertyWindow.propertyGrid.Refresh();
            // ShowCustomProperties is set so the action and event grids list their own Item
            // collections, which are then emptied.
            m_actionWindow.propertyGrid.ShowCustomProperties = true;
            m_actionWindow.propertyGrid.Item.Clear();
            m_eventWindow.GetEventProperty.ShowCustomProperties = true;
            m_eventWindow.GetEventProperty.Item.Clear();
        }

        private void menuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        //打开USB通讯窗口
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // The window comes from USBForm.InstanceObject rather than from new; Focus and Show
            // then bring it up.
            USBForm usbForm = USBForm.InstanceObject();
            usbForm.Focus();
            usbForm.Show();
        }

        //程序节点右键查看
        private void prog查看toolStripMenuItem_Click(object sender, EventArgs e)
        {
            string progName = m_solutionExplorer.solutionwindow.SelectedNode.Text;
            // Opens the form with the node's caption, creating and showing a new one if none
            // exists.
            LookOrCreateTC45ProgForm(progName);
        }

        //程序节点右键重命名
        private void prog重命名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TC45ProgNewDialog renameDialog = new TC45ProgNewDialog("设备程序 重命名");
            string oldName = m_solutionExplorer.solutionwindow.SelectedNode.Text;
            renameDialog.FileName = oldName;
            // The dialog reopens until a rename succeeds or the user leaves it with anything but
            // OK.
            while (renameDialog.ShowDialog() == DialogResult.OK)
            {
                if (RenameTC45ProgForm_and_solutionExplorer(oldName, renameDialog.FileName))
                {
                    // After a successful rename the active kind is set back to program mode.
                    bForm类型_Activated = 3;
                    return;
                }
            }
        }

        //程序节点右键删除
        private void prog删除toolStripMenuItem_Click(object sender, EventArgs e)
        {
            string progName = m_solutionExplorer.solutionwindow.SelectedNode.Text;
            // A node with an empty caption is not deleted.
            if (progName != "")
            {
                if (DialogResult.No == MessageBox.Show("确实要删除吗？", "重要提示", MessageBoxButtons.YesNo))
                {
                    return;
                }
                // DeleteTC45Prog runs before the node is removed, and the tree is saved to
                // DelFullPath afterwards so the saved project loses the entry too.
                DeleteTC45Prog(progName);
                m_solutionExplorer.solutionwindow.SelectedNode.Remove();
                m_solutionExplorer.saveTreeSolution(DelFullPath);
            }
        }

        //程序窗体、文件及工程树节点一并重命名
        private bool RenameTC45ProgForm_and_solutionExplorer(string nameOld, string name)
        {
            // The check uses >, so a rename is still allowed when the list holds exactly
            // N_WENJIAN_MAX forms and refused only above that.
            if (m_TC45progFormList.Count > TC45ProgOrder.N_WENJIAN_MAX)
            {
                MessageBox.Show("程序文件数超限！", "提示");
                return false;
            }
            // The check takes name by ref, so it may change the name before it becomes the caption
            // and the new file name.
            if (!TC45Progfilename_Check(ref name))
            {
                return false;
            }
            string oldFullname, newFullname;
            FileInfo progfile;
            foreach (TC45prog progForm in m_TC45progFormList)
            {
                if (progForm.Text == nameOld)
                {
                    progForm.Text = name;
                    progForm.TabText = name;
                    oldFullname = myProjectFullName + "\\" + nameOld + ".cx";
                    newFullname = myProjectFullName + "\\" + name + ".cx";
                    progfile = new FileInfo(oldFullname);
                    // The .cx file moves only if it exists; FileInfo.MoveTo throws if a file with
                    // the new name is already there.
                    if (progfile.Exists) progfile.MoveTo(newFullname);
                    // The selected tree node, the one the rename started from, gets the new
                    // caption.
                    m_solutionExplorer.solutionwindow.SelectedNode.Text = name;
                    m_solutionExplorer.solutionwindow.ExpandAll();
                    break;
                }
            }
            // Returns true even when no form had the old caption, so the dialog loop ends without
            // any change.
            return true;
        }

        private void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
        {
        }

        private void dockPanel1_Click(object sender, EventArgs e)
        {
        }
    }
}
