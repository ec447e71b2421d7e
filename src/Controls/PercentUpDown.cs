/*
 * A NumericUpDown that checks its text for a whole number from 0 to 100 and records the result in
 * TransparencySettingsDlg.m_bInvalidPercent, which that dialog reads before syncing the slider and
 * before closing.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace AFAnnotateWindow.Controls
{
    internal class PercentUpDown : NumericUpDown
    {
        public PercentUpDown()
        {
            this.LostFocus += new EventHandler(PercentUpDown_LostFocus);
        }
        protected override void UpdateEditText()
        {
            int value;
            // Text such as "150" or "abc" sets the flag and stays on screen as typed; only valid
            // text is rewritten from Value.
            if (!int.TryParse(Text, out value) || value < 0 || value > 100)
            {
                TransparencySettingsDlg.m_bInvalidPercent = true;
            }
            else
            {
                TransparencySettingsDlg.m_bInvalidPercent = false;
                Text = this.Value.ToString(CultureInfo.CurrentUICulture);
            }
        }

        void PercentUpDown_LostFocus(object sender, EventArgs e)
        {
            int value;
            if (!int.TryParse(Text, out value) || value < 0 || value > 100)
            {
                TransparencySettingsDlg.m_bInvalidPercent = true;
            }
            else
            {
                TransparencySettingsDlg.m_bInvalidPercent = false;
            }
        }
    }
}
