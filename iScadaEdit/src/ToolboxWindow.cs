/*
 * Builds a dockable toolbox panel whose tree lists drawing tools under category nodes. The
 * constructor runs the designer setup first, which adds the general-shapes and composite-control
 * groups. It then calls initTC55CTool to append a monitoring-controls group, and expands the whole
 * tree. Other code reaches the tree through ToolTreeWindow and can select the pointer tool from
 * code with XuanZhong_SelectionTool.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;


namespace iScadaEdit
{
    public class ToolboxWindow : ToolWindow
    {
        /// <summary>
        /// Each node here has an English Name and a displayed Chinese Text, and the two are set
        /// separately.
        /// </summary>
        private iScadaEdit.ToolBox TooltreeView1;
        /// <summary>
        /// Node image indexes are positions in this list; most leaf nodes use index 13 as their
        /// selected image.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components = null;

        public ToolboxWindow()
        {
            // The tree nodes must exist before ExpandAll, so InitializeComponent has to run first.
            InitializeComponent();

            // TC55CTool
            initTC55CTool();

            // This runs after initTC55CTool so the appended group also opens expanded; calling it
            // earlier would leave that group collapsed.
            TooltreeView1.ExpandAll();
        }

        /// <summary>
        /// Exposes the ToolBox instance typed as TreeView, so callers see only TreeView members
        /// unless they cast.
        /// </summary>
        public TreeView ToolTreeWindow
        {
            get { return TooltreeView1; }
        }

        //代码触发 将光标Tool，置为选中状态
        public void XuanZhong_SelectionTool()
        {
            // Only the top two levels are searched; a pointer node nested deeper would not be
            // found.
            foreach (TreeNode tn in TooltreeView1.Nodes)
            {
                // If several children share that text, each is selected in turn and the last one
                // stays selected.
                foreach (TreeNode childstn in tn.Nodes)
                {
                    // Matches on the display text "指针", not the node Name "pointer", so renaming
                    // or translating that node's Text stops this from selecting anything.
                    if (childstn.Text == "指针")
                    {
                        // Setting SelectedNode raises AfterSelect, the same as a user click would.
                        TooltreeView1.SelectedNode = childstn;
                        Console.WriteLine("--将光标Tool，置为选中状态");
                    }
                }
            }
        }

        /// <summary>
        /// Wired up in InitializeComponent; the body is empty, so selecting a node triggers nothing
        /// in this class.
        /// </summary>
        private void TooltreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void ToolboxWindow_Load(object sender, EventArgs e)
        {
            // Throws NullReferenceException if ProductType has not been set before this window
            // loads.
            if (VisualGraph.ProductType_Select.ProductType.StartsWith("M"))
            {
                foreach (TreeNode tn in TooltreeView1.Nodes)
                {
                    foreach (TreeNode childtn in tn.Nodes)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The group is added after the two designer groups, so it appears third, at the bottom of
        /// the tree.
        /// </summary>
        private void initTC55CTool()
        {
            // The two numbers are ImageIndex and SelectedImageIndex; for example, "仪表" shows image
            // 10 normally and image 13 when selected.
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("仪表", 10, 13);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("曲线", 4, 13);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("报警", 6, 13);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("刻度条", 17, 13);
            // The group node passes 14 for both indexes, so its icon does not change when it is
            // selected.
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("监控控件", 14, 14, new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            treeNode1.Name = "meter";
            treeNode2.Name = "curve";
            treeNode3.Name = "alarmlist";
            treeNode4.Name = "articlescale";
            treeNode5.Name = "TC55C";
            treeNode5.NodeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            treeNode5.ToolTipText = "监控控件";
            this.TooltreeView1.Nodes.Add(treeNode5);
        }


        /// <summary>
        /// components owns imageList1; the tree is a child control, so base.Dispose releases it.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("指针", 0, 13);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("线段", 1, 13);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("圆形", 3, 13);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("图片", 8, 13);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("矩形", 2, 13);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("文本", 9, 13);
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("按钮", 12, 13);
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("数据编辑", 16, 13);
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("变色按钮", 12, 13);
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("状态文本", 9, 13);
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("时钟", 10, 10);
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("常规图形", 15, 15, new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11});
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("输入输出", 7, 13);
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("程序信息", 17, 13);
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("组合控件", 14, 14, new System.Windows.Forms.TreeNode[] {
            treeNode13,
            treeNode14});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolboxWindow));
            this.TooltreeView1 = new iScadaEdit.ToolBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // TooltreeView1
            // 
            this.TooltreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TooltreeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.TooltreeView1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TooltreeView1.FullRowSelect = true;
            this.TooltreeView1.HotTracking = true;
            this.TooltreeView1.ImageIndex = 0;
            this.TooltreeView1.ImageList = this.imageList1;
            this.TooltreeView1.Location = new System.Drawing.Point(0, 0);
            this.TooltreeView1.Name = "TooltreeView1";
            treeNode1.ImageIndex = 0;
            treeNode1.Name = "pointer";
            treeNode1.SelectedImageIndex = 13;
            treeNode1.Text = "指针";
            treeNode2.ImageIndex = 1;
            treeNode2.Name = "line";
            treeNode2.SelectedImageIndex = 13;
            treeNode2.Text = "线段";
            treeNode3.ImageIndex = 3;
            treeNode3.Name = "circle";
            treeNode3.SelectedImageIndex = 13;
            treeNode3.Text = "圆形";
            treeNode4.ImageIndex = 8;
            treeNode4.Name = "pic";
            treeNode4.SelectedImageIndex = 13;
            treeNode4.Text = "图片";
            treeNode5.ImageIndex = 2;
            treeNode5.Name = "retangle";
            treeNode5.SelectedImageIndex = 13;
            treeNode5.Text = "矩形";
            treeNode6.ImageIndex = 9;
            treeNode6.Name = "text";
            treeNode6.SelectedImageIndex = 13;
            treeNode6.Text = "文本";
            treeNode7.ImageIndex = 12;
            treeNode7.Name = "button";
            treeNode7.SelectedImageIndex = 13;
            treeNode7.Text = "按钮";
            treeNode8.ImageIndex = 16;
            treeNode8.Name = "LineEditor";
            treeNode8.SelectedImageIndex = 13;
            treeNode8.Text = "数据编辑";
            treeNode9.ImageIndex = 12;
            treeNode9.Name = "buttonVariation";
            treeNode9.SelectedImageIndex = 13;
            treeNode9.Text = "变色按钮";
            treeNode9.ToolTipText = "可根据变量切换外观";
            treeNode10.ImageIndex = 9;
            treeNode10.Name = "statetext";
            treeNode10.SelectedImageIndex = 13;
            treeNode10.Text = "状态文本";
            treeNode10.ToolTipText = "多个状态文字的显示";
            treeNode11.ImageIndex = 10;
            treeNode11.Name = "DrawRTC";
            treeNode11.SelectedImageIndex = 10;
            treeNode11.Text = "时钟";
            treeNode11.ToolTipText = "显示当前的时间";
            treeNode12.ImageIndex = 15;
            treeNode12.Name = "general";
            treeNode12.NodeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            treeNode12.SelectedImageIndex = 15;
            treeNode12.Text = "常规图形";
            treeNode12.ToolTipText = "常规图形";
            treeNode13.ImageIndex = 7;
            treeNode13.Name = "MixInput";
            treeNode13.SelectedImageIndex = 13;
            treeNode13.Text = "输入输出";
            treeNode13.ToolTipText = "所有输入输出监控";
            treeNode14.ImageIndex = 17;
            treeNode14.Name = "Proginfo";
            treeNode14.SelectedImageIndex = 13;
            treeNode14.Text = "程序信息";
            treeNode14.ToolTipText = "三行程序执行信息";
            treeNode15.ImageIndex = 14;
            treeNode15.Name = "ocx";
            treeNode15.NodeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            treeNode15.SelectedImageIndex = 14;
            treeNode15.Text = "组合控件";
            treeNode15.ToolTipText = "组合控件";
            this.TooltreeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode12,
            treeNode15});
            this.TooltreeView1.SelectedImageIndex = 0;
            this.TooltreeView1.ShowLines = false;
            this.TooltreeView1.Size = new System.Drawing.Size(292, 340);
            this.TooltreeView1.TabIndex = 0;
            this.TooltreeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TooltreeView1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "pointer.bmp");
            this.imageList1.Images.SetKeyName(1, "line.bmp");
            this.imageList1.Images.SetKeyName(2, "rectangle.bmp");
            this.imageList1.Images.SetKeyName(3, "ellipse.bmp");
            this.imageList1.Images.SetKeyName(4, "pencil.bmp");
            this.imageList1.Images.SetKeyName(5, "bmp_Polygon.bmp");
            this.imageList1.Images.SetKeyName(6, "eventlogWarn.ico");
            this.imageList1.Images.SetKeyName(7, "performance.ico");
            this.imageList1.Images.SetKeyName(8, "Resource_Bitmap.ico");
            this.imageList1.Images.SetKeyName(9, "Textbox.bmp");
            this.imageList1.Images.SetKeyName(10, "meter.ICO");
            this.imageList1.Images.SetKeyName(11, "select.ico");
            this.imageList1.Images.SetKeyName(12, "BUTTON.BMP");
            this.imageList1.Images.SetKeyName(13, "SelectPointer.ico");
            this.imageList1.Images.SetKeyName(14, "services.ico");
            this.imageList1.Images.SetKeyName(15, "POINT09.ICO");
            this.imageList1.Images.SetKeyName(16, "LineEdit.ico");
            this.imageList1.Images.SetKeyName(17, "scale.ico");
            // 
            // ToolboxWindow
            // 
            this.ClientSize = new System.Drawing.Size(292, 340);
            this.Controls.Add(this.TooltreeView1);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ToolboxWindow";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.TabText = "工具视图";
            this.Text = "ToolboxWindow";
            this.Load += new System.EventHandler(this.ToolboxWindow_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
