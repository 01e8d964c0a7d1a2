/*
 * Declares the controls and state of the editor's main window, whose layout and behaviour live in
 * other parts of this partial class. Menus, toolbars, context menus and dialogs are created as
 * designer components. Tool windows hang off a docking panel. The path and name fields record
 * which project is open. Dispose releases the designer container before the base Form cleans up
 * the window itself.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;
using WeifenLuo.WinFormsUI.Docking;
using VisualGraph;


namespace iScadaEdit
{
    /// <summary>
    /// Summary description for mainForm.
    /// </summary>
    public partial class mainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The main toolbar, status bar, menu bar and image list are shared by the whole window,
        /// not by any single document.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripMenuItem 文件FToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 视图VToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 工具TToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem WToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助HToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新建NewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开OpenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存SaveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出ExitToolStripMenuItem;
        /// <summary>
        /// Hosts the dockable windows and document tabs through the WeifenLuo docking library, so
        /// the tool window fields below only appear once they are shown in this panel.
        /// </summary>
        private DockPanel dockPanel1;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripMenuItem 工程PToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 输出视图OToolStripMenuItem;
        /// <summary>
        /// Each ContextMenuStrip here is a separate popup; it only appears on a control or node
        /// that code assigns it to.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripnew;

        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuEditForm;
        private System.Windows.Forms.ToolStripMenuItem 查看ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        /// <summary>
        /// A single dialog instance is reused for every open, so its last folder and filter carry
        /// over between uses.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDeviceDriver;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemVirtual;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemOPC;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDeviceManage;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemNew;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDelete;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripdevicelook;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDevlook;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDevDel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDeviceRight;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAdd;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemRemove;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem moveToFrontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToBackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Action;
        private System.Windows.Forms.ToolStripMenuItem EToolStripMenuItem_event;
        private System.Windows.Forms.ToolStripMenuItem DToolStripMenuItem_toolBox;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAbout;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        /// <summary>
        /// A Windows Forms Timer raises Tick on the UI thread, so its handler can touch these
        /// controls without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer timer_Sys;
        private System.Windows.Forms.ToolStripMenuItem LockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UnLockToolStripMenuItem;        
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_Copy;
        private System.Windows.Forms.ToolStripButton toolStripButton_Paste;
        private System.Windows.Forms.ToolStripButton toolStripButton_Delete;
        private System.Windows.Forms.ToolStripButton toolStripButton_SelectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;        
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignLeft;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignCenter;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignTop;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignMiddle;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignBottom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButton_BringForward;
        private System.Windows.Forms.ToolStripButton toolStripButton_SendBackward;
        private System.Windows.Forms.ToolStripMenuItem 导入FormToolStripMenuItem;
        /// <summary>
        /// Links help text or help files to controls, which the user opens with F1.
        /// </summary>
        private System.Windows.Forms.HelpProvider hpMainForm;
        private System.Windows.Forms.ToolStripMenuItem 帮助文档ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 程序指令视图ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ContextMenuStrip contextMenuProg;
        private System.Windows.Forms.ToolStripMenuItem prog查看toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem prog重命名ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem prog删除toolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripnewkj;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem 新建开机画面ToolStripMenuItem;
        /// <summary>
        /// Starts as null and stays null until code creates the solution tree window, so callers
        /// must check it before use.
        /// </summary>
        private Solution m_solutionExplorer = null;
        /// <summary>
        /// Being public and static, this flag is shared by every mainForm instance and any other
        /// class, and it starts as false.
        /// </summary>
        public static bool NewFlag = false;
        /// <summary>
        /// Like the solution window, each tool window starts as null and stays null until it is
        /// created, so it must not be dereferenced before that.
        /// </summary>
        private Property m_propertyWindow = null;
        /// <summary>
        /// Unlike the other tool windows this one is public, so other classes can reach the output
        /// window through the form.
        /// </summary>
        public OutputWindow m_outputWindow = null;
        private ToolboxWindow m_toolWindow = null;
        private Action m_actionWindow = null;
        private Event m_eventWindow = null;

        private TC45para m_TC45ParaWindow = null;//参数窗口
        private TC45ProgOrder m_TC45ProgOrderWindow = null;//程序视图窗口
        /// <summary>
        /// Holds only the program form now in front, so it changes whenever the user switches
        /// between program windows.
        /// </summary>
        private TC45prog m_currTC45progForm = null;//显示当前程序窗体


        /// <summary>
        /// These two form references have no initializer and so start as null until code assigns
        /// them.
        /// </summary>
        private virtualForm DevForm;
        private FormEdit frmedit;
        /// <summary>
        /// The path strings start as empty strings rather than null, so string calls on them cannot
        /// throw before a project is opened.
        /// </summary>
        private string myProjectPath = "";//工程路径
        private string myProjectName = "";//工程名称
        private string myProjectFullName = "";//工程文件路径
        private string importFullName = "";//导入配置完整路径
        private string DelFullPath = "";//删除过的文件的完整路径 用于回收站功能
        /// <summary>
        /// Keeps the last chosen drawing tool and starts at Selection, so there is a sensible tool
        /// to fall back on before the user has picked any.
        /// </summary>
        private VisualGraph.DrawToolEnum _DrawTool_last = VisualGraph.DrawToolEnum.Selection;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed components are released, and only on an explicit Dispose; during
            // finalization disposing is false and they are left alone, and the null check covers
            // forms whose designer code created no container.
            if(disposing && components != null )
            {
                components.Dispose();
            }
            // Always runs, whatever the branch above did, so the base Form still frees its window
            // handle and child controls.
            base.Dispose( disposing );
        }
	}//Class_End
}//namespace_End
