/*
 * Covers what the window keeps between runs. That means the SMTP server set in the EMailConfig
 * form, the tool settings written to a file in the InTouch application directory named by a
 * win.ini profile, the round trip of ink extended properties of each value type, and the profile
 * reader. Tests point XDG_DATA_HOME and WINDIR at fresh temp directories made by NewDir, so each
 * run starts from its own win.ini. Because m_SMTPServer and the e-mail controls are static, their
 * values carry from one window to the next.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Ink;
using Xunit;

namespace AFAnnotateWindow.Tests
{
    public class SettingsTests
    {

        /// <summary>
        /// Deletes any directory left by an earlier run, so old settings files cannot be read back.
        /// </summary>
        static string NewDir(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "annotate-settings", name);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            return Directory.CreateDirectory(dir).FullName;
        }

        /// <summary>Opens EMailConfig from the Edit menu, types the server and clicks a button.</summary>
        static void ConfigureEMail(AnnotateWnd wnd, string server, string button)
        {
            Ui.Click(wnd, "EMailConfig_Click");
            // The form is found among the open forms by name; it has one text box, and its OK or
            // Cancel button is picked by its text.
            Form config = Application.OpenForms.Cast<Form>().Single(f => f.Name == "EMailConfig");
            Ui.All(config).OfType<TextBox>().Single().Text = server;
            Ui.All(config).OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        [Fact]
        public void EMailConfigSetsTheServerAndTheEMailControls()
        {
            Ui.Run(() =>
            {
                AnnotateWnd wnd = Ui.OpenFromHost();
                Assert.False(AnnotateWnd.FileEMail.Enabled);
                ConfigureEMail(wnd, "mail.example", "Cancel");
                // Cancel keeps the server empty even though a name was typed.
                Assert.Equal("", AnnotateWnd.m_SMTPServer);
                Assert.False(AnnotateWnd.m_SendMail.Enabled);
                ConfigureEMail(wnd, "localhost", "OK");
                Assert.Equal("localhost", AnnotateWnd.m_SMTPServer);
                Assert.True(AnnotateWnd.m_SendMail.Enabled && AnnotateWnd.FileEMail.Enabled);
                // An empty server confirmed with OK disables both e-mail controls again.
                ConfigureEMail(wnd, "", "OK");
                Assert.False(AnnotateWnd.m_SendMail.Enabled || AnnotateWnd.FileEMail.Enabled);
            });
        }

        [Fact]
        public void ToolSettingsAndTheServerAreRestoredAfterCloseAndReopen()
        {
            Ui.Run(() =>
            {
                string data = NewDir("data"), app = NewDir("app");
                // The data home holds galleto/win.ini, whose [InTouch] ApplicationDirectory names
                // the app directory where the settings file must appear.
                Directory.CreateDirectory(Path.Combine(data, "galleto"));
                File.WriteAllText(Path.Combine(data, "galleto", "win.ini"), "[InTouch]\nApplicationDirectory=" + app + "\n");
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);

                AnnotateWnd wnd = Ui.OpenFromHost();
                Ui.Menu(wnd, "MenuItemPenSize_Click", "mnuPenSize4ptItem");
                Ui.Menu(wnd, "MenuItemPenTip_Click", "mnuPenRectangleTipItem");
                Ui.Answer(() => Ui.Menu(wnd, "MenuItemPenTransparency_Click", "mnuTransparencyItem"), f => Ui.All(f).OfType<TrackBar>().Single().Value = 20, "OK");
                Ui.Answer(() => Ui.Menu(wnd, "MenuItemHighlighterSettings_Click", "mnuHilighterTransparency"), f => Ui.All(f).OfType<TrackBar>().Single().Value = 60, "OK");
                Ui.Menu(wnd, "MenuItemEraserMode_Click", "tbarmnuEraserStrokeItem");
                Ui.Menu(wnd, "MenuItemEraserSize_Click", "mnuEraserSmallSizeItem");
                // Colours are set on the attribute objects directly, not through a dialog.
                wnd.m_penAttributes.Color = Color.Blue;
                wnd.m_highlighterAttributes.Color = Color.Lime;
                int[] penColors = Enumerable.Range(1, 16).ToArray(), highlighterColors = Enumerable.Range(100, 16).ToArray();
                // The private colour arrays are replaced by reflection with 1..16 and 100..115, so
                // that distinct values can be compared after reloading.
                wnd.GetType().GetField("arrPensColors", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wnd, penColors);
                wnd.GetType().GetField("arrHighlightersColors", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wnd, highlighterColors);
                ConfigureEMail(wnd, "localhost", "OK");
                wnd.Close();
                Assert.True(File.Exists(Path.Combine(app, Ui.Text("STRING_INKSETTINGS_FILENAME"))));

                // Cleared before reopening, so the localhost read back below must come from the
                // saved file.
                AnnotateWnd.m_SMTPServer = "";
                wnd = Ui.OpenFromHost();
                // 4 pt maps to width 120, and 20 percent transparency is stored as 51 out of 255
                // (20 × 255 / 100).
                Assert.Equal(120f, wnd.m_penAttributes.Width);
                Assert.Equal(PenTip.Rectangle, wnd.m_penAttributes.PenTip);
                Assert.Equal(51, wnd.m_penAttributes.Transparency);
                Assert.Equal(Color.Blue.ToArgb(), wnd.m_penAttributes.Color.ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), wnd.m_highlighterAttributes.Color.ToArgb());
                // 60 percent is stored as 153 (60 × 255 / 100).
                Assert.Equal(153, wnd.m_highlighterAttributes.Transparency);
                Assert.Equal(penColors, Ui.Get<int[]>(wnd, "arrPensColors"));
                Assert.Equal(highlighterColors, Ui.Get<int[]>(wnd, "arrHighlightersColors"));
                Assert.Equal(InkOverlayEraserMode.StrokeErase, wnd.EraserAttributes.Mode);
                // The small eraser size is 100.
                Assert.Equal(100, wnd.EraserAttributes.Size);
                // Both copies of each item, the main menu (mnu) and the toolbar menu (tbarmnu),
                // come back checked, whichever copy was clicked.
                Assert.True(Ui.Item(wnd, "mnuPenSize4ptItem").Checked && Ui.Item(wnd, "tbarmnuPenRectangleTipItem").Checked && Ui.Item(wnd, "mnuEraserStrokeItem").Checked);
                Assert.True(Ui.Item(wnd, "tbarmnuEraserSmallSizeItem").Checked);
                Assert.False(Ui.Item(wnd, "mnuPenSize1ptItem").Checked || Ui.Item(wnd, "mnuPenBallTipItem").Checked || Ui.Item(wnd, "mnuEraserPointItem").Checked);
                // Stroke erase keeps both eraser size menus disabled after reloading.
                Assert.False(Ui.Item(wnd, "mnuEraserSizeItem").Enabled || Ui.Item(wnd, "tbarmnuEraserSizeItem").Enabled);
                Assert.Equal("localhost", AnnotateWnd.m_SMTPServer);
                Assert.True(AnnotateWnd.m_SendMail.Enabled && AnnotateWnd.FileEMail.Enabled);
            });
        }

        [Fact]
        public void AMissingApplicationDirectoryWritesNothingAndOpensWithDefaults()
        {
            Ui.Run(() =>
            {
                // The data home is empty and has no galleto/win.ini, so the only win.ini this test
                // provides is the one under WINDIR, and its ApplicationDirectory does not exist.
                string windows = NewDir("windows"), missing = Path.Combine(windows, "missing");
                File.WriteAllText(Path.Combine(windows, "win.ini"), "[InTouch]\nApplicationDirectory=" + missing + "\n");
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", NewDir("nouser"));
                Environment.SetEnvironmentVariable("WINDIR", windows);

                AnnotateWnd wnd = Ui.OpenFromHost();
                Ui.Menu(wnd, "MenuItemPenSize_Click", "mnuPenSize4ptItem");
                wnd.Close();
                // Closing must not create the missing directory.
                Assert.False(Directory.Exists(missing));
                wnd = Ui.OpenFromHost();
                // The reopened window has its opening width of 53 and point erase, not the 4 pt
                // choice, since nothing was saved.
                Assert.Equal(53f, wnd.m_penAttributes.Width);
                Assert.Equal(InkOverlayEraserMode.PointErase, wnd.EraserAttributes.Mode);
            });
        }

        [Fact]
        public void ExtendedPropertiesOfEachTypeSurviveSaveAndLoad()
        {
            // Needs no window: it saves an Ink object to ISF bytes and loads them into a new one.
            Ink ink = new Ink();
            Guid number = Guid.NewGuid(), colors = Guid.NewGuid(), server = Guid.NewGuid(), tip = Guid.NewGuid(), mode = Guid.NewGuid();
            ink.ExtendedProperties.Add(number, -16776961);
            ink.ExtendedProperties.Add(colors, new int[] { 1, 2, 3 });
            ink.ExtendedProperties.Add(server, "localhost");
            ink.ExtendedProperties.Add(tip, PenTip.Rectangle);
            ink.ExtendedProperties.Add(mode, InkOverlayEraserMode.PointErase);

            Ink loaded = new Ink();
            loaded.Load(ink.Save(PersistenceFormat.InkSerializedFormat));
            Assert.Equal(-16776961, (int)loaded.ExtendedProperties[number].Data);
            Assert.Equal(new int[] { 1, 2, 3 }, (int[])loaded.ExtendedProperties[colors].Data);
            Assert.Equal("localhost", (string)loaded.ExtendedProperties[server].Data);
            Assert.Equal(PenTip.Rectangle, (PenTip)loaded.ExtendedProperties[tip].Data);
            // PenTip comes back as a PenTip, but the eraser mode comes back as its int value 1, so
            // reading code casts it to int.
            Assert.Equal(1, (int)loaded.ExtendedProperties[mode].Data);
            // Remove drops the property, after which DoesPropertyExist reports false.
            loaded.ExtendedProperties.Remove(server);
            Assert.False(loaded.ExtendedProperties.DoesPropertyExist(server));
        }

        [Fact]
        public void ProfileReadingFindsTheKeyOrGivesTheDefault()
        {
            // The reader is found by reflection on the window's assembly and called statically
            // with section, key, default, output buffer, buffer size and file path.
            MethodInfo read = typeof(AnnotateWnd).Assembly.GetType("AFAnnotateWindow.AnnotateUser32").GetMethod("WrapperGetPrivateProfileString");
            string ini = Path.Combine(NewDir("profile"), "win.ini");
            // The same key under [Other] must be ignored and the comment line skipped, and the key
            // must match regardless of case and surrounding spaces.
            File.WriteAllText(ini, "[Other]\nApplicationDirectory=wrong\n[InTouch]\n; comment\n applicationdirectory = /opt/app \n");
            Func<string, string, int, string> value = (key, file, size) =>
            {
                StringBuilder result = new StringBuilder();
                read.Invoke(null, new object[] { "InTouch", key, "none", result, size, file });
                return result.ToString();
            };
            Assert.Equal("/opt/app", value("ApplicationDirectory", ini, 255));
            // A size of 5 keeps 4 characters, "/opt", leaving room for a terminator as the Win32
            // GetPrivateProfileString does.
            Assert.Equal("/opt", value("ApplicationDirectory", ini, 5));
            // A missing key and a missing file both give the default "none".
            Assert.Equal("none", value("Missing", ini, 255));
            Assert.Equal("none", value("ApplicationDirectory", ini + ".absent", 255));
        }
    }
}
