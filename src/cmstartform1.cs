using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace cardmaker2012
{
    /// <summary>
    /// The start window and owner of every control and handler. The two work windows, their
    /// controls and the print objects are public fields filled by cm_create_controls, so they stay
    /// null until the start button is first clicked; the start window's own link, labels and
    /// buttons are filled by cmcreate_startform when the form is shown.
    /// </summary>
    public class cmstartform1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container for designer-made components. Nothing in this class adds to it, so it stays
        /// null and the Dispose guard skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmstartbtn;
        /// <summary>
        /// Both windows are created together in cm_create_controls and both report their FormClosed
        /// to cm_closeapp, which closes the partner as well; each is null before the start button's
        /// first click.
        /// </summary>
        public System.Windows.Forms.Form cmworkboardform, cmdraftviewform;
        /// <summary>
        /// Caption under the link on the start window, created and placed in cmcreate_startform and
        /// moved again on every resize.
        /// </summary>
        public System.Windows.Forms.Label cmproudlabel;
        public System.Windows.Forms.Button cmexitbtn, cmcontinuebtn, cmaboutbtn, cminstbtn;
        /// <summary>
        /// The four card-text boxes drive the drawing: cm_drawthecard reads their Text or Lines,
        /// Font and ForeColor each time it runs, so an edit shows on the card only at the next
        /// redraw. The filename and folder boxes together give the save path folder\name.bmp.
        /// </summary>
        public System.Windows.Forms.TextBox cmfilenametxtbx, cmfoldernametxtbx, cmaddresstxtbx, cmtowhotxtbx, cmbodytxtbx, cmfromtxtbx;
        /// <summary>
        /// Color and font buttons share one handler per kind; each handler picks the text box by
        /// comparing the sender's Name with fixed strings, so these names and those strings must
        /// stay in step.
        /// </summary>
        public System.Windows.Forms.Button cmaddresscolorbtn, cmtowhocolorbtn, cmbodycolorbtn, cmfromcolorbtn, cmaddressfontbtn, cmtowhofontbtn, cmbodyfontbtn, cmfromfontbtn;
        /// <summary>
        /// Every combo lists Center, Left, Right in that order, so index 0, 1 and 2 mean those
        /// three in the handlers and in both drawing routines. The body has an alignment combo but
        /// no location combo.
        /// </summary>
        public System.Windows.Forms.ComboBox cmaddresslocncombbx, cmtowholocncombbx, cmfromlocncombbx, cmaddressaligncombbx, cmtowhoaligncombbx, cmbodyaligncombbx, cmfromaligncombbx;
        /// <summary>
        /// Action buttons on the workboard; preview, print and save each capture the draft view
        /// before using it.
        /// </summary>
        public System.Windows.Forms.Button cmsavebtn, cmpreviewbtn, cmprintbtn, cmbackgroundbtn, cmrefreshbtn, cmfolderbtn;
        /// <summary>
        /// Captions placed beside the small checkboxes, since those boxes are sized to show only
        /// the check square.
        /// </summary>
        public System.Windows.Forms.Label cmfilenamelabel, cmaddmulticolorlabel, cmtomulticolorlabel, cmbodymulticolorlabel, cmfrommulticolorlabel, cmfoldernamelabel;
        /// <summary>
        /// The multicolor boxes switch a text block from one DrawString call to per-character
        /// random colors. The background box controls whether cmimage is drawn at all.
        /// </summary>
        public System.Windows.Forms.CheckBox cmbackgroundchkbx, cmaddmulticolorchkbx, cmtomulticolorchkbx, cmbodymulticolorchkbx, cmfrommulticolorchkbx;
        /// <summary>
        /// Border shapes; each ticked box adds its shape along all four edges of the draft view,
        /// and any mix of the three may be ticked at once.
        /// </summary>
        public System.Windows.Forms.CheckBox cmcirclechkbx, cmsquarechkbx, cmbarchkbx;
        /// <summary>
        /// Link at the top-left of the start window; clicking it runs cm_linkclicked.
        /// </summary>
        public System.Windows.Forms.LinkLabel cmwwwlinklabel;
        /// <summary>
        /// Captions for the three border checkboxes, placed in a chain to the right of each box.
        /// </summary>
        public System.Windows.Forms.Label cmcirclelabel, cmsquarelabel, cmbarlabel;
        // tool tips
        public System.Windows.Forms.ToolTip cmttaddressfontbtn, cmtttowhofontbtn, cmttbodyfontbtn, cmttfromfontbtn, cmttsavebtn, cmttpreviewbtn, cmttprintbtn, cmttbackgroundbtn, cmttrefreshbtn, cmttfolderbtn;
        public System.Windows.Forms.ToolTip cmttfilenametxtbx, cmttfoldernametxtbx, cmttaddresstxtbx, cmtttowhotxtbx, cmttbodytxtbx, cmttfromtxtbx;
        public System.Windows.Forms.ToolTip cmttaddresslocncombbx, cmtttowholocncombbx, cmttfromlocncombbx, cmttaddressaligncombbx, cmtttowhoaligncombbx, cmttbodyaligncombbx, cmttfromaligncombbx;
        public System.Windows.Forms.ToolTip cmttaddresscolorbtn, cmtttowhocolorbtn, cmttbodycolorbtn, cmttfromcolorbtn;
        /// <summary>
        /// The picture chosen with the Background button. cm_changebackground replaces it and
        /// disposes the previous one, cm_drawbackgroundimage tiles it, and cm_nobackgroundimage
        /// drops it when the box is unticked.
        /// </summary>
        public  System.Drawing.Image cmimage;
        /// <summary>
        /// Last captured card, read by the PrintPage handler; each preview or print disposes the
        /// previous one and captures a fresh one before the document is used.
        /// </summary>
        public System.Drawing.Bitmap cmBitmap;
        /// <summary>
        /// One print document serves both preview and print; its margins and orientation are
        /// written again before each use.
        /// </summary>
        public System.Drawing.Printing.PrintDocument cmprintdocument1;
        /// <summary>
        /// Preview dialog shown by the Preview button; it renders pages through cmprintdocument1's
        /// PrintPage handler.
        /// </summary>
        public System.Windows.Forms.PrintPreviewDialog cmprintpreviewdialog1;
        /// <summary>
        /// Printer chooser; cm_printbtn_Click links it to cmprintdocument1 before cm_select_printer
        /// shows it.
        /// </summary>
        public System.Windows.Forms.PrintDialog cmprintdialog1;
        /// <summary>
        /// Background strength in percent, 1 to 100, default 20; cm_drawbackgroundimage divides it
        /// by 100 to fade the picture.
        /// </summary>
        public NumericUpDown cmimagepctnupdwn;

        /// <summary>
        /// Standard form disposal: components is disposed only on an explicit Dispose call, and the
        /// base class then releases the window and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmstartbtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // cmstartbtn
            this.cmstartbtn.Location = new System.Drawing.Point(503, 472);
            this.cmstartbtn.Name = "cmstartbtn";
            this.cmstartbtn.Size = new System.Drawing.Size(75, 23);
            this.cmstartbtn.TabIndex = 0;
            this.cmstartbtn.Text = "Continue";
            this.cmstartbtn.UseVisualStyleBackColor = true;
            this.cmstartbtn.Click += new System.EventHandler(this.cmstartbtn_Click);
            // cmstartform1
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 507);
            this.Controls.Add(this.cmstartbtn);
            this.Name = "cmstartform1";
            this.Text = "CardMaker2012";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.cmstartform1_FormClosing);
            this.Load += new System.EventHandler(this.cmstartform1_Load);
            this.Shown += new System.EventHandler(this.cmstartform1_Shown);
            this.SizeChanged += new System.EventHandler(this.cmstartform1_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Prefix for both work windows' titles, so each caption reads as the application name
        /// followed by the window's role.
        /// </summary>
        public static string cm_appsys = "CardMaker2012";

        /// <summary>
        /// Only the start button and the start form's event wiring come from InitializeComponent;
        /// the rest of the start window is built later in the Shown handler.
        /// </summary>
        public cmstartform1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread for the common dialogs
        /// used here, such as the color, font, file and folder pickers.
        /// </summary>
        [System.STAThread]
        static void Main()
        {
            // The start form is the main form: when it closes the message loop ends and the
            // process exits, which is how cm_closeapp shuts the whole application down.
            System.Windows.Forms.Application.Run(new cmstartform1());
        }

        /// <summary>
        /// Builds both work windows and every workboard control in one pass. Positions are
        /// fractions of the primary screen's working area, so the layout scales with the screen.
        /// Several controls take their Left or Top from controls made earlier, so the creation
        /// order below matters. Initial values are set before handlers are attached, so no handler
        /// runs during setup.
        /// </summary>
        private void cm_create_controls()
        {
            //Create controls for the workboard and the other controls
            int ht, wd;
            System.Drawing.Rectangle resolution;

            // The working area excludes the taskbar. Example: a 1366 by 728 area gives wd 1362 and
            // ht 724, the values used in the worked sums below; the 4 pixels leave room for the
            // 2-pixel offsets of the windows.
            resolution = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            ht = resolution.Height - 4;
            wd = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - 4;

            // The start form also takes the embedded icon here, once the work windows are being
            // made.
            this.Icon = cardmaker2012.Properties.Resources.cardmaker2012;

            this.Refresh();
            // Draft view: left half of the working area at full height. Its outer size is what the
            // drawing code reads as Width and Height, so resizing it rescales the card.
            cmdraftviewform = new Form();
            cmdraftviewform.StartPosition = FormStartPosition.Manual;
            cmdraftviewform.Top = 2;
            cmdraftviewform.Left = 2;
            // With wd 1362 this is 681 wide; the workboard below starts at 683, just right of it,
            // and is equally wide.
            cmdraftviewform.Width = wd / 2;
            cmdraftviewform.Height = ht;
            cmdraftviewform.Icon = cardmaker2012.Properties.Resources.cardmaker2012;
            cmdraftviewform.Name = "cmdraftviewform";
            cmdraftviewform.Text = cmstartform1.cm_appsys + " Draft View Window";
            // Both windows send FormClosed to cm_closeapp, which tells them apart by the Name set
            // above.
            cmdraftviewform.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.cm_closeapp);
            // Resizing the draft view goes through cmdraftviewform_sizechanged, which enforces a
            // minimum size.
            cmdraftviewform.SizeChanged += new System.EventHandler(this.cmdraftviewform_sizechanged);
            // Sizable, with a visible grip, so the user can choose the card size; cm_drawthecard
            // and cm_capturecard read the size each time they run.
            cmdraftviewform.FormBorderStyle = FormBorderStyle.Sizable;
            cmdraftviewform.MinimizeBox = false;
            cmdraftviewform.MaximizeBox = false;
            cmdraftviewform.SizeGripStyle = SizeGripStyle.Show;

            // Workboard: right half of the screen with a single non-resizable border, so the
            // percentage layout of its controls is not disturbed.
            cmworkboardform = new Form();
            cmworkboardform.StartPosition = FormStartPosition.Manual;
            cmworkboardform.Top = 2;
            cmworkboardform.Left = wd / 2 + 2;
            cmworkboardform.Width = wd / 2;
            cmworkboardform.Height = ht;
            cmworkboardform.Icon = cardmaker2012.Properties.Resources.cardmaker2012;
            cmworkboardform.Name = "cmworkboardform";
            cmworkboardform.Text = cmstartform1.cm_appsys + " Working Board";
            cmworkboardform.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.cm_closeapp);
            // A size change of the workboard only repaints it.
            cmworkboardform.SizeChanged += new System.EventHandler(this.cmworkboardform_sizechanged);
            // Entering the workboard runs cmworkboardform_enter, which raises both windows with
            // the workboard last.
            cmworkboardform.Enter += new System.EventHandler(this.cmworkboardform_enter);
            cmworkboardform.MinimizeBox = false;
            cmworkboardform.MaximizeBox = false;
            cmworkboardform.SizeGripStyle = SizeGripStyle.Hide;
            cmworkboardform.FormBorderStyle = FormBorderStyle.FixedSingle;

            // address textbox
            cmaddresstxtbx = new TextBox();
            // Controls are parented to the workboard, so these are workboard client coordinates
            // taken as fractions of the whole screen width. With wd 1362 and ht 724: Left 13 + 227
            // = 240, Top 2172 / 400 = 5, Height 72, Width 95 × 227 / 100 = 215, all in integer
            // arithmetic.
            cmaddresstxtbx.Left = wd / 100 + wd / 6;
            cmaddresstxtbx.Top = 3 * ht / 400;
            cmaddresstxtbx.Height = 10 * ht / 100;
            cmaddresstxtbx.Width = 95 * (wd / 6) / 100;
            // Multiline with Return accepted, so the user can type line breaks; the multicolor
            // drawing later splits the text at them through Lines.
            cmaddresstxtbx.Multiline = true;
            cmaddresstxtbx.AcceptsReturn = true;
            cmaddresstxtbx.AcceptsTab = false;
            cmaddresstxtbx.AllowDrop = true;
            // Up to 200 characters per small text block.
            cmaddresstxtbx.MaxLength = 200;
            cmaddresstxtbx.WordWrap = true;
            cmaddresstxtbx.BackColor = Color.White;
            cmaddresstxtbx.TabIndex = 1;
            cmaddresstxtbx.TabStop = true;
            cmaddresstxtbx.Enabled = true;
            // Leaving the box redraws the card, which is when typed text first appears on the
            // draft view.
            cmaddresstxtbx.Leave += new System.EventHandler(this.cm_drawthecard);
            // Setting Parent adds the box to the workboard's control collection, the same as
            // Controls.Add.
            cmaddresstxtbx.Parent = this.cmworkboardform;

            // towhom textbox
            cmtowhotxtbx = new TextBox();
            cmtowhotxtbx.Left = wd / 100 + wd / 6;
            // Stacked under the address box with a 3% gap: the address bottom 5 + 72 = 77, plus
            // 724 × 3 / 100 = 21, gives 98.
            cmtowhotxtbx.Top = cmaddresstxtbx.Bottom + 3 * ht / 100;
            cmtowhotxtbx.Height = 10 * ht / 100;
            cmtowhotxtbx.Width = 95 * (wd / 6) / 100;
            cmtowhotxtbx.Multiline = true;
            cmtowhotxtbx.AcceptsReturn = true;
            cmtowhotxtbx.AcceptsTab = false;
            cmtowhotxtbx.AllowDrop = true;
            cmtowhotxtbx.MaxLength = 200;
            cmtowhotxtbx.WordWrap = true;
            cmtowhotxtbx.BackColor = Color.White;
            cmtowhotxtbx.TabIndex = 1;
            cmtowhotxtbx.TabStop = true;
            cmtowhotxtbx.Enabled = true;
            // Like every card-text box, leaving it redraws the card.
            cmtowhotxtbx.Leave += new System.EventHandler(this.cm_drawthecard);
            cmtowhotxtbx.Parent = this.cmworkboardform;

            // body textbox
            cmbodytxtbx = new TextBox();
            // The body spans nearly the whole workboard: Left 13 and Width 95 × 681 / 100 = 646,
            // with Height 38 × 724 / 100 = 275 and Top 170 + 21 = 191.
            cmbodytxtbx.Left = wd / 100;
            cmbodytxtbx.Top = cmtowhotxtbx.Bottom + 3 * ht / 100;
            cmbodytxtbx.Height = 38 * ht / 100;
            cmbodytxtbx.Width = 95 * (wd / 2) / 100;
            cmbodytxtbx.Multiline = true;
            cmbodytxtbx.AcceptsReturn = true;
            cmbodytxtbx.AcceptsTab = false;
            cmbodytxtbx.AllowDrop = true;
            // Ten times the limit of the other text boxes, as the body carries the main message.
            cmbodytxtbx.MaxLength = 2000;
            cmbodytxtbx.WordWrap = true;
            // No margin, so the body box sits flush with its neighbours in the workboard layout.
            cmbodytxtbx.Margin = Padding.Empty;
            cmbodytxtbx.BackColor = Color.White;
            cmbodytxtbx.TabIndex = 1;
            cmbodytxtbx.TabStop = true;
            cmbodytxtbx.Enabled = true;
            cmbodytxtbx.Leave += new System.EventHandler(this.cm_drawthecard);
            cmbodytxtbx.Parent = this.cmworkboardform;

            // from textbox
            cmfromtxtbx = new TextBox();
            cmfromtxtbx.Left = wd / 100 + wd / 6;
            // The from box goes below the body: 191 + 275 + 21 = 487 for ht 724.
            cmfromtxtbx.Top = cmbodytxtbx.Bottom + 3 * ht / 100;
            cmfromtxtbx.Height = 10 * ht / 100;
            cmfromtxtbx.Width = 95 * (wd / 6) / 100;
            cmfromtxtbx.Multiline = true;
            cmfromtxtbx.AcceptsReturn = true;
            cmfromtxtbx.AcceptsTab = false;
            cmfromtxtbx.AllowDrop = true;
            cmfromtxtbx.MaxLength = 200;
            cmfromtxtbx.WordWrap = true;
            cmfromtxtbx.BackColor = Color.White;
            cmfromtxtbx.TabIndex = 1;
            cmfromtxtbx.TabStop = true;
            cmfromtxtbx.Enabled = true;
            cmfromtxtbx.Leave += new System.EventHandler(this.cm_drawthecard);
            cmfromtxtbx.Parent = this.cmworkboardform;

            // label for add multicolor
            cmaddmulticolorlabel = new Label();
            cmaddmulticolorlabel.Text = "Multicolor";
            // Sits on the row just under the address box, 15 pixels right of the 13-wide checkbox
            // at wd / 100, so the label reads as that checkbox's caption.
            cmaddmulticolorlabel.Top = cmaddresstxtbx.Bottom;
            cmaddmulticolorlabel.Left = 15 + wd / 100;

            cmaddmulticolorlabel.ForeColor = System.Drawing.Color.Black;
            cmaddmulticolorlabel.Parent = this.cmworkboardform;

            // label for to multicolor
            cmtomulticolorlabel = new Label();
            cmtomulticolorlabel.Text = "Multicolor";
            // Same pattern for each text block: the caption goes on the row under its box, beside
            // its checkbox.
            cmtomulticolorlabel.Top = cmtowhotxtbx.Bottom;
            cmtomulticolorlabel.Left = 15 + wd / 100;
            cmtomulticolorlabel.ForeColor = System.Drawing.Color.Black;
            cmtomulticolorlabel.Parent = cmworkboardform;

            // label for body multicolor
            cmbodymulticolorlabel = new Label();
            cmbodymulticolorlabel.Text = "Multicolor";
            cmbodymulticolorlabel.Top = cmbodytxtbx.Bottom;
            cmbodymulticolorlabel.Left = 15 + wd / 100;
            cmbodymulticolorlabel.ForeColor = System.Drawing.Color.Black;
            cmbodymulticolorlabel.Parent = cmworkboardform;

            // label for from multicolor
            cmfrommulticolorlabel = new Label();
            cmfrommulticolorlabel.Text = "Multicolor";
            cmfrommulticolorlabel.Top = cmfromtxtbx.Bottom;
            cmfrommulticolorlabel.Left = 15 + wd / 100;
            cmfrommulticolorlabel.ForeColor = System.Drawing.Color.Black;
            cmfrommulticolorlabel.Parent = cmworkboardform;

            // filenae label
            this.cmfilenamelabel = new Label();
            this.cmfilenamelabel.Text = "Filename";
            // Filename row starts 3% of the height below the from box: 487 + 72 + 21 = 580 for ht
            // 724.
            this.cmfilenamelabel.Top = this.cmfromtxtbx.Bottom + 3 * ht / 100;
            this.cmfilenamelabel.Left = wd / 100;
            // A rough width of one font height per character: 8 characters at a font height of 13
            // give 104.
            this.cmfilenamelabel.Width = this.cmfilenamelabel.Text.Trim().Length * this.Font.Height;
            this.cmfilenamelabel.ForeColor = System.Drawing.Color.Black;
            this.cmfilenamelabel.Parent = this.cmworkboardform;

            this.cmfilenametxtbx = new TextBox();
            // The text box begins one percent of the screen width after the label's right edge.
            this.cmfilenametxtbx.Left = cmfilenamelabel.Right + wd / 100;
            this.cmfilenametxtbx.Top = this.cmfromtxtbx.Bottom + 3 * ht / 100;
            this.cmfilenametxtbx.Height = ht / 100;
            // Ends at 60% of the workboard width: with wd 1362, 60 × 681 / 100 = 408, minus the
            // label's Right of 13 + 104 = 117 and 5 more, leaves 286 pixels. The folder box
            // repeats this so both boxes share one right edge.
            this.cmfilenametxtbx.Width = 60 * (wd / 2) / 100 - cmfilenamelabel.Right - 5;
            this.cmfilenametxtbx.Multiline = false;
            this.cmfilenametxtbx.AcceptsReturn = false;
            this.cmfilenametxtbx.AcceptsTab = false;
            this.cmfilenametxtbx.AllowDrop = true;
            // At most 30 characters; cm_ioerror_check later limits which characters are allowed.
            this.cmfilenametxtbx.MaxLength = 30;
            this.cmfilenametxtbx.WordWrap = false;
            this.cmfilenametxtbx.BackColor = System.Drawing.Color.White;
            this.cmfilenametxtbx.TabIndex = 6;
            this.cmfilenametxtbx.TabStop = true;
            this.cmfilenametxtbx.Enabled = true;
            // Default file name; saving appends .bmp to it.
            this.cmfilenametxtbx.Text = "card01";
            this.cmfilenametxtbx.Parent = this.cmworkboardform;

            // foldername
            cmfoldernamelabel = new Label();
            cmfoldernamelabel.Text = "Folder";
            // 0.1 × 724 / 100 is 0.72, cut to 0 by the cast, so the folder label sits directly
            // under the filename label.
            cmfoldernamelabel.Top = cmfilenamelabel.Bottom + (int)(0.1 * ht / 100);
            cmfoldernamelabel.Left = wd / 100;
            cmfoldernamelabel.ForeColor = System.Drawing.Color.Black;
            cmfoldernamelabel.Parent = cmworkboardform;

            cmfoldernametxtbx = new TextBox();
            // Aligned on the filename label's Right, so both text boxes start at the same x.
            cmfoldernametxtbx.Left = cmfilenamelabel.Right + wd / 100;
            // One percent of the height under the filename label: 7 pixels for ht 724.
            cmfoldernametxtbx.Top = cmfilenamelabel.Bottom + 1 * ht / 100;
            cmfoldernametxtbx.Height = ht / 100;
            cmfoldernametxtbx.Width = 60 * (wd / 2) / 100 - cmfilenamelabel.Right - 5;
            cmfoldernametxtbx.Multiline = false;
            cmfoldernametxtbx.AcceptsReturn = false;
            cmfoldernametxtbx.AcceptsTab = false;
            cmfoldernametxtbx.AllowDrop = true;
            cmfoldernametxtbx.MaxLength = 30;
            cmfoldernametxtbx.WordWrap = false;
            cmfoldernametxtbx.BackColor = System.Drawing.Color.White;
            cmfoldernametxtbx.TabIndex = 6;
            cmfoldernametxtbx.TabStop = true;
            cmfoldernametxtbx.Enabled = true;
            // Default save folder; cm_ioerror_check offers to create it when it is missing.
            cmfoldernametxtbx.Text = @"c:\cardmaker";
            cmfoldernametxtbx.Parent = this.cmworkboardform;

            // folder button
            this.cmfolderbtn = new Button();
            this.cmfolderbtn.Text = "Folder";
            // The folder button sits to the right of the folder box, one percent lower than the
            // folder label.
            this.cmfolderbtn.Top = this.cmfoldernamelabel.Top + ht / 100;
            this.cmfolderbtn.Left = this.cmfoldernametxtbx.Right + wd / 100;
            this.cmfolderbtn.Width = 5 * wd / 100;
            this.cmfolderbtn.Name = "cmfolderbtn";
            // Opens the folder picker, which writes the chosen path into the folder box.
            this.cmfolderbtn.Click += new System.EventHandler(this.cm_selectefolder);
            this.cmfolderbtn.Parent = this.cmworkboardform;

            //  preview button
            cmpreviewbtn = new Button();
            cmpreviewbtn.Text = "PreView";
            // Action row: preview, print, save, the background checkbox, the strength box and the
            // border checkboxes all share this Top, one percent below the folder label.
            cmpreviewbtn.Top = cmfoldernamelabel.Bottom + 1 * ht / 100;
            // 39% of the screen width; in a workboard half that wide this lands about 78% across,
            // with print at about 66%.
            cmpreviewbtn.Left = 39 * wd / 100;
            cmpreviewbtn.Width = 5 * wd / 100;
            cmpreviewbtn.Click += new System.EventHandler(this.cm_previewbtn_Click);
            cmpreviewbtn.Parent = this.cmworkboardform;

            cmprintbtn = new Button();
            cmprintbtn.Text = "Print";
            cmprintbtn.Top = cmfoldernamelabel.Bottom + 1 * ht / 100;
            cmprintbtn.Left = 33 * wd / 100;
            cmprintbtn.Width = 5 * wd / 100;
            cmprintbtn.Click += new System.EventHandler(this.cm_printbtn_Click);
            cmprintbtn.Parent = this.cmworkboardform;

            cmsavebtn = new Button();
            cmsavebtn.Text = "Save";
            cmsavebtn.Top = cmfoldernamelabel.Bottom + 1 * ht / 100;
            // Save is placed right of preview, so preview must be positioned first.
            cmsavebtn.Left = cmpreviewbtn.Right + wd / 100;
            cmsavebtn.Width = 3 * wd / 100;
            // Save validates the names, captures the card and writes it to disk.
            cmsavebtn.Click += new System.EventHandler(this.cm_savecard);
            cmsavebtn.Parent = cmworkboardform;

            // add multicolor checkbox
            cmaddmulticolorchkbx = new CheckBox();
            cmaddmulticolorchkbx.Name = "cmaddmulticolorchkbx";
            cmaddmulticolorchkbx.CheckState = System.Windows.Forms.CheckState.Unchecked;
            cmaddmulticolorchkbx.Checked = false;
            cmaddmulticolorchkbx.ThreeState = false;
            // Width 13 with the check centered leaves only the check square visible; the
            // Multicolor label beside it acts as the caption.
            cmaddmulticolorchkbx.CheckAlign = ContentAlignment.TopCenter;
            // Each multicolor checkbox shares the row under its text box with that box's combos
            // and its font and color buttons.
            cmaddmulticolorchkbx.Top = cmaddresstxtbx.Bottom;
            cmaddmulticolorchkbx.Left = wd / 100;
            cmaddmulticolorchkbx.Width = 13;
            cmaddmulticolorchkbx.Parent = this.cmworkboardform;

            // to multicolor checkbox
            cmtomulticolorchkbx = new CheckBox();
            cmtomulticolorchkbx.Name = "cmtomulticolorchkbx";
            cmtomulticolorchkbx.CheckState = System.Windows.Forms.CheckState.Unchecked;
            cmtomulticolorchkbx.Checked = false;
            cmtomulticolorchkbx.ThreeState = false;
            cmtomulticolorchkbx.CheckAlign = ContentAlignment.TopCenter;
            cmtomulticolorchkbx.Top = cmtowhotxtbx.Bottom;
            cmtomulticolorchkbx.Left = wd / 100;
            cmtomulticolorchkbx.Width = 13;
            cmtomulticolorchkbx.Parent = this.cmworkboardform;

            // body multicolor checkbox
            cmbodymulticolorchkbx = new CheckBox();
            cmbodymulticolorchkbx.Name = "cmbodymulticolorchkbx";
            cmbodymulticolorchkbx.CheckState = System.Windows.Forms.CheckState.Unchecked;
            cmbodymulticolorchkbx.Checked = false;
            cmbodymulticolorchkbx.ThreeState = false;
            cmbodymulticolorchkbx.CheckAlign = ContentAlignment.TopCenter;
            cmbodymulticolorchkbx.Top = cmbodytxtbx.Bottom;
            cmbodymulticolorchkbx.Left = wd / 100;
            cmbodymulticolorchkbx.Width = 13;
            cmbodymulticolorchkbx.Parent = this.cmworkboardform;

            // from multicolor checkbox
            cmfrommulticolorchkbx = new CheckBox();
            cmfrommulticolorchkbx.Name = "cmfrommulticolorchkbx";
            cmfrommulticolorchkbx.CheckState = System.Windows.Forms.CheckState.Unchecked;
            cmfrommulticolorchkbx.Checked = false;
            cmfrommulticolorchkbx.ThreeState = false;
            cmfrommulticolorchkbx.CheckAlign = ContentAlignment.TopCenter;
            cmfrommulticolorchkbx.Top = cmfromtxtbx.Bottom;
            cmfrommulticolorchkbx.Left = wd / 100;
            cmfrommulticolorchkbx.Width = 13;
            cmfrommulticolorchkbx.Parent = this.cmworkboardform;

            // background checkbox
            cmbackgroundchkbx = new CheckBox();
            cmbackgroundchkbx.Name = "cmbackgroundchkbx";
            cmbackgroundchkbx.CheckState = System.Windows.Forms.CheckState.Unchecked;
            cmbackgroundchkbx.Checked = false;
            cmbackgroundchkbx.ThreeState = false;
            cmbackgroundchkbx.CheckAlign = ContentAlignment.TopCenter;
            // On the action row at the left edge, next to the Background button below it.
            cmbackgroundchkbx.Top = cmfoldernamelabel.Bottom + 1 * ht / 100;
            cmbackgroundchkbx.Left = wd / 100;
            cmbackgroundchkbx.Width = 13;
            // Unticking runs cm_nobackgroundimage, which clears the picture; ticking does nothing
            // at once and the picture appears at the next redraw.
            cmbackgroundchkbx.CheckedChanged += new System.EventHandler(this.cm_nobackgroundimage);
            cmbackgroundchkbx.Parent = this.cmworkboardform;

            // background  buttton
            cmbackgroundbtn = new Button();
            cmbackgroundbtn.Text = "Background";
            // Directly under the folder box, starting 3% of the screen width from the left.
            cmbackgroundbtn.Top = cmfoldernametxtbx.Bottom;
            cmbackgroundbtn.Left = 3 * wd / 100;
            cmbackgroundbtn.Width = 8 * wd / 100;
            cmbackgroundbtn.Height = 3 * ht / 100;
            cmbackgroundbtn.Name = "cmbackgroundbtn";
            // Picks a picture file and loads it into cmimage.
            cmbackgroundbtn.Click += new System.EventHandler(this.cm_changebackground);
            cmbackgroundbtn.Parent = this.cmworkboardform;

            // No ValueChanged handler is attached, so a new strength takes effect at the next
            // cm_drawthecard, for example from the Refresh button.
            cmimagepctnupdwn = new NumericUpDown();
            cmimagepctnupdwn.Name = "cmimagepctnupdwn";
            cmimagepctnupdwn.Maximum = 100;
            cmimagepctnupdwn.Minimum = 1;
            cmimagepctnupdwn.Value = 20;
            cmimagepctnupdwn.Increment = 1;
            cmimagepctnupdwn.Top = cmfoldernamelabel.Bottom + 1 * ht / 100;
            // Placed 2 pixels right of the Background button.
            cmimagepctnupdwn.Left = cmbackgroundbtn.Left + cmbackgroundbtn.Width + 2;
            cmimagepctnupdwn.Width = 4 * wd / 100;
            cmimagepctnupdwn.Parent = this.cmworkboardform;

            // refresh button
            cmrefreshbtn = new Button();
            cmrefreshbtn.Text = "Refresh";
            cmrefreshbtn.BackColor = System.Drawing.Color.DarkGreen;
            cmrefreshbtn.ForeColor = System.Drawing.Color.White;
            // Under the Background button with a one percent gap.
            cmrefreshbtn.Top = cmbackgroundbtn.Bottom + 1 * ht / 100;
            cmrefreshbtn.Left = wd / 100;
            cmrefreshbtn.Width = 8 * wd / 100;
            cmrefreshbtn.Height = 3 * ht / 100;
            cmrefreshbtn.Name = "cmrefreshbtn";
            // Refresh is the user's way to rebuild the card after controls that do not redraw on
            // their own, such as font, color, alignment and location changes or the strength box.
            cmrefreshbtn.Click += new System.EventHandler(this.cm_refresh);
            cmrefreshbtn.Parent = this.cmworkboardform;

            // addresscolor button
            cmaddresscolorbtn = new Button();
            cmaddresscolorbtn.Text = "Color";
            cmaddresscolorbtn.Top = cmaddresstxtbx.Bottom;
            // Color buttons take the preview button's Right and font buttons its Left, so the
            // preview button must already be placed; the pairs form a column under each text box.
            cmaddresscolorbtn.Left = cmpreviewbtn.Right;
            cmaddresscolorbtn.Width = 4 * wd / 100;
            cmaddresscolorbtn.Height = 3 * ht / 100;
            cmaddresscolorbtn.Name = "cmaddresscolorbtn";
            // All four color buttons share cm_changecolor; the Name set below picks the text box.
            cmaddresscolorbtn.Click += new System.EventHandler(this.cm_changecolor);
            cmaddresscolorbtn.Parent = this.cmworkboardform;

            // towhom color button
            cmtowhocolorbtn = new Button();
            cmtowhocolorbtn.Text = "Color";
            cmtowhocolorbtn.Top = cmtowhotxtbx.Bottom;
            cmtowhocolorbtn.Left = cmpreviewbtn.Right;
            cmtowhocolorbtn.Width = 4 * wd / 100;
            cmtowhocolorbtn.Height = 3 * ht / 100;
            cmtowhocolorbtn.Name = "cmtowhocolorbtn";
            cmtowhocolorbtn.Click += new System.EventHandler(this.cm_changecolor);
            cmtowhocolorbtn.Parent = this.cmworkboardform;

            // body color button
            cmbodycolorbtn = new Button();
            cmbodycolorbtn.Text = "Color";
            cmbodycolorbtn.Top = cmbodytxtbx.Bottom;
            cmbodycolorbtn.Left = cmpreviewbtn.Right;
            cmbodycolorbtn.Width = 4 * wd / 100;
            cmbodycolorbtn.Height = 3 * ht / 100;
            cmbodycolorbtn.Name = "cmbodycolorbtn";
            cmbodycolorbtn.Click += new System.EventHandler(this.cm_changecolor);
            cmbodycolorbtn.Parent = this.cmworkboardform;

            // from color button
            cmfromcolorbtn = new Button();
            cmfromcolorbtn.Text = "Color";
            cmfromcolorbtn.Top = cmfromtxtbx.Bottom;
            cmfromcolorbtn.Left = cmpreviewbtn.Right;
            cmfromcolorbtn.Width = 4 * wd / 100;
            cmfromcolorbtn.Height = 3 * ht / 100;
            cmfromcolorbtn.Name = "cmfromcolorbtn";
            cmfromcolorbtn.Click += new System.EventHandler(this.cm_changecolor);
            cmfromcolorbtn.Parent = this.cmworkboardform;

            // address font button
            cmaddressfontbtn = new Button();
            cmaddressfontbtn.Text = "Font";
            cmaddressfontbtn.Top = cmaddresstxtbx.Bottom;
            cmaddressfontbtn.Left = cmpreviewbtn.Left;
            cmaddressfontbtn.Width = 4 * wd / 100;
            cmaddressfontbtn.Height = 3 * ht / 100;
            cmaddressfontbtn.Name = "cmaddressfontbtn";
            // All four font buttons share cm_changefont, which picks the text box by the button's
            // Name.
            cmaddressfontbtn.Click += new System.EventHandler(this.cm_changefont);
            cmaddressfontbtn.Parent = this.cmworkboardform;

            // towhom font button
            cmtowhofontbtn = new Button();
            cmtowhofontbtn.Text = "Font";
            cmtowhofontbtn.Top = cmtowhotxtbx.Bottom;
            cmtowhofontbtn.Left = cmpreviewbtn.Left;
            cmtowhofontbtn.Width = 4 * wd / 100;
            cmtowhofontbtn.Height = 3 * ht / 100;
            cmtowhofontbtn.Name = "cmtowhofontbtn";
            cmtowhofontbtn.Click += new System.EventHandler(this.cm_changefont);
            cmtowhofontbtn.Parent = this.cmworkboardform;

            // body font button
            cmbodyfontbtn = new Button();
            cmbodyfontbtn.Text = "Font";
            cmbodyfontbtn.Top = cmbodytxtbx.Bottom;
            cmbodyfontbtn.Left = cmpreviewbtn.Left;
            cmbodyfontbtn.Width = 4 * wd / 100;
            cmbodyfontbtn.Height = 3 * ht / 100;
            cmbodyfontbtn.Name = "cmbodyfontbtn";
            cmbodyfontbtn.Click += new System.EventHandler(this.cm_changefont);
            cmbodyfontbtn.Parent = this.cmworkboardform;

            // from font button
            cmfromfontbtn = new Button();
            cmfromfontbtn.Text = "Font";
            cmfromfontbtn.Top = cmfromtxtbx.Bottom;
            cmfromfontbtn.Left = cmpreviewbtn.Left;
            cmfromfontbtn.Width = 4 * wd / 100;
            cmfromfontbtn.Height = 3 * ht / 100;
            cmfromfontbtn.Name = "cmfromfontbtn";
            cmfromfontbtn.Click += new System.EventHandler(this.cm_changefont);
            cmfromfontbtn.Parent = this.cmworkboardform;

            // address location combobox
            cmaddresslocncombbx = new ComboBox();
            // The three items set the index meaning used everywhere: 0 Center, 1 Left, 2 Right.
            cmaddresslocncombbx.Items.Clear();
            cmaddresslocncombbx.Items.Add("Center");
            cmaddresslocncombbx.Items.Add("Left");
            cmaddresslocncombbx.Items.Add("Right");
            cmaddresslocncombbx.Width = 5 * wd / 100;
            // 12% of the screen width is about 24% across the workboard.
            cmaddresslocncombbx.Left = 12 * wd / 100;
            cmaddresslocncombbx.Top = cmaddresstxtbx.Bottom;
            cmaddresslocncombbx.Name = "cmaddresslocncombbx";
            // Set before the handler is attached, so choosing the default does not move the text
            // box during setup.
            cmaddresslocncombbx.SelectedIndex = 0;
            // Moves the address box on the workboard; the card itself reads this combo's index
            // when drawing.
            cmaddresslocncombbx.SelectedIndexChanged += new System.EventHandler(this.cm_changelocation);
            cmaddresslocncombbx.Parent = this.cmworkboardform;

            // towhom location combobox
            cmtowholocncombbx = new ComboBox();
            cmtowholocncombbx.Items.Clear();
            cmtowholocncombbx.Items.Add("Center");
            cmtowholocncombbx.Items.Add("Left");
            cmtowholocncombbx.Items.Add("Right");
            cmtowholocncombbx.Left = 12 * wd / 100;
            cmtowholocncombbx.Width = 5 * wd / 100;
            cmtowholocncombbx.Top = cmtowhotxtbx.Bottom;
            cmtowholocncombbx.Name = "cmtowholocncombbx";
            cmtowholocncombbx.SelectedIndex = 0;
            // Same wiring for the to-whom block.
            cmtowholocncombbx.SelectedIndexChanged += new System.EventHandler(this.cm_changelocation);
            cmtowholocncombbx.Parent = this.cmworkboardform;

            // from location combobox
            cmfromlocncombbx = new ComboBox();
            cmfromlocncombbx.Items.Clear();
            cmfromlocncombbx.Items.Add("Center");
            cmfromlocncombbx.Items.Add("Left");
            cmfromlocncombbx.Items.Add("Right");
            cmfromlocncombbx.Left = 12 * wd / 100;
            cmfromlocncombbx.Width = 5 * wd / 100;
            cmfromlocncombbx.Top = cmfromtxtbx.Bottom;
            cmfromlocncombbx.SelectedIndex = 0;
            cmfromlocncombbx.Name = "cmfromlocncombbx";
            // Same wiring for the from block.
            cmfromlocncombbx.SelectedIndexChanged += new System.EventHandler(this.cm_changelocation);
            cmfromlocncombbx.Parent = this.cmworkboardform;

            // address alignment combobox
            cmaddressaligncombbx = new ComboBox();
            cmaddressaligncombbx.Items.Clear();
            cmaddressaligncombbx.Items.Add("Center");
            cmaddressaligncombbx.Items.Add("Left");
            cmaddressaligncombbx.Items.Add("Right");
            cmaddressaligncombbx.Width = 5 * wd / 100;
            // Alignment combos sit one percent right of the from-location combo, so that combo
            // must exist first; all four share this x.
            cmaddressaligncombbx.Left = cmfromlocncombbx.Right + wd / 100;
            cmaddressaligncombbx.Top = cmaddresstxtbx.Bottom;
            cmaddressaligncombbx.SelectedIndex = 0;
            cmaddressaligncombbx.Name = "cmaddressaligncombbx";
            // Mirrors the alignment in the text box; the card reads this combo's index when
            // drawing.
            cmaddressaligncombbx.SelectedIndexChanged += new System.EventHandler(this.cm_changealignment);
            cmaddressaligncombbx.Parent = this.cmworkboardform;

            // towhom alignment combobox
            cmtowhoaligncombbx = new ComboBox();
            cmtowhoaligncombbx.Items.Clear();
            cmtowhoaligncombbx.Items.Add("Center");
            cmtowhoaligncombbx.Items.Add("Left");
            cmtowhoaligncombbx.Items.Add("Right");
            cmtowhoaligncombbx.Width = 5 * wd / 100;
            cmtowhoaligncombbx.Left = cmfromlocncombbx.Right + wd / 100;
            cmtowhoaligncombbx.Top = cmtowhotxtbx.Bottom;
            cmtowhoaligncombbx.SelectedIndex = 0;
            cmtowhoaligncombbx.Name = "cmtowhoaligncombbx";
            cmtowhoaligncombbx.SelectedIndexChanged += new System.EventHandler(this.cm_changealignment);
            cmtowhoaligncombbx.Parent = this.cmworkboardform;

            // body alignment combobox
            cmbodyaligncombbx = new ComboBox();
            cmbodyaligncombbx.Items.Clear();
            cmbodyaligncombbx.Items.Add("Center");
            cmbodyaligncombbx.Items.Add("Left");
            cmbodyaligncombbx.Items.Add("Right");
            cmbodyaligncombbx.Width = 5 * wd / 100;
            cmbodyaligncombbx.Left = cmfromlocncombbx.Right + wd / 100;
            cmbodyaligncombbx.Top = cmbodytxtbx.Bottom;
            cmbodyaligncombbx.SelectedIndex = 0;
            cmbodyaligncombbx.Name = "cmbodyaligncombbx";
            // The body gets an alignment combo like the others even though it has no location
            // combo.
            cmbodyaligncombbx.SelectedIndexChanged += new System.EventHandler(this.cm_changealignment);
            cmbodyaligncombbx.Parent = this.cmworkboardform;

            // from alignment combobox
            cmfromaligncombbx = new ComboBox();
            cmfromaligncombbx.Items.Clear();
            cmfromaligncombbx.Items.Add("Center");
            cmfromaligncombbx.Items.Add("Left");
            cmfromaligncombbx.Items.Add("Right");
            cmfromaligncombbx.Width = 5 * wd / 100;
            cmfromaligncombbx.Left = cmfromlocncombbx.Right + wd / 100;
            cmfromaligncombbx.Top = cmfromtxtbx.Bottom;
            cmfromaligncombbx.SelectedIndex = 0;
            cmfromaligncombbx.Name = "cmfromaligncombbx";
            cmfromaligncombbx.SelectedIndexChanged += new System.EventHandler(this.cm_changealignment);
            cmfromaligncombbx.Parent = this.cmworkboardform;

            // for border checkbox
            // circle
            cmcirclechkbx = new CheckBox();
            cmcirclechkbx.CheckState = System.Windows.Forms.CheckState.Unchecked;
            cmcirclechkbx.Name = "cmcirclechkbx";
            cmcirclechkbx.Checked = false;
            cmcirclechkbx.ThreeState = false;
            cmcirclechkbx.CheckAlign = ContentAlignment.TopCenter;
            cmcirclechkbx.Top = cmfoldernamelabel.Bottom + 1 * ht / 100;
            // Border choices start 18% of the screen width across, about 36% into the workboard.
            cmcirclechkbx.Left = 18 * wd / 100;
            cmcirclechkbx.Width = 13;
            cmcirclechkbx.Parent = this.cmworkboardform;

            // circle  label
            cmcirclelabel = new Label();
            cmcirclelabel.Text = "Circle";
            cmcirclelabel.Top = cmfoldernamelabel.Bottom + 1 * ht / 100;
            // Each caption starts 2 pixels after its checkbox, and the next checkbox 2 pixels
            // after that caption.
            cmcirclelabel.Left = cmcirclechkbx.Right + 2;
            // Half a font height per character: 6 × 13 / 2 = 39 at a font height of 13.
            cmcirclelabel.Width = cmcirclelabel.Text.Trim().Length * this.Font.Height / 2;
            cmcirclelabel.ForeColor = System.Drawing.Color.Black;
            cmcirclelabel.Parent = cmworkboardform;

            // square
            cmsquarechkbx = new CheckBox();
            cmsquarechkbx.CheckState = System.Windows.Forms.CheckState.Unchecked;
            cmsquarechkbx.Name = "cmsquarechkbx";
            cmsquarechkbx.Checked = false;
            cmsquarechkbx.ThreeState = false;
            cmsquarechkbx.CheckAlign = ContentAlignment.TopCenter;
            cmsquarechkbx.Top = cmfoldernamelabel.Bottom + 1 * ht / 100;
            cmsquarechkbx.Left = cmcirclelabel.Right + 2;
            cmsquarechkbx.Width = 13;
            cmsquarechkbx.Parent = this.cmworkboardform;

            // suare label
            cmsquarelabel = new Label();
            cmsquarelabel.Text = "Square ";
            cmsquarelabel.Top = cmfoldernamelabel.Bottom + 1 * ht / 100;
            cmsquarelabel.Left = cmsquarechkbx.Right + 2;
            // Untrimmed text, so the trailing space counts: 7 × 13 / 2 = 45 at a font height of
            // 13.
            cmsquarelabel.Width = cmsquarelabel.Text.Length * this.Font.Height / 2;
            cmsquarelabel.ForeColor = System.Drawing.Color.Black;
            cmsquarelabel.Parent = cmworkboardform;

            // bar
            cmbarchkbx = new CheckBox();
            cmbarchkbx.CheckState = System.Windows.Forms.CheckState.Unchecked;
            cmbarchkbx.Name = "cmbarchkbx";
            cmbarchkbx.Checked = false;
            cmbarchkbx.ThreeState = false;
            cmbarchkbx.CheckAlign = ContentAlignment.TopCenter;
            cmbarchkbx.Top = cmfoldernamelabel.Bottom + 1 * ht / 100;
            cmbarchkbx.Left = cmsquarelabel.Right + 2;
            cmbarchkbx.Width = 13;
            cmbarchkbx.Parent = this.cmworkboardform;

            // bar label
            cmbarlabel = new Label();
            cmbarlabel.Text = "Bar";
            cmbarlabel.Top = cmfoldernamelabel.Bottom + 1 * ht / 100;
            cmbarlabel.Left = cmbarchkbx.Right + 2;
            // A full font height per character here: 3 × 13 = 39.
            cmbarlabel.Width = cmbarlabel.Text.Trim().Length * this.Font.Height;
            cmbarlabel.ForeColor = System.Drawing.Color.Black;
            cmbarlabel.Parent = cmworkboardform;

            // print document
            cmprintdocument1 = new System.Drawing.Printing.PrintDocument();
            // Every page draws cmBitmap, which preview and print fill before they use this
            // document.
            cmprintdocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.cmgraph_printDocument1_PrintPage);

            // printpreview dlg
            cmprintpreviewdialog1 = new System.Windows.Forms.PrintPreviewDialog();
            // The print dialog is linked to the document in cm_printbtn_Click so the chosen
            // printer lands in its settings.
            cmprintdialog1 = new System.Windows.Forms.PrintDialog();

            // tooltips
            cm_tooltip_make();


            // No background picture until the user picks one.
            cmimage = null;

        }

        /// <summary>
        /// Shows both windows, then shows, enables and repaints the main workboard controls.
        /// Controls not listed here were created visible with their window and appear with it.
        /// </summary>
        private void cm_show_controls()
        {
            //Show the controls for the workboard
            cmdraftviewform.Show();
            // Repainting at once lets the new window appear before the next one is shown.
            cmdraftviewform.Refresh();

            // Shown after the draft view, so the workboard ends up in front.
            cmworkboardform.Show();
            cmworkboardform.Refresh();

            cmaddresstxtbx.Show();
            cmaddresstxtbx.Enabled = true;
            cmaddresstxtbx.Refresh();

            cmtowhotxtbx.Show();
            cmtowhotxtbx.Enabled = true;
            cmtowhotxtbx.Refresh();

            cmbodytxtbx.Show();
            cmbodytxtbx.Enabled = true;
            cmbodytxtbx.Refresh();

            cmfromtxtbx.Show();
            cmfromtxtbx.Enabled = true;
            cmfromtxtbx.Refresh();

            // BringToFront keeps the label above any control that overlaps it.
            cmfilenamelabel.BringToFront();
            cmfilenamelabel.Show();
            cmfilenamelabel.Enabled = true;
            cmfilenamelabel.Refresh();

            cmfilenametxtbx.Show();
            cmfilenametxtbx.Enabled = true;
            cmfilenametxtbx.Refresh();

            cmfoldernamelabel.BringToFront();
            cmfoldernamelabel.Show();
            cmfoldernamelabel.Enabled = true;
            cmfoldernamelabel.Refresh();

            cmfoldernametxtbx.Show();
            cmfoldernametxtbx.Enabled = true;
            cmfoldernametxtbx.Refresh();

            cmpreviewbtn.Show();
            cmpreviewbtn.Enabled = true;
            cmpreviewbtn.Refresh();

            cmprintbtn.Show();
            cmprintbtn.Enabled = true;
            cmprintbtn.Refresh();

            cmsavebtn.Show();
            cmsavebtn.Enabled = true;
            cmsavebtn.Refresh();

            cmcirclechkbx.Show();
            cmcirclechkbx.Enabled = true;
            cmcirclechkbx.Refresh();

            cmsquarechkbx.Show();
            cmsquarechkbx.Enabled = true;
            cmsquarechkbx.Refresh();

            cmbarchkbx.Show();
            cmbarchkbx.Enabled = true;
            cmbarchkbx.Refresh();
        }

        /// <summary>
        /// OpenForms counts only the start form until the work windows exist, so the first click
        /// builds and shows them. Later clicks, with three forms open, only bring both windows
        /// forward.
        /// </summary>
        private void cmstartbtn_Click(object sender, System.EventArgs e)
        {
            //The button to open the controls
            if (System.Windows.Forms.Application.OpenForms.Count == 1)
            {
                // Creation must come first: cm_show_controls uses the fields it fills.
                cm_create_controls();
                cm_show_controls();
                return;
            }
            // Selecting the draft view and then the workboard raises both, leaving the workboard
            // active.
            cmdraftviewform.Select();
            cmworkboardform.Select();
        }

        /// <summary>
        /// Opens a color dialog for the text box whose button was clicked. The sender's Name picks
        /// the box twice: first to preset the dialog with that box's ForeColor, then to copy the
        /// chosen color back on OK. The card changes at its next redraw, since cm_drawthecard reads
        /// ForeColor when it runs.
        /// </summary>
        private void cm_changecolor(object sender, System.EventArgs e)
        {
            // Change the color of a text in the text boxes
            // For changing color next to the address is the first color to change and so forth.
            System.Windows.Forms.Button _cmsender_ = (System.Windows.Forms.Button)sender;
            System.Windows.Forms.ColorDialog _cmcolorchooser_ = new System.Windows.Forms.ColorDialog();

            // Names are compared after Trim; a sender with another name leaves the dialog on its
            // default color and changes nothing.
            if (_cmsender_.Name.Trim() == "cmaddresscolorbtn")
            {
                _cmcolorchooser_.Color = this.cmaddresstxtbx.ForeColor;
            }

            if (_cmsender_.Name.Trim() == "cmtowhocolorbtn")
            {
                _cmcolorchooser_.Color = this.cmtowhotxtbx.ForeColor;
            }

            if (_cmsender_.Name.Trim() == "cmbodycolorbtn")
            {
                _cmcolorchooser_.Color = this.cmbodytxtbx.ForeColor;
            }

            if (_cmsender_.Name.Trim() == "cmfromcolorbtn")
            {
                _cmcolorchooser_.Color = this.cmfromtxtbx.ForeColor;
            }

            System.Windows.Forms.DialogResult _cmcolordlgerror_ = System.Windows.Forms.DialogResult.None;
            try
            {
                // Cancel returns a result other than OK and leaves every color as it was.
                _cmcolordlgerror_ = _cmcolorchooser_.ShowDialog();

                if (_cmcolordlgerror_ == System.Windows.Forms.DialogResult.OK)
                {
                    if (_cmsender_.Name.Trim() == "cmaddresscolorbtn")
                    {
                        // The Refresh shows the new color in the text box itself.
                        this.cmaddresstxtbx.ForeColor = _cmcolorchooser_.Color;
                        this.cmaddresstxtbx.Refresh();
                    }

                    if (_cmsender_.Name.Trim() == "cmtowhocolorbtn")
                    {
                        this.cmtowhotxtbx.ForeColor = _cmcolorchooser_.Color;
                        this.cmtowhotxtbx.Refresh();
                    }

                    if (_cmsender_.Name.Trim() == "cmbodycolorbtn")
                    {
                        this.cmbodytxtbx.ForeColor = _cmcolorchooser_.Color;
                        this.cmbodytxtbx.Refresh();
                    }

                    if (_cmsender_.Name.Trim() == "cmfromcolorbtn")
                    {
                        this.cmfromtxtbx.ForeColor = _cmcolorchooser_.Color;
                        this.cmfromtxtbx.Refresh();
                    }
                }
            }
            catch (System.Exception _cmexc_)
            {
            }
        }

        /// <summary>
        /// Lets the user pick a picture file, loads it into cmimage and redraws the card. The new
        /// picture is loaded before the old one is disposed, so a file that fails to load leaves
        /// the previous picture in place and shows a message naming the file.
        /// </summary>
        private void cm_changebackground(object sender, System.EventArgs e)
        {
            //Selecting an image as background
            System.Windows.Forms.OpenFileDialog _cmimageselect_ = new System.Windows.Forms.OpenFileDialog();

            _cmimageselect_.InitialDirectory = "c:\\";
            // A single filter entry that lists the picture extensions the dialog offers.
            _cmimageselect_.Filter = "Graphics |*.gif;*.jpg;*.jpeg;*.bmp;*.png;*.tif;*.icon";
            _cmimageselect_.FilterIndex = 0;
            _cmimageselect_.Multiselect = false;
            // The dialog itself refuses names of missing files or folders.
            _cmimageselect_.CheckFileExists = true;
            _cmimageselect_.CheckPathExists = true;

            System.Windows.Forms.DialogResult _cmimageselecterror_ = System.Windows.Forms.DialogResult.None;
            try
            {
                _cmimageselecterror_ = _cmimageselect_.ShowDialog();

                if (_cmimageselecterror_ == System.Windows.Forms.DialogResult.OK)
                {
                    System.Drawing.Image _cmoldimage_ = this.cmimage;
                    // Image.FromFile throws for a file it cannot decode; the catch below then
                    // reports the file name.
                    this.cmimage =
                        System.Drawing.Image.FromFile(_cmimageselect_.FileName);
                    // The previous picture is released only after the new one loaded.
                    if (_cmoldimage_ != null) { _cmoldimage_.Dispose(); }

                    // Draws at once, but only when the background box is ticked; the Refresh that
                    // follows repaints the window, and cm_drawthecard then draws the background
                    // again with the text on top.
                    cm_drawbackgroundimage();

                    this.cmdraftviewform.Refresh();
                    this.cm_drawthecard(null, null);
                }
            }
            catch (System.Exception _cmexc_)
            {
                System.Windows.Forms.MessageBox.Show("Cannot Load Picture\n" + _cmimageselect_.FileName,
                            "CardMaker2012: Picture Not Loaded", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Tiles cmimage across the draft view through a color matrix that fades it. Nothing is
        /// drawn unless the background box is ticked and a picture is loaded. Pictures larger than
        /// the window are scaled down, keeping their proportions; smaller ones keep their own size
        /// and repeat. The drawing goes straight to the window, so a later Refresh wipes it.
        /// </summary>
        private void cm_drawbackgroundimage()
        {
            //draw the back ground image
            float _cmy_, _cmx_, _cmh_, _cmw_;

            // Starting matrix; all five diagonal entries are replaced below, so the 0.3 values
            // never reach the drawing.
            float[][] _cmarray0_ = { 
										new float[] {0.3F,0,0,0,0},
										new float[] {0,0.3F,0,0,0},
										new float[] {0,0,0.3F,0,0},
										new float[] {0,0,0,0.3F,0},
										new float[] {0,0,0,0,0.3F}};

            System.Drawing.Imaging.ColorMatrix _cmcolormtrx_;
            System.Drawing.Imaging.ImageAttributes _cmimgAttrbs_ = new System.Drawing.Imaging.ImageAttributes();

            _cmcolormtrx_ = new System.Drawing.Imaging.ColorMatrix(_cmarray0_);
            // The first four diagonal entries scale red, green, blue and alpha by the same factor.
            // At the default 20 a pixel of (200, 100, 50) with alpha 255 becomes (40, 20, 10) with
            // alpha 51: darker and mostly see-through over the window's back color.
            _cmcolormtrx_.Matrix00 = (float)cmimagepctnupdwn.Value / 100;
            _cmcolormtrx_.Matrix11 = (float)cmimagepctnupdwn.Value / 100;
            _cmcolormtrx_.Matrix22 = (float)cmimagepctnupdwn.Value / 100;
            _cmcolormtrx_.Matrix33 = (float)cmimagepctnupdwn.Value / 100;
            _cmcolormtrx_.Matrix44 = (float)cmimagepctnupdwn.Value / 100;

            // Applies to bitmap drawing through _cmimgAttrbs_, which the DrawImage call below
            // passes.
            _cmimgAttrbs_.SetColorMatrix(_cmcolormtrx_, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            _cmy_ = _cmh_ = _cmw_ = _cmx_ = (float)0.0;
            // CreateGraphics draws onto the window directly; the pixels are not kept and vanish at
            // the next repaint.
            System.Drawing.Graphics _cmgrfx_ = cmdraftviewform.CreateGraphics();

            // High-quality smoothing and bicubic scaling soften a picture that is shrunk to fit
            // the window.
            _cmgrfx_.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            _cmgrfx_.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            _cmgrfx_.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            _cmgrfx_.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;


            try
            {
                // Both conditions are needed: ticking the box with no picture draws nothing, and a
                // loaded picture stays hidden while the box is unticked.
                if (cmbackgroundchkbx.Checked == true && cmimage != null)
                {
                    _cmw_ = cmimage.Width;
                    _cmh_ = cmimage.Height;
                    // Both sides too large: fit the width first, then fit the height instead if it
                    // still overflows. Example: a 2000 by 1500 picture on a 681 by 724 window
                    // gives 681 by 1500 × 681 / 2000 = 510, which already fits.
                    if (cmimage.Width > cmdraftviewform.Width && cmimage.Height > cmdraftviewform.Height)
                    {
                        _cmw_ = cmdraftviewform.Width;
                        _cmh_ = cmimage.Height *
                                         cmdraftviewform.Width / cmimage.Width;
                        if (_cmh_ > cmdraftviewform.Height)
                        {
                            _cmh_ = cmdraftviewform.Height;
                            _cmw_ = cmimage.Width *
                                             cmdraftviewform.Height / cmimage.Height;
                        }
                    }
                    else if (cmimage.Width > cmdraftviewform.Width &&
                             cmimage.Height <= cmdraftviewform.Height)
                    {
                        // Only too wide: take the window width and scale the height by the same
                        // ratio, which can only shrink it.
                        _cmw_ = cmdraftviewform.Width;

                        _cmh_ = cmimage.Height *
                                         cmdraftviewform.Width / cmimage.Width;
                    }
                    else if (cmimage.Height > cmdraftviewform.Height &&
                             cmimage.Width <= cmdraftviewform.Width)
                    {
                        // Only too tall: take the window height and scale the width by the same
                        // ratio.
                        _cmh_ = cmdraftviewform.Height;
                        _cmw_ = cmimage.Width *
                                         cmdraftviewform.Height / cmimage.Height;
                    }

                    // _cmy_ walks down the rows and _cmx_ across the columns. A zero-sized picture
                    // would give a zero step here, and these loops would then never end.
                    _cmy_ = (float)0.0;
                    // Tiles from the top-left, row by row. The 681 by 510 tile from above gives
                    // one column with rows at 0 and 510, the second clipped by the window edge; a
                    // 200 by 150 picture gives 4 columns and 5 rows.
                    while (_cmy_ < cmdraftviewform.Height)
                    {
                        _cmx_ = (float)0.0;
                        while (_cmx_ < cmdraftviewform.Width)
                        {
                            // The source rectangle is the whole picture and the destination is the
                            // tile, so the picture is stretched to the tile size and faded by the
                            // attributes.
                            _cmgrfx_.DrawImage(cmimage,
                                                      new System.Drawing.Rectangle((int)_cmx_, (int)_cmy_, (int)_cmw_, (int)_cmh_),
                                                      0, 0, cmimage.Width, cmimage.Height,
                                                      System.Drawing.GraphicsUnit.Pixel, _cmimgAttrbs_);
                            _cmx_ += (int)_cmw_;
                        }
                        _cmy_ += (int)_cmh_;
                    }
                }
            }
            catch (System.Exception _cmexc_)
            {
            }
            // Released after the try, so they are freed whether drawing worked or not.
            _cmimgAttrbs_.Dispose();
            _cmgrfx_.Dispose();
        }

        /// <summary>
        /// Runs on every tick change but acts only on untick. It clears the window's
        /// BackgroundImage, forgets cmimage and redraws, so ticking again shows nothing until a new
        /// picture is chosen.
        /// </summary>
        private void cm_nobackgroundimage(object sender, System.EventArgs e)
        {
            // clear the background image
            try
            {
                if (cmbackgroundchkbx.Checked == false)
                {
                    // Clearing the window's own background image keeps its repaint plain before
                    // the card is drawn again.
                    cmdraftviewform.BackgroundImage = null;
                    cmimage = null;
                    cmdraftviewform.Refresh();
                    cm_drawthecard(null, null);
                }
            }
            catch (System.Exception _cmexc_)
            {
            }
        }

        /// <summary>
        /// Repaints the four text boxes, then rebuilds the card. Selecting the draft view before
        /// and after drawing brings it in front of the workboard, where the fresh card can be seen.
        /// </summary>
        private void cm_refresh(object sender, System.EventArgs e)
        {
            // refresh 
            // sometimes workboard erases itself and it has to be refreshed
            try
            {
                this.cmaddresstxtbx.Refresh();
                this.cmfromtxtbx.Refresh();
                this.cmtowhotxtbx.Refresh();
                this.cmbodytxtbx.Refresh();
                this.cmdraftviewform.Select();
                cm_drawthecard(null, null);
                this.cmdraftviewform.Select();

            }
            catch (System.Exception _cmexc_)
            {
            }
        }

        /// <summary>
        /// Copies the chosen folder, trimmed, into the folder box; Cancel leaves the box unchanged.
        /// The path is checked again by cm_ioerror_check at save time, so a chosen folder
        /// containing a character outside its list, such as a dot, is refused then.
        /// </summary>
        private void cm_selectefolder(object sender, System.EventArgs e)
        {
            // use the folder selection component
            System.Windows.Forms.FolderBrowserDialog _cmfolderselect_ = new System.Windows.Forms.FolderBrowserDialog();

            System.Windows.Forms.DialogResult _cmfoldersecterror_ = System.Windows.Forms.DialogResult.None;
            try
            {
                _cmfoldersecterror_ = _cmfolderselect_.ShowDialog();

                if (_cmfoldersecterror_ == System.Windows.Forms.DialogResult.OK)
                {
                    this.cmfoldernametxtbx.Text = _cmfolderselect_.SelectedPath.Trim();
                }
            }
            catch (System.Exception _cmexc_)
            {
            }
        }

        /// <summary>
        /// Same shape as cm_changecolor: the button's Name picks the text box, the dialog opens on
        /// that box's font, and on OK the box takes the new font. cm_drawthecard reads the box's
        /// Font, so the card changes at its next redraw.
        /// </summary>
        private void cm_changefont(object sender, System.EventArgs e)
        {
            //Control font & size
            //use a font dialog that takes into account the current font name size & style
            System.Windows.Forms.Button _cmsender_ = (System.Windows.Forms.Button)sender;
            System.Windows.Forms.FontDialog _cmfontselect_ = new System.Windows.Forms.FontDialog();
            // An unmatched name leaves the dialog on its default font, and OK then changes
            // nothing.
            if (_cmsender_.Name.Trim() == "cmaddressfontbtn")
            {
                _cmfontselect_.Font = cmaddresstxtbx.Font;
            }
            if (_cmsender_.Name.Trim() == "cmtowhofontbtn")
            {
                _cmfontselect_.Font = cmtowhotxtbx.Font;
            }
            if (_cmsender_.Name.Trim() == "cmbodyfontbtn")
            {
                _cmfontselect_.Font = cmbodytxtbx.Font;
            }
            if (_cmsender_.Name.Trim() == "cmfromfontbtn")
            {
                _cmfontselect_.Font = cmfromtxtbx.Font;
            }

            System.Windows.Forms.DialogResult _cmfontselecterror_ = System.Windows.Forms.DialogResult.None;
            try
            {
                // The dialog result decides everything; Cancel leaves all four fonts as they were.
                _cmfontselecterror_ = _cmfontselect_.ShowDialog();

                if (_cmfontselecterror_ == System.Windows.Forms.DialogResult.OK)
                {
                    if (_cmsender_.Name.Trim() == "cmaddressfontbtn")
                    {
                        this.cmaddresstxtbx.Font = _cmfontselect_.Font;
                        this.cmaddresstxtbx.Refresh();
                    }
                    if (_cmsender_.Name.Trim() == "cmtowhofontbtn")
                    {
                        this.cmtowhotxtbx.Font = _cmfontselect_.Font;
                        this.cmtowhotxtbx.Refresh();
                    }
                    if (_cmsender_.Name.Trim() == "cmbodyfontbtn")
                    {
                        this.cmbodytxtbx.Font = _cmfontselect_.Font;
                        this.cmbodytxtbx.Refresh();
                    }
                    if (_cmsender_.Name.Trim() == "cmfromfontbtn")
                    {
                        this.cmfromtxtbx.Font = _cmfontselect_.Font;
                        this.cmfromtxtbx.Refresh();
                    }
                }
            }
            catch (System.Exception _cmexc_)
            {
            }
        }

        /// <summary>
        /// Mirrors the chosen alignment in the matching text box so the workboard shows it. The
        /// card does not read TextAlign: cm_drawthecard reads the combo's SelectedIndex directly.
        /// Index 0, 1 and 2 give Center, Left and Right; any other index leaves TextAlign alone but
        /// still repaints.
        /// </summary>
        private void cm_changealignment(object sender, System.EventArgs e)
        {
            // change alignment using combobox
            System.Windows.Forms.ComboBox _cmsender_ = (System.Windows.Forms.ComboBox)sender;
            try
            {

                // The sender's Name picks the block, so the four alignment combos share this
                // handler.
                if (_cmsender_.Name.Trim() == "cmaddressaligncombbx")
                {
                    if (_cmsender_.SelectedIndex == 0)
                    {
                        this.cmaddresstxtbx.TextAlign = HorizontalAlignment.Center;
                    }
                    if (_cmsender_.SelectedIndex == 1)
                    {
                        this.cmaddresstxtbx.TextAlign = HorizontalAlignment.Left;
                    }
                    if (_cmsender_.SelectedIndex == 2)
                    {
                        this.cmaddresstxtbx.TextAlign = HorizontalAlignment.Right;
                    }
                    this.cmaddresstxtbx.Refresh();
                }

                if (_cmsender_.Name.Trim() == "cmtowhoaligncombbx")
                {
                    if (_cmsender_.SelectedIndex == 0)
                    {

                        this.cmtowhotxtbx.TextAlign = HorizontalAlignment.Center;
                    }
                    if (_cmsender_.SelectedIndex == 1)
                    {
                        this.cmtowhotxtbx.TextAlign = HorizontalAlignment.Left;
                    }
                    if (_cmsender_.SelectedIndex == 2)
                    {
                        this.cmtowhotxtbx.TextAlign = HorizontalAlignment.Right;
                    }
                    this.cmtowhotxtbx.Refresh();
                }

                if (_cmsender_.Name.Trim() == "cmbodyaligncombbx")
                {
                    if (_cmsender_.SelectedIndex == 0)
                    {
                        this.cmbodytxtbx.TextAlign = HorizontalAlignment.Center;
                    }
                    if (_cmsender_.SelectedIndex == 1)
                    {
                        this.cmbodytxtbx.TextAlign = HorizontalAlignment.Left;
                    }
                    if (_cmsender_.SelectedIndex == 2)
                    {
                        this.cmbodytxtbx.TextAlign = HorizontalAlignment.Right;
                    }
                    this.cmbodytxtbx.Refresh();
                }

                if (_cmsender_.Name.Trim() == "cmfromaligncombbx")
                {
                    if (_cmsender_.SelectedIndex == 0)
                    {
                        this.cmfromtxtbx.TextAlign = HorizontalAlignment.Center;
                    }
                    if (_cmsender_.SelectedIndex == 1)
                    {
                        this.cmfromtxtbx.TextAlign = HorizontalAlignment.Left;
                    }
                    if (_cmsender_.SelectedIndex == 2)
                    {
                        this.cmfromtxtbx.TextAlign = HorizontalAlignment.Right;
                    }
                    this.cmfromtxtbx.Refresh();
                }
            }
            catch (System.Exception _cmexc_)
            {
            }

        }

        /// <summary>
        /// Moves the matching text box across the workboard in thirds of its width, as a hint of
        /// where the block will sit on the card. For a workboard 681 wide, Left gives 4, Center 661
        /// / 3 + 4 = 224 and Right 1322 / 3 + 4 = 444. The card itself uses the combo's index, not
        /// this position.
        /// </summary>
        private void cm_changelocation(object sender, System.EventArgs e)
        {
            //control text location  using a combobox, 
            System.Windows.Forms.ComboBox _cmsender_ = (System.Windows.Forms.ComboBox)sender;
            try
            {

                // Only the address, to-whom and from combos arrive here; the body has no location
                // combo.
                if (_cmsender_.Name.Trim() == "cmaddresslocncombbx")
                {
                    if (_cmsender_.SelectedIndex == 0)
                    {
                        this.cmaddresstxtbx.Left = (cmworkboardform.Width - 20) / 3 + 4;
                    }
                    if (_cmsender_.SelectedIndex == 1)
                    {
                        this.cmaddresstxtbx.Left = 4;
                    }
                    if (_cmsender_.SelectedIndex == 2)
                    {
                        this.cmaddresstxtbx.Left = 2 * (cmworkboardform.Width - 20) / 3 + 4;
                    }
                    this.cmaddresstxtbx.Refresh();
                }

                if (_cmsender_.Name.Trim() == "cmtowholocncombbx")
                {
                    if (_cmsender_.SelectedIndex == 0)
                    {
                        this.cmtowhotxtbx.Left = (cmworkboardform.Width - 20) / 3 + 4;
                    }
                    if (_cmsender_.SelectedIndex == 1)
                    {
                        this.cmtowhotxtbx.Left = 4;
                    }
                    if (_cmsender_.SelectedIndex == 2)
                    {
                        this.cmtowhotxtbx.Left = 2 * (cmworkboardform.Width - 20) / 3 + 4;
                    }
                    this.cmtowhotxtbx.Refresh();
                }

                if (_cmsender_.Name.Trim() == "cmfromlocncombbx")
                {
                    if (_cmsender_.SelectedIndex == 0)
                    {
                        this.cmfromtxtbx.Left = (cmworkboardform.Width - 20) / 3 + 4;
                    }
                    if (_cmsender_.SelectedIndex == 1)
                    {
                        this.cmfromtxtbx.Left = 4;
                    }
                    if (_cmsender_.SelectedIndex == 2)
                    {
                        this.cmfromtxtbx.Left = 2 * (cmworkboardform.Width - 20) / 3 + 4;
                    }
                    this.cmfromtxtbx.Refresh();
                }
            }
            catch (System.Exception _cmexc_)
            {
            }

        }

        /// <summary>
        /// Paints the card on the draft view like cm_drawthecard, but without the background
        /// picture, with its own layout numbers, and with a simpler multicolor routine that walks
        /// each text one character at a time instead of line by line.
        /// </summary>
        private void cm_drawthecolorcard(object sender, System.EventArgs e)
        {
            // draw the card on the draftview, one random color per character for multicolor text
            int _cmindx_;
            float _cmx_, _cmh_, _cmw_;

            float _cmheight_ = (float)0.0;
            string _cmstr_;
            char _cmch_ = 'a';

            System.Drawing.RectangleF _cmdrwrect1_, _cmdrwrect2_;
            System.Drawing.SizeF _cmstrsize_;

            _cmstr_ = "";

            // The brush and pen are reused and recolored for each block, character and border
            // step.
            System.Drawing.SolidBrush _cmclrbrush_ = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            System.Drawing.Font _cmfont_;
            System.Drawing.Pen _cmpen_ = new System.Drawing.Pen(System.Drawing.Color.Blue, 3);
            // One Random per call, so every redraw gives new character and border colors.
            System.Random _cmrndm_ = new System.Random();

            // The drawing goes straight onto the window and lasts only until its next repaint.
            System.Drawing.Graphics _cmgrfx_ = cmdraftviewform.CreateGraphics();

            _cmgrfx_.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            _cmgrfx_.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            _cmgrfx_.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            _cmgrfx_.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;



            // A copy of the typographic format; each block sets its Alignment again below.
            System.Drawing.StringFormat _cmstrngfrmt_ = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);

            // Clearing and then refreshing the window wipes any earlier card before painting.
            _cmgrfx_.Clear(cmdraftviewform.BackColor);
            cmdraftviewform.Refresh();
            _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Near;

            try
            {
                // paint  address

                _cmclrbrush_.Color = this.cmaddresstxtbx.ForeColor;
                _cmfont_ = this.cmaddresstxtbx.Font;

                _cmx_ = this.cmdraftviewform.Left + 40;
                _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Near;
                if (this.cmaddresslocncombbx.SelectedIndex == 0)
                {
                    // Center and Right start one and two thirds of the way across the width less
                    // 101; Left keeps the value set above.
                    _cmx_ = (cmdraftviewform.Width - 101) / 3 + 40;
                }
                if (this.cmaddresslocncombbx.SelectedIndex == 2)
                {
                    _cmx_ = 2 * (cmdraftviewform.Width - 101) / 3 + 40;
                }

                // Alignment comes from the block's own combo; the shared format keeps it until the
                // next block sets its own.
                if (this.cmaddressaligncombbx.SelectedIndex == 0)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Center;
                }
                if (this.cmaddressaligncombbx.SelectedIndex == 1)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Near;
                }
                if (this.cmaddressaligncombbx.SelectedIndex == 2)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Far;
                }

                // Address box: one third of the width less 101 across, and 14% of the height less
                // 80 down. For a 724-high window that height is 644 × 14 / 100 = 90.
                _cmdrwrect1_ = new System.Drawing.RectangleF(_cmx_, cmdraftviewform.Top + 40, (cmdraftviewform.Width - 101) / 3, (cmdraftviewform.Height - 80) * 14 / 100);
                if (cmaddmulticolorchkbx.Checked == false)
                {
                    // Plain text: one DrawString wraps and aligns the whole text inside the box in
                    // the box's color.
                    _cmgrfx_.DrawString(this.cmaddresstxtbx.Text, _cmfont_, _cmclrbrush_, _cmdrwrect1_, _cmstrngfrmt_);
                }
                else
                {
                    // Multicolor: characters are placed from _cmindx_ onward, row by row, until
                    // the text ends or the rows pass the box height.
                    _cmindx_ = 0;
                    _cmstr_ = "";
                    _cmh_ = (float)0.0;
                    while (_cmh_ < _cmdrwrect1_.Height)
                    {
                        _cmw_ = (float)0.0;
                        while (_cmw_ < _cmdrwrect1_.Width)
                        {
                            // Empty text leaves the inner loop at once, and the outer test below
                            // then sees index 0 reach length 0.
                            if (this.cmaddresstxtbx.Text.Length == 0) { break; }
                            _cmstr_ = this.cmaddresstxtbx.Text.Substring(_cmindx_, 1);
                            _cmch_ = _cmstr_[0];
                            // Control characters, including the carriage return and newline of a
                            // line break, are drawn as a blank.
                            if (char.IsControl(_cmch_) == true)
                            {
                                _cmstr_ = " ";
                            }
                            // Trim leaves a single non-blank character unchanged; a whitespace
                            // character such as a tab is kept as it is rather than emptied.
                            if (_cmstr_.Trim().Length != 0)
                            {
                                _cmstr_ = _cmstr_.Trim();
                            }
                            // Alpha runs 200 to 254, so each character is mostly opaque; red,
                            // green and blue each run 0 to 254, as Next excludes its upper bound.
                            _cmclrbrush_.Color = System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255), _cmrndm_.Next(255), _cmrndm_.Next(255), _cmrndm_.Next(255));
                            _cmstrsize_ = _cmgrfx_.MeasureString(_cmstr_, _cmfont_);
                            // _cmheight_ holds the tallest character measured so far in this call
                            // and sets the row step; it is not reset between blocks.
                            _cmheight_ = System.Math.Max(_cmheight_, _cmstrsize_.Height);
                            _cmdrwrect2_ = new System.Drawing.RectangleF(_cmx_ + _cmw_, cmdraftviewform.Top + 40 + _cmh_, _cmstrsize_.Width, _cmstrsize_.Height);
                            _cmgrfx_.DrawString(_cmstr_, _cmfont_, _cmclrbrush_, _cmdrwrect2_, _cmstrngfrmt_);
                            // Blanks advance by their full measured width and other characters by
                            // two thirds of it, packing letters closer than the measured box while
                            // keeping word gaps.
                            if (_cmstr_.Trim().Length == 0)
                            {
                                _cmw_ += _cmstrsize_.Width;
                            }
                            else
                            {
                                _cmw_ += _cmstrsize_.Width * 2 / 3;
                            }
                            // A newline pushes the width past the box, so the inner loop ends and
                            // the next character starts a new row.
                            if (_cmch_ == '\n')
                                _cmw_ = _cmdrwrect1_.Width + 100;
                            _cmindx_++;
                            if (_cmindx_ >= this.cmaddresstxtbx.Text.Length) { break; }
                        }
                        // Stop once the text is used up; otherwise move down one row.
                        if (_cmindx_ >= this.cmaddresstxtbx.Text.Length) { break; }
                        _cmh_ += _cmheight_;
                    }
                }

                // paint towhom
                _cmclrbrush_.Color = this.cmtowhotxtbx.ForeColor;

                // The to-whom block repeats the address steps with its own font, color, combos and
                // box.
                _cmx_ = this.cmdraftviewform.Left + 40;
                _cmfont_ = this.cmtowhotxtbx.Font;

                _cmx_ = this.cmdraftviewform.Left + 40;
                if (this.cmtowholocncombbx.SelectedIndex == 0)
                {
                    _cmx_ = (cmdraftviewform.Width - 101) / 3 + 40;
                }
                if (this.cmtowholocncombbx.SelectedIndex == 2)
                {
                    _cmx_ = 2 * (cmdraftviewform.Width - 101) / 3 + 40;
                }

                if (this.cmtowhoaligncombbx.SelectedIndex == 0)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Center;
                }
                if (this.cmtowhoaligncombbx.SelectedIndex == 1)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Near;
                }
                if (this.cmtowhoaligncombbx.SelectedIndex == 2)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Far;
                }

                // The to-whom box has the same size as the address box and starts 14% down the
                // usable height: 90 + 40 = 130 for a 724-high window.
                _cmdrwrect1_ = new System.Drawing.RectangleF(_cmx_, (cmdraftviewform.Height - 80) * 14 / 100 + 40, (cmdraftviewform.Width - 101) / 3, (cmdraftviewform.Height - 80) * 14 / 100);

                if (cmtomulticolorchkbx.Checked == false)
                {
                    _cmgrfx_.DrawString(this.cmtowhotxtbx.Text, _cmfont_, _cmclrbrush_, _cmdrwrect1_, _cmstrngfrmt_);
                }
                else
                {
                    // Same per-character walk as the address block, offset to the to-whom box.
                    _cmindx_ = 0;
                    _cmstr_ = "";
                    _cmh_ = (float)0.0;
                    while (_cmh_ < _cmdrwrect1_.Height)
                    {
                        _cmw_ = (float)0.0;
                        while (_cmw_ < _cmdrwrect1_.Width)
                        {
                            if (this.cmtowhotxtbx.Text.Length == 0) { break; }
                            _cmstr_ = this.cmtowhotxtbx.Text.Substring(_cmindx_, 1);
                            _cmch_ = _cmstr_[0];
                            if (char.IsControl(_cmch_) == true)
                            {
                                _cmstr_ = " ";
                            }
                            if (_cmstr_.Trim().Length != 0)
                            {
                                _cmstr_ = _cmstr_.Trim();
                            }
                            _cmclrbrush_.Color = System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255), _cmrndm_.Next(255), _cmrndm_.Next(255), _cmrndm_.Next(255));
                            _cmstrsize_ = _cmgrfx_.MeasureString(_cmstr_, _cmfont_);
                            _cmheight_ = System.Math.Max(_cmheight_, _cmstrsize_.Height);
                            // Each character's rectangle is placed at the block's top plus the
                            // rows used so far.
                            _cmdrwrect2_ = new System.Drawing.RectangleF(_cmx_ + _cmw_, (cmdraftviewform.Height - 80) * 14 / 100 + 40 + _cmh_, _cmstrsize_.Width, _cmstrsize_.Height);
                            _cmgrfx_.DrawString(_cmstr_, _cmfont_, _cmclrbrush_, _cmdrwrect2_, _cmstrngfrmt_);
                            if (_cmstr_.Trim().Length == 0)
                            {
                                _cmw_ += _cmstrsize_.Width;
                            }
                            else
                            {
                                _cmw_ += _cmstrsize_.Width * 2 / 3;
                            }
                            if (_cmch_ == '\n')
                                _cmw_ = _cmdrwrect1_.Width + 100;
                            _cmindx_++;
                            if (_cmindx_ >= this.cmtowhotxtbx.Text.Length) { break; }
                        }
                        if (_cmindx_ >= this.cmtowhotxtbx.Text.Length) { break; }
                        _cmh_ += _cmheight_;
                    }
                }

                // paint body

                _cmclrbrush_.Color = this.cmbodytxtbx.ForeColor;
                // The body has no location combo, so its x stays at the default start.
                _cmfont_ = this.cmbodytxtbx.Font;
                _cmx_ = this.cmdraftviewform.Left + 40;
                _cmfont_ = this.cmbodytxtbx.Font;
                _cmx_ = this.cmdraftviewform.Left + 40;

                if (this.cmbodyaligncombbx.SelectedIndex == 0)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Center;
                }
                if (this.cmbodyaligncombbx.SelectedIndex == 1)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Near;
                }
                if (this.cmbodyaligncombbx.SelectedIndex == 2)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Far;
                }

                // Body box: the full width less 105, starting 28% down and 45% tall: 180 + 40 =
                // 220 and 289 for a 724-high window.
                _cmdrwrect1_ = new System.Drawing.RectangleF(_cmx_, (cmdraftviewform.Height - 80) * 28 / 100 + 40, cmdraftviewform.Width - 105, (cmdraftviewform.Height - 80) * 45 / 100);
                if (cmbodymulticolorchkbx.Checked == false)
                {
                    _cmgrfx_.DrawString(this.cmbodytxtbx.Text, _cmfont_, _cmclrbrush_, _cmdrwrect1_, _cmstrngfrmt_);
                }
                else
                {
                    // Same per-character walk, across the wider body box.
                    _cmindx_ = 0;
                    _cmstr_ = "";
                    _cmh_ = (float)0.0;
                    while (_cmh_ < _cmdrwrect1_.Height)
                    {
                        _cmw_ = (float)0.0;
                        while (_cmw_ < _cmdrwrect1_.Width)
                        {
                            if (this.cmbodytxtbx.Text.Length == 0) { break; }
                            _cmstr_ = this.cmbodytxtbx.Text.Substring(_cmindx_, 1);
                            _cmch_ = _cmstr_[0];
                            if (char.IsControl(_cmch_) == true)
                            {
                                _cmstr_ = " ";
                            }
                            if (_cmstr_.Trim().Length != 0)
                            {
                                _cmstr_ = _cmstr_.Trim();
                            }
                            _cmclrbrush_.Color =
                                System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255),
                                                              _cmrndm_.Next(255), _cmrndm_.Next(255),
                                                              _cmrndm_.Next(255));
                            _cmstrsize_ = _cmgrfx_.MeasureString(_cmstr_, _cmfont_);
                            _cmheight_ = System.Math.Max(_cmheight_, _cmstrsize_.Height);
                            // Rows of the body start at its own top, 28% down the usable height.
                            _cmdrwrect2_ =
                                new System.Drawing.RectangleF(_cmx_ + _cmw_,
                                                              (cmdraftviewform.Height - 80) * 28 / 100 +
                                                                     40 + _cmh_, _cmstrsize_.Width,
                                                              _cmstrsize_.Height);
                            _cmgrfx_.DrawString(_cmstr_, _cmfont_,
                                                       _cmclrbrush_, _cmdrwrect2_, _cmstrngfrmt_);
                            if (_cmstr_.Trim().Length == 0)
                            {
                                _cmw_ += _cmstrsize_.Width;
                            }
                            else
                            {
                                _cmw_ += _cmstrsize_.Width * 2 / 3;
                            }
                            if (_cmch_ == '\n')
                                _cmw_ = _cmdrwrect1_.Width + 100;
                            _cmindx_++;
                            if (_cmindx_ >= this.cmbodytxtbx.Text.Length)
                            {
                                break;
                            }
                        }
                        if (_cmindx_ >= this.cmbodytxtbx.Text.Length) { break; }
                        _cmh_ += _cmheight_;
                    }
                }

                // paint from
                _cmclrbrush_.Color = this.cmfromtxtbx.ForeColor;
                _cmfont_ = this.cmfromtxtbx.Font;

                // The from block repeats the steps once more with its own controls.
                _cmfont_ = this.cmfromtxtbx.Font;
                _cmx_ = this.cmdraftviewform.Left + 40;
                _cmx_ = this.cmdraftviewform.Left + 40;
                if (this.cmfromlocncombbx.SelectedIndex == 0)
                {
                    _cmx_ = (cmdraftviewform.Width - 101) / 3 + 40;
                }
                if (this.cmfromlocncombbx.SelectedIndex == 2)
                {
                    _cmx_ = 2 * (cmdraftviewform.Width - 101) / 3 + 40;
                }

                if (this.cmfromaligncombbx.SelectedIndex == 0)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Center;
                }
                if (this.cmfromaligncombbx.SelectedIndex == 1)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Near;
                }
                if (this.cmfromaligncombbx.SelectedIndex == 2)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Far;
                }

                // From box: 73% down the usable height, 644 × 73 / 100 = 470 plus 40 = 510, and as
                // tall as the address box.
                _cmdrwrect1_ = new System.Drawing.RectangleF(_cmx_, (cmdraftviewform.Height - 80) * 73 / 100 + 40, (cmdraftviewform.Width - 101) / 3, (cmdraftviewform.Height - 80) * 14 / 100);


                if (cmfrommulticolorchkbx.Checked == false)
                {
                    _cmgrfx_.DrawString(this.cmfromtxtbx.Text, _cmfont_, _cmclrbrush_, _cmdrwrect1_, _cmstrngfrmt_);
                }
                else
                {
                    // Same per-character walk, offset to the from box.
                    _cmindx_ = 0;
                    _cmstr_ = "";
                    _cmh_ = (float)0.0;
                    while (_cmh_ < _cmdrwrect1_.Height)
                    {
                        _cmw_ = (float)0.0;
                        while (_cmw_ < _cmdrwrect1_.Width)
                        {
                            if (this.cmfromtxtbx.Text.Length == 0) { break; }
                            _cmstr_ = this.cmfromtxtbx.Text.Substring(_cmindx_, 1);
                            _cmch_ = _cmstr_[0];
                            if (char.IsControl(_cmch_) == true)
                            {
                                _cmstr_ = " ";
                            }
                            if (_cmstr_.Trim().Length != 0)
                            {
                                _cmstr_ = _cmstr_.Trim();
                            }
                            _cmclrbrush_.Color = System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255), _cmrndm_.Next(255), _cmrndm_.Next(255), _cmrndm_.Next(255));
                            _cmstrsize_ = _cmgrfx_.MeasureString(_cmstr_, _cmfont_);
                            _cmheight_ = System.Math.Max(_cmheight_, _cmstrsize_.Height);
                            _cmdrwrect2_ = new System.Drawing.RectangleF(_cmx_ + _cmw_, (cmdraftviewform.Height - 80) * 73 / 100 + 40 + _cmh_, _cmstrsize_.Width, _cmstrsize_.Height);
                            _cmgrfx_.DrawString(_cmstr_, _cmfont_, _cmclrbrush_, _cmdrwrect2_, _cmstrngfrmt_);
                            if (_cmstr_.Trim().Length == 0)
                            {
                                _cmw_ += _cmstrsize_.Width;
                            }
                            else
                            {
                                _cmw_ += _cmstrsize_.Width * 2 / 3;
                            }
                            if (_cmch_ == '\n')
                                _cmw_ = _cmdrwrect1_.Width + 100;
                            _cmindx_++;
                            if (_cmindx_ >= this.cmfromtxtbx.Text.Length) { break; }
                        }
                        if (_cmindx_ >= this.cmfromtxtbx.Text.Length) { break; }
                        _cmh_ += _cmheight_;
                    }
                }

                // A set credit line is drawn vertically, centered on a point 61 pixels in from the
                // outer width and halfway down the usable height.
                _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Center;
                // FormatFlags is replaced, not combined, so only the vertical direction applies to
                // this last string.
                _cmstrngfrmt_.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
                _cmclrbrush_.Color = System.Drawing.Color.Black;
                _cmfont_ = this.Font;
                _cmgrfx_.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                _cmgrfx_.DrawString("Designed using CardMaker2012, a Uganda developed product of www.mineza.com",
                                           _cmfont_, _cmclrbrush_, cmdraftviewform.Width - 61, (cmdraftviewform.Height - 80) * 50 / 100,
                                           _cmstrngfrmt_);
            }
            catch (System.Exception _cmexc_)
            {
            }

            // Borders step every 20 pixels with 30-pixel shapes, so neighbours overlap by 10. Each
            // step picks one random color shared by whichever shapes are ticked; a 724-high window
            // gives steps at 0, 20, up to 700, 36 in all.
            for (_cmindx_ = 0; _cmindx_ < cmdraftviewform.Height - 10; _cmindx_ += 20)
            {
                //left side borders
                _cmpen_.Color = System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255), _cmrndm_.Next(255),
                                                              _cmrndm_.Next(255), _cmrndm_.Next(255));
                // Circle, square and bar are tested separately, so ticking several draws them on
                // top of each other.
                if (cmcirclechkbx.Checked == true)
                { _cmgrfx_.DrawEllipse(_cmpen_, 1, 1 + _cmindx_, 30, 30); }
                if (cmsquarechkbx.Checked == true)
                {
                    _cmgrfx_.DrawRectangle(_cmpen_, 1, 1 + _cmindx_, 30, 30);
                }
                if (cmbarchkbx.Checked == true)
                {
                    // Bar: five horizontal strokes at offsets 1, 4, 6, 8 and 10 within the step,
                    // each 3 pixels thick, forming a striped band.
                    _cmgrfx_.DrawLine(_cmpen_, 1, 1 + _cmindx_, 30, 1 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 1, 4 + _cmindx_, 30, 4 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 1, 6 + _cmindx_, 30, 6 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 1, 8 + _cmindx_, 30, 8 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 1, 10 + _cmindx_, 30, 10 + _cmindx_);
                }
            }

            // The right column starts 48 pixels in from the outer width, which includes the window
            // frame.
            for (_cmindx_ = 0; _cmindx_ < cmdraftviewform.Height - 10; _cmindx_ += 20)
            {
                //right side borders
                _cmpen_.Color =
                    System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255),
                                                  _cmrndm_.Next(255),
                                                  _cmrndm_.Next(255),
                                                  _cmrndm_.Next(255));
                if (cmcirclechkbx.Checked == true)
                { _cmgrfx_.DrawEllipse(_cmpen_, 
                        cmdraftviewform.Width - 48, 1 + _cmindx_, 30, 30); }
                if (cmsquarechkbx.Checked == true)
                {
                    _cmgrfx_.DrawRectangle(_cmpen_, 
                        cmdraftviewform.Width - 48, 1 + _cmindx_, 30, 30);
                }
                if (cmbarchkbx.Checked == true)
                {
                    _cmgrfx_.DrawLine(_cmpen_, 
                        cmdraftviewform.Width - 48, 1 + _cmindx_, 
                        cmdraftviewform.Width, 1 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        cmdraftviewform.Width - 48, 4 + _cmindx_, 
                        cmdraftviewform.Width, 4 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        cmdraftviewform.Width - 48, 6 + _cmindx_, 
                        cmdraftviewform.Width, 6 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        cmdraftviewform.Width - 48, 8 + _cmindx_, 
                        cmdraftviewform.Width, 8 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        cmdraftviewform.Width - 48, 10 + _cmindx_, 
                        cmdraftviewform.Width, 10 + _cmindx_);
                }
            }

            // Top row: alpha runs 1 to 254, unlike the 200 to 254 of the other edges, so top
            // shapes can be nearly transparent.
            for (_cmindx_ = 0; _cmindx_ < cmdraftviewform.Width - 10; _cmindx_ += 20)
            {
                //top borders 
                _cmpen_.Color =
                    System.Drawing.Color.FromArgb(_cmrndm_.Next(1, 255),
                                                  _cmrndm_.Next(255),
                                                  _cmrndm_.Next(255),
                                                  _cmrndm_.Next(255));
                if (cmcirclechkbx.Checked == true)
                { _cmgrfx_.DrawEllipse(_cmpen_, 1 + _cmindx_, 1, 30, 30); }
                if (cmsquarechkbx.Checked == true)
                {
                    _cmgrfx_.DrawRectangle(_cmpen_, 1 + _cmindx_, 1, 30, 30);
                }
                if (cmbarchkbx.Checked == true)
                {
                    // On the top and bottom edges the bar strokes are vertical and 30 pixels long.
                    _cmgrfx_.DrawLine(_cmpen_, 1 + _cmindx_, 1, _cmindx_ + 1, 30);
                    _cmgrfx_.DrawLine(_cmpen_, 4 + _cmindx_, 1, _cmindx_ + 4, 30);
                    _cmgrfx_.DrawLine(_cmpen_, 6 + _cmindx_, 1, _cmindx_ + 6, 30);
                    _cmgrfx_.DrawLine(_cmpen_, 8 + _cmindx_, 1, _cmindx_ + 8, 30);
                    _cmgrfx_.DrawLine(_cmpen_, 10 + _cmindx_, 1, _cmindx_ + 10, 30);
                }
            }

            // The bottom row starts 66 pixels up from the outer height; for a 724-high window the
            // shapes span y 658 to 688.
            for (_cmindx_ = 0; _cmindx_ < cmdraftviewform.Width - 10; _cmindx_ += 20)
            {
                //bottom borders
                _cmpen_.Color =
                    System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255),
                                                  _cmrndm_.Next(255),
                                                  _cmrndm_.Next(255),
                                                  _cmrndm_.Next(255));
                if (cmcirclechkbx.Checked == true)
                { _cmgrfx_.DrawEllipse(_cmpen_, 1 + _cmindx_, 
                        cmdraftviewform.Height - 66, 30, 30); }
                if (cmsquarechkbx.Checked == true)
                {
                    _cmgrfx_.DrawRectangle(_cmpen_, 1 + _cmindx_, 
                                cmdraftviewform.Height - 66, 30, 30);
                }
                if (cmbarchkbx.Checked == true)
                {
                    _cmgrfx_.DrawLine(_cmpen_, 
                        1 + _cmindx_, cmdraftviewform.Height - 66, 
                        1 + _cmindx_, cmdraftviewform.Height - 36);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        4 + _cmindx_, cmdraftviewform.Height - 66, 
                        4 + _cmindx_, cmdraftviewform.Height - 36);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        6 + _cmindx_, cmdraftviewform.Height - 66, 
                        6 + _cmindx_, cmdraftviewform.Height - 36);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        8 + _cmindx_, cmdraftviewform.Height - 66, 
                        8 + _cmindx_, cmdraftviewform.Height - 36);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        10 + _cmindx_, cmdraftviewform.Height - 66, 
                        10 + _cmindx_, cmdraftviewform.Height - 36);
                }
            }
        }

        /// <summary>
        /// Keeps the draft view at least 200 by 300. Setting Width or Height raises SizeChanged
        /// again, and that call passes both tests. Only Refresh runs here, so the repaint leaves
        /// the window blank until the next cm_drawthecard, for example from the Refresh button.
        /// </summary>
        private void cmdraftviewform_sizechanged(object sender, System.EventArgs e)
        {
            // When the draft view Resized check for minimum heigth & width and
            //Redraw the card
            if (cmdraftviewform.Width < 200)
            {
                cmdraftviewform.Width = 200;
            }
            if (cmdraftviewform.Height < 300)
            {
                cmdraftviewform.Height = 300;
            }

            cmdraftviewform.Refresh();
        }

        /// <summary>
        /// Keeps the start form at least 300 by 500; cmreposition_startform calls it directly, not
        /// as an event. Raising the size fires SizeChanged, which lays the form out again and comes
        /// back here, where both tests now pass.
        /// </summary>
        private void cmstartform1_reposition(object sender, System.EventArgs e)
        {
            // When the work board Resized check for minimum heigth & width
            if (this.Width < 300)
            {
                this.Width = 300;
            }
            if (this.Height < 500)
            {
                this.Height = 500;
            }
            this.Refresh();
        }

        /// <summary>
        /// Rebuilds the whole card on the draft view; the other handlers call this routine whenever
        /// the card must be redrawn. Order: clear and repaint the window, tile the background, draw
        /// the address, to-whom, body and from blocks, add the vertical credit line, then the
        /// ticked borders. Each block takes its font and color from its text box and its x and
        /// alignment from its combos; plain text goes through one DrawString, and multicolor text
        /// is laid out by hand. Positions use the window's outer Width and Height, so a resize
        /// rescales everything at the next call.
        /// </summary>
        private void cm_drawthecard(object sender, System.EventArgs e)
        {
            //draw the card, the draftview
            int _cmnumchars_, _cmindx_, _cmmax_, _cmlinelen_, _cmlinenum_;
            // Count of wrapped pieces drawn for the current text line; the wrap code below can
            // lower it to allow one more pass.
            int _cmlineindex_ = 0;
            float _cmx_, _cmh_, _cmw_;

            string _cmstr_, _cmstr_full_;

            _cmstr_full_ = "";

            float _cmheight_ = (float)0.0;
            // _cmneedle_ holds the part of the current text line still to be drawn.
            string _cmneedle_;

            System.Drawing.RectangleF _cmdrwrect0_, _cmdrwrect1_, _cmdrwrect2_;
            System.Drawing.SizeF _cmstrsize_;

            System.Drawing.SolidBrush _cmclrbrush_ = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            System.Drawing.Font _cmfont_;
            System.Drawing.Pen _cmpen_ = new System.Drawing.Pen(System.Drawing.Color.Blue, 3);
            // A new Random per call, so each redraw gives new character and border colors; the
            // captured card shows whatever the last call drew.
            System.Random _cmrndm_ = new System.Random();

            System.Drawing.Graphics _cmgrfx_ = cmdraftviewform.CreateGraphics();

            _cmgrfx_.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            _cmgrfx_.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            _cmgrfx_.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            _cmgrfx_.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;



            System.Drawing.StringFormat _cmstrngfrmt_ = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);

            // Clear, then Refresh: the window repaints its plain background, so nothing of the
            // previous card survives.
            _cmgrfx_.Clear(cmdraftviewform.BackColor);
            cmdraftviewform.Refresh();
            _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Near;

            // The background goes first, so text and borders are painted over it.
            cm_drawbackgroundimage();
            try
            {
                // draw address
                _cmclrbrush_.Color = this.cmaddresstxtbx.ForeColor;
                _cmfont_ = this.cmaddresstxtbx.Font;

                // Left starts at 36; Center and Right start one and two thirds across the width
                // less 92, plus 12. For a 681-wide window that gives 36, 589 / 3 + 12 = 208 and
                // 1178 / 3 + 12 = 404.
                _cmx_ = 36;
                _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Near;
                if (this.cmaddresslocncombbx.SelectedIndex == 0)
                {
                    _cmx_ = (cmdraftviewform.Width - 92) / 3 + 12;
                }
                if (this.cmaddresslocncombbx.SelectedIndex == 2)
                {
                    _cmx_ = 2 * (cmdraftviewform.Width - 92) / 3 + 12;
                }

                // Alignment is set from this block's combo, and the shared format keeps it until
                // the next block sets its own.
                if (this.cmaddressaligncombbx.SelectedIndex == 0)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Center;
                }
                if (this.cmaddressaligncombbx.SelectedIndex == 1)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Near;
                }
                if (this.cmaddressaligncombbx.SelectedIndex == 2)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Far;
                }

                // Address box at y 40, 196 wide and 90 tall for a 681 by 724 window; DrawString
                // wraps inside it and aligns each line as set.
                _cmdrwrect1_ = new System.Drawing.RectangleF(_cmx_, 40, (cmdraftviewform.Width - 92) / 3, (cmdraftviewform.Height - 80) * 14 / 100);
                if (cmaddmulticolorchkbx.Checked == false)
                {
                    _cmgrfx_.DrawString(this.cmaddresstxtbx.Text, _cmfont_, _cmclrbrush_, _cmdrwrect1_, _cmstrngfrmt_);
                }
                else
                {
                    // Multicolor layout: each line of the text box is split into pieces that fit
                    // the box width; each piece is measured, offset for alignment and drawn one
                    // character at a time in random colors. _cmh_ is the height already used in
                    // this box.
                    _cmh_ = (float)0.0;

                    // lines
                    for (_cmlinenum_ = 0; _cmlinenum_ < this.cmaddresstxtbx.Lines.Length; _cmlinenum_++)
                    {
                        // Lines splits the text at line breaks, so no newline reaches the
                        // per-character loops; an empty line still counts as a line.
                        _cmw_ = (float)0.0;
                        _cmneedle_ = this.cmaddresstxtbx.Lines[_cmlinenum_];
                        // lines transfer

                        _cmdrwrect2_ = _cmdrwrect1_;
                        // Laid out in the whole box, this gives how many characters fit
                        // (_cmlinelen_) and how many laid-out lines the text needs (_cmmax_). An
                        // empty line gives _cmmax_ 0, so the while loop is skipped and a blank row
                        // is added after it.
                        _cmgrfx_.MeasureString(_cmneedle_, _cmfont_,
                                    _cmdrwrect1_.Size, _cmstrngfrmt_, out _cmlinelen_, out _cmmax_);

                        _cmdrwrect2_.Width = _cmdrwrect1_.Width;
                        if (_cmmax_ != 0)
                        {
                            // When the line has text, the measuring rectangle is cut to one and a
                            // half font heights, which holds one laid-out line but never two, so
                            // each later measure returns only what fits on the first wrapped line.
                            _cmdrwrect2_.Height = (float)_cmfont_.Height * 3 / 2;
                            _cmdrwrect2_.Width = _cmdrwrect1_.Width;
                        }
                        else
                        {
                            // A zero-height rectangle for an empty line; the while loop does not
                            // run for it.
                            _cmdrwrect2_.Height = (float)0.0;
                        }

                        _cmlineindex_ = 0;
                        // One pass per wrapped piece, expecting _cmmax_ pieces from the whole-box
                        // measure.
                        while (_cmlineindex_ < _cmmax_)
                        {
                            _cmlinelen_ = 0;

                            // Measured in the one-line rectangle, _cmlinelen_ is the number of
                            // characters on the first laid-out line of what remains.
                            _cmgrfx_.MeasureString(_cmneedle_, _cmfont_,
                                        _cmdrwrect2_.Size, _cmstrngfrmt_,
                                        out _cmlinelen_, out _cmnumchars_);

                            // Takes that first piece and keeps the rest for the next pass; if the
                            // first laid-out line holds 15 characters, _cmstr_ gets those 15. When
                            // the line needed only one laid-out line, the rest is cleared.
                            _cmstr_ = _cmneedle_.Substring(0,_cmlinelen_);
                            if (_cmmax_ > 1)
                            {
                                _cmneedle_ = _cmneedle_.Substring(_cmlinelen_);
                            }
                            else
                            {
                                _cmneedle_ = "";
                            }

                            _cmgrfx_.MeasureString(_cmstr_, _cmfont_,
                                        _cmdrwrect1_.Size, _cmstrngfrmt_);                                

                            // handles single lines
                            _cmindx_ = 0;
                            _cmw_ = (float)0.0;

                            // The first pass only measures: it adds up each character's advance
                            // without drawing, to learn the piece's drawn width for alignment.
                            for (_cmindx_ = 0; _cmindx_ < _cmstr_.Length; _cmindx_++)
                            {

                                if (_cmstr_.Substring(_cmindx_).Length == 0)
                                {
                                    break;
                                }


                                _cmstr_full_ = _cmstr_.Substring(_cmindx_, 1);

                                if (_cmstr_full_.Trim().Length != 0)
                                {
                                    _cmstr_full_ = _cmstr_full_.Trim();
                                }
                                _cmclrbrush_.Color =
                                    System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255),
                                                                  _cmrndm_.Next(255),
                                                                  _cmrndm_.Next(255),
                                                                  _cmrndm_.Next(255));
                                _cmstrsize_ = _cmgrfx_.MeasureString(
                                    _cmstr_full_, _cmfont_);
                                // Even while only measuring, the tallest character seen so far is
                                // recorded for the row step.
                                _cmheight_ =
                                    System.Math.Max(_cmheight_, _cmstrsize_.Height);
                                _cmdrwrect0_ =
                                    new System.Drawing.RectangleF(
                                        _cmx_ + _cmw_,
                                        40 + _cmh_,
                                        _cmstrsize_.Width,
                                        _cmstrsize_.Height);
                                // The same advance rule as the drawing pass, full width for blanks
                                // and two thirds for others, so the measured and drawn widths
                                // agree.
                                if (_cmstr_full_.Trim().Length == 0)
                                {
                                    _cmw_ += _cmstrsize_.Width;
                                }
                                else
                                {
                                    _cmw_ += _cmstrsize_.Width * 2 / 3;
                                }
                                // Hand-spaced glyphs can still outrun the box. The piece is cut
                                // after the current character, the rest goes back onto the front
                                // of _cmneedle_, and _cmw_ is set to the full box width, which
                                // makes every alignment offset below zero.
                                if (_cmw_ > _cmdrwrect1_.Width)
                                {
                                    //wrap characters + words that cannot fit                                            
                                    _cmw_ = _cmdrwrect1_.Width;
                                    _cmneedle_ = _cmstr_.Substring(_cmindx_ + 1) + _cmneedle_;
                                    _cmstr_ = _cmstr_.Substring(0,_cmindx_+1);

                                    // Re-measures what is left in the one-line rectangle, so
                                    // _cmnumchars_ is 0 or 1. The test fires when no passes remain
                                    // but text is left over: with _cmmax_ 2 on pass 1, 1 > 2 - 1 -
                                    // 1 holds, the index drops to 0, returns to 1 after this pass,
                                    // and the loop runs once more.
                                    _cmgrfx_.MeasureString(_cmneedle_, _cmfont_,
                                        _cmdrwrect2_.Size, _cmstrngfrmt_, out _cmlinelen_, out _cmnumchars_);

                                    if (_cmnumchars_ > _cmmax_ - _cmlineindex_ - 1) { _cmlineindex_--; }
                                    break;
                                }
                            }
                            // The drawn width becomes a starting offset: Near 0, Far the box width
                            // minus it, Center half of that. Example: box 196, piece 120 wide
                            // gives Far 76 and Center 38. Negative results, from pieces wider than
                            // the box, become 0.
                            _cmlinelen_ = (int)_cmw_;

                            if (_cmstrngfrmt_.Alignment == System.Drawing.StringAlignment.Near) { 
                                    _cmlinelen_ = 0; }
                            if (_cmstrngfrmt_.Alignment == System.Drawing.StringAlignment.Far) 
                            { _cmlinelen_ = (int)_cmdrwrect1_.Width - _cmlinelen_; }
                            if (_cmstrngfrmt_.Alignment == System.Drawing.StringAlignment.Center) 
                            { _cmlinelen_ = ((int)_cmdrwrect1_.Width - _cmlinelen_) / 2; }
                            if (_cmlinelen_ < 1) { _cmlinelen_ = 0; }

                            // The second pass draws each character at the offset plus the running
                            // advance, _cmh_ below the box top, in a fresh random color.
                            _cmw_ = _cmlinelen_;
                            for (_cmindx_ = 0; _cmindx_ < _cmstr_.Length; _cmindx_++)
                            {
                                if (_cmstr_.Substring(_cmindx_).Length == 0)
                                {
                                    break;
                                }

                                _cmstr_full_ = _cmstr_.Substring(_cmindx_, 1);
                                if (_cmstr_full_.Trim().Length != 0)
                                {
                                    _cmstr_full_ = _cmstr_full_.Trim();
                                }
                                _cmclrbrush_.Color = System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255), 
                                    _cmrndm_.Next(255), _cmrndm_.Next(255), _cmrndm_.Next(255));
                                _cmstrsize_ = _cmgrfx_.MeasureString(_cmstr_full_, _cmfont_);
                                _cmheight_ = System.Math.Max(_cmheight_, _cmstrsize_.Height);
                                _cmdrwrect0_ = new System.Drawing.RectangleF
                                    (_cmx_ + _cmw_ , 40 + _cmh_,
                                        _cmstrsize_.Width, _cmstrsize_.Height);
                                // Each character goes into a rectangle of its own measured size.
                                _cmgrfx_.DrawString(_cmstr_full_, _cmfont_, _cmclrbrush_, _cmdrwrect0_, _cmstrngfrmt_);
                                if (_cmstr_full_.Trim().Length == 0)
                                {
                                    _cmw_ += _cmstrsize_.Width;
                                }
                                else
                                {
                                    _cmw_ += _cmstrsize_.Width * 2 / 3;
                                }

                            }  // characters in single lines

                            // _cmh_ moves down by _cmheight_, the tallest character measured so
                            // far in this call; since it is not reset, a large font in an earlier
                            // block also spaces the later multicolor blocks.
                            _cmlineindex_++;

                            _cmh_ += _cmheight_;


                            // Stop drawing pieces once the box height is used; the outer test
                            // below then stops the remaining lines as well.
                            if (_cmh_ > _cmdrwrect1_.Height) { break; }

                        }// wrapping
                        // A line that produced no pieces, such as an empty line, still takes one
                        // font height.
                        if (_cmlineindex_ == 0) { _cmh_ += _cmfont_.Height; }
                        if (_cmh_ > _cmdrwrect1_.Height) { break; }

                    } // lines loop
                }

                //draw towhom
                 _cmclrbrush_.Color = this.cmtowhotxtbx.ForeColor;
                 // The to-whom block repeats the address steps with its own font, color, combos
                 // and box.
                 _cmfont_ = this.cmtowhotxtbx.Font;

                _cmx_ = 36;
                _cmfont_ = this.cmtowhotxtbx.Font;

                _cmx_ = 36;
                if (this.cmtowholocncombbx.SelectedIndex == 0)
                {
                    _cmx_ = (cmdraftviewform.Width - 92) / 3 + 12;
                }
                if (this.cmtowholocncombbx.SelectedIndex == 2)
                {
                    _cmx_ = 2 * (cmdraftviewform.Width - 92) / 3 + 12;
                }

                if (this.cmtowhoaligncombbx.SelectedIndex == 0)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Center;
                }
                if (this.cmtowhoaligncombbx.SelectedIndex == 1)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Near;
                }
                if (this.cmtowhoaligncombbx.SelectedIndex == 2)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Far;
                }

                // The to-whom box starts 15% down the usable height, just below where the address
                // box ends: 96 + 40 = 136 for a 724-high window, against the address end at 130.
                _cmdrwrect1_ = new System.Drawing.RectangleF(_cmx_, (cmdraftviewform.Height - 80) * 15 / 100 + 40, (cmdraftviewform.Width - 92) / 3, (cmdraftviewform.Height - 80) * 14 / 100);

                if (cmtomulticolorchkbx.Checked == false)
                {
                    _cmgrfx_.DrawString(this.cmtowhotxtbx.Text, _cmfont_, _cmclrbrush_, _cmdrwrect1_, _cmstrngfrmt_);
                }
                else
                {
                    // Same line-splitting layout as the address block, with rows offset to the
                    // to-whom box.
                    _cmh_ = (float)0.0;

                    // lines
                    for (_cmlinenum_ = 0; _cmlinenum_ < this.cmtowhotxtbx.Lines.Length; _cmlinenum_++)
                    {
                        _cmw_ = (float)0.0;
                        _cmneedle_ = this.cmtowhotxtbx.Lines[_cmlinenum_];
                        // lines transfer

                        _cmdrwrect2_ = _cmdrwrect1_;
                        // Whole-box measure for the character count and the expected number of
                        // pieces.
                        _cmgrfx_.MeasureString(_cmneedle_, _cmfont_,
                                    _cmdrwrect1_.Size, _cmstrngfrmt_, out _cmlinelen_, out _cmmax_);

                        _cmdrwrect2_.Width = _cmdrwrect1_.Width;
                        if (_cmmax_ != 0)
                        {
                            _cmdrwrect2_.Height = (float)_cmfont_.Height * 3 / 2;
                            _cmdrwrect2_.Width = _cmdrwrect1_.Width;
                        }
                        else
                        {
                            _cmdrwrect2_.Height = (float)0.0;
                        }

                        _cmlineindex_ = 0;
                        while (_cmlineindex_ < _cmmax_)
                        {
                            _cmlinelen_ = 0;

                            // First laid-out line of what remains of this line.
                            _cmgrfx_.MeasureString(_cmneedle_, _cmfont_,
                                        _cmdrwrect2_.Size, _cmstrngfrmt_,
                                        out _cmlinelen_, out _cmnumchars_);

                            _cmstr_ = _cmneedle_.Substring(0,_cmlinelen_);
                            if (_cmmax_ > 1)
                            {
                                _cmneedle_ = _cmneedle_.Substring(_cmlinelen_);
                            }
                            else
                            {
                                _cmneedle_ = "";
                            }

                            _cmgrfx_.MeasureString(_cmstr_, _cmfont_,
                                        _cmdrwrect1_.Size, _cmstrngfrmt_);

                            // handles single lines
                            _cmindx_ = 0;
                            _cmw_ = (float)0.0;

                            for (_cmindx_ = 0; _cmindx_ < _cmstr_.Length; _cmindx_++)
                            {

                                if (_cmstr_.Substring(_cmindx_).Length == 0)
                                {
                                    break;
                                }


                                _cmstr_full_ = _cmstr_.Substring(_cmindx_, 1);

                                if (_cmstr_full_.Trim().Length != 0)
                                {
                                    _cmstr_full_ = _cmstr_full_.Trim();
                                }
                                _cmclrbrush_.Color =
                                    System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255),
                                                                  _cmrndm_.Next(255),
                                                                  _cmrndm_.Next(255),
                                                                  _cmrndm_.Next(255));
                                _cmstrsize_ = _cmgrfx_.MeasureString(
                                    _cmstr_full_, _cmfont_);
                                _cmheight_ =
                                    System.Math.Max(_cmheight_, _cmstrsize_.Height);
                                _cmdrwrect0_ =
                                    new System.Drawing.RectangleF(
                                        _cmx_ + _cmw_,
                                        (cmdraftviewform.Height - 80) * 15 / 100 + 40 + _cmh_, _cmstrsize_.Width,
                                        _cmstrsize_.Height);
                                if (_cmstr_full_.Trim().Length == 0)
                                {
                                    _cmw_ += _cmstrsize_.Width;
                                }
                                else
                                {
                                    _cmw_ += _cmstrsize_.Width * 2 / 3;
                                }
                                // A piece that outruns the box is cut here and its rest returned
                                // to _cmneedle_, as in the address block.
                                if (_cmw_ > _cmdrwrect1_.Width)
                                {
                                    //wrap characters + words that cannot fit                                            
                                    _cmw_ = _cmdrwrect1_.Width;
                                    _cmneedle_ = _cmstr_.Substring(_cmindx_ + 1) + _cmneedle_;
                                    _cmstr_ = _cmstr_.Substring(0,_cmindx_+1);

                                    _cmgrfx_.MeasureString(_cmneedle_, _cmfont_,
                                        _cmdrwrect2_.Size, _cmstrngfrmt_, out _cmlinelen_, out _cmnumchars_);

                                    if (_cmnumchars_ > _cmmax_ - _cmlineindex_ - 1) { _cmlineindex_--; }
                                    break;
                                }
                            }
                            // Alignment offset from the measured width, clamped at 0.
                            _cmlinelen_ = (int)_cmw_;

                            if (_cmstrngfrmt_.Alignment == System.Drawing.StringAlignment.Near) { 
                                    _cmlinelen_ = 0; }
                            if (_cmstrngfrmt_.Alignment == System.Drawing.StringAlignment.Far) 
                            { _cmlinelen_ = (int)_cmdrwrect1_.Width - _cmlinelen_; }
                            if (_cmstrngfrmt_.Alignment == System.Drawing.StringAlignment.Center) 
                            { _cmlinelen_ = ((int)_cmdrwrect1_.Width - _cmlinelen_) / 2; }
                            if (_cmlinelen_ < 1) { _cmlinelen_ = 0; }

                            _cmw_ = _cmlinelen_;
                            for (_cmindx_ = 0; _cmindx_ < _cmstr_.Length; _cmindx_++)
                            {
                                if (_cmstr_.Substring(_cmindx_).Length == 0)
                                {
                                    break;
                                }

                                _cmstr_full_ = _cmstr_.Substring(_cmindx_, 1);
                                if (_cmstr_full_.Trim().Length != 0)
                                {
                                    _cmstr_full_ = _cmstr_full_.Trim();
                                }
                                _cmclrbrush_.Color = System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255), 
                                    _cmrndm_.Next(255), _cmrndm_.Next(255), _cmrndm_.Next(255));
                                _cmstrsize_ = _cmgrfx_.MeasureString(_cmstr_full_, _cmfont_);
                                _cmheight_ = System.Math.Max(_cmheight_, _cmstrsize_.Height);
                                // Each character is drawn at the to-whom box top plus the rows
                                // used so far.
                                _cmdrwrect0_ = new System.Drawing.RectangleF
                                    (_cmx_ + _cmw_ , (cmdraftviewform.Height - 80) * 15 / 100 + 40 + _cmh_,
                                        _cmstrsize_.Width, _cmstrsize_.Height);
                                _cmgrfx_.DrawString(_cmstr_full_, _cmfont_, _cmclrbrush_, _cmdrwrect0_, _cmstrngfrmt_);
                                if (_cmstr_full_.Trim().Length == 0)
                                {
                                    _cmw_ += _cmstrsize_.Width;
                                }
                                else
                                {
                                    _cmw_ += _cmstrsize_.Width * 2 / 3;
                                }

                            }  // characters in single lines

                            _cmlineindex_++;

                            _cmh_ += _cmheight_;


                            if (_cmh_ > _cmdrwrect1_.Height) { break; }

                        }// wrapping
                        // An empty line takes one font height.
                        if (_cmlineindex_ == 0) { _cmh_ += _cmfont_.Height; }
                        if (_cmh_ > _cmdrwrect1_.Height) { break; }

                    } // lines loop
                }

                // draw body
                _cmclrbrush_.Color = this.cmbodytxtbx.ForeColor;
                // The body has no location combo, so x stays at 36.
                _cmfont_ = this.cmbodytxtbx.Font;
                _cmx_ = 36;
                _cmfont_ = this.cmbodytxtbx.Font;
                _cmx_ = 36;

                if (this.cmbodyaligncombbx.SelectedIndex == 0)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Center;
                }
                if (this.cmbodyaligncombbx.SelectedIndex == 1)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Near;
                }
                if (this.cmbodyaligncombbx.SelectedIndex == 2)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Far;
                }

                // Body box: x 36, the width less 110, from 30% down and 45% tall: 193 + 40 = 233
                // and 289 for a 681 by 724 window, so it ends at 522.
                _cmdrwrect1_ = new System.Drawing.RectangleF(_cmx_, (cmdraftviewform.Height - 80) * 30 / 100 + 40, cmdraftviewform.Width - 110, (cmdraftviewform.Height - 80) * 45 / 100);
                if (cmbodymulticolorchkbx.Checked == false)
                {
                    _cmgrfx_.DrawString(this.cmbodytxtbx.Text, _cmfont_, _cmclrbrush_, _cmdrwrect1_, _cmstrngfrmt_);
                }
                else
                {
                    // Same line-splitting layout, across the wider body box.
                    _cmh_ = (float)0.0;

                    // lines
                    for (_cmlinenum_ = 0; _cmlinenum_ < this.cmbodytxtbx.Lines.Length; _cmlinenum_++)
                    {
                        _cmw_ = (float)0.0;
                        _cmneedle_ = this.cmbodytxtbx.Lines[_cmlinenum_];
                        // lines transfer

                        _cmdrwrect2_ = _cmdrwrect1_;
                        // Whole-box measure; with the body's larger box a line can need several
                        // pieces.
                        _cmgrfx_.MeasureString(_cmneedle_, _cmfont_,
                                    _cmdrwrect1_.Size, _cmstrngfrmt_, out _cmlinelen_, out _cmmax_);

                        _cmdrwrect2_.Width = _cmdrwrect1_.Width;
                        if (_cmmax_ != 0)
                        {
                            _cmdrwrect2_.Height = (float)_cmfont_.Height * 3 / 2;
                            _cmdrwrect2_.Width = _cmdrwrect1_.Width;
                        }
                        else
                        {
                            _cmdrwrect2_.Height = (float)0.0;
                        }

                        _cmlineindex_ = 0;
                        while (_cmlineindex_ < _cmmax_)
                        {
                            _cmlinelen_ = 0;

                            _cmgrfx_.MeasureString(_cmneedle_, _cmfont_,
                                        _cmdrwrect2_.Size, _cmstrngfrmt_,
                                        out _cmlinelen_, out _cmnumchars_);

                            _cmstr_ = _cmneedle_.Substring(0,_cmlinelen_);
                            if (_cmmax_ > 1)
                            {
                                _cmneedle_ = _cmneedle_.Substring(_cmlinelen_);
                            }
                            else
                            {
                                _cmneedle_ = "";
                            }

                            _cmgrfx_.MeasureString(_cmstr_, _cmfont_,
                                        _cmdrwrect1_.Size, _cmstrngfrmt_);

                            // handles single lines
                            _cmindx_ = 0;
                            _cmw_ = (float)0.0;

                            for (_cmindx_ = 0; _cmindx_ < _cmstr_.Length; _cmindx_++)
                            {

                                if (_cmstr_.Substring(_cmindx_).Length == 0)
                                {
                                    break;
                                }


                                _cmstr_full_ = _cmstr_.Substring(_cmindx_, 1);

                                if (_cmstr_full_.Trim().Length != 0)
                                {
                                    _cmstr_full_ = _cmstr_full_.Trim();
                                }
                                _cmclrbrush_.Color =
                                    System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255),
                                                                  _cmrndm_.Next(255),
                                                                  _cmrndm_.Next(255),
                                                                  _cmrndm_.Next(255));
                                _cmstrsize_ = _cmgrfx_.MeasureString(
                                    _cmstr_full_, _cmfont_);
                                _cmheight_ =
                                    System.Math.Max(_cmheight_, _cmstrsize_.Height);
                                _cmdrwrect0_ =
                                    new System.Drawing.RectangleF(
                                        _cmx_ + _cmw_,
                                        (cmdraftviewform.Height - 80) * 30 / 100 + 40 + _cmh_, _cmstrsize_.Width,
                                        _cmstrsize_.Height);
                                if (_cmstr_full_.Trim().Length == 0)
                                {
                                    _cmw_ += _cmstrsize_.Width;
                                }
                                else
                                {
                                    _cmw_ += _cmstrsize_.Width * 2 / 3;
                                }
                                // Cut and carry-over of a piece that outruns the body width.
                                if (_cmw_ > _cmdrwrect1_.Width)
                                {
                                    //wrap characters + words that cannot fit                                            
                                    _cmw_ = _cmdrwrect1_.Width;
                                    _cmneedle_ = _cmstr_.Substring(_cmindx_ + 1) + _cmneedle_;
                                    _cmstr_ = _cmstr_.Substring(0,_cmindx_+1);

                                    _cmgrfx_.MeasureString(_cmneedle_, _cmfont_,
                                        _cmdrwrect2_.Size, _cmstrngfrmt_, out _cmlinelen_, out _cmnumchars_);

                                    if (_cmnumchars_ > _cmmax_ - _cmlineindex_ - 1) { _cmlineindex_--; }
                                    break;
                                }
                            }
                            // The drawn width turns into the alignment offset for this piece.
                            _cmlinelen_ = (int)_cmw_;

                            if (_cmstrngfrmt_.Alignment == System.Drawing.StringAlignment.Near) { 
                                    _cmlinelen_ = 0; }
                            if (_cmstrngfrmt_.Alignment == System.Drawing.StringAlignment.Far) 
                            { _cmlinelen_ = (int)_cmdrwrect1_.Width - _cmlinelen_; }
                            if (_cmstrngfrmt_.Alignment == System.Drawing.StringAlignment.Center) 
                            { _cmlinelen_ = ((int)_cmdrwrect1_.Width - _cmlinelen_) / 2; }
                            if (_cmlinelen_ < 1) { _cmlinelen_ = 0; }

                            _cmw_ = _cmlinelen_;
                            for (_cmindx_ = 0; _cmindx_ < _cmstr_.Length; _cmindx_++)
                            {
                                if (_cmstr_.Substring(_cmindx_).Length == 0)
                                {
                                    break;
                                }

                                _cmstr_full_ = _cmstr_.Substring(_cmindx_, 1);
                                if (_cmstr_full_.Trim().Length != 0)
                                {
                                    _cmstr_full_ = _cmstr_full_.Trim();
                                }
                                _cmclrbrush_.Color = System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255), 
                                    _cmrndm_.Next(255), _cmrndm_.Next(255), _cmrndm_.Next(255));
                                _cmstrsize_ = _cmgrfx_.MeasureString(_cmstr_full_, _cmfont_);
                                _cmheight_ = System.Math.Max(_cmheight_, _cmstrsize_.Height);
                                // Characters are drawn at the body top plus the rows used so far.
                                _cmdrwrect0_ = new System.Drawing.RectangleF
                                    (_cmx_ + _cmw_ , (cmdraftviewform.Height - 80) * 30 / 100 + 40 + _cmh_,
                                        _cmstrsize_.Width, _cmstrsize_.Height);
                                _cmgrfx_.DrawString(_cmstr_full_, _cmfont_, _cmclrbrush_, _cmdrwrect0_, _cmstrngfrmt_);
                                if (_cmstr_full_.Trim().Length == 0)
                                {
                                    _cmw_ += _cmstrsize_.Width;
                                }
                                else
                                {
                                    _cmw_ += _cmstrsize_.Width * 2 / 3;
                                }

                            }  // characters in single lines

                            _cmlineindex_++;

                            _cmh_ += _cmheight_;


                            if (_cmh_ > _cmdrwrect1_.Height) { break; }

                        }// wrapping
                        // An empty body line takes one font height, which keeps paragraph gaps.
                        if (_cmlineindex_ == 0) { _cmh_ += _cmfont_.Height; }
                        if (_cmh_ > _cmdrwrect1_.Height) { break; }

                    } // lines loop
                }

                // draw from

                _cmclrbrush_.Color = this.cmfromtxtbx.ForeColor;
                // The from block repeats the steps once more with its own controls.
                _cmfont_ = this.cmfromtxtbx.Font;

                _cmfont_ = this.cmfromtxtbx.Font;
                _cmx_ = 36;
                _cmx_ = 36;
                if (this.cmfromlocncombbx.SelectedIndex == 0)
                {
                    _cmx_ = (cmdraftviewform.Width - 92) / 3 + 12;
                }
                if (this.cmfromlocncombbx.SelectedIndex == 2)
                {
                    _cmx_ = 2 * (cmdraftviewform.Width - 92) / 3 + 12;
                }

                if (this.cmfromaligncombbx.SelectedIndex == 0)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Center;
                }
                if (this.cmfromaligncombbx.SelectedIndex == 1)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Near;
                }
                if (this.cmfromaligncombbx.SelectedIndex == 2)
                {
                    _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Far;
                }

                // From box 76% down: 489 + 40 = 529, ending at 619, above the bottom border row at
                // 658.
                _cmdrwrect1_ = new System.Drawing.RectangleF(_cmx_, (cmdraftviewform.Height - 80) * 76 / 100 + 40, (cmdraftviewform.Width - 92) / 3, (cmdraftviewform.Height - 80) * 14 / 100);


                if (cmfrommulticolorchkbx.Checked == false)
                {
                    _cmgrfx_.DrawString(this.cmfromtxtbx.Text, _cmfont_, _cmclrbrush_, _cmdrwrect1_, _cmstrngfrmt_);
                }
                else
                {
                    // Same line-splitting layout, offset to the from box.
                    _cmh_ = (float)0.0;

                    // lines
                    for (_cmlinenum_ = 0; _cmlinenum_ < this.cmfromtxtbx.Lines.Length; _cmlinenum_++)
                    {
                        _cmw_ = (float)0.0;
                        _cmneedle_ = this.cmfromtxtbx.Lines[_cmlinenum_];
                        // lines transfer

                        _cmdrwrect2_ = _cmdrwrect1_;
                        // Whole-box measure for the from text.
                        _cmgrfx_.MeasureString(_cmneedle_, _cmfont_,
                                    _cmdrwrect1_.Size, _cmstrngfrmt_, out _cmlinelen_, out _cmmax_);

                        _cmdrwrect2_.Width = _cmdrwrect1_.Width;
                        if (_cmmax_ != 0)
                        {
                            _cmdrwrect2_.Height = (float)_cmfont_.Height * 3 / 2;
                            _cmdrwrect2_.Width = _cmdrwrect1_.Width;
                        }
                        else
                        {
                            _cmdrwrect2_.Height = (float)0.0;
                        }

                        _cmlineindex_ = 0;
                        while (_cmlineindex_ < _cmmax_)
                        {
                            _cmlinelen_ = 0;

                            _cmgrfx_.MeasureString(_cmneedle_, _cmfont_,
                                        _cmdrwrect2_.Size, _cmstrngfrmt_,
                                        out _cmlinelen_, out _cmnumchars_);

                            _cmstr_ = _cmneedle_.Substring(0, _cmlinelen_);
                            if (_cmmax_ > 1)
                            {
                                _cmneedle_ = _cmneedle_.Substring(_cmlinelen_);
                            }
                            else
                            {
                                _cmneedle_ = "";
                            }

                            _cmgrfx_.MeasureString(_cmstr_, _cmfont_,
                                        _cmdrwrect1_.Size, _cmstrngfrmt_);

                            // handles single lines
                            _cmindx_ = 0;
                            _cmw_ = (float)0.0;

                            for (_cmindx_ = 0; _cmindx_ < _cmstr_.Length; _cmindx_++)
                            {

                                if (_cmstr_.Substring(_cmindx_).Length == 0)
                                {
                                    break;
                                }


                                _cmstr_full_ = _cmstr_.Substring(_cmindx_, 1);

                                if (_cmstr_full_.Trim().Length != 0)
                                {
                                    _cmstr_full_ = _cmstr_full_.Trim();
                                }
                                _cmclrbrush_.Color =
                                    System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255),
                                                                  _cmrndm_.Next(255),
                                                                  _cmrndm_.Next(255),
                                                                  _cmrndm_.Next(255));
                                _cmstrsize_ = _cmgrfx_.MeasureString(
                                    _cmstr_full_, _cmfont_);
                                _cmheight_ =
                                    System.Math.Max(_cmheight_, _cmstrsize_.Height);
                                _cmdrwrect0_ =
                                    new System.Drawing.RectangleF(
                                        _cmx_ + _cmw_,
                                        (cmdraftviewform.Height - 80) * 76 /
                                                   100 + 40 + _cmh_,
                                        _cmstrsize_.Width, _cmstrsize_.Height);
                                if (_cmstr_full_.Trim().Length == 0)
                                {
                                    _cmw_ += _cmstrsize_.Width;
                                }
                                else
                                {
                                    _cmw_ += _cmstrsize_.Width * 2 / 3;
                                }
                                // Cut and carry-over of a piece that outruns the from box.
                                if (_cmw_ > _cmdrwrect1_.Width)
                                {
                                    //wrap characters + words that cannot fit                                            
                                    _cmw_ = _cmdrwrect1_.Width;
                                    _cmneedle_ = _cmstr_.Substring(_cmindx_ + 1) + _cmneedle_;
                                    _cmstr_ = _cmstr_.Substring(0, _cmindx_ + 1);

                                    _cmgrfx_.MeasureString(_cmneedle_, _cmfont_,
                                        _cmdrwrect2_.Size, _cmstrngfrmt_, out _cmlinelen_, out _cmnumchars_);

                                    if (_cmnumchars_ > _cmmax_ - _cmlineindex_ - 1) { _cmlineindex_--; }
                                    break;
                                }
                            }
                            // Alignment offset for the from piece, clamped at 0.
                            _cmlinelen_ = (int)_cmw_;

                            if (_cmstrngfrmt_.Alignment == System.Drawing.StringAlignment.Near) { 
                                    _cmlinelen_ = 0; }
                            if (_cmstrngfrmt_.Alignment == System.Drawing.StringAlignment.Far) 
                            { _cmlinelen_ = (int)_cmdrwrect1_.Width - _cmlinelen_; }
                            if (_cmstrngfrmt_.Alignment == System.Drawing.StringAlignment.Center) 
                            { _cmlinelen_ = ((int)_cmdrwrect1_.Width - _cmlinelen_) / 2; }
                            if (_cmlinelen_ < 1) { _cmlinelen_ = 0; }

                            _cmw_ = _cmlinelen_;
                            for (_cmindx_ = 0; _cmindx_ < _cmstr_.Length; _cmindx_++)
                            {
                                if (_cmstr_.Substring(_cmindx_).Length == 0)
                                {
                                    break;
                                }

                                _cmstr_full_ = _cmstr_.Substring(_cmindx_, 1);
                                if (_cmstr_full_.Trim().Length != 0)
                                {
                                    _cmstr_full_ = _cmstr_full_.Trim();
                                }
                                _cmclrbrush_.Color = System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255), 
                                    _cmrndm_.Next(255), _cmrndm_.Next(255), _cmrndm_.Next(255));
                                _cmstrsize_ = _cmgrfx_.MeasureString(_cmstr_full_, _cmfont_);
                                _cmheight_ = System.Math.Max(_cmheight_, _cmstrsize_.Height);
                                // Characters are drawn at the from box top plus the rows used so
                                // far.
                                _cmdrwrect0_ = new System.Drawing.RectangleF
                                    (_cmx_ + _cmw_ , (cmdraftviewform.Height - 80) * 76 / 100 + 40 + _cmh_,
                                        _cmstrsize_.Width, _cmstrsize_.Height);
                                _cmgrfx_.DrawString(_cmstr_full_, _cmfont_, _cmclrbrush_, _cmdrwrect0_, _cmstrngfrmt_);
                                if (_cmstr_full_.Trim().Length == 0)
                                {
                                    _cmw_ += _cmstrsize_.Width;
                                }
                                else
                                {
                                    _cmw_ += _cmstrsize_.Width * 2 / 3;
                                }

                            }  // characters in single lines

                            _cmlineindex_++;

                            _cmh_ += _cmheight_;


                            if (_cmh_ > _cmdrwrect1_.Height) { break; }

                        }// wrapping
                        // An empty from line takes one font height.
                        if (_cmlineindex_ == 0) { _cmh_ += _cmfont_.Height; }
                        if (_cmh_ > _cmdrwrect1_.Height) { break; }

                    } // lines loop
                }

                // The set credit line runs vertically, centered on a point 61 pixels in from the
                // outer width and halfway down the usable height.
                _cmstrngfrmt_.Alignment = System.Drawing.StringAlignment.Center;
                _cmstrngfrmt_.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
                _cmclrbrush_.Color = System.Drawing.Color.Black;
                _cmfont_ = this.Font;
                // Anti-aliased, grid-fitted text for the credit line only; the blocks above used
                // single-bit rendering.
                _cmgrfx_.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                _cmgrfx_.DrawString("Designed using CardMaker2012, a Uganda-developed product of www.mineza.com",
                                           _cmfont_, _cmclrbrush_, cmdraftviewform.Width - 61, (cmdraftviewform.Height - 80) * 50 / 100,
                                           _cmstrngfrmt_);
            }
            catch (System.Exception _cmexc_)
            {
            }

            // Borders step every 20 pixels with 30-pixel shapes overlapping by 10, one random
            // color per step for all ticked shapes; a 724-high window gives 36 steps per side.
            for (_cmindx_ = 0; _cmindx_ < cmdraftviewform.Height - 10; _cmindx_ += 20)
            {
                //left side borders
                _cmpen_.Color = System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255), _cmrndm_.Next(255),
                                                              _cmrndm_.Next(255), _cmrndm_.Next(255));
                if (cmcirclechkbx.Checked == true)
                { _cmgrfx_.DrawEllipse(_cmpen_, 1, 1 + _cmindx_, 30, 30); }
                if (cmsquarechkbx.Checked == true)
                {
                    _cmgrfx_.DrawRectangle(_cmpen_, 1, 1 + _cmindx_, 30, 30);
                }
                if (cmbarchkbx.Checked == true)
                {
                    // Bar: five horizontal 3-pixel strokes at offsets 1, 4, 6, 8 and 10 within the
                    // step.
                    _cmgrfx_.DrawLine(_cmpen_, 1, 1 + _cmindx_, 30, 1 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 1, 4 + _cmindx_, 30, 4 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 1, 6 + _cmindx_, 30, 6 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 1, 8 + _cmindx_, 30, 8 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 1, 10 + _cmindx_, 30, 10 + _cmindx_);
                }
            }

            // The right column starts 48 pixels in from the outer width, which includes the window
            // frame.
            for (_cmindx_ = 0; _cmindx_ < cmdraftviewform.Height - 10; _cmindx_ += 20)
            {
                //right side borders
                _cmpen_.Color =
                    System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255),
                                                  _cmrndm_.Next(255),
                                                  _cmrndm_.Next(255),
                                                  _cmrndm_.Next(255));
                if (cmcirclechkbx.Checked == true)
                { _cmgrfx_.DrawEllipse(_cmpen_, 
                        cmdraftviewform.Width - 48, 1 + _cmindx_, 30, 30); }
                if (cmsquarechkbx.Checked == true)
                {
                    _cmgrfx_.DrawRectangle(_cmpen_, 
                        cmdraftviewform.Width - 48, 1 + _cmindx_, 30, 30);
                }
                if (cmbarchkbx.Checked == true)
                {
                    _cmgrfx_.DrawLine(_cmpen_, 
                        cmdraftviewform.Width - 48, 1 + _cmindx_, 
                        cmdraftviewform.Width, 1 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        cmdraftviewform.Width - 48, 4 + _cmindx_, 
                        cmdraftviewform.Width, 4 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        cmdraftviewform.Width - 48, 6 + _cmindx_, 
                        cmdraftviewform.Width, 6 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        cmdraftviewform.Width - 48, 8 + _cmindx_, 
                        cmdraftviewform.Width, 8 + _cmindx_);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        cmdraftviewform.Width - 48, 10 + _cmindx_, 
                        cmdraftviewform.Width, 10 + _cmindx_);
                }
            }

            // Top row: alpha from 1 to 254, so these shapes can be far fainter than the other
            // edges.
            for (_cmindx_ = 0; _cmindx_ < cmdraftviewform.Width - 10; _cmindx_ += 20)
            {
                //top borders 
                _cmpen_.Color =
                    System.Drawing.Color.FromArgb(_cmrndm_.Next(1, 255),
                                                  _cmrndm_.Next(255),
                                                  _cmrndm_.Next(255),
                                                  _cmrndm_.Next(255));
                if (cmcirclechkbx.Checked == true)
                { _cmgrfx_.DrawEllipse(_cmpen_, 1 + _cmindx_, 1, 30, 30); }
                if (cmsquarechkbx.Checked == true)
                {
                    _cmgrfx_.DrawRectangle(_cmpen_, 1 + _cmindx_, 1, 30, 30);
                }
                if (cmbarchkbx.Checked == true)
                {
                    // On the top and bottom edges the bar strokes run vertically, 30 pixels long.
                    _cmgrfx_.DrawLine(_cmpen_, 1 + _cmindx_, 1, _cmindx_ + 1, 30);
                    _cmgrfx_.DrawLine(_cmpen_, 4 + _cmindx_, 1, _cmindx_ + 4, 30);
                    _cmgrfx_.DrawLine(_cmpen_, 6 + _cmindx_, 1, _cmindx_ + 6, 30);
                    _cmgrfx_.DrawLine(_cmpen_, 8 + _cmindx_, 1, _cmindx_ + 8, 30);
                    _cmgrfx_.DrawLine(_cmpen_, 10 + _cmindx_, 1, _cmindx_ + 10, 30);
                }
            }

            // The bottom row starts 66 pixels up from the outer height: y 658 to 688 for a
            // 724-high window.
            for (_cmindx_ = 0; _cmindx_ < cmdraftviewform.Width - 10; _cmindx_ += 20)
            {
                //bottom borders
                _cmpen_.Color =
                    System.Drawing.Color.FromArgb(_cmrndm_.Next(200, 255),
                                                  _cmrndm_.Next(255),
                                                  _cmrndm_.Next(255),
                                                  _cmrndm_.Next(255));
                if (cmcirclechkbx.Checked == true)
                { _cmgrfx_.DrawEllipse(_cmpen_, 1 + _cmindx_, 
                        cmdraftviewform.Height - 66, 30, 30); }
                if (cmsquarechkbx.Checked == true)
                {
                    _cmgrfx_.DrawRectangle(_cmpen_, 1 + _cmindx_, 
                                cmdraftviewform.Height - 66, 30, 30);
                }
                if (cmbarchkbx.Checked == true)
                {
                    _cmgrfx_.DrawLine(_cmpen_, 
                        1 + _cmindx_, cmdraftviewform.Height - 66, 
                        1 + _cmindx_, cmdraftviewform.Height - 36);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        4 + _cmindx_, cmdraftviewform.Height - 66, 
                        4 + _cmindx_, cmdraftviewform.Height - 36);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        6 + _cmindx_, cmdraftviewform.Height - 66, 
                        6 + _cmindx_, cmdraftviewform.Height - 36);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        8 + _cmindx_, cmdraftviewform.Height - 66, 
                        8 + _cmindx_, cmdraftviewform.Height - 36);
                    _cmgrfx_.DrawLine(_cmpen_, 
                        10 + _cmindx_, cmdraftviewform.Height - 66, 
                        10 + _cmindx_, cmdraftviewform.Height - 36);
                }
            }
            // The format, pen, brush and graphics are released; the card stays on screen until the
            // window next repaints.
            _cmstrngfrmt_.Dispose();
            _cmpen_.Dispose();
            _cmclrbrush_.Dispose();
            _cmgrfx_.Dispose();
        }

        /// <summary>
        /// FormClosed handler for both work windows. With other forms still open, it unhooks itself
        /// from the window that closed, closes the partner window and then the start form; closing
        /// the start form ends Application.Run. Unhooking first means a repeated close of the same
        /// window does not run this method again for it.
        /// </summary>
        private void cm_closeapp(object sender, System.EventArgs e)
        {
            // typical close event twin form handler - when one is closed all are closed
            System.Windows.Forms.Form _cmsender_ =
                       (System.Windows.Forms.Form)sender;
            try
            {
                // More than one open form means the start form and at least one partner are still
                // there.
                if (System.Windows.Forms.Application.OpenForms.Count > 1)
                {
                    if (_cmsender_.Name == "cmworkboardform")
                    {
                        // Removing a new delegate with the same target and method unhooks the
                        // original, because delegates compare equal on both.
                        this.cmworkboardform.FormClosed -=
                            new System.Windows.Forms.FormClosedEventHandler(this.cm_closeapp);
                        // Closing the partner runs this method again for it, and that call closes
                        // the start form too.
                        cmdraftviewform.Close();
                        Close();
                    }

                    if (_cmsender_.Name == "cmdraftviewform")
                    {
                        cmdraftviewform.FormClosed -=
                            new System.Windows.Forms.FormClosedEventHandler(this.cm_closeapp);
                        cmworkboardform.Close();
                        Close();
                    }
                }
                else
                {
                    // Only one form left: unhook both windows and close the start form.
                    cmdraftviewform.FormClosed -=
                            new System.Windows.Forms.FormClosedEventHandler(this.cm_closeapp);
                    cmworkboardform.FormClosed -=
                            new System.Windows.Forms.FormClosedEventHandler(this.cm_closeapp);
                    Close();
                }
            }
            catch (System.Exception _cmexc_)
            {
            }
        }

        /// <summary>
        /// Returns a new bitmap of the card as it appears on screen; the caller owns and disposes
        /// it. CopyFromScreen reads screen pixels, so the window is first moved onto the working
        /// area, raised and redrawn; anything covering it would be copied too.
        /// </summary>
        private System.Drawing.Bitmap cm_capturecard()
        {
            // captures the card on the draftview form, including its borders
            if (cmdraftviewform.Right > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right)
            { cmdraftviewform.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Left; }
            // Off the right or left edge, the window moves to the working area's left; off the
            // bottom, to its top. Its size is left alone.
            if (cmdraftviewform.Left < System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Left)
            { cmdraftviewform.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Left; }
            if (cmdraftviewform.Bottom > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom)
            { cmdraftviewform.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Top; }

            // Raised and redrawn right before the copy, so the screen shows the current card.
            cmdraftviewform.BringToFront();
            cmdraftviewform.Refresh();
            cm_drawthecard(null, null);
            System.Drawing.Graphics _cmgrpx_;
            System.Drawing.Size _cmsize_;

            _cmgrpx_ = cmdraftviewform.CreateGraphics();
            _cmsize_ = cmdraftviewform.Size;
            // The copied area is the outer size less 48 across and 60 down: 633 by 664 for a 681
            // by 724 window.
            _cmsize_.Width = cmdraftviewform.Width - 48;
            _cmsize_.Height = cmdraftviewform.Height - 60;

            // The bitmap takes its resolution from the window's graphics.
            System.Drawing.Bitmap _cmbmp_ = new System.Drawing.Bitmap(_cmsize_.Width, _cmsize_.Height, _cmgrpx_);
            System.Drawing.Graphics _cmgobj_ = System.Drawing.Graphics.FromImage(_cmbmp_);
            // The copy starts 25 pixels right of and 45 below the window's outer top-left corner
            // on the screen and fills the bitmap from its origin.
            _cmgobj_.CopyFromScreen(cmdraftviewform.Left + 25, cmdraftviewform.Top + 7 + 38, 0, 0, _cmsize_);
            _cmgobj_.Dispose();
            _cmgrpx_.Dispose();

            return _cmbmp_;
        }

        /// <summary>
        /// Validates the names, redraws and captures the card, then writes it as a BMP file at
        /// folder\name.bmp with both parts trimmed. Example: folder c:\cardmaker and name card01
        /// give c:\cardmaker\card01.bmp. A failed save shows that path in a message; the bitmap is
        /// disposed either way.
        /// </summary>
        private void cm_savecard(object sender, System.EventArgs e)
        {
            //save the drawn card

            if (cm_ioerror_check() == 1)
            {
                return;
            }

            // Drawn here and again inside cm_capturecard before the screen copy.
            cm_drawthecard(null, null);
            System.Drawing.Bitmap _cmbmp_ = cm_capturecard();
            try
            {
                // The same trimmed path that cm_ioerror_check tested for an existing file.
                _cmbmp_.Save(this.cmfoldernametxtbx.Text.Trim() + "\\" +
                            this.cmfilenametxtbx.Text.Trim() + ".bmp",
                            System.Drawing.Imaging.ImageFormat.Bmp);
                System.Windows.Forms.MessageBox.Show("Card Saved Successfully",
                            "CardMaker2012: Card Saved", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            catch (System.Exception _cmexc_)
            {
                System.Windows.Forms.MessageBox.Show("Cannot Save Card\n" + this.cmfoldernametxtbx.Text.Trim() + "\\" +
                            this.cmfilenametxtbx.Text.Trim() + ".bmp",
                            "CardMaker2012: Card Not Saved", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Hand);
            }
            _cmbmp_.Dispose();
        }

        /// <summary>
        /// Draws the captured card at the page origin. With OriginAtMargins true that origin is the
        /// margin corner, so the margins set by preview or print place the card. One page only, as
        /// HasMorePages stays false.
        /// </summary>
        private void cmgraph_printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            e.Graphics.DrawImage(cmBitmap, 0, 0);
        }

        /// <summary>
        /// Captures a fresh card, sets margins that center it on the paper, and shows the preview
        /// dialog.
        /// </summary>
        private void cm_previewbtn_Click(object sender, System.EventArgs e)
        {
            // The previous capture is released before the new one replaces it.
            if (cmBitmap != null) { cmBitmap.Dispose(); }
            cmBitmap = cm_capturecard();

            //Center: image, Top 0, 
            cmprintdocument1.OriginAtMargins = true;

            // Equal margins of half the spare paper width. Paper sizes are in hundredths of an
            // inch, so Letter is 850 wide, and a 633-pixel capture gives (850 - 633) / 2 = 108.
            // Abs turns the negative result of a capture wider than the paper into a positive
            // margin.
            cmprintdocument1.DefaultPageSettings.Margins.Left = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Width) / 2);
            cmprintdocument1.DefaultPageSettings.Margins.Right = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Width) / 2);
            cmprintdocument1.DefaultPageSettings.Margins.Top = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Height) / 2);
            cmprintdocument1.DefaultPageSettings.Margins.Bottom = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Height) / 2);

            // The same four margins go into the printer settings' default page settings too.
            cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Left = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Width) / 2);
            cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Right = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Width) / 2);
            cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Top = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Height) / 2);
            cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Bottom = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Height) / 2);

            //Center: image, Left 0, 
            if (cmdraftviewform.Width > cmprintdocument1.DefaultPageSettings.PaperSize.Width)
            {
                // Turned sideways when the draft view is wider than the paper, and the margins are
                // recomputed with paper width and height swapped. Example for Letter with a 952 by
                // 664 capture: left (1100 - 952) / 2 = 74, top (850 - 664) / 2 = 93.
                cmprintdocument1.DefaultPageSettings.Landscape = true;
                cmprintdocument1.OriginAtMargins = true;

                cmprintdocument1.DefaultPageSettings.Margins.Left = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Width) / 2);
                cmprintdocument1.DefaultPageSettings.Margins.Right = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Width) / 2);
                cmprintdocument1.DefaultPageSettings.Margins.Top = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Height) / 2);
                cmprintdocument1.DefaultPageSettings.Margins.Bottom = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Height) / 2);

                cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Left = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Width) / 2);
                cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Right = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Width) / 2);
                cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Top = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Height) / 2);
                cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Bottom = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Height) / 2);
            }
            else
            {
                // Otherwise portrait, keeping the margins computed above.
                cmprintdocument1.DefaultPageSettings.Landscape = false;
            }

            //Print preview dialog
            cmprintdocument1.DocumentName = "Card Preview";
            this.cmprintpreviewdialog1.Document = cmprintdocument1;
            // Modal; the preview renders through PrintPage using cmBitmap.
            this.cmprintpreviewdialog1.ShowDialog();

                        // The card is drawn again after the dialog closes, as its earlier drawing
                        // is not kept when the window repaints.
                        cm_drawthecard(null, null);
        }

        /// <summary>
        /// Returns 0 when the user confirms a printer and 1 on Cancel or any other result; the
        /// choice is stored through the dialog's Document.
        /// </summary>
        private int cm_select_printer()
        {
            //Select Printer
            System.Windows.Forms.DialogResult _cmprintdlgerror_ = cmprintdialog1.ShowDialog();

            if (_cmprintdlgerror_ == System.Windows.Forms.DialogResult.OK)
            {
                return 0;
            }

            return 1;

        }

        /// <summary>
        /// Same capture and margin setup as preview, then asks for a printer and prints one page.
        /// The margins come from the paper size known before the printer dialog and are not
        /// computed again after it.
        /// </summary>
        private void cm_printbtn_Click(object sender, System.EventArgs e)
        {
            cmprintdocument1.DocumentName = "CardMaker2012 Print";
            // Linking the dialog to the document makes the chosen printer and its settings apply
            // to this document.
            cmprintdialog1.Document = cmprintdocument1;
            if (cmBitmap != null) { cmBitmap.Dispose(); }
            // A fresh capture, as in preview, with the previous bitmap released first.
            cmBitmap = cm_capturecard();

            //Center: image, Top 0, 

            cmprintdocument1.OriginAtMargins = true;

            // Centering margins, half the spare paper width and height, as in cm_previewbtn_Click.
            cmprintdocument1.DefaultPageSettings.Margins.Left = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Width) / 2);
            cmprintdocument1.DefaultPageSettings.Margins.Right = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Width) / 2);
            cmprintdocument1.DefaultPageSettings.Margins.Top = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Height) / 2);
            cmprintdocument1.DefaultPageSettings.Margins.Bottom = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Height) / 2);

            // Written to the printer settings' default page settings as well.
            cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Left = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Width) / 2);
            cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Right = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Width) / 2);
            cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Top = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Height) / 2);
            cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Bottom = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Height) / 2);

            //Center: image, Left 0, 
            if (cmdraftviewform.Width > cmprintdocument1.DefaultPageSettings.PaperSize.Width)
            {
                // Sideways for a draft view wider than the paper, with the margins computed on the
                // swapped sides.
                cmprintdocument1.DefaultPageSettings.Landscape = true;
                cmprintdocument1.OriginAtMargins = true;

                cmprintdocument1.DefaultPageSettings.Margins.Left = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Width) / 2);
                cmprintdocument1.DefaultPageSettings.Margins.Right = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Width) / 2);
                cmprintdocument1.DefaultPageSettings.Margins.Top = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Height) / 2);
                cmprintdocument1.DefaultPageSettings.Margins.Bottom = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Height) / 2);

                cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Left = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Width) / 2);
                cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Right = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Height - this.cmBitmap.Width) / 2);
                cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Top = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Height) / 2);
                cmprintdocument1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Margins.Bottom = System.Math.Abs((cmprintdocument1.DefaultPageSettings.PaperSize.Width - this.cmBitmap.Height) / 2);
            }
            else
            {
                cmprintdocument1.DefaultPageSettings.Landscape = false;
            }

            // A result of 1 means the dialog was cancelled, so nothing is printed.
            if (cm_select_printer() == 1)
            {
                System.Windows.Forms.MessageBox.Show("Printer not Selected",
                "CardMaker2012: Printer not Selected", System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            else
            {
                try
                {
                    // A preview leaves its own controller on the document, so the printer's is put back.
                    cmprintdocument1.PrintController = new System.Drawing.Printing.StandardPrintController();
                    // Prints every page the PrintPage handler produces, here one.
                    cmprintdocument1.Print();
                    System.Windows.Forms.MessageBox.Show("Printing Completed",
                    "CardMaker2012: Printing Completed", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
                catch (System.Exception _cmexc_)
                {
                    System.Windows.Forms.MessageBox.Show("Something wrong with Printing", "CardMaker2012: Printer Errors",
                                      System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

                }
            }

                        // Redraws the card afterwards, since the dialogs may have covered the
                        // window.
                        cm_drawthecard(null, null);
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, returning 1; 0 means the save may
        /// go ahead. Blank names, characters outside the allowed lists, a declined or failed folder
        /// creation and a declined overwrite all return 1.
        /// </summary>
        private int cm_ioerror_check()
        {
            //do some checks w.r.t. saving the file and foldername
            int _cmerrflag_ = 0;
            int _cmindx_ = 0;

            // Trimmed, so a name made only of spaces counts as blank.
            if (this.cmfilenametxtbx.Text.Trim().Length == 0 ||
                this.cmfoldernametxtbx.Text.Trim().Length == 0)
            {
                // we don't want empty names or folders
                System.Windows.Forms.MessageBox.Show("Filename or foldername cannot be blank",
                "CardMaker2012: File or Folder Name Empty", System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Hand);

                _cmerrflag_ = 1;
                return _cmerrflag_;
            }

            // Allowed filename characters, compared after uppercasing so either case passes.
            // Example: card01 becomes CARD01 and passes; my.card fails on the dot.
            string _cmallowedchars_ = "ABCDEFGHIJKLMNOPQRSTUVWXYZ 0123456789-_";
            // filenames shouldn't contain illegal chars
            string _cmupper_ = this.cmfilenametxtbx.Text.ToUpper();
            for (_cmindx_ = 0; _cmindx_ < _cmupper_.Length; _cmindx_++)
            {
                // Each character is looked up as a one-character string; the first one not in the
                // list ends the check.
                if (!_cmallowedchars_.Contains(_cmupper_.Substring(_cmindx_, 1)))
                {
                    System.Windows.Forms.MessageBox.Show("Filename contains illegal characters",
                                          "CardMaker2012: Illegal Filename", System.Windows.Forms.MessageBoxButtons.OK,
                                          System.Windows.Forms.MessageBoxIcon.Hand);
                    _cmerrflag_ = 1;
                    return _cmerrflag_;
                }
            }

            // Folders may also contain backslash and colon, enough for a drive path: c:\cardmaker
            // becomes C:\CARDMAKER and passes, while a path with a dot fails.
            _cmallowedchars_ = "ABCDEFGHIJKLMNOPQRSTUVWXYZ 0123456789-_\\:";

            // foldernames shouldn't contain illegal chars
            _cmupper_ = this.cmfoldernametxtbx.Text.ToUpper();
            for (_cmindx_ = 0; _cmindx_ < _cmupper_.Length; _cmindx_++)
            {
                if (!_cmallowedchars_.Contains(_cmupper_.Substring(_cmindx_, 1)))
                {
                    System.Windows.Forms.MessageBox.Show("Folder contains illegal characters",
                                          "CardMaker2012: Illegal Foldername", System.Windows.Forms.MessageBoxButtons.OK,
                                          System.Windows.Forms.MessageBoxIcon.Hand);
                    _cmerrflag_ = 1;
                    return _cmerrflag_;
                }
            }

            System.Windows.Forms.DialogResult _cmresult_;
            // Existence is tested on the untrimmed text, while creation below uses the trimmed
            // text.
            if (System.IO.Directory.Exists(this.cmfoldernametxtbx.Text))
            {
                _cmerrflag_ = 0;
            }
            else
            {
                _cmresult_ = System.Windows.Forms.DialogResult.None;
                _cmresult_ =
                    System.Windows.Forms.MessageBox.Show("Folder\n" + this.cmfoldernametxtbx.Text +
                                "\nDoes not Exist!!\nOK to Create it or Cancel?", "CardMaker2012: Folder Does Not Exist",
                                System.Windows.Forms.MessageBoxButtons.OKCancel,
                                System.Windows.Forms.MessageBoxIcon.Exclamation);
                // Cancel stops the save; OK goes on to create the folder.
                if (_cmresult_ == System.Windows.Forms.DialogResult.Cancel)
                {
                    _cmerrflag_ = 1;
                    return _cmerrflag_;
                }
                else
                {
                    try
                    {
                        // CreateDirectory also makes any missing parent folders.
                        System.IO.Directory.CreateDirectory(this.cmfoldernametxtbx.Text.Trim());
                    }
                    catch (System.Exception _cmexc_)
                    {
                        // An exception counts as failure only when the folder is still missing
                        // afterwards.
                        if (!System.IO.Directory.Exists(this.cmfoldernametxtbx.Text))
                        {
                            System.Windows.Forms.MessageBox.Show("Cannot Create Folder\n" + this.cmfoldernametxtbx.Text,
                                        "CardMaker2012: Folder Not Created", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            _cmerrflag_ = 1;
                            return _cmerrflag_;
                        }
                    }
                }
                _cmerrflag_ = 0;
            }


            // The same trimmed path that cm_savecard writes, so the overwrite question concerns
            // the file that would be replaced.
            if (System.IO.File.Exists(this.cmfoldernametxtbx.Text.Trim() + "\\" +
                            this.cmfilenametxtbx.Text.Trim() + ".bmp") == false)
            {
                _cmerrflag_ = 0;

            }
            else
            {
                _cmresult_ = System.Windows.Forms.DialogResult.None;
                _cmresult_ =
                    System.Windows.Forms.MessageBox.Show("File\n" + this.cmfoldernametxtbx.Text + "\\" + this.cmfilenametxtbx.Text + ".bmp\n" + "Exist!!If you continue, it will be Overwritten" +
                                "\nOK to continue or Cancel?",
                                "CardMaker2012: File Exists",
                                System.Windows.Forms.MessageBoxButtons.OKCancel,
                                System.Windows.Forms.MessageBoxIcon.Exclamation);
                // Cancel keeps the existing file; OK lets the save replace it.
                if (_cmresult_ == System.Windows.Forms.DialogResult.Cancel)
                {
                    _cmerrflag_ = 1;
                    return _cmerrflag_;
                }
                else
                {
                    _cmerrflag_ = 0;
                }
            }
            return _cmerrflag_;
        }

        /// <summary>
        /// Builds one ToolTip per group of controls and copies the first one's display settings
        /// into the rest, so changing cmttaddressfontbtn's settings here changes them all. Grouped
        /// controls, such as the four font buttons, share one ToolTip and one text.
        /// </summary>
        private void cm_tooltip_make()
        {
            // tooltops used at various contro;s

            string _cmTThbox = "Click here to \nchange the text Font";
            string _cmTThcolor = "Click here to \nchange the text color";
            string _cmTThtalign = "Select text alignment";
            string _cmTThtlocn = "Select text location";
            string _cmTThsave = "Click here to save the card";
            string _cmTThprev = "Click here to preview the card";
            string _cmTThpr = "Click here to print the card";
            string _cmTThback = "Click here to select \na background picture for the card";
            string _cmTThref = "Click here to redrwal the card";
            string _cmTThfldr = "Click to select a folder \nin which to save the card file";
            string _cmTTFname = "Enter filename \n(no extension, no folder)";
            string _cmTThfldname = "Enter foldernamehere\n(or click on folder button to select)";
            // font buttons
            this.cmttaddressfontbtn = new System.Windows.Forms.ToolTip();
            this.cmttaddressfontbtn.ToolTipTitle = "CardMaker2012 Tip";
            this.cmttaddressfontbtn.UseAnimation = true;
            this.cmttaddressfontbtn.IsBalloon = false;
            this.cmttaddressfontbtn.UseFading = true;
            // Zero delays make tips appear at once and reappear straight away when moving between
            // controls.
            this.cmttaddressfontbtn.InitialDelay = 0;
            this.cmttaddressfontbtn.OwnerDraw = false;
            this.cmttaddressfontbtn.ReshowDelay = 0;

            // One ToolTip can hold text for several controls; SetToolTip adds each control to it.
            this.cmttaddressfontbtn.SetToolTip(cmaddressfontbtn, _cmTThbox);
            this.cmttaddressfontbtn.SetToolTip(cmtowhofontbtn, _cmTThbox);
            this.cmttaddressfontbtn.SetToolTip(cmbodyfontbtn, _cmTThbox);
            this.cmttaddressfontbtn.SetToolTip(cmfromfontbtn, _cmTThbox);
            //color buttons
            this.cmttaddresscolorbtn = new System.Windows.Forms.ToolTip();
            this.cmttaddresscolorbtn.ToolTipTitle = "CardMaker2012 Tip";
            // Later tooltips copy these display settings instead of repeating the values.
            this.cmttaddresscolorbtn.IsBalloon = this.cmttaddressfontbtn.IsBalloon;
            this.cmttaddresscolorbtn.UseFading = this.cmttaddressfontbtn.UseFading;
            this.cmttaddresscolorbtn.InitialDelay = this.cmttaddressfontbtn.InitialDelay;
            this.cmttaddresscolorbtn.OwnerDraw = this.cmttaddressfontbtn.OwnerDraw;
            this.cmttaddresscolorbtn.ReshowDelay = this.cmttaddressfontbtn.ReshowDelay;

            this.cmttaddresscolorbtn.SetToolTip(cmaddresscolorbtn, _cmTThcolor);
            this.cmttaddresscolorbtn.SetToolTip(cmtowhocolorbtn, _cmTThcolor);
            this.cmttaddresscolorbtn.SetToolTip(cmbodycolorbtn, _cmTThcolor);
            this.cmttaddresscolorbtn.SetToolTip(cmfromcolorbtn, _cmTThcolor);
            // text alignment combo boxes
            this.cmttaddressaligncombbx = new System.Windows.Forms.ToolTip();
            this.cmttaddressaligncombbx.ToolTipTitle = "CardMaker2012 Tip";
            this.cmttaddressaligncombbx.IsBalloon = this.cmttaddressfontbtn.IsBalloon;
            this.cmttaddressaligncombbx.UseFading = this.cmttaddressfontbtn.UseFading;
            this.cmttaddressaligncombbx.InitialDelay = this.cmttaddressfontbtn.InitialDelay;
            this.cmttaddressaligncombbx.OwnerDraw = this.cmttaddressfontbtn.OwnerDraw;
            this.cmttaddressaligncombbx.ReshowDelay = this.cmttaddressfontbtn.ReshowDelay;

            this.cmttaddressaligncombbx.SetToolTip(cmaddressaligncombbx, _cmTThtalign);
            this.cmttaddressaligncombbx.SetToolTip(cmtowhoaligncombbx, _cmTThtalign);
            this.cmttaddressaligncombbx.SetToolTip(cmbodyaligncombbx, _cmTThtalign);
            this.cmttaddressaligncombbx.SetToolTip(cmfromaligncombbx, _cmTThtalign);
            //intext location combo boxes

            this.cmttaddresslocncombbx = new System.Windows.Forms.ToolTip();
            this.cmttaddresslocncombbx.ToolTipTitle = "CardMaker2012 Tip";
            this.cmttaddresslocncombbx.IsBalloon = this.cmttaddressfontbtn.IsBalloon;
            this.cmttaddresslocncombbx.UseFading = this.cmttaddressfontbtn.UseFading;
            this.cmttaddresslocncombbx.InitialDelay = this.cmttaddressfontbtn.InitialDelay;
            this.cmttaddresslocncombbx.OwnerDraw = this.cmttaddressfontbtn.OwnerDraw;
            this.cmttaddresslocncombbx.ReshowDelay = this.cmttaddressfontbtn.ReshowDelay;

            // Three location combos only, matching the blocks that have one.
            this.cmttaddresslocncombbx.SetToolTip(cmaddresslocncombbx, _cmTThtlocn);
            this.cmttaddresslocncombbx.SetToolTip(cmtowholocncombbx, _cmTThtlocn);
            this.cmttaddresslocncombbx.SetToolTip(cmfromlocncombbx, _cmTThtlocn);

            // save button
            this.cmttsavebtn = new System.Windows.Forms.ToolTip();
            this.cmttsavebtn.ToolTipTitle = "CardMaker2012 Tip";
            this.cmttsavebtn.IsBalloon = this.cmttaddressfontbtn.IsBalloon;
            this.cmttsavebtn.UseFading = this.cmttaddressfontbtn.UseFading;
            this.cmttsavebtn.InitialDelay = this.cmttaddressfontbtn.InitialDelay;
            this.cmttsavebtn.OwnerDraw = this.cmttaddressfontbtn.OwnerDraw;
            this.cmttsavebtn.ReshowDelay = this.cmttaddressfontbtn.ReshowDelay;

            this.cmttsavebtn.SetToolTip(cmsavebtn, _cmTThsave);
            //preview button
            this.cmttpreviewbtn = new System.Windows.Forms.ToolTip();
            this.cmttpreviewbtn.ToolTipTitle = "CardMaker2012 Tip";
            this.cmttpreviewbtn.IsBalloon = this.cmttaddressfontbtn.IsBalloon;
            this.cmttpreviewbtn.UseFading = this.cmttaddressfontbtn.UseFading;
            this.cmttpreviewbtn.InitialDelay = this.cmttaddressfontbtn.InitialDelay;
            this.cmttpreviewbtn.OwnerDraw = this.cmttaddressfontbtn.OwnerDraw;
            this.cmttpreviewbtn.ReshowDelay = this.cmttaddressfontbtn.ReshowDelay;

            this.cmttpreviewbtn.SetToolTip(cmpreviewbtn, _cmTThprev);

            //printbutton
            this.cmttprintbtn = new System.Windows.Forms.ToolTip();
            this.cmttprintbtn.ToolTipTitle = "CardMaker2012 Tip";
            this.cmttprintbtn.IsBalloon = this.cmttaddressfontbtn.IsBalloon;
            this.cmttprintbtn.UseFading = this.cmttaddressfontbtn.UseFading;
            this.cmttprintbtn.InitialDelay = this.cmttaddressfontbtn.InitialDelay;
            this.cmttprintbtn.OwnerDraw = this.cmttaddressfontbtn.OwnerDraw;
            this.cmttprintbtn.ReshowDelay = this.cmttaddressfontbtn.ReshowDelay;

            this.cmttprintbtn.SetToolTip(cmprintbtn, _cmTThpr);
            // background button
            this.cmttbackgroundbtn = new System.Windows.Forms.ToolTip();
            this.cmttbackgroundbtn.ToolTipTitle = "CardMaker2012 Tip";
            this.cmttbackgroundbtn.IsBalloon = this.cmttaddressfontbtn.IsBalloon;
            this.cmttbackgroundbtn.UseFading = this.cmttaddressfontbtn.UseFading;
            this.cmttbackgroundbtn.InitialDelay = this.cmttaddressfontbtn.InitialDelay;
            this.cmttbackgroundbtn.OwnerDraw = this.cmttaddressfontbtn.OwnerDraw;
            this.cmttbackgroundbtn.ReshowDelay = this.cmttaddressfontbtn.ReshowDelay;

            this.cmttbackgroundbtn.SetToolTip(cmbackgroundbtn, _cmTThback);
            //refresh button
            this.cmttrefreshbtn = new System.Windows.Forms.ToolTip();
            this.cmttrefreshbtn.ToolTipTitle = "CardMaker2012 Tip";
            this.cmttrefreshbtn.IsBalloon = this.cmttaddressfontbtn.IsBalloon;
            this.cmttrefreshbtn.UseFading = this.cmttaddressfontbtn.UseFading;
            this.cmttrefreshbtn.InitialDelay = this.cmttaddressfontbtn.InitialDelay;
            this.cmttrefreshbtn.OwnerDraw = this.cmttaddressfontbtn.OwnerDraw;
            this.cmttrefreshbtn.ReshowDelay = this.cmttaddressfontbtn.ReshowDelay;

            this.cmttrefreshbtn.SetToolTip(cmrefreshbtn, _cmTThref);
            //folder button
            this.cmttfolderbtn = new System.Windows.Forms.ToolTip();
            this.cmttfolderbtn.ToolTipTitle = "CardMaker2012 Tip";
            this.cmttfolderbtn.IsBalloon = this.cmttaddressfontbtn.IsBalloon;
            this.cmttfolderbtn.UseFading = this.cmttaddressfontbtn.UseFading;
            this.cmttfolderbtn.InitialDelay = this.cmttaddressfontbtn.InitialDelay;
            this.cmttfolderbtn.OwnerDraw = this.cmttaddressfontbtn.OwnerDraw;
            this.cmttfolderbtn.ReshowDelay = this.cmttaddressfontbtn.ReshowDelay;

            this.cmttfolderbtn.SetToolTip(cmfolderbtn, _cmTThfldr);

            //filename textbox
            this.cmttfilenametxtbx = new System.Windows.Forms.ToolTip();
            this.cmttfilenametxtbx.ToolTipTitle = "CardMaker2012 Tip";
            this.cmttfilenametxtbx.IsBalloon = this.cmttaddressfontbtn.IsBalloon;
            this.cmttfilenametxtbx.UseFading = this.cmttaddressfontbtn.UseFading;
            this.cmttfilenametxtbx.InitialDelay = this.cmttaddressfontbtn.InitialDelay;
            this.cmttfilenametxtbx.OwnerDraw = this.cmttaddressfontbtn.OwnerDraw;
            this.cmttfilenametxtbx.ReshowDelay = this.cmttaddressfontbtn.ReshowDelay;

            this.cmttfilenametxtbx.SetToolTip(cmfilenametxtbx, _cmTTFname);
            //folder textbox
            this.cmttfoldernametxtbx = new System.Windows.Forms.ToolTip();
            this.cmttfoldernametxtbx.ToolTipTitle = "CardMaker2012 Tip";
            this.cmttfoldernametxtbx.IsBalloon = this.cmttaddressfontbtn.IsBalloon;
            this.cmttfoldernametxtbx.UseFading = this.cmttaddressfontbtn.UseFading;
            this.cmttfoldernametxtbx.InitialDelay = this.cmttaddressfontbtn.InitialDelay;
            this.cmttfoldernametxtbx.OwnerDraw = this.cmttaddressfontbtn.OwnerDraw;
            this.cmttfoldernametxtbx.ReshowDelay = this.cmttaddressfontbtn.ReshowDelay;

            this.cmttfoldernametxtbx.SetToolTip(cmfoldernametxtbx, _cmTThfldname);

        }

        /// <summary>
        /// Lays the start controls out again as fractions of the form's current size, then enforces
        /// the minimum size.
        /// </summary>
        private void cmreposition_startform()
        {
            // Reposition Start form when resized, atm we are using fixed percentage throughout
            cmwwwlinklabel.Top = this.Height / 100;
            cmwwwlinklabel.Left = this.Width / 100;

            cmproudlabel.Top = cmwwwlinklabel.Bottom + this.Height / 100;
            // Centered using the link's width rather than the label's own.
            cmproudlabel.Left = (this.Width - cmwwwlinklabel.Width) / 2;

            // The Instructions and start buttons sit 12% of the height above the bottom edge.
            cminstbtn.Top = this.Height - 12 * this.Height / 100;
            cminstbtn.Left = this.Width / 100;

            cmaboutbtn.Top = this.Height / 100;
            // About sits at the top right, 5% in from the right edge.
            cmaboutbtn.Left = this.Width - cmaboutbtn.Width - 5 * this.Width / 100;
            cmstartbtn.Top = this.Height - 12 * this.Height / 100;
            cmstartbtn.Left = this.Width - cmaboutbtn.Width - 3 * this.Width / 100;
            // The minimum-size check runs last, and may trigger another round of layout through
            // SizeChanged.
            cmstartform1_reposition(null, null);
        }

        /// <summary>
        /// Builds the start window's link, caption label, Instructions and About buttons, sized
        /// from the form's size at Shown time: for a 600-wide form, 20% gives 120-pixel buttons.
        /// The start button already exists from InitializeComponent and is only resized and moved
        /// here.
        /// </summary>
        private void cmcreate_startform()
        {
            // create controls for the start form
            // labels, button, links e.t.c
            cmwwwlinklabel = new LinkLabel();
            cmwwwlinklabel.Name = "cmwwwlinklabel";
            cmwwwlinklabel.Text = "www.mineza.com"; //Click on this line to get more games etc professionally
            cmwwwlinklabel.Top = this.Height / 100;
            cmwwwlinklabel.Left = this.Width / 100;
            cmwwwlinklabel.Width = 20 * this.Width / 100;
            // Clicking the link runs cm_linkclicked.
            cmwwwlinklabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cm_linkclicked);
            cmwwwlinklabel.Parent = this;
            this.Icon = cardmaker2012.Properties.Resources.cardmaker2012;

            cmproudlabel = new Label();
            cmproudlabel.Name = "cmproudlabel";
            cmproudlabel.Text = "proudly presents";
            // The caption goes 7% of the height below the link and is centered across the form.
            cmproudlabel.Top = cmwwwlinklabel.Bottom + 7 * this.Height / 100;
            cmproudlabel.Width = 20 * this.Width / 100;
            cmproudlabel.Left = (this.Width - cmproudlabel.Width) / 2;
            cmproudlabel.Parent = this;

            cminstbtn = new Button();
            cminstbtn.Name = "cminstbtn";
            cminstbtn.Text = "Instructions";
            // Height is taken from the width: 4% of 600 is 24 pixels.
            cminstbtn.Height = 4 * this.Width / 100;
            cminstbtn.Top = this.Height - cminstbtn.Height - 7 * this.Height / 100;
            cminstbtn.Width = 20 * this.Width / 100;
            cminstbtn.Left = this.Width / 100;
            cminstbtn.Click += new System.EventHandler(this.cminstbtn_click);
            cminstbtn.Parent = this;

            cmaboutbtn = new Button();
            cmaboutbtn.Name = "cmaboutbtn";
            cmaboutbtn.Text = "About";
            cmaboutbtn.Top = this.Height / 100;
            cmaboutbtn.Width = 20 * this.Width / 100;
            cmaboutbtn.Left = this.Width - cmaboutbtn.Width - 3 * this.Width / 100;
            cmaboutbtn.Click += new System.EventHandler(this.cmaboutbtn_click);
            cmaboutbtn.Parent = this;

            // Height also from the width, so the start button matches the Instructions button.
            cmstartbtn.Height = 4 * this.Width / 100;
            cmstartbtn.Top = this.Height - cmstartbtn.Height - 7 * this.Height / 100;
            cmstartbtn.Left = this.Width - cmstartbtn.Width - 3 * this.Width / 100;
        }

        /// <summary>
        /// Draws the application name as a block of text in the middle of the start form: one
        /// horizontal copy on top, vertical copies side by side below it, and one more horizontal
        /// copy under them. With the name w wide and h tall, columns step by h while another fits
        /// inside w: for w 80 and h 13, at 0, 13, 26, 39, 52 and 65. The drawing goes straight to
        /// the window, so a repaint erases it and SizeChanged draws it again.
        /// </summary>
        private void cm_opencircle()
        {
            // opening onscreen - cardmaker2012 in a circle -just for fun
            System.Drawing.SolidBrush _cmbrush_ = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            // The vertical format is used only for the column copies.
            System.Drawing.StringFormat _cmstrfmt_ = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.DirectionVertical);
            int _cmindx_ = 0;
            System.Drawing.SizeF _cmsize_;

            System.Drawing.Graphics _cmgrfx_ = this.CreateGraphics();
            string _cmstr_ = "CardMaker2012";
            _cmsize_ = _cmgrfx_.MeasureString(_cmstr_, this.Font);
            // The top copy is centered across and placed so that the whole block, w + 3h tall, is
            // centered down the form.
            _cmgrfx_.DrawString(_cmstr_, Font, _cmbrush_, (Width - _cmsize_.Width) / 2, (Height - (_cmsize_.Width + 3 * _cmsize_.Height)) / 2);

            for (_cmindx_ = 0; _cmindx_ < (int)_cmsize_.Width; _cmindx_ += (int)_cmsize_.Height)
            {
                if (_cmindx_ + _cmsize_.Height < _cmsize_.Width)
                {
                    // The vertical copies start one text height below the top copy.
                    _cmgrfx_.DrawString(_cmstr_, Font, _cmbrush_, (Width - _cmsize_.Width) / 2 + _cmindx_, (Height - _cmsize_.Width - _cmsize_.Height) / 2, _cmstrfmt_);
                }
            }
            _cmstrfmt_.FormatFlags = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            // The bottom copy sits w + h below the top copy, just under the vertical ones.
            _cmgrfx_.DrawString(_cmstr_, Font, _cmbrush_, (Width - _cmsize_.Width) / 2, (Height - (_cmsize_.Width + 3 * _cmsize_.Height)) / 2 + _cmsize_.Width + _cmsize_.Height);
            _cmstrfmt_.Dispose();
            _cmbrush_.Dispose();
            _cmgrfx_.Dispose();
        }

        private void cmstartform1_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Start controls are built at Shown, once the form has its final size; the opening text is
        /// drawn after them.
        /// </summary>
        private void cmstartform1_Shown(object sender, System.EventArgs e)
        {
            cmcreate_startform();
            cm_opencircle();
        }

        /// <summary>
        /// SizeChanged can fire before Shown has created the start-form controls (the auto-scaling
        /// in InitializeComponent does), so it waits until they exist.
        /// </summary>
        private void cmstartform1_SizeChanged(object sender, System.EventArgs e)
        {
            if (cmwwwlinklabel == null) { return; }
            // Lays the controls out again, repaints them and the form, then draws the opening text
            // anew, since the form's Refresh erases it.
            cmreposition_startform();
            cmrefresh_startform1();
            this.Refresh();
            cm_opencircle();

        }

        /// <summary>
        /// Repaints the workboard after a size change.
        /// </summary>
        private void cmworkboardform_sizechanged(object sender, System.EventArgs e)
        {
            cmworkboardform.Refresh();
        }

        /// <summary>
        /// Raising the draft view and then the workboard keeps both windows together in front, with
        /// the workboard active.
        /// </summary>
        private void cmworkboardform_enter(object sender, System.EventArgs e)
        {
            cmdraftviewform.Select();
            cmworkboardform.Select();
        }

        /// <summary>
        /// Repaints the four start-window controls after they move.
        /// </summary>
        private void cmrefresh_startform1()
        {
            //refresh start form
            cmwwwlinklabel.Refresh();
            cmaboutbtn.Refresh();
            cminstbtn.Refresh();
            cmproudlabel.Refresh();
        }

        private void cmaboutbtn_click(object sender, System.EventArgs e)
        {
            // About the application
            System.Windows.Forms.MessageBox.Show("CardMaker2012\n(Windows PC version)\n\nFree curtsey product of\n\nmineza.com\n\nYou are free to use it\nAnd give it FREE to your friends\n\nDeveloped by: C. Ixromex\nSponsored by: mineza.com\nLanguage: C#\nMADE IN UGANDA\n2012", "About CardMaker2012");
        }

        /// <summary>
        /// Numbered steps in one message box, naming the controls as cm_create_controls lays them
        /// out.
        /// </summary>
        private void cminstbtn_click(object sender, System.EventArgs e)
        {
            //instructions for use
            System.Windows.Forms.MessageBox.Show(
                 "This application allows you to design simple innovative documents" +
                 "\n\n1) Enter your text in the boxes on the workboard (right)" +
                 "\n2) Select the font and color or tick multicolor for several colors" +
                 "\n3) Tick background and click background to select a background picture" +
                 "\n     (You can chage its visibility by changing numbers next to  background button)" +
                 "\n4) Tick circle etc to have circle borders" + 
                 "\n5) You can adjust/resize the draft view to your preffered size" +
                 "\n6) Enter a filename for the name of the file to save" + 
                 "\n7) Click folder or enter the folder in which to save the file." +
                 "\n8) Click refresh to redraw the card in the draftview form(left)" +
                 "\n9) Click Print or prieview to print or preview" +
                 "\n10) Click Save to save the card\n\nstretching human boundaries!!!", 
                 "CardMaker2012: Instructions");

        }

        /// <summary>
        /// Goodbye message; it only informs and does not cancel the close.
        /// </summary>
        private void cm_appclosing()
        {
            // in closing software
            string _cmurl_ = "www.mineza.com";
            System.Windows.Forms.MessageBox.Show("Thanks for using CardMaker2012\n\nPlease visit\n"
                    + _cmurl_ + "\nfor more fun, games, opportunities\nand serious stuff\n\nstretching human boundaries", "Bye from CardMaker2012",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }

        private void cm_linkclicked(Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // open the link when link clicked
            System.Diagnostics.Process.Start("http:\\www.mineza.com");
        }

        /// <summary>
        /// Attached to the start form only, so the goodbye appears when the application ends,
        /// whether the user closes the start form or cm_closeapp does.
        /// </summary>
        private void cmstartform1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // warn before closing software
            cm_appclosing();
        }
    }
}
