/*
 * A dialog for composing a variable expression. On load it adds one list tab per device from the
 * list given to actionList when the product is ConfigereCNC, and fixed parameter tables when the
 * product type starts with "M". Double-clicking a row inserts its name at the text box caret.
 * VarExpress reads and writes the text, packed with the fill colour while that row is visible, and
 * OK and Cancel only set DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using iScadaBasic;

namespace iScadaEdit
{
    /// <summary>
    /// 变量表达式选择：双击变量把变量名插入表达式的光标处。填充色一行可见时，
    /// VarExpress 为 "#表达式#ARGB#"，否则为表达式本身。
    /// </summary>
    public class VarForm : Form
    {
        private Label label1;
        private TextBox textBox1;
        private Label label2;
        private TabControl tabControl1;
        private Label label3;
        private Button buttonColor;
        private Button button1;
        private Button button2;
        /// <summary>
        /// Set by actionList and read only in the Load handler, so it must be given before the form
        /// is shown.
        /// </summary>
        private List<virtualForm> VarDriverList;
        /// <summary>
        /// True by default, so VarExpress uses the #text#ARGB# form unless
        /// SetFillColorVisible(false) was called.
        /// </summary>
        private bool bFillColor = true;
        /// <summary>
        /// A model's position here plus one is its axis count: "TC5530C", at index 2, gives 3 axes.
        /// </summary>
        static readonly string[] TC55CType = { "TC5510C", "TC5520C", "TC5530C", "TC5540C", "TC5550C", "TC5560C" };

        public VarForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.tabControl1 = new TabControl();
            this.label3 = new Label();
            this.buttonColor = new Button();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(32, 7);
            this.label1.Text = "变量表达式：";
            this.textBox1.Location = new Point(32, 25);
            this.textBox1.Size = new Size(340, 21);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(34, 53);
            this.label2.Text = "变量选择";
            this.tabControl1.Location = new Point(36, 72);
            this.tabControl1.Size = new Size(336, 325);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(34, 412);
            this.label3.Text = "填充色：";
            this.buttonColor.Location = new Point(92, 406);
            this.buttonColor.Size = new Size(84, 23);
            this.buttonColor.BackColor = Color.Red;
            this.buttonColor.Click += new EventHandler(this.buttonColor_Click);
            this.button1.Location = new Point(69, 440);
            this.button1.Size = new Size(84, 33);
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(233, 440);
            this.button2.Size = new Size(84, 33);
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(404, 485);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonColor);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "变量表达式";
            this.Load += new EventHandler(this.VarForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void actionList(List<virtualForm> List)
        {
            VarDriverList = List;
        }

        public void SetFillColorVisible(bool visible)
        {
            bFillColor = visible;
            label3.Visible = visible;
            buttonColor.Visible = visible;
        }

        public string VarExpress
        {
            get
            {
                // Example: text "abc" with pure red (ARGB -65536) gives "#abc#-65536#".
                if (bFillColor)
                    return "#" + textBox1.Text + "#" + buttonColor.BackColor.ToArgb().ToString() + "#";
                return textBox1.Text;
            }
            set
            {
                // "#name#argb#" 拆成表达式和颜色，其它按表达式本身
                string[] s = value.Split('#');
                int argb;
                // Splitting "#abc#-65536#" gives "", "abc", "-65536" and "", hence the four parts
                // and the empty first one. An expression that itself holds a '#' or has a
                // non-numeric colour is taken whole, and the colour button keeps its current
                // colour.
                if (s.Length == 4 && s[0] == "" && int.TryParse(s[2], out argb))
                {
                    textBox1.Text = s[1];
                    buttonColor.BackColor = Color.FromArgb(argb);
                }
                else
                {
                    textBox1.Text = value;
                }
            }
        }

        /// <summary>
        /// Returns the list of a new tab so the caller can fill it. Every such list inserts on
        /// double-click.
        /// </summary>
        private ListView AddTab(string text)
        {
            TabPage page = new TabPage(text);
            ListView lv = new ListView();
            lv.Dock = DockStyle.Fill;
            lv.FullRowSelect = true;
            lv.GridLines = true;
            lv.View = View.Details;
            lv.Columns.Add("变量名", 120);
            lv.Columns.Add("描述", 210);
            lv.MouseDoubleClick += new MouseEventHandler(this.listView_MouseDoubleClick);
            page.Controls.Add(lv);
            tabControl1.TabPages.Add(page);
            return lv;
        }

        /// <summary>
        /// Only the name column is filled. A row is dropped when its first cell names an axis or
        /// homing order beyond the model's axis count.
        /// </summary>
        private void AddTab(string text, string[,] table, int nAxis)
        {
            ListView lv = AddTab(text);
            for (int i = 0; i < table.GetLength(0); i++)
            {
                // 去掉该型号没有的轴和回零顺序
                bool bUse = true;
                // Example: nAxis 3 checks k = 3 to 5, so rows with A轴, B轴, C轴 or 回零顺序4 to 6 are
                // skipped. nAxis 6 skips nothing.
                for (int k = nAxis; k < 6; k++)
                {
                    if (table[i, 0].Contains("XYZABC"[k] + "轴") || table[i, 0].Contains("回零顺序" + (k + 1)))
                        bUse = false;
                }
                if (bUse)
                    lv.Items.Add(table[i, 0]);
            }
        }

        private void VarForm_Load(object sender, EventArgs e)
        {
            if (VarDriverList != null && VisualGraph.ProductType_Select.ProductType.Equals("ConfigereCNC"))
            {
                foreach (virtualForm v in VarDriverList)
                {
                    foreach (DeviceManage dm in v.DeviceList)
                    {
                        if (dm.DeviceName == "报警设置" || dm.DeviceName == "按键设置" || dm.DeviceName == "工程配置")
                            continue;
                        ListView lv = AddTab(dm.DeviceName);
                        foreach (Variable v1 in dm.AllVarList)
                        {
                            ListViewItem item = lv.Items.Add(v1.Name);
                            item.SubItems.Add(v1.Description);
                        }
                    }
                }
            }
            //TC55C数控系统的变量选择
            if (VisualGraph.ProductType_Select.ProductType.StartsWith("M"))
            {
                // A model not in TC55CType gives -1 + 1 = 0 and no 常规参数 tab. The other three tabs
                // are added for every "M" product with all six axes kept.
                int nAxis = Array.IndexOf(TC55CType, mainForm.xmlProductType) + 1;
                if (nAxis > 0)
                    AddTab("常规参数", LineEditForm.TC55CLine, nAxis);
                AddTab("程参", LineEditForm.chengCan, 6);
                AddTab("控制参量", LineEditForm.Paras_Ctrl, 6);
                AddTab("外部输出", LineEditForm.Io_Output, 6);
            }
            // Puts the caret after any expression set through VarExpress, so the first inserted
            // name goes at its end.
            textBox1.SelectionStart = textBox1.Text.Length;
        }

        private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView lv = (ListView)sender;
            if (lv.SelectedItems.Count == 1)
            {
                // Replaces the current selection, or inserts at the caret when nothing is
                // selected.
                textBox1.SelectedText = lv.SelectedItems[0].Text;
                textBox1.Focus();
            }
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = buttonColor.BackColor;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                buttonColor.BackColor = dlg.Color;
            }
            dlg.Dispose();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
