/*
 * Exercises the drawing tools on the window's InkPicture. It covers pen size, tip, colour and
 * transparency, the highlighter, point and stroke erasing at each size, lasso selection with cut,
 * copy and paste, undo and redo, restoring defaults, and the transparency dialog. Strokes are
 * drawn by dragging across the picture in pixel coordinates, and settings are chosen by calling
 * menu and toolbar handlers with the named item. The tests then read the new stroke's
 * DrawingAttributes, the stroke counts, and the checked and enabled state of both the menu and
 * toolbar-menu copies of each item. Pick, Slider and Percent reach into the colour and
 * transparency dialogs.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Ink;
using Xunit;

namespace AFAnnotateWindow.Tests
{
    public class ToolTests
    {
        static InkPicture Picture(AnnotateWnd wnd) { return Ui.Get<InkPicture>(wnd, "inkPicture1"); }
        static Strokes Strokes(AnnotateWnd wnd) { return Picture(wnd).Ink.Strokes; }
        /// <summary>
        /// The stroke added most recently is the last one in the collection.
        /// </summary>
        static Stroke Last(AnnotateWnd wnd) { return Strokes(wnd)[Strokes(wnd).Count - 1]; }
        /// <summary>
        /// Points are read from the stroke's private m_points field.
        /// </summary>
        static Point[] Points(Stroke stroke) { return Ui.Get<Point[]>(stroke, "m_points"); }
        /// <summary>
        /// A horizontal stroke from x 60 to x 240 at height y, with a midpoint so that it has three
        /// points.
        /// </summary>
        static void Line(AnnotateWnd wnd, int y) { Ui.Drag(wnd, new Point(60, y), new Point(150, y), new Point(240, y)); }

        static void Toolbar(AnnotateWnd wnd, string button)
        {
            Ui.Call(wnd, "ToolBarButtonClicked", wnd, new ToolBarButtonClickEventArgs(Ui.Get<ToolBarButton>(wnd, button)));
        }

        /// <summary>Clicks a base colour in Mono's ColorDialog.</summary>
        static Action<Form> Pick(Color color)
        {
            return form =>
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
                // Base colours in the dialog are swatch controls that expose a non-public
                // InternalColor. The first swatch whose ARGB equals the wanted colour is clicked,
                // and First throws if none matches.
                Control swatch = Ui.All(form).First(c => c.GetType().GetProperty("InternalColor", flags) != null
                    && ((Color)c.GetType().GetProperty("InternalColor", flags).GetValue(c)).ToArgb() == color.ToArgb());
                Ui.Call(swatch, "OnClick", EventArgs.Empty);
            };
        }

        static TrackBar Slider(Form form) { return Ui.All(form).OfType<TrackBar>().Single(); }
        static NumericUpDown Percent(Form form) { return Ui.All(form).OfType<NumericUpDown>().Single(); }

        [Fact]
        public void PenColorSizeTipAndTransparencyShapeTheNextStroke()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                Ui.Menu(wnd, "MenuItemPenSize_Click", "mnuPenSize5ptItem");
                Ui.Menu(wnd, "MenuItemPenTip_Click", "tbarmnuPenRectangleTipItem");
                Ui.Answer(() => Ui.Menu(wnd, "MenuItemPenColors_Click", "tbarmnuColorItem"), Pick(Color.Blue), "OK");
                // 40 percent transparency is stored as 102 out of 255 (40 × 255 / 100).
                Ui.Answer(() => Ui.Menu(wnd, "MenuItemPenTransparency_Click", "mnuTransparencyItem"), f => Slider(f).Value = 40, "OK");
                Line(wnd, 300);
                DrawingAttributes first = Last(wnd).DrawingAttributes;
                // 5 pt maps to width 150.
                Assert.Equal(150f, first.Width);
                Assert.Equal(PenTip.Rectangle, first.PenTip);
                Assert.Equal(Color.Blue.ToArgb(), first.Color.ToArgb());
                Assert.Equal(102, first.Transparency);
                // Choosing an item in one menu checks its twin in the other, and the earlier
                // choices are unchecked.
                Assert.True(Ui.Item(wnd, "tbarmnuPenSize5ptItem").Checked && Ui.Item(wnd, "mnuPenRectangleTipItem").Checked);
                Assert.False(Ui.Item(wnd, "mnuPenSize1ptItem").Checked || Ui.Item(wnd, "tbarmnuPenBallTipItem").Checked);

                // Widths for tbarmnuPenSize1pt to 5pt; each line is drawn 10 pixels lower than the
                // last.
                float[] sizes = { 10, 60, 100, 120, 150 };
                for (int i = 0; i < 5; i++)
                {
                    Ui.Menu(wnd, "MenuItemPenSize_Click", "tbarmnuPenSize" + (i + 1) + "ptItem");
                    Line(wnd, 230 + 10 * i);
                    Assert.Equal(sizes[i], Last(wnd).DrawingAttributes.Width);
                }
                Ui.Menu(wnd, "MenuItemPenTip_Click", "mnuPenBallTipItem");
                Line(wnd, 290);
                Assert.Equal(PenTip.Ball, Last(wnd).DrawingAttributes.PenTip);
                // The first stroke keeps width 150, because changing the pen only affects strokes
                // drawn afterwards.
                Assert.Equal(150f, Strokes(wnd)[0].DrawingAttributes.Width);
            });
        }

        [Fact]
        public void HighlighterDrawsWideSeeThroughYellowOverTheCapture()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                // The highlighter's defaults are yellow, transparency 128 and height 600.
                Toolbar(wnd, "m_HilighterBtn");
                Line(wnd, 110);
                DrawingAttributes da = Last(wnd).DrawingAttributes;
                Assert.Equal(Color.Yellow.ToArgb(), da.Color.ToArgb());
                Assert.Equal(128, da.Transparency);
                Assert.Equal(600f, da.Height);

                Bitmap shown = new Bitmap(480, 320);
                // The picture is rendered to a bitmap to check the blend on screen.
                // Half-transparent yellow over SteelBlue (70,130,180) gives about R 162 and B 90
                // at the stroke's centre, while 30 pixels above it the capture is unchanged.
                Picture(wnd).DrawToBitmap(shown, new Rectangle(0, 0, 480, 320));
                Color blend = shown.GetPixel(100, 110);
                Assert.InRange(blend.R, 140, 190);
                Assert.InRange(blend.B, 70, 110);
                Assert.Equal(Color.SteelBlue.ToArgb(), shown.GetPixel(100, 80).ToArgb());

                Ui.Answer(() => Ui.Menu(wnd, "MenuItemHilighterColors_Click", "mnuHilighterColorItem"), Pick(Color.Blue), "OK");
                // Cancel discards the slider change to 90, so the next stroke keeps 128 even
                // though its colour has changed to blue.
                Ui.Answer(() => Ui.Menu(wnd, "MenuItemHighlighterSettings_Click", "tbarmnuHilighterTransparency"), f => Slider(f).Value = 90, "Cancel");
                Line(wnd, 140);
                Assert.Equal(Color.Blue.ToArgb(), Last(wnd).DrawingAttributes.Color.ToArgb());
                Assert.Equal(128, Last(wnd).DrawingAttributes.Transparency);
            });
        }

        [Fact]
        public void EraserRemovesWholeStrokesOrCutsThemAtEachSize()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                Line(wnd, 250);
                Line(wnd, 290);
                // Stroke erase disables both size menus.
                Ui.Menu(wnd, "MenuItemEraserMode_Click", "tbarmnuEraserStrokeItem");
                Assert.False(Ui.Item(wnd, "mnuEraserSizeItem").Enabled || Ui.Item(wnd, "tbarmnuEraserSizeItem").Enabled);
                // The drag from y 240 to y 262 crosses only the line at 250, which is removed
                // whole.
                Ui.Drag(wnd, new Point(150, 240), new Point(150, 262));
                Assert.Equal(1, Strokes(wnd).Count);
                // Bounding boxes are in ink units of 0.01 mm: 290 pixels at 96 dpi is 290 × 2540 /
                // 96 = 7672, and the remaining stroke's top must lie within 30 of that.
                Assert.InRange(Strokes(wnd).GetBoundingBox().Y, 290 * 2540 / 96 - 30, 290 * 2540 / 96 + 30);

                Ui.Menu(wnd, "MenuItemEraserMode_Click", "mnuEraserPointItem");
                Assert.True(Ui.Item(wnd, "mnuEraserSizeItem").Enabled && Ui.Item(wnd, "tbarmnuEraserSizeItem").Enabled);
                string[] items = { "tbarmnuEraserSmallSizeItem", "mnuEraserMediumSizeItem", "tbarmnuEraserLargeSizeItem" };
                int[] widths = { 100, 300, 600 };
                for (int i = 0; i < 3; i++)
                {
                    // Each size starts from an empty picture and a fresh pen line at y 200.
                    Picture(wnd).Ink.DeleteStrokes();
                    Toolbar(wnd, "m_PenBtn");
                    Line(wnd, 200);
                    Ui.Menu(wnd, "MenuItemEraserSize_Click", items[i]);
                    // Point erase at x 150 cuts the line into two strokes.
                    Ui.Drag(wnd, new Point(150, 190), new Point(150, 210));
                    Assert.Equal(2, Strokes(wnd).Count);
                    // The gap runs from stroke 0's rightmost point to stroke 1's leftmost point
                    // and grows with the eraser width; the bounds allow 0.9 to 1.6 times the
                    // width, plus 30.
                    int gap = Points(Strokes(wnd)[1]).Min(p => p.X) - Points(Strokes(wnd)[0]).Max(p => p.X);
                    Assert.InRange(gap, widths[i] * 0.9, widths[i] * 1.6 + 30);
                }
            });
        }

        static void Lasso(AnnotateWnd wnd, int top, int bottom)
        {
            // A closed loop around x 40 to x 260 between top and bottom, ending one pixel below
            // its start.
            Ui.Drag(wnd, new Point(40, top), new Point(260, top), new Point(260, bottom), new Point(40, bottom), new Point(40, top + 1));
        }

        [Fact]
        public void LassoSelectsAndCutCopyPasteMoveInk()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                Line(wnd, 250);
                Line(wnd, 290);
                Toolbar(wnd, "m_LassoBtn");
                Assert.Equal(InkOverlayEditingMode.Select, Picture(wnd).EditingMode);
                // The band from 235 to 265 encloses only the line at 250.
                Lasso(wnd, 235, 265);
                Assert.Equal(1, Picture(wnd).Selection.Count);
                Assert.True(Ui.Get<ToolBarButton>(wnd, "m_Copy").Enabled && Ui.Item(wnd, "EditCut").Enabled && Ui.Item(wnd, "EditClearSelection").Enabled);

                Ui.Click(wnd, "EditCopy_Click");
                // Copy puts the ink on the clipboard in Ink Serialized Format and enables Paste.
                Assert.True(Clipboard.ContainsData("Ink Serialized Format") && Ui.Item(wnd, "EditPaste").Enabled);
                Rectangle copied = Picture(wnd).Selection.GetBoundingBox();
                // Each paste shifts the selection from the copied box by step in x, the smaller of
                // its width and height, and by 200 in y; the second paste shifts it by twice both.
                int step = Math.Min(copied.Width, copied.Height);
                Ui.Click(wnd, "EditPaste_Click");
                Assert.Equal(3, Strokes(wnd).Count);
                Assert.Equal(new Point(copied.X + step, copied.Y + 200), Picture(wnd).Selection.GetBoundingBox().Location);
                Ui.Click(wnd, "EditPaste_Click");
                Assert.Equal(new Point(copied.X + 2 * step, copied.Y + 400), Picture(wnd).Selection.GetBoundingBox().Location);

                // Clearing the selection deselects without deleting any strokes.
                Ui.Click(wnd, "EditClearSelection_Click");
                Assert.Equal(3, Strokes(wnd).Count);
                Assert.Equal(0, Picture(wnd).Selection.Count);

                Lasso(wnd, 275, 305);
                // The toolbar's m_Cut removes the one stroke selected by the lasso around 290.
                Ui.Call(wnd, "ToolBarButtonClicked", wnd, new ToolBarButtonClickEventArgs(Ui.Get<ToolBarButton>(wnd, "m_Cut")));
                Assert.Equal(2, Strokes(wnd).Count);
                Ui.Click(wnd, "EditPaste_Click");
                Assert.Equal(3, Strokes(wnd).Count);
                // A paste after a cut puts the ink at the origin instead of offsetting it.
                Assert.Equal(Point.Empty, Picture(wnd).Selection.GetBoundingBox().Location);
            });
        }

        [Fact]
        public void UndoRedoStepThroughStrokesAndPastesAndClearAllEmptiesBoth()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                Line(wnd, 250);
                Line(wnd, 290);
                Toolbar(wnd, "m_LassoBtn");
                Lasso(wnd, 235, 305);
                Ui.Click(wnd, "EditCopy_Click");
                Ui.Click(wnd, "EditPaste_Click");
                // Two lines plus the two pasted copies make four.
                Assert.Equal(4, Strokes(wnd).Count);

                // The first undo takes back the whole paste (4 to 2), and the second the last
                // drawn line (2 to 1); two redos restore all four and leave nothing to redo.
                Ui.Click(wnd, "EditUndo_Click");
                Assert.Equal(2, Strokes(wnd).Count);
                Ui.Click(wnd, "EditUndo_Click");
                Assert.Equal(1, Strokes(wnd).Count);
                Ui.Click(wnd, "EditRedo_Click");
                Ui.Click(wnd, "EditRedo_Click");
                Assert.Equal(4, Strokes(wnd).Count);
                Assert.False(Ui.Item(wnd, "EditRedo").Enabled);
                Assert.True(Ui.Item(wnd, "EditUndo").Enabled);

                // Clear All asks with STRING_EDIT_CLEAR: No keeps every stroke, while Yes deletes
                // them all and disables Undo, Redo and Clear.
                Assert.Equal(new[] { Ui.Text("STRING_EDIT_CLEAR") }, Ui.Answer(() => Ui.Click(wnd, "EditClearAll_Click"), "No"));
                Assert.Equal(4, Strokes(wnd).Count);
                Ui.Answer(() => Ui.Click(wnd, "EditClearAll_Click"), "Yes");
                Assert.Equal(0, Strokes(wnd).Count);
                Assert.False(Ui.Item(wnd, "EditUndo").Enabled || Ui.Item(wnd, "EditRedo").Enabled || Ui.Item(wnd, "EditClear").Enabled);
            });
        }

        [Fact]
        public void RestoreDefaultsResetsEveryToolAndItsCheckMarks()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                Ui.Menu(wnd, "MenuItemPenSize_Click", "mnuPenSize4ptItem");
                Ui.Menu(wnd, "MenuItemPenTip_Click", "mnuPenRectangleTipItem");
                Ui.Menu(wnd, "MenuItemEraserMode_Click", "mnuEraserStrokeItem");
                Ui.Menu(wnd, "MenuItemEraserSize_Click", "mnuEraserLargeSizeItem");
                Ui.Click(wnd, "RestoreDefaults_Click");

                Assert.Equal(InTouchToolBarMode.Pen, wnd.Mode);
                Assert.Equal(10f, wnd.m_penAttributes.Width);
                Assert.Equal(PenTip.Ball, wnd.m_penAttributes.PenTip);
                Assert.Equal(Color.Red.ToArgb(), wnd.m_penAttributes.Color.ToArgb());
                Assert.Equal(Color.Yellow.ToArgb(), wnd.m_highlighterAttributes.Color.ToArgb());
                Assert.Equal(InkOverlayEraserMode.PointErase, wnd.EraserAttributes.Mode);
                // The medium eraser size is 300.
                Assert.Equal(300, wnd.EraserAttributes.Size);
                // Each default is checked and the earlier choices unchecked; the size menu is
                // enabled again because point erase is back.
                Assert.True(Ui.Item(wnd, "mnuPenSize1ptItem").Checked && Ui.Item(wnd, "tbarmnuPenBallTipItem").Checked && Ui.Item(wnd, "mnuEraserPointItem").Checked);
                Assert.True(Ui.Item(wnd, "tbarmnuEraserMediumSizeItem").Checked && Ui.Item(wnd, "mnuEraserSizeItem").Enabled);
                Assert.False(Ui.Item(wnd, "mnuPenSize4ptItem").Checked || Ui.Item(wnd, "mnuPenRectangleTipItem").Checked || Ui.Item(wnd, "mnuEraserLargeSizeItem").Checked);

                // The restored eraser is point erase at medium width.
                Line(wnd, 200);
                Assert.Equal(10f, Last(wnd).DrawingAttributes.Width);
                Toolbar(wnd, "m_EraserBtn");
                // Crossing the width-10 line at x 150 with the restored point eraser splits it in
                // two.
                Ui.Drag(wnd, new Point(150, 190), new Point(150, 210));
                Assert.Equal(2, Strokes(wnd).Count);
            });
        }

        [Fact]
        public void TransparencyDialogKeepsSliderAndPercentInStepAndRefusesOutOfRange()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                // The slider and the percent box follow each other both ways; the value 70
                // confirmed with OK is stored as 178 (70 × 255 / 100 = 178.5, truncated).
                Ui.Answer(() => Ui.Menu(wnd, "MenuItemPenTransparency_Click", "tbarmnuTransparencyItem"), f =>
                {
                    Slider(f).Value = 40;
                    Assert.Equal(40m, Percent(f).Value);
                    Percent(f).Value = 70;
                    Assert.Equal(70, Slider(f).Value);
                }, "OK");
                Assert.Equal(178, wnd.m_penAttributes.Transparency);

                // 150 blocks OK with its message. Mono raises Closing before the Cancel button's
                // handler clears the flag, so Cancel shows the message once more, then closes.
                int dialogs = 0;
                // dialogs counts the callback's calls. Only the first call types 150 and leaves
                // the box to run the range check; later calls return at once.
                string[] seen = Ui.Answer(() => Ui.Menu(wnd, "MenuItemPenTransparency_Click", "mnuTransparencyItem"), f =>
                {
                    if (dialogs++ > 0) return;
                    Percent(f).Text = "150";
                    Ui.Call(Percent(f), "OnLostFocus", EventArgs.Empty);
                }, "OK", "OK", "Cancel", "OK").ToArray();
                // seen[1] is the range message, and the stored 178 is unchanged because nothing
                // was applied.
                Assert.Equal(Ui.Text("TRANSPARANCY_INVALID_RANGE"), seen[1]);
                Assert.Equal(178, wnd.m_penAttributes.Transparency);

                // After the message, a valid percent and OK are applied, and the dialog reopens at it.
                dialogs = 0;
                // The first call types 150, which is refused, the second returns at once, and the
                // third types 30, which OK applies: 30 × 255 / 100 = 76.5, stored as 76.
                seen = Ui.Answer(() => Ui.Menu(wnd, "MenuItemPenTransparency_Click", "mnuTransparencyItem"), f =>
                {
                    if (dialogs++ == 1) return;
                    Percent(f).Text = dialogs == 1 ? "150" : "30";
                    Ui.Call(Percent(f), "OnLostFocus", EventArgs.Empty);
                }, "OK", "OK", "OK").ToArray();
                Assert.Equal(Ui.Text("TRANSPARANCY_INVALID_RANGE"), seen[1]);
                Assert.Equal(76, wnd.m_penAttributes.Transparency);
                decimal reopened = 0;
                // Reopening shows 30 again, the percent that matches the stored 76.
                Ui.Answer(() => Ui.Menu(wnd, "MenuItemPenTransparency_Click", "mnuTransparencyItem"), f => reopened = Percent(f).Value, "Cancel");
                Assert.Equal(30m, reopened);
            });
        }
    }
}
