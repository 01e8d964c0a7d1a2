// Stand-in for the controller's USB download link (Usb通讯编程.USBForm, opened from mainForm.Commands.cs;
// mainForm.Files.cs sets UsbAddr to the project folder). The controller can't be attached here, so
// this window sends nothing: it shows the project folder a download would send and lists its files.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Usb通讯编程
{
    public class USBForm : Form
    {
        private static USBForm instance;
        private static string usbAddr = "";
        private readonly Label folderLabel = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(4) };
        private readonly ListView fileList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        /// <summary>The one USB window, made again if it was closed.</summary>
        public static USBForm InstanceObject()
        {
            if (instance == null || instance.IsDisposed) instance = new USBForm();
            return instance;
        }

        /// <summary>Project folder a download sends.</summary>
        public static string UsbAddr
        {
            get { return usbAddr; }
            set
            {
                usbAddr = value ?? "";
                if (instance != null && !instance.IsDisposed && instance.Visible) instance.ShowFolder();
            }
        }

        private USBForm()
        {
            Text = "USB下载 (控制器未连接)";
            ClientSize = new System.Drawing.Size(520, 360);
            fileList.Columns.Add("文件", 260);
            fileList.Columns.Add("大小", 90, HorizontalAlignment.Right);
            fileList.Columns.Add("修改时间", 150);
            Controls.Add(fileList);
            Controls.Add(folderLabel);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) ShowFolder();
        }

        private void ShowFolder()
        {
            fileList.Items.Clear();
            // Project paths are built with '\'; try the local separator too.
            string dir = Directory.Exists(usbAddr) ? usbAddr : usbAddr.Replace('\\', Path.DirectorySeparatorChar);
            if (usbAddr.Length == 0)
            {
                folderLabel.Text = "下载文件夹: (未打开工程)";
                return;
            }
            if (!Directory.Exists(dir))
            {
                folderLabel.Text = "下载文件夹: " + usbAddr + "  (不存在)";
                return;
            }
            FileInfo[] files = new DirectoryInfo(dir).GetFiles().OrderBy(f => f.Name, StringComparer.CurrentCultureIgnoreCase).ToArray();
            folderLabel.Text = "下载文件夹: " + usbAddr + "  (" + files.Length + " 个文件)";
            foreach (FileInfo f in files)
                fileList.Items.Add(new ListViewItem(new[] { f.Name, f.Length.ToString("N0"), f.LastWriteTime.ToString("yyyy-MM-dd HH:mm") }));
        }
    }
}
