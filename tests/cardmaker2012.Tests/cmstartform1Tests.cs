/*
 * UI tests that drive the CardMaker2012 start form and the two windows it opens, each test in its
 * own cmapp. A test presses Continue through cm_continue, works the work board's controls on the
 * UI thread through cm_do, and reads the result back from a screen capture of the draft view.
 * Dialogs are run with cm_click, which returns at once, then cm_answer, which reads the open box's
 * caption and presses a button, then cm_wait, which waits for the click to finish. Saving and
 * printing are checked through the files they leave on disk.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace cardmaker2012.Tests
{
    public class cmstartform1Tests
    {
        /// <summary>
        /// Presses Continue and waits for the UI to settle, so the draft view and work board exist
        /// before a test touches them.
        /// </summary>
        private static void cm_continue(cmapp app)
        {
            app.cm_press((Button)app.cm_find(app.cmform, "cmstartbtn"));
            app.cm_settle();
        }

        /// <summary>Types into a text box and leaves it for the next one, as a user tabs on.</summary>
        private static void cm_write(cmapp app, TextBox box, string text)
        {
            // Moving focus to the file name box makes the written box lose focus, which the
            // drawing test relies on to put the text on the card.
            app.cm_do(() =>
            {
                box.Focus();
                box.Text = text;
                app.cmform.cmfilenametxtbx.Focus();
            });
        }

        /// <summary>
        /// Captures the draft view, turns the size-based region function into a rectangle on that
        /// capture, and returns what cm_ink finds there against the draft view's BackColor, read on
        /// the UI thread.
        /// </summary>
        private static System.Collections.Generic.List<Point> cm_cardink(cmapp app, Func<Size, Rectangle> part)
        {
            Bitmap _cmcard_ = app.cm_screen(app.cmform.cmdraftviewform);
            return cmapp.cm_ink(_cmcard_, part(_cmcard_.Size), app.cm_do(() => app.cmform.cmdraftviewform.BackColor));
        }

        /// <summary>
        /// The address block's strip: 32 pixels in from the left, 48 short of the right edge, the
        /// top fifth of the card. A 300×500 capture gives x 32..251 and y 0..99.
        /// </summary>
        private static Rectangle cm_addresspart(Size s)
        {
            return new Rectangle(32, 0, s.Width - 80, s.Height / 5);
        }

        [Fact]
        public void Start_shows_the_start_form_with_its_link_and_buttons()
        {
            using (cmapp app = new cmapp())
            {
                // The labels and buttons are found by control name and checked by their text.
                Assert.Equal("www.mineza.com", app.cm_find(app.cmform, "cmwwwlinklabel").Text);
                Assert.Equal("proudly presents", app.cm_find(app.cmform, "cmproudlabel").Text);
                Assert.Equal("About", app.cm_find(app.cmform, "cmaboutbtn").Text);
                Assert.Equal("Instructions", app.cm_find(app.cmform, "cminstbtn").Text);
                Assert.Equal("Continue", app.cm_find(app.cmform, "cmstartbtn").Text);
                Assert.True(app.cm_do(() => app.cmform.Visible));
                // Before Continue only the start form is open.
                Assert.Equal(1, app.cm_do(() => System.Windows.Forms.Application.OpenForms.Count));
            }
        }

        [Fact]
        public void About_and_Instructions_show_their_message_boxes()
        {
            using (cmapp app = new cmapp())
            {
                // The click runs without blocking, so the test thread can answer the box it opens;
                // cm_wait comes after cm_answer because the click cannot finish while its box is
                // open.
                IAsyncResult _cmclick_ = app.cm_click((Button)app.cm_find(app.cmform, "cmaboutbtn"));
                Assert.Equal("About CardMaker2012", app.cm_answer("OK"));
                app.cm_wait(_cmclick_);

                _cmclick_ = app.cm_click((Button)app.cm_find(app.cmform, "cminstbtn"));
                Assert.Equal("CardMaker2012: Instructions", app.cm_answer("OK"));
                app.cm_wait(_cmclick_);
            }
        }

        [Fact]
        public void The_link_hands_its_address_to_the_web_browser()
        {
            using (cmapp app = new cmapp())
            {
                LinkLabel _cmlink_ = (LinkLabel)app.cm_find(app.cmform, "cmwwwlinklabel");
                // The protected OnLinkClicked is called through reflection on the UI thread with
                // the label's first link, as a real click on the link would. cm_stdout collects
                // what is written to standard output meanwhile.
                string _cmsaid_ = cmapp.cm_stdout(() => app.cm_do(() =>
                    typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(_cmlink_, new object[] { new LinkLabelLinkClickedEventArgs(_cmlink_.Links[0]) })), "open");
                // The captured output must hold the address text that the handler passed on to be
                // opened.
                Assert.Contains("web browser stand-in: open http:/www.mineza.com", _cmsaid_);
            }
        }

        [Fact]
        public void Continue_opens_both_windows_once()
        {
            using (cmapp app = new cmapp())
            {
                cm_continue(app);
                Assert.True(app.cm_do(() => app.cmform.cmdraftviewform.Visible && app.cmform.cmworkboardform.Visible));
                Form _cmboard_ = app.cmform.cmworkboardform;
                // A second press of Continue must not make new windows: the count stays at three
                // (start form, draft view, work board), and the board is the same instance.
                cm_continue(app);
                Assert.Equal(3, app.cm_do(() => System.Windows.Forms.Application.OpenForms.Count));
                Assert.Same(_cmboard_, app.cmform.cmworkboardform);
            }
        }

        [Fact]
        public void Text_is_drawn_on_the_card_when_its_box_is_left_and_on_Refresh()
        {
            using (cmapp app = new cmapp())
            {
                cm_continue(app);
                // A fresh card has no ink in the address strip until text is written.
                Assert.Empty(cm_cardink(app, cm_addresspart));
                cm_write(app, app.cmform.cmaddresstxtbx, "Plot 5 Kampala Road");
                // More than 30 differing pixels shows that text was drawn, not a stray pixel.
                Assert.True(cm_cardink(app, cm_addresspart).Count > 30);

                // A repaint of the window wipes the card; Refresh draws it again.
                app.cm_do(() => app.cmform.cmdraftviewform.Refresh());
                Assert.Empty(cm_cardink(app, cm_addresspart));
                // The program's Refresh button, unlike Control.Refresh, draws the card again.
                app.cm_press(app.cmform.cmrefreshbtn);
                Assert.True(cm_cardink(app, cm_addresspart).Count > 30);
            }
        }

        [Fact]
        public void Font_of_a_block_comes_from_the_Font_dialog()
        {
            using (cmapp app = new cmapp())
            {
                cm_continue(app);
                cm_write(app, app.cmform.cmaddresstxtbx, "Kampala");
                // The ink of the text at its default size is the baseline for the larger font.
                int _cmsmall_ = cm_cardink(app, cm_addresspart).Count;
                IAsyncResult _cmclick_ = app.cm_click(app.cmform.cmaddressfontbtn);
                Assert.Equal("Font", app.cm_answer("OK", dlg =>
                {
                    // The dialog's size list is found as the one whose current text is "8", and 20
                    // is selected in it.
                    ListBox _cmsizes_ = cmapp.cm_all(dlg).OfType<ListBox>().Single(l => l.Text == "8");
                    _cmsizes_.SelectedItem = _cmsizes_.Items.Cast<object>().Single(i => i.ToString() == "20");
                }));
                app.cm_wait(_cmclick_);
                // OK copies the chosen font onto the text box itself, and that font is then used
                // on the card after Refresh.
                Assert.Equal(20, app.cm_do(() => app.cmform.cmaddresstxtbx.Font.Size));
                app.cm_press(app.cmform.cmrefreshbtn);
                // Going from size 8 to 20 must more than double the ink.
                Assert.True(cm_cardink(app, cm_addresspart).Count > 2 * _cmsmall_);
            }
        }

        [Fact]
        public void Colour_of_a_block_comes_from_the_Color_dialog()
        {
            using (cmapp app = new cmapp())
            {
                cm_continue(app);
                IAsyncResult _cmclick_ = app.cm_click(app.cmform.cmbodycolorbtn);
                Assert.Equal("Color", app.cm_answer("OK", dlg =>
                {
                    // The first base colour, picked with a real click on its swatch.
                    Control _cmswatch_ = cmapp.cm_all(dlg).First(c => c.GetType().Name == "SmallColorControl");
                    Point _cmat_ = _cmswatch_.PointToScreen(new Point(_cmswatch_.Width / 2, _cmswatch_.Height / 2));
                    // An external mouse tool clicks the swatch's centre in screen coordinates. The
                    // DoEvents calls on either side of the pause let the dialog handle the click
                    // before the test answers OK.
                    System.Diagnostics.Process.Start("xdotool", "mousemove " + _cmat_.X + " " + _cmat_.Y + " click 1").WaitForExit();
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(300);
                    System.Windows.Forms.Application.DoEvents();
                }));
                app.cm_wait(_cmclick_);
                Color _cmpicked_ = app.cm_do(() => app.cmform.cmbodytxtbx.ForeColor);
                // The picked colour must differ from the default text colour, or the later check
                // would prove nothing.
                Assert.NotEqual(SystemColors.WindowText.ToArgb(), _cmpicked_.ToArgb());

                cm_write(app, app.cmform.cmbodytxtbx, "Happy birthday");
                Bitmap _cmcard_ = app.cm_screen(app.cmform.cmdraftviewform);
                // At least one pixel of the drawn body text must have exactly the picked colour.
                // Antialiased edges may differ, so an exact match anywhere is enough.
                Assert.Contains(cmapp.cm_ink(_cmcard_, new Rectangle(Point.Empty, _cmcard_.Size), app.cm_do(() => app.cmform.cmdraftviewform.BackColor)),
                    p => _cmcard_.GetPixel(p.X, p.Y).ToArgb() == _cmpicked_.ToArgb());
            }
        }

        [Fact]
        public void Location_and_alignment_move_the_box_and_the_block()
        {
            using (cmapp app = new cmapp())
            {
                cm_continue(app);
                cm_write(app, app.cmform.cmaddresstxtbx, "Kampala");
                // The card's width is read once and is the measure for all the thirds below. For
                // example, 300 gives 50, 100, 150, 200 and 225 as the limits.
                int _cmwidth_ = app.cm_do(() => app.cmform.cmdraftviewform.ClientSize.Width);

                // Left location, left alignment: the box goes to the board's edge, the text to the card's.
                app.cm_do(() => { app.cmform.cmaddresslocncombbx.SelectedIndex = 1; app.cmform.cmaddressaligncombbx.SelectedIndex = 1; });
                // Index 1 of each combo box selects left: the box's Left becomes 4 and its text
                // aligns left.
                Assert.Equal(4, app.cm_do(() => app.cmform.cmaddresstxtbx.Left));
                Assert.Equal(HorizontalAlignment.Left, app.cm_do(() => app.cmform.cmaddresstxtbx.TextAlign));
                app.cm_press(app.cmform.cmrefreshbtn);
                System.Collections.Generic.List<Point> _cmink_ = cm_cardink(app, cm_addresspart);
                // With width 300, the text must start before x = 50.
                Assert.True(_cmink_.Min(p => p.X) < _cmwidth_ / 6);

                // A moved draft view keeps the block at the same place on the card.
                app.cm_do(() => { app.cmform.cmdraftviewform.Location = new Point(150, 20); app.cmform.cmdraftviewform.BringToFront(); });
                app.cm_settle();
                app.cm_press(app.cmform.cmrefreshbtn);
                System.Collections.Generic.List<Point> _cmmoved_ = cm_cardink(app, cm_addresspart);
                // The same top-left ink point after the move shows that the block is placed
                // relative to the card, not to the screen or the board.
                Assert.Equal(_cmink_.Min(p => p.X), _cmmoved_.Min(p => p.X));
                Assert.Equal(_cmink_.Min(p => p.Y), _cmmoved_.Min(p => p.Y));

                // Right location, right alignment: the text ends at the card's right third.
                app.cm_do(() => { app.cmform.cmaddresslocncombbx.SelectedIndex = 2; app.cmform.cmaddressaligncombbx.SelectedIndex = 2; });
                // Index 2 selects right: the box moves into the board's right half.
                Assert.True(app.cm_do(() => app.cmform.cmaddresstxtbx.Left > app.cmform.cmworkboardform.Width / 2));
                Assert.Equal(HorizontalAlignment.Right, app.cm_do(() => app.cmform.cmaddresstxtbx.TextAlign));
                app.cm_press(app.cmform.cmrefreshbtn);
                _cmink_ = cm_cardink(app, cm_addresspart);
                // With width 300, the text must lie right of 150 and reach past 225.
                Assert.True(_cmink_.Min(p => p.X) > _cmwidth_ / 2);
                Assert.True(_cmink_.Max(p => p.X) > 3 * _cmwidth_ / 4);

                // Center location, center alignment: the text stays in the card's middle third.
                app.cm_do(() => { app.cmform.cmaddresslocncombbx.SelectedIndex = 0; app.cmform.cmaddressaligncombbx.SelectedIndex = 0; });
                app.cm_press(app.cmform.cmrefreshbtn);
                _cmink_ = cm_cardink(app, cm_addresspart);
                // Index 0 selects centre: with width 300, all ink lies between 100 and 200.
                Assert.InRange(_cmink_.Min(p => p.X), _cmwidth_ / 3, 2 * _cmwidth_ / 3);
                Assert.InRange(_cmink_.Max(p => p.X), _cmwidth_ / 3, 2 * _cmwidth_ / 3);
            }
        }

        [Fact]
        public void Multicolour_text_of_each_block_is_drawn_in_many_colours_inside_its_block_and_wrapped()
        {
            using (cmapp app = new cmapp())
            {
                cm_continue(app);
                app.cm_do(() =>
                {
                    // Every block's multicolour box is ticked before any text is written, so each
                    // block is drawn in many colours when its box is left.
                    foreach (CheckBox _cmmulti_ in new[] { app.cmform.cmaddmulticolorchkbx, app.cmform.cmtomulticolorchkbx, app.cmform.cmbodymulticolorchkbx, app.cmform.cmfrommulticolorchkbx })
                    {
                        _cmmulti_.Checked = true;
                    }
                });
                cm_write(app, app.cmform.cmaddresstxtbx, "Plot 5 Kampala Road");
                cm_write(app, app.cmform.cmtowhotxtbx, "Dear Friend");
                // Sixteen repeats make a body far longer than one line, to force wrapping.
                cm_write(app, app.cmform.cmbodytxtbx, string.Concat(Enumerable.Repeat("Happy birthday to you ", 16)));
                cm_write(app, app.cmform.cmfromtxtbx, "From Ixro");
                Bitmap _cmcard_ = app.cm_screen(app.cmform.cmdraftviewform);
                Color _cmback_ = app.cm_do(() => app.cmform.cmdraftviewform.BackColor);

                // The four blocks, top to bottom, as shares of the card's height.
                int[] _cmbands_ = { 0, 175, 315, 755, 950 };
                // Adds up the ink found in the four bands, to compare with the ink of the whole
                // card.
                int _cminside_ = 0;
                for (int _cmblock_ = 0; _cmblock_ < 4; _cmblock_++)
                {
                    // Bands are in thousandths of the card's height. For a 500-pixel card: rows
                    // 0–86, 87–156, 157–376 and 377–474. FromLTRB's bottom edge is exclusive, so
                    // neighbouring bands never count a pixel twice.
                    Rectangle _cmband_ = Rectangle.FromLTRB(32, _cmcard_.Height * _cmbands_[_cmblock_] / 1000, _cmcard_.Width - 48, _cmcard_.Height * _cmbands_[_cmblock_ + 1] / 1000);
                    System.Collections.Generic.List<Point> _cmink_ = cmapp.cm_ink(_cmcard_, _cmband_, _cmback_);
                    // The mask keeps the top two bits of each colour channel and drops alpha, so
                    // near shades from antialiasing fall together. Five or more groups mean truly
                    // different colours.
                    Assert.True(_cmink_.Select(p => _cmcard_.GetPixel(p.X, p.Y).ToArgb() & 0xC0C0C0).Distinct().Count() >= 5, "block " + _cmblock_);
                    // The sum is used after the loop to show that there is no ink outside the
                    // bands.
                    _cminside_ += _cmink_.Count;
                    if (_cmblock_ == 2)
                    {
                        // The long body wraps over more than two lines.
                        Assert.True(_cmink_.Max(p => p.Y) - _cmink_.Min(p => p.Y) > 2 * app.cm_do(() => app.cmform.cmbodytxtbx.Font.Height));
                    }
                }
                // Nothing outside the blocks, but for the size grip at the bottom.
                Assert.Equal(_cminside_, cmapp.cm_ink(_cmcard_, new Rectangle(0, 0, _cmcard_.Width, _cmcard_.Height - 20), _cmback_).Count);
            }
        }

        [Fact]
        public void Borders_circle_square_and_bar_are_drawn_round_the_card()
        {
            using (cmapp app = new cmapp())
            {
                cm_continue(app);
                // The strip left of the text blocks, with 40 pixels cut from top and bottom, where
                // a border but no text is drawn.
                Func<Size, Rectangle> _cmleftside_ = s => new Rectangle(0, 40, 32, s.Height - 80);
                foreach (CheckBox _cmshape_ in new[] { app.cmform.cmcirclechkbx, app.cmform.cmsquarechkbx, app.cmform.cmbarchkbx })
                {
                    // Each shape is ticked alone. Unticking it and pressing Refresh must leave the
                    // strip empty again, which shows that a redraw clears the old border.
                    app.cm_do(() => _cmshape_.Checked = true);
                    app.cm_press(app.cmform.cmrefreshbtn);
                    Assert.True(cm_cardink(app, _cmleftside_).Count > 500, _cmshape_.Name);
                    app.cm_do(() => _cmshape_.Checked = false);
                    app.cm_press(app.cmform.cmrefreshbtn);
                    Assert.Empty(cm_cardink(app, _cmleftside_));
                }
            }
        }

        [Fact]
        public void Background_picture_is_tiled_faded_and_dropped_when_unticked()
        {
            using (cmapp app = new cmapp())
            {
                cm_continue(app);
                // A solid blue 40×30 PNG is written into the app's folder to serve as the picture.
                string _cmpicture_ = System.IO.Path.Combine(app.cmfolder, "blue.png");
                using (Bitmap _cmblue_ = new Bitmap(40, 30))
                {
                    using (Graphics g = Graphics.FromImage(_cmblue_)) { g.Clear(Color.Blue); }
                    _cmblue_.Save(_cmpicture_, System.Drawing.Imaging.ImageFormat.Png);
                }
                // A 40-row strip across the middle of the card, where only the background picture
                // can put ink.
                Func<Size, Rectangle> _cmmiddle_ = s => new Rectangle(40, s.Height / 2, s.Width - 100, 40);

                app.cm_do(() => app.cmform.cmbackgroundchkbx.Checked = true);
                IAsyncResult _cmclick_ = app.cm_click(app.cmform.cmbackgroundbtn);
                // The file name goes into the Open dialog's combo box that is still empty.
                Assert.Equal("Open", app.cm_answer("Open", dlg => cmapp.cm_all(dlg).OfType<ComboBox>().Single(c => c.Text == "").Text = _cmpicture_));
                app.cm_wait(_cmclick_);
                app.cm_settle();
                app.cm_press(app.cmform.cmrefreshbtn);
                Bitmap _cmcard_ = app.cm_screen(app.cmform.cmdraftviewform);
                Color _cmback_ = app.cm_do(() => app.cmform.cmdraftviewform.BackColor);
                // Blue at one fifth of its strength and opacity darkens the plain card all over.
                Color _cmtile_ = _cmcard_.GetPixel(_cmcard_.Width / 2, _cmcard_.Height / 2);
                Assert.True(_cmtile_.R < _cmback_.R - 30 && _cmtile_.G < _cmback_.G - 30 && _cmtile_.B < _cmback_.B - 20, _cmtile_.ToString());
                // Every pixel of the strip must differ from the plain card, so the small picture
                // is tiled over it with no gaps.
                Assert.Equal(_cmmiddle_(_cmcard_.Size).Width * 40, cm_cardink(app, _cmmiddle_).Count);
                // At 100 the picture stands at its full strength.
                app.cm_do(() => app.cmform.cmimagepctnupdwn.Value = 100);
                app.cm_press(app.cmform.cmrefreshbtn);
                _cmcard_ = app.cm_screen(app.cmform.cmdraftviewform);
                // The captured centre pixel must be pure blue.
                Assert.Equal(Color.Blue.ToArgb(), _cmcard_.GetPixel(_cmcard_.Width / 2, _cmcard_.Height / 2).ToArgb());

                app.cm_do(() => app.cmform.cmbackgroundchkbx.Checked = false);
                // Unticking drops the loaded image, and the card is cleared without a press of
                // Refresh.
                Assert.Null(app.cm_do(() => app.cmform.cmimage));
                Assert.Empty(cm_cardink(app, _cmmiddle_));
            }
        }

        [Fact]
        public void Resizing_keeps_the_draft_view_and_start_form_at_their_least_sizes()
        {
            using (cmapp app = new cmapp())
            {
                cm_continue(app);
                // Sizes below the least are raised: the draft view to 200×300 and the start form
                // to 300×500.
                app.cm_do(() => app.cmform.cmdraftviewform.Size = new Size(100, 100));
                Assert.Equal(new Size(200, 300), app.cm_do(() => app.cmform.cmdraftviewform.Size));
                app.cm_do(() => app.cmform.Size = new Size(100, 100));
                Assert.Equal(new Size(300, 500), app.cm_do(() => app.cmform.Size));
                // The start form lays its controls out again for its new size.
                Assert.True(app.cm_do(() => app.cm_find(app.cmform, "cmstartbtn").Bottom < 500));
            }
        }

        [Fact]
        public void Folder_button_puts_the_picked_folder_in_the_folder_box()
        {
            using (cmapp app = new cmapp())
            {
                cm_continue(app);
                string _cmpicked_ = null;
                IAsyncResult _cmclick_ = app.cm_click(app.cmform.cmfolderbtn);
                Assert.Equal("Browse For Folder", app.cm_answer("OK", dlg =>
                {
                    TreeView _cmtree_ = cmapp.cm_all(dlg).OfType<TreeView>().Single();
                    // The "Personal" node under the tree's first root is picked, and the expected
                    // path is read from the same special folder.
                    _cmtree_.SelectedNode = _cmtree_.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Personal");
                    _cmpicked_ = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }));
                app.cm_wait(_cmclick_);
                Assert.Equal(_cmpicked_, app.cm_do(() => app.cmform.cmfoldernametxtbx.Text));
            }
        }

        /// <summary>
        /// Sets the name and folder boxes, presses Save and answers the boxes that follow in the
        /// given order. Each answer is "caption|button"; for example, "CardMaker2012: File
        /// Exists|Cancel" checks that caption and presses Cancel. A box left unanswered would block
        /// cm_wait.
        /// </summary>
        private static void cm_save(cmapp app, string name, string folder, params string[] answers)
        {
            app.cm_do(() => { app.cmform.cmfilenametxtbx.Text = name; app.cmform.cmfoldernametxtbx.Text = folder; });
            IAsyncResult _cmclick_ = app.cm_click(app.cmform.cmsavebtn);
            foreach (string _cmanswer_ in answers)
            {
                string[] _cmpair_ = _cmanswer_.Split('|');
                Assert.Equal(_cmpair_[0], app.cm_answer(_cmpair_[1]));
            }
            app.cm_wait(_cmclick_);
        }

        [Fact]
        public void Save_checks_the_names_offers_the_folder_keeps_a_file_on_Cancel_and_writes_the_card()
        {
            using (cmapp app = new cmapp())
            {
                cm_continue(app);
                cm_write(app, app.cmform.cmbodytxtbx, "Happy birthday to you");
                // Mono keeps the backslash that the program puts between folder and name.
                string _cmcard_ = System.IO.Path.Combine(app.cmfolder, "cards\\card01.bmp");

                // A name of one space counts as empty, as does an empty folder.
                cm_save(app, " ", "cards", "CardMaker2012: File or Folder Name Empty|OK");
                cm_save(app, "card01", "", "CardMaker2012: File or Folder Name Empty|OK");
                // A dot is refused in the file name and in the folder name.
                cm_save(app, "card.01", "cards", "CardMaker2012: Illegal Filename|OK");
                cm_save(app, "card01", "my.cards", "CardMaker2012: Illegal Foldername|OK");
                // Cancel at the missing-folder box must create neither the folder nor any file.
                cm_save(app, "card01", "cards", "CardMaker2012: Folder Does Not Exist|Cancel");
                Assert.False(System.IO.Directory.Exists("cards"));
                Assert.Empty(System.IO.Directory.GetFiles(app.cmfolder));

                // OK creates the folder and then saves the card.
                cm_save(app, "card01", "cards", "CardMaker2012: Folder Does Not Exist|OK", "CardMaker2012: Card Saved|OK");
                Assert.True(System.IO.Directory.Exists("cards"));
                using (Bitmap _cmsaved_ = new Bitmap(_cmcard_))
                {
                    // The saved bitmap must hold the written text, seen as ink against the card's
                    // background colour.
                    Assert.True(cmapp.cm_ink(_cmsaved_, new Rectangle(Point.Empty, _cmsaved_.Size), app.cm_do(() => app.cmform.cmdraftviewform.BackColor)).Count > 30);
                }

                // The saved bytes are kept to see whether the next saves change them.
                byte[] _cmbefore_ = System.IO.File.ReadAllBytes(_cmcard_);
                cm_write(app, app.cmform.cmbodytxtbx, "Many happy returns of the day");
                cm_save(app, "card01", "cards", "CardMaker2012: File Exists|Cancel");
                // Cancel at the file-exists box leaves the file as it was; OK overwrites it with
                // the new text.
                Assert.Equal(_cmbefore_, System.IO.File.ReadAllBytes(_cmcard_));
                cm_save(app, "card01", "cards", "CardMaker2012: File Exists|OK", "CardMaker2012: Card Saved|OK");
                Assert.NotEqual(_cmbefore_, System.IO.File.ReadAllBytes(_cmcard_));

                // A card that cannot be written, here for a folder of its name, is said so.
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(app.cmfolder, "cards\\card02.bmp"));
                cm_save(app, "card02", "cards", "CardMaker2012: Card Not Saved|OK");
            }
        }

        private static int cm_pdfs()
        {
            // Where the cups-pdf queue writes the jobs of the user who prints.
            string _cmpdf_ = System.IO.Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            // A missing folder counts as no jobs.
            return System.IO.Directory.Exists(_cmpdf_) ? System.IO.Directory.GetFiles(_cmpdf_, "*.pdf").Length : 0;
        }

        private static void cm_waitpdfs(int count)
        {
            // Polls every 100 ms, up to 600 times (one minute), until the count is reached.
            for (int _cmtry_ = 0; _cmtry_ < 600 && cm_pdfs() < count; _cmtry_++) { System.Threading.Thread.Sleep(100); }
            // The extra second gives a late or extra job time to appear, so the exact check below
            // also catches too many jobs.
            System.Threading.Thread.Sleep(1000);
            Assert.Equal(count, cm_pdfs());
        }

        /// <summary>
        /// Presses PreView, waits until the page shows the captured card, the card's plain
        /// background colour read from the screen, closes the preview and says how much it showed.
        /// </summary>
        private static int cm_preview(cmapp app)
        {
            IAsyncResult _cmclick_ = app.cm_click(app.cmform.cmpreviewbtn);
            // cm_modal returns the modal form now open, which must be the program's own preview
            // dialog showing its print document.
            Form _cmdialog_ = app.cm_modal();
            Assert.Same(app.cmform.cmprintpreviewdialog1, _cmdialog_);
            Assert.Same(app.cmform.cmprintdocument1, app.cm_do(() => app.cmform.cmprintpreviewdialog1.Document));
            Assert.Equal("Card Preview", app.cm_do(() => app.cmform.cmprintdocument1.DocumentName));
            Color _cmback_ = app.cm_do(() => app.cmform.cmdraftviewform.BackColor);
            Control _cmpage_ = app.cm_do(() => cmapp.cm_all(_cmdialog_).OfType<PrintPreviewControl>().Single());
            int _cmcardpixels_ = 0;
            // The page is rendered asynchronously, so it is captured every 100 ms, up to 100
            // times, until at least 100 pixels match the card's background exactly.
            for (int _cmtry_ = 0; _cmtry_ < 100 && _cmcardpixels_ < 100; _cmtry_++)
            {
                System.Threading.Thread.Sleep(100);
                Bitmap _cmshown_ = app.cm_screen(_cmpage_);
                _cmcardpixels_ = Enumerable.Range(0, _cmshown_.Width * _cmshown_.Height)
                    .Count(i => _cmshown_.GetPixel(i % _cmshown_.Width, i / _cmshown_.Width).ToArgb() == _cmback_.ToArgb());
            }
            // Close ends the preview dialog so the click can finish.
            app.cm_answer("Close");
            app.cm_wait(_cmclick_);
            return _cmcardpixels_;
        }

        [Fact]
        public void Preview_shows_the_captured_card()
        {
            using (cmapp app = new cmapp())
            {
                cm_continue(app);
                cm_write(app, app.cmform.cmbodytxtbx, "Happy birthday to you");
                Assert.True(cm_preview(app) >= 100);
            }
        }

        [Fact]
        public void Print_sends_the_card_to_the_chosen_printer_after_a_preview_and_nothing_when_cancelled()
        {
            using (cmapp app = new cmapp())
            {
                cm_continue(app);
                cm_write(app, app.cmform.cmbodytxtbx, "Happy birthday to you");
                // The jobs already in the folder are counted first, so only new ones are checked.
                int _cmjobs_ = cm_pdfs();

                Assert.True(cm_preview(app) >= 100);
                IAsyncResult _cmclick_ = app.cm_click(app.cmform.cmprintbtn);
                Assert.Equal("Print", app.cm_answer("OK"));
                Assert.Equal("CardMaker2012: Printing Completed", app.cm_answer("OK"));
                app.cm_wait(_cmclick_);
                // One print gives exactly one more PDF.
                cm_waitpdfs(_cmjobs_ + 1);

                // A preview after a print still previews, and sends nothing.
                Assert.True(cm_preview(app) >= 100);
                // The count is unchanged after a preview.
                cm_waitpdfs(_cmjobs_ + 1);

                _cmclick_ = app.cm_click(app.cmform.cmprintbtn);
                Assert.Equal("Print", app.cm_answer("Cancel"));
                // Cancelling the Print dialog is reported and sends no job.
                Assert.Equal("CardMaker2012: Printer not Selected", app.cm_answer("OK"));
                app.cm_wait(_cmclick_);
                cm_waitpdfs(_cmjobs_ + 1);
            }
        }

        [Fact]
        public void Closing_either_window_closes_all_and_says_goodbye_once()
        {
            foreach (string _cmwindow_ in new[] { "cmworkboardform", "cmdraftviewform" })
            {
                // Each window is tried in a new app, since closing one ends the whole program.
                using (cmapp app = new cmapp())
                {
                    cm_continue(app);
                    Form _cmclosing_ = _cmwindow_ == "cmworkboardform" ? app.cmform.cmworkboardform : app.cmform.cmdraftviewform;
                    // BeginInvoke queues the close on the UI thread and returns at once, leaving
                    // the test thread free to answer the goodbye box.
                    app.cmform.BeginInvoke(new Action(() => _cmclosing_.Close()));
                    // Only one goodbye box is answered. If a second one came, cm_ended would not
                    // report the end and OpenForms would not be empty.
                    Assert.Equal("Bye from CardMaker2012", app.cm_answer("OK"));
                    Assert.True(app.cm_ended(), _cmwindow_);
                    Assert.Empty(System.Windows.Forms.Application.OpenForms.Cast<Form>());
                }
            }
        }
    }
}
