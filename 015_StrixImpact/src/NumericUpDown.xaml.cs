/*
 * A colour-channel entry box that keeps its value within 0 to 255. The value changes by typing,
 * with the up and down buttons, or with the mouse wheel. setValue clamps what it writes, and
 * getValue clamps what it reads and writes the corrected value back to the box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace StrixImpact
{
    public partial class NumericUpDown : UserControl
    {
        /// <summary>
        /// 255 is the ceiling that every clamp below uses.
        /// </summary>
        private const int MAX = 255;
        private const int MIN = 0;
        public bool bDoNotTriggerTextChange;

        public NumericUpDown()
        {
            InitializeComponent();            
        }

        public void setColorName(string iColorName)
        {
            TbColorName.Text = iColorName;            
        }

        /// <summary>
        /// Clamps before writing: -3 shows 0, 300 shows 255 and 128 shows 128.
        /// </summary>
        public void setValue(int iValue)
        {
            if (iValue <= 0)
                TbColor.Text = 0.ToString();
            else if (iValue >= MAX)
                TbColor.Text = MAX.ToString();

            else
                TbColor.Text = iValue.ToString();
        }

        /// <summary>
        /// Reads the box, clamps the value, writes the clamped text back and returns it. Text that
        /// isn't a whole number becomes 0. For 300, setValue writes 255, then the MAX branch writes
        /// 255 again and returns 255.
        /// </summary>
        public int getValue()
        {
            int iRGValue;
            bool bIsNumeric = int.TryParse(TbColor.Text, out iRGValue);
            if (!bIsNumeric)
            {
                // Keeps the end of the text in view after the box is rewritten.
                TbColor.ScrollToEnd();
                setValue(0);
                return 0;
            }
            TbColor.ScrollToEnd();
            setValue(iRGValue);

            if (Convert.ToInt32(TbColor.Text) <= 0)
            {
                TbColor.ScrollToEnd();
                setValue(0);
                return 0;
            }
            else if (Convert.ToInt32(TbColor.Text) >= MAX)
            {
                TbColor.ScrollToEnd();
                setValue(MAX);
                return MAX;
            }
            else
                return Convert.ToInt32(TbColor.Text);
        }

        // Event Handler        
        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A positive Delta, with the wheel turned away from the user, adds 1, and any other
            // Delta subtracts 1. Neither step goes past 0 or 255.
            getValue();
            if (e.Delta > 0)
            {
                if (Convert.ToInt32(TbColor.Text) >= MAX)
                    return;
                TbColor.Text = (Convert.ToInt32(TbColor.Text) + 1).ToString();
            }
            else
            {
                if (Convert.ToInt32(TbColor.Text) <= 0)
                    return;
                TbColor.Text = (Convert.ToInt32(TbColor.Text) - 1).ToString();
            }
        }

        /// <summary>
        /// Steps by one and then clamps, so 255 plus one becomes 256 and is set back to 255, and 0
        /// minus one is set back to 0.
        /// </summary>
        public void OnClick(object sender, EventArgs e)
        {
            getValue();
            if (sender == BtnUp)
            {
                TbColor.Text = (Convert.ToInt32(TbColor.Text) + 1).ToString();            
            }
            else if (sender == BtnDown)
            {
                TbColor.Text = (Convert.ToInt32(TbColor.Text) - 1).ToString();
            }
            if (Convert.ToInt32(TbColor.Text) <= 0)
                TbColor.Text = 0.ToString();
            if (Convert.ToInt32(TbColor.Text) >= MAX)
                TbColor.Text = MAX.ToString();
        }
    }
}
