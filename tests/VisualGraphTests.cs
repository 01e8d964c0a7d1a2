using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using VisualGraph;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The canvas as FormEdit sets it up, with the mouse driven from the test.</summary>
public class Canvas : VisualGraph.VisualGraph
{
    public Canvas()
    {
        Editor.Settle();
        ProductType_Select.ProductType = "M3C";   // the library's tests run as an M-series editor
        QuardShapeTool.Form标识有效 = 1;            // a screen is the active window, as mainForm sets it
        Size = new Size(803, 483);
        Document = new DrawDoc();   // FormEdit.NewFormEdit
        Document.Width = SysPara.Width_kuang;
        Document.Height = SysPara.Height_kuang;
        Document.LineStyle = LineStyle.Default;
        Document.FillStyle = FillStyle.Default;
        Document.FillStyle.FillPattern = FillStyle.FillPatternStyle.Color;
        Document.FillStyle.Color = Color.FromArgb(255, 255, 255);
        BaseDrawTool.CurrentDrawTool = DrawToolEnum.Selection;
    }
    public DrawDoc Doc => Document;
    MouseEventArgs At(int x, int y) => new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
    public void Drag(int x1, int y1, int x2, int y2)
    {
        OnMouseDown(At(x1, y1));
        OnMouseMove(At(x2 - 1, y2));   // two moves: a repeat of the last point is dropped
        OnMouseMove(At(x2, y2));
        OnMouseUp(At(x2, y2));
    }
    public void ClickAt(int x, int y) { OnMouseDown(At(x, y)); OnMouseUp(At(x, y)); }
    public void PaintNow()
    {
        using (var bmp = new Bitmap(803, 483))
        using (var g = Graphics.FromImage(bmp))
            OnPaint(new PaintEventArgs(g, new Rectangle(0, 0, 803, 483)));
    }
    /// <summary>Picks a tool as FormEdit's Command* methods do, then drags it on the canvas.</summary>
    public BaseDrawObject Draw(QuardShapeType type, int x1, int y1, int x2, int y2)
    {
        ((QuardShapeTool)BaseDrawTool.FindTool(DrawToolEnum.QuardShape)).QuardShapType = type;
        BaseDrawTool.CurrentDrawTool = DrawToolEnum.QuardShape;
        Drag(x1, y1, x2, y2);
        return Doc.DrawObjectList.Last();
    }
    public DrawLine DrawLineTool(int x1, int y1, int x2, int y2)
    {
        ((PolyObjectTool)BaseDrawTool.FindTool(DrawToolEnum.PolyObject)).PolyType = PolyType.PolyLine;
        BaseDrawTool.CurrentDrawTool = DrawToolEnum.PolyObject;
        Drag(x1, y1, x2, y2);
        return Doc.DrawObjectList.LastOrDefault() as DrawLine;
    }
}

public class VisualGraphTests
{
    static readonly (QuardShapeType tool, Type cls, int graph, int evt)[] Kinds =
    {
        (QuardShapeType.Rectangle, typeof(DrawRectangle), 3, 0),
        (QuardShapeType.Ellipse, typeof(DrawEllipse), 4, 0),
        (QuardShapeType.Text, typeof(DrawText), 5, 0),
        (QuardShapeType.Button, typeof(DrawButton), 6, 1),
        (QuardShapeType.Picture, typeof(DrawPic), 7, 0),
        (QuardShapeType.Meter, typeof(DrawMeter), 8, EventTypeCode.Meter),
        (QuardShapeType.Curve, typeof(DrawCurve), 9, 0),
        (QuardShapeType.AlarmList, typeof(DrawList), 10, 0),
        (QuardShapeType.ArticleScale, typeof(DrawArticleScale), 11, 0),
        (QuardShapeType.LineEdit, typeof(DrawLineEdit), 12, 2),
        (QuardShapeType.MixProginfo, typeof(DrawMixProginfo), 13, 0),
        (QuardShapeType.MixInput, typeof(DrawMixInput), 14, 0),
        (QuardShapeType.VarButton, typeof(DrawVarButton), 15, 1),
        (QuardShapeType.StateText, typeof(DrawStateText), 16, 0),
        (QuardShapeType.RTC, typeof(DrawRTC), 17, 0),
    };

