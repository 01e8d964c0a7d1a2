/*
 * Holds one program instruction row for the editor: it unpacks eight stored ints into an order
 * code, packed parameter and bit counts, a label and six data values, and packs them back into a
 * 48-byte record with a short comment. It also lays out and paints the row. No sets the row's
 * unscrolled position from its index. Draw first runs Draw1RowString in measuring mode to get the
 * row width and the rectangle of each editable column, then paints the background and runs it
 * again to draw the text. The rounded-rectangle helpers build the path used for both fills.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iScadaEdit
{
    // 程序指令行数据结构：只管一行的数据
	public class ProgRowClass
	{
        /// <summary>
        /// Number of data ints per row; the stored record holds two more ints in front of them (the
        /// packed order word and the label).
        /// </summary>
        public const int RealDATA_1ROW = 6;

        /// <summary>
        /// Vertical pitch between rows, also used as the height of the row rectangle and of the
        /// drag-target frame.
        /// </summary>
        public const int SPACE_RECT = 40;       // 行间距

        /// <summary>
        /// Height of the rounded background band; Get48bytes also uses this value, 32, as the byte
        /// offset where the comment starts, right after the eight 4-byte ints.
        /// </summary>
        public const int H_bkRECT = 32; // 圆角矩形带高度

        /// <summary>
        /// Text height for edit rectangles; Get48bytes also uses it as the comment length limit of
        /// 16 bytes.
        /// </summary>
        public const int H_TEXT = 16;           // 行内字符串高度

        public const int X0_RECT = 5;
        /// <summary>
        /// Row n sits at Y0_RECT + n * SPACE_RECT in unscrolled coordinates, so row 0 starts 55
        /// pixels down.
        /// </summary>
        public const int Y0_RECT = 55;//编辑窗口Y坐标要与单元格Y坐标同步

        /// <summary>
        /// On-screen top-left of the row after scrolling, set by Draw and used by all text and
        /// background drawing.
        /// </summary>
        public int x0, y0;

        public const int xSPACE = 2;        // 行左右边留的空隙 pix

        private int _x0Whole = 0;
        /// <summary>
        /// Unscrolled position of the row, set from No; rect and editRect are expressed in these
        /// coordinates.
        /// </summary>
        public int x0Whole { get { return _x0Whole; } set { _x0Whole = value; } }

        private int _y0Whole = 0;
        public int y0Whole { get { return _y0Whole; } set { _y0Whole = value; } }

        public Rectangle rect
        {
            get
            {
                return new Rectangle(x0Whole, y0Whole, width, SPACE_RECT);
            }
        }

        public int width = 600;

        /// <summary>
        /// One entry per edit column index (0 order, 1 label, 2 to 7 parameters). No_Coor_Update
        /// resets each to width -1, and only columns laid out in measuring mode get real sizes.
        /// </summary>
        public Rectangle[] editRect = new Rectangle[8];   // 编辑窗口矩形位置 不可视时为 -1

        private int _No = 0;         // 行序号
        /// <summary>
        /// Ignores -1; any other value also moves the row, e.g. No = 3 gives x0Whole 5 and y0Whole
        /// 55 + 3 * 40 = 175.
        /// </summary>
        public int No
        {
            get
            {
                return _No;
            }
            set
            {
                if (value != -1)
                {
                    _No = value;
                    x0Whole = X0_RECT;          // 行左边距离 pix
                    y0Whole = Y0_RECT + _No * SPACE_RECT;	// 行上边距离
                }
            }
        }
        /// <summary>
        /// Renumbers the row and clears all eight edit rectangles so that stale ones from an
        /// earlier layout are not reused; -1 leaves everything unchanged.
        /// </summary>
        public void No_Coor_Update(int nRow)
        {
            if (nRow != -1)
            {
                No = nRow;   // 要在画前刷新xy位置
                for (int w = 0; w < 8; w++)
                {
                    editRect[w].X = 0;
                    editRect[w].Y = 0;
                    editRect[w].Width = -1;
                    editRect[w].Height = -1;   // 需检查时 -1
                }
            }
        }

        public int order = 0;          // 指令条码
        public int biaohao = 0;        // 标号
        public int[] data = new int[RealDATA_1ROW]; // 数据
        public int mRegBits;
        public int progParaBits;
        public string comments = "";

        public bool bSelect = false;
        public bool bDragTarget = false;

        public int NU32isEDIT = -1;        // 此行数据需要编辑的列    -1表无需编辑

        private Color COLORrownum = Color.FromArgb(255, 0, 0, 0);        // 行号   
        private Color COLORmodify = Color.Blue;         // 光标选中列  字符串色
        private Color COLORmodifyFAN = Color.GreenYellow;   // 反白时  字符串色
        private Color COLORparaname = Color.Black;      // 参数名称及参数值  字符串色
        private Color COLORbiaohao = Color.FromArgb(255, 0xFF, 0x74, 0); // 标号 字符串色
        private Color COLORselected = Color.FromArgb(0xC0, 18, 64, 171);  // 整行选中背景色  
        private Color COLORrowBackground = Color.WhiteSmoke; // 所有矩形        
        /// <summary>
        /// data8ge must hold at least eight ints. Its first int packs the order in bits 0 to 7,
        /// progParaBits in bits 8 to 15 and mRegBits in the high 16 bits; e.g. 0x00030205 gives
        /// order 5, progParaBits 2, mRegBits 3.
        /// </summary>
        public ProgRowClass(int nRow,       // 指定第几行 从0开始
                            int[] data8ge,  // 8个int数据
                            string comm)
        {
            No_Coor_Update(nRow);     // 要在画前刷新xy位置
            order = data8ge[0] & 0xff;                  // 指令条码
            progParaBits = (data8ge[0] >> 8) & 0xff;        // 用到了几个参数
            mRegBits = (data8ge[0] >> 16) & 0xffff;         // 用到了几个bit
            biaohao = data8ge[1];                       // 标号
            data[0] = data8ge[2];
            data[1] = data8ge[3];
            data[2] = data8ge[4];
            data[3] = data8ge[5];
            data[4] = data8ge[6];
            data[5] = data8ge[7];

            comments = comm;
        }
        public byte[] Get48bytes() // 获取写入文件的48字节
        {
            // Record size is 4 * (6 + 2) + 16 = 48 bytes: eight ints, then up to 16 comment bytes.
            byte[] bytes = new byte[4 * (RealDATA_1ROW + 2) + 16]; // 8个int数据 + 16字节注释
            int i;
            for (i = 0; i < bytes.Length; i++) bytes[i] = 0x00;  // 清零

            // Rebuilds the same eight-int layout the constructor reads, re-packing the order word
            // with shifts of 8 and 16.
            int[] shuju = new int[TC45ProgOrder.NU32_perPROG];
            shuju[0] = order + (progParaBits << 8) + (mRegBits << 16);
            shuju[1] = biaohao;
            shuju[2] = data[0];
            shuju[3] = data[1];
            shuju[4] = data[2];
            shuju[5] = data[3];
            shuju[6] = data[4];
            shuju[7] = data[5];
            for (i = 0; i < TC45ProgOrder.NU32_perPROG; i++)
            {
                TC45prog.intToBytes(shuju[i], bytes, i);
            }
            // 行尾写行注释字符串
            char[] ch = comments.ToCharArray();
            int startAddr = H_bkRECT;
            for (i = 0; i < H_TEXT; i++)
            {
                if (startAddr >= bytes.Length) break;
                if (i >= ch.Length) break;
                bytes[startAddr++] = (byte)ch[i];
            }
            return bytes;
        }
        /// <summary>
        /// lieIsEdit is the column to highlight, or -1 for none. ScrollPos is added to the
        /// unscrolled position, so a scroll position of (0, -100) draws row 3 at y 75 instead of
        /// 175.
        /// </summary>
        public void Draw(Graphics g, Point ScrollPos, int lieIsEdit)
        {
            NU32isEDIT = lieIsEdit;
            x0 = x0Whole - (-ScrollPos.X);
            y0 = y0Whole - (-ScrollPos.Y);
            // The measuring pass must run first: it returns the width used for the frame and
            // background and fills editRect before anything is painted.
            width = Draw1RowString(g, false);
            if (bDragTarget)
                using (Pen pen = new Pen(COLORmodify, 2)) g.DrawRectangle(pen, x0, y0, width, SPACE_RECT);
            // The band is inset by 2 pixels at the sides and 4 at the top inside the 40-pixel row.
            Rectangle rect1 = new Rectangle(x0 + 2, y0 + 4, width - 4, H_bkRECT);
            if (bSelect)
                using (SolidBrush brush = new SolidBrush(COLORselected)) FillRoundRectangle(g, brush, rect1, 6); // 选中背景
            else
                using (SolidBrush brush = new SolidBrush(COLORrowBackground)) FillRoundRectangle(g, brush, rect1, 6);   // 普通背景
            Draw1RowString(g, true);
        }

        /// <summary>
        /// With bDis_or_CalcWidth false it only measures and records edit rectangles; with true it
        /// draws. Items go left to right: row number, padded label, order text, then up to seven
        /// parameter names with six values. It returns the total width from x0 plus 4 pixels of
        /// margin.
        /// </summary>
        private int Draw1RowString(Graphics g, bool bDis_or_CalcWidth)
        {
            Color colorText = Color.Black, colorRowNum, colorBiaohao, colorData;
            if (bSelect)  // 反白
            {
                colorRowNum = Color.White;
                colorText = Color.White;
                colorBiaohao = COLORmodifyFAN;
                colorData = COLORmodifyFAN;
            }
            else
            {
                colorRowNum = COLORrownum;
                colorText = COLORparaname;
                colorBiaohao = COLORbiaohao;
                colorData = COLORmodify;
            }

            string strRow;
            int x = x0 + 4;
            int allParaWidth = 0; // 参数名称串的长度
            // Row numbers are shown one-based, so index 0 appears as n1.
            strRow = "n" + (No + 1).ToString() + " ";                       // 显示行号
            Draw1Str(g, strRow, colorRowNum, ref x, bDis_or_CalcWidth, -1);
            strRow = TC45ProgOrder.ProgBiaohao_to_String(false, this) + ":";
            // Pads the label text to five characters so the order text starts at a steady column
            // for short labels.
            if (strRow.Length < 5)
                strRow += new string(' ', 5 - strRow.Length);
            Draw1Str(g, strRow, colorBiaohao, ref x, bDis_or_CalcWidth, 1);    // 显示标号
            strRow = TC45ProgOrder.ProgOrder_to_String(this);
            Draw1Str(g, strRow, colorText, ref x, bDis_or_CalcWidth, 0);
            x += 4;
            bool bParaOver = false;
            // Parameter names come from columns 2 to 8 of strPROGName for this order. Names
            // mentioning axis letters Y, Z, A, B or C are hidden when the configured axis count is
            // too low, e.g. with n_AXIS 2 a Z name is skipped.
            for (int t = 0; t < 7; t++)
            {
                bool bValidCoor = true;
                string paraName = TC45ProgOrder.strPROGName[order, 2 + t];
                if (paraName.Contains("Y") && VisualGraph.SysPara.n_AXIS < 2)
                    bValidCoor = false;
                if (paraName.Contains("Z") && VisualGraph.SysPara.n_AXIS < 3)
                    bValidCoor = false;
                if (paraName.Contains("A") && VisualGraph.SysPara.n_AXIS < 4)
                    bValidCoor = false;
                if (paraName.Contains("B") && VisualGraph.SysPara.n_AXIS < 5)
                    bValidCoor = false;
                if (paraName.Contains("C") && VisualGraph.SysPara.n_AXIS < 6)
                    bValidCoor = false;
                if (bParaOver == false && bValidCoor == true)
                {
                    strRow = paraName;
                    // A trailing 。 marks the last parameter of the order; it is stripped for
                    // display, and the flag set just below stops all later names and this
                    // parameter's value.
                    if (strRow.EndsWith("。"))
                    {
                        strRow = strRow.Substring(0, strRow.Length - 1); // 去掉结束符。          
                    }
                    allParaWidth = strRow.Length;
                    Draw1Str(g, strRow, colorText, ref x, bDis_or_CalcWidth, -1);   // 参数名称
                }
                if (paraName.EndsWith("。"))
                {
                    bParaOver = true;
                }
                // The seventh name has no matching value, because data holds only six ints.
                if (t >= 6)
                {
                    break;
                }
                if (bParaOver == false && bValidCoor == true)
                {
                    strRow = TC45ProgOrder.ProgData_to_String(false, this, t);  // 参数值
                    // Values of label type are coloured like labels; edit column 2 + t maps value
                    // t to editRect[2 + t].
                    if (TC45ProgOrder.NumberType[order, 2 + t] == NumT.TYPE_biaohao)
                        Draw1Str(g, strRow, colorBiaohao, ref x, bDis_or_CalcWidth, 2 + t);
                    else
                        Draw1Str(g, strRow, colorData, ref x, bDis_or_CalcWidth, 2 + t);
                }
            }
            return x + 4 - x0;
        }
        /// <summary>
        /// Width is 8 pixels per byte of the string in the system default encoding, so "n1 " is 24
        /// pixels and x then advances by 28. In draw mode the column equal to NU32isEDIT gets a
        /// white box and the edit colour. In measure mode the box is stored in unscrolled
        /// coordinates by removing the scroll offset.
        /// </summary>
        private void Draw1Str(Graphics g, string strRow, Color colorText,// 字符串
                              ref int x, bool bDis_or_CalcWidth, // true 显示 false 求坐标，x指示此串坐标
                              int nEdit) // 编辑列号 -1 不可编辑
        {
            int y = y0 + 12;
            int width = System.Text.Encoding.Default.GetByteCount(strRow) * 8;
            if (bDis_or_CalcWidth)    // 显示字符串
            {
                if (nEdit != -1)
                {
                    if (nEdit == this.NU32isEDIT)  // 光标所指列: 白底
                    {
                        Rectangle rect = new Rectangle(x + 1, y - 2, width + 2, H_TEXT + 4);
                        FillRoundRectangle(g, Brushes.White, rect, 2);
                        colorText = COLORmodify;
                    }
                }
                using (Font fn = new Font("新宋体", 12))
                using (SolidBrush brush = new SolidBrush(colorText))
                    g.DrawString(strRow, fn, brush, x, y);
            }
            else if (nEdit >= 0)                  // 求可视坐标
            {
                // Column numbers of 8 or more are written into slot 0 so the index stays inside
                // the eight-entry array.
                if (nEdit >= 8) nEdit = 0;   // 规避报警
                editRect[nEdit].X = x + (x0Whole - x0);
                editRect[nEdit].Y = y + (y0Whole - y0);
                editRect[nEdit].Width = width + 4;    // 参数的反白编辑框
                editRect[nEdit].Height = H_TEXT;
            }
            x += width + 4;
        }

        public static void DrawRoundRectangle(Graphics g, Pen pen, Rectangle rect, int cornerRadius)
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = CreateRoundedRectanglePath(rect, cornerRadius))
            {
                g.DrawPath(pen, path);
            }
        }

        public static void FillRoundRectangle(Graphics g, Brush brush, Rectangle rect, int cornerRadius)
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = CreateRoundedRectanglePath(rect, cornerRadius))
            {
                g.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Adds four quarter arcs of diameter 2 * radius clockwise from the top left and closes the
        /// figure, so the straight edges come from the joins between arcs; radius 6 gives 12-pixel
        /// corner arcs.
        /// </summary>
        internal static System.Drawing.Drawing2D.GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int radius)
        {
            int diameter = 2 * radius;
            Size size = new Size(diameter, diameter);
            Rectangle arc = new Rectangle(rect.Location, size);
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            // top left arc
            path.AddArc(arc, 180, 90);

            // top right arc
            arc.X = rect.Right - diameter;
            path.AddArc(arc, 270, 90);

            // bottom right arc
            arc.Y = rect.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // bottom left arc 
            arc.X = rect.Left;
            path.AddArc(arc, 90, 90);

            path.CloseFigure();
            return path;
        }

        public static int once = 0;
    }
}
