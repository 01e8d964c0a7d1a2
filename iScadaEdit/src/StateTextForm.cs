/*
 * Edits a watched variable and a table of value-to-text pairs, and packs them into one
 * '#'-delimited string through VarExpress. The "..." button opens VarForm to pick the variable.
 * The grid holds one value and one text per row. OK commits any cell still being edited before
 * closing with DialogResult.OK, so a caller reading VarExpress afterwards sees that cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iScadaEdit
{
    /// <summary>
    /// 状态文本设置：监视的变量和各值对应的文本，VarExpress 为 "#变量#值1#文本1#值2#文本2#"，
    /// 什么都没设时为 ""。
    /// </summary>
    public class StateTextForm : Form
    {
        private Label label1;
        private TextBox textBox1;
        private Button button3;
        private DataGridView dataGridView1;
        private Button button1;
        private Button button2;

        public StateTextForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.button3 = new Button();
            this.dataGridView1 = new DataGridView();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 16);
            this.label1.Text = "变量：";
            this.textBox1.Location = new Point(70, 12);
            this.textBox1.Size = new Size(252, 21);
            this.button3.Location = new Point(328, 11);
            this.button3.Size = new Size(40, 23);
            this.button3.Text = "...";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            this.dataGridView1.Location = new Point(20, 45);
            this.dataGridView1.Size = new Size(348, 250);
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Columns.Add("Value", "值");
            this.dataGridView1.Columns.Add("Text", "状态文本");
            this.dataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.button1.Location = new Point(69, 310);
            this.button1.Size = new Size(84, 33);
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(233, 310);
            this.button2.Size = new Size(84, 33);
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(388, 355);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "状态文本设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string VarExpress
        {
            get
            {
                // Example: variable X with rows (0, Off) and (1, On) gives "#X#0#Off#1#On#". An
                // empty cell adds empty text between its '#' marks.
                string s = "#" + textBox1.Text + "#";
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (!row.IsNewRow)
                        s += row.Cells[0].Value + "#" + row.Cells[1].Value + "#";
                }
                // Only an empty variable with no rows collapses to "". An empty variable with rows
                // still yields a string starting with "##".
                return s == "##" ? "" : s;
            }
            set
            {
                string[] s = value.Split('#');
                dataGridView1.Rows.Clear();
                // A string that starts with '#' and splits into more than two parts is read as a
                // variable plus pairs. Anything else, including "", goes into the variable box
                // whole and leaves the grid empty.
                if (s.Length > 2 && s[0] == "")
                {
                    textBox1.Text = s[1];
                    // Pairs start at part 2. "#X#0#Off#" splits into "", X, 0, Off, "", so one row
                    // is added and the trailing empty part, having no partner, is dropped.
                    for (int i = 2; i + 1 < s.Length; i += 2)
                        dataGridView1.Rows.Add(s[i], s[i + 1]);
                }
                else
                {
                    textBox1.Text = value;
                }
            }
        }

        //选择监视的变量
        private void button3_Click(object sender, EventArgs e)
        {
            VarForm form = new VarForm();
            form.VarExpress = textBox1.Text;
            form.actionList(mainForm.DeviceFormList);
            form.SetFillColorVisible(false);
            if (form.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = form.VarExpress;
            }
            form.Dispose();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