    /// <summary>Runs the action, closing every message box it shows; returns their texts.</summary>
    static List<string> Messages(Action action)
    {
        var seen = new List<string>();
        var timer = new Timer { Interval = 30 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
            {
                var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                seen.Add((text?.GetValue(f) as string) ?? f.Text);
                f.Close();
            }
        };
        timer.Start();
        try { action(); } finally { timer.Stop(); timer.Dispose(); }
        return seen;
    }

    static BaseDrawQuardShape Q(Canvas c, QuardShapeType t, int x1, int y1, int x2, int y2) =>
        (BaseDrawQuardShape)c.Draw(t, x1, y1, x2, y2);

    [Fact]
    public void EveryKindIsDrawnByDraggingItsTool()
    {
        var c = new Canvas();
        foreach (var k in Kinds)
        {
            var o = Q(c, k.tool, 20, 30, 80, 70);
            Assert.IsType(k.cls, o);
            Assert.Equal((k.graph, k.evt), (o.GraphType, o.EventType));
            Assert.Equal(new Point(20, 30), o.StartPoint);
            // alarm lists and meters do not shrink below their starting size
            var size = k.tool == QuardShapeType.AlarmList ? new Size(380, 150)
                     : k.tool == QuardShapeType.Meter ? new Size(300, 150) : new Size(60, 40);
            Assert.Equal(size, new Size(o.Width, o.Height));
            Assert.Equal(new[] { o }, c.Doc.SelectedDrawObjectList);
            Assert.Equal(DrawToolEnum.Selection, BaseDrawTool.CurrentDrawTool);
        }
        var line = c.DrawLineTool(20, 300, 200, 350);
        Assert.Equal(new[] { new Point(20, 300), new Point(200, 350) }, line.PointList);
        Assert.Equal(GraphTypeCode.Line, line.GraphType);
        // a click with the line tool leaves no empty line behind
        c.DrawLineTool(500, 400, 500, 400);
        Assert.Equal(Kinds.Length + 1, c.Doc.DrawObjectList.Count);
        Assert.Equal(DrawToolEnum.Selection, BaseDrawTool.CurrentDrawTool);
        c.PaintNow();
        Assert.Equal(Enumerable.Range(0, Kinds.Length + 1), c.Doc.DrawObjectList.Select(o => o.PaintOrder));
    }

    [Fact]
    public void SelectMoveAndResizeWithTheMouse()
    {
        var c = new Canvas();
        var r = Q(c, QuardShapeType.Rectangle, 100, 100, 160, 140);
        c.ClickAt(500, 400);
        Assert.Empty(c.Doc.SelectedDrawObjectList);
        c.ClickAt(130, 120);
        Assert.Same(r, c.Doc.LastHitedObject);
        Assert.Equal(new[] { r }, c.Doc.SelectedDrawObjectList);
        c.Drag(130, 120, 160, 150);   // body
        Assert.Equal(new Rectangle(130, 130, 60, 40), r.Rectangle);
        c.Drag(190, 170, 220, 200);   // bottom-right handle
        Assert.Equal(new Rectangle(130, 130, 90, 70), r.Rectangle);
        c.Drag(130, 130, 100, 110);   // top-left handle keeps the opposite corner
        Assert.Equal(new Rectangle(100, 110, 120, 90), r.Rectangle);
    }

