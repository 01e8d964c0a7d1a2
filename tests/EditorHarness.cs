using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using iScadaEdit;

/// <summary>Starts the editor as Program does and drives its own handlers and dialogs.</summary>
static class Editor
{
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    /// <summary>The main window through Program's own start path, shown; the static lists start empty.</summary>
    public static mainForm Start()
    {
        Settle();
        mainForm.editFormList.Clear();
        mainForm.DeviceFormList.Clear();
        // A closed editor's Application.Idle handler would go on acting on its disposed windows.
        var driver = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetField("driver", All).GetValue(null);
        var idle = driver.GetType().GetField("Idle", All);
        foreach (Delegate d in ((Delegate)idle.GetValue(driver))?.GetInvocationList() ?? new Delegate[0])
            if (d.Target is mainForm old && old.IsDisposed)
                idle.SetValue(driver, Delegate.Remove((Delegate)idle.GetValue(driver), d));
        var main = (mainForm)typeof(mainForm).Assembly.GetType("iScadaEdit.Program").GetMethod("CreateMainForm", All).Invoke(null, null);
        main.Show();
        Application.DoEvents();
        return main;
    }

    /// <summary>The folder of the tests' projects.</summary>
    public static readonly string Projects = Path.Combine(Path.GetTempPath(), "iScadaProjects");

    /// <summary>A new project Projects/name through 新建 and FormNewProject, in the given editor or a new one; an earlier folder of that name is removed first.</summary>
    public static mainForm NewProject(string name, mainForm main = null)
    {
        if (Directory.Exists(Path.Combine(Projects, name))) Directory.Delete(Path.Combine(Projects, name), true);
        main = main ?? Start();
        Dialogs(() => Click(main, "toolStripButtonNew_Click"), f =>
        {
            if (!(f is FormNewProject)) return;
            Get<TextBox>(f, "textBox1").Text = Projects;
            Get<TextBox>(f, "textBox2").Text = name;
            f.DialogResult = DialogResult.OK;
        });
        return main;
    }

    /// <summary>Opens a project file through 打开 (是 to closing the open one), typing its path into Mono's file dialog.</summary>
    public static void Open(mainForm main, string zt, params string[] expected) => Dialogs(() => Click(main, "toolStripButtonOpen_Click"), f =>
    {
        if (f.GetType().Name == "DialogForm") PickFile(f, zt);
        else f.DialogResult = DialogResult.Yes;
    }, expected);

    /// <summary>
    /// Runs the finalizers now, while no window is being drawn: libgdiplus frees fonts through fontconfig,
    /// which crashes when a font's finalizer runs at the same time as drawing.
    /// </summary>
    public static void Settle()
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }

    public static object Call(object o, string method, params object[] args)
    {
        try { return o.GetType().GetMethod(method, All).Invoke(o, args); }
        catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
    }

    /// <summary>Runs a click handler of the main window, as the menu or button does.</summary>
    public static void Click(mainForm main, string handler) => Call(main, handler, main, EventArgs.Empty);

    public static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, All).GetValue(o);

    public static void Set(object o, string field, object value) => o.GetType().GetField(field, All).SetValue(o, value);

    /// <summary>Types a path into Mono's file dialog and presses its Open button.</summary>
    public static void PickFile(Form dialog, string path)
    {
        var all = dialog.Controls.Cast<Control>().ToList();
        all.First(c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = path;
        all.OfType<Button>().First(b => b.Text == "Open").PerformClick();
    }

    /// <summary>
    /// Runs the action; every modal window it opens meanwhile is handed to answer (which fills it and sets
    /// its DialogResult), or else closed. The message boxes shown must be the expected texts, in order.
    /// </summary>
    public static void Dialogs(System.Action action, System.Action<Form> answer = null, params string[] expected)
    {
        var seen = new List<string>();
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                var text = f.GetType().GetField("msgbox_text", All);
                if (text != null) seen.Add((string)text.GetValue(f));
                if (answer != null) answer(f);
                if (f.Visible && f.DialogResult == DialogResult.None) f.Close();
            }
        };
        timer.Start();
        try { action(); } finally { timer.Stop(); timer.Dispose(); }
        Xunit.Assert.Equal(expected, seen);
    }
}
