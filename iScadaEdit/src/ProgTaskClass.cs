/*
 * Keeps the ordered rows of one program task and the editing state around them: the focused row, a
 * row being dragged and the drag target. Editing calls insert before the focused row at its No,
 * replace its order, remove it, or append rows, each capped at N_PROG_MAX. Because inserts use No
 * as a list index, rows must be renumbered after list changes, which Update_No_ProgRowClass and
 * Draw both do. Dragging is a two-step sequence: DragFocusRow takes the focused row out of the
 * list, and DragFocusRow_恢复 puts it back at the drop target or at its old index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace iScadaEdit
{
    public class ProgTaskClass
    {
        private int _No = 0;
        public int No
        {
            get
            {
                return _No;
            }
            set
            {
                // -1 is ignored, so the task keeps its previous number.
                if (value != -1)
                {
                    _No = value;
                }
            }
        }
        public List<ProgRowClass> rowList = new List<ProgRowClass>();

        public Point scrollPos = new Point();
        /// <summary>
        /// Starts at -1 until a file position is assigned.
        /// </summary>
        public int adrInFile = -1;		  // 写盘时任务在文件中的序号

        /// <summary>
        /// Set only through Set_itemRowFocus and the drag and insert methods; null means editing
        /// calls that need a target do nothing.
        /// </summary>
        private ProgRowClass itemRowFocus = null;
        public ProgRowClass itemRowDrag = null;
        /// <summary>
        /// List index the dragged row will be inserted at on release, or -1 when the pointer is
        /// over no row.
        /// </summary>
        private int nRowDragTarget = -1;
        public int nRowFocus = -1; //当前哪行鼠标按下
        public int nLieFocus = -1; // 哪列

        /// <summary>
        /// sum1 is not stored; the task starts with an empty row list.
        /// </summary>
        public ProgTaskClass(int n, int sum1)
        {
            No = n;
        }

        public int GetSumRow()
        {
            return rowList.Count;
        }

        /// <summary>
        /// Clears the selection on every row before setting one; iRow must be a valid list index or
        /// the List indexer throws.
        /// </summary>
        public void Enable_bSelect_OnlyOneRow(int iRow)
        {
            for (int i = 0; i < GetSumRow(); i++)
            {
                rowList[i].bSelect = false;
            }
            rowList[iRow].bSelect = true;
        }

        public void Disable_bDragTarget_AllRow()
        {
            for (int i = 0; i < GetSumRow(); i++)
            {
                rowList[i].bDragTarget = false;
            }
            nRowDragTarget = -1;
        }
        public void Enable_bDragTarget_OnlyOneRow(int iRow)
        {
            Disable_bDragTarget_AllRow();
            rowList[iRow].bDragTarget = true;
            nRowDragTarget = iRow;
        }

        /// <summary>
        /// Out-of-range indices leave the current focus unchanged.
        /// </summary>
        public void Set_itemRowFocus(int nRow)
        {
            if (nRow >= 0 && nRow < rowList.Count)
            {
                itemRowFocus = rowList[nRow];
            }
        }
        public ProgRowClass Get_itemRowFocus()
        {
            return itemRowFocus;
        }
        // 拖动当前行到新位置,放开后拖动目标生效
        public void DragFocusRow()
        {
            if (itemRowFocus != null)
            {
                rowList.Remove(itemRowFocus); // 从链表中移开此行,由鼠标拖着
                itemRowFocus.bSelect = true;
                itemRowDrag = itemRowFocus;
                itemRowFocus = null;
            }
        }
        /// <summary>
        /// The dragged row's No still holds its old index, because only rows inside rowList are
        /// renumbered while it is out, so inserting at No returns it to where it was. A target
        /// index is counted in the list without the dragged row, so it lands before that row.
        /// Either way it becomes the focus again and all drag frames are cleared.
        /// </summary>
        public void DragFocusRow_恢复() // 鼠标放开时把拖动行放回链表
        {
            if (itemRowDrag != null)
            {
                if (nRowDragTarget == -1)   // 鼠标没进入行的框框区域内
                {
                    itemRowDrag.bSelect = true;
                    rowList.Insert(itemRowDrag.No, itemRowDrag);   // 插回原位置
                    itemRowFocus = itemRowDrag;       // 本行是选择焦点行
                    itemRowDrag = null;
                }
                else  // 鼠标进入某行的框框区域内
                {
                    itemRowDrag.bSelect = true;
                    rowList.Insert(nRowDragTarget, itemRowDrag);   // 插入到目标行
                    itemRowFocus = itemRowDrag;
                    itemRowDrag = null;
                }
            }
            Disable_bDragTarget_AllRow();  // 拖动结束则框框不显示
        }
        public void RemoveFocusRow()
        {
            if (itemRowFocus != null)
            {
                rowList.Remove(itemRowFocus);
                itemRowFocus = null;
            }
        }

        /// <summary>
        /// Keeps progParaBits and mRegBits but zeroes the label and all six data values, since they
        /// belong to the old order.
        /// </summary>
        public bool ChangeOrder_FocusRow(int order)
        {
            if (itemRowFocus != null)
            {
                itemRowFocus.order = order;
                itemRowFocus.biaohao = 0;
                itemRowFocus.data[0] = 0;
                itemRowFocus.data[1] = 0;
                itemRowFocus.data[2] = 0;
                itemRowFocus.data[3] = 0;
                itemRowFocus.data[4] = 0;
                itemRowFocus.data[5] = 0;
                return true;
            }
            return false;
        }
        public bool InsertOrder_FocusRow(int order)
        {
            if (itemRowFocus != null)
            {
                // The new row gets a placeholder index; its real No and position are set at the
                // next renumbering.
                ProgRowClass item = new ProgRowClass(
                    1, new int[] { order, 0, 0, 0, 0, 0, 0, 0 },
                    "");
                if (rowList.Count < TC45ProgOrder.N_PROG_MAX)
                {
                    rowList.Insert(itemRowFocus.No, item);
                    return true;
                }
                else
                {
                    MessageBox.Show("指令插入：行数不能超过" + TC45ProgOrder.N_PROG_MAX + "行！",
                      "程序编辑报警", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Copies the header, label and data of rowCopy into a fresh row, re-packing the order word
        /// as the stored format does; the comment is not copied. A null rowCopy or missing focus
        /// row shows a warning and returns false.
        /// </summary>
        public bool InsertOrder_FocusRow(ProgRowClass rowCopy)
        {
            if (itemRowFocus != null)
            {
                if (rowCopy != null)
                {
                    ProgRowClass item = new ProgRowClass(
                        0,
                        new int[] { rowCopy.order + (rowCopy.progParaBits << 8) + (rowCopy.mRegBits << 16), rowCopy.biaohao, rowCopy.data[0], rowCopy.data[1],                          
                                    rowCopy.data[2], rowCopy.data[3], rowCopy.data[4], rowCopy.data[5] },
                        ""
                        );
                    if (rowList.Count < TC45ProgOrder.N_PROG_MAX)
                    {
                        rowList.Insert(itemRowFocus.No, item);
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("指令插入：行数不能超过" + TC45ProgOrder.N_PROG_MAX + "行！",
                          "程序编辑报警", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else
                    MessageBox.Show("粘贴：还没复制！", "程序编辑报警", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                MessageBox.Show("粘贴：没有目的行！", "程序编辑报警", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            return false;
        }
        /// <summary>
        /// Inserts a row holding PROG_NULL before the focused row; it returns false with no message
        /// when there is no focus row.
        /// </summary>
        public bool Insert1Row_FocusRow()
        {
            if (itemRowFocus != null)
            {
                ProgRowClass item = new ProgRowClass(
                    1, new int[] { TC45ProgOrder.PROG_NULL, 0, 0, 0, 0, 0, 0, 0 }, "");
                if (rowList.Count < TC45ProgOrder.N_PROG_MAX)
                {
                    rowList.Insert(itemRowFocus.No, item);
                    return true;
                }
                else
                {
                    MessageBox.Show("插入一行：行数不能超过" + TC45ProgOrder.N_PROG_MAX + "行！",
                      "程序编辑报警", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends a PROG_NULL row at the end, needing no focus row; the row limit still applies.
        /// </summary>
        public bool New1Row()
        {
            ProgRowClass item = new ProgRowClass(
                1, new int[] { TC45ProgOrder.PROG_NULL, 0, 0, 0, 0, 0, 0, 0 }, "");
            if (rowList.Count < TC45ProgOrder.N_PROG_MAX)
            {
                rowList.Add(item);
                return true;
            }
            else
            {
                MessageBox.Show("新建一行：行数不能超过" + TC45ProgOrder.N_PROG_MAX + "行！",
                  "程序编辑报警", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
        /// <summary>
        /// Sets each row's No to its list index, which also recomputes its position and clears its
        /// edit rectangles.
        /// </summary>
        public void Update_No_ProgRowClass() // 刷新一个任务中所有行的序号
        {
            int i = 0;
            foreach (ProgRowClass item in rowList)
            {
                item.No_Coor_Update(i);   // 要在画前刷新xy位置
                i++;
            }
        }

        /// <summary>
        /// Renumbers every row, then draws only rows whose whole rectangle lies inside the visible
        /// area below the 55-pixel header. The area is shifted by the negated scroll position so it
        /// can be compared with rows' unscrolled rectangles. A row partly off screen is not drawn.
        /// </summary>
        public void Draw(Graphics g, Point ScrollPos, Size sizeForm)  // 在编辑屏上显示一个任务的各行
        {                                                        // ScrollPos　左上角坐标
            int i = 0;
            Rectangle rect = new Rectangle(
                -ScrollPos.X, -ScrollPos.Y + ProgRowClass.Y0_RECT,
                sizeForm.Width, sizeForm.Height - ProgRowClass.Y0_RECT); // Y0_RECT=55
            foreach (ProgRowClass item in rowList)
            {
                item.No_Coor_Update(i);   // 要在画前刷新xy位置
                if (rect.Contains(item.rect))  // 当前行在可视区内，就画出来
                {
                    // Only the row at nRowFocus shows the focused column; all other rows pass -1.
                    int lie = this.nLieFocus;
                    if (i != this.nRowFocus)
                        lie = -1;  // 非焦点行不显示编辑列
                    item.Draw(g, ScrollPos, lie);
                }
                i++;
            }
            if (itemRowDrag != null)   // 画鼠标拖动行
            {
                // Drawn last so the dragged row appears above the list rows.
                itemRowDrag.Draw(g, ScrollPos, -1);
            }
        }

    }
}
