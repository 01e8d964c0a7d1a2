/*
 * A docked tool window edits one device's variable list in a SourceGrid, and its caption (Text)
 * picks one of four modes: memory variables, device variables, alarm settings or key settings. A
 * caller first builds the header row with the matching load*me method. LoadVar then deserializes a
 * List<DeviceManage> from XML and appends one grid row for each variable of the device whose
 * DeviceName equals the caption. The add*row methods append rows with default values, and
 * deletevirrow removes the selected rows. On every repaint, grid1_Paint rebuilds that device's
 * AllVarList from the rows, checking names and option values and overwriting bad cells; SaveVar
 * rebuilds it the same way and then writes the whole DeviceList back to XML. The per-mode counters
 * carry the next default-name number from one session to the next through each Variable's
 * LoadVarCount.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SourceGrid;
using System.Text.RegularExpressions;
using SourceGrid.Cells.Editors;
using System.Xml.Serialization;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using iScadaBasic;

namespace iScadaEdit
{
    /// <summary>
    /// InitializeComponent sets Text to the memory-variable caption. Any other mode applies only
    /// once a caller sets Text to one of the other three captions exactly, because every branch
    /// compares with Equals.
    /// </summary>
    public class virtualForm : ToolWindow
    {
        /// <summary>
        /// Once a load*me method has run, row 0 is the fixed header row. Rows 1 and up map
        /// one-to-one, in order, onto the matching device's AllVarList.
        /// </summary>
        private SourceGrid.Grid grid1;
        /// <summary>
        /// Holds the index of the row being appended. Every use first sets it to RowsCount, so it
        /// only has meaning right after that assignment.
        /// </summary>
        private int newRow;

        /// <summary>
        /// Backing field for DeviceList. It holds every device read from the file, not only the one
        /// shown here, and SaveVar writes all of them back.
        /// </summary>
        private List<DeviceManage> devicelist;

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets the
        /// DockContent base release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a grid that fills the window and selects whole rows, which deletevirrow relies
        /// on. It also wires grid1_Paint, so checking and list rebuilding run on every repaint.
        /// HideOnClose keeps the window and its rows alive when the user closes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid1 = new SourceGrid.Grid();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.Location = new System.Drawing.Point(0, 0);
            this.grid1.Name = "grid1";
            this.grid1.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.grid1.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.grid1.Size = new System.Drawing.Size(392, 333);
            this.grid1.TabIndex = 0;
            this.grid1.TabStop = true;
            this.grid1.ToolTipText = "";
            this.grid1.Paint += new System.Windows.Forms.PaintEventHandler(this.grid1_Paint);
            // 
            // virtualForm
            // 
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(392, 333);
            this.Controls.Add(this.grid1);
            this.HideOnClose = true;
            this.Name = "virtualForm";
            this.TabText = "内存变量";
            this.Text = "内存变量";
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Number used in the next default device-variable name. addOPCrow increments it before
        /// use, LoadVar restores it from the loaded variables, and SaveVar and grid1_Paint stamp it
        /// into each Variable.LoadVarCount.
        /// </summary>
        public int DevVarCount = 0;//当前界面变量数量
        /// <summary>
        /// Plays the same role as DevVarCount for memory-variable rows, which addvirrow names from
        /// it.
        /// </summary>
        public int MemVarCount = 0;
        /// <summary>
        /// Plays the same role as DevVarCount for alarm rows, which addAlarmrow names from it.
        /// </summary>
        public int BaoJingVarCount = 0;
        public int BeforeCount = 0;

        /// <summary>
        /// DeviceList starts empty. Until LoadVar succeeds, grid1_Paint finds no matching device
        /// and changes nothing, and SaveVar would write an empty list.
        /// </summary>
        public virtualForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.DeviceList = new List<DeviceManage>();
        }
        /// <summary>
        /// setup下的界面变量设置列表
        /// </summary>
        public List<DeviceManage> DeviceList
        {
            get { return this.devicelist; }
            set { this.devicelist = value; }
        }
        /// <summary>
        /// Exposes the live grid so callers can read or change rows directly. The next paint or
        /// SaveVar picks up such changes.
        /// </summary>
        public SourceGrid.Grid virGrid
        {
            get { return this.grid1; }
        }
        /// <summary>
        /// 加载OPC变量表格视图
        /// </summary>
        public void loadOPCme()
        {
            grid1.ColumnsCount = 5;
            this.grid1.FixedRows = 1;
            // Inserts the header row at index 0; FixedRows = 1 keeps that row from scrolling.
            this.grid1.Rows.Insert(0);


            SourceGrid.Cells.ColumnHeader header1 = new SourceGrid.Cells.ColumnHeader("变量名称");
            SourceGrid.Cells.ColumnHeader header2 = new SourceGrid.Cells.ColumnHeader("Modbus地址");
            SourceGrid.Cells.ColumnHeader header3 = new SourceGrid.Cells.ColumnHeader("数据类型");
            SourceGrid.Cells.ColumnHeader header4 = new SourceGrid.Cells.ColumnHeader("读写属性");
            SourceGrid.Cells.ColumnHeader header5 = new SourceGrid.Cells.ColumnHeader("变量描述");

            this.grid1[0, 0] = header1;
            this.grid1[0, 1] = header2;
            this.grid1[0, 2] = header3;
            this.grid1[0, 3] = header4;
            this.grid1[0, 4] = header5;
            // With automatic sorting off, clicking a header does not reorder rows, so grid order
            // stays the order that is written back to AllVarList.
            header1.AutomaticSortEnabled = false;
            header2.AutomaticSortEnabled = false;
            header3.AutomaticSortEnabled = false;
            header4.AutomaticSortEnabled = false;
            header5.AutomaticSortEnabled = false;

            this.grid1.AutoStretchColumnsToFitWidth = true;
        }
        /// <summary>
        /// 加载报警设置表格界面
        /// </summary>
        public void loadAlarmme()
        {
            grid1.ColumnsCount = 5;
            this.grid1.FixedRows = 1;
            this.grid1.Rows.Insert(0);


            SourceGrid.Cells.ColumnHeader header1 = new SourceGrid.Cells.ColumnHeader("报警名称");
            SourceGrid.Cells.ColumnHeader header2 = new SourceGrid.Cells.ColumnHeader("报警ID");
            SourceGrid.Cells.ColumnHeader header3 = new SourceGrid.Cells.ColumnHeader("报警条件");
            SourceGrid.Cells.ColumnHeader header4 = new SourceGrid.Cells.ColumnHeader("报警内容");
            SourceGrid.Cells.ColumnHeader header5 = new SourceGrid.Cells.ColumnHeader("报警描述");

            this.grid1[0, 0] = header1;
            this.grid1[0, 1] = header2;
            this.grid1[0, 2] = header3;
            this.grid1[0, 3] = header4;
            this.grid1[0, 4] = header5;
            header1.AutomaticSortEnabled = false;
            header2.AutomaticSortEnabled = false;
            header3.AutomaticSortEnabled = false;
            header4.AutomaticSortEnabled = false;
            header5.AutomaticSortEnabled = false;

            this.grid1.AutoStretchColumnsToFitWidth = true;
        }
        /// <summary>
        /// 加载按键设置表格界面
        /// </summary>
        public void loadKeyme()
        {
            grid1.ColumnsCount = 5;
            this.grid1.FixedRows = 1;
            this.grid1.Rows.Insert(0);


            SourceGrid.Cells.ColumnHeader header1 = new SourceGrid.Cells.ColumnHeader("按键名称");
            SourceGrid.Cells.ColumnHeader header2 = new SourceGrid.Cells.ColumnHeader("按键功能");
            SourceGrid.Cells.ColumnHeader header5 = new SourceGrid.Cells.ColumnHeader("按键描述");

            this.grid1[0, 0] = header1;
            this.grid1[0, 1] = header2;
            this.grid1[0, 2] = header5;
            header1.AutomaticSortEnabled = false;
            header2.AutomaticSortEnabled = false;
            header5.AutomaticSortEnabled = false;

            this.grid1.AutoStretchColumnsToFitWidth = true;
        }
        /// <summary>
        /// 加载内存变量模拟表格界面
        /// </summary>
        public void loadvirtualme()
        {

            grid1.ColumnsCount = 7;
            this.grid1.FixedRows = 1;
            this.grid1.Rows.Insert(0);


            SourceGrid.Cells.ColumnHeader header1 = new SourceGrid.Cells.ColumnHeader("变量名称");
            SourceGrid.Cells.ColumnHeader header2 = new SourceGrid.Cells.ColumnHeader("变量初值");
            SourceGrid.Cells.ColumnHeader header3 = new SourceGrid.Cells.ColumnHeader("变量终值");
            SourceGrid.Cells.ColumnHeader header4 = new SourceGrid.Cells.ColumnHeader("变化系数");
            SourceGrid.Cells.ColumnHeader header5 = new SourceGrid.Cells.ColumnHeader("时间间隔");
            SourceGrid.Cells.ColumnHeader header6 = new SourceGrid.Cells.ColumnHeader("变化方式");
            SourceGrid.Cells.ColumnHeader header7 = new SourceGrid.Cells.ColumnHeader("变量描述");

            this.grid1[0, 0] = header1;
            this.grid1[0, 1] = header2;
            this.grid1[0, 2] = header3;
            this.grid1[0, 3] = header4;
            this.grid1[0, 4] = header5;
            this.grid1[0, 5] = header6;
            this.grid1[0, 6] = header7;

            header1.AutomaticSortEnabled = false;
            header2.AutomaticSortEnabled = false;
            header3.AutomaticSortEnabled = false;
            header4.AutomaticSortEnabled = false;
            header5.AutomaticSortEnabled = false;
            header6.AutomaticSortEnabled = false;
            header7.AutomaticSortEnabled = false;

            // Columns stretch to fill the window width instead of keeping fixed widths.
            this.grid1.AutoStretchColumnsToFitWidth = true;
        }

        /// <summary>
        /// 文件数据加入到界面列表
        /// </summary>
        /// <param name="pathname"></param>
        public void LoadVar(string pathname)
        {
            // Any failure here, such as a missing file or unreadable XML, is reported as a missing
            // file. DeviceList stays as it was, so the caption branches below still run on the old
            // list.
            try
            {
                FileStream fs = new FileStream(pathname, FileMode.Open);
                XmlSerializer xmlItem = new XmlSerializer(typeof(List<DeviceManage>));
                // The file holds the full List<DeviceManage>, the same type SaveVar builds its
                // serializer for.
                this.DeviceList = (List<DeviceManage>)xmlItem.Deserialize(fs);
                fs.Close();
            }
            catch (Exception)
            {
                MessageBox.Show("没有找到" + pathname + ",将为你建立一个新的变量", "提示");
            }
            // Dispatches on the exact caption. A caption matching none of the four adds no rows
            // but still auto-sizes the cells.
            if (this.Text.Equals("内存变量"))
            {
                foreach (DeviceManage dev in DeviceList)//内存变量初始化
                {
                    DeviceManage myDevice = dev;
                    // Only the device whose DeviceName equals the caption feeds this window;
                    // devices stored under other captions stay untouched in DeviceList.
                    if (myDevice.DeviceName == this.Text)
                    {
                        // These three change modes are the only values grid1_Paint accepts for
                        // column 5.
                        String[] walkStringArray = new string[3] { "循环变化", "布尔变化", "无变化" };
                        foreach (Variable myVar in myDevice.AllVarList)
                        {
                            Variable myvar = myVar;
                            // Each variable goes to the end of the grid, so rows keep the list
                            // order.
                            newRow = grid1.RowsCount;
                            int r = newRow;
                            grid1.Rows.Insert(r);
                            // This is overwritten for each variable, so after the loop the counter
                            // holds the last variable's LoadVarCount. SaveVar stamps the same
                            // counter on every row, so this restores the value addvirrow continues
                            // from. With no variables the counter keeps its current value.
                            MemVarCount = myvar.LoadVarCount;
                            grid1[r, 0] = new SourceGrid.Cells.Cell(myvar.Name, typeof(string));
                            grid1[r, 1] = new SourceGrid.Cells.Cell(myvar.Minvalue, typeof(float));
                            grid1[r, 2] = new SourceGrid.Cells.Cell(myvar.Maxvalue, typeof(float));
                            grid1[r, 3] = new SourceGrid.Cells.Cell(myvar.Step, typeof(float));
                            grid1[r, 4] = new SourceGrid.Cells.Cell(myvar.STime, typeof(uint));
                            // The combo box offers the three change modes, and typed text in it is
                            // limited to 10 characters.
                            SourceGrid.Cells.Editors.ComboBox editor = new SourceGrid.Cells.Editors.ComboBox(typeof(String), walkStringArray, false);
                            editor.Control.MaxLength = 10;
                            grid1[r, 5] = new SourceGrid.Cells.Cell(myvar.Varway, editor);
                            grid1[r, 6] = new SourceGrid.Cells.Cell(myvar.Description, typeof(string));
                        }
                    }
                }
            }
            else if (this.Text.Equals("设备变量"))
            {
                // The static EventAllVarList is refilled on each load: every device's variables
                // go in once.
                DeviceManage.EventAllVarList.Clear();
                foreach (DeviceManage dev in DeviceList)//设备变量初始化
                {
                    DeviceManage myDevice = dev;
                    for (int i = 0; i < myDevice.AllVarList.Count; i++)
                    {
                        DeviceManage.EventAllVarList.Add(myDevice.AllVarList[i]);
                    }

                    // Rows come only from the device named after the caption, although every
                    // device's variables went into EventAllVarList just above.
                    if (myDevice.DeviceName == this.Text)
                    {

                        foreach (Variable myVar in myDevice.AllVarList)
                        {
                            Variable myvar = myVar;
                            String[] dataTypeArray = new string[3] { "整型", "浮点型", "布尔型" };
                            String[] readWriteArray = new string[3] { "只读", "只写", "读写" };
                            // As in the memory branch, the counter ends at the last variable's
                            // stored LoadVarCount.
                            DevVarCount = myvar.LoadVarCount;
                            newRow = grid1.RowsCount;
                            int r = newRow;
                            grid1.Rows.Insert(r);
                            grid1[r, 0] = new SourceGrid.Cells.Cell(myvar.Name, typeof(string));
                            // The Modbus address is kept as text; grid1_Paint only checks that it
                            // is not empty.
                            grid1[r, 1] = new SourceGrid.Cells.Cell(myvar.Addr, typeof(string));

                            SourceGrid.Cells.Editors.ComboBox editor = new SourceGrid.Cells.Editors.ComboBox(typeof(String), dataTypeArray, false);
                            editor.Control.MaxLength = 10;
                            grid1[r, 2] = new SourceGrid.Cells.Cell(myvar.DataType, editor);
                            SourceGrid.Cells.Editors.ComboBox editor1 = new SourceGrid.Cells.Editors.ComboBox(typeof(String), readWriteArray, false);
                            editor.Control.MaxLength = 10;
                            // Column 3 shows mbUse through the read/write combo box, and
                            // grid1_Paint accepts only the three listed values.
                            grid1[r, 3] = new SourceGrid.Cells.Cell(myvar.mbUse, editor1);
                            grid1[r, 4] = new SourceGrid.Cells.Cell(myvar.Description, typeof(string));
                        }
                    }
                }
            }
            else if (this.Text.Equals("报警设置"))
            {
                foreach (DeviceManage dev in DeviceList)//报警变量初始化
                {
                    DeviceManage myDevice = dev;
                    if (myDevice.DeviceName == this.Text)
                    {

                        foreach (Variable myVar in myDevice.AllVarList)
                        {
                            Variable myvar = myVar;
                            // Restores the alarm counter that addAlarmrow continues from.
                            BaoJingVarCount = myvar.LoadVarCount;
                            newRow = grid1.RowsCount;
                            int r = newRow;
                            grid1.Rows.Insert(r);
                            grid1[r, 0] = new SourceGrid.Cells.Cell(myvar.Name, typeof(string));
                            grid1[r, 1] = new SourceGrid.Cells.Cell(myvar.Addr, typeof(string));
                            grid1[r, 2] = new SourceGrid.Cells.Cell(myvar.Varway, typeof(string));
                            // Removing the editor makes the alarm-condition cell read-only in the
                            // grid; its text still goes to Varway.
                            grid1[r, 2].Editor = null;
                            // Column 3, the alarm content, holds sType, and grid1_Paint and
                            // SaveVar check it against a 6-character limit.
                            grid1[r, 3] = new SourceGrid.Cells.Cell(myvar.sType, typeof(string));
                            grid1[r, 4] = new SourceGrid.Cells.Cell(myvar.Description, typeof(string));
                        }
                    }
                }
            }
            else if (this.Text.Equals("按键设置"))
            {
                foreach (DeviceManage dev in DeviceList)//按键变量初始化
                {
                    DeviceManage myDevice = dev;
                    if (myDevice.DeviceName == this.Text)
                    {

                        foreach (Variable myVar in myDevice.AllVarList)
                        {
                            Variable myvar = myVar;
                            // Key options come from the shared VisualGraph.SysPara.KeyStringArray,
                            // so the combo box lists whatever that array holds at load time.
                            String[] KeyFunctionArray = VisualGraph.SysPara.KeyStringArray;
                            newRow = grid1.RowsCount;
                            int r = newRow;
                            grid1.Rows.Insert(r);
                            SourceGrid.Cells.Editors.ComboBox editor = new SourceGrid.Cells.Editors.ComboBox(typeof(String), KeyFunctionArray, false);
                            editor.Control.MaxLength = 10;
                            // In key mode the name column itself is the combo box, so the stored
                            // Name is the selected key.
                            grid1[r, 0] = new SourceGrid.Cells.Cell(myvar.Name, editor);
                            grid1[r, 1] = new SourceGrid.Cells.Cell(myvar.sType, typeof(string));
                            grid1[r, 2] = new SourceGrid.Cells.Cell(myvar.Description, typeof(string));

                            // Column 1, the key function, is read-only, so only its loaded sType
                            // text shows.
                            grid1[r, 1].Editor = null;
                        }
                    }
                }
            }

            // Sizes all cells once, after every row has been added.
            this.grid1.AutoSizeCells();
        }

    /// <summary>
    /// 保存变量数据
    /// </summary>
    /// <param name="pathname"></param>
        public void SaveVar(string pathname)
        {
            if (this.Text.Equals("内存变量"))
            {
                foreach (DeviceManage dev in DeviceList)
                {
                    DeviceManage myDevice = dev;
                    if (myDevice.DeviceName == this.Text)
                    {
                        // The list is cleared and refilled from row 1 onward, so deleted rows
                        // disappear and the list order follows the grid.
                        myDevice.AllVarList.Clear();
                        //【内存变量】有几个属性
                        for (int rRow = 1; rRow < grid1.Rows.Count; rRow++)
                        {
                            // CellContext pairs each cell with its position, so DisplayText gives
                            // the text shown in the grid.
                            SourceGrid.CellContext[] cells = new SourceGrid.CellContext[grid1.Columns.Count];
                            for (int rColumn = 0; rColumn < grid1.Columns.Count; rColumn++)
                            {
                                SourceGrid.Cells.ICellVirtual cell = grid1.GetCell(rRow, rColumn);
                                SourceGrid.Position position = new SourceGrid.Position(rRow, rColumn);
                                cells[rColumn] = new SourceGrid.CellContext(grid1, position, cell);
                            }
                            Variable myvar = new Variable();
                            // Every row gets the same current counter, which LoadVar later reads
                            // back from the last variable.
                            myvar.LoadVarCount = MemVarCount;
                            myvar.Device = this.Text;
                            myvar.Name = cells[0].DisplayText;
                            // Convert throws FormatException on empty or non-numeric text. No
                            // handler in this method catches it, so such a row stops the save
                            // before the file is written.
                            myvar.Minvalue = Convert.ToSingle(cells[1].DisplayText);
                            myvar.Maxvalue = Convert.ToSingle(cells[2].DisplayText);
                            myvar.Step = Convert.ToSingle(cells[3].DisplayText);
                            // STime must parse as a non-negative whole number: "-1" throws
                            // OverflowException and "1.5" throws FormatException.
                            myvar.STime = Convert.ToUInt32(cells[4].DisplayText);
                            myvar.Varway = cells[5].DisplayText;
                            myvar.Description = cells[6].DisplayText;
                            myDevice.AllVarList.Add(myvar);
                        }
                    }
                    else
                    {
                    }
                }
            }
            else if (this.Text.Equals("设备变量"))
            {
                foreach (DeviceManage dev in DeviceList)
                {
                    DeviceManage myDevice = dev;
                    if (myDevice.DeviceName == this.Text)
                    {
                        myDevice.AllVarList.Clear();
                        for (int rRow = 1; rRow < grid1.Rows.Count; rRow++)
                        {
                            SourceGrid.CellContext[] cells = new SourceGrid.CellContext[grid1.Columns.Count];
                            for (int rColumn = 0; rColumn < grid1.Columns.Count; rColumn++)
                            {
                                SourceGrid.Cells.ICellVirtual cell = grid1.GetCell(rRow, rColumn);
                                SourceGrid.Position position = new SourceGrid.Position(rRow, rColumn);
                                cells[rColumn] = new SourceGrid.CellContext(grid1, position, cell);
                            }
                            Variable myvar = new Variable();
                            // Device rows carry DevVarCount, the counter LoadVar restores for
                            // addOPCrow.
                            myvar.LoadVarCount = this.DevVarCount;
                            myvar.Device = this.Text;
                            myvar.Name = cells[0].DisplayText;
                            myvar.Addr = cells[1].DisplayText;
                            myvar.DataType = cells[2].DisplayText;
                            myvar.mbUse = cells[3].DisplayText;
                            myvar.Description = cells[4].DisplayText;

                            myDevice.AllVarList.Add(myvar);
                        }
                    }
                }
            }
            else if (this.Text.Equals("按键设置"))
            {
                foreach (DeviceManage dev in DeviceList)
                {
                    DeviceManage myDevice = dev;
                    if (myDevice.DeviceName == this.Text)
                    {
                        // Key rows carry no LoadVarCount; only name, function and description are
                        // stored.
                        myDevice.AllVarList.Clear();
                        for (int rRow = 1; rRow < grid1.Rows.Count; rRow++)
                        {
                            SourceGrid.CellContext[] cells = new SourceGrid.CellContext[grid1.Columns.Count];
                            for (int rColumn = 0; rColumn < grid1.Columns.Count; rColumn++)
                            {
                                SourceGrid.Cells.ICellVirtual cell = grid1.GetCell(rRow, rColumn);
                                SourceGrid.Position position = new SourceGrid.Position(rRow, rColumn);
                                cells[rColumn] = new SourceGrid.CellContext(grid1, position, cell);
                            }
                            Variable myvar = new Variable();
                            myvar.Device = this.Text;
                            myvar.Name = cells[0].DisplayText;
                            myvar.sType = cells[1].DisplayText;
                            myvar.Description = cells[2].DisplayText;
                            myDevice.AllVarList.Add(myvar);
                        }
                    }
                    else
                    {

                    }
                }
            }
            else if (this.Text.Equals("报警设置"))
            {
                foreach (DeviceManage dev in DeviceList)
                {
                    DeviceManage myDevice = dev;
                    if (myDevice.DeviceName == this.Text)
                    {
                        myDevice.AllVarList.Clear();
                        for (int rRow = 1; rRow < grid1.Rows.Count; rRow++)
                        {
                            SourceGrid.CellContext[] cells = new SourceGrid.CellContext[grid1.Columns.Count];
                            for (int rColumn = 0; rColumn < grid1.Columns.Count; rColumn++)
                            {
                                SourceGrid.Cells.ICellVirtual cell = grid1.GetCell(rRow, rColumn);
                                SourceGrid.Position position = new SourceGrid.Position(rRow, rColumn);
                                cells[rColumn] = new SourceGrid.CellContext(grid1, position, cell);
                            }
                            Variable myvar = new Variable();
                            // Alarm rows carry BaoJingVarCount, the counter LoadVar restores for
                            // addAlarmrow.
                            myvar.LoadVarCount = BaoJingVarCount;
                            myvar.Device = this.Text;
                            myvar.Name = cells[0].DisplayText;
                            // Name is already set above, so text over 6 characters shows the
                            // warning but is still stored.
                            if (cells[0].DisplayText.Length>6)
                            {
                                MessageBox.Show("报警设备名称不大于6个字");
                            }
                            else
                           myvar.Name = cells[0].DisplayText;
                            myvar.Addr = cells[1].DisplayText;
                            myvar.Varway = cells[2].DisplayText;
                            myvar.sType = cells[3].DisplayText;
                            myvar.Varway = cells[2].DisplayText;
                            // sType is already set above, so content over 6 characters only shows
                            // the warning.
                            if (cells[3].DisplayText.Length > 6)
                            {
                                MessageBox.Show("报警设备名称不大于6个字");
                            }
                            else
                            myvar.sType = cells[3].DisplayText;
                            myvar.Description = cells[4].DisplayText;
                            myDevice.AllVarList.Add(myvar);
                        }
                    }
                    else
                    {
                    }
                }
            }
            #region 存储文件
            // Only the file writing is guarded. An error here is shown with its details, and the
            // method returns without rethrowing.
            try
            {
                //SourceGrid.Grid对像不可序列化
                XmlSerializer xmlItem = new XmlSerializer(this.DeviceList.GetType());
                // false overwrites any existing file, and the text is written in GB2312 encoding.
                StreamWriter sw = new StreamWriter(pathname, false, System.Text.Encoding.GetEncoding("gb2312"));
                // Serializes every device in DeviceList, including those this window does not
                // show, so their data survives the save.
                xmlItem.Serialize(sw, this.DeviceList);
                sw.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception:" + ex.ToString(), "Save error:");
            }
            #endregion
        }
        #region 增减行列
        /// <summary>
        /// Appends an alarm row named after the caption plus the incremented counter, with the row
        /// index as its default alarm ID. For example, with the header and two rows present
        /// RowsCount is 3, so the ID is "3"; if BaoJingVarCount was 4, the name ends in 5.
        /// </summary>
        public void addAlarmrow(mainForm frm)
        {
            newRow = grid1.RowsCount;//新添加的行总数
            this.BaoJingVarCount += 1;
            int r = newRow;
            grid1.Rows.Insert(r);
            grid1[r, 0] = new SourceGrid.Cells.Cell(this.Text + this.BaoJingVarCount.ToString(), typeof(string));

            grid1[r, 1] = new SourceGrid.Cells.Cell(r.ToString(), typeof(string));

            grid1[r, 2] = new SourceGrid.Cells.Cell("", typeof(string));
            // The condition cell gets no editor, matching the rows LoadVar creates.
            grid1[r, 2].Editor = null;

            grid1[r, 3] = new SourceGrid.Cells.Cell("", typeof(string));

            grid1[r, 4] = new SourceGrid.Cells.Cell("", typeof(string));

            grid1.Selection.FocusRow(r);
            this.grid1.AutoSizeCells();
        }
        /// <summary>
        /// Appends a key row set to the first entry of KeyStringArray, with an empty read-only
        /// function cell; no counter is involved. If KeyStringArray is empty, indexing [0] throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void addKeyrow(mainForm frm)
        {
            String[] KeyFunctionArray = VisualGraph.SysPara.KeyStringArray;
            newRow = grid1.RowsCount;//新添加的行总数
            int r = newRow;
            grid1.Rows.Insert(r);
            SourceGrid.Cells.Editors.ComboBox editor = new SourceGrid.Cells.Editors.ComboBox(typeof(String), KeyFunctionArray, false);

            editor.Control.MaxLength = 10;
            grid1[r, 0] = new SourceGrid.Cells.Cell(KeyFunctionArray[0], editor);

            grid1[r, 1] = new SourceGrid.Cells.Cell("", typeof(string));
            grid1[r, 2] = new SourceGrid.Cells.Cell("", typeof(string));
            grid1[r, 1].Editor = null;

            grid1.Selection.FocusRow(r);
            this.grid1.AutoSizeCells();
        }
        /// <summary>
        /// Appends a device-variable row filled with fixed sample values. Unlike addOPCrow, it
        /// leaves DevVarCount alone, makes the address cell read-only and does not move focus.
        /// </summary>
        public void addNewDevVar(mainForm frm)
        {
            String[] dataTypeArray = new string[3] { "整型", "浮点型", "布尔型" };
            String[] readWriteArray = new string[3] { "只读", "只写", "读写" };
            newRow = grid1.RowsCount;
            int r = newRow;
            grid1.Rows.Insert(r);
            grid1[r, 0] = new SourceGrid.Cells.Cell("启动速度", typeof(string));
            grid1[r, 1] = new SourceGrid.Cells.Cell("2014", typeof(string));
            grid1[r, 1].Editor = null;

            SourceGrid.Cells.Editors.ComboBox editor = new SourceGrid.Cells.Editors.ComboBox(typeof(String), dataTypeArray, false);
            editor.Control.MaxLength = 10;
            grid1[r, 2] = new SourceGrid.Cells.Cell(dataTypeArray[0], editor);
            SourceGrid.Cells.Editors.ComboBox editor1 = new SourceGrid.Cells.Editors.ComboBox(typeof(String), readWriteArray, false);
            editor.Control.MaxLength = 10;
            grid1[r, 3] = new SourceGrid.Cells.Cell(readWriteArray[0], editor1);

            grid1[r, 4] = new SourceGrid.Cells.Cell("启动速度的大小设置", typeof(string));

            this.grid1.AutoSizeCells();
        }
        /// <summary>
        /// Appends a device-variable row named caption + "_Var" + the incremented DevVarCount; a
        /// counter at 3 gives a name ending in _Var4. The address starts at "-1", and the first
        /// data type and read/write options are preselected.
        /// </summary>
        public void addOPCrow(mainForm frm)
        {
            String[] dataTypeArray = new string[3] { "整型", "浮点型", "布尔型" };
            String[] readWriteArray = new string[3] { "只读", "只写", "读写" };
            DevVarCount += 1;
            newRow = grid1.RowsCount;
            int r = newRow;
            grid1.Rows.Insert(r);
            grid1[r, 0] = new SourceGrid.Cells.Cell(this.Text + "_Var" + this.DevVarCount.ToString(), typeof(string));
            // "-1" is the same placeholder grid1_Paint writes back when the address is left empty.
            grid1[r, 1] = new SourceGrid.Cells.Cell("-1", typeof(string));

            SourceGrid.Cells.Editors.ComboBox editor = new SourceGrid.Cells.Editors.ComboBox(typeof(String), dataTypeArray, false);
            editor.Control.MaxLength = 10;
            grid1[r, 2] = new SourceGrid.Cells.Cell(dataTypeArray[0], editor);
            SourceGrid.Cells.Editors.ComboBox editor1 = new SourceGrid.Cells.Editors.ComboBox(typeof(String), readWriteArray, false);
            editor.Control.MaxLength = 10;
            grid1[r, 3] = new SourceGrid.Cells.Cell(readWriteArray[0], editor1);

            grid1[r, 4] = new SourceGrid.Cells.Cell("", typeof(string));

            grid1.Selection.FocusRow(r);
            this.grid1.AutoSizeCells();
        }
        /// <summary>
        /// Appends a memory-variable row named from the incremented MemVarCount, with initial value
        /// 1, final value 500, step 1, interval 1 and the first change mode. A counter at 0 gives a
        /// name ending in _Var1.
        /// </summary>
        public void addvirrow(mainForm frm)
        {
            String[] walkStringArray = new string[3] { "循环变化", "布尔变化", "无变化" };

            MemVarCount += 1;
            newRow = grid1.RowsCount;//新添加的行总数

            int r = newRow;
            grid1.Rows.Insert(r);
            grid1[r, 0] = new SourceGrid.Cells.Cell(this.Text + "_Var" + this.MemVarCount.ToString(), typeof(string));
            grid1[r, 1] = new SourceGrid.Cells.Cell(1d, typeof(float));
            grid1[r, 2] = new SourceGrid.Cells.Cell(500d, typeof(float));
            grid1[r, 3] = new SourceGrid.Cells.Cell(1d, typeof(float));
            grid1[r, 4] = new SourceGrid.Cells.Cell(1, typeof(uint));
            SourceGrid.Cells.Editors.ComboBox editor = new SourceGrid.Cells.Editors.ComboBox(typeof(String), walkStringArray, false);
            editor.Control.MaxLength = 10;
            grid1[r, 5] = new SourceGrid.Cells.Cell(walkStringArray[0], editor);
            grid1[r, 6] = new SourceGrid.Cells.Cell("", typeof(string));

            grid1.Selection.FocusRow(r);
            this.grid1.AutoSizeCells();
        }
        /// <summary>
        /// 删除所有选中行
        /// </summary>
        /// <param name="frm"></param>
        /// <returns></returns>
        public bool deletevirrow(mainForm frm)
        {
            int focusRowIndex = 0;
            // Rows are captured as RowInfo objects before any removal. Removing a row shifts the
            // indices of the rows below it, so row.Index is read at removal time to get the row's
            // current position.
            int[] selRange = this.grid1.Selection.GetSelectionRegion().GetRowsIndex();

            RowInfo[] rows = new RowInfo[selRange.Length];
            for (int j = 0; j < rows.Length; j++)
                rows[j] = this.grid1.Rows[selRange[j]];

            foreach (RowInfo row in rows)
            {
                focusRowIndex = row.Index;
                this.grid1.Rows.Remove(row.Index);
            }

            // RowsCount > 1 means at least one row besides the header remains. An index of 0 has
            // no row above it, so focus is left unchanged.
            if ((this.grid1.RowsCount > 1) && focusRowIndex > 0)
                this.grid1.Selection.FocusRow(focusRowIndex - 1);

            return true;
        }
        #endregion
        #region 绘制界面
        /// <summary>
        /// 界面完成绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid1_Paint(object sender, PaintEventArgs e)
        {
            if (this.Text.Equals("内存变量"))
            {
                foreach (DeviceManage dev in DeviceList)
                {
                    DeviceManage myDevice = dev;
                    if (myDevice.DeviceName == this.Text)
                    {
                        // Clearing and refilling on every paint keeps AllVarList in step with
                        // edits, deletions and added rows without waiting for a save.
                        myDevice.AllVarList.Clear();
                        //【内存变量】有几个属性
                        for (int rRow = 1; rRow < grid1.Rows.Count; rRow++)
                        {
                            SourceGrid.CellContext[] cells = new SourceGrid.CellContext[grid1.Columns.Count];
                            for (int rColumn = 0; rColumn < grid1.Columns.Count; rColumn++)
                            {
                                SourceGrid.Cells.ICellVirtual cell = grid1.GetCell(rRow, rColumn);
                                SourceGrid.Position position = new SourceGrid.Position(rRow, rColumn);
                                cells[rColumn] = new SourceGrid.CellContext(grid1, position, cell);
                            }
                            Variable myvar = new Variable();
                            myvar.LoadVarCount = MemVarCount;
                            myvar.Device = this.Text;

                            // A name containing any of these punctuation characters is rejected.
                            // digitRegex matches any run of decimal digits.
                            Regex symbolRegex = new Regex("[~!@#\\$%\\^&\\*\\(\\)\\-+=\\|\\\\\\}\\]\\{\\[:;<,>\\?\\/\"]+");
                            Regex digitRegex = new Regex(@"[0-9]+");
                            #region 变量名称合法性检查
                            // Empty names and names containing the listed symbols are replaced in
                            // the grid by the placeholder "无效". That text has no symbols and no
                            // digits, so the next paint accepts it as a name.
                            if (cells[0].DisplayText.Trim() == "")
                            {
                                MessageBox.Show("内存变量名称不能为空");
                                grid1[rRow, 0] = new SourceGrid.Cells.Cell("无效", typeof(string));
                            }
                            else if (symbolRegex.IsMatch(cells[0].DisplayText.Trim()))
                            {
                                MessageBox.Show("内存变量名称不能够包含+、-、*、/、&、|、!、%");
                                grid1[rRow, 0] = new SourceGrid.Cells.Cell("无效", typeof(string));
                            }
                            // Checks for an all-digit name by matching each character on its own
                            // and counting the matches. For "123" the count 3 equals the length,
                            // so the name is rejected; for "a12" the count is 2 of 3, so the name
                            // is kept.
                            if (digitRegex.IsMatch(cells[0].DisplayText.Trim()))
                            {
                                int digitCount = 0;
                                for (int i = 0; i < cells[0].DisplayText.Trim().Length; i++)
                                {
                                    if (digitRegex.IsMatch(cells[0].DisplayText.Trim().Substring(i, 1)))
                                    {
                                        digitCount++;
                                    }

                                }
                                if (digitCount == cells[0].DisplayText.Trim().Length)
                                {
                                    MessageBox.Show("内存变量名称不能是纯数字");
                                    grid1[rRow, 0] = new SourceGrid.Cells.Cell("无效", typeof(string));
                                }
                                else
                                    myvar.Name = cells[0].DisplayText.Trim();
                            }
                            else
                                myvar.Name = cells[0].DisplayText.Trim();


                            #endregion

                            #region 变化初值检查
                            // An empty initial value is reset in the grid to 1; for this pass
                            // Minvalue keeps the Variable's default.
                            if (cells[1].DisplayText.Trim() == "")
                            {
                                MessageBox.Show("内存变量初值不能为空");
                                grid1[rRow, 1] = new SourceGrid.Cells.Cell(1d, typeof(float));
                            }
                            else
                                myvar.Minvalue = Convert.ToSingle(cells[1].DisplayText);
                            #endregion
                            // These three columns have no empty check, and Convert throws
                            // FormatException on empty or non-numeric text, which leaves the paint
                            // handler.
                            myvar.Maxvalue = Convert.ToSingle(cells[2].DisplayText);
                            myvar.Step = Convert.ToSingle(cells[3].DisplayText);
                            myvar.STime = Convert.ToUInt32(cells[4].DisplayText);
                            #region 变化方式检查
                            // Only the three change modes used by LoadVar and addvirrow are
                            // accepted. Anything else resets the cell to a new combo box set to
                            // the first mode, and Varway is left unset for this pass.
                            if (cells[5].DisplayText == "循环变化" || cells[5].DisplayText == "布尔变化" || cells[5].DisplayText == "无变化")
                            {
                                myvar.Varway = cells[5].DisplayText;
                            }
                            else
                            {
                                String[] walkStringArray1 = new string[3] { "循环变化", "布尔变化", "无变化" };
                                MessageBox.Show("变化方式只有三种：循环变化、布尔变化、无变化");
                                SourceGrid.Cells.Editors.ComboBox editor1 = new SourceGrid.Cells.Editors.ComboBox(typeof(String), walkStringArray1, false);
                                editor1.Control.MaxLength = 10;
                                grid1[rRow, 5] = new SourceGrid.Cells.Cell(walkStringArray1[0], editor1);
                            }


                            #endregion
                            myvar.Description = cells[6].DisplayText;
                            myDevice.AllVarList.Add(myvar);
                        }
                    }
                }
            }
            else if (this.Text.Equals("设备变量"))
            {
                foreach (DeviceManage dev in DeviceList)
                {
                    DeviceManage myDevice = dev;
                    if (myDevice.DeviceName == this.Text)
                    {
                        myDevice.AllVarList.Clear();
                        for (int rRow = 1; rRow < grid1.Rows.Count; rRow++)
                        {
                            SourceGrid.CellContext[] cells = new SourceGrid.CellContext[grid1.Columns.Count];
                            for (int rColumn = 0; rColumn < grid1.Columns.Count; rColumn++)
                            {
                                SourceGrid.Cells.ICellVirtual cell = grid1.GetCell(rRow, rColumn);
                                SourceGrid.Position position = new SourceGrid.Position(rRow, rColumn);
                                cells[rColumn] = new SourceGrid.CellContext(grid1, position, cell);
                            }
                            Variable myvar = new Variable();
                            myvar.LoadVarCount = DevVarCount;
                            myvar.Device = this.Text;
                            // Runs the same checks as the memory branch, except this symbol set
                            // has no '~', so a device-variable name containing '~' passes.
                            Regex symbolRegex = new Regex("[!@#\\$%\\^&\\*\\(\\)\\-+=\\|\\\\\\}\\]\\{\\[:;<,>\\?\\/\"]+");
                            Regex digitRegex = new Regex(@"[0-9]+");
                            #region 变量名称合法性检查
                            if (cells[0].DisplayText.Trim() == "")
                            {
                                MessageBox.Show("设备变量名称不能为空");
                                grid1[rRow, 0] = new SourceGrid.Cells.Cell("无效", typeof(string));
                            }
                            else if (symbolRegex.IsMatch(cells[0].DisplayText.Trim()))
                            {
                                MessageBox.Show("设备变量名称不能够包含+、-、*、/、&、|、!、%");
                                grid1[rRow, 0] = new SourceGrid.Cells.Cell("无效", typeof(string));
                            }
                            if (digitRegex.IsMatch(cells[0].DisplayText.Trim()))
                            {
                                int digitCount = 0;
                                for (int i = 0; i < cells[0].DisplayText.Trim().Length; i++)
                                {
                                    if (digitRegex.IsMatch(cells[0].DisplayText.Trim().Substring(i, 1)))
                                    {
                                        digitCount++;
                                    }

                                }
                                if (digitCount == cells[0].DisplayText.Trim().Length)
                                {
                                    MessageBox.Show("设备变量名称不能是纯数字");
                                    grid1[rRow, 0] = new SourceGrid.Cells.Cell("无效", typeof(string));
                                }
                                else
                                    myvar.Name = cells[0].DisplayText.Trim();
                            }
                            else
                                myvar.Name = cells[0].DisplayText.Trim();


                            #endregion
                            #region Modbus地址检查
                            // An empty address is written back as "-1", the placeholder addOPCrow
                            // also uses, and Addr is left unset for this pass.
                            if (cells[1].DisplayText.Trim() == "")
                            {
                                MessageBox.Show("Modebus地址不能为空");
                                grid1[rRow, 1] = new SourceGrid.Cells.Cell("-1", typeof(string));
                            }
                            else
                            {
                                myvar.Addr = cells[1].DisplayText;
                            }

                            #endregion
                            #region 数据类型
                            // Any text other than the three data types resets the cell to the
                            // first one, and DataType stays unset for this pass.
                            if (cells[2].DisplayText == "整型" || cells[2].DisplayText == "浮点型" || cells[2].DisplayText == "布尔型")
                            {
                                myvar.DataType = cells[2].DisplayText;
                            }
                            else
                            {
                                String[] dataTypeArray = new string[3] { "整型", "浮点型", "布尔型" };
                                MessageBox.Show("变化方式只有三种：整型、浮点型、布尔型");
                                SourceGrid.Cells.Editors.ComboBox editor1 = new SourceGrid.Cells.Editors.ComboBox(typeof(String), dataTypeArray, false);
                                editor1.Control.MaxLength = 10;
                                grid1[rRow, 2] = new SourceGrid.Cells.Cell(dataTypeArray[0], editor1);
                            }
                            #endregion
                            #region 读写属性
                            // Any text other than the three read/write options resets the cell to
                            // the first one, and mbUse stays unset for this pass.
                            if (cells[3].DisplayText == "只读" || cells[3].DisplayText == "只写" || cells[3].DisplayText == "读写")
                            {
                                myvar.mbUse = cells[3].DisplayText;
                            }
                            else
                            {
                                String[] readWriteArray = new string[3] { "只读", "只写", "读写" };
                                MessageBox.Show("变化方式只有三种：只读、只写、读写");
                                SourceGrid.Cells.Editors.ComboBox editor1 = new SourceGrid.Cells.Editors.ComboBox(typeof(String), readWriteArray, false);
                                editor1.Control.MaxLength = 10;
                                grid1[rRow, 3] = new SourceGrid.Cells.Cell(readWriteArray[0], editor1);
                            }
                            #endregion

                            myvar.Description = cells[4].DisplayText;
                            myDevice.AllVarList.Add(myvar);
                        }
                    }
                }
            }

            else if (this.Text.Equals("报警设置"))
            {
                foreach (DeviceManage dev in DeviceList)
                {
                    DeviceManage myDevice = dev;
                    if (myDevice.DeviceName == this.Text)
                    {
                        myDevice.AllVarList.Clear();
                        //【报警变量】有几个属性
                        for (int rRow = 1; rRow < grid1.Rows.Count; rRow++)
                        {
                            SourceGrid.CellContext[] cells = new SourceGrid.CellContext[grid1.Columns.Count];
                            for (int rColumn = 0; rColumn < grid1.Columns.Count; rColumn++)
                            {
                                SourceGrid.Cells.ICellVirtual cell = grid1.GetCell(rRow, rColumn);
                                SourceGrid.Position position = new SourceGrid.Position(rRow, rColumn);
                                cells[rColumn] = new SourceGrid.CellContext(grid1, position, cell);
                            }
                            Variable myvar = new Variable();
                            myvar.LoadVarCount = BaoJingVarCount;
                            myvar.Device = this.Text;
                            #region 报警名称合法性
                            // Name is set before the checks, which only reset the grid cell: an
                            // empty name becomes "无效", and one over 6 characters is cleared.
                            // Length counts UTF-16 characters, so a name of six Chinese characters
                            // passes.
                            myvar.Name = cells[0].DisplayText;
                            if (cells[0].DisplayText.Trim() == "")
                            {
                                MessageBox.Show("报警设备名称不能为空");
                                grid1[rRow, 0] = new SourceGrid.Cells.Cell("无效", typeof(string));
                            }
                            else if (cells[0].DisplayText.Length > 6)
                            {
                                MessageBox.Show("报警设备名称不大于6个字");
                                grid1[rRow, 0] = new SourceGrid.Cells.Cell("", typeof(string));
                            }
                            else
                                myvar.Name = cells[0].DisplayText;
                            #endregion
                            #region 报警类型合法性检测
                            // Alarm content over 6 characters is cleared in the grid, and sType
                            // keeps its default for this pass.
                            if (cells[3].DisplayText.Length > 6)
                            {
                                MessageBox.Show("报警设备名称不大于6个字");
                                grid1[rRow, 3] = new SourceGrid.Cells.Cell("", typeof(string));
                            }
                            else
                                myvar.sType = cells[3].DisplayText;

                            #endregion
                            // The alarm ID, condition and description are copied without checks.
                            myvar.Addr = cells[1].DisplayText;
                            myvar.Varway = cells[2].DisplayText;
                            myvar.Description = cells[4].DisplayText;
                            myDevice.AllVarList.Add(myvar);
                        }
                    }
                    else
                    {
                    }
                }
            }
            else if (this.Text.Equals("按键设置"))
            {
                foreach (DeviceManage dev in DeviceList)
                {
                    DeviceManage myDevice = dev;
                    if (myDevice.DeviceName == this.Text)
                    {
                        myDevice.AllVarList.Clear();
                        //【按键变量】有几个属性
                        for (int rRow = 1; rRow < grid1.Rows.Count; rRow++)
                        {
                            SourceGrid.CellContext[] cells = new SourceGrid.CellContext[grid1.Columns.Count];
                            for (int rColumn = 0; rColumn < grid1.Columns.Count; rColumn++)
                            {
                                SourceGrid.Cells.ICellVirtual cell = grid1.GetCell(rRow, rColumn);
                                SourceGrid.Position position = new SourceGrid.Position(rRow, rColumn);
                                cells[rColumn] = new SourceGrid.CellContext(grid1, position, cell);
                            }
                            // Key rows are copied without checks and without a counter.
                            Variable myvar = new Variable();
                            myvar.Device = this.Text;
                            //按键值
                            myvar.Name = cells[0].DisplayText;
                            //按键功能
                            myvar.sType = cells[1].DisplayText;
                            //按键描述
                            myvar.Description = cells[2].DisplayText;
                            myDevice.AllVarList.Add(myvar);
                        }
                    }
                    else
                    {

                    }
                }
            }
            // Runs after whichever branch ran, and also when the caption matches no mode, so a new
            // EventSetupForm receives mainForm.DeviceFormList on every repaint.
            EventSetupForm frm=new EventSetupForm();
            frm.eventList(mainForm.DeviceFormList);

        }
        #endregion
    }
}