    [Fact]
    public void CopyPasteKeepsPropertiesAndStopsAtTheObjectLimit()
    {
        var c = new Canvas();
        var text = (DrawText)c.Draw(QuardShapeType.Text, 10, 10, 60, 40);
        text.Text = "温度"; text.FontSize = 18; text.ForeColor = Color.Red;
        var btn = (DrawButton)c.Draw(QuardShapeType.Button, 100, 10, 180, 40);
        btn.Text = "启动"; btn.ForeColor = Color.Blue;
        var io = (DrawMixInput)c.Draw(QuardShapeType.MixInput, 200, 10, 260, 40);
        io.MonitorInOrOut = InOutMonitorValuesType.输出; io.sumIO = 8; io.sumIOperHori = 2;
        var rtc = (DrawRTC)c.Draw(QuardShapeType.RTC, 300, 10, 360, 40);
        rtc.RTCFormat = RTC_Format.时分秒;
        var edit = (DrawLineEdit)c.Draw(QuardShapeType.LineEdit, 400, 10, 460, 40);
        edit.EditDateTypeName = EditDateType.浮点53;
        var line = c.DrawLineTool(10, 200, 90, 260);
        c.Doc.SelectAll();
        c.Doc.Copy();
        c.Doc.Paste();
        var copies = c.Doc.DrawObjectList.Skip(6).ToList();
        Assert.Equal(c.Doc.DrawObjectList.Take(6).Select(o => o.GetType()), copies.Select(o => o.GetType()));
        Assert.DoesNotContain(copies, o => c.Doc.DrawObjectList.IndexOf(o) < 6);
        var t2 = (DrawText)copies[0];
        Assert.Equal(("温度", 18, Color.Red, new Point(20, 20)), (t2.Text, t2.FontSize, t2.ForeColor, t2.StartPoint));
        var b2 = (DrawButton)copies[1];
        Assert.Equal(("启动", Color.Blue, new Point(110, 20)), (b2.Text, b2.ForeColor, b2.StartPoint));
        var io2 = (DrawMixInput)copies[2];
        Assert.Equal((InOutMonitorValuesType.输出, 8, 2), (io2.MonitorInOrOut, io2.sumIO, io2.sumIOperHori));
        Assert.Equal(RTC_Format.时分秒, ((DrawRTC)copies[3]).RTCFormat);
        Assert.Equal("10000.000", ((DrawLineEdit)copies[4]).Text);
        Assert.Equal(line.PointList, ((DrawLine)copies[5]).PointList);   // lines paste in place

        // the object limit: pasting and drawing stop with one message
        while (c.Doc.DrawObjectList.Count < ProductType_Select.drawObjectListNum)
            c.Doc.DrawObjectList.Add(new DrawRectangle());
        var full = "控件数量已经达到最大值" + ProductType_Select.drawObjectListNum + "个";
        Assert.Equal(new[] { full }, Messages(() => c.Doc.Paste()));
        Assert.Equal(new[] { full }, Messages(() => c.Draw(QuardShapeType.Rectangle, 500, 300, 560, 340)));
        Assert.Equal(new[] { full }, Messages(() => c.DrawLineTool(500, 300, 560, 340)));
        Assert.Equal(ProductType_Select.drawObjectListNum, c.Doc.DrawObjectList.Count);
        Assert.Equal(DrawToolEnum.Selection, BaseDrawTool.CurrentDrawTool);
    }

    [Fact]
    public void DeleteRemovesTheSelectedObjects()
    {
        var c = new Canvas();
        var a = Q(c, QuardShapeType.Rectangle, 10, 10, 60, 40);
        var b = Q(c, QuardShapeType.Ellipse, 100, 100, 160, 140);
        c.ClickAt(20, 20);
        c.Doc.Delete();
        Assert.Equal(new[] { b }, c.Doc.DrawObjectList.Cast<BaseDrawQuardShape>());
        Assert.Empty(c.Doc.SelectedDrawObjectList);
    }

