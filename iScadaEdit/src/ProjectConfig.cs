/*
 * A small modal dialog for choosing the controller model. Opening it selects the current
 * mainForm.xmlProductType. OK stores the chosen model and calls Para_Init, which turns the model's
 * position in ProductTypes into SysPara.n_AXIS. Solution.openTreeSolution also calls Para_Init
 * after loading a project, so the axis count follows the saved model.
 */
using System;
using System.Windows.Forms;

namespace iScadaEdit
{
    /// <summary>
    /// 工程配置：选择控制器型号 TC5510C…TC5560C（1…6 轴）。确定后型号写入 mainForm.xmlProductType，
    /// 轴数写入 SysPara.n_AXIS；取消不改变任何设置。型号随工程的 .ZT 配置文件保存。
    /// </summary>
    public class ProjectConfig : Form
    {
        public static readonly string[] ProductTypes = { "TC5510C", "TC5520C", "TC5530C", "TC5540C", "TC5550C", "TC5560C" };
        ComboBox comboBoxType = new ComboBox();
        Button buttonOK = new Button();
        Button buttonCancel = new Button();

        public ProjectConfig()
        {
            Label label1 = new Label();
            label1.Text = "控制器型号";
            label1.SetBounds(16, 20, 76, 20);
            comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxType.Items.AddRange(ProductTypes);
            comboBoxType.SetBounds(96, 16, 120, 20);
            buttonOK.Text = "确定";
            // With DialogResult set on the button, the form closes after buttonOK_Click runs.
            // Cancel closes the form without running that handler.
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(40, 60, 75, 25);
            buttonOK.Click += new EventHandler(buttonOK_Click);
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(128, 60, 75, 25);
            this.Controls.AddRange(new Control[] { label1, comboBoxType, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(240, 100);
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.Text = "工程配置";
        }

        //每次打开时显示当前工程的型号
        protected override void OnVisibleChanged(EventArgs e)
        {
            // If the current model is not in the list, IndexOf returns -1 and the combo box shows
            // no selection.
            if (Visible) comboBoxType.SelectedIndex = Array.IndexOf(ProductTypes, mainForm.xmlProductType);
            base.OnVisibleChanged(e);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, the model stays unchanged, but Para_Init still recomputes the
            // axis count from it.
            if (comboBoxType.SelectedItem != null) mainForm.xmlProductType = (string)comboBoxType.SelectedItem;
            Para_Init();
        }

        //由当前型号设定轴数：TC55n0C 为 n 轴
        public static void Para_Init()
        {
            // The axis count is the list position plus 1: TC5530C sits at index 2 and gives 3
            // axes. A model not in the list gives -1 + 1, which is 0.
            VisualGraph.SysPara.n_AXIS = Array.IndexOf(ProductTypes, mainForm.xmlProductType) + 1;
        }
    }
}
