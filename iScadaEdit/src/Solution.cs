/*
 * Shows the project tree in a dockable pane on the left and saves it as XML. The root Project
 * element carries the controller model, and there is one nested Node element per tree node with
 * its text and image indexes. Opening a project reads the model, recomputes the axis count,
 * rebuilds the tree, and then asks mainForm to open each item directly under a top-level node.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;

namespace iScadaEdit
{
    /// <summary>
    /// 工程视图：工程树（画面编辑、设备程序、数据变量、系统配置），存为工程文件 .ZT。
    /// </summary>
    public class Solution : ToolWindow
    {
        /// <summary>
        /// 当前工程的目录
        /// </summary>
        public static string ProgProjectPath = "";

        public TreeView solutionwindow = new TreeView();

        public Solution()
        {
            solutionwindow.Dock = DockStyle.Fill;
            solutionwindow.ImageList = new ImageList();
            // Thirteen blank 16×16 images are added so that any ImageIndex from 0 to 12 saved in a
            // project file refers to an existing image.
            for (int i = 0; i < 13; i++)
                solutionwindow.ImageList.Images.Add(new Bitmap(16, 16));   //空白图标
            this.Controls.Add(solutionwindow);
            this.ShowHint = DockState.DockLeft;
            this.TabText = "工程视图";
            this.Text = "工程视图";
            initTreeSolution();
        }

        //新的空工程树
        public void initTreeSolution()
        {
            // These four top nodes are what openTreeSolution matches by text. The method adds them
            // without clearing first, so callers clear the tree before starting a new project.
            foreach (string name in new string[] { "画面编辑", "设备程序", "数据变量", "系统配置" })
            {
                TreeNode tn = new TreeNode(name, 0, 1);
                solutionwindow.Nodes.Add(tn);
            }
        }

        public void closeTreeSolution()
        {
            solutionwindow.Nodes.Clear();
        }

        //工程文件：树的节点，及控制器型号
        public void saveTreeSolution(string filename)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = Encoding.UTF8;
            using (XmlWriter w = XmlWriter.Create(filename, settings))
            {
                // Nodes are written depth-first through WriteNode, each child nested inside its
                // parent's element.
                w.WriteStartElement("Project");
                w.WriteAttributeString("ProductType", mainForm.xmlProductType);
                foreach (TreeNode tn in solutionwindow.Nodes)
                    WriteNode(w, tn);
                w.WriteEndElement();
            }
        }

        private void WriteNode(XmlWriter w, TreeNode tn)
        {
            w.WriteStartElement("Node");
            w.WriteAttributeString("Text", tn.Text);
            w.WriteAttributeString("Image", tn.ImageIndex.ToString());
            w.WriteAttributeString("SelectedImage", tn.SelectedImageIndex.ToString());
            foreach (TreeNode child in tn.Nodes)
                WriteNode(w, child);
            w.WriteEndElement();
        }

        //读工程文件，重建工程树，并由主窗口打开画面、变量表、程序和参数
        public void openTreeSolution(string filename, mainForm main)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            string type = doc.DocumentElement.GetAttribute("ProductType");
            // A file without the ProductType attribute keeps the current model. Para_Init then
            // sets n_AXIS from whichever model is in effect.
            if (type != "")
                mainForm.xmlProductType = type;
            ProjectConfig.Para_Init();
            solutionwindow.Nodes.Clear();
            foreach (XmlElement e in doc.DocumentElement.ChildNodes)
                solutionwindow.Nodes.Add(ReadNode(e));
            foreach (TreeNode top in solutionwindow.Nodes)
            {
                // Only the direct children of each top node are opened; deeper nodes appear in the
                // tree but are not opened here. Children of 画面编辑 open as screens, and children of
                // 设备程序 open as programs. Under any other top node, 设备参数 opens the parameter form
                // and every other child opens as a device table.
                foreach (TreeNode tn in top.Nodes)
                {
                    string name = tn.Text;
                    if (top.Text == "画面编辑")
                        main.openForm(name);
                    else if (top.Text == "设备程序")
                    {
                        // The name is passed by ref, so the check can change it before the program
                        // form is opened with that name.
                        if (main.TC45Progfilename_Check_OpenProject(ref name))
                            main.openTC45ProgForm(name);
                    }
                    else if (name == "设备参数")
                        main.openTC45ParaForm(name);
                    else
                        main.OpenDevForm(name);
                }
            }
            solutionwindow.ExpandAll();
        }

        private TreeNode ReadNode(XmlElement e)
        {
            // A missing Image or SelectedImage attribute reads as "", and int.Parse("") throws a
            // FormatException, which stops the whole load.
            TreeNode tn = new TreeNode(e.GetAttribute("Text"), int.Parse(e.GetAttribute("Image")), int.Parse(e.GetAttribute("SelectedImage")));
            foreach (XmlElement child in e.ChildNodes)
                tn.Nodes.Add(ReadNode(child));
            return tn;
        }
    }
}