    [Fact]
    public void AlignLinesUpTheSelectionWithItsFirstObject()
    {
        var c = new Canvas();
        var a = Q(c, QuardShapeType.Rectangle, 100, 100, 160, 140);
        var b = Q(c, QuardShapeType.Rectangle, 200, 150, 220, 180);
        var d = Q(c, QuardShapeType.Ellipse, 300, 50, 340, 130);
        var line = c.DrawLineTool(400, 300, 350, 260);
        c.Doc.SelectAll();
        var quads = new[] { a, b, d };
        int Left() => line.PointList.Min(p => p.X);
        int Top() => line.PointList.Min(p => p.Y);
        c.Doc.AlignLeft();
        Assert.All(quads, q => Assert.Equal(100, q.X)); Assert.Equal(100, Left());
        c.Doc.AlignRight();
        Assert.All(quads, q => Assert.Equal(160, q.X + q.Width)); Assert.Equal(160, Left() + 50);
        c.Doc.AlignCenter();
        Assert.All(quads, q => Assert.Equal(130, q.X + q.Width / 2)); Assert.Equal(130, Left() + 25);
        c.Doc.AlignTop();
        Assert.All(quads, q => Assert.Equal(100, q.Y)); Assert.Equal(100, Top());
        c.Doc.AlignBottom();
        Assert.All(quads, q => Assert.Equal(140, q.Y + q.Height)); Assert.Equal(140, Top() + 40);
        c.Doc.AlignMiddle();
        Assert.All(quads, q => Assert.Equal(120, q.Y + q.Height / 2)); Assert.Equal(120, Top() + 20);
        Assert.Equal(new Rectangle(100, 100, 60, 40), a.Rectangle);   // the first one stays
    }

    [Fact]
    public void BringForwardAndSendBackwardChangeWhichObjectIsOnTop()
    {
        var c = new Canvas();
        var a = Q(c, QuardShapeType.Rectangle, 100, 100, 160, 140);
        var b = Q(c, QuardShapeType.Rectangle, 130, 120, 190, 160);
        BaseDrawObject Top() { c.ClickAt(700, 400); c.ClickAt(150, 130); return c.Doc.SelectedDrawObjectList.Single(); }
        Assert.Same(b, Top());
        c.Doc.Select(a);
        Assert.True(c.Doc.MoveSelectionToBack());    // the editor's 置前
        Assert.Same(a, Top());
        Assert.True(c.Doc.MoveSelectionToFront());   // the editor's 置后 (a is still selected)
        Assert.Same(b, Top());
        c.Doc.Select(null);
        Assert.False(c.Doc.MoveSelectionToBack());
    }

    [Fact]
    public void LockedObjectsCannotBeMovedOrResized()
    {
        var c = new Canvas();
        var r = Q(c, QuardShapeType.Rectangle, 100, 100, 160, 140);
        c.Doc.LockSelected();
        Assert.True(c.Doc.Get_LockSelected());
        c.Drag(130, 120, 200, 200);
        c.Drag(160, 140, 300, 300);
        Assert.Equal(new Rectangle(100, 100, 60, 40), r.Rectangle);
        c.PaintNow();   // locked handles are drawn crossed
        c.Doc.UnLockSelected();
        Assert.False(c.Doc.Get_LockSelected());
        c.Drag(130, 120, 140, 130);
        Assert.Equal(new Point(110, 110), r.StartPoint);
    }

