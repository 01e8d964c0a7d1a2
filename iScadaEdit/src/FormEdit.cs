/*
 * Hosts one VisualGraph drawing control in a docking tool window, and offers commands that pick
 * the drawing tool and save or load the drawn page as XML. Each drawing command looks up a tool
 * object with BaseDrawTool.FindTool, sets the shape subtype on it, and then makes that tool kind
 * current. BaseDrawTool is reached through its type name, so the current tool is shared by every
 * FormEdit window. Saving serializes visualGraph1.Document. Opening replaces that document with a
 * deserialized one, then sizes and repaints the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using VisualGraph;

namespace iScadaEdit
{
	public class FormEdit : ToolWindow
	{
		private VisualGraph.VisualGraph visualGraph1;
        /// <summary>
        /// Holds the value last read from Document.AlarmListjudg. Only CommandAlarmlist reads or
        /// writes it.
        /// </summary>
        private int AlarmListCount ;

        #region "构造函数"

        //构造函数
        public FormEdit()
		{
            AlarmListCount = 0;		
            InitializeComponent();
          
        }

		#endregion 

		#region 属性
        //绘图视图：实现绘图的核心控件
        public VisualGraph.VisualGraph drawArea
        {
            // Callers reach the page document through this control, via its Document property.
            get { return this.visualGraph1; }
        }

        #endregion


        #region 方法
		//初始化form
		public void NewFormEdit(string name,int width,int height)
		{
			// Resets the existing document in place instead of creating a new one, so anything
			// already holding this Document sees the reset.
			visualGraph1.Document.Name = name ;
			visualGraph1.Document.Width = width ;
			visualGraph1.Document.Height = height ;
			visualGraph1.Document.DrawObjectList.Clear() ;
			visualGraph1.Document.LineStyle = VisualGraph.LineStyle.Default ;
			visualGraph1.Document.FillStyle = VisualGraph.FillStyle.Default ;
			// These two lines must come after the FillStyle assignment above, or that assignment
			// would replace the object they configure.
			visualGraph1.Document.FillStyle.FillPattern = VisualGraph.FillStyle.FillPatternStyle.Color ;
			visualGraph1.Document.FillStyle.Color = Color.FromArgb(255,255,255) ;
		}
		//判断是否有正在绘图
		public bool IsDrawing()
		{
			// Reports the tool mode, not an active stroke. After CommandLine, for example, this
			// returns true even before the user clicks.
			if(VisualGraph.DrawToolEnum.Selection != BaseDrawTool.CurrentDrawTool)
				return true;
			else
				return false; 
		}

		#region "绘图命令,比如,点击的时候切换到绘图控件指定的绘图模式"
		public void CommandPointer()
		{
			BaseDrawTool.CurrentDrawTool =VisualGraph.DrawToolEnum.Selection;
		}

		public void CommandLine()
		{
			// If FindTool returns null, the cast gives null and the next line throws
			// NullReferenceException.
			PolyObjectTool t = (PolyObjectTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.PolyObject);
			t.PolyType = VisualGraph.PolyType.PolyLine;
			// The subtype is set before the tool kind is switched, so the tool is already
			// configured when it becomes current.
			BaseDrawTool.CurrentDrawTool =VisualGraph.DrawToolEnum.PolyObject; 
		}
		
		public void CommandPoly()
		{
			PolyObjectTool t = (PolyObjectTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.PolyObject);
			t.PolyType = VisualGraph.PolyType.Polygon;
			BaseDrawTool.CurrentDrawTool = VisualGraph.DrawToolEnum.PolyObject; 
		}
		
		public void CommandCircle()
		{
			// All the shape commands below share this one QuardShape tool, so the command called
			// last decides which shape the next drag creates.
			QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
			t.QuardShapeType = VisualGraph.QuardShapeType.Ellipse;
			BaseDrawTool.CurrentDrawTool =VisualGraph.DrawToolEnum.QuardShape; 
		}
		
		public void CommandRectangle()
		{
			QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
			t.QuardShapeType = VisualGraph.QuardShapeType.Rectangle;
			BaseDrawTool.CurrentDrawTool =VisualGraph.DrawToolEnum.QuardShape; 
		}
		
		public void CommandPic()
		{
			QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
			t.QuardShapeType = VisualGraph.QuardShapeType.Picture;
			BaseDrawTool.CurrentDrawTool =VisualGraph.DrawToolEnum.QuardShape; 
		}
		
		public void CommandText()
		{
			QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
			t.QuardShapeType = VisualGraph.QuardShapeType.Text;
			BaseDrawTool.CurrentDrawTool =VisualGraph.DrawToolEnum.QuardShape;
		}

        public void CommandMixProginfo()
        {
            QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
            t.QuardShapeType = VisualGraph.QuardShapeType.MixProginfo;
            BaseDrawTool.CurrentDrawTool = VisualGraph.DrawToolEnum.QuardShape;
        }

        public void CommandMixInput()
        {
            QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
            t.QuardShapeType = VisualGraph.QuardShapeType.MixInput;
            BaseDrawTool.CurrentDrawTool = VisualGraph.DrawToolEnum.QuardShape;
        }
        //状态
        public void CommandStateText()
        {
            QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
            t.QuardShapeType = VisualGraph.QuardShapeType.StateText;
            BaseDrawTool.CurrentDrawTool = VisualGraph.DrawToolEnum.QuardShape;
        }
        //时间
        public void CommandRTC()
        {
            QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
            t.QuardShapeType = VisualGraph.QuardShapeType.RTC;
            BaseDrawTool.CurrentDrawTool = VisualGraph.DrawToolEnum.QuardShape;
        }
		public void CommandCurve()
		{
			QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
			t.QuardShapeType = VisualGraph.QuardShapeType.Curve;
			BaseDrawTool.CurrentDrawTool =VisualGraph.DrawToolEnum.QuardShape;
		}
		//表盘
		public void CommandMeter()
		{
			QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
			t.QuardShapeType = VisualGraph.QuardShapeType.Meter;
			BaseDrawTool.CurrentDrawTool =VisualGraph.DrawToolEnum.QuardShape; 
		}
		//冲床刻度尺
		public void CommandArticleScale()
		{
			QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
			t.QuardShapeType = VisualGraph.QuardShapeType.ArticleScale;
			BaseDrawTool.CurrentDrawTool =VisualGraph.DrawToolEnum.QuardShape; 
		}
		//报警信息栏
		public void CommandAlarmlist()
		{
			QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
            // Reads the document's count on every call. A value of 0 selects the alarm list tool.
            // A value of 1 or more shows the message instead and leaves the current tool
            // unchanged.
            AlarmListCount = visualGraph1.Document.AlarmListjudg;
			if (AlarmListCount < 1)
			{
				t.QuardShapeType = VisualGraph.QuardShapeType.AlarmList;
				BaseDrawTool.CurrentDrawTool = VisualGraph.DrawToolEnum.QuardShape;
			}
			else
			{
				MessageBox.Show("每个Form中只能够有一个报警控件");
			}
		}
		//用户按钮
		public void CommandButton()
		{
			QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
			t.QuardShapeType = VisualGraph.QuardShapeType.Button;
			BaseDrawTool.CurrentDrawTool =VisualGraph.DrawToolEnum.QuardShape; 
		}
        //变量按钮
        public void CommandVarButton()
        {
            QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
            t.QuardShapeType = VisualGraph.QuardShapeType.VarButton;
            BaseDrawTool.CurrentDrawTool = VisualGraph.DrawToolEnum.QuardShape;
        }
        //用户输入
        public void CommandLineEdit()
        {
            QuardShapeTool t = (QuardShapeTool)BaseDrawTool.FindTool(VisualGraph.DrawToolEnum.QuardShape);
            t.QuardShapeType = VisualGraph.QuardShapeType.LineEdit;
            BaseDrawTool.CurrentDrawTool = VisualGraph.DrawToolEnum.QuardShape;
        }

        #endregion


		#region"保存画面和读取画面"
		public void CommandSave(string spath)
		{
			try
			{
				XmlSerializer xm = new XmlSerializer(typeof(DrawDoc));
				// The false argument overwrites any existing file. The text is written in the
				// gb2312 encoding.
				using (StreamWriter sw = new StreamWriter(spath,false,Encoding.GetEncoding("gb2312")))
					xm.Serialize(sw,this.visualGraph1.Document);
			}
			catch(Exception ex)
			{
				// Failures are shown in a message box and not rethrown, so the caller cannot tell
				// whether the save worked.
				MessageBox.Show(this,ex.Message,"CommandSave xml保存出错");
			}
		}
	
	
		public void CommandOpen(string spath,string name)
		{
			try
			{
				// The objects are cleared before the file is read. If opening or deserializing
				// fails, the old document stays with an empty object list, so the page appears
				// blank.
				visualGraph1.Document.DrawObjectList.Clear();
				using (FileStream fs = new FileStream(spath ,FileMode.Open))
				using (XmlReader reader = XmlReader.Create(fs, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
				{
					XmlSerializer xm = new XmlSerializer(typeof(DrawDoc));
					// Replaces the whole document object, so references to the old Document no
					// longer point at what the control shows.
					visualGraph1.Document=(DrawDoc)xm.Deserialize(reader);
				}
				// The name passed in overrides whatever name was stored in the file.
				visualGraph1.Document.Name = name;
				// The control takes its size from the loaded document's stored dimensions.
				visualGraph1.Height = visualGraph1.Document.Height;
				visualGraph1.Width = visualGraph1.Document.Width;
				visualGraph1.Invalidate();
			
			}
			catch(Exception e)
			{
				// This message appears for any exception, including bad XML, not only for a
				// missing file.
				MessageBox.Show(this,e.Message,"没有知道找到"+spath+"将为你建立一个新的Form");
			}
		}
		

		#endregion
		#endregion

		#region "Component Designer 生成的代码"


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class must still be disposed when disposing is false.
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DrawDoc drawDoc1 = new DrawDoc();
			this.visualGraph1 = new VisualGraph.VisualGraph();
			this.SuspendLayout();

			this.visualGraph1.BackColor = System.Drawing.Color.White;
			this.visualGraph1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.visualGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
			drawDoc1.Alpha = 255;
			drawDoc1.Angle = 0f;
			drawDoc1.bHaveAction = false;
			drawDoc1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			drawDoc1.edgeColorName = "";
			drawDoc1.edgeWidthName = "";
			drawDoc1.eventContent1 = "";
			drawDoc1.eventContent2 = "";
			drawDoc1.EventType = 0;
			drawDoc1.FillAlpha = 255;
			drawDoc1.FillColor = System.Drawing.Color.White;
			drawDoc1.FillColorName = "";
			drawDoc1.FillColorXmlWrapper = "White";
			drawDoc1.FillColorXmlWrapper1 = "255";
			drawDoc1.FillColorXmlWrapper2 = "255";
			drawDoc1.FillColorXmlWrapper3 = "255";
			drawDoc1.FillStyle = null;
			drawDoc1.Format = "{0:F2}单位";
			drawDoc1.GraphType = GraphTypeCode.Rectangle;
			drawDoc1.heightName = "";
			drawDoc1.HExpression = "";
			drawDoc1.IsMainform = false;
			drawDoc1.LineColor = System.Drawing.Color.Black;
			drawDoc1.LineColorXmlWrapper = "Black";
			drawDoc1.LineColorXmlWrapper1 = "0";
			drawDoc1.LineColorXmlWrapper2 = "0";
			drawDoc1.LineColorXmlWrapper3 = "0";
			drawDoc1.LineStyle = null;
			drawDoc1.LineWidth = 1;
			drawDoc1.Lock = false;
			drawDoc1.MaxDuiYing = 0;
			drawDoc1.MaxPercentName = 0;
			drawDoc1.MaxRange = 0;
			drawDoc1.MaxValueName = 0;
			drawDoc1.MinDuiYing = 0;
			drawDoc1.MinPercentName = 0;
			drawDoc1.MinRange = 0;
			drawDoc1.MinValueName = 0;
			drawDoc1.MonitorValues = "";
			drawDoc1.MostDownName = 0;
			drawDoc1.MostLeftName = 0;
			drawDoc1.MostRightName = 0;
			drawDoc1.MostUpName = 0;
			drawDoc1.Name = "";
			drawDoc1.newEdgeColor = System.Drawing.Color.Green;
			drawDoc1.NewEdgeColorXmlWrapper = "Green";
			drawDoc1.newFillColor = System.Drawing.Color.Red;
			drawDoc1.NewFillColorXmlWrapper = "Red";
			drawDoc1.rotateName = "";
			drawDoc1.RotatePoint = new System.Drawing.Point(0, 0);
			drawDoc1.Run = false;
			drawDoc1.Selectable = true;
			drawDoc1.ShowHidden = "";
			drawDoc1.StartPoint = new System.Drawing.Point(0, 0);
			drawDoc1.ToDownName = 0;
			drawDoc1.ToLeftName = 0;
			drawDoc1.ToRightName = 0;
			drawDoc1.ToUpName = 0;
			drawDoc1.VExpression = "";
			drawDoc1.Visible = true;
			drawDoc1.visibleName = "";
			drawDoc1.widthName = "";
			drawDoc1.X = 0;
			drawDoc1.xName = "";
			drawDoc1.Y = 0;
			drawDoc1.yName = "";
			drawDoc1.ZExpression = "";
			this.visualGraph1.Document = drawDoc1;
			this.visualGraph1.Location = new System.Drawing.Point(0, 0);
			this.visualGraph1.Name = "visualGraph1";
			this.visualGraph1.Size = new System.Drawing.Size(803, 483);
			this.visualGraph1.TabIndex = 0;

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(540, 441);
			this.Controls.Add(this.visualGraph1);
			this.HideOnClose = true;
			this.Name = "FormEdit";
			this.Text = "";
			this.Load += new System.EventHandler(FormEdit_Load);
			this.ResumeLayout(false);
		}


		/// <summary>
		/// InitializeComponent never assigns this field, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		#endregion

        /// <summary>
        /// Wired to Load in InitializeComponent, but it does nothing.
        /// </summary>
        private void FormEdit_Load(object sender, System.EventArgs e)
        {

        }

	}

}
