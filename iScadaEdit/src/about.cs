/*
 * A fixed dialog showing the configured product name and the application version. Its only button,
 * also the Enter default, closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iScadaEdit
{
    /// <summary>
    /// 关于对话框：产品名和版本
    /// </summary>
    public class about : Form
    {
        private Label label1;
        private Label label2;
        private Button button1;

        public about()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.button1 = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
            this.label1.Location = new Point(30, 25);
            this.label1.Text = VisualGraph.SysPara.ProductName;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(30, 60);
            this.label2.Text = "版本：" + Application.ProductVersion;
            this.button1.Location = new Point(198, 95);
            this.button1.Size = new Size(84, 33);
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(300, 145);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "关于" + VisualGraph.SysPara.ProductName;
            this.AcceptButton = this.button1;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