    [Fact]
    public void ScreenSavedAndLoadedAsFormEditDoesKeepsObjectsColoursAndLineStyles()
    {
        var c = new Canvas();
        foreach (var k in Kinds) c.Draw(k.tool, 20, 30, 80, 70);
        var rect = (DrawRectangle)c.Doc.DrawObjectList[0];
        rect.FillColor = Color.FromArgb(12, 34, 56); rect.LineColor = Color.Orange;
        rect.LineWidth = 3; rect.DashStyle = DashStyle.Dash; rect.Move(Point.Empty, new Point(5, 7));
        var text = (DrawText)c.Doc.DrawObjectList[2];
        text.Text = "压力"; text.ForeColor = Color.FromArgb(200, 100, 0);
        var line = c.DrawLineTool(50, 300, 250, 320);
        line.SingleLineColor = Color.Green; line.DashStyle = DashStyle.Dot;
        c.PaintNow();

        string file = Path.GetTempFileName();
        var xm = new XmlSerializer(typeof(DrawDoc));   // FormEdit.CommandSave / CommandOpen
        using (var sw = new StreamWriter(file, false, Encoding.GetEncoding("gb2312")))
            xm.Serialize(sw, c.Doc);
        var loaded = new Canvas();
        using (var fs = new FileStream(file, FileMode.Open))
        using (var reader = XmlReader.Create(fs))
            loaded.Document = (DrawDoc)xm.Deserialize(reader);
        File.Delete(file);

        var objs = loaded.Doc.DrawObjectList;
        Assert.Equal(c.Doc.DrawObjectList.Select(o => o.GetType()), objs.Select(o => o.GetType()));
        Assert.Equal(c.Doc.DrawObjectList.Select(o => o.GraphType), objs.Select(o => o.GraphType));
        var r2 = (DrawRectangle)objs[0];
        Assert.Equal(new Rectangle(25, 37, 60, 40), r2.Rectangle);
        Assert.Equal((Color.FromArgb(12, 34, 56).ToArgb(), Color.Orange.ToArgb()), (r2.FillColor.ToArgb(), r2.LineColor.ToArgb()));
        Assert.Equal((3, DashStyle.Dash, Color.Orange.ToArgb()), (r2.LineStyle.Width, r2.LineStyle.DashStyle, r2.LineStyle.Color2.ToArgb()));
        Assert.Equal(Color.FromArgb(12, 34, 56).ToArgb(), r2.FillStyle.Color.ToArgb());
        var t2 = (DrawText)objs[2];
        Assert.Equal(("压力", Color.FromArgb(200, 100, 0).ToArgb()), (t2.Text, t2.ForeColor.ToArgb()));
        var l2 = (DrawLine)objs.Last();
        Assert.Equal(line.PointList, l2.PointList);
        Assert.Equal((Color.Green.ToArgb(), DashStyle.Dot), (l2.LineStyle.Color2.ToArgb(), l2.LineStyle.DashStyle));
        Assert.Equal(Color.White.ToArgb(), loaded.Doc.FillStyle.Color.ToArgb());
        loaded.PaintNow();

        // the document's own attribute format (SaveToXml / LoadFromXml) keeps them too
        file = Path.GetTempFileName();
        c.Doc.SaveToXml(file);
        var again = new DrawDoc();
        again.LoadFromXml(file);
        File.Delete(file);
        var t3 = (DrawText)again.DrawObjectList[2];
        var l3 = (DrawLine)again.DrawObjectList.Last();
        Assert.Equal(("压力", Color.FromArgb(200, 100, 0)), (t3.Text, t3.ForeColor));
        Assert.Equal(((DrawButton)c.Doc.DrawObjectList[3]).ForeColor, ((DrawButton)again.DrawObjectList[3]).ForeColor);
        Assert.Equal((Color.Green, DashStyle.Dot, 1, 255), (l3.LineStyle.Color2, l3.LineStyle.DashStyle, l3.LineStyle.Width, l3.LineStyle.Alpha));
        Assert.Equal(line.PointList, l3.PointList);
    }

    // ---- rules the jobs rest on ----

