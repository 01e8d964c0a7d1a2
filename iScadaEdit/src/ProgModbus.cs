/*
 * Shows a modal picker that lists a fixed table of 167 controller registers and hands one chosen
 * row back to the caller. A static constructor fills the shared string table Modbus地址 once, and
 * each dialog's Load handler copies every row into listViewEditVar. A double-click on exactly one
 * row copies that row's address column into textBox1, which is exposed as Modbus, and its
 * description into DevName. Changing textBox1's text is what enables the OK button, which the
 * constructor disables right after InitializeComponent. OK and cancel set DialogResult, which
 * closes the modal form, and the caller reads the two properties after an OK result.
 */
using System;
using System.Windows.Forms;

namespace iScadaEdit
{
    /// <summary>
    /// Dialog for picking one controller register from a fixed table. The caller shows it modally,
    /// checks for DialogResult.OK, and then reads Modbus for the register address and DevName for
    /// that row's description text.
    /// </summary>
    public class ProgModbus : Form
    {
        /// <summary>
        /// Row count that bounds the loop in Modbus地址集合. It must not exceed the 167 rows allocated
        /// in the static constructor, or indexing Modbus地址[i, …] throws IndexOutOfRangeException
        /// while the dialog loads. A smaller value would leave the last rows out of the list.
        /// </summary>
        const int numModbusCount = 167;
        /// <summary>
        /// Table shared by all instances, indexed [row, column]. Column 0 is the type text (S32 or
        /// S16), 1 the access text, 2 the register address as a string and 3 the description.
        /// readonly fixes the array reference once the static constructor has run, but its cells
        /// can still be written.
        /// </summary>
        static readonly string[,] Modbus地址;

        /// <summary>
        /// Stays null because InitializeComponent creates no components, so Dispose skips it and
        /// relies on base.Dispose for the controls.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button button2;
        private Button button1;
        private Label label2;
        /// <summary>
        /// Shows the table rows in Details view. Its four columns map one-to-one onto Modbus地址's
        /// columns, and the double-click handler relies on that when it reads SubItems[2] and
        /// SubItems[3].
        /// </summary>
        private ListView listViewEditVar;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderRead;
        private Label label1;
        /// <summary>
        /// Read-only display of the chosen address and the only storage behind the Modbus property.
        /// Its TextChanged event drives the OK button's enabled state.
        /// </summary>
        private TextBox textBox1;
        private ColumnHeader columnHeaderReg;
        private ColumnHeader columnHeaderDes;

        /// <summary>
        /// Reads and writes go straight to textBox1.Text, so after a pick the value is whatever
        /// string the row holds in column 2, for example "2014" for row 0. Nothing here parses or
        /// checks it as a number.
        /// </summary>
        public  string Modbus
        {
            get
            {
                return textBox1.Text;
            }
            set
            {
                textBox1.Text = value;
            }
        }

        /// <summary>
        /// Plain field with no control behind it. After OK it holds the description of the last
        /// double-clicked row, or whatever the caller assigned. Several rows share identical
        /// description text (rows 143, 145, 146 and 147), so for those rows only Modbus tells them
        /// apart.
        /// </summary>
        public string DevName
        {
            get { return _DevName; }
            set { _DevName = value; }
        }
        /// <summary>
        /// Changes only when a single row is double-clicked or a caller assigns DevName. Setting
        /// Modbus from outside leaves it as it was.
        /// </summary>
        string _DevName = "";
        public ProgModbus()
        {
            InitializeComponent();
            // This must come after InitializeComponent, because button1 does not exist until then.
            // OK stays disabled until textBox1's text changes, through a double-click or through
            // the caller assigning Modbus with a different value.
            this.button1.Enabled = false;
        }

