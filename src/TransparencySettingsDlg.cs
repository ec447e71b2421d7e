/*
 * Edits the Transparency of the ink drawing attributes passed in, through a 0–100 slider and a
 * percent box kept in step with each other, and the caller reads the result through
 * InkDrawingAttributes. Both change handlers write back into the InkPicture's default attributes.
 * While PercentUpDown's static flag marks invalid typed text, the handlers do nothing and Closing
 * refuses to close unless Cancel cleared the flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using Microsoft.Ink;
using AFAnnotateWindow.Controls;

namespace AFAnnotateWindow
{
	/// <summary>
	/// Summary description for TransparencySettingsDlg.
	/// </summary>
	internal class TransparencySettingsDlg : System.Windows.Forms.Form
	{
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button m_cancelBtn;
        private System.Windows.Forms.Button m_okBtn;
        private System.Windows.Forms.TrackBar m_transparencyBar;
        private PercentUpDown m_percentUpDown;
        private PictureBox iconTransparency;
        private Label m_transpLabel;
        private InkPicture inkPicture;

		/// <summary>
		/// InitializeComponent must run first so inkPicture exists before the attributes are
		/// assigned; Settings_Load later reads Transparency from them.
		/// </summary>
		public TransparencySettingsDlg(DrawingAttributes da)
		{
			InitializeComponent();
            InitializeCustomControls();

			inkPicture.DefaultDrawingAttributes = da;
            this.Closing += new CancelEventHandler(TransparencySettingsDlg_Closing);
		}

        /// <summary>
        /// Static, so one value is shared by every dialog and PercentUpDown and carries over from
        /// one dialog to the next; true means the percent box holds text outside 0–100.
        /// </summary>
        public static bool m_bInvalidPercent = false;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(TransparencySettingsDlg));
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.m_transparencyBar = new System.Windows.Forms.TrackBar();
            this.m_cancelBtn = new System.Windows.Forms.Button();
            this.m_okBtn = new System.Windows.Forms.Button();
            this.iconTransparency = new System.Windows.Forms.PictureBox();
            this.m_transpLabel = new System.Windows.Forms.Label();
            this.inkPicture = new Microsoft.Ink.InkPicture();
            ((System.ComponentModel.ISupportInitialize)(this.m_transparencyBar)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // m_transparencyBar
            // 
            this.m_transparencyBar.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_transparencyBar, "m_transparencyBar");
            this.m_transparencyBar.LargeChange = 10;
            this.m_transparencyBar.Maximum = 100;
            this.m_transparencyBar.Name = "m_transparencyBar";
            this.m_transparencyBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.m_transparencyBar.ValueChanged += new System.EventHandler(this.TransparencyBar_ValueChanged);
            // 
            // m_cancelBtn
            // 
            resources.ApplyResources(this.m_cancelBtn, "m_cancelBtn");
            this.m_cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelBtn.Name = "m_cancelBtn";
            this.m_cancelBtn.Click += new System.EventHandler(this.m_cancelBtn_Click);
            // 
            // m_okBtn
            // 
            resources.ApplyResources(this.m_okBtn, "m_okBtn");
            this.m_okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okBtn.Name = "m_okBtn";
            this.m_okBtn.Click += new System.EventHandler(this.m_okBtn_Click);
            // 
            // iconTransparency
            // 
            resources.ApplyResources(this.iconTransparency, "iconTransparency");
            this.iconTransparency.BackColor = System.Drawing.Color.Transparent;
            this.iconTransparency.Name = "iconTransparency";
            this.iconTransparency.TabStop = false;
            // 
            // m_transpLabel
            // 
            this.m_transpLabel.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_transpLabel, "m_transpLabel");
            this.m_transpLabel.Name = "m_transpLabel";
            // 
            // inkPicture
            // 
            resources.ApplyResources(this.inkPicture, "inkPicture");
            this.inkPicture.BackColor = System.Drawing.SystemColors.Control;
            this.inkPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.inkPicture.MarginX = -2147483648;
            this.inkPicture.MarginY = -2147483648;
            this.inkPicture.Name = "inkPicture";
            // 
            // TransparencySettingsDlg
            // 
            this.AcceptButton = this.m_okBtn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.CancelButton = this.m_cancelBtn;
            this.Controls.Add(this.m_transpLabel);
            this.Controls.Add(this.iconTransparency);
            this.Controls.Add(this.m_transparencyBar);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.m_cancelBtn);
            this.Controls.Add(this.m_okBtn);
            this.Controls.Add(this.inkPicture);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransparencySettingsDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Settings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_transparencyBar)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The percent box is built here, outside the designer method; its ValueChanged moves the
        /// slider and its Leave commits typed text.
        /// </summary>
        private void InitializeCustomControls()
        {
            // Percent Up Down
            this.m_percentUpDown = new PercentUpDown();
            this.m_percentUpDown.BorderStyle = BorderStyle.FixedSingle;
            this.m_percentUpDown.Location = new System.Drawing.Point(263, 37);
            this.m_percentUpDown.Name = "m_percentUpDown";
            this.m_percentUpDown.Size = new System.Drawing.Size(75, 20);
            this.m_percentUpDown.TabIndex = 2;
            this.m_percentUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_percentUpDown.ValueChanged += new System.EventHandler(PercentUpDown_ValueChanged);
            this.m_percentUpDown.Leave += new System.EventHandler(UpDown_Leave);
            this.Controls.Add(this.m_percentUpDown);
        }

		#region public members

		/// <summary>
        /// Gets the current Drawing Attributes of the selected pen.
		/// </summary>
		public DrawingAttributes InkDrawingAttributes
		{
			get
			{
				return inkPicture.DefaultDrawingAttributes;
			}
		}
		#endregion
 
		#region private members

        [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.Assert, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
        private void Settings_Load(object sender, System.EventArgs e)
		{
			m_transparencyBar.Focus();
			// Scales the 0–255 Transparency to 0–100: 128 gives 50.196, rounded to 50; the slider
			// change then writes Convert.ToByte(127.5) = 128 back.
			m_transparencyBar.Value = (int) System.Math.Round(InkDrawingAttributes.Transparency*(100.0/255.0),0);
		}

		private void TransparencyBar_ValueChanged(object sender, System.EventArgs e)
		{
            if (m_bInvalidPercent == false)
            {
                // Decimal keeps the fraction until conversion: slider 30 gives percent 30 and
                // Transparency 255 × 0.3 = 76.5, rounded to 76. Setting the percent sets the
                // slider to the value it already has, so no second ValueChanged follows.
                decimal num = m_transparencyBar.Value - m_transparencyBar.Minimum;
                decimal den = m_transparencyBar.Maximum - m_transparencyBar.Minimum;

                m_percentUpDown.Value = System.Convert.ToInt32(100m * num / den);
                inkPicture.DefaultDrawingAttributes.Transparency = System.Convert.ToByte(255m * (num / den));
            }
		}

        private void UpDown_Leave(System.Object sender, System.EventArgs e)
        {
            NumericUpDown UpDown = (NumericUpDown)sender;
            // Reading Value commits text the user typed, so assigning it back makes the edit take
            // effect when focus leaves.
            UpDown.Value = UpDown.Value;
        }

        private void PercentUpDown_ValueChanged(System.Object sender, System.EventArgs e)
        {
            if (m_bInvalidPercent == false)
            {
                // Maps the percent onto the slider range: 45 gives Minimum + 0.45 × 100 = 45.
                decimal currVal = m_percentUpDown.Value / 100m;
                int diff = (m_transparencyBar.Maximum - m_transparencyBar.Minimum);

                m_transparencyBar.Value = System.Convert.ToInt32(m_transparencyBar.Minimum + (currVal * diff));
            }
        }

        [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.Assert, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
        private void TransparencySettingsDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs for OK and the title-bar close alike; with the flag set it shows the range
            // message, refocuses the percent box and cancels the close.
            if (m_bInvalidPercent == true)
            {
                ResourceManager stringManager = new ResourceManager("AFAnnotateWindow.StringMessage", Assembly.GetExecutingAssembly());

                System.Windows.Forms.MessageBox.Show(
                    stringManager.GetString("TRANSPARANCY_INVALID_RANGE"),
                    stringManager.GetString("TRANSPARANCY_INVALID_CAPTION"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Asterisk);

                stringManager.ReleaseAllResources();

                m_percentUpDown.Focus();
                e.Cancel = true;
            }
        }

        [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.Assert, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
        private void m_okBtn_Click(object sender, System.EventArgs e)
        {
            // The button's DialogResult still starts the close, which Closing then refuses.
            if (m_bInvalidPercent == true)
            {
                m_percentUpDown.Focus();
            }
            
            // Required for autostart to work; Because PercentUpDown LostFocus function not called before Closing the form.
            if (m_bInvalidPercent == false)
            {
                // Commits typed text and updates m_bInvalidPercent before Closing checks it. The
                // first valid percent after a refused one raised ValueChanged before PercentUpDown
                // cleared the flag, so the slider (and the transparency) is moved to the committed
                // percent here.
                m_percentUpDown.Value = m_percentUpDown.Value;
                PercentUpDown_ValueChanged(m_percentUpDown, EventArgs.Empty);
            }
        }

        private void m_cancelBtn_Click(object sender, System.EventArgs e)
        {
            // Cleared first so Closing lets the dialog close even with invalid text in the percent
            // box.
            m_bInvalidPercent = false;
            Close();
        }
		#endregion
	}
}