    [Fact]
    public void SettersKeepTheLastValidValue()
    {
        var r = new DrawRectangle { X = 100, Y = 100, Width = 60, Height = 40, Alpha = 100, FillAlpha = 50 };
        r.X = -1; r.X = 796; r.Y = -1; r.Y = SysPara.Height_kuang + 1;
        r.Width = 0; r.Width = SysPara.Width_kuang + 1; r.Height = -5; r.Height = SysPara.Height_kuang + 1;
        r.Alpha = 256; r.Alpha = -1; r.FillAlpha = 300;
        Assert.Equal((100, 100, 60, 40, 100, 50), (r.X, r.Y, r.Width, r.Height, r.Alpha, r.FillAlpha));
        Assert.Equal((100, 50), (r.LineStyle.Alpha, r.FillStyle.FillAlpha));
        r.X = 795;
        Assert.Equal(795, r.X);

        var t = new DrawText { ZhengShu = 7, XiaoShu = 2 };
        t.XiaoShu = 3; t.XiaoShu = -1; t.ZhengShu = 10;
        Assert.Equal((7, 2), (t.ZhengShu, t.XiaoShu));

        var b = new DrawButton { Width = 80, Height = 30, PermissionTimes = 5 };
        b.PermissionTimes = 0; b.PermissionTimes = 99999;
        b.CornerRadius = 15; b.CornerRadius = 16; b.CornerRadius = 1;
        Assert.Equal((5, 15), (b.PermissionTimes, b.CornerRadius));

        var io = new DrawMixInput { sumIO = 1000, spaceHorizontal = 1000, spaceVertical = 1000, diameter = 1000 };
        Assert.Equal((SysPara.N_MAX_XIN, SysPara.Width / 2, SysPara.Height / 2, SysPara.Height / 2),
                     (io.sumIO, io.spaceHorizontal, io.spaceVertical, io.diameter));
        io.MonitorInOrOut = InOutMonitorValuesType.输出;
        Assert.Equal(SysPara.N_MAX_LOCAL_XOUT, io.sumIO);

        var p = new DrawMixProginfo { nTaskDis = 20 };
        p.nTaskDis = 21; p.nTaskDis = -1;
        Assert.Equal(20, p.nTaskDis);
    }

    [Fact]
    public void FontSizesSnapToTheControllerFonts()
    {
        foreach (var o in new object[] { new DrawText(), new DrawStateText(), new DrawButton(), new DrawLineEdit(), new DrawMixProginfo(), new DrawRTC() })
        {
            var size = o.GetType().GetProperty("FontSize");
            var font = o.GetType().GetProperty("Font");
            var choice = o.GetType().GetProperty("MFontTc55");
            size.SetValue(o, 24);
            foreach (var bad in new[] { 5, 401 }) size.SetValue(o, bad);
            Assert.Equal((24, 24f, FontTC55C.字体32), ((int)size.GetValue(o), ((Font)font.GetValue(o)).Size, (FontTC55C)choice.GetValue(o)));
            choice.SetValue(o, FontTC55C.字体48);
            Assert.Equal(36, (int)size.GetValue(o));
            size.SetValue(o, 20);   // not a controller font
            Assert.Equal((12, FontTC55C.字体16), ((int)size.GetValue(o), (FontTC55C)choice.GetValue(o)));
        }
        var io = new DrawMixInput { FontSize = 18 };
        Assert.Equal(FontTC55C.字体24, io.MFontTc55);
    }

    [Fact]
    public void RangeSettersWarnAndKeepTheOldValue()
    {
        var m = new DrawMeter();
        var shown = Messages(() =>
        {
            m.Max = 0;            // equal to Min
            m.MainScale = 1;
            m.DeputyScale = 0;
            m.MaxDuiYing = 50; m.MinDuiYing = 50;
            m.MostLeftName = 30; m.MostRightName = 30;
            m.MaxPercentName = 80; m.MinPercentName = 90;
        });
        Assert.Equal(6, shown.Count);
        Assert.Equal((100, 10, 5), (m.Max, m.MainScale, m.DeputyScale));
        Assert.Equal((50, 0, 30, 0, 80u, 0u), (m.MaxDuiYing, m.MinDuiYing, m.MostLeftName, m.MostRightName, m.MaxPercentName, m.MinPercentName));
    }

