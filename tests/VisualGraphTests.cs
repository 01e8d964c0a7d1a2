/*
 * Runs the VisualGraph editor canvas without a window, under xUnit. Canvas sets up a document and
 * tool state, passes built left-button mouse events to the protected OnMouseDown, OnMouseMove and
 * OnMouseUp handlers, and paints into an offscreen bitmap by calling OnPaint directly. Each test
 * draws objects through the same tool selection the editor uses. It then checks document state
 * (selection, geometry, copies, counts) or reads sampled pixels. The canvas changes static members
 * such as CurrentDrawTool, ProductType and Form标识有效, so the assembly attribute turns off parallel
 * test runs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using VisualGraph;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The canvas as FormEdit sets it up, with the mouse driven from the test.</summary>
public class Canvas : VisualGraph.VisualGraph
{
    /// <summary>
    /// The statics are set before Document is built, and the document's size comes from SysPara's
    /// frame dimensions, not from the control's Size.
    /// </summary>
    public Canvas()
    {
        Editor.Settle();
        ProductType_Select.ProductType = "M3C";   // the library's tests run as an M-series editor
        QuardShapeTool.Form标识有效 = 1;            // a screen is the active window, as mainForm sets it
        // This is the same 803 x 483 area that Shot paints into.
        Size = new Size(803, 483);
        Document = new DrawDoc();   // FormEdit.NewFormEdit
        Document.Width = SysPara.Width_kuang;
        Document.Height = SysPara.Height_kuang;
        Document.LineStyle = LineStyle.Default;
        Document.FillStyle = FillStyle.Default;
        Document.FillStyle.FillPattern = FillStyle.FillPatternStyle.Color;
        Document.FillStyle.Color = Color.FromArgb(255, 255, 255);
        // Clicks and drags act as selection until Draw or DrawLineTool picks another tool.
        BaseDrawTool.CurrentDrawTool = DrawToolEnum.Selection;
    }
    /// <summary>
    /// Doc is a read-only alias of Document, used by the tests.
    /// </summary>
    public DrawDoc Doc => Document;
    /// <summary>
    /// Every built event is one left click with zero wheel delta.
    /// </summary>
    MouseEventArgs At(int x, int y) => new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
    public void Drag(int x1, int y1, int x2, int y2)
    {
        OnMouseDown(At(x1, y1));
        OnMouseMove(At(x2 - 1, y2));   // two moves: a repeat of the last point is dropped
        OnMouseMove(At(x2, y2));
        // The release happens at the last move point, so letting go adds no extra displacement.
        OnMouseUp(At(x2, y2));
    }
    /// <summary>
    /// A click at one point with no move in between. Per the first test, clicking empty canvas
    /// clears the selection and clicking a shape selects it.
    /// </summary>
    public void ClickAt(int x, int y) { OnMouseDown(At(x, y)); OnMouseUp(At(x, y)); }
    /// <summary>
    /// Paints and throws the bitmap away. Tests use it where painting changes object state: the
    /// alarm-list count, clamping, or the lamps-per-row value.
    /// </summary>
    public void PaintNow() { using (Shot()) { } }
    /// <summary>Paints the canvas into a new picture.</summary>
    public Bitmap Shot()
    {
        // The caller owns the returned bitmap, and the tests dispose it with using.
        var bmp = new Bitmap(803, 483);
        using (var g = Graphics.FromImage(bmp))
            OnPaint(new PaintEventArgs(g, new Rectangle(0, 0, 803, 483)));
        return bmp;
    }
    /// <summary>Picks a tool as FormEdit's Command* methods do, then drags it on the canvas.</summary>
    public BaseDrawObject Draw(QuardShapeType type, int x1, int y1, int x2, int y2)
    {
        ((QuardShapeTool)BaseDrawTool.FindTool(DrawToolEnum.QuardShape)).QuardShapeType = type;
        // The shape type is set on the tool instance from FindTool before that tool becomes
        // current, and the tool keeps that type afterwards.
        BaseDrawTool.CurrentDrawTool = DrawToolEnum.QuardShape;
        Drag(x1, y1, x2, y2);
        // Last() is the new object only if the drag added one. At the object limit nothing is
        // added, and this returns the entry that was already last.
        return Doc.DrawObjectList.Last();
    }
    public DrawLine DrawLineTool(int x1, int y1, int x2, int y2)
    {
        ((PolyObjectTool)BaseDrawTool.FindTool(DrawToolEnum.PolyObject)).PolyType = PolyType.PolyLine;
        BaseDrawTool.CurrentDrawTool = DrawToolEnum.PolyObject;
        Drag(x1, y1, x2, y2);
        // Returns null when the last object is not a DrawLine, for example when the limit refuses
        // the new line.
        return Doc.DrawObjectList.LastOrDefault() as DrawLine;
    }
}

public class VisualGraphTests
{
    /// <summary>
    /// The cast throws if the drawn object is not a BaseDrawQuardShape.
    /// </summary>
    static BaseDrawQuardShape Q(Canvas c, QuardShapeType t, int x1, int y1, int x2, int y2) =>
        (BaseDrawQuardShape)c.Draw(t, x1, y1, x2, y2);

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
        // The body drag shifts by (+30, +30): (100, 100, 60, 40) becomes (130, 130, 60, 40).
        Assert.Equal(new Rectangle(130, 130, 60, 40), r.Rectangle);
        // The handle sits at (130 + 60, 130 + 40) = (190, 170).
        c.Drag(190, 170, 220, 200);   // bottom-right handle
        // Moving the handle by (+30, +30) grows the size to 90 x 70 and keeps the origin.
        Assert.Equal(new Rectangle(130, 130, 90, 70), r.Rectangle);
        c.Drag(130, 130, 100, 110);   // top-left handle keeps the opposite corner
        // The right edge stays at 220 and the bottom at 200, so width = 220 - 100 = 120 and height
        // = 200 - 110 = 90.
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
        var meter = (DrawMeter)c.Draw(QuardShapeType.Meter, 300, 200, 600, 350);
        meter.Max = 200; meter.Min = 20; meter.MainScale = 4; meter.DeputyScale = 2;
        c.Draw(QuardShapeType.Picture, 500, 10, 560, 40);   // no image chosen yet
        c.Doc.SelectAll();
        c.Doc.Copy();
        Editor.Dialogs(() => c.Doc.Paste());
        // Eight objects were drawn: text, button, io, rtc, edit, line, meter and picture. Paste
        // appends their copies after them in the same order.
        var copies = c.Doc.DrawObjectList.Skip(8).ToList();
        Assert.Equal(c.Doc.DrawObjectList.Take(8).Select(o => o.GetType()), copies.Select(o => o.GetType()));
        // No copy is found among the first eight entries, so Paste added new objects rather than
        // the originals.
        Assert.DoesNotContain(copies, o => c.Doc.DrawObjectList.IndexOf(o) < 8);
        var t2 = (DrawText)copies[0];
        // Shapes paste offset by 10 in each direction: the text drawn at (10, 10) lands at (20,
        // 20).
        Assert.Equal(("温度", 18, Color.Red, new Point(20, 20)), (t2.Text, t2.FontSize, t2.ForeColor, t2.StartPoint));
        var b2 = (DrawButton)copies[1];
        // The button drawn at (100, 10) likewise lands at (110, 20).
        Assert.Equal(("启动", Color.Blue, new Point(110, 20)), (b2.Text, b2.ForeColor, b2.StartPoint));
        var io2 = (DrawMixInput)copies[2];
        Assert.Equal((InOutMonitorValuesType.输出, 8, 2), (io2.MonitorInOrOut, io2.sumIO, io2.sumIOperHori));
        Assert.Equal(RTC_Format.时分秒, ((DrawRTC)copies[3]).RTCFormat);
        Assert.Equal("10000.000", ((DrawLineEdit)copies[4]).Text);
        Assert.Equal(line.PointList, ((DrawLine)copies[5]).PointList);   // lines paste in place
        var m2 = (DrawMeter)copies[6];
        Assert.Equal((200, 20, 4, 2), (m2.Max, m2.Min, m2.MainScale, m2.DeputyScale));

        // the object limit: pasting and drawing stop with one message
        while (c.Doc.DrawObjectList.Count < ProductType_Select.drawObjectListNum)
            c.Doc.DrawObjectList.Add(new DrawRectangle());
        // The expected message is built from the limit itself, so it follows drawObjectListNum
        // whatever its value.
        var full = "控件数量已经达到最大值" + ProductType_Select.drawObjectListNum + "个";
        // Each of the three refused actions is expected to raise this one message.
        Editor.Dialogs(() => c.Doc.Paste(), null, full);
        Editor.Dialogs(() => c.Draw(QuardShapeType.Rectangle, 500, 300, 560, 340), null, full);
        Editor.Dialogs(() => c.DrawLineTool(500, 300, 560, 340), null, full);
        // The count stays exactly at the limit, so neither paste nor drawing added anything.
        Assert.Equal(ProductType_Select.drawObjectListNum, c.Doc.DrawObjectList.Count);
        // A refused draw leaves the selection tool current.
        Assert.Equal(DrawToolEnum.Selection, BaseDrawTool.CurrentDrawTool);
    }

    [Fact]
    public void StyledShapesPasteAsTheirKindWithTheirStyles()
    {
        var c = new Canvas();
        var e = (DrawEllipse)c.Draw(QuardShapeType.Ellipse, 10, 10, 60, 40);
        e.FillColor = Color.Red; e.LineColor = Color.Blue; e.LineWidth = 3;
        var r = (DrawRectangle)c.Draw(QuardShapeType.Rectangle, 400, 10, 460, 40);
        r.FillColor = Color.Red; r.LineColor = Color.Blue; r.LineWidth = 3;
        var line = c.DrawLineTool(100, 100, 160, 140);
        line.SingleLineColor = Color.Red; line.LineWidth = 4;
        // These two objects are added straight to the list without a tool, so paste is also
        // checked on objects that were never drawn with the mouse.
        c.Doc.DrawObjectList.Add(new DrawEllipse(LineStyle.Default, new Point(200, 10), 50, 30, FillStyle.Default));
        c.Doc.DrawObjectList.Add(new DrawPolygon(new[] { new Point(300, 10), new Point(350, 10), new Point(320, 50) }));
        c.Doc.SelectAll();
        c.Doc.Copy();
        c.Doc.Paste();
        var copies = c.Doc.DrawObjectList.Skip(5).ToList();
        // The order follows the originals: ellipse, rectangle, line, ellipse, polygon. Both
        // ellipses carry the same code, 4, so each copy keeps its kind.
        Assert.Equal(new[] { 4, 3, 1, 4, 2 }, copies.Select(o => o.GraphType));
        foreach (var q in copies.Take(2).Cast<BaseDrawQuardShape>())
            Assert.Equal((Color.Red, Color.Blue, 3), (q.FillStyle.Color, q.LineStyle.Color2, q.LineStyle.Width));
        var l2 = (DrawLine)copies[2];
        Assert.Equal((Color.Red, 4), (l2.LineStyle.Color2, l2.LineStyle.Width));
    }

    [Fact]
    public void ALineDrawsItsJoinAndCustomCaps()
    {
        // The line is built directly and never placed on a canvas. It has a 20 px width, flat caps
        // with arrow caps on top, and a bevel join at the apex (100, 50).
        var line = new DrawLine(new LineStyle { Width = 20 }, LineCap.Flat, LineCap.Flat,
            new AdjustableArrowCap(2, 2), new AdjustableArrowCap(2, 2), LineJoin.Bevel);
        line.PointList.AddRange(new[] { new Point(20, 150), new Point(100, 50), new Point(180, 150) });
        using (var bmp = new Bitmap(200, 200))
        {
            using (var g = Graphics.FromImage(bmp)) line.Draw(g);
            // A new bitmap starts fully transparent. A mitred join would reach past the apex, but
            // 12 px above it the bevel leaves the pixel untouched.
            Assert.Equal(0, bmp.GetPixel(100, 38).A);   // bevelled, not mitred
            Assert.NotEqual(0, bmp.GetPixel(151, 135).A);   // inside the arrow, outside the 20 px line
        }
    }

    [Fact]
    public void AShapeReadsBackItsLineAndFillStylesFromXml()
    {
        var c = new Canvas();
        var e = Q(c, QuardShapeType.Ellipse, 10, 10, 60, 40);
        e.LineColor = Color.Red; e.LineWidth = 3; e.FillColor = Color.Blue;
        // A fixed file name in the temp folder, overwritten on every run.
        string file = Path.Combine(Path.GetTempPath(), "shapes.xml");
        c.Doc.SaveToXml(file);
        c.Doc.LoadFromXml(file);
        // Single() shows that loading replaced the list rather than appending to it.
        var back = (DrawEllipse)c.Doc.DrawObjectList.Single();
        // ToArgb is compared because Color equality also compares whether a color is named, and
        // colors read back from XML may not be named.
        Assert.Equal((Color.Red.ToArgb(), 3, Color.Blue.ToArgb()), (back.LineStyle.Color2.ToArgb(), back.LineStyle.Width, back.FillStyle.Color.ToArgb()));
    }

    [Fact]
    public void AlignLinesUpTheSelectionWithItsFirstObject()
    {
        var c = new Canvas();
        var a = Q(c, QuardShapeType.Rectangle, 100, 100, 160, 140);
        var b = Q(c, QuardShapeType.Rectangle, 200, 150, 220, 180);
        var d = Q(c, QuardShapeType.Ellipse, 300, 50, 340, 130);
        // The line is drawn right to left and upwards, so its box is left 350, top 260, 50 wide
        // and 40 high. Left() and Top() take the minimum over its points.
        var line = c.DrawLineTool(400, 300, 350, 260);
        c.Doc.SelectAll();
        var quads = new[] { a, b, d };
        int Left() => line.PointList.Min(p => p.X);
        int Top() => line.PointList.Min(p => p.Y);
        c.Doc.AlignLeft();
        Assert.All(quads, q => Assert.Equal(100, q.X)); Assert.Equal(100, Left());
        c.Doc.AlignRight();
        // Right edges move to a's right edge, 100 + 60 = 160. For the line, 110 + 50 = 160.
        Assert.All(quads, q => Assert.Equal(160, q.X + q.Width)); Assert.Equal(160, Left() + 50);
        c.Doc.AlignCenter();
        // Centres move to 100 + 60 / 2 = 130. The line's left lands at 130 - 25 = 105.
        Assert.All(quads, q => Assert.Equal(130, q.X + q.Width / 2)); Assert.Equal(130, Left() + 25);
        c.Doc.AlignTop();
        Assert.All(quads, q => Assert.Equal(100, q.Y)); Assert.Equal(100, Top());
        c.Doc.AlignBottom();
        // Bottoms move to 100 + 40 = 140. The line's top lands at 100.
        Assert.All(quads, q => Assert.Equal(140, q.Y + q.Height)); Assert.Equal(140, Top() + 40);
        c.Doc.AlignMiddle();
        // Middles move to 100 + 40 / 2 = 120, the line's top to 100.
        Assert.All(quads, q => Assert.Equal(120, q.Y + q.Height / 2)); Assert.Equal(120, Top() + 20);
        Assert.Equal(new Rectangle(100, 100, 60, 40), a.Rectangle);   // the first one stays
    }

    [Fact]
    public void LockedObjectsCannotBeMovedOrResized()
    {
        var c = new Canvas();
        var r = Q(c, QuardShapeType.Rectangle, 100, 100, 160, 140);
        // The newly drawn shape is still selected, so it is the one locked.
        c.Doc.LockSelected();
        Assert.True(c.Doc.Get_LockSelected());
        c.Drag(130, 120, 200, 200);
        // This starts on the bottom-right handle at (160, 140).
        c.Drag(160, 140, 300, 300);
        Assert.Equal(new Rectangle(100, 100, 60, 40), r.Rectangle);
        c.Doc.UnLockSelected();
        Assert.False(c.Doc.Get_LockSelected());
        c.Drag(130, 120, 140, 130);
        // Once unlocked, a (+10, +10) drag moves the start from (100, 100) to (110, 110).
        Assert.Equal(new Point(110, 110), r.StartPoint);
    }

    [Fact]
    public void IoLampsAreNumberedOnceEachAndZeroPerRowIsRefused()
    {
        var c = new Canvas();
        var io = (DrawMixInput)c.Draw(QuardShapeType.MixInput, 100, 100, 160, 140);
        io.sumIO = 10; io.sumIOperHori = 4;   // rows of 4, 4 and 2 lamps, 20 px apart
        // Clicking empty canvas deselects the object, so no handles appear in the shots.
        c.ClickAt(700, 450);
        // Compares one 20 x 20 block pixel by pixel: k % 20 is the column offset and k / 20 the
        // row offset.
        bool Same(Bitmap a, int ax, int ay, Bitmap b, int bx, int by) => Enumerable.Range(0, 400)
            .All(k => a.GetPixel(ax + k % 20, ay + k / 20).ToArgb() == b.GetPixel(bx + k % 20, by + k / 20).ToArgb());
        using (var rows = c.Shot())
        {
            io.HorizontalOrVertical = HorizontalOrVerticalType.竖向圆形;   // numbered down the columns: 1-3, 4-6, 7-8, 9-10
            using (var columns = c.Shot())
                Assert.True(Same(columns, 160, 120, rows, 120, 140));    // lamp 10
        }
        io.sumIOperHori = 0;   // as typed into the property pane
        c.PaintNow();
        // Zero is turned back to the previous 4 by the time a paint completes.
        Assert.Equal(4, io.sumIOperHori);
    }

    [Fact]
    public void ACanvasSmallerThanTheScreenScrollsToItsLastPixel()
    {
        // The object initializer runs after the constructor, so this Size replaces the 803 x 483
        // set there.
        var c = new Canvas { Size = new Size(400, 300) };   // a window smaller than the screen
        Assert.Equal(new Size(400, 300), c.Size);
        var h = c.Controls.OfType<HScrollBar>().Single();
        var v = c.Controls.OfType<VScrollBar>().Single();
        // OnKeyDown is protected on the scroll bars, so it is invoked by name through Editor.Call.
        Editor.Call(h, "OnKeyDown", new KeyEventArgs(Keys.End));   // the user scrolls to the end
        Editor.Call(v, "OnKeyDown", new KeyEventArgs(Keys.End));
        // The last client pixel before the scroll bars maps to the document's last pixel, (Width -
        // 1, Height - 1).
        Assert.Equal(new Point(c.Doc.Width - 1, c.Doc.Height - 1), c.ClientToDocument(new Point(h.Width - 1, v.Height - 1)));
    }

    // ---- rules the jobs rest on ----

    [Fact]
    public void SettersKeepTheLastValidValue()
    {
        var r = new DrawRectangle { X = 100, Y = 100, Width = 60, Height = 40, Alpha = 100, FillAlpha = 50 };
        // Each of these values is refused and the previous one kept. Note that 796 is refused here
        // while 795 is accepted below.
        r.X = -1; r.X = 796; r.Y = -1; r.Y = SysPara.Height_kuang + 1;
        r.Width = 0; r.Width = SysPara.Width_kuang + 1; r.Height = -5; r.Height = SysPara.Height_kuang + 1;
        r.Alpha = 256; r.Alpha = -1; r.FillAlpha = 300;
        Assert.Equal((100, 100, 60, 40, 100, 50), (r.X, r.Y, r.Width, r.Height, r.Alpha, r.FillAlpha));
        // Alpha is mirrored into LineStyle.Alpha, and FillAlpha into FillStyle.FillAlpha.
        Assert.Equal((100, 50), (r.LineStyle.Alpha, r.FillStyle.FillAlpha));
        r.X = 795;
        Assert.Equal(795, r.X);

        var t = new DrawText { ZhengShu = 7, XiaoShu = 2 };
        t.XiaoShu = 3; t.XiaoShu = -1; t.ZhengShu = 10;
        // Only the two initial values survive. XiaoShu 3 and -1 and ZhengShu 10 are all refused.
        Assert.Equal((7, 2), (t.ZhengShu, t.XiaoShu));

        var b = new DrawButton { Width = 80, Height = 30, PermissionTimes = 5 };
        b.PermissionTimes = 0; b.PermissionTimes = 99999;
        b.CornerRadius = 15; b.CornerRadius = 16; b.CornerRadius = 1;
        // With an 80 x 30 button, a radius of 15 (half the height) is kept, while 16 and 1 are
        // refused.
        Assert.Equal((5, 15), (b.PermissionTimes, b.CornerRadius));

        var io = new DrawMixInput { sumIO = 1000, spaceHorizontal = 1000, spaceVertical = 1000, diameter = 1000 };
        // These setters clamp to their limits instead of keeping the old value, unlike the setters
        // above.
        Assert.Equal((SysPara.N_MAX_XIN, SysPara.Width / 2, SysPara.Height / 2, SysPara.Height / 2),
                     (io.sumIO, io.spaceHorizontal, io.spaceVertical, io.diameter));
        io.MonitorInOrOut = InOutMonitorValuesType.输出;
        // Switching to 输出 clamps the count already set to that mode's own limit.
        Assert.Equal(SysPara.N_MAX_LOCAL_XOUT, io.sumIO);

        var p = new DrawMixProginfo { nTaskDis = 20 };
        p.nTaskDis = 21; p.nTaskDis = -1;
        // Both 21 and -1 are refused, so 20 stays.
        Assert.Equal(20, p.nTaskDis);
    }

    [Fact]
    public void FontSizesSnapToTheControllerFonts()
    {
        var t = new DrawText { FontSize = 24 };
        t.FontSize = 5; t.FontSize = 401;
        // Sizes 5 and 401 are refused. Font.Size follows FontSize, and 24 pairs with 字体32.
        Assert.Equal((24, 24f, FontTC55C.字体32), (t.FontSize, t.Font.Size, t.MFontTc55));
        t.MFontTc55 = FontTC55C.字体48;
        Assert.Equal(36, t.FontSize);
        t.FontSize = 20;   // not a controller font
        // Pairs seen in this test: 12 with 字体16, 18 with 字体24, 24 with 字体32, 36 with 字体48.
        Assert.Equal((12, FontTC55C.字体16), (t.FontSize, t.MFontTc55));
        var io = new DrawMixInput { FontSize = 18 };
        Assert.Equal(FontTC55C.字体24, io.MFontTc55);
    }

    [Fact]
    public void RangeSettersWarnAndKeepTheOldValue()
    {
        var m = new DrawMeter();
        Editor.Dialogs(() =>
        {
            // The defaults shown in the asserts are Max 100, Min 0, MainScale 10 and DeputyScale
            // 5.
            m.Max = 0;            // equal to Min
            m.MainScale = 1;
            m.DeputyScale = 0;
            m.MaxDuiYing = 50; m.MinDuiYing = 50;
            m.MostLeftName = 30; m.MostRightName = 30;
            m.MaxPercentName = 80; m.MinPercentName = 90;
        }, null, "最大刻度 不等于 最小刻度", "主分度值 大于 1", "副分度值 大于 0", "表盘最大时对应的最大值 大于 表盘最小时对应的最小值",
            "最右最左不能够相等", "最小时占据的百分比小于最大时的占据百分比");
        // All three refused setters left their defaults in place.
        Assert.Equal((100, 10, 5), (m.Max, m.MainScale, m.DeputyScale));
        // In each pair the first setter passes against a default of 0 and the second fails against
        // the new value, so the order of the setters decides which value is refused.
        Assert.Equal((50, 0, 30, 0, 80u, 0u), (m.MaxDuiYing, m.MinDuiYing, m.MostLeftName, m.MostRightName, m.MaxPercentName, m.MinPercentName));
    }

    [Fact]
    public void OnlyOneAlarmListIsCountedPerScreen()
    {
        // FormEdit.CommandAlarmlist refuses a second list while AlarmListjudg >= 1
        var c = new Canvas();
        Q(c, QuardShapeType.Rectangle, 10, 10, 60, 40);
        c.PaintNow();
        // A paint with no alarm list leaves the count at 0.
        Assert.Equal(0, c.Doc.AlarmListjudg);
        Q(c, QuardShapeType.AlarmList, 100, 100, 200, 200);
        c.PaintNow();
        Assert.True(c.Doc.AlarmListjudg >= 1);
        // A new canvas starts its own document at 0, whatever another canvas counted.
        Assert.Equal(0, new Canvas().Doc.AlarmListjudg);
        c.Doc.Delete();   // the list is selected
        // Delete resets the count at once, before any repaint.
        Assert.Equal(0, c.Doc.AlarmListjudg);
        c.PaintNow();
        Assert.Equal(0, c.Doc.AlarmListjudg);
    }

    [Fact]
    public void TheMeterNeedleShowsItsValueBetweenLabelsFromMinToMax()
    {
        var c = new Canvas();
        var m = (DrawMeter)c.Draw(QuardShapeType.Meter, 100, 100, 400, 250);
        m.V = 50;
        m.NumberColor = Color.Magenta;
        int Labels(Bitmap b) => (from x in Enumerable.Range(100, 300) from y in Enumerable.Range(100, 150)
                                 where b.GetPixel(x, y).ToArgb() == Color.Magenta.ToArgb() select x).Count();
        int labels;
        using (var b = c.Shot())
        {
            // The 300 px meter starts at x = 100, so its centre column is about 250. With the
            // default range 0 to 100, a value of 50 is half way, and the red needle stands upright
            // there.
            Assert.Equal(Color.Red.ToArgb(), b.GetPixel(251, 195).ToArgb());   // upright at half the range
            labels = Labels(b);
        }
        // Painting does not change the value.
        Assert.Equal(50f, m.V);
        Assert.NotEqual(0, labels);
        m.DeputyScale = 1;   // the same labels 0 … 100 (a tick's angle may round a pixel apart)
        using (var b = c.Shot())
            Assert.Equal(labels, Labels(b));
        m.MainScale = 200;
        // A main scale larger than the whole range must still paint without throwing.
        c.PaintNow();
    }

    [Fact]
    public void AnAlarmListTooNarrowAtItsFirstPaintTakesANewListsLayout()
    {
        var c = new Canvas();
        var list = (DrawList)c.Draw(QuardShapeType.AlarmList, 100, 100, 200, 200);
        list.Width = 200;   // narrowed before it was ever painted
        c.PaintNow();
        // The layout applies only after the second paint, as asserted below.
        c.PaintNow();
        Assert.Equal((380, 10), (list.Width, list.FontSize));
    }

    [Fact]
    public void TextObjectsSavedBeforeTheirFirstPaintOpenAgain()
    {
        var c = new Canvas();
        c.Draw(QuardShapeType.Text, 10, 10, 60, 40);
        c.Draw(QuardShapeType.StateText, 10, 100, 60, 130);
        c.Draw(QuardShapeType.MixProginfo, 10, 200, 60, 230);
        var xm = new XmlSerializer(typeof(DrawDoc));   // FormEdit.CommandSave and CommandOpen
        var file = new StringWriter();
        xm.Serialize(file, c.Doc);
        var doc = (DrawDoc)xm.Deserialize(new StringReader(file.ToString()));
        // Graph types survive an XmlSerializer round trip even though these objects were never
        // painted.
        Assert.Equal(new[] { 5, 16, 13 }, doc.DrawObjectList.Select(o => o.GraphType));
    }

    [Fact]
    public void ObjectsStayOnTheControllerScreen()
    {
        var c = new Canvas();
        var r = Q(c, QuardShapeType.Rectangle, 700, 400, 760, 440);
        // A drag of (+170, +180) would run past the screen, so the right and bottom edges stop at
        // Width - 1 and Height - 1.
        c.Drag(730, 420, 900, 600);
        Assert.Equal((SysPara.Width - 1, SysPara.Height - 1), (r.X + r.Width, r.Y + r.Height));
        c.Drag(r.X + 5, r.Y + 5, -200, -200);
        // A drag far to the upper left stops at the origin.
        Assert.Equal(Point.Empty, r.StartPoint);
        var line = c.DrawLineTool(100, 100, 900, 700);   // the mouse is held to the screen
        // The second point is clamped to the screen's last pixel.
        Assert.Equal(new Point(SysPara.Width - 1, SysPara.Height - 1), line.PointList[1]);
        c.Drag(450, 290, 500, 340);   // the line keeps its shape against the edge
        // The line already touches the bottom-right corner, so this drag leaves both points
        // unchanged.
        Assert.Equal(new[] { new Point(100, 100), new Point(SysPara.Width - 1, SysPara.Height - 1) }, line.PointList);
        var e = (DrawEllipse)c.Draw(QuardShapeType.Ellipse, 10, 10, 60, 40);
        // Both setters accept these values, and together they push the right edge to 1000. The
        // paint below brings it back on screen.
        e.Width = 300; e.X = 700;
        c.PaintNow();
        Assert.Equal(SysPara.Width - 1, e.X + e.Width);
    }

}
