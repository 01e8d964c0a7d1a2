/*
 * A fixed-size modal dialog that asks for a folder and a project name. The browse button fills the
 * folder box. OK closes the dialog only when both boxes are non-empty; the caller then reads
 * MyPath and MyPrjName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iScadaEdit
{
    /// <summary>
    /// 新建工程：工程所在的文件夹和工程名称，确定时两者都不能为空。
    /// </summary>
    public class FormNewProject : Form
    {
        private Label label1;
        private TextBox textBox1;
        private Button button3;
        private Label label2;
        private TextBox textBox2;
        private Button button1;
        private Button button2;

        public FormNewProject()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.button3 = new Button();
            this.label2 = new Label();
            this.textBox2 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 24);
            this.label1.Text = "工程路径：";
            this.textBox1.Location = new Point(90, 20);
            this.textBox1.Size = new Size(232, 21);
            this.button3.Location = new Point(328, 19);
            this.button3.Size = new Size(50, 23);
            this.button3.Text = "浏览";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 64);
            this.label2.Text = "工程名称：";
            this.textBox2.Location = new Point(90, 60);
            this.textBox2.Size = new Size(232, 21);
            this.button1.Location = new Point(90, 105);
            this.button1.Size = new Size(84, 33);
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(238, 105);
            this.button2.Size = new Size(84, 33);
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 155);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "新建工程";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 工程所在的文件夹
        /// </summary>
        public string MyPath
        {
            get { return textBox1.Text; }
        }

        /// <summary>
        /// 工程名称，也是工程文件夹名
        /// </summary>
        public string MyPrjName
        {
            get { return textBox2.Text; }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            // The dialog starts in the folder already typed and changes the box only when the user
            // confirms a choice.
            dlg.SelectedPath = textBox1.Text;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = dlg.SelectedPath;
            }
            dlg.Dispose();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // When either box is empty, DialogResult is left unset, so the dialog stays open after
            // the message.
            if (textBox1.Text == "" || textBox2.Text == "")
            {
                MessageBox.Show("请输入文件名", "提示");
                return;
            }
            // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