        /// <summary>
        /// Standard dispose pattern. Child controls added through Controls.Add are disposed by
        /// base.Dispose(disposing), and components is checked for null because nothing in this
        /// class assigns it.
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
        /// The header order added to listViewEditVar (type, access, address, description) must
        /// match the table's column order [0]..[3]. textBox1 is read-only, so the address can only
        /// be set by the double-click or through Modbus, not typed by the user. No initial text is
        /// assigned here, so TextChanged does not fire before the constructor disables OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.button2 = new Button();
            this.button1 = new Button();
            this.label2 = new Label();
            this.listViewEditVar = new ListView();
            this.columnHeaderName = new ColumnHeader();
            this.columnHeaderRead = new ColumnHeader();
            this.columnHeaderReg = new ColumnHeader();
            this.columnHeaderDes = new ColumnHeader();
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(398, 405);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(84, 33);
            this.button2.TabIndex = 11;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click_1);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(223, 405);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(84, 33);
            this.button1.TabIndex = 10;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(56, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "Modebus地址";
            // 
            // listViewEditVar
            // 
            this.listViewEditVar.Columns.AddRange(new ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderRead,
            this.columnHeaderReg,
            this.columnHeaderDes});
            this.listViewEditVar.FullRowSelect = true;
            this.listViewEditVar.GridLines = true;
            this.listViewEditVar.Location = new System.Drawing.Point(58, 110);
            this.listViewEditVar.Name = "listViewEditVar";
            this.listViewEditVar.Size = new System.Drawing.Size(628, 269);
            this.listViewEditVar.TabIndex = 8;
            this.listViewEditVar.UseCompatibleStateImageBehavior = false;
            this.listViewEditVar.View = View.Details;
            this.listViewEditVar.MouseDoubleClick += new MouseEventHandler(this.listViewEditVar_MouseDoubleClick);
            this.listViewEditVar.SelectedIndexChanged += new EventHandler(this.listViewEditVar_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "寄存器类型";
            this.columnHeaderName.Width = 124;
            // 
            // columnHeaderRead
            // 
            this.columnHeaderRead.Text = "读/写";
            this.columnHeaderRead.Width = 82;
            // 
            // columnHeaderReg
            // 
            this.columnHeaderReg.Text = "寄存器地址";
            this.columnHeaderReg.Width = 103;
            // 
            // columnHeaderDes
            // 
            this.columnHeaderDes.Text = "描述";
            this.columnHeaderDes.Width = 315;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(56, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "变量名称：";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(58, 44);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(628, 21);
            this.textBox1.TabIndex = 6;
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged_1);
            // 
            // ProgModbus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 479);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listViewEditVar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Name = "ProgModbus";
            this.Text = "modbus地址";
            this.Load += new EventHandler(this.Modbus_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Rows are added at Load rather than in the constructor, so listViewEditVar stays empty
        /// until the form is first shown. A caller that only constructs the dialog and sets or
        /// reads properties never triggers the 167 inserts.
        /// </summary>
        private void Modbus_Load(object sender, EventArgs e)
        {


            Modbus地址集合();
            // HeaderSize replaces the widths set in InitializeComponent with widths that fit each
            // header's text, and the last column is stretched to fill the remaining width. The
            // resulting widths do not depend on the row text, and DevName still receives the full
            // description string.
            listViewEditVar.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// Double-clicking a row is the only in-dialog way to choose a register. Selecting a row
        /// with a single click changes neither Modbus nor DevName.
        /// </summary>
        private void listViewEditVar_MouseDoubleClick(object sender, MouseEventArgs e)
        {


            // The list keeps its default multi-select, so a double-click while several rows are
            // selected does nothing. Modbus and DevName then keep their previous values.
            if (listViewEditVar.SelectedItems.Count == 1)
            {
                // SubItems[0] is the item's own text (the type column), so index 2 is the address
                // and index 3 the description, matching Modbus地址[i, 2] and Modbus地址[i, 3]. For
                // example, double-clicking the first row yields "2014" and that row's description.
                var modbus = listViewEditVar.SelectedItems[0].SubItems[2].Text;
                var modbusDesc = listViewEditVar.SelectedItems[0].SubItems[3].Text;
                // Assigning Modbus sets textBox1.Text, which raises TextChanged and enables the OK
                // button. If the chosen address equals the text already shown, no event fires and
                // the button keeps its current state.
                Modbus = modbus;
                // DevName is written after Modbus, so while TextChanged runs DevName still holds
                // the previous description. The TextChanged handler never reads it, so this order
                // does not change the result.
                DevName = modbusDesc;

            }

        }

        /// <summary>
        /// Setting DialogResult to OK makes a modal ShowDialog return OK once this handler
        /// finishes. The form is hidden, not disposed, so the caller can still read Modbus and
        /// DevName afterwards.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // The button is disabled after the result is set. If the same instance is shown again,
            // OK stays off until textBox1's text changes to a different value, and re-picking the
            // same row does not turn it back on.
            this.button1.Enabled = false;
        }

        /// <summary>
        /// Sets Cancel, which makes a modal ShowDialog close and return Cancel, the same effect as
        /// button2_Click_1.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Enables OK on any text change, the same effect as textBox1_TextChanged_1.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            this.button1.Enabled = true;
        }

        private void listViewEditVar_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This is the handler attached to textBox1.TextChanged in InitializeComponent. It only
        /// ever enables OK. Only the constructor and button1_Click set Enabled to false.
        /// </summary>
        private void textBox1_TextChanged_1(object sender, EventArgs e)
        {
            this.button1.Enabled = true;
        }
        /// <summary>
        /// Appends one ListViewItem per table row in array order, with the type as the item text
        /// and access, address and description as sub-items. It adds without clearing, so each call
        /// adds another 167 rows to whatever the list already holds.
        /// </summary>
        private void Modbus地址集合()
        {
            ListViewItem lvi = new ListViewItem();
            // With numModbusCount at 167, i runs from 0 through 166, which is the last row index
            // the static constructor fills.
            for (int i = 0; i < numModbusCount; i++)
            {

                // Items.Add(string) creates the item and returns it, so lvi becomes the new row
                // and the sub-items below attach to it as columns 1, 2 and 3.
                lvi = listViewEditVar.Items.Add(Modbus地址[i, 0]);
                // Sub-item order must follow the header order: access, address, description.
                // Swapping these lines would make the double-click handler read the wrong columns
                // into Modbus and DevName.
                lvi.SubItems.Add(Modbus地址[i, 1]);
                lvi.SubItems.Add(Modbus地址[i, 2]);
                lvi.SubItems.Add(Modbus地址[i, 3]);
            }
        }

        /// <summary>
        /// Runs once, before the first ProgModbus is created or a static member is used. Every
        /// dialog after that shares the one table it builds.
        /// </summary>
        static ProgModbus()
        {
            // The second dimension, 4, matches the four list columns, and 167 must equal
            // numModbusCount. Every row from 0 to 166 below fills all four of its cells.
            Modbus地址 = new string[167, 4];
                // Rows are not in address order. Rows 0–12 cover 2014–2038, rows 33–39 cover
                // 2000–2012 and rows 40–76 continue from 2040. Taken as rows 33–39, then 0–12,
                // then 40–76, they form one run from 2000 to 2112 in steps of 2. The list shows
                // them in row order, unsorted.
                Modbus地址[0, 0] = "S32";
                Modbus地址[0, 1] = "读或写";
                Modbus地址[0, 2] = "2014";
                Modbus地址[0, 3] = "启动速度";
                Modbus地址[1, 0] = "S32";
                Modbus地址[1, 1] = "读或写";
                Modbus地址[1, 2] = "2016";
                Modbus地址[1, 3] = "X轴最大速度";
                Modbus地址[2, 0] = "S32";
                Modbus地址[2, 1] = "读或写";
                Modbus地址[2, 2] = "2018";
                Modbus地址[2, 3] = "Y轴最大速度";
                Modbus地址[3, 0] = "S32";
                Modbus地址[3, 1] = "读或写";
                Modbus地址[3, 2] = "2020";
                Modbus地址[3, 3] = "Z轴最大速度";
                Modbus地址[4, 0] = "S32";
                Modbus地址[4, 1] = "读或写";
                Modbus地址[4, 2] = "2022";
                Modbus地址[4, 3] = "机械回零高速";
                Modbus地址[5, 0] = "S32";
                Modbus地址[5, 1] = "读或写";
                Modbus地址[5, 2] = "2024";
                Modbus地址[5, 3] = "机械回零低速";
                Modbus地址[6, 0] = "S32";
                Modbus地址[6, 1] = "读或写";
                Modbus地址[6, 2] = "2026";
                Modbus地址[6, 3] = "手动连续X轴速度";
                Modbus地址[7, 0] = "S32";
                Modbus地址[7, 1] = "读或写";
                Modbus地址[7, 2] = "2028";
                Modbus地址[7, 3] = "手动连续Y轴速度";
                Modbus地址[8, 0] = "S32";
                Modbus地址[8, 1] = "读或写";
                Modbus地址[8, 2] = "2030";
                Modbus地址[8, 3] = "手动连续Z轴速度";
                Modbus地址[9, 0] = "S32";
                Modbus地址[9, 1] = "读或写";
                Modbus地址[9, 2] = "2032";
                Modbus地址[9, 3] = "手动点动各轴合成速度";
                Modbus地址[10, 0] = "S32";
                Modbus地址[10, 1] = "读或写";
                Modbus地址[10, 2] = "2034";
                Modbus地址[10, 3] = "手动点动X轴增量";
                Modbus地址[11, 0] = "S32";
                Modbus地址[11, 1] = "读或写";
                Modbus地址[11, 2] = "2036";
                Modbus地址[11, 3] = "手动点动Y轴增量";
                Modbus地址[12, 0] = "S32";
                Modbus地址[12, 1] = "读或写";
                Modbus地址[12, 2] = "2038";
                Modbus地址[12, 3] = "手动点动Z轴增量";
                // Rows 13–23 switch to S16. Across the table the access text takes only three
                // forms. Rows 13–15 are write-only, and rows 16–23 are read-only at 1101 to 1108
                // in steps of 1.
                Modbus地址[13, 0] = "S16";
                Modbus地址[13, 1] = "写";
                Modbus地址[13, 2] = "1999";
                Modbus地址[13, 3] = "所有参数存储到TC4520模块";
                Modbus地址[14, 0] = "S16";
                Modbus地址[14, 1] = "写";
                Modbus地址[14, 2] = "1002";
                Modbus地址[14, 3] = "速度百分比";
                Modbus地址[15, 0] = "S16";
                Modbus地址[15, 1] = "写";
                Modbus地址[15, 2] = "1000";
                Modbus地址[15, 3] = "设置自动控制寄存器功能，详细看帮助文档";
                Modbus地址[16, 0] = "S16";
                Modbus地址[16, 1] = "读";
                Modbus地址[16, 2] = "1101";
                Modbus地址[16, 3] = "自动加工时当前的加工文件编号";
                Modbus地址[17, 0] = "S16";
                Modbus地址[17, 1] = "读";
                Modbus地址[17, 2] = "1102";
                Modbus地址[17, 3] = "自动加工时当前的加工行号";
                Modbus地址[18, 0] = "S16";
                Modbus地址[18, 1] = "读";
                Modbus地址[18, 2] = "1103";
                Modbus地址[18, 3] = "自动加工时循环指令剩余循环次数";
                Modbus地址[19, 0] = "S16";
                Modbus地址[19, 1] = "读";
                Modbus地址[19, 2] = "1104";
                Modbus地址[19, 3] = "自动加工时延时指令剩余延时值，单位：秒";
                Modbus地址[20, 0] = "S16";
                Modbus地址[20, 1] = "读";
                Modbus地址[20, 2] = "1105";
                Modbus地址[20, 3] = "自动加工时统计的工件数";
                Modbus地址[21, 0] = "S16";
                Modbus地址[21, 1] = "读";
                Modbus地址[21, 2] = "1106";
                Modbus地址[21, 3] = "限位和急停等状态，此指令无效";
                Modbus地址[22, 0] = "S16";
                Modbus地址[22, 1] = "读";
                Modbus地址[22, 2] = "1107";
                Modbus地址[22, 3] = "速度倍率的百分比";
                Modbus地址[23, 0] = "S16";
                Modbus地址[23, 1] = "读";
                Modbus地址[23, 2] = "1108";
                Modbus地址[23, 3] = "各轴运动时的剩余脉冲数，此指令无效";
                // Rows 24–30 return to S32 but stay read-only, at 1120 to 1132 in steps of 2.
                Modbus地址[24, 0] = "S32";
                Modbus地址[24, 1] = "读";
                Modbus地址[24, 2] = "1120";
                Modbus地址[24, 3] = "各轴合成速度F";
                Modbus地址[25, 0] = "S32";
                Modbus地址[25, 1] = "读";
                Modbus地址[25, 2] = "1122";
                Modbus地址[25, 3] = "X轴当前坐标，单位：um";
                Modbus地址[26, 0] = "S32";
                Modbus地址[26, 1] = "读";
                Modbus地址[26, 2] = "1124";
                Modbus地址[26, 3] = "Y轴当前坐标，单位：um";
                Modbus地址[27, 0] = "S32";
                Modbus地址[27, 1] = "读";
                Modbus地址[27, 2] = "1126";
                Modbus地址[27, 3] = "Z轴当前坐标，单位：um";
                Modbus地址[28, 0] = "S32";
                Modbus地址[28, 1] = "读";
                Modbus地址[28, 2] = "1128";
                Modbus地址[28, 3] = "X轴当前坐标，单位：脉冲个数";
                Modbus地址[29, 0] = "S32";
                Modbus地址[29, 1] = "读";
                Modbus地址[29, 2] = "1130";
                Modbus地址[29, 3] = "Y轴当前坐标，单位：脉冲个数";
                Modbus地址[30, 0] = "S32";
                Modbus地址[30, 1] = "读";
                Modbus地址[30, 2] = "1132";
                Modbus地址[30, 3] = "Z轴当前坐标，单位：脉冲个数";
                // Rows 31 and 32 sit apart at 3000 and 3002. From here through row 148, every row
                // is S32 with read-or-write access.
                Modbus地址[31, 0] = "S32";
                Modbus地址[31, 1] = "读或写";
                Modbus地址[31, 2] = "3000";
                Modbus地址[31, 3] = "R0（详细见帮助文档）";
                Modbus地址[32, 0] = "S32";
                Modbus地址[32, 1] = "读或写";
                Modbus地址[32, 2] = "3002";
                Modbus地址[32, 3] = "R1 （详细见帮助文档）";
                Modbus地址[33, 0] = "S32";
                Modbus地址[33, 1] = "读或写";
                Modbus地址[33, 2] = "2000";
                Modbus地址[33, 3] = "X轴电子齿轮分子";
                Modbus地址[34, 0] = "S32";
                Modbus地址[34, 1] = "读或写";
                Modbus地址[34, 2] = "2002";
                Modbus地址[34, 3] = "X轴电子齿轮分母";
                Modbus地址[35, 0] = "S32";
                Modbus地址[35, 1] = "读或写";
                Modbus地址[35, 2] = "2004";
                Modbus地址[35, 3] = "Y轴电子齿轮分子";
                Modbus地址[36, 0] = "S32";
                Modbus地址[36, 1] = "读或写";
                Modbus地址[36, 2] = "2006";
                Modbus地址[36, 3] = "Y轴电子齿轮分母";
                Modbus地址[37, 0] = "S32";
                Modbus地址[37, 1] = "读或写";
                Modbus地址[37, 2] = "2008";
                Modbus地址[37, 3] = "Z轴电子齿轮分子";
                Modbus地址[38, 0] = "S32";
                Modbus地址[38, 1] = "读或写";
                Modbus地址[38, 2] = "2010";
                Modbus地址[38, 3] = "Z轴电子齿轮分母";
                Modbus地址[39, 0] = "S32";
                Modbus地址[39, 1] = "读或写";
                Modbus地址[39, 2] = "2012";
                Modbus地址[39, 3] = "升速时间";
                Modbus地址[40, 0] = "S32";
                Modbus地址[40, 1] = "读或写";
                Modbus地址[40, 2] = "2040";
                Modbus地址[40, 3] = "X轴反向间隙，单位：um";
                Modbus地址[41, 0] = "S32";
                Modbus地址[41, 1] = "读或写";
                Modbus地址[41, 2] = "2042";
                Modbus地址[41, 3] = "Y轴反向间隙，单位：um";
                Modbus地址[42, 0] = "S32";
                Modbus地址[42, 1] = "读或写";
                Modbus地址[42, 2] = "2044";
                Modbus地址[42, 3] = "Z轴反向间隙，单位：um";
                Modbus地址[43, 0] = "S32";
                Modbus地址[43, 1] = "读或写";
                Modbus地址[43, 2] = "2046";
                Modbus地址[43, 3] = "X轴参考点坐标，单位：um";
                Modbus地址[44, 0] = "S32";
                Modbus地址[44, 1] = "读或写";
                Modbus地址[44, 2] = "2048";
                Modbus地址[44, 3] = "Y轴参考点坐标，单位：um";
                Modbus地址[45, 0] = "S32";
                Modbus地址[45, 1] = "读或写";
                Modbus地址[45, 2] = "2050";
                Modbus地址[45, 3] = "Z轴参考点坐标，单位：um";
                // Rows 46–76, 77–107 and 108–138 are three blocks of 31 rows that list the same
                // inputs in the same order. Row n in the first block, row n + 31 in the second and
                // row n + 62 in the third describe one input, and their addresses step up by 68
                // from block to block: row 46 is 2052, row 77 is 2120 and row 108 is 2188.
                Modbus地址[46, 0] = "S32";
                Modbus地址[46, 1] = "读或写";
                Modbus地址[46, 2] = "2052";
                Modbus地址[46, 3] = "X轴机械零点输入口(0--禁止，1--启用)";
                Modbus地址[47, 0] = "S32";
                Modbus地址[47, 1] = "读或写";
                Modbus地址[47, 2] = "2054";
                Modbus地址[47, 3] = "X轴正限位输入口(0--禁止，1--启用)";
                Modbus地址[48, 0] = "S32";
                Modbus地址[48, 1] = "读或写";
                Modbus地址[48, 2] = "2056";
                Modbus地址[48, 3] = "X轴负限位输入口(0--禁止，1--启用)";
                Modbus地址[49, 0] = "S32";
                Modbus地址[49, 1] = "读或写";
                Modbus地址[49, 2] = "2058";
                Modbus地址[49, 3] = "Y轴机械零点输入口(0--禁止，1--启用)";
                Modbus地址[50, 0] = "S32";
                Modbus地址[50, 1] = "读或写";
                Modbus地址[50, 2] = "2060";
                Modbus地址[50, 3] = "Y轴正限位输入口(0--禁止，1--启用)";
                Modbus地址[51, 0] = "S32";
                Modbus地址[51, 1] = "读或写";
                Modbus地址[51, 2] = "2062";
                Modbus地址[51, 3] = "Y轴负限位输入口(0--禁止，1--启用)";
                Modbus地址[52, 0] = "S32";
                Modbus地址[52, 1] = "读或写";
                Modbus地址[52, 2] = "2064";
                Modbus地址[52, 3] = "Z轴机械零点输入口(0--禁止，1--启用)";
                Modbus地址[53, 0] = "S32";
                Modbus地址[53, 1] = "读或写";
                Modbus地址[53, 2] = "2066";
                Modbus地址[53, 3] = "Z轴正限位输入口(0--禁止，1--启用)";
                Modbus地址[54, 0] = "S32";
                Modbus地址[54, 1] = "读或写";
                Modbus地址[54, 2] = "2068";
                Modbus地址[54, 3] = "Z轴负限位输入口(0--禁止，1--启用)";
                Modbus地址[55, 0] = "S32";
                Modbus地址[55, 1] = "读或写";
                Modbus地址[55, 2] = "2070";
                Modbus地址[55, 3] = "系统报警输入口(0--禁止，1--启用)";
                Modbus地址[56, 0] = "S32";
                Modbus地址[56, 1] = "读或写";
                Modbus地址[56, 2] = "2072";
                Modbus地址[56, 3] = "系统急停输入口(0--禁止，1--启用)";
                Modbus地址[57, 0] = "S32";
                Modbus地址[57, 1] = "读或写";
                Modbus地址[57, 2] = "2074";
                Modbus地址[57, 3] = "程序外部启动输入口(0--禁止，1--启用)";
                Modbus地址[58, 0] = "S32";
                Modbus地址[58, 1] = "读或写";
                Modbus地址[58, 2] = "2076";
                Modbus地址[58, 3] = "程序外部暂停输入口(0--禁止，1--启用)";
                Modbus地址[59, 0] = "S32";
                Modbus地址[59, 1] = "读或写";
                Modbus地址[59, 2] = "2078";
                Modbus地址[59, 3] = "各轴升速输入口(0--禁止，1--启用)";
                Modbus地址[60, 0] = "S32";
                Modbus地址[60, 1] = "读或写";
                Modbus地址[60, 2] = "2080";
                Modbus地址[60, 3] = "各轴降速输入口(0--禁止，1--启用)";
                Modbus地址[61, 0] = "S32";
                Modbus地址[61, 1] = "读或写";
                Modbus地址[61, 2] = "2082";
                Modbus地址[61, 3] = "手动X正输入口(0--禁止，1--启用)";
                Modbus地址[62, 0] = "S32";
                Modbus地址[62, 1] = "读或写";
                Modbus地址[62, 2] = "2084";
                Modbus地址[62, 3] = "手动X负输入口(0--禁止，1--启用)";
                Modbus地址[63, 0] = "S32";
                Modbus地址[63, 1] = "读或写";
                Modbus地址[63, 2] = "2086";
                Modbus地址[63, 3] = "手动Y正输入口(0--禁止，1--启用)";
                Modbus地址[64, 0] = "S32";
                Modbus地址[64, 1] = "读或写";
                Modbus地址[64, 2] = "2088";
                Modbus地址[64, 3] = "手动Y负输入口(0--禁止，1--启用)";
                Modbus地址[65, 0] = "S32";
                Modbus地址[65, 1] = "读或写";
                Modbus地址[65, 2] = "2090";
                Modbus地址[65, 3] = "手动Z正输入口(0--禁止，1--启用)";
                Modbus地址[66, 0] = "S32";
                Modbus地址[66, 1] = "读或写";
                Modbus地址[66, 2] = "2092";
                Modbus地址[66, 3] = "手动Z负输入口(0--禁止，1--启用)";
                Modbus地址[67, 0] = "S32";
                Modbus地址[67, 1] = "读或写";
                Modbus地址[67, 2] = "2094";
                Modbus地址[67, 3] = "X轴回机械零启动输入口(0--禁止，1--启用)";
                Modbus地址[68, 0] = "S32";
                Modbus地址[68, 1] = "读或写";
                Modbus地址[68, 2] = "2096";
                Modbus地址[68, 3] = "Y轴回机械零启动输入口(0--禁止，1--启用)";
                Modbus地址[69, 0] = "S32";
                Modbus地址[69, 1] = "读或写";
                Modbus地址[69, 2] = "2098";
                Modbus地址[69, 3] = "Z轴回机械零启动输入口(0--禁止，1--启用)";
                Modbus地址[70, 0] = "S32";
                Modbus地址[70, 1] = "读或写";
                Modbus地址[70, 2] = "2100";
                Modbus地址[70, 3] = "执行文件1启动输入口(0--禁止，1--启用)";
                Modbus地址[71, 0] = "S32";
                Modbus地址[71, 1] = "读或写";
                Modbus地址[71, 2] = "2102";
                Modbus地址[71, 3] = "执行文件2启动输入口(0--禁止，1--启用)";
                Modbus地址[72, 0] = "S32";
                Modbus地址[72, 1] = "读或写";
                Modbus地址[72, 2] = "2104";
                Modbus地址[72, 3] = "执行文件3启动输入口(0--禁止，1--启用)";
                Modbus地址[73, 0] = "S32";
                Modbus地址[73, 1] = "读或写";
                Modbus地址[73, 2] = "2106";
                Modbus地址[73, 3] = "执行文件4启动输入口(0--禁止，1--启用)";
                Modbus地址[74, 0] = "S32";
                Modbus地址[74, 1] = "读或写";
                Modbus地址[74, 2] = "2108";
                Modbus地址[74, 3] = "执行文件5启动输入口(0--禁止，1--启用)";
                Modbus地址[75, 0] = "S32";
                Modbus地址[75, 1] = "读或写";
                Modbus地址[75, 2] = "2110";
                Modbus地址[75, 3] = "执行文件6启动输入口(0--禁止，1--启用)";
                Modbus地址[76, 0] = "S32";
                Modbus地址[76, 1] = "读或写";
                Modbus地址[76, 2] = "2112";
                Modbus地址[76, 3] = "执行文件7启动输入口(0--禁止，1--启用)";
                Modbus地址[77, 0] = "S32";
                Modbus地址[77, 1] = "读或写";
                Modbus地址[77, 2] = "2120";
                Modbus地址[77, 3] = "X轴机械零点输入口(0--常开，1--常闭)";
                // Second block, at 2120–2180. Each address is the address of its partner 31 rows
                // earlier plus 68; for example, row 107 at 2180 pairs with row 76 at 2112.
                Modbus地址[78, 0] = "S32";
                Modbus地址[78, 1] = "读或写";
                Modbus地址[78, 2] = "2122";
                Modbus地址[78, 3] = "X轴正限位输入口(0--常开，1--常闭)";
                Modbus地址[79, 0] = "S32";
                Modbus地址[79, 1] = "读或写";
                Modbus地址[79, 2] = "2124";
                Modbus地址[79, 3] = "X轴负限位输入口(0--常开，1--常闭)";
                Modbus地址[80, 0] = "S32";
                Modbus地址[80, 1] = "读或写";
                Modbus地址[80, 2] = "2126";
                Modbus地址[80, 3] = "Y轴机械零点输入口(0--常开，1--常闭)";
                Modbus地址[81, 0] = "S32";
                Modbus地址[81, 1] = "读或写";
                Modbus地址[81, 2] = "2128";
                Modbus地址[81, 3] = "Y轴正限位输入口(0--常开，1--常闭)";
                Modbus地址[82, 0] = "S32";
                Modbus地址[82, 1] = "读或写";
                Modbus地址[82, 2] = "2130";
                Modbus地址[82, 3] = "Y轴负限位输入口(0--常开，1--常闭)";
                Modbus地址[83, 0] = "S32";
                Modbus地址[83, 1] = "读或写";
                Modbus地址[83, 2] = "2132";
                Modbus地址[83, 3] = "Z轴机械零点输入口(0--常开，1--常闭)";
                Modbus地址[84, 0] = "S32";
                Modbus地址[84, 1] = "读或写";
                Modbus地址[84, 2] = "2134";
                Modbus地址[84, 3] = "Z轴正限位输入口(0--常开，1--常闭)";
                Modbus地址[85, 0] = "S32";
                Modbus地址[85, 1] = "读或写";
                Modbus地址[85, 2] = "2136";
                Modbus地址[85, 3] = "Z轴负限位输入口(0--常开，1--常闭)";
                Modbus地址[86, 0] = "S32";
                Modbus地址[86, 1] = "读或写";
                Modbus地址[86, 2] = "2138";
                Modbus地址[86, 3] = "系统报警输入口(0--常开，1--常闭)";
                Modbus地址[87, 0] = "S32";
                Modbus地址[87, 1] = "读或写";
                Modbus地址[87, 2] = "2140";
                Modbus地址[87, 3] = "系统急停输入口(0--常开，1--常闭)";
                Modbus地址[88, 0] = "S32";
                Modbus地址[88, 1] = "读或写";
                Modbus地址[88, 2] = "2142";
                Modbus地址[88, 3] = "程序外部启动输入口(0--常开，1--常闭)";
                Modbus地址[89, 0] = "S32";
                Modbus地址[89, 1] = "读或写";
                Modbus地址[89, 2] = "2144";
                Modbus地址[89, 3] = "程序外部暂停输入口(0--常开，1--常闭)";
                Modbus地址[90, 0] = "S32";
                Modbus地址[90, 1] = "读或写";
                Modbus地址[90, 2] = "2146";
                Modbus地址[90, 3] = "各轴升速输入口(0--常开，1--常闭)";
                Modbus地址[91, 0] = "S32";
                Modbus地址[91, 1] = "读或写";
                Modbus地址[91, 2] = "2148";
                Modbus地址[91, 3] = "各轴降速输入口(0--常开，1--常闭)";
                Modbus地址[92, 0] = "S32";
                Modbus地址[92, 1] = "读或写";
                Modbus地址[92, 2] = "2150";
                Modbus地址[92, 3] = "手动X正输入口(0--常开，1--常闭)";
                Modbus地址[93, 0] = "S32";
                Modbus地址[93, 1] = "读或写";
                Modbus地址[93, 2] = "2152";
                Modbus地址[93, 3] = "手动X负输入口(0--常开，1--常闭)";
                Modbus地址[94, 0] = "S32";
                Modbus地址[94, 1] = "读或写";
                Modbus地址[94, 2] = "2154";
                Modbus地址[94, 3] = "手动Y正输入口(0--常开，1--常闭)";
                Modbus地址[95, 0] = "S32";
                Modbus地址[95, 1] = "读或写";
                Modbus地址[95, 2] = "2156";
                Modbus地址[95, 3] = "手动Y负输入口(0--常开，1--常闭)";
                Modbus地址[96, 0] = "S32";
                Modbus地址[96, 1] = "读或写";
                Modbus地址[96, 2] = "2158";
                Modbus地址[96, 3] = "手动Z正输入口(0--常开，1--常闭)";
                Modbus地址[97, 0] = "S32";
                Modbus地址[97, 1] = "读或写";
                Modbus地址[97, 2] = "2160";
                Modbus地址[97, 3] = "手动Z负输入口(0--常开，1--常闭)";
                Modbus地址[98, 0] = "S32";
                Modbus地址[98, 1] = "读或写";
                Modbus地址[98, 2] = "2162";
                Modbus地址[98, 3] = "X轴回机械零启动输入口(0--常开，1--常闭)";
                Modbus地址[99, 0] = "S32";
                Modbus地址[99, 1] = "读或写";
                Modbus地址[99, 2] = "2164";
                Modbus地址[99, 3] = "Y轴回机械零启动输入口(0--常开，1--常闭)";
                Modbus地址[100, 0] = "S32";
                Modbus地址[100, 1] = "读或写";
                Modbus地址[100, 2] = "2166";
                Modbus地址[100, 3] = "Z轴回机械零启动输入口(0--常开，1--常闭)";
                Modbus地址[101, 0] = "S32";
                Modbus地址[101, 1] = "读或写";
                Modbus地址[101, 2] = "2168";
                Modbus地址[101, 3] = "执行文件1启动输入口(0--常开，1--常闭)";
                Modbus地址[102, 0] = "S32";
                Modbus地址[102, 1] = "读或写";
                Modbus地址[102, 2] = "2170";
                Modbus地址[102, 3] = "执行文件2启动输入口(0--常开，1--常闭)";
                Modbus地址[103, 0] = "S32";
                Modbus地址[103, 1] = "读或写";
                Modbus地址[103, 2] = "2172";
                Modbus地址[103, 3] = "执行文件3启动输入口(0--常开，1--常闭)";
                Modbus地址[104, 0] = "S32";
                Modbus地址[104, 1] = "读或写";
                Modbus地址[104, 2] = "2174";
                Modbus地址[104, 3] = "执行文件4启动输入口(0--常开，1--常闭)";
                Modbus地址[105, 0] = "S32";
                Modbus地址[105, 1] = "读或写";
                Modbus地址[105, 2] = "2176";
                Modbus地址[105, 3] = "执行文件5启动输入口(0--常开，1--常闭)";
                Modbus地址[106, 0] = "S32";
                Modbus地址[106, 1] = "读或写";
                Modbus地址[106, 2] = "2178";
                Modbus地址[106, 3] = "执行文件6启动输入口(0--常开，1--常闭)";
                Modbus地址[107, 0] = "S32";
                Modbus地址[107, 1] = "读或写";
                Modbus地址[107, 2] = "2180";
                Modbus地址[107, 3] = "执行文件7启动输入口(0--常开，1--常闭)";
                // Third block, at 2188–2248. It leaves out 2182–2186, just as the second block
                // left out 2114–2118 after the first.
                Modbus地址[108, 0] = "S32";
                Modbus地址[108, 1] = "读或写";
                Modbus地址[108, 2] = "2188";
                Modbus地址[108, 3] = "X轴机械零点输入口号";
                Modbus地址[109, 0] = "S32";
                Modbus地址[109, 1] = "读或写";
                Modbus地址[109, 2] = "2190";
                Modbus地址[109, 3] = "X轴正限位输入口号";
                Modbus地址[110, 0] = "S32";
                Modbus地址[110, 1] = "读或写";
                Modbus地址[110, 2] = "2192";
                Modbus地址[110, 3] = "X轴负限位输入口号";
                Modbus地址[111, 0] = "S32";
                Modbus地址[111, 1] = "读或写";
                Modbus地址[111, 2] = "2194";
                Modbus地址[111, 3] = "Y轴机械零点输入口号";
                Modbus地址[112, 0] = "S32";
                Modbus地址[112, 1] = "读或写";
                Modbus地址[112, 2] = "2196";
                Modbus地址[112, 3] = "Y轴正限位输入口号";
                Modbus地址[113, 0] = "S32";
                Modbus地址[113, 1] = "读或写";
                Modbus地址[113, 2] = "2198";
                Modbus地址[113, 3] = "Y轴负限位输入口号";
                Modbus地址[114, 0] = "S32";
                Modbus地址[114, 1] = "读或写";
                Modbus地址[114, 2] = "2200";
                Modbus地址[114, 3] = "Z轴机械零点输入口号";
                Modbus地址[115, 0] = "S32";
                Modbus地址[115, 1] = "读或写";
                Modbus地址[115, 2] = "2202";
                Modbus地址[115, 3] = "Z轴正限位输入口号";
                Modbus地址[116, 0] = "S32";
                Modbus地址[116, 1] = "读或写";
                Modbus地址[116, 2] = "2204";
                Modbus地址[116, 3] = "Z轴负限位输入口号";
                Modbus地址[117, 0] = "S32";
                Modbus地址[117, 1] = "读或写";
                Modbus地址[117, 2] = "2206";
                Modbus地址[117, 3] = "系统报警输入口号";
                Modbus地址[118, 0] = "S32";
                Modbus地址[118, 1] = "读或写";
                Modbus地址[118, 2] = "2208";
                Modbus地址[118, 3] = "系统急停输入口号";
                Modbus地址[119, 0] = "S32";
                Modbus地址[119, 1] = "读或写";
                Modbus地址[119, 2] = "2210";
                Modbus地址[119, 3] = "程序外部启动输入口号";
                Modbus地址[120, 0] = "S32";
                Modbus地址[120, 1] = "读或写";
                Modbus地址[120, 2] = "2212";
                Modbus地址[120, 3] = "程序外部暂停输入口号";
                Modbus地址[121, 0] = "S32";
                Modbus地址[121, 1] = "读或写";
                Modbus地址[121, 2] = "2214";
                Modbus地址[121, 3] = "各轴升速输入口号";
                Modbus地址[122, 0] = "S32";
                Modbus地址[122, 1] = "读或写";
                Modbus地址[122, 2] = "2216";
                Modbus地址[122, 3] = "各轴降速输入口号";
                Modbus地址[123, 0] = "S32";
                Modbus地址[123, 1] = "读或写";
                Modbus地址[123, 2] = "2218";
                Modbus地址[123, 3] = "手动X正输入口号";
                Modbus地址[124, 0] = "S32";
                Modbus地址[124, 1] = "读或写";
                Modbus地址[124, 2] = "2220";
                Modbus地址[124, 3] = "手动X负输入口号";
                Modbus地址[125, 0] = "S32";
                Modbus地址[125, 1] = "读或写";
                Modbus地址[125, 2] = "2222";
                Modbus地址[125, 3] = "手动Y正输入口号";
                Modbus地址[126, 0] = "S32";
                Modbus地址[126, 1] = "读或写";
                Modbus地址[126, 2] = "2224";
                Modbus地址[126, 3] = "手动Y负输入口号";
                Modbus地址[127, 0] = "S32";
                Modbus地址[127, 1] = "读或写";
                Modbus地址[127, 2] = "2226";
                Modbus地址[127, 3] = "手动Z正输入口号";
                Modbus地址[128, 0] = "S32";
                Modbus地址[128, 1] = "读或写";
                Modbus地址[128, 2] = "2228";
                Modbus地址[128, 3] = "手动Z负输入口号";
                Modbus地址[129, 0] = "S32";
                Modbus地址[129, 1] = "读或写";
                Modbus地址[129, 2] = "2230";
                Modbus地址[129, 3] = "X轴回机械零启动输入口号";
                Modbus地址[130, 0] = "S32";
                Modbus地址[130, 1] = "读或写";
                Modbus地址[130, 2] = "2232";
                Modbus地址[130, 3] = "Y轴回机械零启动输入口号";
                Modbus地址[131, 0] = "S32";
                Modbus地址[131, 1] = "读或写";
                Modbus地址[131, 2] = "2234";
                Modbus地址[131, 3] = "Z轴回机械零启动输入口号";
                Modbus地址[132, 0] = "S32";
                Modbus地址[132, 1] = "读或写";
                Modbus地址[132, 2] = "2236";
                Modbus地址[132, 3] = "执行文件1启动输入口号";
                Modbus地址[133, 0] = "S32";
                Modbus地址[133, 1] = "读或写";
                Modbus地址[133, 2] = "2238";
                Modbus地址[133, 3] = "执行文件2启动输入口号";
                Modbus地址[134, 0] = "S32";
                Modbus地址[134, 1] = "读或写";
                Modbus地址[134, 2] = "2240";
                Modbus地址[134, 3] = "执行文件3启动输入口号";
                Modbus地址[135, 0] = "S32";
                Modbus地址[135, 1] = "读或写";
                Modbus地址[135, 2] = "2242";
                Modbus地址[135, 3] = "执行文件4启动输入口号";
                Modbus地址[136, 0] = "S32";
                Modbus地址[136, 1] = "读或写";
                Modbus地址[136, 2] = "2244";
                Modbus地址[136, 3] = "执行文件5启动输入口号";
                Modbus地址[137, 0] = "S32";
                Modbus地址[137, 1] = "读或写";
                Modbus地址[137, 2] = "2246";
                Modbus地址[137, 3] = "执行文件6启动输入口号";
                Modbus地址[138, 0] = "S32";
                Modbus地址[138, 1] = "读或写";
                Modbus地址[138, 2] = "2248";
                Modbus地址[138, 3] = "执行文件7启动输入口号";
                // Rows 139–148 run from 2256 to 2274 in steps of 2, leaving out 2250–2254 after
                // the third block.
                Modbus地址[139, 0] = "S32";
                Modbus地址[139, 1] = "读或写";
                Modbus地址[139, 2] = "2256";
                Modbus地址[139, 3] = "回机械零模式(0--过冲回碰，1-- 一碰即停)";
                Modbus地址[140, 0] = "S32";
                Modbus地址[140, 1] = "读或写";
                Modbus地址[140, 2] = "2258";
                Modbus地址[140, 3] = "在参数中占据位置，无对应的modbus指令,具体见帮助文档";
                Modbus地址[141, 0] = "S32";
                Modbus地址[141, 1] = "读或写";
                Modbus地址[141, 2] = "2260";
                Modbus地址[141, 3] = "点动连续使能(0--禁止，1--启用)";
                Modbus地址[142, 0] = "S32";
                Modbus地址[142, 1] = "读或写";
                Modbus地址[142, 2] = "2262";
                Modbus地址[142, 3] = "1闭合使能点动，2断开使能点动，3闭合瞬间点动连续切换，4断开瞬间点动连续切换";
                Modbus地址[143, 0] = "S32";
                Modbus地址[143, 1] = "读或写";
                Modbus地址[143, 2] = "2264";
                Modbus地址[143, 3] = "见帮助文档";
                Modbus地址[144, 0] = "S32";
                Modbus地址[144, 1] = "读或写";
                Modbus地址[144, 2] = "2266";
                Modbus地址[144, 3] = "在参数中占据位置，无对应modbus指令。详细见帮助文档";
                Modbus地址[145, 0] = "S32";
                Modbus地址[145, 1] = "读或写";
                Modbus地址[145, 2] = "2268";
                Modbus地址[145, 3] = "见帮助文档";
                Modbus地址[146, 0] = "S32";
                Modbus地址[146, 1] = "读或写";
                Modbus地址[146, 2] = "2270";
                Modbus地址[146, 3] = "见帮助文档";
                Modbus地址[147, 0] = "S32";
                Modbus地址[147, 1] = "读或写";
                Modbus地址[147, 2] = "2272";
                Modbus地址[147, 3] = "见帮助文档";
                Modbus地址[148, 0] = "S32";
                Modbus地址[148, 1] = "读或写";
                Modbus地址[148, 2] = "2274";
                Modbus地址[148, 3] = "和外部模拟量相关";
                // From row 149 on, entries are S16 again. Rows 149 and 150 hold the lowest
                // addresses in the table, "0" and "1". Because the address stays a string, "0"
                // reaches the caller through Modbus as the text "0".
                Modbus地址[149, 0] = "S16";
                Modbus地址[149, 1] = "写";
                Modbus地址[149, 2] = "0";
                Modbus地址[149, 3] = "手动连续运动";
                Modbus地址[150, 0] = "S16";
                Modbus地址[150, 1] = "写";
                Modbus地址[150, 2] = "1";
                Modbus地址[150, 3] = "手动点动运动";
                // Rows 151–153 fill 1004–1008, next to rows 15 and 14 at 1000 and 1002, again out
                // of row order. Row 154, at 9998, is the highest address in the table.
                Modbus地址[151, 0] = "S16";
                Modbus地址[151, 1] = "读或写";
                Modbus地址[151, 2] = "1004";
                Modbus地址[151, 3] = "设置点动，连续模式";
                Modbus地址[152, 0] = "S16";
                Modbus地址[152, 1] = "读或写";
                Modbus地址[152, 2] = "1006";
                Modbus地址[152, 3] = "手动高低速设置";
                Modbus地址[153, 0] = "S16";
                Modbus地址[153, 1] = "读或写";
                Modbus地址[153, 2] = "1008";
                Modbus地址[153, 3] = "模拟量设置";
                Modbus地址[154, 0] = "S16";
                Modbus地址[154, 1] = "读或写";
                Modbus地址[154, 2] = "9998";
                Modbus地址[154, 3] = "读入指定文件编号的加工文件";
                // Rows 155 and 156 are read-only, at 1100 and 1300. Row 155 sits just below the
                // 1101–1108 run of rows 16–23.
                Modbus地址[155, 0] = "S16";
                Modbus地址[155, 1] = "读";
                Modbus地址[155, 2] = "1100";
                Modbus地址[155, 3] = "寄存器各位的定义：详细见帮助文档";
                Modbus地址[156, 0] = "S16";
                Modbus地址[156, 1] = "读";
                Modbus地址[156, 2] = "1300";
                Modbus地址[156, 3] = "系统输入口位的状态读取";
                Modbus地址[157, 0] = "S16";
                Modbus地址[157, 1] = "读或写";
                Modbus地址[157, 2] = "501";
                Modbus地址[157, 3] = "输出口1(1—有输出，0—无输出)：详细见帮助文档";
                // Rows 157–159 step by 1, covering 501–503, with read-or-write access.
                Modbus地址[158, 0] = "S16";
                Modbus地址[158, 1] = "读或写";
                Modbus地址[158, 2] = "502";
                Modbus地址[158, 3] = "输出口2(1—有输出，0—无输出)：详细见帮助文档";
                Modbus地址[159, 0] = "S16";
                Modbus地址[159, 1] = "读或写";
                Modbus地址[159, 2] = "503";
                Modbus地址[159, 3] = "输出口3(1—有输出，0—无输出)：详细见帮助文档";
                // Rows 160–166 are write-only S16 entries at 20–26 and 40–44, in steps of 2. Row
                // 166 is the last index within the 167 rows allocated above, so a further row
                // would need the array size and numModbusCount raised together.
                Modbus地址[160, 0] = "S16";
                Modbus地址[160, 1] = "写";
                Modbus地址[160, 2] = "20";
                Modbus地址[160, 3] = "运动速度F，设定范围：10~~100000";
                Modbus地址[161, 0] = "S16";
                Modbus地址[161, 1] = "写";
                Modbus地址[161, 2] = "22";
                Modbus地址[161, 3] = "X轴运动增量，寄存器值是负数则反向运动";
                Modbus地址[162, 0] = "S16";
                Modbus地址[162, 1] = "写";
                Modbus地址[162, 2] = "24";
                Modbus地址[162, 3] = "Y轴运动增量，寄存器值是负数则反向运动";
                Modbus地址[163, 0] = "S16";
                Modbus地址[163, 1] = "写";
                Modbus地址[163, 2] = "26";
                Modbus地址[163, 3] = "Z轴运动增量，寄存器值是负数则反向运动";
                Modbus地址[164, 0] = "S16";
                Modbus地址[164, 1] = "写";
                Modbus地址[164, 2] = "40";
                Modbus地址[164, 3] = "X轴运动速度，寄存器值是负数则反向运动";
                Modbus地址[165, 0] = "S16";
                Modbus地址[165, 1] = "写";
                Modbus地址[165, 2] = "42";
                Modbus地址[165, 3] = "Y轴运动速度，寄存器值是负数则反向运动";
                Modbus地址[166, 0] = "S16";
                Modbus地址[166, 1] = "写";
                Modbus地址[166, 2] = "44";
                Modbus地址[166, 3] = "Z轴运动速度，寄存器值是负数则反向运动";
        }

        /// <summary>
        /// This is the handler attached to button2. Closing with the title-bar button also returns
        /// Cancel from ShowDialog. Either way the caller must ignore Modbus and DevName, which may
        /// still hold a row picked before cancelling.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            // On a modal dialog this closes the form once the handler returns, and ShowDialog
            // reports Cancel.
            this.DialogResult = DialogResult.Cancel;

        }
    }
}
