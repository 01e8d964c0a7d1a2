/*
 * Builds a small fixed modal dialog, titled with the caller's caption, that has one text box for a
 * program file name and OK/Cancel buttons. Each button carries its own DialogResult and is also
 * the form's Accept or Cancel button. Enter or Escape therefore close the dialog with that result
 * without any click handler. Callers preset and read the name through FileName.
 */
using System.Windows.Forms;

namespace iScadaEdit
{
    /// <summary>
    /// 设备程序的新建、导入、重命名：输入程序文件名（数字）。
    /// </summary>
    public class TC45ProgNewDialog : Form
    {
        private Label label1 = new Label();
        private TextBox textBox1 = new TextBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public TC45ProgNewDialog(string caption)
        {
            label1.Text = "程序文件名（最多4位数字）：";
            label1.SetBounds(12, 14, 220, 16);
            textBox1.SetBounds(12, 36, 220, 21);
            buttonOK.Text = "确定";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(76, 70, 75, 25);
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(157, 70, 75, 25);
            this.Controls.AddRange(new Control[] { label1, textBox1, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(246, 106);
            this.Text = caption;
        }

        public string FileName
        {
            // Returns the box text as typed, untrimmed and unchecked.
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }
    }
}
