/*
 * Drives the main AViD form through its menu items, controls, keys and private handlers, then
 * checks the model, the figure table, the camera, and the files, prints and dialogs that result.
 * Most tests build a model with a given shape and generation count, render it, act on it, and
 * assert on state read back from the form's private members. TempFile, Model and SelectedFigures
 * are shared lookups. Answer clicks buttons of modal dialogs that a menu item opens, so those
 * tests run without anyone at the screen. The save test and the device settings test each use two
 * forms in turn, so the second form sees only what the first one wrote.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AViD.Figures;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Xunit;
using static AViD.Tests.TestHost;

namespace AViD.Tests
{
    /// <summary>
    /// One test a job of the program, through the main form as Program.Main starts it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each call names a fresh file in
        /// the temp folder and tests never share a path.
        /// </summary>
        private static string TempFile(string strExtension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + strExtension);
        }

        /// <summary>
        /// The tests read the model from the form's m_Dendrimer member rather than through a public
        /// property.
        /// </summary>
        private static Dendrimer Model(AViD avid)
        {
            return Get<Dendrimer>(avid, "m_Dendrimer");
        }

        /// <summary>
        /// Maps each selected grid row back to the Figure object held in the "Figure" column of its
        /// bound DataRowView. The array follows the grid's SelectedRows order and is empty when no
        /// row is selected.
        /// </summary>
        private static Figure[] SelectedFigures(AViD avid)
        {
            return Get<DataGridView>(avid, "dgvFigureTable").SelectedRows.Cast<DataGridViewRow>()
                .Select(row => (Figure)((DataRowView)row.DataBoundItem)["Figure"]).ToArray();
        }

        [Fact]
        public void Start_ShowsInstructionsUntilAModelExists()
        {
            // Before any model exists, one render must leave the starting instructions visible.
            // The side panel has three tabs, and the title begins with the program name and a
            // version prefix.
            WithForm(avid => {
                avid.Render();
                Assert.True(Get<Label>(avid, "lblStartingInstructions").Visible);
                Assert.Equal(3, Get<TabControl>(avid, "tcControls").TabPages.Count);
                Assert.StartsWith("AViD - v", avid.Text);
            });
        }

        [Fact]
        public void GraphicsTest_CreatesEachFigureOnTheDevice()
        {
            // The form is created but never shown. The test passes if InitializeGraphics followed
            // by TestDirectX raises no exception, and the using block disposes the form.
            Run(() => {
                using (AViD avid = new AViD()) {
                    avid.InitializeGraphics();
                    avid.TestDirectX();
                }
            });
        }

        [Fact]
        public void Build_FinishesAtOnceWithTheModelShownAndListed()
        {
            WithForm(avid => {
                // A linear model of one generation. The title ending in "*]" is the unsaved mark,
                // which the save test later sees replaced by the bare file name in brackets.
                Build(avid, "rbLinear", 1);
                Assert.NotNull(Model(avid).Figure);
                Assert.EndsWith("*]", avid.Text);
                // The table must list one row for every figure that GetAllFigures returns when its
                // flag is false.
                Assert.Equal(Figure.GetAllFigures(Model(avid).Figure, false).Length, Get<DataGridView>(avid, "dgvFigureTable").Rows.Count);
                Render(avid);
                Assert.False(Get<Label>(avid, "lblStartingInstructions").Visible);
            });
        }

        [Fact]
        public void View_ShowGenerationsLimitsTheDrawnFiguresAndZoomMovesTheCamera()
        {
            WithForm(avid => {
                Build(avid, "rbTetrahedral", 3);
                // Limiting the view to generation 1 of a three-generation model must leave some
                // figures, and every figure that GetAllFigures reports with its flag true must be
                // of generation 0 or 1.
                Get<TrackBar>(avid, "tbShowGenerations").Value = 1;
                Render(avid);
                Figure[] visible = Figure.GetAllFigures(Model(avid).Figure, true);
                Assert.NotEmpty(visible);
                Assert.All(visible, figure => Assert.True(figure.Generation <= 1));

                Camera camera = Get<Camera>(avid, "m_CurrentCamera");
                float fltDistance = camera.Position.Length();
                Get<ToolStripMenuItem>(avid, "tsmiZoomIn").PerformClick();
                // Zoom in scales the camera's distance from the origin by 0.95, so a distance of
                // 100 becomes 95. The comparison is made to 3 decimal places.
                Assert.Equal(fltDistance * 0.95f, camera.Position.Length(), 3);

                // Vector3 is a struct, so vecBefore is a snapshot of the position. With
                // auto-rotation on and an X factor of 5, five renders 10 ms apart must move the
                // camera away from it.
                avid.AutoRotate = true;
                Get<TrackBar>(avid, "tbXRotationFactor").Value = 5;
                Vector3 vecBefore = camera.Position;
                for (int i = 0; i < 5; i++) { System.Threading.Thread.Sleep(10); avid.Render(); }
                Assert.NotEqual(vecBefore, camera.Position);
            });
        }

        [Fact]
        public void ShortcutKeys_RunTheirMenuItemOnlyWhenItCanBeUsed()
        {
            WithForm(avid => {
                KeyEventArgs args = new KeyEventArgs(Keys.Insert);
                // With no model loaded, the Insert shortcut must leave the key unhandled.
                Call(avid, "OnKeyDown", args);
                Assert.False(args.Handled);

                Build(avid, "rbTetrahedral", 3);
                Render(avid);
                Camera camera = Get<Camera>(avid, "m_CurrentCamera");
                float fltDistance = camera.Position.Length();
                args = new KeyEventArgs(Keys.Insert);
                Call(avid, "OnKeyDown", args);
                // Once a model is shown, Insert is handled and zooms by the same 0.95 factor as
                // the Zoom In menu item.
                Assert.True(args.Handled);
                Assert.Equal(fltDistance * 0.95f, camera.Position.Length(), 3);
            });
        }

        /// <summary>
        /// Clicks the named button of each dialog that the action shows.
        /// </summary>
        private static void Answer(string strButton, Action action)
        {
            // Searches every open form except the main one for a button whose text, with the &
            // access-key markers removed, equals strButton, and clicks the first match. If no
            // dialog is open yet, nothing happens and the handler runs again at the next idle.
            EventHandler answer = (sender, e) => {
                Button button = Application.OpenForms.Cast<Form>().Where(form => !(form is AViD)).SelectMany(form => form.Controls.OfType<Button>())
                    .FirstOrDefault(b => b.Text.Replace("&", string.Empty) == strButton);
                if (button != null) { button.PerformClick(); }
            };
            // The handler is attached only while the action runs. A modal dialog's message loop
            // raises Idle, so the dialog is answered from inside the action's call; detaching
            // afterwards keeps later dialogs from being answered by accident.
            Application.Idle += answer;
            action();
            Application.Idle -= answer;
        }

        [Fact]
        public void New_AsksBeforeDroppingAnUnsavedModelAndClearsIt()
        {
            WithForm(avid => {
                Build(avid, "rbLinear", 1);
                // Answering "No" must keep the unsaved model. Answering "Yes" must drop it and
                // title the window as the second untitled document.
                Answer("No", () => Get<ToolStripMenuItem>(avid, "tsmiNew").PerformClick());
                Assert.NotNull(Model(avid).Figure);
                Answer("Yes", () => Get<ToolStripMenuItem>(avid, "tsmiNew").PerformClick());
                Assert.Null(Model(avid).Figure);
                Assert.Contains("Untitled2", avid.Text);
            });
        }

        [Fact]
        public void SaveAndOpen_BringBackFiguresColoursHiddenBranchesAndBackground()
        {
            // The file is written by one form and read by a second, so every check below rests on
            // what was saved.
            string strFile = TempFile(".dmr");
            WithForm(avid => {
                Build(avid, "rbTrigonal", 2, true);
                Figure[] figures = Figure.GetAllFigures(Model(avid).Figure, false);
                // Material is a struct, so the copy is changed and then assigned back; changing
                // the copy alone would leave the figure as it was.
                Microsoft.DirectX.Direct3D.Material material = figures[1].Material;
                material.Diffuse = Color.FromArgb(255, 10, 20, 30);
                figures[1].Material = material;
                figures[2].RenderFigure = false;
                Model(avid).BackgroundColor = Color.FromArgb(255, 1, 2, 3);
                // Setting FileName gives the save its target, and the title must then end with
                // that file's name in brackets.
                avid.FileName = strFile;
                Get<ToolStripMenuItem>(avid, "tsmiSave").PerformClick();
                Assert.EndsWith("[" + Path.GetFileName(strFile) + "]", avid.Text);
            });
            WithForm(avid => {
                // Opens the file through the drag-and-drop handler, with a FileDrop data object
                // that holds the one path.
                Call(avid, "AViD_DragDrop", avid, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { strFile }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Figure[] figures = Figure.GetAllFigures(Model(avid).Figure, false);
                // Colours are compared through ToArgb because Color equality also compares how the
                // colour was made, not only its channels.
                Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), figures[1].Material.Diffuse.ToArgb());
                Assert.False(figures[2].RenderFigure);
                Assert.Equal(Dimension.TwoDimensional, Model(avid).Dimension);
                Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), Model(avid).BackgroundColor.ToArgb());
                Assert.Equal(figures.Length, Get<DataGridView>(avid, "dgvFigureTable").Rows.Count);
                Assert.Equal(Path.GetFileName(strFile), Path.GetFileName(avid.FileName));
            });
        }

        [Fact]
        public void Open_ReadsAPrefixedFileAndRejectsAForeignOrDamagedOne()
        {
            string strPrefixed = TempFile(".dmr");
            // Uses the same namespace URI as the foreign file below but binds it to an av: prefix;
            // this file must load as a Ball holding a single Stick.
            File.WriteAllText(strPrefixed, "<av:Dendrimer xmlns:av=\"AViD 1.0\"><av:Figure><av:Ball Radius=\"2\"><av:Stick Direction=\"1,0,0\" Length=\"5\" /></av:Ball></av:Figure><av:Dimension>TwoDimensional</av:Dimension><av:BackgroundColor>ff010203</av:BackgroundColor></av:Dendrimer>");
            string strForeign = TempFile(".dmr");
            File.WriteAllText(strForeign, "<Dendrimer xmlns=\"AViD 1.0\"><Figure><Cube /></Figure><Dimension>ThreeDimensional</Dimension><BackgroundColor>ff000000</BackgroundColor></Dendrimer>");
            string strDamaged = TempFile(".dmr");
            File.WriteAllText(strDamaged, "not xml");
            WithForm(avid => {
                // The Dendrimer constructor takes the form's device as well as the path.
                Device device = Get<Device>(avid, "m_device");
                Dendrimer prefixed = new Dendrimer(strPrefixed, device);
                Assert.IsType<Stick>(Assert.IsType<Ball>(prefixed.Figure).Children.Single());
                Assert.Equal(Dimension.TwoDimensional, prefixed.Dimension);
                Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), prefixed.BackgroundColor.ToArgb());
                // The default-namespace file with a Cube must be refused with FormatException. The
                // text that is not XML must surface the XmlException from the parser.
                Assert.Throws<FormatException>(() => new Dendrimer(strForeign, device));
                Assert.Throws<System.Xml.XmlException>(() => new Dendrimer(strDamaged, device));
            });
        }

        [Fact]
        public void ExportImage_SavesTheViewInTheFormatOfItsExtension()
        {
            string strFile = TempFile(".png");
            WithForm(avid => {
                Build(avid, "rbTetrahedral", 3);
                Render(avid);
                using (Bitmap screenshot = avid.GetScreenShot(false, true)) {
                    // The image format comes from the file's extension, here .png, and the
                    // reloaded file must really be PNG. Its centre pixel must not be black,
                    // because the model is drawn there.
                    screenshot.Save(strFile, (ImageFormat)Call(avid, "_GetImageFormat", strFile));
                }
                using (Bitmap saved = new Bitmap(strFile)) {
                    Assert.Equal(ImageFormat.Png, saved.RawFormat);
                    Color center = saved.GetPixel(saved.Width / 2, saved.Height / 2);
                    Assert.NotEqual(Color.Black.ToArgb(), center.ToArgb());
                }
                // Pins the mapping as it stands: ".jpg" gives JPEG, while ".jpeg" gives BMP.
                Assert.Equal(ImageFormat.Jpeg, Call(avid, "_GetImageFormat", "a.jpg"));
                Assert.Equal(ImageFormat.Bmp, Call(avid, "_GetImageFormat", "a.jpeg"));
            });
        }

        [Fact]
        public void ExportAnimatedImage_WritesALoopingGifOfEveryFrame()
        {
            string strFile = TempFile(".gif");
            WithForm(avid => {
                Build(avid, "rbTetrahedral", 3);
                Render(avid);
                // Exports 12 frames through the progress dialog. The run must end with OK and
                // leave no exception on the builder.
                AnimatedGifBuilder builder = new AnimatedGifBuilder(strFile, 12, 100, avid, Get<Camera>(avid, "m_CurrentCamera"));
                using (ProgressBar progressBar = new ProgressBar(builder)) {
                    Assert.Equal(DialogResult.OK, progressBar.ShowDialog(avid));
                }
                Assert.Null(builder.Exception);

                // The target lies inside a directory that does not exist, so writing fails.
                // DirectoryNotFoundException derives from IOException, which is why
                // IsAssignableFrom is used.
                AnimatedGifBuilder failing = new AnimatedGifBuilder(Path.Combine(strFile + ".missing", "a.gif"), 12, 100, avid, Get<Camera>(avid, "m_CurrentCamera"));
                using (ProgressBar progressBar = new ProgressBar(failing)) {
                    progressBar.ShowDialog(avid);
                }
                Assert.IsAssignableFrom<IOException>(failing.Exception);
                // Once the directory exists, the same builder can run again, succeed, and clear
                // its stored exception.
                Directory.CreateDirectory(strFile + ".missing");
                using (ProgressBar progressBar = new ProgressBar(failing)) {
                    Assert.Equal(DialogResult.OK, progressBar.ShowDialog(avid));
                }
                Assert.Null(failing.Exception);

                // Abort on the form's thread while the worker waits there for its first screenshot.
                string strAborted = TempFile(".gif");
                AnimatedGifBuilder aborted = new AnimatedGifBuilder(strAborted, 12, 100, avid, Get<Camera>(avid, "m_CurrentCamera"));
                // Work is called without the dialog. The one-second sleep lets the worker reach
                // its wait for the form's thread, which this test holds.
                aborted.Work();
                System.Threading.Thread.Sleep(1000);
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                // Abort must return within 2 s even though the worker is still waiting. Until it
                // ends, IsWorking stays true and a second Work throws ArgumentException.
                aborted.Abort();
                Assert.True(watch.ElapsedMilliseconds < 2000);
                Assert.True(aborted.IsWorking);
                Assert.Throws<ArgumentException>(() => aborted.Work());
                // DoEvents lets the form's thread serve the worker's pending request so the worker
                // can finish, for up to 20 s. Even the aborted run must leave a readable GIF.
                while (aborted.IsWorking && watch.ElapsedMilliseconds < 20000) { Application.DoEvents(); }
                Assert.False(aborted.IsWorking);
                using (Image gif = Image.FromFile(strAborted)) {
                    Assert.Equal(ImageFormat.Gif, gif.RawFormat);
                }
            });
            // Checked after the form is gone: the first export holds all 12 frames along the time
            // dimension.
            using (Image gif = Image.FromFile(strFile)) {
                Assert.Equal(12, gif.GetFrameCount(FrameDimension.Time));
            }
        }

        [Fact]
        public void Print_DrawsTheViewOnThePage()
        {
            WithForm(avid => {
                Build(avid, "rbTetrahedral", 3);
                Render(avid);
                PrintDocument document = Get<PrintDocument>(avid, "printDocument");
                // PreviewPrintController renders pages to images instead of sending them to a
                // printer. Exactly one page must come out, with the pixel at (10, 10) black.
                PreviewPrintController controller = new PreviewPrintController();
                document.PrintController = controller;
                document.Print();
                PreviewPageInfo[] pages = controller.GetPreviewPageInfo();
                Assert.Single(pages);
                using (Bitmap page = new Bitmap(pages[0].Image)) {
                    Assert.Equal(Color.Black.ToArgb(), page.GetPixel(10, 10).ToArgb());
                }
            });
        }

        [Fact]
        public void Print_AfterAPreviewSendsThePageToThePrinter()
        {
            WithForm(avid => {
                Build(avid, "rbLinear", 1);
                PrintDocument document = Get<PrintDocument>(avid, "printDocument");
                PrintPreviewDialog preview = Get<PrintPreviewDialog>(avid, "printPreviewDialog");
                List<bool> previewed = new List<bool>();
                // Records, for each page printed, whether it went to the preview or to the
                // printer.
                document.PrintPage += (sender, e) => previewed.Add(document.PrintController.IsPreview);
                // BeginInvoke closes the preview only after printing has returned, which lets the
                // preview's modal loop end and the click return.
                document.EndPrint += (sender, e) => avid.BeginInvoke(new Action(preview.Close));
                Answer("OK", () => {
                    Get<ToolStripMenuItem>(avid, "tsmiPrintPreview").PerformClick();
                    Get<ToolStripMenuItem>(avid, "tsmiPrint").PerformClick();
                });
                // Preview and then print must each print the page once, the first in preview and
                // the second for real.
                Assert.Equal(new[] { true, false }, previewed);
            });
        }

        [Fact]
        public void DeviceSettings_FirstStartPicksValidSettingsAndTheNextStartReadsAChangeBack()
        {
            // The settings object is reached by reflection and reset to its defaults, so the form
            // starts as on a first run and must pick a combination that DeviceInfo accepts.
            System.Configuration.ApplicationSettingsBase settings = (System.Configuration.ApplicationSettingsBase)typeof(AViD).Assembly.GetType("AViD.Properties.Settings").GetProperty("Default").GetValue(null);
            settings.Reset();
            WithForm(avid => {
                Assert.True(DeviceInfo.IsValidSetting(Manager.Adapters.Default, avid.DeviceType, avid.BackBufferFormat, avid.DepthStencilFormat, avid.MultiSample, avid.PresentInterval, avid.VertexProcessingFlag, true));
                using (DeviceSettings dialog = new DeviceSettings(Get<DeviceInfo>(avid, "m_deviceInfo"))) {
                    // The format chosen through the dialog is applied to the form and saved, and
                    // the next form must read R5G6B5 back. The final Reset leaves the defaults for
                    // the other tests.
                    dialog.BackBufferFormat = Format.R5G6B5;
                    avid.BackBufferFormat = dialog.BackBufferFormat;
                }
                settings.Save();
            });
            WithForm(avid => Assert.Equal(Format.R5G6B5, avid.BackBufferFormat));
            settings.Reset();
        }

        [Fact]
        public void Customize_FiltersTheTableAndSelectsAll()
        {
            WithForm(avid => {
                Build(avid, "rbTetrahedral", 3);
                DataGridView table = Get<DataGridView>(avid, "dgvFigureTable");
                // With these two filter indexes the table must show four rows, which the
                // select-all below expects to be Balls of generation 1.
                Get<ComboBox>(avid, "cbxGeneration").SelectedIndex = 2;
                Get<ComboBox>(avid, "cbxType").SelectedIndex = 1;
                Assert.Equal(4, table.Rows.Count);
                Get<LinkLabel>(avid, "lnkSelectAll").Select();
                Call(avid, "lnkSelectAll_Click", null, EventArgs.Empty);
                Assert.All(SelectedFigures(avid), figure => Assert.True(figure is Ball && figure.Generation == 1));
                // The handler must also copy the selection into the form's list of selected
                // figures, so both views agree on four figures.
                Assert.Equal(4, Get<System.Collections.Generic.List<Figure>>(avid, "m_lstSelectedFigures").Count);
            });
        }

        [Fact]
        public void SelectInTheView_PicksNothingWithoutAModelThenTheCoreAndWhatIsUnderARectangle()
        {
            WithForm(avid => {
                // The view is Panel2 of the split container, and mouse coordinates are relative to
                // it.
                Control panel = Get<SplitContainer>(avid, "scControls").Panel2;
                Point center = new Point(panel.Width / 2, panel.Height / 2);
                avid.LeftMouseBehavior = AViD.MouseBehavior.Select;
                // Without a model, a right-click leaves Hide Branch disabled, and neither a drag
                // from the corner nor a click at the centre selects anything.
                Call(avid, "Dendrimer_MouseUp", panel, new MouseEventArgs(MouseButtons.Right, 1, center.X, center.Y, 0));
                Assert.False(Get<ToolStripMenuItem>(avid, "tsmiHideBranch").Enabled);
                Call(avid, "Dendrimer_MouseDown", panel, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Call(avid, "Dendrimer_MouseUp", panel, new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));
                Call(avid, "Dendrimer_MouseDown", panel, new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));
                Call(avid, "Dendrimer_MouseUp", panel, new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));
                Assert.Empty(SelectedFigures(avid));

                Build(avid, "rbTetrahedral", 3);
                Render(avid);

                Call(avid, "Dendrimer_MouseDown", panel, new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));
                // A click at the centre of a fresh view must select exactly the core figure, the
                // root of the model.
                Call(avid, "Dendrimer_MouseUp", panel, new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));
                Assert.Same(Model(avid).Figure, Assert.Single(SelectedFigures(avid)));

                // A rectangle over the whole panel must take in the root and more than 20 other
                // figures, all of them visible.
                Call(avid, "Dendrimer_MouseDown", panel, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Call(avid, "Dendrimer_MouseUp", panel, new MouseEventArgs(MouseButtons.Left, 1, panel.Width, panel.Height, 0));
                Figure[] selected = SelectedFigures(avid);
                Assert.Contains(Model(avid).Figure, selected);
                Assert.True(selected.Length > 20);
                Assert.All(selected, figure => Assert.True(figure.Visible));
            });
        }

        [Fact]
        public void ContextMenu_HidesTheBranchOfTheClickedFigureAndRevealsItAgain()
        {
            WithForm(avid => {
                Build(avid, "rbTetrahedral", 3);
                Render(avid);
                Control panel = Get<SplitContainer>(avid, "scControls").Panel2;
                // A right-click at the centre lands on the model, so Hide Branch becomes enabled.
                Call(avid, "Dendrimer_MouseUp", panel, new MouseEventArgs(MouseButtons.Right, 1, panel.Width / 2, panel.Height / 2, 0));
                Assert.True(Get<ToolStripMenuItem>(avid, "tsmiHideBranch").Enabled);

                // Targets a Ball two levels down. Hiding its branch must clear RenderFigure on the
                // Ball's parent, and Reveal All, aimed at the root, must set it again.
                Ball ball = Model(avid).Figure.Children[0].Children.OfType<Ball>().First();
                Set(avid, "m_SelectedFigureForContextMenu", ball);
                Get<ToolStripMenuItem>(avid, "tsmiHideBranch").PerformClick();
                Assert.False(ball.Parent.RenderFigure);
                Set(avid, "m_SelectedFigureForContextMenu", Model(avid).Figure);
                Get<ToolStripMenuItem>(avid, "tsmiRevealAllBranches").PerformClick();
                Assert.True(ball.Parent.RenderFigure);
            });
        }

        [Fact]
        public void SidePanel_CollapsesAndComesBackAtItsWidth()
        {
            WithForm(avid => {
                SplitContainer split = Get<SplitContainer>(avid, "scControls");
                // Collapsing must shrink the splitter distance and hide the tabs, and expanding
                // must restore the exact width the test recorded.
                int intWidth = split.SplitterDistance;
                Get<Button>(avid, "btnCollapse").PerformClick();
                Assert.True(split.SplitterDistance < intWidth);
                Assert.False(Get<TabControl>(avid, "tcControls").Visible);
                Get<Button>(avid, "btnExpand").PerformClick();
                Assert.Equal(intWidth, split.SplitterDistance);
            });
        }

        [Fact]
        public void Help_TheHelpFileLiesWhereTheMenuLooks()
        {
            WithForm(avid => {
                // Backslashes become forward slashes so the relative help path resolves under the
                // program's folder on systems that use "/".
                string strPath = Get<HelpProvider>(avid, "helpProvider").HelpNamespace.Replace('\\', '/');
                Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strPath)));
            });
        }

        [Fact]
        public void About_ShowsTheProgramsNameAndVersion()
        {
            Run(() => {
                using (AboutBox about = new AboutBox()) {
                    // Joins the texts of the dialog's top-level controls and of their direct
                    // children, one level deep, so labels inside a panel are searched too.
                    string strText = string.Join("|", about.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).Select(c => c.Text));
                    Assert.Contains("AViD", strText);
                    Assert.Contains(typeof(AViD).Assembly.GetName().Version.ToString(), strText);
                }
            });
        }

        [Fact]
        public void ErrorReport_ListsTheErrorTheSettingsAndTheDeviceSettings()
        {
            Run(() => {
                // The report must contain the exception message, a line for the back buffer format
                // and a section of valid device settings.
                using (UnhandledExceptionForm form = new UnhandledExceptionForm(new InvalidOperationException("boom"))) {
                    string strText = Get<TextBox>(form, "txtInfo").Text;
                    Assert.Contains("boom", strText);
                    Assert.Contains("BackBufferFormat: ", strText);
                    Assert.Contains("<ValidSettings>", strText);
                }
            });
        }

        [Fact]
        public void Exit_ClosesTheWindow()
        {
            Run(() => {
                // No using block here: Exit must close the shown, non-modal window, and WinForms
                // disposes such a form when it closes.
                AViD avid = new AViD();
                avid.InitializeGraphics();
                avid.Show();
                Get<ToolStripMenuItem>(avid, "tsmiExit").PerformClick();
                Assert.True(avid.IsDisposed);
            });
        }
    }
}
