/*
 * Lets the user pick an event type in comboBox1, a target in comboBox2 and, for one type, a value
 * in textBox2, keeping the choice in _mEventType, _mEventContent and the value box. The caller can
 * preset these through sComboBoxContent, sComboBoxContent2 and sValue before the form loads. Load
 * then either defaults to the first type and screen when SysFlag.InitVar is set, or restores the
 * preset by selecting the type index, calling comboBox1_DropDownClosed to rebuild comboBox2 and
 * reselecting the stored target. The type choice fills comboBox2 from shared static data: device
 * variables, edit forms, a line table and an output count. The OK and Cancel buttons only set
 * DialogResult, and the caller reads the properties back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iScadaBasic;
using VisualGraph;

namespace iScadaEdit
{
    public partial class EventSetupForm : Form
    {
        /// <summary>
        /// Keeps the value passed through sValue, so Load can write it back after rebuilding the
        /// list has emptied textBox2.
        /// </summary>
        private string _sValue;
        private Label label1;
        private ComboBox comboBox1;
        private Label label2;
        private Label label3;
        private TextBox textBox2;
        private Button button3;
        private Button button4;
        private ComboBox comboBox2;

        /// <summary>
        /// Static, so every instance shares one list. The constructor resets it to
        /// mainForm.DeviceFormList, and eventList replaces it. Case 2 of comboBox1_DropDownClosed
        /// reads it to collect writable variables.
        /// </summary>
        public static List<virtualForm> EventDriverList = new List<virtualForm>();
        private static List<Variable> AddEventList = new List<Variable>();
        /// <summary>
        /// Holds the event type as text. comboBox1_DropDownClosed, the comboBox1 event handlers and
        /// the sComboBoxContent setter all write it. Load reads it to decide which type index to
        /// restore.
        /// </summary>
        string _mEventType = "";
        /// <summary>
        /// Builds the controls first, then points the shared list at the main form's device forms.
        /// A list handed to eventList before an instance is constructed is therefore replaced.
        /// </summary>
        public EventSetupForm()
        {
            InitializeComponent();
            EventDriverList = mainForm.DeviceFormList;
        }
        /// <summary>
        /// Replaces the shared device-form list for all instances, not only this one.
        /// </summary>
        public void eventList(List<virtualForm> List)
        {
            EventDriverList = List;
        }
        /// <summary>
        /// The getter reads the live text box rather than _sValue, so text the user edits is
        /// returned. The setter enables the box only for non-empty text; an empty string leaves
        /// Enabled as it was.
        /// </summary>
        public string sValue
        {
            get { return textBox2.Text; }
            set { textBox2.Text = value; _sValue = value; if (textBox2.Text != "") textBox2.Enabled = true; }
        }
        public ComboBox mComboBox
        {
            get { return comboBox1; }
            set { comboBox1 = value; }
        }
        public ComboBox mComboBox2
        {
            get { return comboBox2; }
            set { comboBox2 = value; }
        }
        /// <summary>
        /// The setter stores the type text and clears comboBox1's selection. Load uses the stored
        /// text to choose which index to select.
        /// </summary>
        public string sComboBoxContent
        {
            get { return _mEventType; }
            set { _mEventType = value; comboBox1.SelectedIndex = -1; }
        }
        /// <summary>
        /// Holds the chosen target text. It is filled from comboBox2's selection or through
        /// sComboBoxContent2, and Load looks it up with IndexOf to reselect it.
        /// </summary>
        string _mEventContent = "";
        string _sComboBoxContentForm;

        public string sComboBoxContentForm
        {
            get { return this._sComboBoxContentForm; }
            set { this._sComboBoxContentForm = value; }
        }
        /// <summary>
        /// Maps the selected type index to its type text, empties the value box and rebuilds
        /// comboBox2's items for that type. Load also calls it directly with null arguments,
        /// because setting SelectedIndex in code does not raise DropDownClosed. With no selection
        /// (index -1) the default case runs: it clears the type and the value but leaves
        /// comboBox2's items as they were.
        /// </summary>
        private void comboBox1_DropDownClosed(object sender, EventArgs e)
        {
            switch (comboBox1.SelectedIndex)
            {
                // Index 3 gives the 取反 type with a single target entry.
                case 3:
                    {
                        _mEventType = "取反";
                        textBox2.Enabled = false;
                        textBox2.Text = ""; comboBox2.Items.Clear();
                        comboBox2.Items.Add("手动连续_点动");
                    }
                    break;
                case 2:
                    {
                        _mEventType = "设置变量值";
                        // The value box is enabled only for this type, since only setting a
                        // variable needs a value.
                        textBox2.Enabled = true;
                        textBox2.Text = ""; comboBox2.Items.Clear();
                        // Walks every device of every form in the shared list and adds a variable
                        // only when its device is named 设备变量 or 内存变量 and its mbUse is not 只读.
                        // Names go in walk order and duplicates are kept.
                        foreach (virtualForm deviceForm in EventDriverList)
                        {
                            foreach (DeviceManage device in deviceForm.DeviceList)
                            {
                                if (device.DeviceName == "设备变量" || device.DeviceName == "内存变量")
                                {
                                    foreach (Variable variable in device.AllVarList)
                                    {
                                        if (variable.mbUse != "只读")
                                        {
                                            this.comboBox2.Items.AddRange(new object[] {
                                            variable.Name});
                                        }
                                    }
                                }
                            }
                        }
                        // 根据TC55C
                        if (ProductType_Select.ProductType.StartsWith("M"))
                        {
                            // GetLength(0) is the row count, and column 0 of each row is the label
                            // added. Each product value checked below skips fewer rows: the first
                            // drops rows mentioning the Y to C axes and homing orders 2 to 6, and
                            // the last adds every row. Any other xmlProductType adds none.
                            for (int i = 0; i < LineEditForm.TC55CLine.GetLength(0); i++)
                            {
                                if (mainForm.xmlProductType == "TC5510C")
                                {
                                    if (LineEditForm.TC55CLine[i, 0].Contains("Y轴") || LineEditForm.TC55CLine[i, 0].Contains("Z轴") || LineEditForm.TC55CLine[i, 0].Contains("A轴") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序2") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序3") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序4") || LineEditForm.TC55CLine[i, 0].Contains("B轴") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序5") || LineEditForm.TC55CLine[i, 0].Contains("C轴") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序6"))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        comboBox2.Items.Add(LineEditForm.TC55CLine[i, 0]);
                                    }
                                }
                                else if (mainForm.xmlProductType == "TC5520C")
                                {
                                    if (LineEditForm.TC55CLine[i, 0].Contains("Z轴") || LineEditForm.TC55CLine[i, 0].Contains("A轴") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序3") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序4") || LineEditForm.TC55CLine[i, 0].Contains("B轴") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序5") || LineEditForm.TC55CLine[i, 0].Contains("C轴") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序6"))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        comboBox2.Items.Add(LineEditForm.TC55CLine[i, 0]);
                                    }
                                }
                                else if (mainForm.xmlProductType == "TC5530C")
                                {
                                    if (LineEditForm.TC55CLine[i, 0].Contains("A轴") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序4") || LineEditForm.TC55CLine[i, 0].Contains("B轴") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序5") || LineEditForm.TC55CLine[i, 0].Contains("C轴") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序6"))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        comboBox2.Items.Add(LineEditForm.TC55CLine[i, 0]);
                                    }
                                }
                                else if (mainForm.xmlProductType == "TC5540C")
                                {
                                    if (LineEditForm.TC55CLine[i, 0].Contains("B轴") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序5") || LineEditForm.TC55CLine[i, 0].Contains("C轴") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序6"))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        comboBox2.Items.Add(LineEditForm.TC55CLine[i, 0]);
                                    }
                                }
                                else if (mainForm.xmlProductType == "TC5550C")
                                {
                                    if (LineEditForm.TC55CLine[i, 0].Contains("C轴") || LineEditForm.TC55CLine[i, 0].Contains("回零顺序6"))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        comboBox2.Items.Add(LineEditForm.TC55CLine[i, 0]);
                                    }
                                }
                                else if (mainForm.xmlProductType == "TC5560C")
                                {
                                    comboBox2.Items.Add(LineEditForm.TC55CLine[i, 0]);
                                }
                            }
                        }
                    }
                    break;
                // Control events: a fixed list whose rate up/down entries depend on ProductType.
                // M3C and the default branch add the same six; M2B adds two generic ones.
                case 1:
                    {
                        _mEventType = "控制事件";
                        textBox2.Enabled = false;
                        textBox2.Text = ""; comboBox2.Items.Clear();
                        comboBox2.Items.Add("程序启动");
                        comboBox2.Items.Add("程序暂停");
                        comboBox2.Items.Add("程序终止");
                        comboBox2.Items.Add("刀补");
                        if (ProductType_Select.ProductType.Equals("M3C"))
                        {
                            comboBox2.Items.Add("进给倍率升");
                            comboBox2.Items.Add("进给倍率降");
                            comboBox2.Items.Add("主轴S1倍率升"); comboBox2.Items.Add("主轴S1倍率降");
                            comboBox2.Items.Add("主轴S2倍率升"); comboBox2.Items.Add("主轴S2倍率降");
                        }
                        else if (ProductType_Select.ProductType.Equals("M2B"))
                        {
                            comboBox2.Items.Add("倍率升");
                            comboBox2.Items.Add("倍率降");
                        }
                        else
                        {
                            comboBox2.Items.Add("进给倍率升");
                            comboBox2.Items.Add("进给倍率降");
                            comboBox2.Items.Add("主轴S1倍率升"); comboBox2.Items.Add("主轴S1倍率降");
                            comboBox2.Items.Add("主轴S2倍率升"); comboBox2.Items.Add("主轴S2倍率降");
                        }
                        comboBox2.Items.Add("存储参数"); comboBox2.Items.Add("工件清零");
                        comboBox2.Items.Add("参数恢复出厂值");
                        comboBox2.Items.Add("手动正转"); comboBox2.Items.Add("手动反转");
                        comboBox2.Items.Add("坐标清零");
                        comboBox2.Items.Add("回机械零"); comboBox2.Items.Add("回程序零");
                        comboBox2.Items.Add("电机暂停");
                        // The axis entries grow with the product value, one axis for the first
                        // value up to six for the last. An unrecognised value adds no axis
                        // entries.
                        if (mainForm.xmlProductType == "TC5510C")
                        {
                            this.comboBox2.Items.AddRange(new object[] {
                            "手动选定X轴"});
                        }
                        else if (mainForm.xmlProductType == "TC5520C")
                        {
                            this.comboBox2.Items.AddRange(new object[] {
                            "手动选定X轴","手动选定Y轴"});
                        }
                        else if (mainForm.xmlProductType == "TC5530C")
                        {
                            this.comboBox2.Items.AddRange(new object[] {
                            "手动选定X轴","手动选定Y轴","手动选定Z轴"});
                        }
                        else if (mainForm.xmlProductType == "TC5540C")
                        {
                            this.comboBox2.Items.AddRange(new object[] {
                            "手动选定X轴","手动选定Y轴","手动选定Z轴","手动选定A轴"});
                        }
                        else if (mainForm.xmlProductType == "TC5550C")
                        {
                            this.comboBox2.Items.AddRange(new object[] {
                            "手动选定X轴","手动选定Y轴","手动选定Z轴","手动选定A轴","手动选定B轴"});
                        }
                        else if (mainForm.xmlProductType == "TC5560C")
                        {
                            this.comboBox2.Items.AddRange(new object[] {
                            "手动选定X轴","手动选定Y轴","手动选定Z轴","手动选定A轴","手动选定B轴","手动选定C轴"});
                        }

                        // Adds an on/off pair for each output, numbered from 1. For N_MAX_XOUT = 2
                        // this gives 输出1开, 输出1关, 输出2开, 输出2关; a value of 0 adds none.
                        for (int i = 0; i < SysPara.N_MAX_XOUT; i++)
                        {
                            comboBox2.Items.Add("输出" + (i + 1) + "开");
                            comboBox2.Items.Add("输出" + (i + 1) + "关");
                        }
                    }
                    break;
                case 0:
                    {
                        // Jump targets: four fixed screens at indices 0 to 3, then the text of
                        // each edit form except those containing 开机画面. comboBox2_DropDownClosed2
                        // depends on the first two positions.
                        _mEventType = "跳转界面";
                        textBox2.Enabled = false;
                        textBox2.Text = ""; comboBox2.Items.Clear();
                        comboBox2.Items.AddRange(new object[] {
                        "常规界面",
                        "文件管理",
                        "用户管理", "U盘管理"});
                        foreach (FormEdit form in mainForm.eventFormList)
                        {
                            if (!form.Text.Contains("开机画面"))
                            {
                                this.comboBox2.Items.AddRange(new object[] {
                            form.Text});
                            }
                        }
                    }
                    break;
                default:
                    {
                        _mEventType = ""; textBox2.Enabled = false;
                        textBox2.Text = "";
                    }
                    break;
            }
        }

        public string sComboBoxContent2
        {
            get { return _mEventContent; }
            set { _mEventContent = value; }
        }
        /// <summary>
        /// Copies the selected target's text into _mEventContent according to _mEventType. A type
        /// that matches no branch, such as 控制事件 when ProductType is neither ConfigereCNC nor starts
        /// with M, leaves _mEventContent untouched.
        /// </summary>
        private void comboBox2_DropDownClosed2(object sender, EventArgs e)
        {
            // Only a non-null selection replaces _mEventContent, so closing the list without
            // choosing keeps the earlier target.
            if (_mEventType == "控制事件" && ProductType_Select.ProductType.Equals("ConfigereCNC"))
            {
                if (this.comboBox2.SelectedItem != null)
                    _mEventContent = comboBox2.SelectedItem.ToString();
            }
            else if (_mEventType == "控制事件" && ProductType_Select.ProductType.StartsWith("M"))
            {
                if (this.comboBox2.SelectedItem != null)
                    _mEventContent = comboBox2.SelectedItem.ToString();
            }
            else if (_mEventType == "取反")
            {
                if (this.comboBox2.SelectedItem != null)
                    _mEventContent = comboBox2.SelectedItem.ToString();
            }
            else if (_mEventType == "跳转界面")
            {
                try
                {
                    // Load and the type selection both put 常规界面 and 文件管理 at indices 0 and 1,
                    // so those positions store the fixed screens shown there.
                    if ((comboBox2.SelectedIndex == 0 || comboBox2.SelectedIndex == 1) && ProductType_Select.ProductType.Equals("ConfigereCNC"))
                    {
                        switch (comboBox2.SelectedIndex)
                        {
                            case 0:
                                _mEventContent = "常规界面"; break;
                            case 1:
                                _mEventContent = "文件管理"; break;
                        }
                    }
                    else
                    {
                        // SelectedItem is null when nothing is chosen. The exception is swallowed
                        // and _mEventContent keeps its previous value.
                        _mEventContent = comboBox2.SelectedItem.ToString();
                    }
                }
                catch
                { }
            }
            else if (_mEventType == "设置变量值")
            {
                try
                {
                    for (int i = 0; i < comboBox2.Items.Count; i++)
                    {
                        // A null SelectedItem throws here as well, and the catch leaves
                        // _mEventContent unchanged.
                        _mEventContent = comboBox2.SelectedItem.ToString();
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Setting DialogResult closes the form when it is shown modally, and the caller then reads
        /// the type, target and value properties.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clears comboBox2's shown text whenever the type index changes, including when Load
        /// changes it in code. Load sets the index first and selects comboBox2 afterwards, so the
        /// restored target is not wiped.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox2.Text = null;
            button3.Focus();
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves focus to OK after a target is picked, so Enter confirms the dialog.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            button3.Focus();
        }

        /// <summary>
        /// Fills comboBox2 before choosing a type: two extra screens for ConfigereCNC, then each
        /// edit form's text. It then either applies defaults or restores the preset type and
        /// target.
        /// </summary>
        private void EventSetupForm_Load(object sender, EventArgs e)
        {
            if (ProductType_Select.ProductType.Equals("ConfigereCNC"))
            {
                comboBox2.Items.AddRange(new object[] {
                    "程序界面",
                    "参数界面"
                    });
            }
            foreach (FormEdit form in mainForm.eventFormList)
            {
                this.comboBox2.Items.AddRange(new object[] {form.Text});
            }
            // New event: the first type (jump) and the first fixed screen are preselected.
            if (SysFlag.InitVar)
            {
                if (comboBox1.Items.Count > 0)
                {
                    comboBox1.SelectedIndex = 0;
                    _mEventType = "跳转界面";
                }
                if (comboBox2.Items.Count > 0)
                {
                    // Remove only drops an item whose text is exactly 开机画面. The four inserts then
                    // rebuild the same front layout that case 0 of comboBox1_DropDownClosed makes,
                    // with 常规界面 at index 0.
                    comboBox2.Items.Remove("开机画面");

                    comboBox2.Items.Insert(0, "常规界面");
                    comboBox2.Items.Insert(1, "文件管理");
                    comboBox2.Items.Insert(2, "用户管理");
                    comboBox2.Items.Insert(3, "U盘管理");
                    comboBox2.SelectedIndex = 0;
                    // With index 0 selected, the stored target becomes 常规界面 even if the user never
                    // opens the list.
                    _mEventContent = comboBox2.SelectedItem.ToString();
                }
            }
            else
            {
                // Each branch selects the type index, rebuilds comboBox2 through
                // comboBox1_DropDownClosed, then reselects the stored target. IndexOf returns -1
                // for text not in the rebuilt list, which leaves nothing selected. For example,
                // 程序暂停 under 控制事件 lands on index 1, after 程序启动. Any other stored type text leaves
                // both lists as Load built them.
                if (_mEventType == "设置变量值")
                {
                    comboBox1.SelectedIndex = 2;
                    comboBox1_DropDownClosed(null, null);
                    comboBox2.SelectedIndex = comboBox2.Items.IndexOf(_mEventContent);
                    // Rebuilding the list emptied textBox2, so the saved value is written back.
                    // This also re-enables the box when the value is non-empty.
                    sValue = _sValue;

                }
                else if (_mEventType == "跳转界面")
                {
                    comboBox1.SelectedIndex = 0;
                    comboBox1_DropDownClosed(null, null);
                    comboBox2.SelectedIndex = comboBox2.Items.IndexOf(_mEventContent);
                }
                else if (_mEventType == "控制事件")
                {
                    comboBox1.SelectedIndex = 1;
                    comboBox1_DropDownClosed(null, null);
                    comboBox2.SelectedIndex = comboBox2.Items.IndexOf(_mEventContent);
                }
            }
        }

        /// <summary>
        /// Refocuses OK each time the dialog becomes active.
        /// </summary>
        private void EventSetupForm_Activated(object sender, EventArgs e)
        {
            button3.Focus();
        }




        /// <summary>
        /// In DropDownList style the text equals the selected item, so choosing index 1 stores
        /// 控制事件, the same text comboBox1_DropDownClosed writes. With no selection the text is
        /// empty. TextChanged also fires when Load sets the index in code, which keeps _mEventType
        /// in step with that choice.
        /// </summary>
        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            _mEventType = comboBox1.Text;
        }

        /// <summary>
        /// The handlers from here to the end repeat the same copy on other comboBox1 events, so
        /// _mEventType keeps following the box's current text whichever event comes first.
        /// </summary>
        private void comboBox1_TextUpdate(object sender, EventArgs e)
        {
            _mEventType = comboBox1.Text;
        }

        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            _mEventType = comboBox1.Text;
        }

        private void comboBox1_MouseCaptureChanged(object sender, EventArgs e)
        {
            _mEventType = comboBox1.Text;
        }

        private void comboBox1_MouseDown(object sender, MouseEventArgs e)
        {
            _mEventType = comboBox1.Text;
        }

        private void comboBox1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            _mEventType = comboBox1.Text;
        }

        private void comboBox1_TabIndexChanged(object sender, EventArgs e)
        {
            _mEventType = comboBox1.Text;
        }

        private void comboBox1_CursorChanged(object sender, EventArgs e)
        {
            _mEventType = comboBox1.Text;
        }

    }
}
