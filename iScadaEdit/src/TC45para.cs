/*
 * Shows every integer of a StructTC45 parameter set as one grid row and keeps the grid, the object
 * and the parameter file in step. Walk visits the fields by reflection in one fixed order and
 * expands arrays element by element. The display, the cell write-back, save and read all go
 * through Walk. So a grid row index, a walk position and a file slot are the same number.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace iScadaEdit
{
    /// <summary>
    /// 设备参数：控制器参数 StructTC45 的编辑窗口，一行一个参数（数组逐个元素）。
    /// 参数文件依字段声明顺序存放每个 int（数组逐个元素），小端 Int32，无文件头。
    /// </summary>
    public class TC45para : ToolWindow
    {
        StructTC45 para = new StructTC45();
        DataGridView grid = new DataGridView();

        public TC45para()
        {
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.Columns.Add("name", "参数");
            grid.Columns.Add("value", "值");
            grid.Columns[0].ReadOnly = true;
            grid.Columns[0].Width = 200;
            grid.Columns[1].ValueType = typeof(int);
            this.Controls.Add(grid);
            this.TabText = "设备参数";
            this.Text = "设备参数";
            ParaShow();
        }

        //依字段顺序逐个访问参数：fn(名称, 原值) 返回新值
        void Walk(Func<string, int, int> fn)
        {
            // Every public field must be int or int[]; any other type makes the cast throw. An
            // array is changed in place through the array reference that GetValue returns.
            foreach (FieldInfo f in typeof(StructTC45).GetFields())
            {
                if (f.FieldType.IsArray)
                {
                    int[] a = (int[])f.GetValue(para);
                    for (int i = 0; i < a.Length; i++) a[i] = fn(f.Name + "[" + i + "]", a[i]);
                }
                else f.SetValue(para, fn(f.Name, (int)f.GetValue(para)));
            }
        }

        //参数显示到表格；填表时不回写（Mono 的 Rows.Add 也触发 CellValueChanged）
        void ParaShow()
        {
            grid.CellValueChanged -= CellChanged;
            grid.Rows.Clear();
            Walk((n, v) => { grid.Rows.Add(n, v); return v; });
            grid.CellValueChanged += CellChanged;
        }

        //表格改动即写回参数，窗口关闭后存盘仍得到当前参数
        void CellChanged(object sender, DataGridViewCellEventArgs e)
        {
            int r = 0;
            // The counter r counts walk positions. Only the position equal to the edited row takes
            // the cell's value; every other integer is returned unchanged. Example: editing row 3
            // rewrites only the fourth integer visited. A null cell converts to 0.
            Walk((n, v) => r++ == e.RowIndex ? Convert.ToInt32(grid[1, e.RowIndex].Value) : v);
        }

        //参数存盘
        public void ParaSave(string path)
        {
            // Ends any open cell edit first, so its CellValueChanged writes the value into para
            // before para is written out. File.Create overwrites an existing file.
            grid.EndEdit();
            using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
                Walk((n, v) => { bw.Write(v); return v; });
        }

        //读取参数文件
        public void ParaRead(string path)
        {
            try
            {
                // A file shorter than the walk throws on ReadInt32. Integers read before the
                // failure keep their file values, the rest keep their previous values, and the
                // grid is redrawn either way.
                using (BinaryReader br = new BinaryReader(File.OpenRead(path)))
                    Walk((n, v) => br.ReadInt32());
            }
            catch (Exception)
            {
                MessageBox.Show("没有找到" + path + ",将使用缺省参数", "提示");
            }
            ParaShow();
        }
    }
}