    [Fact]
    public void OnlyOneAlarmListIsCountedPerScreen()
    {
        // FormEdit.CommandAlarmlist refuses a second list while AlamListjudg >= 1
        var c = new Canvas();
        Q(c, QuardShapeType.Rectangle, 10, 10, 60, 40);
        c.PaintNow();
        Assert.Equal(0, c.Doc.AlamListjudg);
        Q(c, QuardShapeType.AlarmList, 100, 100, 200, 200);
        c.PaintNow();
        Assert.True(c.Doc.AlamListjudg >= 1);
        Assert.Equal(0, new Canvas().Doc.AlamListjudg);
        c.Doc.Delete();   // the list is selected
        Assert.Equal(0, c.Doc.AlamListjudg);
        c.PaintNow();
        Assert.Equal(0, c.Doc.AlamListjudg);
    }

    [Fact]
    public void ObjectsStayOnTheControllerScreen()
    {
        var c = new Canvas();
        var r = Q(c, QuardShapeType.Rectangle, 700, 400, 760, 440);
        c.Drag(730, 420, 900, 600);
        Assert.Equal((SysPara.Width - 1, SysPara.Height - 1), (r.X + r.Width, r.Y + r.Height));
        c.Drag(r.X + 5, r.Y + 5, -200, -200);
        Assert.Equal(Point.Empty, r.StartPoint);
        var line = c.DrawLineTool(100, 100, 900, 700);   // the mouse is held to the screen
        Assert.Equal(new Point(SysPara.Width - 1, SysPara.Height - 1), line.PointList[1]);
        c.Drag(450, 290, 500, 340);   // the line keeps its shape against the edge
        Assert.Equal(new[] { new Point(100, 100), new Point(SysPara.Width - 1, SysPara.Height - 1) }, line.PointList);
        var e = (DrawEllipse)c.Draw(QuardShapeType.Ellipse, 10, 10, 60, 40);
        e.Width = 300; e.X = 700;
        c.PaintNow();
        Assert.Equal(SysPara.Width - 1, e.X + e.Width);
    }

    [Fact]
    public void TextKindsShowFullWidthCharactersHalfWidth()
    {
        var c = new Canvas();
        var t = (DrawText)c.Draw(QuardShapeType.Text, 10, 10, 60, 40);
        var s = (DrawStateText)c.Draw(QuardShapeType.StateText, 10, 100, 60, 140);
        var b = (DrawButton)c.Draw(QuardShapeType.Button, 10, 200, 60, 240);
        t.Text = s.Text = b.Text = "ＡＢ１２　！～中";
        c.PaintNow();
        Assert.All(new[] { t.Text, s.Text, b.Text }, x => Assert.Equal("AB12 !~中", x));
        Assert.True(t.Width > 0 && t.Height > 0);
    }

    [Fact]
    public void ClockShowsTheCurrentTimeInItsFormat()
    {
        var c = new Canvas();
        var rtc = (DrawRTC)c.Draw(QuardShapeType.RTC, 10, 10, 60, 40);
        Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", rtc.TimeText);
        Assert.InRange(DateTime.Parse(rtc.TimeText), DateTime.Now.AddSeconds(-2), DateTime.Now);
        c.PaintNow();
        int wide = rtc.Width;
        rtc.RTCFormat = RTC_Format.时分秒;
        Assert.Matches(@"^\d\d:\d\d:\d\d$", rtc.TimeText);
        c.PaintNow();
        Assert.True(rtc.Width < wide);
    }

    [Fact]
    public void PictureShowsABlankPlaceholderUntilAFileIsChosen()
    {
        var c = new Canvas();
        var pic = (DrawPic)c.Draw(QuardShapeType.Picture, 10, 10, 200, 200);
        c.PaintNow();   // M series: the picture takes its image's size
        Assert.Equal(new Size(48, 48), new Size(pic.Width, pic.Height));
        var img = pic.TheImage;
        Assert.Equal(Color.White.ToArgb(), img.GetPixel(24, 24).ToArgb());
    }
}
