/*
 * Provides a numeric entry limited to 0–255, with up and down buttons and mouse wheel stepping,
 * and keeps the value as text in TbColor. getValue parses and clamps that text and writes it back.
 * Both input handlers call getValue first, so they always step from a valid number.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GladiusII;
using Microsoft.Win32;
using System.Windows.Interop;
using System.Media;
using System.Windows.Threading;

namespace GladiusII
{
    /// <summary>
    /// Interaction logic for NumericUpDown.xaml
    /// </summary>
    public partial class NumericUpDown : UserControl
    {
        /// <summary>
        /// Inclusive bounds; every setter and handler clamps to this range.
        /// </summary>
        private const int MAX = 255;
        private const int MIN = 0;
        public bool bDoNotTriggerTextChange = false;
        public NumericUpDown()
        {
            InitializeComponent();
        }
        public void setColorName(string iColorName)
        {
            this.TbColorName.Text = iColorName;
        }
        /// <summary>
        /// Clamps before writing, for example -5 shows "0" and 300 shows "255".
        /// </summary>
        public void setValue(int iValue)
        {
            if (iValue <= MIN)
            {
                this.TbColor.Text = MIN.ToString();
                return;
            }
            if (iValue >= MAX)
            {
                this.TbColor.Text = MAX.ToString();
                return;
            }
            this.TbColor.Text = iValue.ToString();
        }
        /// <summary>
        /// Text that does not parse, such as "abc", an empty box, or a value beyond the int range,
        /// resets to 0. Otherwise the value is clamped and written back, so "300" becomes "255" and
        /// 255 is returned.
        /// </summary>
        public int getValue()
        {
            int iValue = 0;
            bool result = Int32.TryParse(this.TbColor.Text, out iValue);
            if (result == false)
            {
                // ScrollToEnd keeps the end of the rewritten text visible in the box.
                this.TbColor.ScrollToEnd();
                setValue(MIN);
                return MIN;
            }
            this.TbColor.ScrollToEnd();
            setValue(iValue);
            if (Convert.ToInt32(this.TbColor.Text) <= MIN)
            {
                this.TbColor.ScrollToEnd();
                setValue(MIN);
                return MIN;
            }
            if (Convert.ToInt32(this.TbColor.Text) >= MAX)
            {
                this.TbColor.ScrollToEnd();
                setValue(MAX);
                return MAX;
            }

            return Convert.ToInt32(this.TbColor.Text);
        }
        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Normalizing first means the Convert.ToInt32 calls below cannot fail on bad text. A
            // positive Delta (wheel turned away from the user) adds one, anything else subtracts
            // one, and the value stops at the bounds.
            getValue();
            if (e.Delta > 0)
            {
                if (Convert.ToInt32(this.TbColor.Text) >= MAX)
                {
                    return;
                }
                this.TbColor.Text = (Convert.ToInt32(this.TbColor.Text) + 1).ToString();
            }
            else
            {
                if (Convert.ToInt32(this.TbColor.Text) <= MIN)
                {
                    return;
                }
                this.TbColor.Text = (Convert.ToInt32(this.TbColor.Text) - 1).ToString();
            }
        }
        public void OnClick(object sender, EventArgs e)
        {
            // Steps by one and then clamps, so pressing Up at 255 goes to 256 and is pulled back
            // to 255.
            getValue();
            if ((Button)sender == this.BtnUp)
            {
                this.TbColor.Text = (Convert.ToInt32(this.TbColor.Text) + 1).ToString();
            }
            else if ((Button)sender == this.BtnDown)
            {
                this.TbColor.Text = (Convert.ToInt32(this.TbColor.Text) - 1).ToString();
            }
            if (Convert.ToInt32(this.TbColor.Text) <= MIN)
            {
                this.TbColor.Text = MIN.ToString();
            }
            if (Convert.ToInt32(this.TbColor.Text) >= MAX)
            {
                this.TbColor.Text = MAX.ToString();
            }
        }
    }
}
