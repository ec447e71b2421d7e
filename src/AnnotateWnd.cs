/*
 * Shows a captured window image in an ink canvas where the user annotates it with pen,
 * highlighter, eraser and lasso tools, then saves, prints or e-mails the combined picture. Tool
 * choices go through the Mode property, which raises ModeChanged and SettingsChanged; the form's
 * own handlers for those events push attributes, editing mode and eraser settings into the canvas.
 * Each new stroke or paste pushes an Ink snapshot for undo, and undo and redo swap whole Ink
 * objects. Tool settings are stored as extended properties of a separate collector's Ink, loaded
 * at construction from a file in a directory named by an ini file and saved on close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Security.Permissions;
using System.IO;
using System.Security;
using Microsoft.Ink;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Reflection;

/// <summary>
///
/// Note: hotkeys put in for translatability
/// </summary>
namespace AFAnnotateWindow
{
    /// <summary>
    /// The form owns the canvas, the tool attribute objects and two mirrored sets of tool menus,
    /// the toolbar drop-downs and the Tools menu. Handlers that change a setting update the check
    /// marks in both sets so they stay in step.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AnnotateWnd : System.Windows.Forms.Form
    {
        /// <summary>
        /// Scroll offset of panel1, saved when the canvas loses focus and put back when the form is
        /// activated. It is kept as positive values because that is what the AutoScrollPosition
        /// setter expects.
        /// </summary>
        System.Drawing.Point ptScrollPos = new System.Drawing.Point();

        #region Private Data Members
        // for undo/redo functionality
        Stack m_stackUndo = new Stack();
        /// <summary>
        /// Redo holds the Ink objects that undo took off the canvas. A new stroke or a paste clears
        /// it, so redo only replays an unbroken run of undos. Both stacks hold untyped objects that
        /// undo and redo cast back to Ink.
        /// </summary>
        Stack m_stackRedo = new Stack();
        /// <summary>
        /// Path of the last image written by the save dialog's FileOk handler. When it is empty,
        /// SaveImageFile builds a default name in the Personal folder. Because the field is static,
        /// every instance of the form shares the value.
        /// </summary>
        public static string strSaveFileName = "";
        public static string strSaveFileFilter = "";
        /// <summary>
        /// Set true by the FileOk handler once a JPEG or GIF has been written; nothing in this
        /// class sets it back to false.
        /// </summary>
        public static bool m_SaveFlag = false;
        /// <summary>
        /// Mail server name read from the settings file. When it is empty, AnnotateWnd_Load
        /// disables both e-mail controls and shows a status message, and SaveSettings leaves the
        /// property out of the file.
        /// </summary>
        public static string m_SMTPServer = "";

        // per-use attribute sets
        const float penSize1pt = 10.0F;
        /// <summary>
        /// Pen widths for the five size items, in the ink library's ink-space units (hundredths of
        /// a millimetre). MenuItemPenSize_Click maps item index 0 to 4 onto these in order.
        /// LoadSettings ticks an item only when the loaded width equals its constant exactly.
        /// penSize1pt also serves as a plain 10-unit offset in OnPrintPage.
        /// </summary>
        const float penSize2pt = 60.0F;
        const float penSize3pt = 100.0F;
        const float penSize4pt = 120.0F;
        const float penSize5pt = 150.0F;


        // other gui data
        Font m_font;
        /// <summary>
        /// When false, PenSizeItem_DrawItem lays an item out as check mark, text, then size image.
        /// When true, the image sits between the check mark and the text.
        /// </summary>
        bool m_alignLeft;
        /// <summary>
        /// Strokes last cut, copied or pasted. Paste compares their bounding-box position with the
        /// current selection to tell a repeated paste from a new one. The field is null until the
        /// first cut, copy or paste.
        /// </summary>
        Microsoft.Ink.Strokes inkCopied;

        // for clean restoring the 'Restore Defaults'
        bool bRestoreDefflag = false;

        // the tool in use
        InTouchToolBarMode m_mode;

        // image for pen size
        System.Drawing.Bitmap m_image;

		/// <summary>
		/// Eraser widths for the small, medium and large items. Medium is the default and the value
		/// Restore Defaults forces, and eraserSizeLarge also sets the default highlighter height.
		/// </summary>
		const int eraserSizeSmall = 100;
		const int eraserSizeMedium = 300;
		const int eraserSizeLarge = 600;
		#endregion

		#region Private

		/// <summary>
		/// Most recent transparency dialog, replaced each time one of the transparency items is
		/// clicked. SettingsDialogVisible reports false until the first one exists.
		/// </summary>
		private TransparencySettingsDlg m_settingsDialog;
		/// <summary>
		/// Attributes of the current drawing tool: the pen or highlighter object itself, assigned
		/// by reference in SetInkDrawingAttributes. The settings-changed handler hands this object
		/// to inkPicture1.
		/// </summary>
		public DrawingAttributes m_drawingAttributes;
		public DrawingAttributes m_penAttributes;
		public DrawingAttributes m_highlighterAttributes;
		/// <summary>
		/// Eraser mode and width. While the eraser mode is active, the settings-changed handler
		/// copies both onto inkPicture1, and LoadSettings and SaveSettings persist them.
		/// </summary>
		public AFAnnotateEraser.EraseAttribute m_eraserAttributes;
		#endregion

		/// <summary>
		/// Collector attached to the canvas window handle. Its Ink receives the loaded settings
		/// file, and SaveSettings adds the setting properties to it before serializing. It is
		/// therefore separate from the strokes shown in inkPicture1.
		/// </summary>
		InkCollector myInkCollector;

		/// <summary>
		/// The annotation canvas: Image holds the captured window bitmap and Ink holds the user's
		/// strokes. Save, print and e-mail each render both into a new bitmap.
		/// </summary>
		private InkPicture inkPicture1;

		/// <summary>
		/// Full path of the JPEG that SendEMail writes into the TEMP folder.
		/// </summary>
		public static string m_FileSave;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem FileSave;
        /// <summary>
        /// Public static so code outside this instance can reach the e-mail menu item; SendEMail
        /// disables it before opening the mail form.
        /// </summary>
        public static MenuItem FileEMail;
        private MenuItem FilePrint;
        private MenuItem menuItem8;
        private MenuItem FileExit;
        private MenuItem menuItem3;
        private MenuItem EditUndo;
        private MenuItem EditRedo;
        private MenuItem EditClear;
        private MenuItem EditClearAll;
        private MenuItem EditClearSelection;
        private MenuItem menuItem6;
        private MenuItem EditCut;
        private MenuItem EditCopy;
        private MenuItem EditPaste;
        private MenuItem EditSeperator;
        private MenuItem EditEmailConfig;
		private MenuItem menuHelp;
		private MenuItem HelpAbout;
        private MenuItem menuItem2;
        private GroupBox groupBox5;
        private Panel panel1;
        private MenuItem tbarPenMenu;
        private MenuItem tbarmnuColorItem;
        private MenuItem tbarmnuSizeItem;
        private MenuItem tbarmnuPenSize1ptItem;
        private MenuItem tbarmnuPenSize2ptItem;
        private MenuItem tbarmnuPenSize3ptItem;
        private MenuItem tbarmnuPenSize4ptItem;
        private MenuItem tbarmnuPenSize5ptItem;
        private MenuItem tbarmnuTipItem;
        private MenuItem tbarmnuPenBallTipItem;
        private MenuItem tbarmnuPenRectangleTipItem;
        private MenuItem tbarmnuTransparencyItem;

        private MenuItem tbarHilighterMenu;
        private MenuItem tbarmnuHilighterColorItem;

        private MenuItem tbarmnuHilighterTransparency;

        private MenuItem tbarEraserMenu;
        /// <summary>
        /// Printing state shared between PrintImage, which resets it, and OnPrintPage, which
        /// advances it one page per call. It covers total pages, pages printed so far, the page
        /// translation, the current column i and row j, and the grid size.
        /// </summary>
        private int intTotalPages;
        private int cnt;
        private int dX;
        private int dY;
        private int i;
        private int j;
        /// <summary>
        /// Number of page rows in the grid; OnPrintPage restores the row countdown to it each time
        /// printing moves to a new column.
        /// </summary>
        private int hp;
        private int page;
        /// <summary>
        /// Countdowns of the columns and rows still to print, first set from the image and page
        /// sizes on the first page.
        /// </summary>
        private int amountOfWidthPages;
        private int amountOfHeightPages;
        /// <summary>
        /// Created in AnnotateWnd_Load rather than InitializeComponent, so every handler that
        /// writes status text relies on Load having run.
        /// </summary>
        private StatusBarPanel statusBarPanel1;
        private StatusBarPanel statusBarPanel2;
        private MenuItem tbarmnuEraserModeItem;
        private MenuItem tbarmnuEraserStrokeItem;
        private MenuItem tbarmnuEraserPointItem;
        private MenuItem tbarmnuEraserSizeItem;
        private MenuItem tbarmnuEraserSmallSizeItem;
        private MenuItem tbarmnuEraserMediumSizeItem;
        private MenuItem tbarmnuEraserLargeSizeItem;
        private MenuItem tbarLassoMenu;
        /// <summary>
        /// Button order in InitializeComponent fixes the indexes that ToolBarButtonClicked switches
        /// on: 0 save, 1 mail, 2 print, 4 to 6 cut, copy and paste, 8 to 11 pen, highlighter,
        /// eraser and lasso. Positions 3 and 7 are separators.
        /// </summary>
        private ToolBar toolBar1;
        private ToolBarButton m_Save;
        public static ToolBarButton m_SendMail;
        private ToolBarButton m_Print;
        private ToolBarButton toolBarButton4;
        private ToolBarButton m_Cut;
        private ToolBarButton m_Copy;
        private ToolBarButton m_Paste;
        private ToolBarButton toolBarButton8;
        private ToolBarButton m_PenBtn;
        private ToolBarButton m_HilighterBtn;
        private ToolBarButton m_EraserBtn;
        private ToolBarButton m_LassoBtn;
        private ImageList imageList1;
        /// <summary>
        /// Drop-down menus for the toolbar buttons. Each item has a twin under the Tools menu (the
        /// tbarmnu fields) bound to the same click handler, which tells them apart by sender or by
        /// index.
        /// </summary>
        private ContextMenu mnuPenMenu;
        private MenuItem mnuColorItem;
        private MenuItem mnuSizeItem;
        private MenuItem mnuTipItem;
        private MenuItem mnuTransparencyItem;
        private MenuItem mnuPenSize1ptItem;
        private MenuItem mnuPenSize2ptItem;
        private MenuItem mnuPenSize3ptItem;
        private MenuItem mnuPenSize4ptItem;
        private MenuItem mnuPenSize5ptItem;
        private MenuItem mnuPenBallTipItem;
        private MenuItem mnuPenRectangleTipItem;

        private ContextMenu mnuHilighterMenu;
        private MenuItem mnuHilighterColorItem;

        private MenuItem mnuHilighterTransparency;

        private ContextMenu mnuEraserMenu;
        private MenuItem mnuEraserModeItem;
        private MenuItem mnuEraserStrokeItem;
        private MenuItem mnuEraserPointItem;
        private MenuItem mnuEraserSizeItem;
        private MenuItem mnuEraserSmallSizeItem;
        private MenuItem mnuEraserMediumSizeItem;
        private MenuItem mnuEraserLargeSizeItem;
        private System.ComponentModel.IContainer components;
        private MenuItem menuItem4;
        private MenuItem tbarRestore;

		/// <summary>
		/// True when there is nothing unsaved. A collected stroke sets it false; a successful save,
		/// Clear All, Clear Selection or Escape sets it true. Closing prompts to save only while it
		/// is false.
		/// </summary>
		public bool m_bSaveImage = true;

		private Button cancelButton = new Button();
		/// <summary>
		/// Number appended by SaveImageFile when the proposed name already exists. It starts at 1
		/// and keeps rising across saves for the life of the form.
		/// </summary>
		private int iVal = 1;

		// Variable for custom colors
		int[] arrHighlightersColors = new Int32[16];
		/// <summary>
		/// Custom colour slots for the two colour dialogs, 16 ARGB values each, loaded from and
		/// saved to the settings file. A zero first slot is taken to mean there is no saved set,
		/// and the dialog then keeps its own.
		/// </summary>
		int[] arrPensColors = new Int32[16];

        // for clipboard copy and paste
        System.Drawing.Point ptOld = new System.Drawing.Point(0, 0);

		#region Private data members
		//properties to use later be saved and show later to the Ink file in the Inkmanager
		private Guid PenColor = new Guid("{29B2E996-57B6-4fdb-BFFD-F54DBA4C35F9}");
		/// <summary>
		/// Keys of the extended properties under which SaveSettings stores each tool setting and
		/// LoadSettings reads it back. Changing any key makes the matching value in existing
		/// settings files invisible, so that setting falls back to its default.
		/// </summary>
		private Guid PenWidth = new Guid("{8A448E7C-0F39-4cdd-BB52-71FDA3221674}");
		private Guid PenTransparency = new Guid("{29B2E996-57B6-1fdb-BFFD-F54DBA4C35F9}");
		private Guid PenDrawTip = new Guid("{8A448E7C-0F39-2cdd-BB52-71FDA3221674}");
		private Guid HilighterColor = new Guid("{8A448A7C-0F39-4cdd-BB52-71FDA3221674}");
		private Guid HilighterTransparency = new Guid("{2BB2E996-57B6-1fdb-BFFD-F54DBA4C35F9}");
		private Guid EraserMode = new Guid("{8c448E7C-0F39-2cdd-BB52-71FDA3221674}");
		private Guid EraserSize = new Guid("{8d448E7C-0F39-2cdd-BB52-71FDA3221674}");
		private Guid PenCustomColor = new Guid("{8e448E7C-0F39-2cdd-BB52-71FDA3221674}");
		private Guid HighlighterCustomColor = new Guid("{8ee48E7C-0F39-2cdd-BB52-71FDA3221674}");
		private Guid SMTPServer = new Guid("{8ea48E7C-0F39-2cdd-BB52-71FDA3221674}");
		#endregion

		#region Other
		/// <summary>
		/// The dialog only gathers the name. The FileOk handler wired in the constructor renders
		/// and writes the image, and it can cancel to keep the dialog open.
		/// </summary>
		private SaveFileDialog saveFileDialog = new SaveFileDialog();
        private PrintDialog printDialog1 = new PrintDialog();
        /// <summary>
        /// Page settings reused as the default for every print job started by PrintImage.
        /// </summary>
        private PageSettings pgSettings = new PageSettings();
        /// <summary>
        /// Raised by OnSettingsChanged and OnModeChanged. InitializeModes subscribes this form's
        /// own handlers, which are what actually apply tool changes to the canvas; outside
        /// listeners get the same notifications.
        /// </summary>
        public event System.EventHandler SettingsChanged;
        public event System.EventHandler ModeChanged;
        public event System.EventHandler SettingsDialogVisibleChanged;
		#endregion
		/// <summary>
		/// The call order carries the setup. InitializeModes needs the menu items and inkPicture1
		/// from InitializeComponent because the handlers it triggers touch them. The collector must
		/// exist before LoadSettings uses it, and LoadSettings comes last so saved settings
		/// overwrite the defaults.
		/// </summary>
		public AnnotateWnd()
        {

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

			//This font we are gonna use it to put the legend on an image to send it to print
            InitializeFont();

			//Here we are gonna initialize all the modes of drawing, erase and highlight
			//Also this method will give us the default color for erase, highlight and pen
			//even it will give us the default size for the pen and the enable or disable all the
			//features for the pen, highlight and erase 
			InitializeModes();
			
			// Inkmanager Ink collector 
			myInkCollector = new InkCollector(inkPicture1.Handle);
			
			//this is gonna saved the inkManager to the file
			this.saveFileDialog.FileOk += new CancelEventHandler(saveFileDialog_FileOk);

			//this is gonna handle the Escape Key
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnnotateWnd_KeyDown);
			
			//the following code is used to disable all other buttons that is dynamically 
			//avalaible when the application is collecting ink.
			EditPaste.Enabled = false;
			// Undo, Redo and Clear stay off until the first stroke; UpdateUndoRedoItems turns them
			// on from the stack and stroke counts.
			EditRedo.Enabled = false;
			EditUndo.Enabled = false;
			EditClear.Enabled = false;
            
			// any settings the control owner set should get loaded after the graphics bitmaps are allocated
			this.LoadSettings();
            // With no tracked strokes, the first Paste treats any selection as new rather than as
            // a repeat.
            inkCopied = null;
        }

        /// <summary>
        /// Disposes the designer container; the base Form disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        #region InkDrawingAttributes
        /// <summary>
        /// The tool attributes last chosen through SetInkDrawingAttributes; the settings-changed
        /// handler reads them for pen and highlighter modes.
        /// </summary>
        public DrawingAttributes InkDrawingAttributes
        {
            get
            {
                return this.m_drawingAttributes;
            }
        }
        #endregion
        #region InitializeFont
        /// <summary>
        /// The system menu font is used both to measure and to draw the owner-drawn pen-size items,
        /// so their text matches ordinary menu items.
        /// </summary>
        private void InitializeFont()
        {
            this.m_font = SystemInformation.MenuFont;
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Nearly every property comes from the form's resources, so layout, text, shortcuts and
        /// visibility can differ per language without code changes. KeyPreview is set so the form's
        /// KeyDown sees Escape and Enter before the canvas does. Handlers rely on the toolbar
        /// button order and each menu item's Index when they switch on position.
        /// </summary>
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AnnotateWnd));
            this.panel1 = new System.Windows.Forms.Panel();
            this.inkPicture1 = new Microsoft.Ink.InkPicture();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.m_Save = new System.Windows.Forms.ToolBarButton();
            m_SendMail = new System.Windows.Forms.ToolBarButton();
            this.m_Print = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.m_Cut = new System.Windows.Forms.ToolBarButton();
            this.m_Copy = new System.Windows.Forms.ToolBarButton();
            this.m_Paste = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.m_PenBtn = new System.Windows.Forms.ToolBarButton();
            this.mnuPenMenu = new System.Windows.Forms.ContextMenu();
            this.mnuColorItem = new System.Windows.Forms.MenuItem();
            this.mnuSizeItem = new System.Windows.Forms.MenuItem();
            this.mnuPenSize1ptItem = new System.Windows.Forms.MenuItem();
            this.mnuPenSize2ptItem = new System.Windows.Forms.MenuItem();
            this.mnuPenSize3ptItem = new System.Windows.Forms.MenuItem();
            this.mnuPenSize4ptItem = new System.Windows.Forms.MenuItem();
            this.mnuPenSize5ptItem = new System.Windows.Forms.MenuItem();
            this.mnuTipItem = new System.Windows.Forms.MenuItem();
            this.mnuPenBallTipItem = new System.Windows.Forms.MenuItem();
            this.mnuPenRectangleTipItem = new System.Windows.Forms.MenuItem();
            this.mnuTransparencyItem = new System.Windows.Forms.MenuItem();
            this.m_HilighterBtn = new System.Windows.Forms.ToolBarButton();
            this.mnuHilighterMenu = new System.Windows.Forms.ContextMenu();
            this.mnuHilighterColorItem = new System.Windows.Forms.MenuItem();
            this.mnuHilighterTransparency = new System.Windows.Forms.MenuItem();
            this.m_EraserBtn = new System.Windows.Forms.ToolBarButton();
            this.mnuEraserMenu = new System.Windows.Forms.ContextMenu();
            this.mnuEraserModeItem = new System.Windows.Forms.MenuItem();
            this.mnuEraserStrokeItem = new System.Windows.Forms.MenuItem();
            this.mnuEraserPointItem = new System.Windows.Forms.MenuItem();
            this.mnuEraserSizeItem = new System.Windows.Forms.MenuItem();
            this.mnuEraserSmallSizeItem = new System.Windows.Forms.MenuItem();
            this.mnuEraserMediumSizeItem = new System.Windows.Forms.MenuItem();
            this.mnuEraserLargeSizeItem = new System.Windows.Forms.MenuItem();
            this.m_LassoBtn = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.FileSave = new System.Windows.Forms.MenuItem();
            FileEMail = new System.Windows.Forms.MenuItem();
            this.FilePrint = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.FileExit = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.EditUndo = new System.Windows.Forms.MenuItem();
            this.EditRedo = new System.Windows.Forms.MenuItem();
            this.EditClear = new System.Windows.Forms.MenuItem();
            this.EditClearAll = new System.Windows.Forms.MenuItem();
            this.EditClearSelection = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.EditCut = new System.Windows.Forms.MenuItem();
            this.EditCopy = new System.Windows.Forms.MenuItem();
            this.EditPaste = new System.Windows.Forms.MenuItem();
            this.EditSeperator = new System.Windows.Forms.MenuItem();
            this.EditEmailConfig = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.tbarPenMenu = new System.Windows.Forms.MenuItem();
            this.tbarmnuColorItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuSizeItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuPenSize1ptItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuPenSize2ptItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuPenSize3ptItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuPenSize4ptItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuPenSize5ptItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuTipItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuPenBallTipItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuPenRectangleTipItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuTransparencyItem = new System.Windows.Forms.MenuItem();
            this.tbarHilighterMenu = new System.Windows.Forms.MenuItem();
            this.tbarmnuHilighterColorItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuHilighterTransparency = new System.Windows.Forms.MenuItem();
            this.tbarEraserMenu = new System.Windows.Forms.MenuItem();
            this.tbarmnuEraserModeItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuEraserStrokeItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuEraserPointItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuEraserSizeItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuEraserSmallSizeItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuEraserMediumSizeItem = new System.Windows.Forms.MenuItem();
            this.tbarmnuEraserLargeSizeItem = new System.Windows.Forms.MenuItem();
            this.tbarLassoMenu = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.tbarRestore = new System.Windows.Forms.MenuItem();
            this.menuHelp = new System.Windows.Forms.MenuItem();
            this.HelpAbout = new System.Windows.Forms.MenuItem();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.inkPicture1);
            this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
            this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
            this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
            this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
            this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
            this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
            this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
            this.panel1.Text = resources.GetString("panel1.Text");
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // inkPicture1
            // 
            this.inkPicture1.AccessibleDescription = resources.GetString("inkPicture1.AccessibleDescription");
            this.inkPicture1.AccessibleName = resources.GetString("inkPicture1.AccessibleName");
            this.inkPicture1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("inkPicture1.Anchor")));
            this.inkPicture1.BackColor = System.Drawing.SystemColors.Window;
            this.inkPicture1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inkPicture1.BackgroundImage")));
            this.inkPicture1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.inkPicture1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("inkPicture1.Dock")));
            this.inkPicture1.Enabled = ((bool)(resources.GetObject("inkPicture1.Enabled")));
            this.inkPicture1.Font = ((System.Drawing.Font)(resources.GetObject("inkPicture1.Font")));
            this.inkPicture1.Image = ((System.Drawing.Image)(resources.GetObject("inkPicture1.Image")));
            this.inkPicture1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("inkPicture1.ImeMode")));
            this.inkPicture1.Location = ((System.Drawing.Point)(resources.GetObject("inkPicture1.Location")));
            this.inkPicture1.MarginX = -2147483648;
            this.inkPicture1.MarginY = -2147483648;
            this.inkPicture1.Name = "inkPicture1";
            this.inkPicture1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("inkPicture1.RightToLeft")));
            this.inkPicture1.Size = ((System.Drawing.Size)(resources.GetObject("inkPicture1.Size")));
            this.inkPicture1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("inkPicture1.SizeMode")));
            this.inkPicture1.TabIndex = ((int)(resources.GetObject("inkPicture1.TabIndex")));
            this.inkPicture1.TabStop = false;
            this.inkPicture1.Text = resources.GetString("inkPicture1.Text");
            this.inkPicture1.Visible = ((bool)(resources.GetObject("inkPicture1.Visible")));
            this.inkPicture1.Stroke += new Microsoft.Ink.InkCollectorStrokeEventHandler(this.inkPicture1_Stroke);
            this.inkPicture1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.inkPicture1_MouseUp);
            this.inkPicture1.Painted += new Microsoft.Ink.InkOverlayPaintedEventHandler(this.inkPicture1_Painted);
            // 
            // toolBar1
            // 
            this.toolBar1.AccessibleDescription = resources.GetString("toolBar1.AccessibleDescription");
            this.toolBar1.AccessibleName = resources.GetString("toolBar1.AccessibleName");
            this.toolBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("toolBar1.Anchor")));
            this.toolBar1.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("toolBar1.Appearance")));
            this.toolBar1.AutoSize = ((bool)(resources.GetObject("toolBar1.AutoSize")));
            this.toolBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolBar1.BackgroundImage")));
            this.toolBar1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.m_Save,
            m_SendMail,
            this.m_Print,
            this.toolBarButton4,
            this.m_Cut,
            this.m_Copy,
            this.m_Paste,
            this.toolBarButton8,
            this.m_PenBtn,
            this.m_HilighterBtn,
            this.m_EraserBtn,
            this.m_LassoBtn});
            this.toolBar1.ButtonSize = ((System.Drawing.Size)(resources.GetObject("toolBar1.ButtonSize")));
            this.toolBar1.Divider = false;
            this.toolBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("toolBar1.Dock")));
            this.toolBar1.DropDownArrows = ((bool)(resources.GetObject("toolBar1.DropDownArrows")));
            this.toolBar1.Enabled = ((bool)(resources.GetObject("toolBar1.Enabled")));
            this.toolBar1.Font = ((System.Drawing.Font)(resources.GetObject("toolBar1.Font")));
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("toolBar1.ImeMode")));
            this.toolBar1.Location = ((System.Drawing.Point)(resources.GetObject("toolBar1.Location")));
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("toolBar1.RightToLeft")));
            this.toolBar1.ShowToolTips = ((bool)(resources.GetObject("toolBar1.ShowToolTips")));
            this.toolBar1.Size = ((System.Drawing.Size)(resources.GetObject("toolBar1.Size")));
            this.toolBar1.TabIndex = ((int)(resources.GetObject("toolBar1.TabIndex")));
            this.toolBar1.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("toolBar1.TextAlign")));
            this.toolBar1.Visible = ((bool)(resources.GetObject("toolBar1.Visible")));
            this.toolBar1.Wrappable = ((bool)(resources.GetObject("toolBar1.Wrappable")));
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ToolBarButtonClicked);
            this.toolBar1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolBar1_MouseMove);
            // 
            // m_Save
            // 
            this.m_Save.Enabled = ((bool)(resources.GetObject("m_Save.Enabled")));
            this.m_Save.ImageIndex = ((int)(resources.GetObject("m_Save.ImageIndex")));
            this.m_Save.Text = resources.GetString("m_Save.Text");
            this.m_Save.ToolTipText = resources.GetString("m_Save.ToolTipText");
            this.m_Save.Visible = ((bool)(resources.GetObject("m_Save.Visible")));
            // 
            // m_SendMail
            // 
            m_SendMail.Enabled = ((bool)(resources.GetObject("m_SendMail.Enabled")));
            m_SendMail.ImageIndex = ((int)(resources.GetObject("m_SendMail.ImageIndex")));
            m_SendMail.Text = resources.GetString("m_SendMail.Text");
            m_SendMail.ToolTipText = resources.GetString("m_SendMail.ToolTipText");
            m_SendMail.Visible = ((bool)(resources.GetObject("m_SendMail.Visible")));
            // 
            // m_Print
            // 
            this.m_Print.Enabled = ((bool)(resources.GetObject("m_Print.Enabled")));
            this.m_Print.ImageIndex = ((int)(resources.GetObject("m_Print.ImageIndex")));
            this.m_Print.Text = resources.GetString("m_Print.Text");
            this.m_Print.ToolTipText = resources.GetString("m_Print.ToolTipText");
            this.m_Print.Visible = ((bool)(resources.GetObject("m_Print.Visible")));
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Enabled = ((bool)(resources.GetObject("toolBarButton4.Enabled")));
            this.toolBarButton4.ImageIndex = ((int)(resources.GetObject("toolBarButton4.ImageIndex")));
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton4.Text = resources.GetString("toolBarButton4.Text");
            this.toolBarButton4.ToolTipText = resources.GetString("toolBarButton4.ToolTipText");
            this.toolBarButton4.Visible = ((bool)(resources.GetObject("toolBarButton4.Visible")));
            // 
            // m_Cut
            // 
            this.m_Cut.Enabled = ((bool)(resources.GetObject("m_Cut.Enabled")));
            this.m_Cut.ImageIndex = ((int)(resources.GetObject("m_Cut.ImageIndex")));
            this.m_Cut.Text = resources.GetString("m_Cut.Text");
            this.m_Cut.ToolTipText = resources.GetString("m_Cut.ToolTipText");
            this.m_Cut.Visible = ((bool)(resources.GetObject("m_Cut.Visible")));
            // 
            // m_Copy
            // 
            this.m_Copy.Enabled = ((bool)(resources.GetObject("m_Copy.Enabled")));
            this.m_Copy.ImageIndex = ((int)(resources.GetObject("m_Copy.ImageIndex")));
            this.m_Copy.Text = resources.GetString("m_Copy.Text");
            this.m_Copy.ToolTipText = resources.GetString("m_Copy.ToolTipText");
            this.m_Copy.Visible = ((bool)(resources.GetObject("m_Copy.Visible")));
            // 
            // m_Paste
            // 
            this.m_Paste.Enabled = ((bool)(resources.GetObject("m_Paste.Enabled")));
            this.m_Paste.ImageIndex = ((int)(resources.GetObject("m_Paste.ImageIndex")));
            this.m_Paste.Text = resources.GetString("m_Paste.Text");
            this.m_Paste.ToolTipText = resources.GetString("m_Paste.ToolTipText");
            this.m_Paste.Visible = ((bool)(resources.GetObject("m_Paste.Visible")));
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Enabled = ((bool)(resources.GetObject("toolBarButton8.Enabled")));
            this.toolBarButton8.ImageIndex = ((int)(resources.GetObject("toolBarButton8.ImageIndex")));
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton8.Text = resources.GetString("toolBarButton8.Text");
            this.toolBarButton8.ToolTipText = resources.GetString("toolBarButton8.ToolTipText");
            this.toolBarButton8.Visible = ((bool)(resources.GetObject("toolBarButton8.Visible")));
            // 
            // m_PenBtn
            // 
            this.m_PenBtn.DropDownMenu = this.mnuPenMenu;
            this.m_PenBtn.Enabled = ((bool)(resources.GetObject("m_PenBtn.Enabled")));
            this.m_PenBtn.ImageIndex = ((int)(resources.GetObject("m_PenBtn.ImageIndex")));
            this.m_PenBtn.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.m_PenBtn.Text = resources.GetString("m_PenBtn.Text");
            this.m_PenBtn.ToolTipText = resources.GetString("m_PenBtn.ToolTipText");
            this.m_PenBtn.Visible = ((bool)(resources.GetObject("m_PenBtn.Visible")));
            // 
            // mnuPenMenu
            // 
            this.mnuPenMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuColorItem,
            this.mnuSizeItem,
            this.mnuTipItem,
            this.mnuTransparencyItem});
            this.mnuPenMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mnuPenMenu.RightToLeft")));
            // 
            // mnuColorItem
            // 
            this.mnuColorItem.Enabled = ((bool)(resources.GetObject("mnuColorItem.Enabled")));
            this.mnuColorItem.Index = 0;
            this.mnuColorItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuColorItem.Shortcut")));
            this.mnuColorItem.ShowShortcut = ((bool)(resources.GetObject("mnuColorItem.ShowShortcut")));
            this.mnuColorItem.Text = resources.GetString("mnuColorItem.Text");
            this.mnuColorItem.Visible = ((bool)(resources.GetObject("mnuColorItem.Visible")));
            this.mnuColorItem.Click += new System.EventHandler(this.MenuItemPenColors_Click);
            this.mnuColorItem.Select += new System.EventHandler(this.mnuColorItem_Select);
            // 
            // mnuSizeItem
            // 
            this.mnuSizeItem.Enabled = ((bool)(resources.GetObject("mnuSizeItem.Enabled")));
            this.mnuSizeItem.Index = 1;
            this.mnuSizeItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuPenSize1ptItem,
            this.mnuPenSize2ptItem,
            this.mnuPenSize3ptItem,
            this.mnuPenSize4ptItem,
            this.mnuPenSize5ptItem});
            this.mnuSizeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSizeItem.Shortcut")));
            this.mnuSizeItem.ShowShortcut = ((bool)(resources.GetObject("mnuSizeItem.ShowShortcut")));
            this.mnuSizeItem.Text = resources.GetString("mnuSizeItem.Text");
            this.mnuSizeItem.Visible = ((bool)(resources.GetObject("mnuSizeItem.Visible")));
            // 
            // mnuPenSize1ptItem
            // 
            this.mnuPenSize1ptItem.Checked = true;
            this.mnuPenSize1ptItem.Enabled = ((bool)(resources.GetObject("mnuPenSize1ptItem.Enabled")));
            this.mnuPenSize1ptItem.Index = 0;
            this.mnuPenSize1ptItem.OwnerDraw = true;
            this.mnuPenSize1ptItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPenSize1ptItem.Shortcut")));
            this.mnuPenSize1ptItem.ShowShortcut = ((bool)(resources.GetObject("mnuPenSize1ptItem.ShowShortcut")));
            this.mnuPenSize1ptItem.Text = resources.GetString("mnuPenSize1ptItem.Text");
            this.mnuPenSize1ptItem.Visible = ((bool)(resources.GetObject("mnuPenSize1ptItem.Visible")));
            this.mnuPenSize1ptItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PenSizeItem_DrawItem);
            this.mnuPenSize1ptItem.Click += new System.EventHandler(this.MenuItemPenSize_Click);
            this.mnuPenSize1ptItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.PenSizeItem_MeasureItem);
            this.mnuPenSize1ptItem.Select += new System.EventHandler(this.mnuPenSize1ptItem_Select);
            // 
            // mnuPenSize2ptItem
            // 
            this.mnuPenSize2ptItem.Enabled = ((bool)(resources.GetObject("mnuPenSize2ptItem.Enabled")));
            this.mnuPenSize2ptItem.Index = 1;
            this.mnuPenSize2ptItem.OwnerDraw = true;
            this.mnuPenSize2ptItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPenSize2ptItem.Shortcut")));
            this.mnuPenSize2ptItem.ShowShortcut = ((bool)(resources.GetObject("mnuPenSize2ptItem.ShowShortcut")));
            this.mnuPenSize2ptItem.Text = resources.GetString("mnuPenSize2ptItem.Text");
            this.mnuPenSize2ptItem.Visible = ((bool)(resources.GetObject("mnuPenSize2ptItem.Visible")));
            this.mnuPenSize2ptItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PenSizeItem_DrawItem);
            this.mnuPenSize2ptItem.Click += new System.EventHandler(this.MenuItemPenSize_Click);
            this.mnuPenSize2ptItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.PenSizeItem_MeasureItem);
            this.mnuPenSize2ptItem.Select += new System.EventHandler(this.mnuPenSize2ptItem_Select);
            // 
            // mnuPenSize3ptItem
            // 
            this.mnuPenSize3ptItem.Enabled = ((bool)(resources.GetObject("mnuPenSize3ptItem.Enabled")));
            this.mnuPenSize3ptItem.Index = 2;
            this.mnuPenSize3ptItem.OwnerDraw = true;
            this.mnuPenSize3ptItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPenSize3ptItem.Shortcut")));
            this.mnuPenSize3ptItem.ShowShortcut = ((bool)(resources.GetObject("mnuPenSize3ptItem.ShowShortcut")));
            this.mnuPenSize3ptItem.Text = resources.GetString("mnuPenSize3ptItem.Text");
            this.mnuPenSize3ptItem.Visible = ((bool)(resources.GetObject("mnuPenSize3ptItem.Visible")));
            this.mnuPenSize3ptItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PenSizeItem_DrawItem);
            this.mnuPenSize3ptItem.Click += new System.EventHandler(this.MenuItemPenSize_Click);
            this.mnuPenSize3ptItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.PenSizeItem_MeasureItem);
            this.mnuPenSize3ptItem.Select += new System.EventHandler(this.mnuPenSize3ptItem_Select);
            // 
            // mnuPenSize4ptItem
            // 
            this.mnuPenSize4ptItem.Enabled = ((bool)(resources.GetObject("mnuPenSize4ptItem.Enabled")));
            this.mnuPenSize4ptItem.Index = 3;
            this.mnuPenSize4ptItem.OwnerDraw = true;
            this.mnuPenSize4ptItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPenSize4ptItem.Shortcut")));
            this.mnuPenSize4ptItem.ShowShortcut = ((bool)(resources.GetObject("mnuPenSize4ptItem.ShowShortcut")));
            this.mnuPenSize4ptItem.Text = resources.GetString("mnuPenSize4ptItem.Text");
            this.mnuPenSize4ptItem.Visible = ((bool)(resources.GetObject("mnuPenSize4ptItem.Visible")));
            this.mnuPenSize4ptItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PenSizeItem_DrawItem);
            this.mnuPenSize4ptItem.Click += new System.EventHandler(this.MenuItemPenSize_Click);
            this.mnuPenSize4ptItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.PenSizeItem_MeasureItem);
            this.mnuPenSize4ptItem.Select += new System.EventHandler(this.mnuPenSize4ptItem_Select);
            // 
            // mnuPenSize5ptItem
            // 
            this.mnuPenSize5ptItem.Enabled = ((bool)(resources.GetObject("mnuPenSize5ptItem.Enabled")));
            this.mnuPenSize5ptItem.Index = 4;
            this.mnuPenSize5ptItem.OwnerDraw = true;
            this.mnuPenSize5ptItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPenSize5ptItem.Shortcut")));
            this.mnuPenSize5ptItem.ShowShortcut = ((bool)(resources.GetObject("mnuPenSize5ptItem.ShowShortcut")));
            this.mnuPenSize5ptItem.Text = resources.GetString("mnuPenSize5ptItem.Text");
            this.mnuPenSize5ptItem.Visible = ((bool)(resources.GetObject("mnuPenSize5ptItem.Visible")));
            this.mnuPenSize5ptItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PenSizeItem_DrawItem);
            this.mnuPenSize5ptItem.Click += new System.EventHandler(this.MenuItemPenSize_Click);
            this.mnuPenSize5ptItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.PenSizeItem_MeasureItem);
            this.mnuPenSize5ptItem.Select += new System.EventHandler(this.mnuPenSize5ptItem_Select);
            // 
            // mnuTipItem
            // 
            this.mnuTipItem.Enabled = ((bool)(resources.GetObject("mnuTipItem.Enabled")));
            this.mnuTipItem.Index = 2;
            this.mnuTipItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuPenBallTipItem,
            this.mnuPenRectangleTipItem});
            this.mnuTipItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTipItem.Shortcut")));
            this.mnuTipItem.ShowShortcut = ((bool)(resources.GetObject("mnuTipItem.ShowShortcut")));
            this.mnuTipItem.Text = resources.GetString("mnuTipItem.Text");
            this.mnuTipItem.Visible = ((bool)(resources.GetObject("mnuTipItem.Visible")));
            // 
            // mnuPenBallTipItem
            // 
            this.mnuPenBallTipItem.Enabled = ((bool)(resources.GetObject("mnuPenBallTipItem.Enabled")));
            this.mnuPenBallTipItem.Index = 0;
            this.mnuPenBallTipItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPenBallTipItem.Shortcut")));
            this.mnuPenBallTipItem.ShowShortcut = ((bool)(resources.GetObject("mnuPenBallTipItem.ShowShortcut")));
            this.mnuPenBallTipItem.Text = resources.GetString("mnuPenBallTipItem.Text");
            this.mnuPenBallTipItem.Visible = ((bool)(resources.GetObject("mnuPenBallTipItem.Visible")));
            this.mnuPenBallTipItem.Click += new System.EventHandler(this.MenuItemPenTip_Click);
            this.mnuPenBallTipItem.Select += new System.EventHandler(this.mnuPenBallTipItem_Select);
            // 
            // mnuPenRectangleTipItem
            // 
            this.mnuPenRectangleTipItem.Enabled = ((bool)(resources.GetObject("mnuPenRectangleTipItem.Enabled")));
            this.mnuPenRectangleTipItem.Index = 1;
            this.mnuPenRectangleTipItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPenRectangleTipItem.Shortcut")));
            this.mnuPenRectangleTipItem.ShowShortcut = ((bool)(resources.GetObject("mnuPenRectangleTipItem.ShowShortcut")));
            this.mnuPenRectangleTipItem.Text = resources.GetString("mnuPenRectangleTipItem.Text");
            this.mnuPenRectangleTipItem.Visible = ((bool)(resources.GetObject("mnuPenRectangleTipItem.Visible")));
            this.mnuPenRectangleTipItem.Click += new System.EventHandler(this.MenuItemPenTip_Click);
            this.mnuPenRectangleTipItem.Select += new System.EventHandler(this.mnuPenRectangleTipItem_Select);
            // 
            // mnuTransparencyItem
            // 
            this.mnuTransparencyItem.Enabled = ((bool)(resources.GetObject("mnuTransparencyItem.Enabled")));
            this.mnuTransparencyItem.Index = 3;
            this.mnuTransparencyItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTransparencyItem.Shortcut")));
            this.mnuTransparencyItem.ShowShortcut = ((bool)(resources.GetObject("mnuTransparencyItem.ShowShortcut")));
            this.mnuTransparencyItem.Text = resources.GetString("mnuTransparencyItem.Text");
            this.mnuTransparencyItem.Visible = ((bool)(resources.GetObject("mnuTransparencyItem.Visible")));
            this.mnuTransparencyItem.Click += new System.EventHandler(this.MenuItemPenTransparency_Click);
            this.mnuTransparencyItem.Select += new System.EventHandler(this.mnuTransparencyItem_Select);
            // 
            // m_HilighterBtn
            // 
            this.m_HilighterBtn.DropDownMenu = this.mnuHilighterMenu;
            this.m_HilighterBtn.Enabled = ((bool)(resources.GetObject("m_HilighterBtn.Enabled")));
            this.m_HilighterBtn.ImageIndex = ((int)(resources.GetObject("m_HilighterBtn.ImageIndex")));
            this.m_HilighterBtn.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.m_HilighterBtn.Text = resources.GetString("m_HilighterBtn.Text");
            this.m_HilighterBtn.ToolTipText = resources.GetString("m_HilighterBtn.ToolTipText");
            this.m_HilighterBtn.Visible = ((bool)(resources.GetObject("m_HilighterBtn.Visible")));
            // 
            // mnuHilighterMenu
            // 
            this.mnuHilighterMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuHilighterColorItem,
            this.mnuHilighterTransparency});
            this.mnuHilighterMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mnuHilighterMenu.RightToLeft")));
            // 
            // mnuHilighterColorItem
            // 
            this.mnuHilighterColorItem.Enabled = ((bool)(resources.GetObject("mnuHilighterColorItem.Enabled")));
            this.mnuHilighterColorItem.Index = 0;
            this.mnuHilighterColorItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHilighterColorItem.Shortcut")));
            this.mnuHilighterColorItem.ShowShortcut = ((bool)(resources.GetObject("mnuHilighterColorItem.ShowShortcut")));
            this.mnuHilighterColorItem.Text = resources.GetString("mnuHilighterColorItem.Text");
            this.mnuHilighterColorItem.Visible = ((bool)(resources.GetObject("mnuHilighterColorItem.Visible")));
            this.mnuHilighterColorItem.Click += new System.EventHandler(this.MenuItemHilighterColors_Click);
            this.mnuHilighterColorItem.Select += new System.EventHandler(this.mnuHilighterColorItem_Select);
            // 
            // mnuHilighterTransparency
            // 
            this.mnuHilighterTransparency.Enabled = ((bool)(resources.GetObject("mnuHilighterTransparency.Enabled")));
            this.mnuHilighterTransparency.Index = 1;
            this.mnuHilighterTransparency.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHilighterTransparency.Shortcut")));
            this.mnuHilighterTransparency.ShowShortcut = ((bool)(resources.GetObject("mnuHilighterTransparency.ShowShortcut")));
            this.mnuHilighterTransparency.Text = resources.GetString("mnuHilighterTransparency.Text");
            this.mnuHilighterTransparency.Visible = ((bool)(resources.GetObject("mnuHilighterTransparency.Visible")));
            this.mnuHilighterTransparency.Click += new System.EventHandler(this.MenuItemHighlighterSettings_Click);
            this.mnuHilighterTransparency.Select += new System.EventHandler(this.mnuHilighterTransparency_Select);
            // 
            // m_EraserBtn
            // 
            this.m_EraserBtn.DropDownMenu = this.mnuEraserMenu;
            this.m_EraserBtn.Enabled = ((bool)(resources.GetObject("m_EraserBtn.Enabled")));
            this.m_EraserBtn.ImageIndex = ((int)(resources.GetObject("m_EraserBtn.ImageIndex")));
            this.m_EraserBtn.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.m_EraserBtn.Text = resources.GetString("m_EraserBtn.Text");
            this.m_EraserBtn.ToolTipText = resources.GetString("m_EraserBtn.ToolTipText");
            this.m_EraserBtn.Visible = ((bool)(resources.GetObject("m_EraserBtn.Visible")));
            // 
            // mnuEraserMenu
            // 
            this.mnuEraserMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuEraserModeItem,
            this.mnuEraserSizeItem});
            this.mnuEraserMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mnuEraserMenu.RightToLeft")));
            // 
            // mnuEraserModeItem
            // 
            this.mnuEraserModeItem.Enabled = ((bool)(resources.GetObject("mnuEraserModeItem.Enabled")));
            this.mnuEraserModeItem.Index = 0;
            this.mnuEraserModeItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuEraserStrokeItem,
            this.mnuEraserPointItem});
            this.mnuEraserModeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEraserModeItem.Shortcut")));
            this.mnuEraserModeItem.ShowShortcut = ((bool)(resources.GetObject("mnuEraserModeItem.ShowShortcut")));
            this.mnuEraserModeItem.Text = resources.GetString("mnuEraserModeItem.Text");
            this.mnuEraserModeItem.Visible = ((bool)(resources.GetObject("mnuEraserModeItem.Visible")));
            // 
            // mnuEraserStrokeItem
            // 
            this.mnuEraserStrokeItem.Enabled = ((bool)(resources.GetObject("mnuEraserStrokeItem.Enabled")));
            this.mnuEraserStrokeItem.Index = 0;
            this.mnuEraserStrokeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEraserStrokeItem.Shortcut")));
            this.mnuEraserStrokeItem.ShowShortcut = ((bool)(resources.GetObject("mnuEraserStrokeItem.ShowShortcut")));
            this.mnuEraserStrokeItem.Text = resources.GetString("mnuEraserStrokeItem.Text");
            this.mnuEraserStrokeItem.Visible = ((bool)(resources.GetObject("mnuEraserStrokeItem.Visible")));
            this.mnuEraserStrokeItem.Click += new System.EventHandler(this.MenuItemEraserMode_Click);
            this.mnuEraserStrokeItem.Select += new System.EventHandler(this.mnuEraserStrokeItem_Select);
            // 
            // mnuEraserPointItem
            // 
            this.mnuEraserPointItem.Enabled = ((bool)(resources.GetObject("mnuEraserPointItem.Enabled")));
            this.mnuEraserPointItem.Index = 1;
            this.mnuEraserPointItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEraserPointItem.Shortcut")));
            this.mnuEraserPointItem.ShowShortcut = ((bool)(resources.GetObject("mnuEraserPointItem.ShowShortcut")));
            this.mnuEraserPointItem.Text = resources.GetString("mnuEraserPointItem.Text");
            this.mnuEraserPointItem.Visible = ((bool)(resources.GetObject("mnuEraserPointItem.Visible")));
            this.mnuEraserPointItem.Click += new System.EventHandler(this.MenuItemEraserMode_Click);
            this.mnuEraserPointItem.Select += new System.EventHandler(this.mnuEraserPointItem_Select);
            // 
            // mnuEraserSizeItem
            // 
            this.mnuEraserSizeItem.Enabled = ((bool)(resources.GetObject("mnuEraserSizeItem.Enabled")));
            this.mnuEraserSizeItem.Index = 1;
            this.mnuEraserSizeItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuEraserSmallSizeItem,
            this.mnuEraserMediumSizeItem,
            this.mnuEraserLargeSizeItem});
            this.mnuEraserSizeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEraserSizeItem.Shortcut")));
            this.mnuEraserSizeItem.ShowShortcut = ((bool)(resources.GetObject("mnuEraserSizeItem.ShowShortcut")));
            this.mnuEraserSizeItem.Text = resources.GetString("mnuEraserSizeItem.Text");
            this.mnuEraserSizeItem.Visible = ((bool)(resources.GetObject("mnuEraserSizeItem.Visible")));
            // 
            // mnuEraserSmallSizeItem
            // 
            this.mnuEraserSmallSizeItem.Enabled = ((bool)(resources.GetObject("mnuEraserSmallSizeItem.Enabled")));
            this.mnuEraserSmallSizeItem.Index = 0;
            this.mnuEraserSmallSizeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEraserSmallSizeItem.Shortcut")));
            this.mnuEraserSmallSizeItem.ShowShortcut = ((bool)(resources.GetObject("mnuEraserSmallSizeItem.ShowShortcut")));
            this.mnuEraserSmallSizeItem.Text = resources.GetString("mnuEraserSmallSizeItem.Text");
            this.mnuEraserSmallSizeItem.Visible = ((bool)(resources.GetObject("mnuEraserSmallSizeItem.Visible")));
            this.mnuEraserSmallSizeItem.Click += new System.EventHandler(this.MenuItemEraserSize_Click);
            this.mnuEraserSmallSizeItem.Select += new System.EventHandler(this.mnuEraserSmallSizeItem_Select);
            // 
            // mnuEraserMediumSizeItem
            // 
            this.mnuEraserMediumSizeItem.Enabled = ((bool)(resources.GetObject("mnuEraserMediumSizeItem.Enabled")));
            this.mnuEraserMediumSizeItem.Index = 1;
            this.mnuEraserMediumSizeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEraserMediumSizeItem.Shortcut")));
            this.mnuEraserMediumSizeItem.ShowShortcut = ((bool)(resources.GetObject("mnuEraserMediumSizeItem.ShowShortcut")));
            this.mnuEraserMediumSizeItem.Text = resources.GetString("mnuEraserMediumSizeItem.Text");
            this.mnuEraserMediumSizeItem.Visible = ((bool)(resources.GetObject("mnuEraserMediumSizeItem.Visible")));
            this.mnuEraserMediumSizeItem.Click += new System.EventHandler(this.MenuItemEraserSize_Click);
            this.mnuEraserMediumSizeItem.Select += new System.EventHandler(this.mnuEraserMediumSizeItem_Select);
            // 
            // mnuEraserLargeSizeItem
            // 
            this.mnuEraserLargeSizeItem.Enabled = ((bool)(resources.GetObject("mnuEraserLargeSizeItem.Enabled")));
            this.mnuEraserLargeSizeItem.Index = 2;
            this.mnuEraserLargeSizeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEraserLargeSizeItem.Shortcut")));
            this.mnuEraserLargeSizeItem.ShowShortcut = ((bool)(resources.GetObject("mnuEraserLargeSizeItem.ShowShortcut")));
            this.mnuEraserLargeSizeItem.Text = resources.GetString("mnuEraserLargeSizeItem.Text");
            this.mnuEraserLargeSizeItem.Visible = ((bool)(resources.GetObject("mnuEraserLargeSizeItem.Visible")));
            this.mnuEraserLargeSizeItem.Click += new System.EventHandler(this.MenuItemEraserSize_Click);
            this.mnuEraserLargeSizeItem.Select += new System.EventHandler(this.mnuEraserLargeSizeItem_Select);
            // 
            // m_LassoBtn
            // 
            this.m_LassoBtn.Enabled = ((bool)(resources.GetObject("m_LassoBtn.Enabled")));
            this.m_LassoBtn.ImageIndex = ((int)(resources.GetObject("m_LassoBtn.ImageIndex")));
            this.m_LassoBtn.Text = resources.GetString("m_LassoBtn.Text");
            this.m_LassoBtn.ToolTipText = resources.GetString("m_LassoBtn.ToolTipText");
            this.m_LassoBtn.Visible = ((bool)(resources.GetObject("m_LassoBtn.Visible")));
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Red;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem3,
            this.menuItem2,
            this.menuHelp});
            this.mainMenu1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainMenu1.RightToLeft")));
            // 
            // menuItem1
            // 
            this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.FileSave,
            FileEMail,
            this.FilePrint,
            this.menuItem8,
            this.FileExit});
            this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
            this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
            this.menuItem1.Text = resources.GetString("menuItem1.Text");
            this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
            // 
            // FileSave
            // 
            this.FileSave.Enabled = ((bool)(resources.GetObject("FileSave.Enabled")));
            this.FileSave.Index = 0;
            this.FileSave.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("FileSave.Shortcut")));
            this.FileSave.ShowShortcut = ((bool)(resources.GetObject("FileSave.ShowShortcut")));
            this.FileSave.Text = resources.GetString("FileSave.Text");
            this.FileSave.Visible = ((bool)(resources.GetObject("FileSave.Visible")));
            this.FileSave.Click += new System.EventHandler(this.FileSave_Click);
            this.FileSave.Select += new System.EventHandler(this.FileSave_Select);
            // 
            // FileEMail
            // 
            FileEMail.Enabled = ((bool)(resources.GetObject("FileEMail.Enabled")));
            FileEMail.Index = 1;
            FileEMail.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("FileEMail.Shortcut")));
            FileEMail.ShowShortcut = ((bool)(resources.GetObject("FileEMail.ShowShortcut")));
            FileEMail.Text = resources.GetString("FileEMail.Text");
            FileEMail.Visible = ((bool)(resources.GetObject("FileEMail.Visible")));
            FileEMail.Click += new System.EventHandler(this.FileEMail_Click);
            FileEMail.Select += new System.EventHandler(this.FileEMail_Select);
            // 
            // FilePrint
            // 
            this.FilePrint.Enabled = ((bool)(resources.GetObject("FilePrint.Enabled")));
            this.FilePrint.Index = 2;
            this.FilePrint.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("FilePrint.Shortcut")));
            this.FilePrint.ShowShortcut = ((bool)(resources.GetObject("FilePrint.ShowShortcut")));
            this.FilePrint.Text = resources.GetString("FilePrint.Text");
            this.FilePrint.Visible = ((bool)(resources.GetObject("FilePrint.Visible")));
            this.FilePrint.Click += new System.EventHandler(this.FilePrint_Click);
            this.FilePrint.Select += new System.EventHandler(this.FilePrint_Select);
            // 
            // menuItem8
            // 
            this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
            this.menuItem8.Index = 3;
            this.menuItem8.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem8.Shortcut")));
            this.menuItem8.ShowShortcut = ((bool)(resources.GetObject("menuItem8.ShowShortcut")));
            this.menuItem8.Text = resources.GetString("menuItem8.Text");
            this.menuItem8.Visible = ((bool)(resources.GetObject("menuItem8.Visible")));
            // 
            // FileExit
            // 
            this.FileExit.Enabled = ((bool)(resources.GetObject("FileExit.Enabled")));
            this.FileExit.Index = 4;
            this.FileExit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("FileExit.Shortcut")));
            this.FileExit.ShowShortcut = ((bool)(resources.GetObject("FileExit.ShowShortcut")));
            this.FileExit.Text = resources.GetString("FileExit.Text");
            this.FileExit.Visible = ((bool)(resources.GetObject("FileExit.Visible")));
            this.FileExit.Click += new System.EventHandler(this.FileExit_Click);
            this.FileExit.Select += new System.EventHandler(this.FileExit_Select);
            // 
            // menuItem3
            // 
            this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
            this.menuItem3.Index = 1;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.EditUndo,
            this.EditRedo,
            this.EditClear,
            this.menuItem6,
            this.EditCut,
            this.EditCopy,
            this.EditPaste,
            this.EditSeperator,
            this.EditEmailConfig});
            this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
            this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
            this.menuItem3.Text = resources.GetString("menuItem3.Text");
            this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
            // 
            // EditUndo
            // 
            this.EditUndo.Enabled = ((bool)(resources.GetObject("EditUndo.Enabled")));
            this.EditUndo.Index = 0;
            this.EditUndo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("EditUndo.Shortcut")));
            this.EditUndo.ShowShortcut = ((bool)(resources.GetObject("EditUndo.ShowShortcut")));
            this.EditUndo.Text = resources.GetString("EditUndo.Text");
            this.EditUndo.Visible = ((bool)(resources.GetObject("EditUndo.Visible")));
            this.EditUndo.Click += new System.EventHandler(this.EditUndo_Click);
            this.EditUndo.Select += new System.EventHandler(this.EditUndo_Select);
            // 
            // EditRedo
            // 
            this.EditRedo.Enabled = ((bool)(resources.GetObject("EditRedo.Enabled")));
            this.EditRedo.Index = 1;
            this.EditRedo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("EditRedo.Shortcut")));
            this.EditRedo.ShowShortcut = ((bool)(resources.GetObject("EditRedo.ShowShortcut")));
            this.EditRedo.Text = resources.GetString("EditRedo.Text");
            this.EditRedo.Visible = ((bool)(resources.GetObject("EditRedo.Visible")));
            this.EditRedo.Click += new System.EventHandler(this.EditRedo_Click);
            this.EditRedo.Select += new System.EventHandler(this.EditRedo_Select);
            // 
            // EditClear
            // 
            this.EditClear.Enabled = ((bool)(resources.GetObject("EditClear.Enabled")));
            this.EditClear.Index = 2;
            this.EditClear.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.EditClearAll,
            this.EditClearSelection});
            this.EditClear.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("EditClear.Shortcut")));
            this.EditClear.ShowShortcut = ((bool)(resources.GetObject("EditClear.ShowShortcut")));
            this.EditClear.Text = resources.GetString("EditClear.Text");
            this.EditClear.Visible = ((bool)(resources.GetObject("EditClear.Visible")));
            this.EditClear.Select += new System.EventHandler(this.EditClear_Select);
            // 
            // EditClearAll
            // 
            this.EditClearAll.Enabled = ((bool)(resources.GetObject("EditClearAll.Enabled")));
            this.EditClearAll.Index = 0;
            this.EditClearAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("EditClearAll.Shortcut")));
            this.EditClearAll.ShowShortcut = ((bool)(resources.GetObject("EditClearAll.ShowShortcut")));
            this.EditClearAll.Text = resources.GetString("EditClearAll.Text");
            this.EditClearAll.Visible = ((bool)(resources.GetObject("EditClearAll.Visible")));
            this.EditClearAll.Click += new System.EventHandler(this.EditClearAll_Click);
            this.EditClearAll.Select += new System.EventHandler(this.EditClearAll_Select);
            // 
            // EditClearSelection
            // 
            this.EditClearSelection.Enabled = ((bool)(resources.GetObject("EditClearSelection.Enabled")));
            this.EditClearSelection.Index = 1;
            this.EditClearSelection.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("EditClearSelection.Shortcut")));
            this.EditClearSelection.ShowShortcut = ((bool)(resources.GetObject("EditClearSelection.ShowShortcut")));
            this.EditClearSelection.Text = resources.GetString("EditClearSelection.Text");
            this.EditClearSelection.Visible = ((bool)(resources.GetObject("EditClearSelection.Visible")));
            this.EditClearSelection.Click += new System.EventHandler(this.EditClearSelection_Click);
            this.EditClearSelection.Select += new System.EventHandler(this.EditClearSelection_Select);
            // 
            // menuItem6
            // 
            this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
            this.menuItem6.Index = 3;
            this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
            this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
            this.menuItem6.Text = resources.GetString("menuItem6.Text");
            this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
            // 
            // EditCut
            // 
            this.EditCut.Enabled = ((bool)(resources.GetObject("EditCut.Enabled")));
            this.EditCut.Index = 4;
            this.EditCut.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("EditCut.Shortcut")));
            this.EditCut.ShowShortcut = ((bool)(resources.GetObject("EditCut.ShowShortcut")));
            this.EditCut.Text = resources.GetString("EditCut.Text");
            this.EditCut.Visible = ((bool)(resources.GetObject("EditCut.Visible")));
            this.EditCut.Click += new System.EventHandler(this.EditCut_Click);
            this.EditCut.Select += new System.EventHandler(this.EditCut_Select);
            // 
            // EditCopy
            // 
            this.EditCopy.Enabled = ((bool)(resources.GetObject("EditCopy.Enabled")));
            this.EditCopy.Index = 5;
            this.EditCopy.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("EditCopy.Shortcut")));
            this.EditCopy.ShowShortcut = ((bool)(resources.GetObject("EditCopy.ShowShortcut")));
            this.EditCopy.Text = resources.GetString("EditCopy.Text");
            this.EditCopy.Visible = ((bool)(resources.GetObject("EditCopy.Visible")));
            this.EditCopy.Click += new System.EventHandler(this.EditCopy_Click);
            this.EditCopy.Select += new System.EventHandler(this.EditCopy_Select);
            // 
            // EditPaste
            // 
            this.EditPaste.Enabled = ((bool)(resources.GetObject("EditPaste.Enabled")));
            this.EditPaste.Index = 6;
            this.EditPaste.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("EditPaste.Shortcut")));
            this.EditPaste.ShowShortcut = ((bool)(resources.GetObject("EditPaste.ShowShortcut")));
            this.EditPaste.Text = resources.GetString("EditPaste.Text");
            this.EditPaste.Visible = ((bool)(resources.GetObject("EditPaste.Visible")));
            this.EditPaste.Click += new System.EventHandler(this.EditPaste_Click);
            this.EditPaste.Select += new System.EventHandler(this.EditPaste_Select);
            // 
            // EditSeperator
            // 
            this.EditSeperator.Enabled = ((bool)(resources.GetObject("EditSeperator.Enabled")));
            this.EditSeperator.Index = 7;
            this.EditSeperator.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("EditSeperator.Shortcut")));
            this.EditSeperator.ShowShortcut = ((bool)(resources.GetObject("EditSeperator.ShowShortcut")));
            this.EditSeperator.Text = resources.GetString("EditSeperator.Text");
            this.EditSeperator.Visible = ((bool)(resources.GetObject("EditSeperator.Visible")));
            // 
            // EditEmailConfig
            // 
            this.EditEmailConfig.Enabled = ((bool)(resources.GetObject("EditEmailConfig.Enabled")));
            this.EditEmailConfig.Index = 8;
            this.EditEmailConfig.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("EditEmailConfig.Shortcut")));
            this.EditEmailConfig.ShowShortcut = ((bool)(resources.GetObject("EditEmailConfig.ShowShortcut")));
            this.EditEmailConfig.Text = resources.GetString("EditEmailConfig.Text");
            this.EditEmailConfig.Visible = ((bool)(resources.GetObject("EditEmailConfig.Visible")));
            this.EditEmailConfig.Click += new System.EventHandler(this.EMailConfig_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
            this.menuItem2.Index = 2;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.tbarPenMenu,
            this.tbarHilighterMenu,
            this.tbarEraserMenu,
            this.tbarLassoMenu,
            this.menuItem4,
            this.tbarRestore});
            this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
            this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
            this.menuItem2.Text = resources.GetString("menuItem2.Text");
            this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
            // 
            // tbarPenMenu
            // 
            this.tbarPenMenu.Enabled = ((bool)(resources.GetObject("tbarPenMenu.Enabled")));
            this.tbarPenMenu.Index = 0;
            this.tbarPenMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.tbarmnuColorItem,
            this.tbarmnuSizeItem,
            this.tbarmnuTipItem,
            this.tbarmnuTransparencyItem});
            this.tbarPenMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarPenMenu.Shortcut")));
            this.tbarPenMenu.ShowShortcut = ((bool)(resources.GetObject("tbarPenMenu.ShowShortcut")));
            this.tbarPenMenu.Text = resources.GetString("tbarPenMenu.Text");
            this.tbarPenMenu.Visible = ((bool)(resources.GetObject("tbarPenMenu.Visible")));
            this.tbarPenMenu.Click += new System.EventHandler(this.tbarMenu_Click);
            // 
            // tbarmnuColorItem
            // 
            this.tbarmnuColorItem.Enabled = ((bool)(resources.GetObject("tbarmnuColorItem.Enabled")));
            this.tbarmnuColorItem.Index = 0;
            this.tbarmnuColorItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuColorItem.Shortcut")));
            this.tbarmnuColorItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuColorItem.ShowShortcut")));
            this.tbarmnuColorItem.Text = resources.GetString("tbarmnuColorItem.Text");
            this.tbarmnuColorItem.Visible = ((bool)(resources.GetObject("tbarmnuColorItem.Visible")));
            this.tbarmnuColorItem.Click += new System.EventHandler(this.MenuItemPenColors_Click);
            this.tbarmnuColorItem.Select += new System.EventHandler(this.tbarmnuColorItem_Select);
            // 
            // tbarmnuSizeItem
            // 
            this.tbarmnuSizeItem.Enabled = ((bool)(resources.GetObject("tbarmnuSizeItem.Enabled")));
            this.tbarmnuSizeItem.Index = 1;
            this.tbarmnuSizeItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.tbarmnuPenSize1ptItem,
            this.tbarmnuPenSize2ptItem,
            this.tbarmnuPenSize3ptItem,
            this.tbarmnuPenSize4ptItem,
            this.tbarmnuPenSize5ptItem});
            this.tbarmnuSizeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuSizeItem.Shortcut")));
            this.tbarmnuSizeItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuSizeItem.ShowShortcut")));
            this.tbarmnuSizeItem.Text = resources.GetString("tbarmnuSizeItem.Text");
            this.tbarmnuSizeItem.Visible = ((bool)(resources.GetObject("tbarmnuSizeItem.Visible")));
            // 
            // tbarmnuPenSize1ptItem
            // 
            this.tbarmnuPenSize1ptItem.Checked = true;
            this.tbarmnuPenSize1ptItem.Enabled = ((bool)(resources.GetObject("tbarmnuPenSize1ptItem.Enabled")));
            this.tbarmnuPenSize1ptItem.Index = 0;
            this.tbarmnuPenSize1ptItem.OwnerDraw = true;
            this.tbarmnuPenSize1ptItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuPenSize1ptItem.Shortcut")));
            this.tbarmnuPenSize1ptItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuPenSize1ptItem.ShowShortcut")));
            this.tbarmnuPenSize1ptItem.Text = resources.GetString("tbarmnuPenSize1ptItem.Text");
            this.tbarmnuPenSize1ptItem.Visible = ((bool)(resources.GetObject("tbarmnuPenSize1ptItem.Visible")));
            this.tbarmnuPenSize1ptItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PenSizeItem_DrawItem);
            this.tbarmnuPenSize1ptItem.Click += new System.EventHandler(this.MenuItemPenSize_Click);
            this.tbarmnuPenSize1ptItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.PenSizeItem_MeasureItem);
            this.tbarmnuPenSize1ptItem.Select += new System.EventHandler(this.tbarmnuPenSize1ptItem_Select);
            // 
            // tbarmnuPenSize2ptItem
            // 
            this.tbarmnuPenSize2ptItem.Enabled = ((bool)(resources.GetObject("tbarmnuPenSize2ptItem.Enabled")));
            this.tbarmnuPenSize2ptItem.Index = 1;
            this.tbarmnuPenSize2ptItem.OwnerDraw = true;
            this.tbarmnuPenSize2ptItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuPenSize2ptItem.Shortcut")));
            this.tbarmnuPenSize2ptItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuPenSize2ptItem.ShowShortcut")));
            this.tbarmnuPenSize2ptItem.Text = resources.GetString("tbarmnuPenSize2ptItem.Text");
            this.tbarmnuPenSize2ptItem.Visible = ((bool)(resources.GetObject("tbarmnuPenSize2ptItem.Visible")));
            this.tbarmnuPenSize2ptItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PenSizeItem_DrawItem);
            this.tbarmnuPenSize2ptItem.Click += new System.EventHandler(this.MenuItemPenSize_Click);
            this.tbarmnuPenSize2ptItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.PenSizeItem_MeasureItem);
            this.tbarmnuPenSize2ptItem.Select += new System.EventHandler(this.tbarmnuPenSize2ptItem_Select);
            // 
            // tbarmnuPenSize3ptItem
            // 
            this.tbarmnuPenSize3ptItem.Enabled = ((bool)(resources.GetObject("tbarmnuPenSize3ptItem.Enabled")));
            this.tbarmnuPenSize3ptItem.Index = 2;
            this.tbarmnuPenSize3ptItem.OwnerDraw = true;
            this.tbarmnuPenSize3ptItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuPenSize3ptItem.Shortcut")));
            this.tbarmnuPenSize3ptItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuPenSize3ptItem.ShowShortcut")));
            this.tbarmnuPenSize3ptItem.Text = resources.GetString("tbarmnuPenSize3ptItem.Text");
            this.tbarmnuPenSize3ptItem.Visible = ((bool)(resources.GetObject("tbarmnuPenSize3ptItem.Visible")));
            this.tbarmnuPenSize3ptItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PenSizeItem_DrawItem);
            this.tbarmnuPenSize3ptItem.Click += new System.EventHandler(this.MenuItemPenSize_Click);
            this.tbarmnuPenSize3ptItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.PenSizeItem_MeasureItem);
            this.tbarmnuPenSize3ptItem.Select += new System.EventHandler(this.tbarmnuPenSize3ptItem_Select);
            // 
            // tbarmnuPenSize4ptItem
            // 
            this.tbarmnuPenSize4ptItem.Enabled = ((bool)(resources.GetObject("tbarmnuPenSize4ptItem.Enabled")));
            this.tbarmnuPenSize4ptItem.Index = 3;
            this.tbarmnuPenSize4ptItem.OwnerDraw = true;
            this.tbarmnuPenSize4ptItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuPenSize4ptItem.Shortcut")));
            this.tbarmnuPenSize4ptItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuPenSize4ptItem.ShowShortcut")));
            this.tbarmnuPenSize4ptItem.Text = resources.GetString("tbarmnuPenSize4ptItem.Text");
            this.tbarmnuPenSize4ptItem.Visible = ((bool)(resources.GetObject("tbarmnuPenSize4ptItem.Visible")));
            this.tbarmnuPenSize4ptItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PenSizeItem_DrawItem);
            this.tbarmnuPenSize4ptItem.Click += new System.EventHandler(this.MenuItemPenSize_Click);
            this.tbarmnuPenSize4ptItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.PenSizeItem_MeasureItem);
            this.tbarmnuPenSize4ptItem.Select += new System.EventHandler(this.tbarmnuPenSize4ptItem_Select);
            // 
            // tbarmnuPenSize5ptItem
            // 
            this.tbarmnuPenSize5ptItem.Enabled = ((bool)(resources.GetObject("tbarmnuPenSize5ptItem.Enabled")));
            this.tbarmnuPenSize5ptItem.Index = 4;
            this.tbarmnuPenSize5ptItem.OwnerDraw = true;
            this.tbarmnuPenSize5ptItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuPenSize5ptItem.Shortcut")));
            this.tbarmnuPenSize5ptItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuPenSize5ptItem.ShowShortcut")));
            this.tbarmnuPenSize5ptItem.Text = resources.GetString("tbarmnuPenSize5ptItem.Text");
            this.tbarmnuPenSize5ptItem.Visible = ((bool)(resources.GetObject("tbarmnuPenSize5ptItem.Visible")));
            this.tbarmnuPenSize5ptItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PenSizeItem_DrawItem);
            this.tbarmnuPenSize5ptItem.Click += new System.EventHandler(this.MenuItemPenSize_Click);
            this.tbarmnuPenSize5ptItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.PenSizeItem_MeasureItem);
            this.tbarmnuPenSize5ptItem.Select += new System.EventHandler(this.tbarmnuPenSize5ptItem_Select);
            // 
            // tbarmnuTipItem
            // 
            this.tbarmnuTipItem.Enabled = ((bool)(resources.GetObject("tbarmnuTipItem.Enabled")));
            this.tbarmnuTipItem.Index = 2;
            this.tbarmnuTipItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.tbarmnuPenBallTipItem,
            this.tbarmnuPenRectangleTipItem});
            this.tbarmnuTipItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuTipItem.Shortcut")));
            this.tbarmnuTipItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuTipItem.ShowShortcut")));
            this.tbarmnuTipItem.Text = resources.GetString("tbarmnuTipItem.Text");
            this.tbarmnuTipItem.Visible = ((bool)(resources.GetObject("tbarmnuTipItem.Visible")));
            // 
            // tbarmnuPenBallTipItem
            // 
            this.tbarmnuPenBallTipItem.Enabled = ((bool)(resources.GetObject("tbarmnuPenBallTipItem.Enabled")));
            this.tbarmnuPenBallTipItem.Index = 0;
            this.tbarmnuPenBallTipItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuPenBallTipItem.Shortcut")));
            this.tbarmnuPenBallTipItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuPenBallTipItem.ShowShortcut")));
            this.tbarmnuPenBallTipItem.Text = resources.GetString("tbarmnuPenBallTipItem.Text");
            this.tbarmnuPenBallTipItem.Visible = ((bool)(resources.GetObject("tbarmnuPenBallTipItem.Visible")));
            this.tbarmnuPenBallTipItem.Click += new System.EventHandler(this.MenuItemPenTip_Click);
            this.tbarmnuPenBallTipItem.Select += new System.EventHandler(this.tbarmnuPenBallTipItem_Select);
            // 
            // tbarmnuPenRectangleTipItem
            // 
            this.tbarmnuPenRectangleTipItem.Enabled = ((bool)(resources.GetObject("tbarmnuPenRectangleTipItem.Enabled")));
            this.tbarmnuPenRectangleTipItem.Index = 1;
            this.tbarmnuPenRectangleTipItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuPenRectangleTipItem.Shortcut")));
            this.tbarmnuPenRectangleTipItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuPenRectangleTipItem.ShowShortcut")));
            this.tbarmnuPenRectangleTipItem.Text = resources.GetString("tbarmnuPenRectangleTipItem.Text");
            this.tbarmnuPenRectangleTipItem.Visible = ((bool)(resources.GetObject("tbarmnuPenRectangleTipItem.Visible")));
            this.tbarmnuPenRectangleTipItem.Click += new System.EventHandler(this.MenuItemPenTip_Click);
            this.tbarmnuPenRectangleTipItem.Select += new System.EventHandler(this.tbarmnuPenRectangleTipItem_Select);
            // 
            // tbarmnuTransparencyItem
            // 
            this.tbarmnuTransparencyItem.Enabled = ((bool)(resources.GetObject("tbarmnuTransparencyItem.Enabled")));
            this.tbarmnuTransparencyItem.Index = 3;
            this.tbarmnuTransparencyItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuTransparencyItem.Shortcut")));
            this.tbarmnuTransparencyItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuTransparencyItem.ShowShortcut")));
            this.tbarmnuTransparencyItem.Text = resources.GetString("tbarmnuTransparencyItem.Text");
            this.tbarmnuTransparencyItem.Visible = ((bool)(resources.GetObject("tbarmnuTransparencyItem.Visible")));
            this.tbarmnuTransparencyItem.Click += new System.EventHandler(this.MenuItemPenTransparency_Click);
            this.tbarmnuTransparencyItem.Select += new System.EventHandler(this.tbarmnuTransparencyItem_Select);
            // 
            // tbarHilighterMenu
            // 
            this.tbarHilighterMenu.Enabled = ((bool)(resources.GetObject("tbarHilighterMenu.Enabled")));
            this.tbarHilighterMenu.Index = 1;
            this.tbarHilighterMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.tbarmnuHilighterColorItem,
            this.tbarmnuHilighterTransparency});
            this.tbarHilighterMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarHilighterMenu.Shortcut")));
            this.tbarHilighterMenu.ShowShortcut = ((bool)(resources.GetObject("tbarHilighterMenu.ShowShortcut")));
            this.tbarHilighterMenu.Text = resources.GetString("tbarHilighterMenu.Text");
            this.tbarHilighterMenu.Visible = ((bool)(resources.GetObject("tbarHilighterMenu.Visible")));
            this.tbarHilighterMenu.Click += new System.EventHandler(this.tbarMenu_Click);
            // 
            // tbarmnuHilighterColorItem
            // 
            this.tbarmnuHilighterColorItem.Enabled = ((bool)(resources.GetObject("tbarmnuHilighterColorItem.Enabled")));
            this.tbarmnuHilighterColorItem.Index = 0;
            this.tbarmnuHilighterColorItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuHilighterColorItem.Shortcut")));
            this.tbarmnuHilighterColorItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuHilighterColorItem.ShowShortcut")));
            this.tbarmnuHilighterColorItem.Text = resources.GetString("tbarmnuHilighterColorItem.Text");
            this.tbarmnuHilighterColorItem.Visible = ((bool)(resources.GetObject("tbarmnuHilighterColorItem.Visible")));
            this.tbarmnuHilighterColorItem.Click += new System.EventHandler(this.MenuItemHilighterColors_Click);
            this.tbarmnuHilighterColorItem.Select += new System.EventHandler(this.tbarmnuHilighterColorItem_Select);
            // 
            // tbarmnuHilighterTransparency
            // 
            this.tbarmnuHilighterTransparency.Enabled = ((bool)(resources.GetObject("tbarmnuHilighterTransparency.Enabled")));
            this.tbarmnuHilighterTransparency.Index = 1;
            this.tbarmnuHilighterTransparency.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuHilighterTransparency.Shortcut")));
            this.tbarmnuHilighterTransparency.ShowShortcut = ((bool)(resources.GetObject("tbarmnuHilighterTransparency.ShowShortcut")));
            this.tbarmnuHilighterTransparency.Text = resources.GetString("tbarmnuHilighterTransparency.Text");
            this.tbarmnuHilighterTransparency.Visible = ((bool)(resources.GetObject("tbarmnuHilighterTransparency.Visible")));
            this.tbarmnuHilighterTransparency.Click += new System.EventHandler(this.MenuItemHighlighterSettings_Click);
            this.tbarmnuHilighterTransparency.Select += new System.EventHandler(this.tbarmnuHilighterTransparency_Select);
            // 
            // tbarEraserMenu
            // 
            this.tbarEraserMenu.Enabled = ((bool)(resources.GetObject("tbarEraserMenu.Enabled")));
            this.tbarEraserMenu.Index = 2;
            this.tbarEraserMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.tbarmnuEraserModeItem,
            this.tbarmnuEraserSizeItem});
            this.tbarEraserMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarEraserMenu.Shortcut")));
            this.tbarEraserMenu.ShowShortcut = ((bool)(resources.GetObject("tbarEraserMenu.ShowShortcut")));
            this.tbarEraserMenu.Text = resources.GetString("tbarEraserMenu.Text");
            this.tbarEraserMenu.Visible = ((bool)(resources.GetObject("tbarEraserMenu.Visible")));
            this.tbarEraserMenu.Click += new System.EventHandler(this.tbarMenu_Click);
            // 
            // tbarmnuEraserModeItem
            // 
            this.tbarmnuEraserModeItem.Enabled = ((bool)(resources.GetObject("tbarmnuEraserModeItem.Enabled")));
            this.tbarmnuEraserModeItem.Index = 0;
            this.tbarmnuEraserModeItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.tbarmnuEraserStrokeItem,
            this.tbarmnuEraserPointItem});
            this.tbarmnuEraserModeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuEraserModeItem.Shortcut")));
            this.tbarmnuEraserModeItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuEraserModeItem.ShowShortcut")));
            this.tbarmnuEraserModeItem.Text = resources.GetString("tbarmnuEraserModeItem.Text");
            this.tbarmnuEraserModeItem.Visible = ((bool)(resources.GetObject("tbarmnuEraserModeItem.Visible")));
            // 
            // tbarmnuEraserStrokeItem
            // 
            this.tbarmnuEraserStrokeItem.Enabled = ((bool)(resources.GetObject("tbarmnuEraserStrokeItem.Enabled")));
            this.tbarmnuEraserStrokeItem.Index = 0;
            this.tbarmnuEraserStrokeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuEraserStrokeItem.Shortcut")));
            this.tbarmnuEraserStrokeItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuEraserStrokeItem.ShowShortcut")));
            this.tbarmnuEraserStrokeItem.Text = resources.GetString("tbarmnuEraserStrokeItem.Text");
            this.tbarmnuEraserStrokeItem.Visible = ((bool)(resources.GetObject("tbarmnuEraserStrokeItem.Visible")));
            this.tbarmnuEraserStrokeItem.Click += new System.EventHandler(this.MenuItemEraserMode_Click);
            this.tbarmnuEraserStrokeItem.Select += new System.EventHandler(this.tbarmnuEraserStrokeItem_Select);
            // 
            // tbarmnuEraserPointItem
            // 
            this.tbarmnuEraserPointItem.Enabled = ((bool)(resources.GetObject("tbarmnuEraserPointItem.Enabled")));
            this.tbarmnuEraserPointItem.Index = 1;
            this.tbarmnuEraserPointItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuEraserPointItem.Shortcut")));
            this.tbarmnuEraserPointItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuEraserPointItem.ShowShortcut")));
            this.tbarmnuEraserPointItem.Text = resources.GetString("tbarmnuEraserPointItem.Text");
            this.tbarmnuEraserPointItem.Visible = ((bool)(resources.GetObject("tbarmnuEraserPointItem.Visible")));
            this.tbarmnuEraserPointItem.Click += new System.EventHandler(this.MenuItemEraserMode_Click);
            this.tbarmnuEraserPointItem.Select += new System.EventHandler(this.tbarmnuEraserPointItem_Select);
            // 
            // tbarmnuEraserSizeItem
            // 
            this.tbarmnuEraserSizeItem.Enabled = ((bool)(resources.GetObject("tbarmnuEraserSizeItem.Enabled")));
            this.tbarmnuEraserSizeItem.Index = 1;
            this.tbarmnuEraserSizeItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.tbarmnuEraserSmallSizeItem,
            this.tbarmnuEraserMediumSizeItem,
            this.tbarmnuEraserLargeSizeItem});
            this.tbarmnuEraserSizeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuEraserSizeItem.Shortcut")));
            this.tbarmnuEraserSizeItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuEraserSizeItem.ShowShortcut")));
            this.tbarmnuEraserSizeItem.Text = resources.GetString("tbarmnuEraserSizeItem.Text");
            this.tbarmnuEraserSizeItem.Visible = ((bool)(resources.GetObject("tbarmnuEraserSizeItem.Visible")));
            // 
            // tbarmnuEraserSmallSizeItem
            // 
            this.tbarmnuEraserSmallSizeItem.Enabled = ((bool)(resources.GetObject("tbarmnuEraserSmallSizeItem.Enabled")));
            this.tbarmnuEraserSmallSizeItem.Index = 0;
            this.tbarmnuEraserSmallSizeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuEraserSmallSizeItem.Shortcut")));
            this.tbarmnuEraserSmallSizeItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuEraserSmallSizeItem.ShowShortcut")));
            this.tbarmnuEraserSmallSizeItem.Text = resources.GetString("tbarmnuEraserSmallSizeItem.Text");
            this.tbarmnuEraserSmallSizeItem.Visible = ((bool)(resources.GetObject("tbarmnuEraserSmallSizeItem.Visible")));
            this.tbarmnuEraserSmallSizeItem.Click += new System.EventHandler(this.MenuItemEraserSize_Click);
            this.tbarmnuEraserSmallSizeItem.Select += new System.EventHandler(this.tbarmnuEraserSmallSizeItem_Select);
            // 
            // tbarmnuEraserMediumSizeItem
            // 
            this.tbarmnuEraserMediumSizeItem.Enabled = ((bool)(resources.GetObject("tbarmnuEraserMediumSizeItem.Enabled")));
            this.tbarmnuEraserMediumSizeItem.Index = 1;
            this.tbarmnuEraserMediumSizeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuEraserMediumSizeItem.Shortcut")));
            this.tbarmnuEraserMediumSizeItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuEraserMediumSizeItem.ShowShortcut")));
            this.tbarmnuEraserMediumSizeItem.Text = resources.GetString("tbarmnuEraserMediumSizeItem.Text");
            this.tbarmnuEraserMediumSizeItem.Visible = ((bool)(resources.GetObject("tbarmnuEraserMediumSizeItem.Visible")));
            this.tbarmnuEraserMediumSizeItem.Click += new System.EventHandler(this.MenuItemEraserSize_Click);
            this.tbarmnuEraserMediumSizeItem.Select += new System.EventHandler(this.tbarmnuEraserMediumSizeItem_Select);
            // 
            // tbarmnuEraserLargeSizeItem
            // 
            this.tbarmnuEraserLargeSizeItem.Enabled = ((bool)(resources.GetObject("tbarmnuEraserLargeSizeItem.Enabled")));
            this.tbarmnuEraserLargeSizeItem.Index = 2;
            this.tbarmnuEraserLargeSizeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarmnuEraserLargeSizeItem.Shortcut")));
            this.tbarmnuEraserLargeSizeItem.ShowShortcut = ((bool)(resources.GetObject("tbarmnuEraserLargeSizeItem.ShowShortcut")));
            this.tbarmnuEraserLargeSizeItem.Text = resources.GetString("tbarmnuEraserLargeSizeItem.Text");
            this.tbarmnuEraserLargeSizeItem.Visible = ((bool)(resources.GetObject("tbarmnuEraserLargeSizeItem.Visible")));
            this.tbarmnuEraserLargeSizeItem.Click += new System.EventHandler(this.MenuItemEraserSize_Click);
            this.tbarmnuEraserLargeSizeItem.Select += new System.EventHandler(this.tbarmnuEraserLargeSizeItem_Select);
            // 
            // tbarLassoMenu
            // 
            this.tbarLassoMenu.Enabled = ((bool)(resources.GetObject("tbarLassoMenu.Enabled")));
            this.tbarLassoMenu.Index = 3;
            this.tbarLassoMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarLassoMenu.Shortcut")));
            this.tbarLassoMenu.ShowShortcut = ((bool)(resources.GetObject("tbarLassoMenu.ShowShortcut")));
            this.tbarLassoMenu.Text = resources.GetString("tbarLassoMenu.Text");
            this.tbarLassoMenu.Visible = ((bool)(resources.GetObject("tbarLassoMenu.Visible")));
            this.tbarLassoMenu.Click += new System.EventHandler(this.tbarMenu_Click);
            this.tbarLassoMenu.Select += new System.EventHandler(this.tbarLassoMenu_Select);
            // 
            // menuItem4
            // 
            this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
            this.menuItem4.Index = 4;
            this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
            this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
            this.menuItem4.Text = resources.GetString("menuItem4.Text");
            this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
            // 
            // tbarRestore
            // 
            this.tbarRestore.Enabled = ((bool)(resources.GetObject("tbarRestore.Enabled")));
            this.tbarRestore.Index = 5;
            this.tbarRestore.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("tbarRestore.Shortcut")));
            this.tbarRestore.ShowShortcut = ((bool)(resources.GetObject("tbarRestore.ShowShortcut")));
            this.tbarRestore.Text = resources.GetString("tbarRestore.Text");
            this.tbarRestore.Visible = ((bool)(resources.GetObject("tbarRestore.Visible")));
            this.tbarRestore.Click += new System.EventHandler(this.RestoreDefaults_Click);
            this.tbarRestore.Select += new System.EventHandler(this.RestoreDefaults_Select);
            // 
            // menuHelp
            // 
            this.menuHelp.Enabled = ((bool)(resources.GetObject("menuHelp.Enabled")));
            this.menuHelp.Index = 3;
            this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.HelpAbout});
            this.menuHelp.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuHelp.Shortcut")));
            this.menuHelp.ShowShortcut = ((bool)(resources.GetObject("menuHelp.ShowShortcut")));
            this.menuHelp.Text = resources.GetString("menuHelp.Text");
            this.menuHelp.Visible = ((bool)(resources.GetObject("menuHelp.Visible")));
            // 
            // HelpAbout
            // 
            this.HelpAbout.Enabled = ((bool)(resources.GetObject("HelpAbout.Enabled")));
            this.HelpAbout.Index = 0;
            this.HelpAbout.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("HelpAbout.Shortcut")));
            this.HelpAbout.ShowShortcut = ((bool)(resources.GetObject("HelpAbout.ShowShortcut")));
            this.HelpAbout.Text = resources.GetString("HelpAbout.Text");
            this.HelpAbout.Visible = ((bool)(resources.GetObject("HelpAbout.Visible")));
            this.HelpAbout.Click += new System.EventHandler(this.HelpAbout_Click);
            this.HelpAbout.Select += new System.EventHandler(this.HelpAbout_Select);
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleDescription = resources.GetString("groupBox5.AccessibleDescription");
            this.groupBox5.AccessibleName = resources.GetString("groupBox5.AccessibleName");
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox5.Anchor")));
            this.groupBox5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox5.BackgroundImage")));
            this.groupBox5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox5.Dock")));
            this.groupBox5.Enabled = ((bool)(resources.GetObject("groupBox5.Enabled")));
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox5.Font = ((System.Drawing.Font)(resources.GetObject("groupBox5.Font")));
            this.groupBox5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox5.ImeMode")));
            this.groupBox5.Location = ((System.Drawing.Point)(resources.GetObject("groupBox5.Location")));
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox5.RightToLeft")));
            this.groupBox5.Size = ((System.Drawing.Size)(resources.GetObject("groupBox5.Size")));
            this.groupBox5.TabIndex = ((int)(resources.GetObject("groupBox5.TabIndex")));
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = resources.GetString("groupBox5.Text");
            this.groupBox5.Visible = ((bool)(resources.GetObject("groupBox5.Visible")));
            // 
            // AnnotateWnd
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.panel1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.KeyPreview = true;
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "AnnotateWnd";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AnnotateWnd_Closing);
            this.Load += new System.EventHandler(this.AnnotateWnd_Load);
            this.Activated += new System.EventHandler(this.AnnotateWnd_Activated);
            this.inkPicture1.LostFocus += new System.EventHandler(this.InkPicture_LostFocus);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
        #region Event Routines
        /// <summary>
        /// On close, prompts to save when there is unsaved ink. Yes opens the save dialog, whose
        /// FileOk handler does the write; No closes without saving; Cancel keeps the form open.
        /// Tool settings are saved whenever the close goes ahead.
        /// </summary>
        private void AnnotateWnd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.m_bSaveImage)
            {
				System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());

				DialogResult dialogResult = MessageBox.Show(rm.GetString("STRING_ANNOTATE_CLOSE"),
				rm.GetString("CAPTION_ANNOTATE_CLOSE"),
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Question);

                if (dialogResult == DialogResult.Yes)
                {
                    this.SaveImageFile();
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    // Returning here also skips SaveSettings, since the form stays open and will
                    // save settings on a later close.
                    e.Cancel = true;
                    return;
                }

				rm.ReleaseAllResources();
            }

            // Runs after the save prompt and also when nothing was unsaved.
            this.SaveSettings();
        }

        #region OnPrintPage
        /// <summary>
        /// Called once per printed page. The first call works out how many page-sized tiles the
        /// image needs and prints the top-left one. Each later call moves the drawing offset to the
        /// next tile, going down a column before moving to the next column. Header and footer are
        /// drawn on every page.
        /// </summary>
        void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ppea)
        {
            #region Definitions
            RectangleF rectPage = ppea.PageBounds;

            // Margins are in hundredths of an inch, so these are 0.2 and 0.3 inch.
            ppea.PageSettings.Margins.Top = 20;
            ppea.PageSettings.Margins.Bottom = 30;

            // Width of the print bitmap that PrintImage left in m_image.
            float fWidth = m_image.Width;

            // fWidth times scaleWidth equals rectPage.Width, so the header and footer rules span
            // the page width. For example, a 1600-wide image on an 800-wide page gives a
            // scale of 0.5 and a rule ending at x = 800.
            float scaleWidth = rectPage.Width / fWidth;

            string str = "Annotate Layout";
            Font printFont = new Font("Arial", 12);
            SolidBrush sb = new SolidBrush(Color.Gray);
            // The header text starts 10 units in from the top-left, using penSize1pt only for its
            // number.
            float x = penSize1pt;
            float y = penSize1pt;
            StringFormat format = new StringFormat(StringFormatFlags.DisplayFormatControl);
            #endregion

            #region Draw Header of the Printed Page
            ppea.Graphics.DrawString(str, printFont, sb, x, y, format);

            Pen myPen = new Pen(System.Drawing.Color.Gray, 2);
			// A 2-unit gray rule under the header at y = 35, running from x = 10 across to the
			// page width.
			float x1 = penSize1pt,
				  y1 = 35,
				  x2 = fWidth * scaleWidth,
				  y2 = 35;
            ppea.Graphics.DrawLine(myPen, x1, y1, x2, y2);
            #endregion

            #region Draw content in the Page Body
            x = penSize1pt;
            y = fWidth * scaleWidth + penSize1pt;

			//image file with the page for drawing or writing
			if (cnt == 0)
			{
				//allocate the amount of pages needed
				amountOfWidthPages = m_image.Width / ppea.PageBounds.Width + 1;
				// Tiles needed across and down, by integer division plus one. For a 1200 by 1500
				// image on an 850 by 1100 page, 1200 / 850 = 1 plus 1 gives 2 columns and 1500 /
				// 1100 = 1 plus 1 gives 2 rows, so 4 pages.
				amountOfHeightPages = m_image.Height / ppea.PageBounds.Height + 1;

				// The non-short-circuit & gives the same result as && on two booleans. A grid of
				// one tile by one tile is a single page.
				if (amountOfWidthPages == 1 & amountOfHeightPages == 1)
				{
					intTotalPages = 1;
				}
				else
				{
					intTotalPages = amountOfWidthPages * amountOfHeightPages;
				}
				// The column count and row count are kept so the row countdown can be reset at
				// each new column.
				page = amountOfWidthPages;
				hp = amountOfHeightPages;
				// dX and dY are zero here because PrintImage resets them before each job, so the
				// first tile is the image's top-left corner.
				ppea.Graphics.TranslateTransform(dX, dY);

				// DrawImageUnscaled draws the image at its own size from (10, 50). Whatever falls
				// beyond this page is reached by the translated tiles on later pages.
				ppea.Graphics.DrawImageUnscaled(m_image, 10, 50);
				// cnt counts the pages printed; the check at the end stops when it reaches
				// intTotalPages.
				cnt++;
			}
			else
			{
				// Steps to the next tile. In the 2 by 2 case, page 2 still has 2 rows left, so j
				// becomes 1 (column 0, row 1). Page 3 has 1 row left, so i becomes 1, j resets to
				// 0 and the row countdown goes back to 2. Page 4 sets j to 1 again and prints
				// column 1, row 1.
				if (amountOfHeightPages != 1)
				{
					j++;
					amountOfHeightPages--;
				}
				else
				{
					i++;
					amountOfWidthPages--;
					j = 0;
					amountOfHeightPages = hp;
				}
				cnt++;

				// Shifting the drawing origin left and up by whole page sizes brings tile (i, j)
				// onto the page. With an 850-wide page and i = 1, the image is drawn starting at x
				// = -850.
				dX = -(ppea.PageBounds.Width) * i;
                dY = -(ppea.PageBounds.Height) * j;
				ppea.Graphics.TranslateTransform(dX, dY);
				// Using the same (10, 50) offset as the first page keeps the header area clear
				// above the image on every tile.
				ppea.Graphics.DrawImageUnscaled(m_image, 10, 50);
			}
            #endregion

            #region Draw Footer of the Printed Page
			x = penSize1pt;
            // The footer sits 35 units above the bottom edge of the page.
            y = ppea.PageBounds.Height-35;

            // The footer pairs a fixed name with the current date and time in the current
            // culture's format, separated by a run of spaces.
            string strFileName = "Annotate.jpeg";
            DateTime dateTime = System.DateTime.Now;
            strFileName += "                                                                     " + dateTime.ToString();

            ppea.Graphics.DrawString(strFileName, printFont, sb, x, y, format);

            // Footer rule 20 units below the footer text, spanning the same x range as the header
            // rule.
            y1 = y + 20;
            y2 = y + 20;
            ppea.Graphics.DrawLine(myPen, x1, y1, x2, y2);
            // These GDI objects are created anew on every page and released here.
            printFont.Dispose();
            sb.Dispose();
            myPen.Dispose();
            format.Dispose();
            #endregion

            #region Determine Page Fit
            // Setting HasMorePages true makes the print document call this method again for the
            // next page.
            if (cnt == intTotalPages)
            {
                ppea.HasMorePages = false; //determine whether the graphics should print another page
            }
            else
            {
                ppea.HasMorePages = true;
            }
            #endregion
        }
        #endregion

        #region OnQueryPageSettings
        /// <summary>
        /// Runs before each page is printed; it acts only when the printer reports a non-zero
        /// landscape angle.
        /// </summary>
        void OnQueryPageSettings(object sender, System.Drawing.Printing.QueryPageSettingsEventArgs qpsea)
        {
            #region Landscape Rotation
            if (qpsea.PageSettings.PrinterSettings.LandscapeAngle != 0)
            {
                qpsea.PageSettings.Landscape = qpsea.PageSettings.Landscape;
            }
            #endregion
        }
        #endregion

        #region Done_Click
        private void Done_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion

        #region InkPicture_LostFocus
        /// <summary>
        /// AutoScrollPosition reads back as negative offsets but is set with positive ones, so the
        /// values are negated before saving. After scrolling 300 pixels down, the getter gives (0,
        /// -300) and (0, 300) is stored.
        /// </summary>
        private void InkPicture_LostFocus(object sender, System.EventArgs e)
        {
            ptScrollPos = this.panel1.AutoScrollPosition;
            ptScrollPos.X = -ptScrollPos.X;
            ptScrollPos.Y = -ptScrollPos.Y;
        }
        #endregion

        #region AnnotateWnd_Activated
        /// <summary>
        /// Focus goes to the canvas first, and the position saved at the last focus loss is applied
        /// after it, leaving the view where the user left it.
        /// </summary>
        [UIPermission(SecurityAction.Assert, Window=UIPermissionWindow.AllWindows)]
        private void AnnotateWnd_Activated(object sender, System.EventArgs e)
        {
            // make sure the ink picture has focus so that the user can just start writing
            inkPicture1.Focus();
            panel1.AutoScrollPosition = ptScrollPos;
        }
        #endregion

        #region AnnotateWnd_Load
        /// <summary>
        /// Builds the status bar and enables printing only when a printer is installed. It then
        /// captures the source window into the canvas and sets up the e-mail and edit controls.
        /// </summary>
        private void AnnotateWnd_Load(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            System.Windows.Forms.StatusBar statusBar1 = new System.Windows.Forms.StatusBar();
            statusBar1.SizingGrip = false;
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();

            statusBarPanel1.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Sunken;
            statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            statusBarPanel1.Text = rm.GetString("STRING_ANNOTATEWND_NAME");
            
            statusBar1.ShowPanels = true;
            statusBar1.Panels.Add(statusBarPanel1);

            this.Controls.Add(statusBar1);

            if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0)
            {
                m_Print.Enabled = false;
                FilePrint.Enabled = false;
            }
            else
            {
                m_Print.Enabled = true;
                FilePrint.Enabled = true;
            }

			// Capture the source image
			Bitmap img = Annotate.CaptureWindow(Annotate.HWindow);
			// The canvas takes the bitmap's full size and the panel's scroll minimum matches it,
			// so the whole capture is reachable by scrolling rather than shrunk to fit.
			inkPicture1.Size = img.Size;
			panel1.AutoScrollMinSize = img.Size;
			inkPicture1.Image = img;

			//Check if Smtp server initialized (not running stand alone)
			if (m_SMTPServer == "")
			{
                // An empty server name is how this form knows it has no mail server: both mail
                // controls go off and the status bar explains why.
                m_SendMail.Enabled = false;
                FileEMail.Enabled = false;
                statusBarPanel1.Text = rm.GetString("STRING_SMTPERROR_NOTRUNNING");
			}
			else
			{
				m_SendMail.Enabled = true;
                FileEMail.Enabled = true;
			}

			// Cut and copy start disabled. UpdateEditMenu then recomputes paste from the
			// clipboard, and cut and copy from the current selection.
			UpdateCutCopyPaste();
			// edit clear selection and clear
		    EditClearSelection.Enabled = false;
			UpdateEditMenu();
			
			rm.ReleaseAllResources();

        }
        #endregion

        #region InTouchToolBar_SettingChanged
        /// <summary>
        /// Applies the current tool's attributes to the canvas. Pen and highlighter both use
        /// InkDrawingAttributes, the eraser copies its mode and width, and lasso mode changes
        /// nothing.
        /// </summary>
        private void InTouchToolBar_SettingChanged(object sender, System.EventArgs e)
        {
            switch (this.Mode)
            {
                case InTouchToolBarMode.Pen:
                case InTouchToolBarMode.Highlighter:
                    this.inkPicture1.DefaultDrawingAttributes = this.InkDrawingAttributes;
                    break;
                case InTouchToolBarMode.Eraser:
                    this.inkPicture1.EraserMode = this.EraserAttributes.Mode;
                    this.inkPicture1.EraserWidth = this.EraserAttributes.Size;
                    break;
            }
        }
        #endregion

        #region InTouchToolBar_ModeChanged
        /// <summary>
        /// Sets the canvas editing mode for the new tool. Moving to the eraser or a drawing tool
        /// replaces the selection with an empty stroke collection, so no strokes stay selected.
        /// </summary>
        private void InTouchToolBar_ModeChanged(object sender, System.EventArgs e)
        {
            switch (this.Mode)
            {
                case InTouchToolBarMode.Lasso:

                    this.inkPicture1.EditingMode = InkOverlayEditingMode.Select;
                    break;
                case InTouchToolBarMode.Eraser:
                    this.inkPicture1.Selection = this.inkPicture1.Ink.CreateStrokes();
                    this.inkPicture1.EditingMode = InkOverlayEditingMode.Delete;
                    break;
                default:
                    this.inkPicture1.Selection = this.inkPicture1.Ink.CreateStrokes();
                    this.inkPicture1.EditingMode = InkOverlayEditingMode.Ink;
                    break;
            }
        }
        #endregion

        #region EditUndo_Click
        /// <summary>
        /// Swaps the canvas ink for the top undo snapshot and keeps the replaced ink for redo.
        /// Stack.Pop throws on an empty stack, so this relies on UpdateUndoRedoItems having
        /// disabled the item whenever the undo stack is empty.
        /// </summary>
        private void EditUndo_Click(object sender, System.EventArgs e)
        {
            // swap out current Ink data and undo stack item
            Microsoft.Ink.Ink ink = this.ReplaceInk((Microsoft.Ink.Ink)m_stackUndo.Pop());

            // push old ink item onto redo stack
            m_stackRedo.Push(ink);
            this.UpdateUndoRedoItems();
        }
        #endregion

        #region EditRedo_Click
		/// <summary>
		/// Mirror of undo: the ink replaced here goes back on the undo stack, so undo and redo can
		/// alternate any number of times. The same empty-stack rule applies to the redo stack.
		/// </summary>
		[UIPermission(SecurityAction.Assert, Clipboard=UIPermissionClipboard.AllClipboard)]
        private void EditRedo_Click(object sender, System.EventArgs e)
        {
            // swap out current Ink data and redo stack item
            Microsoft.Ink.Ink ink = this.ReplaceInk((Microsoft.Ink.Ink)m_stackRedo.Pop());
            m_stackUndo.Push(ink);

            this.UpdateUndoRedoItems();
        }
        #endregion
        #region UpdateEditMenu
		/// <summary>
		/// Paste is enabled only when the clipboard holds ink in the serialized ink format that
		/// ClipboardCopy writes; cut and copy follow whether any strokes are selected.
		/// </summary>
		[UIPermission(SecurityAction.Assert, Clipboard=UIPermissionClipboard.AllClipboard)]
        private void UpdateEditMenu()
        {
			//enable paste for ink
			if (Clipboard.ContainsData("Ink Serialized Format"))
			{
				EditPaste.Enabled = true;
				m_Paste.Enabled = true;
			}
			else
			{
				EditPaste.Enabled = false;
				m_Paste.Enabled = false;
			}

			if (this.inkPicture1.Selection.Count > 0)
			{
                m_Cut.Enabled = true;
                m_Copy.Enabled = true;
                EditCut.Enabled = true;
				EditCopy.Enabled = true;
			}
			else
			{
                m_Cut.Enabled = false;
                m_Copy.Enabled = false;
                EditCut.Enabled = false;
				EditCopy.Enabled = false;
			}
        }
        #endregion
        #endregion
        #region Private Routines
               /// <summary>
               /// Read settings from file
               /// </summary>
        [PermissionSet(SecurityAction.Demand, Name="Execution")]
        private void LoadSettings()
        {
            // Finds the application directory from the per-user ini file if it exists, otherwise
            // from the Windows profile, then loads the settings ink file from that directory. Each
            // setting found overrides the default from InitializeModes and is applied to the
            // canvas and the menu check marks. An absent directory or file leaves the defaults in
            // place.
            ArchestrA.Diagnostics.Logger.LogTrace("In LoadSettings()");
            
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
			
			// The buffer has capacity 1000, but the profile calls below are passed 255 as its
			// size.
			System.Text.StringBuilder strBldPath = new System.Text.StringBuilder(1000);

            // A per-user ini file under the local application data folder takes priority over the
            // Windows profile.
            string userConfigFile = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\galleto\\win.ini";

            if (System.IO.File.Exists(userConfigFile))
            {
                ArchestrA.Diagnostics.Logger.LogTrace("Intouch user specific config file exist at " + userConfigFile);
                AnnotateUser32.WrapperGetPrivateProfileString("InTouch", "ApplicationDirectory", "", strBldPath, 255, userConfigFile);
            }
            else
            {
                ArchestrA.Diagnostics.Logger.LogTrace("Intouch user specific config file does not exist. Reading ApplicationDirectory from windows' win.ini file.");
                AnnotateUser32.WrapperGetProfileString("InTouch", "ApplicationDirectory", "", strBldPath, 255);
            }

            // Nothing is loaded unless the value read names an existing directory; otherwise the
            // method only logs.
            if (strBldPath != null && System.IO.Directory.Exists(strBldPath.ToString()))
			{
                ArchestrA.Diagnostics.Logger.LogTrace("Found intouch application directory path := " + strBldPath.ToString());
				// The settings file name comes from the string resources and is joined to the
				// directory with a backslash.
				string pathName = strBldPath + "\\"+ rm.GetString("STRING_INKSETTINGS_FILENAME");

				// Asserts read access to this file alone for code-access security. The finally
				// block below undoes the assert whether or not loading throws.
				new FileIOPermission(FileIOPermissionAccess.Read, pathName).Assert();
				try
				{
                    if (System.IO.File.Exists(pathName))
                    {
                        using (FileStream fs = new FileStream(pathName, FileMode.Open, FileAccess.Read))
                        {
							//this only gonna load once
							if (!myInkCollector.CollectingInk)
							{
								// Create a new Ink object
								Microsoft.Ink.Ink ink = new Microsoft.Ink.Ink();

								// Load data from the file.
								byte[] data = new byte[fs.Length];
								// The whole file is read with one Read call into a buffer sized to
								// the file length, then parsed as serialized ink.
								fs.Read(data, 0, (int)fs.Length);
								ink.Load(data);

								// Disable the InkCollector 
								this.myInkCollector.Enabled = false;
								// The ink library requires a collector to be disabled before its
								// Ink is replaced, so Enabled is cleared first; it is not turned
								// back on here.
								this.myInkCollector.Ink = ink;
								
								//Get the extended properties of the Ink
								ExtendedProperties prop = myInkCollector.Ink.ExtendedProperties;
									
								//Retrotrieve data saved in properties for the values on the pen
								if (prop.DoesPropertyExist(PenColor))
								{
									// Each setting is removed once read, so the collector's Ink
									// carries no stale copies when SaveSettings later adds the
									// current values. Colours are stored as ARGB integers, alpha
									// included.
									int color = (int)prop[PenColor].Data;
									m_penAttributes.Color = System.Drawing.Color.FromArgb(color);
									prop.Remove(PenColor);
								}
								if (prop.DoesPropertyExist(PenCustomColor))
								{
									// The saved 16-entry custom colour array replaces the current
									// one as a whole.
									arrPensColors = (int[])prop[PenCustomColor].Data;
									prop.Remove(PenCustomColor);
								}
								if (prop.DoesPropertyExist(PenWidth))
								{
									int width = (int)prop[PenWidth].Data;
									// Width and height are kept equal for the pen.
									m_penAttributes.Width = m_penAttributes.Height = width;
									prop.Remove(PenWidth);
								}	
								if (prop.DoesPropertyExist(PenDrawTip))
								{
									// The tip is stored as the PenTip value. Its name decides the
									// check marks: Ball ticks the ball items, and any other tip
									// ticks the rectangle items.
									Microsoft.Ink.PenTip tip = (Microsoft.Ink.PenTip)prop[PenDrawTip].Data;
									m_penAttributes.PenTip = tip;
									if (tip.ToString()=="Ball")
									{
										mnuPenBallTipItem.Checked = true;
										tbarmnuPenBallTipItem.Checked = true;
										
										mnuPenRectangleTipItem.Checked = false;
										tbarmnuPenRectangleTipItem.Checked = false;
									}
									else
									{
										mnuPenBallTipItem.Checked = false;
										tbarmnuPenBallTipItem.Checked = false;
										
										mnuPenRectangleTipItem.Checked = true;
										tbarmnuPenRectangleTipItem.Checked = true;

									}
									prop.Remove(PenDrawTip);
								}
								if (prop.DoesPropertyExist(PenTransparency))
								{
									int trans = (int)prop[PenTransparency].Data;	
									// Convert.ToByte throws for values outside 0 to 255.
									m_penAttributes.Transparency = Convert.ToByte(trans);
									prop.Remove(PenTransparency);
								}

								//Retrotrieve data saved in properties for the values on the highlighter color
								if (prop.DoesPropertyExist(HilighterColor))
								{
									int color1 = (int)prop[HilighterColor].Data;
									m_highlighterAttributes.Color = System.Drawing.Color.FromArgb(color1);
									prop.Remove(HilighterColor);
								}
								if (prop.DoesPropertyExist(HighlighterCustomColor))
								{
									arrHighlightersColors = (int[])prop[HighlighterCustomColor].Data;
									prop.Remove(HighlighterCustomColor);
								}
								if (prop.DoesPropertyExist(HilighterTransparency))
								{
									int trans1 = (int)prop[HilighterTransparency].Data;
									m_highlighterAttributes.Transparency = Convert.ToByte(trans1);
									prop.Remove(HilighterTransparency);
								}

								//Retrotrieve data saved in properties for the values on the eraser
								if (prop.DoesPropertyExist(EraserMode))
								{
									// 0 is StrokeErase; any other stored value selects point
									// erase. Size applies only to point erase, so the size
									// submenus are disabled in stroke mode and enabled otherwise.
									int mode = (int)prop[EraserMode].Data;
									prop.Remove(EraserMode);
									if (mode == 0)
									{
										m_eraserAttributes.Mode = Microsoft.Ink.InkOverlayEraserMode.StrokeErase;

										this.mnuEraserStrokeItem.Checked = true;
										this.mnuEraserPointItem.Checked = false;
										this.mnuEraserSizeItem.Enabled = false;
										this.tbarmnuEraserStrokeItem.Checked = true;
										this.tbarmnuEraserPointItem.Checked = false;
										this.tbarmnuEraserSizeItem.Enabled = false;
									}
									else
									{
										m_eraserAttributes.Mode = Microsoft.Ink.InkOverlayEraserMode.PointErase;

										this.mnuEraserSizeItem.Enabled = true;
										this.mnuEraserStrokeItem.Checked = false;
										this.mnuEraserPointItem.Checked = true;
										this.tbarmnuEraserSizeItem.Enabled = true;
										this.tbarmnuEraserStrokeItem.Checked = false;
										this.tbarmnuEraserPointItem.Checked = true;
									}
								}
								if (prop.DoesPropertyExist(EraserSize))
								{
									int size = (int)prop[EraserSize].Data;
									m_eraserAttributes.Size = size;
									prop.Remove(EraserSize);
								}
								//Note that this SMTPServer property is added to the file by the server.
								//If its not found the product was not installed completly.
								if (prop.DoesPropertyExist(SMTPServer))
								{
									// Filling m_SMTPServer here, before Load runs, is what lets
									// AnnotateWnd_Load enable the mail controls.
									m_SMTPServer = (string)prop[SMTPServer].Data;
									prop.Remove(SMTPServer);
								}

								// Set the drawing attributes.
								this.inkPicture1.DefaultDrawingAttributes = m_penAttributes;
								// The canvas starts with the pen attributes and the loaded eraser
								// mode and width.
								this.inkPicture1.EraserMode = this.EraserAttributes.Mode;
								this.inkPicture1.EraserWidth = this.EraserAttributes.Size;
							}
									
                            //update menu checkmarks
							mnuPenSize1ptItem.Checked = m_penAttributes.Width == penSize1pt;
							// These check-mark updates run whenever the file exists, even when the
							// CollectingInk test skips loading. A width that matches none of the
							// five constants leaves every size item unticked.
							mnuPenSize2ptItem.Checked = m_penAttributes.Width == penSize2pt;
							mnuPenSize3ptItem.Checked = m_penAttributes.Width == penSize3pt;
							mnuPenSize4ptItem.Checked = m_penAttributes.Width == penSize4pt;
							mnuPenSize5ptItem.Checked = m_penAttributes.Width == penSize5pt;

							tbarmnuPenSize1ptItem.Checked = m_penAttributes.Width == penSize1pt;
							tbarmnuPenSize2ptItem.Checked = m_penAttributes.Width == penSize2pt;
							tbarmnuPenSize3ptItem.Checked = m_penAttributes.Width == penSize3pt;
							tbarmnuPenSize4ptItem.Checked = m_penAttributes.Width == penSize4pt;
							tbarmnuPenSize5ptItem.Checked = m_penAttributes.Width == penSize5pt;

							mnuEraserSmallSizeItem.Checked	= m_eraserAttributes.Size == eraserSizeSmall;
							mnuEraserMediumSizeItem.Checked = m_eraserAttributes.Size == eraserSizeMedium;
							mnuEraserLargeSizeItem.Checked	= m_eraserAttributes.Size == eraserSizeLarge;

							tbarmnuEraserSmallSizeItem.Checked	= m_eraserAttributes.Size == eraserSizeSmall;
							tbarmnuEraserMediumSizeItem.Checked	= m_eraserAttributes.Size == eraserSizeMedium;
							tbarmnuEraserLargeSizeItem.Checked	= m_eraserAttributes.Size == eraserSizeLarge;

				        }
					}
				}
				finally
				{
					System.Security.CodeAccessPermission.RevertAssert();
				}
			}
            else
            {
                ArchestrA.Diagnostics.Logger.LogTrace("Fail to find intouch application directory path.");
            }
                     

		  rm.ReleaseAllResources();
		}
   
		/// <summary>
		/// Looks up the same directory as LoadSettings and rewrites the settings file there. Each
		/// tool setting is added to the collector's Ink as an extended property, the Ink is
		/// serialized, the properties are removed again and the bytes are written. Without an
		/// existing directory nothing is saved and no error is raised.
		/// </summary>
		void SaveSettings()
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());

			System.Text.StringBuilder strBldPath = new System.Text.StringBuilder(1000);
      
            string userConfigFile = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\galleto\\win.ini";

            if (System.IO.File.Exists(userConfigFile))
            {
                ArchestrA.Diagnostics.Logger.LogTrace("Intouch user specific config file exist at " + userConfigFile);
                AnnotateUser32.WrapperGetPrivateProfileString("InTouch", "ApplicationDirectory", "", strBldPath, 255, userConfigFile);
            }
            else
            {
                ArchestrA.Diagnostics.Logger.LogTrace("Intouch user specific config file does not exist. Reading ApplicationDirectory from windows' win.ini file.");
                AnnotateUser32.WrapperGetProfileString("InTouch", "ApplicationDirectory", "", strBldPath, 255);
            }

			if (strBldPath != null && System.IO.Directory.Exists(strBldPath.ToString()))
			{
                string pathName = strBldPath + "\\" + rm.GetString("STRING_INKSETTINGS_FILENAME");
                byte[] data;

                #region save ink
				ExtendedProperties prop = myInkCollector.Ink.ExtendedProperties;
				// Write access is asserted for this file only; the outer finally reverts it even
				// if creating or writing the file throws.
				new FileIOPermission(FileIOPermissionAccess.Write, pathName).Assert();
				try
				{
					// FileMode.Create truncates an existing file, so the file holds only the
					// latest settings.
					FileStream fs = new FileStream(pathName, FileMode.Create, FileAccess.ReadWrite);
					try
					{
						//Values on the pen are saved as properties
						prop.Add(PenColor, m_penAttributes.Color.ToArgb());
						prop.Add(PenCustomColor, arrPensColors);
						// The width is stored as an int, so any fractional part is dropped; the
						// five preset widths are whole numbers.
						prop.Add(PenWidth, (int)m_penAttributes.Width);
						prop.Add(PenDrawTip, m_penAttributes.PenTip);
						prop.Add(PenTransparency, (int)m_penAttributes.Transparency);

						//Values on the highlighter are saved as properties
						prop.Add(HilighterColor, m_highlighterAttributes.Color.ToArgb());
						prop.Add(HighlighterCustomColor, arrHighlightersColors);
						prop.Add(HilighterTransparency, (int)m_highlighterAttributes.Transparency);

						//Values on the eraser are saved as properties
						prop.Add(EraserMode, m_eraserAttributes.Mode);
						prop.Add(EraserSize, m_eraserAttributes.Size);

						//if the product was not installed corretly due to the smtp server not running,
						//we dont save this prop or the next time the user loads the length second the app
						//its all ready there
						if (m_SMTPServer != "")
							prop.Add(SMTPServer, m_SMTPServer);
						
						//Save the file to the disk
						data = myInkCollector.Ink.Save(PersistenceFormat.InkSerializedFormat);

						//remove all the extended properties
						if (prop.DoesPropertyExist(PenWidth))
							prop.Remove(PenWidth);
						// The Ink was serialized above while the properties were attached, so they
						// are in the saved bytes. Removing them leaves the in-memory Ink without
						// them, so the next save does not meet properties from this one.
						if (prop.DoesPropertyExist(PenColor))
							prop.Remove(PenColor);
						if (prop.DoesPropertyExist(PenCustomColor))
							prop.Remove(PenCustomColor);
						if (prop.DoesPropertyExist(PenTransparency))
							prop.Remove(PenTransparency);
						if (prop.DoesPropertyExist(PenDrawTip))
							prop.Remove(PenDrawTip);

						if (prop.DoesPropertyExist(HilighterColor))
							prop.Remove(HilighterColor);
						if (prop.DoesPropertyExist(HighlighterCustomColor))
							prop.Remove(HighlighterCustomColor);
						if (prop.DoesPropertyExist(HilighterTransparency))
							prop.Remove(HilighterTransparency);

						if (prop.DoesPropertyExist(EraserMode))
							prop.Remove(EraserMode);
						if (prop.DoesPropertyExist(EraserSize))
							prop.Remove(EraserSize);

						if (prop.DoesPropertyExist(SMTPServer))
							prop.Remove(SMTPServer);

						// The bytes captured before the removals are written, so the file still
						// holds every setting.
						fs.Write(data, 0, data.Length);
					}
					finally
					{
						if (fs != null)
							fs.Dispose();
					}
                    
				}
				finally
				{
					System.Security.CodeAccessPermission.RevertAssert();
				}
                #endregion
			}

  		    rm.ReleaseAllResources();
		}
                 
        #region PenSizeItem_MeasureItem
        /// <summary>
        /// Loads the size preview bitmap for the item's position from the embedded resources beside
        /// this type. It then sizes the item as the text width plus a check-mark column and an
        /// image column, both scaled to the fixed 17-pixel height. For example, 40-pixel text, a 13
        /// by 13 check mark and a 32 by 16 bitmap give 40 + 17 + 34 = 91 pixels.
        /// </summary>
        void PenSizeItem_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
        {
            // m_image is shared with printing. PrintImage stores its print bitmap there, and
            // measuring or drawing a size item replaces it and disposes the previous one.
            System.Drawing.Bitmap oldImage = m_image;
            switch (((MenuItem)sender).Index)
            {
                case 0:
                    m_image = new System.Drawing.Bitmap(typeof(AnnotateWnd), "1pt.bmp");
                    break;
                case 1:
                    m_image = new System.Drawing.Bitmap(typeof(AnnotateWnd), "2pt.bmp");
                    break;
                case 2:
                    m_image = new System.Drawing.Bitmap(typeof(AnnotateWnd), "3pt.bmp");
                    break;
                case 3:
                    m_image = new System.Drawing.Bitmap(typeof(AnnotateWnd), "4pt.bmp");
                    break;
                case 4:
                    m_image = new System.Drawing.Bitmap(typeof(AnnotateWnd), "5pt.bmp");
                    break;
            }
            if (oldImage != null && oldImage != m_image)
                oldImage.Dispose();

            MenuItem menuItem = (MenuItem)sender;

            StringFormat stringFormat = new StringFormat();
            // With Show, the '&' is removed and the next character underlined, so the measured
            // width matches the drawn text.
            stringFormat.HotkeyPrefix = HotkeyPrefix.Show;

            SizeF stringSize = e.Graphics.MeasureString(menuItem.Text, this.m_font, 1000, stringFormat);
            
            e.ItemWidth = (int)Math.Ceiling(stringSize.Width);
            e.ItemHeight = 17; // two rounded corners plus number of rows necessary to fit the icon

            // add width of check mark and space between check mark and text
            e.ItemWidth += (int)Math.Ceiling((double)SystemInformation.MenuCheckSize.Width * e.ItemHeight / SystemInformation.MenuCheckSize.Height);
            
            // add width of item image and space between image and text
			e.ItemWidth += (int)Math.Ceiling((double)m_image.Width * e.ItemHeight / m_image.Height);
        }
        #endregion

        #region PenSizeItem_DrawItem
        /// <summary>
        /// Paints an owner-drawn pen-size item: the background in menu or highlight colours, the
        /// check mark when checked, the text, then the size bitmap recoloured so its red pixels
        /// take the colour named by the item text.
        /// </summary>
        private void PenSizeItem_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            MenuItem item = (MenuItem)sender;

            System.Drawing.Bitmap oldImage = m_image;
            switch (item.Index)
            {
                case 0:
                    m_image = new System.Drawing.Bitmap(typeof(AnnotateWnd), "1pt.bmp");
                    break;
                case 1:
                    m_image = new System.Drawing.Bitmap(typeof(AnnotateWnd), "2pt.bmp");
                    break;
                case 2:
                    m_image = new System.Drawing.Bitmap(typeof(AnnotateWnd), "3pt.bmp");
                    break;
                case 3:
                    m_image = new System.Drawing.Bitmap(typeof(AnnotateWnd), "4pt.bmp");
                    break;
                case 4:
                    m_image = new System.Drawing.Bitmap(typeof(AnnotateWnd), "5pt.bmp");
                    break;
            }
            if (oldImage != null && oldImage != m_image)
                oldImage.Dispose();

            StringFormat stringFormat = new StringFormat();

            // depending on whether to show underscores
            if ((e.State & DrawItemState.NoAccelerator) == 0)
            {
                // Accelerator underlines are hidden when the system reports that keyboard cues are
                // off.
                stringFormat.HotkeyPrefix = HotkeyPrefix.Show;
            }
            else
            {
                stringFormat.HotkeyPrefix = HotkeyPrefix.Hide;
            }

            // draw check mark space at left edge
            Rectangle rectCheck = e.Bounds;
            // The check-mark column is scaled to the item height: a 13 by 13 check in a 17-pixel
            // item is 17 wide, and xGap below is half that, 8.
            rectCheck.Width = (int)Math.Ceiling((double)SystemInformation.MenuCheckSize.Width * rectCheck.Height / SystemInformation.MenuCheckSize.Height);
            
            // get width to use for separation
            int xGap = rectCheck.Width / 2;

            // draw item image or check mark at left or right edge depending on where it will reside
            Rectangle rectImage = e.Bounds;
            Rectangle rectText = e.Bounds;

            // The bitmap width is scaled by the same ratio, so a 32 by 16 bitmap in a 17-pixel
            // item is 34 wide.
            rectImage.Width = (int)Math.Ceiling((double)m_image.Width * rectImage.Height / m_image.Height);

            // draw to the left of check mark
            if (this.m_alignLeft)
            {
                rectImage.X += rectCheck.Width;
                rectText.X = rectImage.X + rectImage.Width + xGap;
                rectText.Width -= rectCheck.Width + rectImage.Width;
            }
            // draw to the right of check mark
            else
            {
                // Default layout is check, text, image. In a 120-wide item with a 17-wide check,
                // an 8 gap and a 34-wide image, the text runs from x = 17 for 61 pixels and the
                // image starts at x = 78.
                rectText.X += rectCheck.Width;
                rectText.Width -= rectCheck.Width + rectImage.Width + xGap;
                rectImage.X = rectText.X + rectText.Width;
                rectImage.Width = (int)Math.Ceiling((double)m_image.Width * e.Bounds.Height / m_image.Height);
            }

            // decide on color scheme
            Color textColor;
            Color backgroundColor;
            // Selected items use the highlight colours. The same colours are passed on so the
            // check mark and bitmap blend with the background.
            if ((e.State & DrawItemState.Selected) != 0)
            {
                textColor = SystemColors.HighlightText;
                backgroundColor = SystemColors.Highlight;
            }
            else
            {
                textColor = SystemColors.MenuText;
                backgroundColor = SystemColors.Menu;
            }
            Brush textBrush = SystemBrushes.FromSystemColor(textColor);
            Brush backgroundBrush = SystemBrushes.FromSystemColor(backgroundColor);

            e.Graphics.FillRectangle(backgroundBrush, e.Bounds);

            if ((e.State & DrawItemState.Checked) != 0)
            {
                this.DrawMenuGlyph(e.Graphics, rectCheck, textColor, backgroundColor);
            }

            e.Graphics.DrawString(item.Text, this.m_font, textBrush, rectText, stringFormat);
            
            // Only the first '&' is removed before the text is used as a colour name. For a name
            // that Color.FromName does not know, it returns a colour whose ARGB components are all
            // zero.
            String strPenSize = item.Text;

            //Get pen size here
            int iAmpersandIndex = strPenSize.IndexOf('&');
            if (iAmpersandIndex >= 0)
            {
                strPenSize = strPenSize.Remove(iAmpersandIndex, 1);
            }

            // Red pixels in the bitmap take the named colour and white pixels take the menu
            // background, so the preview line appears in that colour on the current background.
            DrawImage(e.Graphics, m_image, rectImage, Color.Red, Color.FromName (strPenSize), Color.White, backgroundColor);
        }
        #endregion
        #region DrawMenuGlyph
        /// <summary>
        /// Draws the system check mark into a scratch bitmap, then copies it through DrawImage so
        /// white becomes the background colour and black the text colour, matching selected and
        /// unselected items.
        /// </summary>
        private void DrawMenuGlyph(Graphics g, Rectangle rect, Color foreColor, Color backColor)
        {
            Graphics offscreenGraphics = null;
            Bitmap offscreenBitmap = null;
            try
            {
                Rectangle graphicsRect = new Rectangle(0, 0, rect.Width, rect.Height);
                offscreenBitmap = new Bitmap(rect.Width, rect.Height);
                offscreenGraphics = Graphics.FromImage(offscreenBitmap);
                ControlPaint.DrawMenuGlyph(offscreenGraphics, graphicsRect, MenuGlyph.Checkmark);
                this.DrawImage(g, offscreenBitmap, rect, Color.White, backColor, Color.Black, foreColor);
            }
            finally
            {
                if (offscreenGraphics != null)
                {
                    offscreenGraphics.Dispose();
                }
                if (offscreenBitmap != null)
                {
                    offscreenBitmap.Dispose();
                }
            }
        }
        #endregion

        #region DrawImage
        /// <summary>
        /// Swaps two colours while drawing. The source rectangle is the top-left area of the image
        /// at the destination's size, so the image is cropped, never scaled; a 34-wide destination
        /// shows the first 34 pixel columns.
        /// </summary>
        private void DrawImage(Graphics g, Image baseImage, Rectangle rectDraw, Color oldColor1, Color newColor1, Color oldColor2, Color newColor2)
        {
            ImageAttributes offscreenAttributes = new ImageAttributes();
            ColorMap[] colorMap = new ColorMap[2] { new ColorMap(), new ColorMap() };
            colorMap[0].OldColor = oldColor1;
            colorMap[0].NewColor = newColor1;
            colorMap[1].OldColor = oldColor2;
            colorMap[1].NewColor = newColor2;
            offscreenAttributes.SetRemapTable(colorMap);
            g.DrawImage(baseImage, rectDraw, 0, 0, rectDraw.Width, rectDraw.Height, GraphicsUnit.Pixel, offscreenAttributes);
        }
        #endregion
        #region MenuItem_Click
        /// <summary>
        /// Sets the pen tip from whichever of the twin ball items sent the click; any other sender
        /// means rectangle. Switching to pen mode afterwards re-applies the pen attributes to the
        /// canvas even if the pen was already active.
        /// </summary>
        private void MenuItemPenTip_Click(object sender, System.EventArgs e)
        {
            if (sender == this.mnuPenBallTipItem | sender == this.tbarmnuPenBallTipItem)
            {
                this.m_penAttributes.PenTip = PenTip.Ball;

                this.mnuPenBallTipItem.Checked = true;
                this.tbarmnuPenBallTipItem.Checked = true;

                this.mnuPenRectangleTipItem.Checked = false;
                this.tbarmnuPenRectangleTipItem.Checked = false;
            }
            else
            {
                this.m_penAttributes.PenTip = PenTip.Rectangle;

                this.mnuPenRectangleTipItem.Checked = true;
                this.tbarmnuPenRectangleTipItem.Checked = true;

                this.mnuPenBallTipItem.Checked = false;
                this.tbarmnuPenBallTipItem.Checked = false;
            }
            Mode = InTouchToolBarMode.Pen;
        }

        private void MenuItemPenSize_Click(object sender, System.EventArgs e)
        {
            // The item's position in its size submenu, 0 to 4, picks the width; both size submenus
            // list the sizes in the same order.
            int iIndexSelected = ((MenuItem)sender).Index;
            switch (iIndexSelected)
            {
                case 0:
                    m_penAttributes.Height = m_penAttributes.Width = penSize1pt;
                    break;
                case 1:
                    m_penAttributes.Height = m_penAttributes.Width = penSize2pt;
                    break;
                case 2:
                    m_penAttributes.Height = m_penAttributes.Width = penSize3pt;
                    break;
                case 3:
                    m_penAttributes.Height = m_penAttributes.Width = penSize4pt;
                    break;
                case 4:
                    m_penAttributes.Height = m_penAttributes.Width = penSize5pt;
                    break;
            }
            // Ticks the matching position in both size submenus and clears the other four.
            for (int index = 0; index <= 4; index++)
            {
                MenuItem itemPenSize = this.mnuSizeItem.MenuItems[index];
                MenuItem itemPenSize_toolbar = this.tbarmnuSizeItem.MenuItems[index];
                
                if (index == iIndexSelected )
                {
                    itemPenSize.Checked = true;
                    itemPenSize_toolbar.Checked = true;
                }
                else
                {
                    itemPenSize.Checked = false;
                    itemPenSize_toolbar.Checked = false;
                }
            }
            Mode = InTouchToolBarMode.Pen;
        }

        /// <summary>
        /// Stroke erase removes whole strokes, so the size submenus are disabled for it. Either
        /// choice clears bRestoreDefflag, which ends the restored-default override in the Mode
        /// setter.
        /// </summary>
        private void MenuItemEraserMode_Click(object sender, System.EventArgs e)
        {
            if (sender == this.mnuEraserStrokeItem | sender == this.tbarmnuEraserStrokeItem)
            {
                this.m_eraserAttributes.Mode = Microsoft.Ink.InkOverlayEraserMode.StrokeErase;
                this.mnuEraserStrokeItem.Checked = true;
                this.tbarmnuEraserStrokeItem.Checked = true;
                this.mnuEraserPointItem.Checked = false;
                this.tbarmnuEraserPointItem.Checked = false;
                this.mnuEraserSizeItem.Enabled = false;
                this.tbarmnuEraserSizeItem.Enabled = false;
                this.bRestoreDefflag = false;
            }
            else
            {
                this.m_eraserAttributes.Mode = Microsoft.Ink.InkOverlayEraserMode.PointErase;
                this.mnuEraserStrokeItem.Checked = false;
                this.tbarmnuEraserStrokeItem.Checked = false;
                this.mnuEraserPointItem.Checked = true;
                this.tbarmnuEraserPointItem.Checked = true;
                this.mnuEraserSizeItem.Enabled = true;
                this.tbarmnuEraserSizeItem.Enabled = true;
                this.bRestoreDefflag = false;
            }
            // The Mode setter does not copy eraser settings to the canvas, so OnSettingsChanged is
            // raised to apply the new mode.
            Mode = InTouchToolBarMode.Eraser;
            this.OnSettingsChanged();
        }

        /// <summary>
        /// Opens a colour dialog on the current highlighter colour. OK keeps the chosen colour and
        /// the dialog's custom colours, and cancel changes nothing; either way, highlighter mode is
        /// selected.
        /// </summary>
        private void MenuItemHilighterColors_Click(object sender, System.EventArgs e)
        {
            ColorDialog colorDlg = new ColorDialog();
            if (arrHighlightersColors[0] != 0)
            {
                colorDlg.CustomColors = arrHighlightersColors;
            }
            colorDlg.Color = m_highlighterAttributes.Color;
            if (colorDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_highlighterAttributes.Color = colorDlg.Color;
                arrHighlightersColors = colorDlg.CustomColors;
            }
            Mode = InTouchToolBarMode.Highlighter;
        }

        private void MenuItemPenColors_Click(object sender, System.EventArgs e)
        {
            ColorDialog colorDlg = new ColorDialog();

            //attempt to load the custom color array
            if (arrPensColors[0] != 0)
            {
                colorDlg.CustomColors = arrPensColors;
            }

            //set the dialog window with our color
            colorDlg.Color = m_penAttributes.Color;

            if (colorDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_penAttributes.Color = colorDlg.Color;

                //Save the custom colors to the array
                arrPensColors = colorDlg.CustomColors;

            }
            Mode = InTouchToolBarMode.Pen;
        }

        /// <summary>
        /// The sender picks small or medium; any other sender means large. Switching to eraser mode
        /// and raising SettingsChanged applies the new width to the canvas at once.
        /// </summary>
        private void MenuItemEraserSize_Click(object sender, System.EventArgs e)
        {
            if (sender == this.mnuEraserSmallSizeItem | sender == this.tbarmnuEraserSmallSizeItem)
            {
                this.m_eraserAttributes.Size = eraserSizeSmall;
                this.mnuEraserSmallSizeItem.Checked = true;
                this.tbarmnuEraserSmallSizeItem.Checked = true;
                this.mnuEraserMediumSizeItem.Checked = false;
                this.tbarmnuEraserMediumSizeItem.Checked = false;
                this.mnuEraserLargeSizeItem.Checked = false;
                this.tbarmnuEraserLargeSizeItem.Checked = false;
            }
            else if (sender == this.mnuEraserMediumSizeItem | sender == this.tbarmnuEraserMediumSizeItem)
            {
                this.m_eraserAttributes.Size = eraserSizeMedium;
                this.mnuEraserSmallSizeItem.Checked = false;
                this.tbarmnuEraserSmallSizeItem.Checked = false;
                this.mnuEraserMediumSizeItem.Checked = true;
                this.tbarmnuEraserMediumSizeItem.Checked = true;
                this.mnuEraserLargeSizeItem.Checked = false;
                this.tbarmnuEraserLargeSizeItem.Checked = false;
            }
            else
            {
                this.m_eraserAttributes.Size = eraserSizeLarge;
                this.mnuEraserSmallSizeItem.Checked = false;
                this.tbarmnuEraserSmallSizeItem.Checked = false;
                this.mnuEraserMediumSizeItem.Checked = false;
                this.tbarmnuEraserMediumSizeItem.Checked = false;
                this.mnuEraserLargeSizeItem.Checked = true;
                this.tbarmnuEraserLargeSizeItem.Checked = true;
            }
            Mode = InTouchToolBarMode.Eraser;
            OnSettingsChanged();
        }
        #endregion
		#region InitializeModes
        /// <summary>
        /// Subscribes the form's own mode and settings handlers first, so every later
        /// SetInkDrawingAttributes call reaches the canvas. It then builds the default pen,
        /// highlighter and eraser attributes and ticks the matching menu items.
        /// </summary>
        private void InitializeModes()
        {
            this.ModeChanged += new System.EventHandler(this.InTouchToolBar_ModeChanged);
            this.SettingsChanged += new System.EventHandler(this.InTouchToolBar_SettingChanged);

            // set the default drawing attributes
            this.m_penAttributes = new Microsoft.Ink.DrawingAttributes();
            this.m_highlighterAttributes = new Microsoft.Ink.DrawingAttributes();
            this.m_eraserAttributes = new AFAnnotateEraser.EraseAttribute();
            //
            // These are the default drawing attributes for the pen.
            //
            this.m_penAttributes.AntiAliased = true;
            this.m_penAttributes.Color = Color.Red;
            // The pen height takes the width that a new DrawingAttributes starts with, so height
            // and width begin equal.
            this.m_penAttributes.Height = this.m_penAttributes.Width;
            this.m_penAttributes.FitToCurve = true;
            this.m_penAttributes.PenTip = PenTip.Ball;
            this.m_penAttributes.Transparency = Convert.ToByte(0);
            this.mnuPenBallTipItem.Checked = true;
            this.tbarmnuPenBallTipItem.Checked = true;
            //
            // This is the default drawing attributes for the highlighter.
            //
            this.m_highlighterAttributes.AntiAliased = true;
            this.m_highlighterAttributes.Color = Color.Yellow;
            // The highlighter is a tall, narrow rectangle: 100 wide and 600 high.
            this.m_highlighterAttributes.Width = penSize3pt;
            this.m_highlighterAttributes.Height = eraserSizeLarge;
            this.m_highlighterAttributes.PenTip = PenTip.Rectangle;
            // Convert.ToByte rounds 127.5 to the even neighbour, 128, roughly half transparent.
            this.m_highlighterAttributes.Transparency = Convert.ToByte(127.5);
            //
            // This is the default setting for the eraser.
            //
            this.m_eraserAttributes.Mode = Microsoft.Ink.InkOverlayEraserMode.PointErase;
            this.m_eraserAttributes.Size = eraserSizeMedium;
            this.mnuEraserPointItem.Checked = true;
            this.tbarmnuEraserPointItem.Checked = true;
            this.mnuEraserMediumSizeItem.Checked = true;
            this.tbarmnuEraserMediumSizeItem.Checked = true;
            this.mnuEraserSizeItem.Enabled = true;
            this.tbarmnuEraserSizeItem.Enabled = true;

            
            // I assumed at first, that the default tool would be the pen,
            // so we start with that mode.
            // Later we can act differently, because
            // if the mode is other than the default,
            // we'll get notified.
            if (this.Mode == InTouchToolBarMode.Highlighter)
            {
                // m_mode still holds its initial value here, so the pen attributes are chosen
                // unless that value is the highlighter.
                SetInkDrawingAttributes(this.m_highlighterAttributes);
            }
            else
            {
                SetInkDrawingAttributes(this.m_penAttributes);
            }
        }
        #endregion
        #region event - OnSettingsChanged
        protected virtual void OnSettingsChanged()
        {
            if (null != SettingsChanged)
			{
				SettingsChanged(this, new EventArgs());
			}
        }
        #endregion
        #region event - OnModeChanged
        protected virtual void OnModeChanged()
        {
            if (null != ModeChanged)
            {
                // Notify anyone who's listening.
                ModeChanged(this, new EventArgs());
            }
        }
        #endregion
        #region ToolBarButtonClicked
        /// <summary>
        /// Maps the clicked button's position to an action; separators (3 and 7) and any other
        /// position do nothing.
        /// </summary>
        void ToolBarButtonClicked(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
			#region Tool Bar Settings
            switch (toolBar1.Buttons.IndexOf(e.Button))
            {
				case 0:
					this.SaveImageFile();
                    break;
                case 1:
					this.SendEMail();
                    break;
                case 2:
					this.PrintImage();
                    break;
                case 4:
					this.Cut();
                    break;
                case 5:
					this.Copy();
                    break;
                case 6:
					this.Paste();
                    break;
                case 8:
                    Mode = InTouchToolBarMode.Pen;
                    break;
                case 9:
                    Mode = InTouchToolBarMode.Highlighter;
                    break;
                case 10:
                    Mode = InTouchToolBarMode.Eraser;
                    break;
                case 11:
                    Mode = InTouchToolBarMode.Lasso;
                    break;
                default:
                    return;
            }
            #endregion
        }
        #endregion
        #region Mode
        /// <summary>
        /// The setter raises ModeChanged only when the mode actually changes, but it re-applies the
        /// tool's attributes on every assignment. Handlers use this to push edited pen or
        /// highlighter settings to the canvas by setting the mode they are already in.
        /// </summary>
        public InTouchToolBarMode Mode
        {
            get
            {
                return m_mode;
            }
            set
            {
                if (m_mode != value)
                {
                    m_mode = value;
                    this.OnModeChanged();
                }
                switch (value)
                {
                    case InTouchToolBarMode.Pen:
                        SetInkDrawingAttributes(this.m_penAttributes);
                        break;

                    case InTouchToolBarMode.Highlighter:
                        SetInkDrawingAttributes(this.m_highlighterAttributes);
                        break;

                    case InTouchToolBarMode.Eraser:
                        // After Restore Defaults, the eraser goes back to point erase at medium
                        // width on the canvas itself; m_eraserAttributes already holds those
                        // values. The flag stays set until an eraser-mode item is chosen.
                        if (bRestoreDefflag)
                        {
                            inkPicture1.EraserMode = InkOverlayEraserMode.PointErase;
                            inkPicture1.EraserWidth = eraserSizeMedium;
                        }

                        break;

                    default:
                        // do nothing
                        break;
                }
            }
        }
        #endregion
        #region EraserAttributes
        [Browsable(false)]
        public AFAnnotateEraser.EraseAttribute EraserAttributes
        {
            get
            {
                return this.m_eraserAttributes;
            }
        }
        #endregion

        #region SetInkDrawingAttributes
        /// <summary>
        /// Stores the attributes and raises SettingsChanged, whose handler hands them to the canvas
        /// in pen and highlighter modes.
        /// </summary>
        void SetInkDrawingAttributes(DrawingAttributes drawingAttributes)
        {
            this.m_drawingAttributes = drawingAttributes;
            OnSettingsChanged();
        }
        #endregion

        #region MenuItemHighlighterSettings_Click
		[UIPermission(SecurityAction.Assert, Window=UIPermissionWindow.AllWindows)]
        private void MenuItemHighlighterSettings_Click(object sender, System.EventArgs e)
        {
            // The dialog edits a clone, so cancelling leaves the highlighter untouched; on OK the
            // field is replaced by the dialog's object.
            m_settingsDialog = new TransparencySettingsDlg(m_highlighterAttributes.Clone());
            m_settingsDialog.VisibleChanged +=new EventHandler(OnSettingsDialogVisibilityChanged);
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
			m_settingsDialog.Text = rm.GetString("STRING_HIGHLIGHTER_TRANSP_SETTINGS");
			
			if (m_settingsDialog.ShowDialog(this.Parent) == DialogResult.OK)
                m_highlighterAttributes = m_settingsDialog.InkDrawingAttributes;

            // Removing a new delegate for the same method on the same object unsubscribes the one
            // added above, because delegates compare by target and method.
            m_settingsDialog.VisibleChanged -= new EventHandler(OnSettingsDialogVisibilityChanged);
            // Setting the mode again pushes the possibly replaced highlighter object to the
            // canvas.
            Mode = InTouchToolBarMode.Highlighter;
        }

        protected virtual void OnSettingsDialogVisibleChanged(object sender, System.EventArgs e)
        {
            if (SettingsDialogVisibleChanged != null)
            {
                SettingsDialogVisibleChanged(sender, e);
            }
        }

        private void OnSettingsDialogVisibilityChanged(object sender, System.EventArgs e)
        {
            OnSettingsDialogVisibleChanged(sender, e);
        }

        /// <summary>
        /// True only while the most recent transparency dialog is visible.
        /// </summary>
        [Browsable(false)]
        public bool SettingsDialogVisible
        {
            get
            {
                if (m_settingsDialog == null)
                    return false;

                return m_settingsDialog.Visible;
            }
        }
        #endregion

        #region MenuItemPenTransparency_Click
		[UIPermission(SecurityAction.Assert, Window=UIPermissionWindow.AllWindows)]
        private void MenuItemPenTransparency_Click(object sender, System.EventArgs e)
        {
            // Follows the same clone, confirm and replace pattern as the highlighter dialog.
            // m_penAttributes may now be a new object, so the Mode assignment below is what makes
            // the canvas use it.
            m_settingsDialog = new TransparencySettingsDlg(m_penAttributes.Clone());
            m_settingsDialog.VisibleChanged +=new EventHandler(OnSettingsDialogVisibilityChanged);
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
			m_settingsDialog.Text = rm.GetString("STRING_PEN_TRANSP_SETTINGS");

			if (m_settingsDialog.ShowDialog(this.Parent) == DialogResult.OK)
            {
                m_penAttributes = m_settingsDialog.InkDrawingAttributes;
            }
            m_settingsDialog.VisibleChanged -= new EventHandler(OnSettingsDialogVisibilityChanged);
            Mode = InTouchToolBarMode.Pen;
        }
        #endregion
        #region tbarMenu_Click
        /// <summary>
        /// The item's position in the Tools menu picks the tool: 0 pen, 1 highlighter, 2 eraser, 3
        /// lasso.
        /// </summary>
        private void tbarMenu_Click(object sender, System.EventArgs e)
        {
            switch (((MenuItem)sender).Index)
            {
                case 0:
                    Mode = InTouchToolBarMode.Pen;
                    break;
                case 1:
                    Mode = InTouchToolBarMode.Highlighter;
                    break;
                case 2:
                    Mode = InTouchToolBarMode.Eraser;
                    break;
                case 3:
                    Mode = InTouchToolBarMode.Lasso;
                    break;
                default:
                    return;
            }
        }
        #endregion
        #region Restore_Click
		//This function restores the original settings of this application
        private void RestoreDefaults_Click(object sender, System.EventArgs e)
        {
			// The flag makes the Mode setter force point erase at medium width onto the canvas the
			// next time the eraser is chosen; only MenuItemEraserMode_Click clears it.
			bRestoreDefflag = true;
			//exception for the color
			m_penAttributes.Color = Color.Red;

			//Pen settings
			this.m_penAttributes.PenTip = PenTip.Ball;
			m_penAttributes.Height = m_penAttributes.Width = penSize1pt;
			this.m_penAttributes.Transparency = Convert.ToByte(0);
			mnuPenBallTipItem.Checked = true;
			tbarmnuPenBallTipItem.Checked = true;
			mnuPenRectangleTipItem.Checked = false;
			tbarmnuPenRectangleTipItem.Checked = false;
			mnuPenSize1ptItem.Checked = true;
			tbarmnuPenSize1ptItem.Checked = true;
			for (int index = 0; index <= 4; index++)
			{
				if (index == 0)
				{
					mnuSizeItem.MenuItems[index].Checked = true;
					tbarmnuSizeItem.MenuItems[index].Checked = true;
				}
				else
				{
					mnuSizeItem.MenuItems[index].Checked = false;
					tbarmnuSizeItem.MenuItems[index].Checked = false;
				}
			}	

			//Highlighter settings
			this.m_highlighterAttributes.Color = Color.Yellow;
			// Only the highlighter colour and transparency are reset; its width and height keep
			// their current values.
			this.m_highlighterAttributes.Transparency = Convert.ToByte(127.5);

			//Eraser settings
			this.m_eraserAttributes.Mode = Microsoft.Ink.InkOverlayEraserMode.PointErase;
			this.m_eraserAttributes.Size = eraserSizeMedium;
			this.mnuEraserPointItem.Checked = true;
			this.mnuEraserStrokeItem.Checked = false;
			this.tbarmnuEraserPointItem.Checked = true;
			this.tbarmnuEraserStrokeItem.Checked = false;
			this.mnuEraserSizeItem.Enabled = true;
			this.tbarmnuEraserSizeItem.Enabled = true;
			// Index 1 of both eraser size submenus is medium.
			for (int index = 0; index < 3; index++)
			{
				if (index == 1)
				{
					this.mnuEraserSizeItem.MenuItems[index].Checked = true;
					this.tbarmnuEraserSizeItem.MenuItems[index].Checked = true;
				}
				else
				{
					this.mnuEraserSizeItem.MenuItems[index].Checked = false;
					this.tbarmnuEraserSizeItem.MenuItems[index].Checked = false;
				}
			}	

			// Pen mode re-applies the reset pen attributes; the SettingsChanged that follows
			// repeats that for the current mode.
			Mode = InTouchToolBarMode.Pen;
			OnSettingsChanged();
        }
        #endregion
        #region FileExit_Click
        private void FileExit_Click(object sender, System.EventArgs e)
        {
        	Close();
        }
        #endregion
        #region FileSave_Click
        private void FileSave_Click(object sender, System.EventArgs e)
        {
            this.SaveImageFile();
        }

        #region SaveImageFile
        /// <summary>
        /// Sets up the save dialog with a JPEG and GIF filter, a starting folder and a proposed
        /// file name that does not yet exist, then shows it. The FileOk handler writes the image
        /// itself.
        /// </summary>
        private void SaveImageFile()
        {
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            saveFileDialog.Filter = rm.GetString("STRING_JPEG_IMAGE") + "(*.jpe;*.jpg;*.jpeg;*.jfif)|*.jpeg|"
									+ rm.GetString("STRING_GIF_IMAGE") + "(*.gif)|*.gif";
            // Set the title
			saveFileDialog.Title = rm.GetString("STRING_SAVE_IMAGE_FILE");

			// Restore initial directory, if user does not specify a location
			saveFileDialog.RestoreDirectory = true;

            //Default to MyDocuments
            saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

			//Default status
			statusBarPanel1.Text = rm.GetString("STRING_SAVE_STATUS");
		
			// make sure there's a file to save
			if (strSaveFileName == "")
			{
				strSaveFileName = rm.GetString("STRING_SAVEFILE_NAME");
				// On the first save, the default name from the resources is placed in the Personal
				// folder with a .jpeg extension.
				strSaveFileName = saveFileDialog.InitialDirectory + "\\" + strSaveFileName + ".jpeg";
			}

            //Increment the number appended to the item, if the file exists.  Start at one.
            string directory = strSaveFileName.Substring(0, strSaveFileName.LastIndexOf("\\") + 1);
            string fileName = strSaveFileName;
            // Until the name is free, trailing digits are stripped and iVal is appended. If
            // "Shot.jpeg" is taken, "Shot1.jpeg" is tried; if that is taken too, the '1' is
            // stripped and "Shot2.jpeg" is tried. An all-digit name such as "123" keeps only its
            // first character, followed by the counter.
            while (System.IO.File.Exists(fileName))
            {
                string file = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                string extension = file.Substring(file.LastIndexOf("."));
                file = file.Substring(0, file.LastIndexOf("."));
                
                //Remove numbers.
                int i = 1;
                for (; file.Length - i > 0 && Char.IsDigit(Convert.ToChar(file.Substring(file.Length - i, 1))); i++)
                { }
                
                //Ensure that at least one character is in the string.
                int counter = Math.Max(1, file.Length - i + 1);

                file = file.Substring(0, counter) + Convert.ToString(iVal);
                fileName = directory + file + extension;
                iVal++;
            }

            // The dialog is given the name without its extension, leaving the extension to the
            // dialog.
            string title = fileName.Substring(0, fileName.LastIndexOf("."));
			saveFileDialog.FileName = title;

			//Modal
            saveFileDialog.ShowDialog(this);
			rm.ReleaseAllResources();
        }
		#endregion
		#endregion

        #region FileEMail_Click
        private void FileEMail_Click(object sender, System.EventArgs e)
        {
            SendEMail();
        }

        /// <summary>
        /// Renders the captured image and strokes into a white bitmap and saves it as a JPEG in the
        /// TEMP folder under a name from the resources. It then disables both mail controls and
        /// opens the mail form modelessly. A failed save is reported and logged, but the mail form
        /// still opens.
        /// </summary>
        void SendEMail()
        {
            #region Introduction
            Bitmap output = new Bitmap(this.inkPicture1.Width, this.inkPicture1.Height);

            using (Graphics screenGraphics = Graphics.FromImage(output))
            {
                screenGraphics.Clear(Color.White);

                if (this.inkPicture1.Image != null)
                {
                    // Source and destination rectangles are both the canvas client area, so the
                    // capture is copied pixel for pixel without scaling.
                    screenGraphics.DrawImage(this.inkPicture1.Image, this.inkPicture1.ClientRectangle, this.inkPicture1.ClientRectangle,
                        GraphicsUnit.Pixel);
                }

                // Strokes are drawn on top through the canvas renderer, which converts ink space
                // to pixels the same way the canvas displays them.
                this.inkPicture1.Renderer.Draw(screenGraphics, this.inkPicture1.Ink.Strokes);
            }
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());

            //default status to message
            statusBarPanel1.Text = rm.GetString("STRING_EMAIL_STATUS");
            #endregion

            #region Implementation
            try
            {
            	strSaveFileName = strSaveFileName.Trim();
				m_FileSave = System.Environment.GetEnvironmentVariable("TEMP") + Path.DirectorySeparatorChar + rm.GetString("STRING_EMAIL_FILENAME");
				m_FileSave = m_FileSave.Trim();
                // If it has the correct extention for new files then save the file accordingly.
                if (m_FileSave.ToLower().EndsWith(".jpeg"))
                {
                    output.Save(m_FileSave, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
            }
            catch (Exception ex)
            {
				System.Windows.Forms.MessageBox.Show("Error sending an email: " + ex.Message,
					rm.GetString("STRING_SAVE_IMAGE"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Stop);
                ArchestrA.Diagnostics.Logger.LogError("Error sending an email: " + ex.ToString());
            }
            #endregion
			rm.ReleaseAllResources();

			// Because the controls are static, code outside this instance can enable them again.
			m_SendMail.Enabled = false;
			FileEMail.Enabled = false;

			//disable the send mail controls and open sendmail form
			SendMail sendMailForm = new SendMail();
			sendMailForm.Show();
        }
        #endregion

        #region FilePrint_Click
        private void FilePrint_Click(object sender, System.EventArgs e)
        {
			PrintImage();
        }

		/// <summary>
		/// Resets the paging state that OnPrintPage depends on and renders the image and strokes
		/// into m_image. It prints through a new PrintDocument only if the print dialog returns OK.
		/// Any exception, including from the dialog or the printer, is shown and logged.
		/// </summary>
		private void PrintImage()
		{
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
			
			try
			{
				//default status to "Printing picture..."
				statusBarPanel1.Text = rm.GetString("STRING_PRINT_STATUS");
				// These must be zero before each job, because OnPrintPage treats cnt == 0 as the
				// first page and builds on i, j, dX and dY.
				dX = 0;
				dY = 0;
				page = 0;
				cnt = 0;
				i = 0;
				j = 0;

                // OnPrintPage reads this bitmap from m_image; opening a pen-size menu replaces
                // that field.
                m_image = new System.Drawing.Bitmap(this.inkPicture1.Width, this.inkPicture1.Height);
                using (Graphics screenGraphics = Graphics.FromImage(m_image))
                {
                    screenGraphics.Clear(Color.White);

                    if (this.inkPicture1.Image != null)
                    {
                        screenGraphics.DrawImage(this.inkPicture1.Image, this.inkPicture1.ClientRectangle, this.inkPicture1.ClientRectangle,
                            GraphicsUnit.Pixel);
                    }

                    this.inkPicture1.Renderer.Draw(screenGraphics, this.inkPicture1.Ink.Strokes);
                }

				try
				{
					//Prepare the default printing file name
					PrintDocument printDoc = new PrintDocument();
					printDialog1.Document = printDoc;
					// The shared page settings become the document default for every page.
					printDoc.DefaultPageSettings = pgSettings;		//settings for the whole document
					int height = pgSettings.PaperSize.Height;		//PRINTER PAPER HEIGHT (PORTRAIT)
                    int width = pgSettings.PaperSize.Width;			//PRINTER PAPER WIDTH (PORTRAIT)
					printDoc.DocumentName = rm.GetString("STRING_PRINTFILE_NAME");

                    // PrintPage is raised for each page until HasMorePages is false;
                    // QueryPageSettings runs before each page.
                    printDoc.PrintPage += new PrintPageEventHandler(this.OnPrintPage);
                    printDoc.QueryPageSettings += new QueryPageSettingsEventHandler(this.OnQueryPageSettings);

                    if (printDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // Print returns after the last page, once OnPrintPage stops asking for
                        // more.
                        printDoc.Print();
                    }
				}
				finally
				{
					rm.ReleaseAllResources();
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Error printing an image: " + ex.Message,
					rm.GetString("STRING_PRINTFILE_NAME"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
                ArchestrA.Diagnostics.Logger.LogError("Error printing an image: " + ex.ToString());
			}
		}
		#endregion

        #region EditCut_Click
		/// <summary>
		/// With strokes selected, moves them to the clipboard in cut mode, which also removes them
		/// from the ink, then clears the selection and repaints. inkCopied keeps the strokes so a
		/// later paste can tell it is a repeat.
		/// </summary>
		private void Cut()
		{
			if(inkPicture1.Selection.Count > 0)
			{
				inkCopied = inkPicture1.Selection;
				inkPicture1.Ink.ClipboardCopy(inkPicture1.Selection, Microsoft.Ink.InkClipboardFormats.CopyMask, Microsoft.Ink.InkClipboardModes.Cut);
                this.inkPicture1.Selection = this.inkPicture1.Ink.CreateStrokes();
				inkPicture1.Invalidate();
			}
			UpdateEditMenu();
		}
		#endregion

        #region EditCopy_Click
		/// <summary>
		/// Puts the selected strokes on the clipboard without changing the ink; with nothing
		/// selected, only the edit menu is refreshed.
		/// </summary>
		private void Copy()
		{
			if(inkPicture1.Selection.Count > 0)
			{
				inkCopied = inkPicture1.Selection;
				inkPicture1.Ink.ClipboardCopy(inkPicture1.Selection, Microsoft.Ink.InkClipboardFormats.CopyMask, Microsoft.Ink.InkClipboardModes.Copy);
			}
			UpdateEditMenu();
		}
		#endregion

        #region EditPaste_Click
        /// <summary>
        /// Switches to lasso so the pasted strokes come in selected. With a selection present, a
        /// repeat paste (selection at the last paste point, or where the copied strokes sit) is
        /// offset; otherwise the selection is deleted and the paste replaces it. Afterwards a
        /// snapshot without the pasted strokes goes on the undo stack.
        /// </summary>
        [UIPermission(SecurityAction.Assert, Clipboard=UIPermissionClipboard.AllClipboard)]
        private void Paste()
        {
			if (Mode != InTouchToolBarMode.Lasso)
			{
				//if we are not in lasso mode, then change to it
				Mode = InTouchToolBarMode.Lasso;
			}
			if (Clipboard.ContainsData("Ink Serialized Format"))
			{
				Point pt = new Point(0,0);
				if(inkPicture1.Selection.Count > 0)
				{
					//this code is necessary for multiple pastes i.e. if there is a selection of
					//ink currently and we paste we also need to update ptOld before using it
					pt = inkPicture1.Selection.GetBoundingBox().Location;
					int w = inkPicture1.Selection.GetBoundingBox().Width;
					int h = inkPicture1.Selection.GetBoundingBox().Height;

					// max ends up as the smaller of the selection's width and height.
					int max;

					if (w < h)
						max = w;
					else
						max = h;

					// A repeat paste is offset right by the smaller side and down by 200 from the
					// selection. A selection at (1000, 2000) sized 3000 by 800 gives a paste point
					// of (1800, 2200), which is remembered in ptOld.
					if (inkCopied != null && (inkCopied.GetBoundingBox().Location == pt || (ptOld == pt)))
					{
                        ptOld.X = pt.X + max;
                        ptOld.Y = pt.Y + 200;

                        pt = ptOld;
					}
					else
					{
						//get rid of this selection of ink, now
						inkPicture1.Ink.DeleteStrokes(inkPicture1.Selection);
						inkPicture1.Selection = inkPicture1.Ink.CreateStrokes();
					}
				}
				// ClipboardPaste returns the new strokes, which become the selection and the new
				// inkCopied.
				inkPicture1.Selection = inkPicture1.Ink.ClipboardPaste(pt);
				inkCopied = inkPicture1.Selection;
				this.inkPicture1.Invalidate();
				UpdateEditMenu();
				// The local cnt hides the paging field of the same name. With 10 strokes before
				// and 3 pasted, cnt is 13 and the loop deletes indexes 12, 11 and 10 from the
				// copy; each index is still valid after the previous deletion.
				Microsoft.Ink.Ink undoInk = this.inkPicture1.Ink.Clone();
				int cnt = inkPicture1.Ink.Strokes.Count;
				// The pasted strokes are the last ones, and the undo copy leaves out all of them.
				for (int k = 1; k <= inkCopied.Count; k++)
					undoInk.DeleteStroke(undoInk.Strokes[cnt-k]);
				m_stackUndo.Push(undoInk);
				// A paste starts a new history branch, so redo is cleared.
				m_stackRedo.Clear();
				UpdateUndoRedoItems();
				// Remembering the paste point lets the next paste recognise a repeat.
				ptOld = pt;
			}
        }
		#endregion

        #region HelpAbout_Click
        /// <summary>
        /// The About box is modal and is disposed once it closes.
        /// </summary>
        private void HelpAbout_Click(object sender, System.EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog();
			about.Dispose();
        }
		#endregion


		#region MouseOver_Routines
		/// <summary>
		/// Menu Select fires when an item is highlighted, before any click. These handlers load the
		/// item's help string from the resources into the status bar and release the resource set.
		/// </summary>
		private void FileSave_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_FILE_SAVE");
			rm.ReleaseAllResources();
        }

        private void FileEMail_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_FILE_EMAIL");
			rm.ReleaseAllResources();
        }

        private void FilePrint_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_FILE_PRINT");
			rm.ReleaseAllResources();
        }

        private void FileExit_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_FILE_EXIT");
			rm.ReleaseAllResources();
        }

        private void EditUndo_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_EDIT_UNDO");
			rm.ReleaseAllResources();
        }

        private void EditRedo_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_EDIT_REDO");
            
			rm.ReleaseAllResources();
        }

        private void EditClear_Select(object sender, System.EventArgs e)
        {
        	System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            
			rm.ReleaseAllResources();
        }

        private void EditClearAll_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_EDIT_CLEAR_TIP");
        }

        private void EditClearSelection_Select(object sender, System.EventArgs e)
        {
            statusBarPanel1.Text = "";
        }

        private void EditCut_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_EDIT_CUT");
			rm.ReleaseAllResources();
        }

        private void EditCopy_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_EDIT_COPY");
			rm.ReleaseAllResources();
        }

        private void EditPaste_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_EDIT_PASTE");
			rm.ReleaseAllResources();
        }

        private void tbarmnuColorItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENCOLOR");
			rm.ReleaseAllResources();
        }

        private void tbarmnuPenSize1ptItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENSIZE1PT");
			rm.ReleaseAllResources();
        }

        private void tbarmnuPenSize2ptItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENSIZE2PT");
			rm.ReleaseAllResources();
        }

        private void tbarmnuPenSize3ptItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENSIZE3PT");
			rm.ReleaseAllResources();
        }

        private void tbarmnuPenSize4ptItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENSIZE4PT");
			rm.ReleaseAllResources();
        }

        private void tbarmnuPenSize5ptItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENSIZE5PT");
			rm.ReleaseAllResources();
        }

        private void tbarmnuPenBallTipItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENTIPBALL");
			rm.ReleaseAllResources();
        }

        private void tbarmnuPenRectangleTipItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENTIPRECTANGLE");
			rm.ReleaseAllResources();
        }

        private void tbarmnuTransparencyItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENTRANSPARENCY");
			rm.ReleaseAllResources();
        }

        private void tbarmnuHilighterColorItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_HILIGHTERCOLOR");
			rm.ReleaseAllResources();
        }

        private void tbarmnuHilighterTransparency_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_HILIGHTERTRANSPARENCY");
			rm.ReleaseAllResources();
        }

        private void tbarmnuEraserStrokeItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_ERASERMODESTROKE");
			rm.ReleaseAllResources();
        }

        private void tbarmnuEraserPointItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_ERASERMODEPOINT");
			rm.ReleaseAllResources();
        }

        private void tbarmnuEraserSmallSizeItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_ERASERSIZESMALL");
			rm.ReleaseAllResources();
        }

        private void tbarmnuEraserMediumSizeItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_ERASERSIZEMEDIUM");
			rm.ReleaseAllResources();
        }

        private void tbarmnuEraserLargeSizeItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_ERASERSIZELARGE");
			rm.ReleaseAllResources();
        }

        private void tbarLassoMenu_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_LASSO");
			rm.ReleaseAllResources();
        }

        private void RestoreDefaults_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_RESTOREDEFAULTS");
			rm.ReleaseAllResources();
        }

        private void HelpAbout_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_HELP_ABOUT");
			rm.ReleaseAllResources();
        }

        /// <summary>
        /// Shows the help string of the toolbar button under the mouse. Each button's rectangle is
        /// copied into the Win32 rectangle struct and tested with PtInRect, which counts the left
        /// and top edges as inside and the right and bottom edges as outside. Separators are not
        /// tested, and when the pointer is over no button the status text is left unchanged.
        /// </summary>
        private void toolBar1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            ArchestrA.Diagnostics.Logger.LogTrace("In toolBar1_MouseMove()");
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
			// The mouse position travels in a SIZE struct, with cx as x and cy as y, which is the
			// form PtInRect is handed.
			SIZE point;
			point.cx = e.X;
			point.cy = e.Y;

			//save
			System.Drawing.Rectangle rect = m_Save.Rectangle;
			Rect rectLocation;
			rectLocation.left = rect.Left;
			rectLocation.top = rect.Top;
			rectLocation.bottom = rect.Bottom;
			rectLocation.right = rect.Right;

            if (AnnotateUser32.WrapperPtInRect(ref rectLocation, point))
			{
                statusBarPanel1.Text = rm.GetString("STRING_SAVE_STATUS");
			}

			//send mail
			rect = m_SendMail.Rectangle;
			rectLocation.left = rect.Left;
			rectLocation.top = rect.Top;
			rectLocation.bottom = rect.Bottom;
			rectLocation.right = rect.Right;

            if (AnnotateUser32.WrapperPtInRect(ref rectLocation, point))
			{
                statusBarPanel1.Text = rm.GetString("STRING_EMAIL_STATUS");
			}

			//print
			rect = m_Print.Rectangle;
			rectLocation.left = rect.Left;
			rectLocation.top = rect.Top;
			rectLocation.bottom = rect.Bottom;
			rectLocation.right = rect.Right;

            if (AnnotateUser32.WrapperPtInRect(ref rectLocation, point))
			{
                statusBarPanel1.Text = rm.GetString("STRING_PRINT_STATUS");
			}

			//cut
			rect = m_Cut.Rectangle;
			rectLocation.left = rect.Left;
			rectLocation.top = rect.Top;
			rectLocation.bottom = rect.Bottom;
			rectLocation.right = rect.Right;

            if (AnnotateUser32.WrapperPtInRect(ref rectLocation, point))
			{
				statusBarPanel1.Text = rm.GetString("STRING_EDIT_CUT");
			}

			//copy
			rect = m_Copy.Rectangle;
			rectLocation.left = rect.Left;
			rectLocation.top = rect.Top;
			rectLocation.bottom = rect.Bottom;
			rectLocation.right = rect.Right;

            if (AnnotateUser32.WrapperPtInRect(ref rectLocation, point))
			{
                statusBarPanel1.Text = rm.GetString("STRING_EDIT_COPY");
			}

			//paste
			rect = m_Paste.Rectangle;
			rectLocation.left = rect.Left;
			rectLocation.top = rect.Top;
			rectLocation.bottom = rect.Bottom;
			rectLocation.right = rect.Right;

            if (AnnotateUser32.WrapperPtInRect(ref rectLocation, point))
			{
                statusBarPanel1.Text = rm.GetString("STRING_EDIT_PASTE");
			}

			//Pen
			rect = m_PenBtn.Rectangle;
			rectLocation.left = rect.Left;
			rectLocation.top = rect.Top;
			rectLocation.bottom = rect.Bottom;
			rectLocation.right = rect.Right;

            if (AnnotateUser32.WrapperPtInRect(ref rectLocation, point))
			{
                statusBarPanel1.Text = rm.GetString("STRING_TOOLBAR_PEN");
			}

			//Highlighter
			rect = m_HilighterBtn.Rectangle;
			rectLocation.left = rect.Left;
			rectLocation.top = rect.Top;
			rectLocation.bottom = rect.Bottom;
			rectLocation.right = rect.Right;

            if (AnnotateUser32.WrapperPtInRect(ref rectLocation, point))
			{
                statusBarPanel1.Text = rm.GetString("STRING_TOOLBAR_HILIGHTER");
			}

			//Eraser
			rect = m_EraserBtn.Rectangle;
			rectLocation.left = rect.Left;
			rectLocation.top = rect.Top;
			rectLocation.bottom = rect.Bottom;
			rectLocation.right = rect.Right;

            if (AnnotateUser32.WrapperPtInRect(ref rectLocation, point))
			{
                statusBarPanel1.Text = rm.GetString("STRING_TOOLBAR_ERASER");
			}

			//Lasso
			rect = m_LassoBtn.Rectangle;
			rectLocation.left = rect.Left;
			rectLocation.top = rect.Top;
			rectLocation.bottom = rect.Bottom;
			rectLocation.right = rect.Right;

            if (AnnotateUser32.WrapperPtInRect(ref rectLocation, point))
			{
				statusBarPanel1.Text = rm.GetString("STRING_TOOLS_LASSO");
			}

			rm.ReleaseAllResources();
		}


        /// <summary>
        /// The context-menu Select handlers below show the same strings as their Tools menu twins.
        /// </summary>
        private void mnuColorItem_Select(object sender, System.EventArgs e)
        {

			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENCOLOR");
			rm.ReleaseAllResources();
        }

        private void mnuPenSize1ptItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENSIZE1PT");
			rm.ReleaseAllResources();
        }

        private void mnuPenSize2ptItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENSIZE2PT");
			rm.ReleaseAllResources();
        }

        private void mnuPenSize3ptItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENSIZE3PT");
			rm.ReleaseAllResources();
        }

        private void mnuPenSize4ptItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENSIZE4PT");
			rm.ReleaseAllResources();
        }

        private void mnuPenSize5ptItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENSIZE5PT");
			rm.ReleaseAllResources();
        }

        private void mnuPenBallTipItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENTIPBALL");
			rm.ReleaseAllResources();
        }

        private void mnuPenRectangleTipItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENTIPRECTANGLE");
			rm.ReleaseAllResources();
        }

        private void mnuTransparencyItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_PENTRANSPARENCY");
			rm.ReleaseAllResources();
        }

        private void mnuHilighterColorItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_HILIGHTERCOLOR");
			rm.ReleaseAllResources();
        }

        private void mnuHilighterTransparency_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_HILIGHTERTRANSPARENCY");
			rm.ReleaseAllResources();
        }

        private void mnuEraserStrokeItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_ERASERMODESTROKE");
			rm.ReleaseAllResources();
        }

        private void mnuEraserPointItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_ERASERMODEPOINT");
			rm.ReleaseAllResources();
        }

        private void mnuEraserSmallSizeItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_ERASERSIZESMALL");
			rm.ReleaseAllResources();
        }

        private void mnuEraserMediumSizeItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_ERASERSIZEMEDIUM");
			rm.ReleaseAllResources();
        }

        private void mnuEraserLargeSizeItem_Select(object sender, System.EventArgs e)
        {
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            statusBarPanel1.Text = rm.GetString("STRING_TOOLS_ERASERSIZELARGE");
			rm.ReleaseAllResources();
        }
        #endregion
        #region UI event forwarding methods - maps menu and button clicks to clipboard actions
        private void EditCopy_Click(object sender, System.EventArgs e)
        {
			Copy();
        }

        private void EditCut_Click(object sender, System.EventArgs e)
        {
			Cut();
        }

        #region UpdateUndoRedoItems
        /// <summary>
        /// Undo and Redo follow their stack counts, and Clear follows whether the canvas has any
        /// strokes; call this after anything that changes those.
        /// </summary>
        void UpdateUndoRedoItems()
        {
            this.EditUndo.Enabled = m_stackUndo.Count > 0;
            this.EditRedo.Enabled = m_stackRedo.Count > 0;
            this.EditClear.Enabled = this.inkPicture1.Ink.Strokes.Count > 0;
        }
        #endregion

        #region ReplaceInk
        /// <summary>
        /// Swaps the canvas Ink and returns the old one for the other stack. The ink library
        /// requires collection to be off while the Ink is replaced, hence the disable and enable
        /// around the assignment.
        /// </summary>
        Microsoft.Ink.Ink ReplaceInk(Microsoft.Ink.Ink inkNew)
        {
			// remember current Ink data (to return to caller)
			Microsoft.Ink.Ink inkOld = this.inkPicture1.Ink;

			// disable ink collection
			this.inkPicture1.InkEnabled = false;

			// set new data
			this.inkPicture1.Ink = inkNew;

			// enable ink collection
			this.inkPicture1.InkEnabled = true;

			// repaint control
			this.inkPicture1.Invalidate();

			// return old Ink data
			return inkOld;
        }
        #endregion

        private void EditPaste_Click(object sender, System.EventArgs e)
        {
			Paste();
        }
        #endregion

        #region Events
        /// <summary>
        /// For each stroke collected outside lasso mode, a copy of the ink minus the newest stroke
        /// goes on the undo stack. The code takes the last stroke in the collection as the one just
        /// collected, so the count is at least 1 here.
        /// </summary>
        private void inkPicture1_Stroke(object sender, Microsoft.Ink.InkCollectorStrokeEventArgs e)
        {
			if (Mode != InTouchToolBarMode.Lasso)
			{
				//copy of the ink without the last stroke
				Microsoft.Ink.Ink undoInk = this.inkPicture1.Ink.Clone();
				int cnt = inkPicture1.Ink.Strokes.Count;
				undoInk.DeleteStroke(undoInk.Strokes[cnt-1]);

				// push copy of ink on undo stack
				m_stackUndo.Push(undoInk);

				// clear redo stack
				m_stackRedo.Clear();

				// update undo/redo toolbar buttons
				UpdateUndoRedoItems();

				// save new image in next code block
				m_bSaveImage = false;
			}

			if (Mode == InTouchToolBarMode.Eraser)
			{
				inkPicture1.Refresh();
			}
        }

        /// <summary>
        /// Renders the image and strokes into a new bitmap and writes it in the format named by the
        /// extension. An invalid name or unsupported extension shows a message and sets Cancel,
        /// which keeps the dialog open for another name. A write failure is shown and logged, and
        /// the unsaved flag stays as it was.
        /// </summary>
        private void saveFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
			Bitmap output = new Bitmap(this.inkPicture1.Width, this.inkPicture1.Height);

			// Draw ink strokes into bitmap with background image.
			using (Graphics screenGraphics = Graphics.FromImage(output))
			{
				screenGraphics.Clear(Color.White);

				if (this.inkPicture1.Image != null)
				{
					screenGraphics.DrawImage(this.inkPicture1.Image, this.inkPicture1.ClientRectangle, this.inkPicture1.ClientRectangle,
						GraphicsUnit.Pixel);
				}
				this.inkPicture1.Renderer.Draw(screenGraphics, this.inkPicture1.Ink.Strokes);
			}

			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());
            // Save the file in the current format
            try
            {
                // Get the filename this is the output file
                string fileName = this.saveFileDialog.FileName;
                // Lower-casing is only for the checks; the file is written under the name exactly
                // as chosen, so "Shot.JPG" passes the .jpg test and is saved as "Shot.JPG".
                fileName = fileName.ToLower();

				if (!ValidateFileName(fileName))
				{
					System.Windows.Forms.MessageBox.Show(rm.GetString("MSGBOX_INVALID_FILENAME"),
						rm.GetString("STRING_SAVE_IMAGE"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Stop);
					// cancel the save so that we get a new filename
					e.Cancel = true;
					return;
				}

                if (fileName.EndsWith(".jpg") | fileName.EndsWith(".jpeg") | fileName.EndsWith(".jpe") | fileName.EndsWith(".jfif") )
                {
					strSaveFileName = saveFileDialog.FileName;
                    strSaveFileName = strSaveFileName.Trim();
                    output.Save(strSaveFileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                else
                {
                    if (fileName.EndsWith(".gif"))
                    {
						strSaveFileName= saveFileDialog.FileName;
                        strSaveFileName = strSaveFileName.Trim();
                        output.Save(strSaveFileName, System.Drawing.Imaging.ImageFormat.Gif);
                    }
                    else
                    {
						System.Windows.Forms.MessageBox.Show(rm.GetString("MSGBOX_BAD_EXTENTION"),
							rm.GetString("STRING_SAVE_IMAGE"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Stop);
						// cancel the save so that we get a new filename
                        e.Cancel = true;
						return;
                    }
                }
				// Only reached after a successful write, since the failure paths either return or
				// jump to the catch.
				m_bSaveImage = true;
				m_SaveFlag = true;
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,
					rm.GetString("STRING_SAVE_IMAGE"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Stop);
                ArchestrA.Diagnostics.Logger.LogError(ex.ToString());
			}

			rm.ReleaseAllResources();
		}
        #endregion

        #region Local Methods
        /// <summary>
        /// Conditions for a valid filename.  The filename is parsed from the end to the front.
        /// The file name (first block when parsing from front to back) cannot be blank.  If 
        /// there is a '.' separator, there must be at least a 1 character extension.  In 
        /// addition, the file cannot contain any one of these characters '\' ,'/' ,':' ,'*' ,
        /// '?' ,'"' ,'<' ,'>' ,'|'.
        /// </summary>
        /// <param name="strFilename"></param>
        /// <returns></returns>
        bool ValidateFileName(string strFilename)
        {
			//Get the file name (the first block when parsing from front to back).  If there is
			//a '.' separator, there must be at least a 1 character extension.  In addition, the
			//file cannot contain any one of these characters '\' ,'/' ,':' ,'*' ,'?' ,'"' ,'<' ,
			//'>' ,'|'.
            string line = strFilename.Substring(strFilename.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            // Only the last path component is tested. "shot." is rejected because it ends with a
            // dot, as are an empty name and one starting with a dot, such as ".gif".
            if (line.EndsWith("."))
            {
                return false;
            }
			if (line.Length == 0 || line.StartsWith("."))
            {
                return false;
            }
            // The directory was already split off above, so this catches the rest; "a:b.gif" or
            // "x\y.gif" is rejected.
            char[] invchar = new char[9] { '\\' ,'/' ,':' ,'*' ,'?' ,'"' ,'<' ,'>' ,'|' };
            if (line.IndexOfAny(invchar) != -1)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region cancelButton_Click
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
           	Close();
        }
        #endregion

        #region UpdateCutCopyPaste
        /// <summary>
        /// Only turns cut and copy off; AnnotateWnd_Load calls UpdateEditMenu right after, which
        /// turns them back on if a selection exists.
        /// </summary>
        private void UpdateCutCopyPaste()
        {
            this.m_Cut.Enabled = false;
            this.m_Copy.Enabled = false;
            this.EditCut.Enabled = false;
            this.EditCopy.Enabled = false;
        }
        #endregion

        #region inkPicture1_Painted
        /// <summary>
        /// After each repaint, a non-empty selection enables cut, copy and Clear Selection. This
        /// handler never disables them; MouseUp and UpdateEditMenu do that.
        /// </summary>
        private void inkPicture1_Painted(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (this.inkPicture1.Selection.Count > 0)
            {
                this.m_Cut.Enabled = true;
                this.m_Copy.Enabled = true;
                this.EditCut.Enabled = true;
                this.EditCopy.Enabled = true;
                this.EditClearSelection.Enabled = true;
            }
        }
        #endregion

        #region inkPicture_MouseUp
        /// <summary>
        /// A finished lasso selection is noticed on mouse-up: the selection count turns cut, copy
        /// and Clear Selection on or off.
        /// </summary>
        private void inkPicture1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.inkPicture1.Selection.Count > 0)
            {
                this.m_Cut.Enabled = true;
                this.m_Copy.Enabled = true;
                this.EditCut.Enabled = true;
                this.EditCopy.Enabled = true;
                this.EditClearSelection.Enabled = true;
            }
            else
            {
                this.m_Cut.Enabled = false;
                this.m_Copy.Enabled = false;
                this.EditCut.Enabled = false;
                this.EditCopy.Enabled = false;
                this.EditClearSelection.Enabled = false;
            }
        }
        #endregion
		#region EMailConfig_Click
        /// <summary>
        /// The mail settings dialog is modeless, so annotation can continue while it is open.
        /// </summary>
        void EMailConfig_Click(object sender, System.EventArgs e)
		{
			EMailConfig emailConfigDlg = new EMailConfig();
			emailConfigDlg.Show();
		}
		#endregion

        #region EditClearAll_Click
        /// <summary>
        /// After a Yes, removes every stroke, empties both history stacks, marks the ink saved and
        /// clears the selection. The repaint at the end runs whichever button was chosen.
        /// </summary>
        private void EditClearAll_Click(object sender, System.EventArgs e)
        {
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("AFAnnotateWindow.StringMessage", System.Reflection.Assembly.GetExecutingAssembly());

            DialogResult dialogResult = MessageBox.Show(rm.GetString("STRING_EDIT_CLEAR"),
            rm.GetString("CAPTION_EDIT_CLEAR"),MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            
            if (dialogResult == DialogResult.Yes)
            {
                this.inkPicture1.Ink.DeleteStrokes();

                // redraw the ink data in the control
                this.inkPicture1.Invalidate();
                
                // clear existing undo and redo items
                m_stackUndo.Clear();
                // With both stacks emptied, Clear All cannot be undone.
                m_stackRedo.Clear();
                
                // Enable undo request for method Undo and enable redo request for method Redo.
                UpdateUndoRedoItems();

                // set save image flag
                m_bSaveImage = true;
				this.inkPicture1.Selection = this.inkPicture1.Ink.CreateStrokes();
            }
				        
            rm.ReleaseAllResources();

            this.inkPicture1.Invalidate();
        }
        #endregion

        #region EditClearSelection_Click
        /// <summary>
        /// Deletes the selected strokes; the history stacks are not touched, so UpdateUndoRedoItems
        /// here only refreshes Clear from the remaining stroke count.
        /// </summary>
        private void EditClearSelection_Click(object sender, System.EventArgs e)
        {
            // delete selection
            this.inkPicture1.Ink.DeleteStrokes(this.inkPicture1.Selection);

            // refresh display
            this.inkPicture1.Invalidate();

            // Enable undo request for method Undo and enable redo request for method Redo.
            UpdateUndoRedoItems();

            // set save image flag
            m_bSaveImage = true;

            // clear selection
            this.inkPicture1.Selection = this.inkPicture1.Ink.CreateStrokes();

            // refesh display
            this.inkPicture1.Invalidate();
        }
        #endregion


        #region AnnotateWnd_KeyDown
        /// <summary>
        /// With KeyPreview on, these keys reach the form before the canvas. Escape marks the ink
        /// saved first, so the close goes through without the save prompt. Enter closes and still
        /// prompts when there is unsaved ink.
        /// </summary>
        private void AnnotateWnd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                m_bSaveImage = true;
                Close();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                Close();
            }
        }
        #endregion
		#endregion
	}
}
