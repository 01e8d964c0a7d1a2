/*
 * Shows a modal picker from which the user chooses one variable name. On Load, the first tab is
 * filled from one of two sources. For the ConfigereCNC product type it lists the variables of
 * every device in the static driver list. For product types starting with "M" it lists the
 * built-in TC55CLine table, filtered by machine model, and fills the other three tabs from fixed
 * tables. Double-clicking a row in any tab copies its name into the read-only text box, and that
 * change enables OK. The caller must pass the driver list through LineEditList before the form
 * loads, may preset LineEditVar, and reads LineEditVar after OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
namespace iScadaEdit
{
    public class LineEditForm: Form
    {
        private TextBox textBox1;
        private Label label1;
        private ListView listViewEditVar;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderComment;
        private Label label2;
        private Button button1;
        private Button button2;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;

        /// <summary>
        /// Public so the caller can read or change which of the four tabs is selected.
        /// </summary>
        public TabControl tabControl1;

        private ListView listViewControl;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ListView listViewOutput;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private TabPage tabPage4;
        private ListView listView_程参;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        /// <summary>
        /// Static, so every LineEditForm instance shares it; it keeps the last list given to
        /// LineEditList until another call replaces it.
        /// </summary>
        static List<virtualForm> LineEditDriverList;

        /// <summary>
        /// Each of the four tables is a two-dimensional array with a single column, so its Length
        /// equals its row count. Row 0 "无" is listed like any other entry and can be picked.
        /// </summary>
        public static readonly string[,] Paras_Ctrl = {
            { "无"},
            {"手动高速_低速"},//手动高速_低速
            {"手动连续_点动"},//手动连续_点动
            {"程序连续_单步"},//程序连续_单步
            {"手脉开启_关闭"},//手脉开启_关闭
            {"刀补使能"}//刀补使能
        };
        public static readonly string[,] Io_Output = {
            {"无"},
            {"输出1"},{"输出2"},{"输出3"},{"输出4"},{"输出5"},{"输出6"},{"输出7"},{"输出8"},{"输出9"},{"输出10"},
            {"输出11"},{"输出12"},{"输出13"},{"输出14"},{"输出15"},{"输出16"},{"输出17"},{"输出18"}
           
        };
        
        public static readonly string[,] chengCan = {
            { "无"},
            {"参1"},{"参2"},{"参3"},{"参4"},{"参5"},{"参6"},{"参7"},{"参8"},{"参9"},{"参10"},{"参11"},{"参12"},{"参13"},{"参14"},{"参15"},{"参16"},{"参17"},
            {"参18"},{"参19"},{"参20"},{"参21"},{"参22"},{"参23"},{"参24"},{"参25"},{"参26"},{"参27"},{"参28"},{"参29"},{"参30"},{"参31"},{"参32"},{"参33"},{"参34"},
            {"参35"},{"参36" },{"参37" },{"参38" },{"参39" },{"参40" }
           
        };
        public static readonly string[,] TC55CLine = {
            {"无"},
            {"当前加工程序"},{"加工程序任务号"},{"主轴速度S1"},{"主轴速度S2"},{"X轴手动高速"},
            {"X轴手动低速"},{"Y轴手动高速"},{"Y轴手动低速"},{"Z轴手动高速"},{"Z轴手动低速"},
            {"A轴手动高速"},{"A轴手动低速"},{"B轴手动高速"},{"B轴手动低速"},{"C轴手动高速"},
            {"C轴手动低速"},{"点动增量"},{"机械回零高速"},{"机械回零低速"},{"回机械零模式"},
            {"X轴参考点坐标"},{"Y轴参考点坐标"},{"Z轴参考点坐标"},{"A轴参考点坐标"},{"B轴参考点坐标"},
            {"C轴参考点坐标"},{"X轴分子"},{"X轴分母"},{"Y轴分子"},{"Y轴分母"},
            {"Z轴分子"},{"Z轴分母"},{"A轴分子"},{"A轴分母"},{"B轴分子"},
            {"B轴分母"},{"C轴分子"},{"C轴分母"},{"X轴反向间隙"},{"Y轴反向间隙"},
            {"Z轴反向间隙"},{"A轴反向间隙"},{"B轴反向间隙"},{"C轴反向间隙"},{"X轴软限位"},
            {"Y轴软限位"},{"Z轴软限位"},{"A轴软限位"},{"B轴软限位"},{"C轴软限位"},
            {"X轴正限位坐标"},{"X轴负限位坐标"},{"Y轴正限位坐标"},{"Y轴负限位坐标"},
            {"Z轴正限位坐标"},{"Z轴负限位坐标"},{"A轴正限位坐标"},{"A轴负限位坐标"},{"B轴正限位坐标"},
            {"B轴负限位坐标"},{"C轴正限位坐标"},{"C轴负限位坐标"},{"X轴开机自动回零"},{"Y轴开机自动回零"},
            {"Z轴开机自动回零"},{"A轴开机自动回零"},{"B轴开机自动回零"},{"C轴开机自动回零"},{"X轴机械回零模式"},
            {"Y轴机械回零模式"},{"Z轴机械回零模式"},{"A轴机械回零模式"},{"B轴机械回零模式"},{"C轴机械回零模式"},
            {"回零顺序1"},{"回零顺序2"},{"回零顺序3"},{"回零顺序4"},{"回零顺序5"},
            {"回零顺序6"},{"手动轴类型"},{"手脉增量"},{"升速时间"},{"启动速度"},
            {"X轴最高速度"},{"Y轴最高速度"},{"Z轴最高速度"},{"A轴最高速度"},{"B轴最高速度"},
            {"C轴最高速度"},{"主轴S最高速度"},
            {"M1"},{"M2"},{"M3"},{"M4"},{"M5"},
            {"M6"},{"M7"},{"M8"},{"M9"},{"M10"},
            {"M11"},{"M12"},{"M13"},{"M14"},{"M15"},
            {"M16"},{"M17"},{"M18"},{"M19"},{"M20"},
            {"M21"},{"M22"},{"M23"},{"M24"},{"M25"},
            {"M26"},{"M27"},{"M28"},{"M29"},{"M30"},{"暂停输出1"},{"暂停输出2"},{"暂停输出3"},{"暂停输出4"},{"暂停输出5"},{"暂停输出6"},
             {"暂停输出7"},{"暂停输出8"},{"暂停输出9"},{"暂停输出10"}, {"暂停输出11"},{"暂停输出12"},{"暂停输出13"},{"暂停输出14"},{"暂停输出15"},
            {"暂停输出16"},{"暂停输出17"},{"暂停输出18"}
         };

        private IContainer components = null;

        /// <summary>
        /// Releases the designer container if one exists when disposing, then lets the base Form
        /// release the controls.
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
        /// The order of tabControl1.Controls.Add decides the visible tab order: 常规参数, 程参, 控制参量,
        /// 外部输出. Layout stays suspended until every control is configured. Because textBox1 is
        /// read-only, its text changes only through a double-click or the LineEditVar setter.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.listViewEditVar = new ListView();
            this.columnHeaderName = new ColumnHeader();
            this.columnHeaderComment = new ColumnHeader();
            this.label2 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage4 = new TabPage();
            this.listView_程参 = new ListView();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.tabPage2 = new TabPage();
            this.listViewControl = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.tabPage3 = new TabPage();
            this.listViewOutput = new ListView();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(32, 25);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(340, 21);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(32, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "变量名称：";
            this.label1.Click += new EventHandler(this.label1_Click);
            // 
            // listViewEditVar
            // 
            this.listViewEditVar.Columns.AddRange(new ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderComment});
            this.listViewEditVar.Dock = DockStyle.Fill;
            this.listViewEditVar.FullRowSelect = true;
            this.listViewEditVar.GridLines = true;
            this.listViewEditVar.Location = new Point(3, 3);
            this.listViewEditVar.Name = "listViewEditVar";
            this.listViewEditVar.Size = new Size(322, 326);
            this.listViewEditVar.TabIndex = 2;
            this.listViewEditVar.UseCompatibleStateImageBehavior = false;
            this.listViewEditVar.View = View.Details;
            this.listViewEditVar.MouseDoubleClick += new MouseEventHandler(this.listViewEditVar_MouseDoubleClick);
            this.listViewEditVar.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "变量名";
            this.columnHeaderName.Width = 120;
            // 
            // columnHeaderComment
            // 
            this.columnHeaderComment.Text = "描述";
            this.columnHeaderComment.Width = 210;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(34, 53);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "变量选择";
            // 
            // button1
            // 
            this.button1.Location = new Point(69, 440);
            this.button1.Name = "button1";
            this.button1.Size = new Size(84, 33);
            this.button1.TabIndex = 4;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(233, 440);
            this.button2.Name = "button2";
            this.button2.Size = new Size(84, 33);
            this.button2.TabIndex = 5;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.ImeMode = ImeMode.NoControl;
            this.tabControl1.Location = new Point(36, 77);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(336, 357);
            this.tabControl1.TabIndex = 6;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.listViewEditVar);
            this.tabPage1.Location = new Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(328, 332);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "常规参数";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new EventHandler(this.tabPage1_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.listView_程参);
            this.tabPage4.Location = new Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(328, 332);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "程参";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // listView_程参
            // 
            this.listView_程参.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
            this.listView_程参.Dock = DockStyle.Fill;
            this.listView_程参.FullRowSelect = true;
            this.listView_程参.GridLines = true;
            this.listView_程参.Location = new Point(3, 3);
            this.listView_程参.Name = "listView_程参";
            this.listView_程参.Size = new Size(322, 326);
            this.listView_程参.TabIndex = 3;
            this.listView_程参.UseCompatibleStateImageBehavior = false;
            this.listView_程参.View = View.Details;
            this.listView_程参.MouseDoubleClick += new MouseEventHandler(this.listView_程参_MouseDoubleClick);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "变量名";
            this.columnHeader5.Width = 120;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "描述";
            this.columnHeader6.Width = 210;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.listViewControl);
            this.tabPage2.Location = new Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(328, 332);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "控制参量";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Click += new EventHandler(this.tabPage2_Click);
            // 
            // listViewControl
            // 
            this.listViewControl.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewControl.Dock = DockStyle.Fill;
            this.listViewControl.FullRowSelect = true;
            this.listViewControl.GridLines = true;
            this.listViewControl.Location = new Point(3, 3);
            this.listViewControl.Name = "listViewControl";
            this.listViewControl.Size = new Size(322, 326);
            this.listViewControl.TabIndex = 3;
            this.listViewControl.UseCompatibleStateImageBehavior = false;
            this.listViewControl.View = View.Details;
            this.listViewControl.MouseDoubleClick += new MouseEventHandler(this.listViewControl_MouseDoubleClick);
            this.listViewControl.SelectedIndexChanged += new EventHandler(this.listViewControl_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "变量名";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "描述";
            this.columnHeader2.Width = 210;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.listViewOutput);
            this.tabPage3.Location = new Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(328, 332);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "外部输出";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // listViewOutput
            // 
            this.listViewOutput.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listViewOutput.Dock = DockStyle.Fill;
            this.listViewOutput.FullRowSelect = true;
            this.listViewOutput.GridLines = true;
            this.listViewOutput.Location = new Point(3, 3);
            this.listViewOutput.Name = "listViewOutput";
            this.listViewOutput.Size = new Size(322, 326);
            this.listViewOutput.TabIndex = 4;
            this.listViewOutput.UseCompatibleStateImageBehavior = false;
            this.listViewOutput.View = View.Details;
            this.listViewOutput.MouseDoubleClick += new MouseEventHandler(this.listViewOutput_MouseDoubleClick);
            this.listViewOutput.SelectedIndexChanged += new EventHandler(this.listViewOutput_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "变量名";
            this.columnHeader3.Width = 120;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "描述";
            this.columnHeader4.Width = 210;
            // 
            // LineEditForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(404, 485);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Name = "LineEditForm";
            this.Text = "数据编辑变量选项器";
            this.Load += new EventHandler(this.LineEditForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public LineEditForm()
        {
            InitializeComponent();

            // OK stays disabled until textBox1's text changes, so the dialog cannot be confirmed
            // before a name has been chosen or preset.
            button1.Enabled = false;
        }
        /// <summary>
        /// Must be called before the form is shown: Load fills nothing at all, not even the fixed
        /// tables, while the static list is null.
        /// </summary>
        public void LineEditList(List<virtualForm> List)
        {
            LineEditDriverList = List;
        }
      
        /// <summary>
        /// Reads and writes the text box directly. Setting it from outside also raises TextChanged,
        /// which enables OK just as a double-click would.
        /// </summary>
        public string LineEditVar
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

        private void LineEditForm_Load(object sender, EventArgs e)
        {
            // A null driver list leaves all four tabs empty, even in the "M" branch, which does
            // not use the list.
            if (LineEditDriverList != null)
            {
                listViewEditVar.Items.Clear();
                listViewControl.Items.Clear();
                listViewOutput.Items.Clear();
                listView_程参.Items.Clear();
                // "ConfigereCNC" does not start with "M", so at most one of the two filling
                // branches runs on any load.
                if (VisualGraph.ProductType_Select.ProductType.Equals("ConfigereCNC"))
                {
                    // Every device of every virtualForm is scanned without removing duplicates, so
                    // a variable name found in two devices appears as two rows.
                    foreach (virtualForm v in LineEditDriverList)
                    {
                        foreach (iScadaBasic.DeviceManage dm in v.DeviceList)
                        {
                            #region 机床组态设备
                            // Devices with these two names contribute no rows at all.
                            if (dm.DeviceName == "报警设置" || dm.DeviceName == "按键设置")
                                continue;
                            // With MeterFlag 2, every variable except read-only ones is listed.
                            // With 8, write-only and read-write ones are skipped. Any other
                            // MeterFlag value lists nothing from the devices.
                            if (mainForm.MeterFlag == 2)
                            {
                                foreach (iScadaBasic.Variable v1 in dm.AllVarList)
                                {
                                    if (v1.mbUse == "只读")
                                        continue;
                                    {
                                        ListViewItem item = new ListViewItem();
                                        // Column 0 holds the variable name and column 1 its
                                        // description; the double-click handlers copy only column
                                        // 0.
                                        item = listViewEditVar.Items.Add(v1.Name);
                                        item.SubItems.Add(v1.Description);
                                    }
                                }
                            }

                            else if (mainForm.MeterFlag == 8)
                            {
                                foreach (iScadaBasic.Variable v1 in dm.AllVarList)
                                {
                                    if (v1.mbUse == "只写" || v1.mbUse == "读写")
                                        continue;
                                    {
                                        ListViewItem item = new ListViewItem();
                                        item = listViewEditVar.Items.Add(v1.Name);
                                        item.SubItems.Add(v1.Description);
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
                //TC55C数控系统的变量选择
                if (VisualGraph.ProductType_Select.ProductType.StartsWith("M"))
                {
                    ListViewItem item = new ListViewItem();

                    // Length works as a row count only because each table has one column. For
                    // example, Paras_Ctrl has 6 rows × 1 column, giving Length 6, so i runs from 0
                    // to 5.
                    for (int i = 0; i < TC55CLine.Length; i++)
                    {
                        // The model string decides which axes stay. If it matches none of the six
                        // cases, this tab gets no rows, but the other three tabs are still filled
                        // below.
                        if (mainForm.xmlProductType == "TC5510C")
                        {
                            // For TC5510C, every name that mentions the Y, Z, A, B or C axis, or
                            // 回零顺序2 to 6, is dropped. This leaves the X-axis rows, 回零顺序1 and the
                            // rows without an axis: "Y轴手动高速" is skipped, while "X轴手动高速" and "M1"
                            // are added.
                            if (!TC55CLine[i, 0].Contains("Y轴") && !TC55CLine[i, 0].Contains("Z轴") && !TC55CLine[i, 0].Contains("A轴")
                                  && !TC55CLine[i, 0].Contains("回零顺序2") && !TC55CLine[i, 0].Contains("回零顺序3") && !TC55CLine[i, 0].Contains("回零顺序4")
                                  && !TC55CLine[i, 0].Contains("B轴") && !TC55CLine[i, 0].Contains("回零顺序5") && !TC55CLine[i, 0].Contains("C轴") && !TC55CLine[i, 0].Contains("回零顺序6"))
                            {
                                // Rows from TC55CLine get only a name column, so their 描述 column
                                // stays blank.
                                item = listViewEditVar.Items.Add(TC55CLine[i, 0]);
                            }
                        }
                        else if (mainForm.xmlProductType == "TC5520C")
                        {
                            // Each later model in this chain keeps one more axis and one more
                            // homing-order entry. TC5520C keeps X and Y together with 回零顺序1 and 2.
                            if (!TC55CLine[i, 0].Contains("Z轴") && !TC55CLine[i, 0].Contains("A轴")
                                  && !TC55CLine[i, 0].Contains("回零顺序3") && !TC55CLine[i, 0].Contains("回零顺序4")
                                  && !TC55CLine[i, 0].Contains("B轴") && !TC55CLine[i, 0].Contains("回零顺序5") && !TC55CLine[i, 0].Contains("C轴") && !TC55CLine[i, 0].Contains("回零顺序6"))
                            {
                                item = listViewEditVar.Items.Add(TC55CLine[i, 0]);
                            }

                        }
                        else if (mainForm.xmlProductType == "TC5530C")
                        {
                            if (!TC55CLine[i, 0].Contains("A轴") && !TC55CLine[i, 0].Contains("回零顺序4")
                                  && !TC55CLine[i, 0].Contains("B轴") && !TC55CLine[i, 0].Contains("回零顺序5") && !TC55CLine[i, 0].Contains("C轴") && !TC55CLine[i, 0].Contains("回零顺序6"))
                            {
                                item = listViewEditVar.Items.Add(TC55CLine[i, 0]);
                            }
                        }
                        else if (mainForm.xmlProductType == "TC5540C")
                        {
                            // TC5540C keeps X, Y, Z and A, dropping only the B and C axes and
                            // 回零顺序5 and 6.
                            if (!TC55CLine[i, 0].Contains("B轴") && !TC55CLine[i, 0].Contains("回零顺序5") && !TC55CLine[i, 0].Contains("C轴") && !TC55CLine[i, 0].Contains("回零顺序6"))
                            {
                                item = listViewEditVar.Items.Add(TC55CLine[i, 0]);
                            }

                        }
                        else if (mainForm.xmlProductType == "TC5550C")
                        {
                            if (!TC55CLine[i, 0].Contains("C轴") && !TC55CLine[i, 0].Contains("回零顺序6"))
                            {
                                item = listViewEditVar.Items.Add(TC55CLine[i, 0]);
                            }

                        }
                        else if (mainForm.xmlProductType == "TC5560C")
                        {
                            // TC5560C applies no filter and lists every TC55CLine row.
                            item = listViewEditVar.Items.Add(TC55CLine[i, 0]);
                        }
                    }

                    // Replaces the fixed column widths from InitializeComponent. The ConfigereCNC
                    // branch does not call this and keeps those widths.
                    listViewEditVar.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

                    //程参

                    for (int i = 0; i < chengCan.Length; i++)
                    {
                        item = listView_程参.Items.Add(chengCan[i, 0]);
                    }
                    listView_程参.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

                    //控制参量
                    for (int i = 0; i < Paras_Ctrl.Length; i++)
                    {
                        item = listViewControl.Items.Add(Paras_Ctrl[i, 0]);
                    }
                    listViewControl.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

                    //开出测试 

                    for (int i = 0; i < Io_Output.Length; i++)
                    {
                        item = listViewOutput.Items.Add(Io_Output[i, 0]);
                    }
                    listViewOutput.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
            }
        }

        /// <summary>
        /// This and the other empty handlers are wired up in InitializeComponent. Deleting one also
        /// requires removing its += line there.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

       


        /// <summary>
        /// Acts only when exactly one row is selected; with several rows selected, the double-click
        /// changes nothing.
        /// </summary>
        private void listViewEditVar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listViewEditVar.SelectedItems.Count == 1)
            {
                // SubItems[0] is the item's own text, which is the variable name and not its
                // description.
                LineEditVar = listViewEditVar.SelectedItems[0].SubItems[0].Text;
            }
        }

        /// <summary>
        /// Setting DialogResult closes a form shown with ShowDialog. OK is disabled again, so a
        /// reused instance needs another text change before it can be confirmed.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            button1.Enabled = false;
        }
  
        private void button2_Click(object sender, EventArgs e)
        {
            // Leaves the text box as it is; the caller should read LineEditVar only after an OK
            // result.
            DialogResult = DialogResult.Cancel;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Any change to the text enables OK, whether it came from a double-click or from the
            // LineEditVar setter.
            button1.Enabled = true;
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        private void tabPage2_Click(object sender, EventArgs e)
        {

        }

        private void listViewControl_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void listViewOutput_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void listViewControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listViewControl.SelectedItems.Count == 1)
            {
                // All four tabs write into the same text box, so the most recent double-click on
                // any tab decides the chosen name.
                LineEditVar = listViewControl.SelectedItems[0].SubItems[0].Text;
                
            }
        }

        private void listViewOutput_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listViewOutput.SelectedItems.Count == 1)
            {
                LineEditVar = listViewOutput.SelectedItems[0].SubItems[0].Text;
            }
        }

        private void listView_程参_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listView_程参.SelectedItems.Count == 1)
            {
                // Same rule as the other tabs: exactly one selected row, whose first-column text
                // becomes the chosen name.
                LineEditVar = listView_程参.SelectedItems[0].SubItems[0].Text;
            }
        }
    }
}
