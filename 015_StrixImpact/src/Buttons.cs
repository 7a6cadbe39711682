/*
 * Maps six mouse buttons to functions and keeps the choices in sync between the on-screen panels,
 * a per-button settings section ("Button 1" to "Button 6") and the device. The constructor builds
 * six hidden KeyAssignment panels. Each time the control becomes visible, LoadConfigData fills the
 * key-code record and the panels from the settings, and CreateLabelButton numbers the label
 * buttons and rewrites their captions. Clicking a label opens that button's panel, unless it is
 * the last one still on mouse function 0, in which case a Left_Warning dialog is shown instead.
 * Save first returns the device to its default mapping, then writes each button's choice to the
 * settings and the device. The panels must exist before any load or check runs, since every later
 * step reads or sets their combo boxes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace StrixImpact
{
	/// <summary>
	/// Buttons.xaml 的互動邏輯
	/// </summary>
	public partial class Buttons : UserControl
	{
        /// <summary>
        /// Native debug-output call; every exception caught in this class is reported only through
        /// it, with a tag naming the class and handler.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString([In]string message);

        private const int NUMBER_OF_TOP_BUTTONS = 6;
        private const int NUMBER_OF_SIDE_BUTTONS = 0;

        /// <summary>
        /// Current code for each of the six buttons, read by the Check methods to pick captions and
        /// combo selections. It stays null until LoadConfigData runs, so any method that reads it
        /// needs that call first.
        /// </summary>
        private KeyCode m_keyCode;
        /// <summary>
        /// Shared instance. The constructor overwrites it too, so the most recently constructed
        /// control is the one returned, not only one built here.
        /// </summary>
        private static Buttons m_instance;

        /// <summary>
        /// Returns the shared control and creates it on first use. Construction builds the panels
        /// but loads no settings.
        /// </summary>
        static public Buttons getInstance()
        {
            if (null == m_instance)
            {
                m_instance = new Buttons();
            }
            
            return m_instance;
        }

        /// <summary>
        /// Number of panels whose mouse-function combo is at index 0. It is recounted by
        /// CountKALeftNum on every label click.
        /// </summary>
        private int iLeftCount;
        /// <summary>
        /// When false, the clicked button is the only one left at mouse-function index 0, so its
        /// panel is not opened.
        /// </summary>
        private bool LSelectchange = true;
        /// <summary>
        /// Panel for each button: index i belongs to settings section "Button i+1" and to label
        /// buttons Big/Small i+1. The fixed length of 6 bounds every loop over buttons.
        /// </summary>
        public KeyAssignment[] keyAssignment = new KeyAssignment[6];

        public Buttons()
        {
            try
            {
                this.InitializeComponent();
                // Registered here so that every later show reloads settings and refreshes
                // captions.
                this.IsVisibleChanged += _IsVisibleChanged;

                // Points the shared instance at this control, so getInstance returns the control
                // that the XAML created rather than building a second one.
                m_instance = this;
                // Must run before any load, because LoadDefaultData and the Check methods index
                // into the panels without a null check.
                CreateKeyAssignment();
                // Save starts disabled. In this file only LoadDefaultUI enables it, and SaveChange
                // disables it again.
                BtnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[StrixImpact][Buttons] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Pushes the stored settings to the device without the page being shown. It refreshes the
        /// key-code record and panel selections first, because SetKeyChange reads both.
        /// </summary>
        public void SetConfigData2Device()
        {
            LoadConfigData();
            SetKeyChange();
        }
        /// <summary>
        /// Rebuilds the key-code record from defaults, then overrides each button whose stored
        /// "code" is not "9999". For example, if "Button 3" code is "9999", the middle entry keeps
        /// the default set by LoadDefaultData, and panel 2 keeps function 0 with mouse index 2.
        /// </summary>
        private void LoadConfigData()
        {
            // A fresh record is created on every load, so codes from an earlier load never carry
            // over.
            m_keyCode = new KeyCode();
            //Left Button
            LoadDefaultData();

            String buffer;
            Int32 t1;

            buffer = IniHelper.getInstance().getConfig("Button 1", "code");
            // The value is parsed before the "9999" check, so a missing or non-numeric value
            // throws here. The caller's catch then ends the whole load at this point.
            t1 = Int32.Parse(buffer);
            if ("9999" != buffer)
            {
                m_keyCode.iLeftButton = t1;
                BtnBigLabelButton1.Content = IniHelper.getInstance().getConfig("Button 1", "display");
                // Restores the function category and mouse-function selection that Save recorded,
                // so the panel matches the stored code.
                keyAssignment[0].CbFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 1", "Function Index"));
                keyAssignment[0].CbMouseFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 1", "Select Index"));
            }

            //Right Button
            buffer = IniHelper.getInstance().getConfig("Button 2", "code");
            t1 = Int32.Parse(buffer);
            if ("9999" != buffer)
            {
                m_keyCode.iRightButton = t1;
                BtnBigLabelButton2.Content = IniHelper.getInstance().getConfig("Button 2", "display");
                keyAssignment[1].CbFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 2", "Function Index"));
                keyAssignment[1].CbMouseFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 2", "Select Index"));
            }

            //Middle Button
            buffer = IniHelper.getInstance().getConfig("Button 3", "code");
            t1 = Int32.Parse(buffer);
            if ("9999" != buffer)
            {
                m_keyCode.iMiddleButton = t1;
                BtnBigLabelButton3.Content = IniHelper.getInstance().getConfig("Button 3", "display");
                keyAssignment[2].CbFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 3", "Function Index"));
                keyAssignment[2].CbMouseFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 3", "Select Index"));
            }

            //Scroll Up
            buffer = IniHelper.getInstance().getConfig("Button 4", "code");
            t1 = Int32.Parse(buffer);
            if ("9999" != buffer)
            {
                m_keyCode.iScrollUp = t1;
                BtnBigLabelButton4.Content = IniHelper.getInstance().getConfig("Button 4", "display");
                keyAssignment[3].CbFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 4", "Function Index"));
                keyAssignment[3].CbMouseFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 4", "Select Index"));
            }

            //Scroll Down
            buffer = IniHelper.getInstance().getConfig("Button 5", "code");
            t1 = Int32.Parse(buffer);
            if ("9999" != buffer)
            {
                m_keyCode.iScrollDown = t1;
                BtnBigLabelButton5.Content = IniHelper.getInstance().getConfig("Button 5", "display");
                keyAssignment[4].CbFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 5", "Function Index"));
                keyAssignment[4].CbMouseFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 5", "Select Index"));
            }
            
            //DPI1 Button
            buffer = IniHelper.getInstance().getConfig("Button 6", "code");
            // The sixth button's code goes into the iDPI1 entry. SetKeyChange later sends it to
            // target 486.
            t1 = Int32.Parse(buffer);
            if ("9999" != buffer)
            {
                m_keyCode.iDPI1 = t1;
                BtnBigLabelButton6.Content = IniHelper.getInstance().getConfig("Button 6", "display");
                keyAssignment[5].CbFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 6", "Function Index"));
                keyAssignment[5].CbMouseFunction.SelectedIndex = Convert.ToInt16(IniHelper.getInstance().getConfig("Button 6", "Select Index"));
            }            
        }
		
        /// <summary>
        /// Creates one panel per button and places all of them on the CvMouseTop canvas, where they
        /// stay hidden until a label click makes one visible.
        /// </summary>
        private void CreateKeyAssignment()        
        {
			for (int i = 0; i < 6; i++) {
				keyAssignment[i] = new KeyAssignment();
				CvMouseTop.Children.Add (keyAssignment [i]);
				keyAssignment [i].Visibility = Visibility.Hidden;
			}
        }

        /// <summary>
        /// Recomputes every caption and selection through the same Check sequence that
        /// CreateLabelButton_Big uses. It relies on the key-code record already being loaded.
        /// </summary>
        public void ChangeMultiLangUI()
        {
            CheckMouseOptions();
            CheckKeyboardOptions();
            CheckMultimediaOptions();
            CheckMacroOptions();
            CheckWindowsShortcutsOptions();
        }

        /// <summary>
        /// Fills the number box in both rows of label buttons. The large-row pass also runs the
        /// Check methods that set the captions.
        /// </summary>
        private void CreateLabelButton()
        {
            CreateLabelButton_Big();
            CreateLabelButton_Small();
        }

        private void CreateLabelButton_Big()
        {
            //Button 1
            BtnBigLabelButton1.ApplyTemplate();
            System.Windows.Controls.TextBox tbTemp = BtnBigLabelButton1.Template.FindName("TbSerialNumber", BtnBigLabelButton1) as System.Windows.Controls.TextBox;
            tbTemp.Text = "1";

            //Button 2
            BtnBigLabelButton2.ApplyTemplate();
            tbTemp = BtnBigLabelButton2.Template.FindName("TbSerialNumber", BtnBigLabelButton2) as System.Windows.Controls.TextBox;
            tbTemp.Text = "2";

            //Button 3
            BtnBigLabelButton3.ApplyTemplate();
            tbTemp = BtnBigLabelButton3.Template.FindName("TbSerialNumber", BtnBigLabelButton3) as System.Windows.Controls.TextBox;
            tbTemp.Text = "3";

            //Button 4
            BtnBigLabelButton4.ApplyTemplate();
            tbTemp = BtnBigLabelButton4.Template.FindName("TbSerialNumber", BtnBigLabelButton4) as System.Windows.Controls.TextBox;
            tbTemp.Text = "4";

            //Button 5
            BtnBigLabelButton5.ApplyTemplate();
            tbTemp = BtnBigLabelButton5.Template.FindName("TbSerialNumber", BtnBigLabelButton5) as System.Windows.Controls.TextBox;
            tbTemp.Text = "5";

            //Button 6
            BtnBigLabelButton6.ApplyTemplate();
            tbTemp = BtnBigLabelButton6.Template.FindName("TbSerialNumber", BtnBigLabelButton6) as System.Windows.Controls.TextBox;
            tbTemp.Text = "6";

            // Order matters: mouse and multimedia codes set captions from the key-code record,
            // then keyboard, macro and shortcut entries from the settings overwrite them. The last
            // three each reset CbFunction from the stored Function Index. As a result, a function
            // set earlier by the multimedia pass does not survive unless the settings agree.
            CheckMouseOptions();
            CheckKeyboardOptions();
            CheckMultimediaOptions();
            CheckMacroOptions();
            CheckWindowsShortcutsOptions();
        }

        /// <summary>
        /// For each entry in the mouse code table, every button whose code equals that entry gets
        /// its localized name as caption, function 0 and mouse index i. A code found nowhere in the
        /// table leaves that button untouched. If a code appears twice in the table, the later
        /// index wins.
        /// </summary>
        private void CheckMouseOptions()
        {
            int length = Define.KeyTable.MOUSE_KEY_CODE.Length;
            for(int i = 0; i < length; i++)
            {
				if (m_keyCode.iLeftButton == Define.KeyTable.MOUSE_KEY_CODE [i])
                {
                    BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[0].CbFunction.SelectedIndex = 0;
                    keyAssignment[0].CbMouseFunction.SelectedIndex = i;
                }
				if (m_keyCode.iRightButton == Define.KeyTable.MOUSE_KEY_CODE [i])
                {
                    BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[1].CbFunction.SelectedIndex = 0;
                    keyAssignment[1].CbMouseFunction.SelectedIndex = i;
                }
				if (m_keyCode.iMiddleButton == Define.KeyTable.MOUSE_KEY_CODE [i])
                {
                    BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[2].CbFunction.SelectedIndex = 0;
                    keyAssignment[2].CbMouseFunction.SelectedIndex = i;
                }
				if (m_keyCode.iScrollUp == Define.KeyTable.MOUSE_KEY_CODE [i])
                {
                    BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[3].CbFunction.SelectedIndex = 0;
                    keyAssignment[3].CbMouseFunction.SelectedIndex = i;
                }
				if (m_keyCode.iScrollDown == Define.KeyTable.MOUSE_KEY_CODE [i])
                {
                    BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[4].CbFunction.SelectedIndex = 0;
                    keyAssignment[4].CbMouseFunction.SelectedIndex = i;
                }
				if (m_keyCode.iDPI1 == Define.KeyTable.MOUSE_KEY_CODE [i])
                {
                    BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[5].CbFunction.SelectedIndex = 0;
                    keyAssignment[5].CbMouseFunction.SelectedIndex = i;
                }            
            }
        }

        /// <summary>
        /// Reloads each button's Function Index from the settings into its panel. Buttons on
        /// function 1 (keyboard) then get their stored display text, localized, as both the panel's
        /// key name and the label caption.
        /// </summary>
        private void CheckKeyboardOptions()
        {
            for(int iTemp = 0; iTemp < 6; iTemp++)
            {
                // A missing or non-numeric Function Index throws here, skipping the rest of the
                // refresh.
                int iFunctionIndex = System.Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Function Index"));
                keyAssignment[iTemp].CbFunction.SelectedIndex = iFunctionIndex;
                
                if(iFunctionIndex == 1)
                {
                    keyAssignment[iTemp].TbKeyboardName.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Display"));
                    // Called after the key name is set, so the panel re-derives its combined-key
                    // state from the stored setting.
                    keyAssignment[iTemp].reSetCombinedKey();

                    if(iTemp == 0)
                    {
                        BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Display"));
                    }
                    if(iTemp == 1)
                    {
                        BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Display"));
                    }
                    if(iTemp == 2)
                    {
                        BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Display"));
                    }
                    if(iTemp == 3)
                    {
                        BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Display"));
                    }
                    if(iTemp == 4)
                    {
                        BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Display"));
                    }
                    if(iTemp == 5)
                    {
                        BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Display"));
                    }
                }
            }           
            
        }

        /// <summary>
        /// Buttons on function 2 are shown with their stored macro index and macro name. If the
        /// macro for that button number no longer exists, the button is reset to its default mouse
        /// function, which also rewrites its settings and sends a mapping to the device while the
        /// page is only being shown.
        /// </summary>
        private void CheckMacroOptions()
        {
            int macroSelected;
            for(int iTemp = 0; iTemp < 6; iTemp++)
            {
                int iFunctionIndex = System.Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (iTemp + 1), "Function Index"));
                keyAssignment[iTemp].CbFunction.SelectedIndex = iFunctionIndex;
                
                if(iFunctionIndex == 2)
                {
                    // The check uses the button number (1 to 6), not the panel index.
                    if (Macro.getInstance().CheckMacroIsExist(iTemp + 1))
                    {
                        macroSelected = System.Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (iTemp + 1), "Macro Index"));
                        keyAssignment[iTemp].CbMacro.SelectedIndex = macroSelected;
                    
                        if(iTemp == 0)
                        {
                            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Macro Name"));
                        }
                        if(iTemp == 1)
                        {
                            BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Macro Name"));
                        }
                        if(iTemp == 2)
                        {
                            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Macro Name"));
                        }
                        if(iTemp == 3)
                        {
                            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Macro Name"));
                        }
                        if(iTemp == 4)
                        {
                            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Macro Name"));
                        }
                        if(iTemp == 5)
                        {
                            BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (iTemp+1), "Macro Name"));
                        }
                    }
                    else
                    {
                        // For example, when button 4 has no macro, panel 3 returns to function 0
                        // with mouse index 3, and the device entry for table slot 3 is mapped to
                        // itself.
                        ResetKeyChange(iTemp);
                    }
                }
            }            
        }

        /// <summary>
        /// Buttons on function 3 get their stored shortcut index, and their caption is the
        /// localized text of the item now shown in the shortcut combo.
        /// </summary>
        private void CheckWindowsShortcutsOptions()
        {
            for (int iTemp = 0; iTemp < 6; iTemp++)
            {
                int iFunctionIndex = System.Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (iTemp + 1), "Function Index"));
                keyAssignment[iTemp].CbFunction.SelectedIndex = iFunctionIndex;
                
                if(iFunctionIndex == 3)
                {
                    int WindowsShortcutIndex = System.Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (iTemp + 1), "Windows shortcut Index"));
                    keyAssignment[iTemp].CbWindowsShortcuts.SelectedIndex = WindowsShortcutIndex;
                    
                    if(iTemp == 0)
                    {
                        BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iTemp].CbWindowsShortcuts.SelectionBoxItem.ToString());
                    }
                    if(iTemp == 1)
                    {
                        BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iTemp].CbWindowsShortcuts.SelectionBoxItem.ToString());
                    }
                    if(iTemp == 2)
                    {
                        BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iTemp].CbWindowsShortcuts.SelectionBoxItem.ToString());
                    }
                    if(iTemp == 3)
                    {
                        BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iTemp].CbWindowsShortcuts.SelectionBoxItem.ToString());
                    }
                    if(iTemp == 4)
                    {
                        BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iTemp].CbWindowsShortcuts.SelectionBoxItem.ToString());
                    }
                    if(iTemp == 5)
                    {
                        BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, keyAssignment[iTemp].CbWindowsShortcuts.SelectionBoxItem.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Same matching as CheckMouseOptions but against the multimedia code table. A match sets
        /// function 4, the multimedia combo index, and the localized multimedia name as caption.
        /// </summary>
        private void CheckMultimediaOptions()
        {
            int length = Define.KeyTable.MULTIMEDIA_KEY_CODE.Length;
            for (int i = 0; i < length; i++)
            {
				if (m_keyCode.iLeftButton == Define.KeyTable.MULTIMEDIA_KEY_CODE [i])
                {                   
                    BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[0].CbFunction.SelectedIndex = 4;
                    keyAssignment[0].CbMultimedia.SelectedIndex = i;
                }
				if (m_keyCode.iRightButton == Define.KeyTable.MULTIMEDIA_KEY_CODE [i])
                {
                    BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[1].CbFunction.SelectedIndex = 4;
                    keyAssignment[1].CbMultimedia.SelectedIndex = i;
                }
				if (m_keyCode.iMiddleButton == Define.KeyTable.MULTIMEDIA_KEY_CODE [i])
                {
                    BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[2].CbFunction.SelectedIndex = 4;
                    keyAssignment[2].CbMultimedia.SelectedIndex = i;
                }
				if (m_keyCode.iScrollUp == Define.KeyTable.MULTIMEDIA_KEY_CODE [i])
                {
                    BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[3].CbFunction.SelectedIndex = 4;
                    keyAssignment[3].CbMultimedia.SelectedIndex = i;
                }
				if (m_keyCode.iScrollDown == Define.KeyTable.MULTIMEDIA_KEY_CODE [i])
                {
                    BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[4].CbFunction.SelectedIndex = 4;
                    keyAssignment[4].CbMultimedia.SelectedIndex = i;
                }
				if (m_keyCode.iDPI1 == Define.KeyTable.MULTIMEDIA_KEY_CODE [i])
                {
                    BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[5].CbFunction.SelectedIndex = 4;
                    keyAssignment[5].CbMultimedia.SelectedIndex = i;
                }
            }
        }
        /// <summary>
        /// Numbers the second row of label buttons. It leaves their captions unchanged, and its
        /// clicks reach the same handler branches as the large row.
        /// </summary>
        private void CreateLabelButton_Small()
        {
            //Button 1
            BtnSmallLabelButton1.ApplyTemplate();
            System.Windows.Controls.TextBox tbTemp = BtnSmallLabelButton1.Template.FindName("TbSerialNumber", BtnSmallLabelButton1) as System.Windows.Controls.TextBox;
            tbTemp.Text = "1";

            //Button 2
            BtnSmallLabelButton2.ApplyTemplate();
            tbTemp = BtnSmallLabelButton2.Template.FindName("TbSerialNumber", BtnSmallLabelButton2) as System.Windows.Controls.TextBox;
            tbTemp.Text = "2";

            //Button 3
            BtnSmallLabelButton3.ApplyTemplate();
            tbTemp = BtnSmallLabelButton3.Template.FindName("TbSerialNumber", BtnSmallLabelButton3) as System.Windows.Controls.TextBox;
            tbTemp.Text = "3";

            //Button 4
            BtnSmallLabelButton4.ApplyTemplate();
            tbTemp = BtnSmallLabelButton4.Template.FindName("TbSerialNumber", BtnSmallLabelButton4) as System.Windows.Controls.TextBox;
            tbTemp.Text = "4";

            //Button 5
            BtnSmallLabelButton5.ApplyTemplate();
            tbTemp = BtnSmallLabelButton5.Template.FindName("TbSerialNumber", BtnSmallLabelButton5) as System.Windows.Controls.TextBox;
            tbTemp.Text = "5";

            //Button 6
            BtnSmallLabelButton6.ApplyTemplate();
            tbTemp = BtnSmallLabelButton6.Template.FindName("TbSerialNumber", BtnSmallLabelButton6) as System.Windows.Controls.TextBox;
            tbTemp.Text = "6";
        }

        /// <summary>
        /// Sends the six stored codes to their fixed device targets. Then, for each panel on
        /// keyboard, macro or shortcut, it remaps that button's table slot to mouse table entry 9.
        /// For example, with button 2 on function 1, the device first gets ChangeKey(497, stored
        /// code) and then ChangeKey(MOUSE_KEY_CODE[1], MOUSE_KEY_CODE[9]).
        /// </summary>
        private void SetKeyChange()
        {
            Protocol.getInstance().ChangeKey(496, m_keyCode.iLeftButton);
            Protocol.getInstance().ChangeKey(497, m_keyCode.iRightButton);
            Protocol.getInstance().ChangeKey(498, m_keyCode.iMiddleButton);
            Protocol.getInstance().ChangeKey(488, m_keyCode.iScrollUp);
            Protocol.getInstance().ChangeKey(489, m_keyCode.iScrollDown);
            Protocol.getInstance().ChangeKey(486, m_keyCode.iDPI1);

            for (int i = 0; i < keyAssignment.Length; i++) 
            {
				if (keyAssignment[i].CbFunction.SelectedIndex == 1 || 
					keyAssignment[i].CbFunction.SelectedIndex == 2 || 
					keyAssignment[i].CbFunction.SelectedIndex == 3) 
				{
					Protocol.getInstance().ChangeKey (Define.KeyTable.MOUSE_KEY_CODE [i], Define.KeyTable.MOUSE_KEY_CODE [9]);
				}
            }
        }

        /// <summary>
        /// Returns one button to its default: function 0, with mouse index equal to the button's
        /// own index (button 1 gets index 0). It clears macro and shortcut settings, stores the
        /// default name and code, and maps that button's table slot to itself on the device.
        /// </summary>
        private void ResetKeyChange(int i)
        {
            keyAssignment[i].CbFunction.SelectedIndex = 0;
            keyAssignment[i].CbMouseFunction.SelectedIndex = i;
            IniHelper.getInstance().setConfig("Button " + (i + 1), "Function Index", "0");
            IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Index", "-1");
            IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", "");
            IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut Index", "-1");
            IniHelper.getInstance().setConfig("Button " + (i + 1), "Select Index", keyAssignment[i].CbMouseFunction.SelectedIndex.ToString());
            IniHelper.getInstance().setConfig("Button " + (i + 1), "display", MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[keyAssignment[i].CbMouseFunction.SelectedIndex]));
			IniHelper.getInstance().setConfig("Button " + (i + 1), "code", System.Convert.ToString(Define.KeyTable.MOUSE_KEY_CODE[i]));
			Protocol.getInstance().ChangeKey(Define.KeyTable.MOUSE_KEY_CODE[i], Define.KeyTable.MOUSE_KEY_CODE[i]);
		}

        /// <summary>
        /// Each of the six fixed targets whose current code differs from its default is mapped back
        /// to itself on the device. The record is then re-read from the device, so SaveChange
        /// starts from the device's actual state rather than from the panels.
        /// </summary>
        private void ResetKeyChange()
        {
			if (m_keyCode.iLeftButton != 496)
            {
				Protocol.getInstance().ChangeKey(496, 496);
            }
			if (m_keyCode.iRightButton != 497)
            {
				Protocol.getInstance().ChangeKey (497, 497);
            }
			if (m_keyCode.iMiddleButton != 498)
            {
				Protocol.getInstance().ChangeKey (498, 498);
            }
			if (m_keyCode.iScrollUp != 488)
            {
				Protocol.getInstance().ChangeKey (488, 488);
            }
			if (m_keyCode.iScrollDown != 489)
            {
				Protocol.getInstance().ChangeKey(489, 489);
            }
			if (m_keyCode.iDPI1 != 486)
            {
				Protocol.getInstance().ChangeKey(486, 486);
            }
            m_keyCode = Protocol.getInstance().GetKeyInfo();
        }

        /// <summary>
        /// Applies every panel to the settings and the device, one button at a time, after a full
        /// reset. The branch depends on the function category: 0 mouse, 1 keyboard, 2 macro, 3
        /// Windows shortcut, 4 multimedia. A panel with any other category is left at the reset
        /// mapping and its settings are untouched.
        /// </summary>
        private void SaveChange()
        {
            BtnSave.IsEnabled = false;
            int iKeyNow = 0;
            int iChange = 0;
            // Resetting first means that buttons changed back to their own function need no extra
            // command.
            ResetKeyChange();    
            for (int i = 0; i < keyAssignment.Length; i++) 
            {
				iKeyNow = Define.KeyTable.MOUSE_KEY_CODE[i];
                if (keyAssignment[i].CbFunction.SelectedIndex == 0)
                {
					// For example, button 2 (panel 1) set to mouse index 0 gives
					// ChangeKey(MOUSE_KEY_CODE[1], MOUSE_KEY_CODE[0]), and "code" stores
					// MOUSE_KEY_CODE[0].
					iChange = Define.KeyTable.MOUSE_KEY_CODE[keyAssignment[i].CbMouseFunction.SelectedIndex];
                    IniHelper.getInstance().setConfig("Button " + (i+1), "Function Index", "0");
                    IniHelper.getInstance().setConfig("Button " + (i+1), "Macro Index", "-1");
                    IniHelper.getInstance().setConfig("Button " + (i+1), "Macro Name", "");
                    IniHelper.getInstance().setConfig("Button " + (i+1), "Windows shortcut Index", "-1");
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Select Index", keyAssignment[i].CbMouseFunction.SelectedIndex.ToString());
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "display", MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[keyAssignment[i].CbMouseFunction.SelectedIndex]));
					IniHelper.getInstance().setConfig("Button " + (i+1), "code", System.Convert.ToString(iChange));
                    Protocol.getInstance().ChangeKey(iKeyNow, iChange);
                }
                else if (keyAssignment[i].CbFunction.SelectedIndex == 1)
                {
					iKeyNow = Define.KeyTable.MOUSE_KEY_CODE[i];
					// Keyboard, macro and shortcut buttons all send table entry 9 to the device.
					// The chosen key, macro or shortcut is kept only in the settings written
					// below.
					iChange = Define.KeyTable.MOUSE_KEY_CODE [9];
                    Protocol.getInstance().ChangeKey(iKeyNow, iChange);
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Function Index", "1");
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Index", "-1");
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", "");
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut Index", "-1");
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Select Index", "-1");
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "display", keyAssignment[i].TbKeyboardName.Text);
					// Stores the button's own slot code, not entry 9.
					IniHelper.getInstance().setConfig("Button " + (i+1), "code", System.Convert.ToString(iKeyNow));
                    // Stores the key count and the first three buffered key codes. The panel's
                    // buffer must therefore hold at least three entries.
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "KeyboardKeyCount", keyAssignment[i].keyboard_count.ToString());
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "KeyboardKeyCode_1", keyAssignment[i].sBuffer_code[0].ToString());
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "KeyboardKeyCode_2", keyAssignment[i].sBuffer_code[1].ToString());
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "KeyboardKeyCode_3", keyAssignment[i].sBuffer_code[2].ToString());
                }
                else if (keyAssignment[i].CbFunction.SelectedIndex == 2)
                {
					iKeyNow = Define.KeyTable.MOUSE_KEY_CODE[i];
					iChange = Define.KeyTable.MOUSE_KEY_CODE [9];
                    Protocol.getInstance().ChangeKey(iKeyNow, iChange);
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut Index", "-1");
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Function index", "2");
                    // Stores the macro's shown text as both its name and its display, and its list
                    // position as Select Index and Macro Index.
                    IniHelper.getInstance().setConfig("Button " + (i+1), "Macro Name", keyAssignment[i].CbMacro.SelectionBoxItem.ToString());
                    IniHelper.getInstance().setConfig("Button " + (i+1), "Select Index", keyAssignment[i].CbMacro.SelectedIndex.ToString());
                    IniHelper.getInstance().setConfig("Button " + (i+1), "Macro Index", keyAssignment[i].CbMacro.SelectedIndex.ToString());
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "display", keyAssignment[i].CbMacro.SelectionBoxItem.ToString());
					IniHelper.getInstance().setConfig("Button " + (i+1), "code", System.Convert.ToString(iKeyNow));
                }
                else if (keyAssignment[i].CbFunction.SelectedIndex == 3)
                {
					iKeyNow = Define.KeyTable.MOUSE_KEY_CODE[i];
					iChange = Define.KeyTable.MOUSE_KEY_CODE [9];
                    Protocol.getInstance().ChangeKey(iKeyNow, iChange);
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Index", "-1");
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Macro Name", "");
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Function index", "3");
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Windows shortcut index", keyAssignment[i].CbWindowsShortcuts.SelectedIndex.ToString());
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Select Index", keyAssignment[i].CbWindowsShortcuts.SelectedIndex.ToString());
                    // The caption comes from the shortcut table at the selected index, so an
                    // unselected combo (index -1) would fail here.
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "display", MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.WINDOWS_SHORTCUTS[keyAssignment[i].CbWindowsShortcuts.SelectedIndex]));
					IniHelper.getInstance().setConfig("Button " + (i+1), "code", System.Convert.ToString(iKeyNow));
                }
                else if (keyAssignment[i].CbFunction.SelectedIndex == 4)
                {
					// Multimedia uses the multimedia table both for the device code and for the
					// stored code. The source slot comes from the loop's first assignment, because
					// this branch does not set it itself.
					iChange = Define.KeyTable.MULTIMEDIA_KEY_CODE[keyAssignment[i].CbMultimedia.SelectedIndex];
                    IniHelper.getInstance().setConfig("Button " + (i+1), "Function Index", "4");
                    IniHelper.getInstance().setConfig("Button " + (i+1), "Macro Index", "-1");
                    IniHelper.getInstance().setConfig("Button " + (i+1), "Macro Name", "");
                    IniHelper.getInstance().setConfig("Button " + (i+1), "Windows shortcut Index", "-1");
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "Select Index", keyAssignment[i].CbMultimedia.SelectedIndex.ToString());
                    IniHelper.getInstance().setConfig("Button " + (i + 1), "display", MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[keyAssignment[i].CbMultimedia.SelectedIndex]));
					IniHelper.getInstance().setConfig("Button " + (i+1), "code", System.Convert.ToString(iChange));
                    Protocol.getInstance().ChangeKey(iKeyNow, iChange);
                }                
            }
        }

        /// <summary>
        /// Resets only the in-memory state: default codes in the record, and each panel on function
        /// 0 with mouse index equal to its own position. Nothing is written to the settings or sent
        /// to the device here.
        /// </summary>
        private void LoadDefaultData()
        {
            m_keyCode.iLeftButton = 496;
            m_keyCode.iRightButton = 497; 
            m_keyCode.iMiddleButton = 498;
            m_keyCode.iScrollUp = 488;
            m_keyCode.iScrollDown = 489;
            m_keyCode.iDPI1 = 486;

            keyAssignment[0].CbFunction.SelectedIndex = 0;
            keyAssignment[0].CbMouseFunction.SelectedIndex = 0;
            keyAssignment[1].CbFunction.SelectedIndex = 0;
            keyAssignment[1].CbMouseFunction.SelectedIndex = 1;
            keyAssignment[2].CbFunction.SelectedIndex = 0;
            keyAssignment[2].CbMouseFunction.SelectedIndex = 2;
            keyAssignment[3].CbFunction.SelectedIndex = 0;
            keyAssignment[3].CbMouseFunction.SelectedIndex = 3;
            keyAssignment[4].CbFunction.SelectedIndex = 0;
            keyAssignment[4].CbMouseFunction.SelectedIndex = 4;
            keyAssignment[5].CbFunction.SelectedIndex = 0;
            keyAssignment[5].CbMouseFunction.SelectedIndex = 5;
        }

        /// <summary>
        /// Shows the default captions and selections and clears the stored function, macro and
        /// shortcut fields for every button. It leaves "code", "display" and "Select Index" as they
        /// were. It enables Save, so that Save is the step that reaches the device.
        /// </summary>
        private void LoadDefaultUI()
        {
            BtnSave.IsEnabled = true;

            //Left Button
            BtnBigLabelButton1.ApplyTemplate();
            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]);
            keyAssignment[0].CbFunction.SelectedIndex = 0;
            keyAssignment[0].CbMouseFunction.SelectedIndex = 0;

            //Right Button
            BtnBigLabelButton2.ApplyTemplate();
            BtnBigLabelButton2.Content =MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[1]);
            keyAssignment[1].CbFunction.SelectedIndex = 0;
            keyAssignment[1].CbMouseFunction.SelectedIndex = 1;

            //Middle Button
            BtnBigLabelButton3.ApplyTemplate();
            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[2]);
            keyAssignment[2].CbFunction.SelectedIndex = 0;
            keyAssignment[2].CbMouseFunction.SelectedIndex = 2;

            //Forward Button
            BtnBigLabelButton4.ApplyTemplate();
            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[3]);
            keyAssignment[3].CbFunction.SelectedIndex = 0;
            keyAssignment[3].CbMouseFunction.SelectedIndex = 3;

            //Backward Button
            BtnBigLabelButton5.ApplyTemplate();
            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[4]);
            keyAssignment[4].CbFunction.SelectedIndex = 0;
            keyAssignment[4].CbMouseFunction.SelectedIndex = 4;

            //DPI1 Button
            BtnBigLabelButton6.ApplyTemplate();
            BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[5]);
            keyAssignment[5].CbFunction.SelectedIndex = 0;
            keyAssignment[5].CbMouseFunction.SelectedIndex = 5;

            for (int i = 0; i < keyAssignment.Length; i++ )
            {
                IniHelper.getInstance().setConfig("Button " + (i+1), "Function Index", "0");
                IniHelper.getInstance().setConfig("Button " + (i+1), "Macro Index", "-1");
                IniHelper.getInstance().setConfig("Button " + (i+1), "Macro Name", "");
                IniHelper.getInstance().setConfig("Button " + (i+1), "Windows shortcut Index", "-1");
            }
        }

        /// <summary>
        /// Reacts only when the control becomes visible. Hiding it does nothing, so edits made on a
        /// panel survive a hide but are replaced from the settings on the next show.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    LoadConfigData();
                    CreateLabelButton();
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[StrixImpact][Buttons_VisibleChanged] Exception: " + ex.Message.ToString());
            }             
        }
		
        /// <summary>
        /// Routes all clicks. A label click (either row) opens that button's panel unless the
        /// button is the last one at mouse index 0. Save applies all changes, and Default restores
        /// the defaults in memory and in part of the settings.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            // A new dialog object is created on every click, even when it is never shown.
            Left_Warning l = new Left_Warning();
            // Must run before the checks below, because it recounts the left-click buttons and
            // sets LSelectchange back to true.
            CountKALeftNum();
			if (sender == BtnBigLabelButton1 || sender == BtnSmallLabelButton1) {            
				// For example, if only panel 0 is at mouse index 0, the count is 1. Clicking label
				// 1 then sets LSelectchange to false and shows the warning, while clicking label 2
				// opens panel 1 as usual.
				if ((keyAssignment [0].CbMouseFunction.SelectedIndex == 0) && (iLeftCount == 1)) {
					CheckLeftOptions (0);
				}
				if ((LSelectchange) || (keyAssignment [0].CbMouseFunction.SelectedIndex != 0)) {
					// The panel gets the large label to update, plus localized title and prompt
					// strings keyed by the button number.
					keyAssignment [0].SetButtonName (BtnBigLabelButton1, MultiLang.getInstance ().getLanguageString (MainPage.LANGUAGE_CODE, "Button 1"), MultiLang.getInstance ().getLanguageString (MainPage.LANGUAGE_CODE, "Button1 change to be"));
					keyAssignment [0].Visibility = Visibility.Visible;
					keyAssignment [0].ChangeMultiLanguageUI ();
				} else {
					// ShowDialog blocks until the warning is closed. The panel stays hidden.
					l.ShowDialog ();
				}
			} else if (sender == BtnBigLabelButton2 || sender == BtnSmallLabelButton2) {
				if ((keyAssignment [1].CbMouseFunction.SelectedIndex == 0) && (iLeftCount == 1)) {
					CheckLeftOptions (1);
				}
				if ((LSelectchange) || (keyAssignment [1].CbMouseFunction.SelectedIndex != 0)) {
					keyAssignment [1].SetButtonName (BtnBigLabelButton2, MultiLang.getInstance ().getLanguageString (MainPage.LANGUAGE_CODE, "Button 2"), MultiLang.getInstance ().getLanguageString (MainPage.LANGUAGE_CODE, "Button2 change to be"));
					keyAssignment [1].Visibility = Visibility.Visible;
					keyAssignment [1].ChangeMultiLanguageUI ();
				} else {
					l.ShowDialog ();
				}
			} else if (sender == BtnBigLabelButton3 || sender == BtnSmallLabelButton3) {
				if ((keyAssignment [2].CbMouseFunction.SelectedIndex == 0) && (iLeftCount == 1)) {
					CheckLeftOptions (2);
				}
				if ((LSelectchange) || (keyAssignment [2].CbMouseFunction.SelectedIndex != 0)) {
					keyAssignment [2].SetButtonName (BtnBigLabelButton3, MultiLang.getInstance ().getLanguageString (MainPage.LANGUAGE_CODE, "Button 3"), MultiLang.getInstance ().getLanguageString (MainPage.LANGUAGE_CODE, "Button3 change to be"));
					keyAssignment [2].Visibility = Visibility.Visible;
					keyAssignment [2].ChangeMultiLanguageUI ();
				} else {
					l.ShowDialog ();
				}
			} else if (sender == BtnBigLabelButton4 || sender == BtnSmallLabelButton4) {
				if ((keyAssignment [3].CbMouseFunction.SelectedIndex == 0) && (iLeftCount == 1)) {
					CheckLeftOptions (3);
				}
				if ((LSelectchange) || (keyAssignment [3].CbMouseFunction.SelectedIndex != 0)) {
					keyAssignment [3].SetButtonName (BtnBigLabelButton4, MultiLang.getInstance ().getLanguageString (MainPage.LANGUAGE_CODE, "Button 4"), MultiLang.getInstance ().getLanguageString (MainPage.LANGUAGE_CODE, "Button4 change to be"));
					keyAssignment [3].Visibility = Visibility.Visible;
					keyAssignment [3].ChangeMultiLanguageUI ();
				} else {
					l.ShowDialog ();
				}
			} else if (sender == BtnBigLabelButton5 || sender == BtnSmallLabelButton5) {
				if ((keyAssignment [4].CbMouseFunction.SelectedIndex == 0) && (iLeftCount == 1)) {
					CheckLeftOptions (4);
				}
				if ((LSelectchange) || (keyAssignment [4].CbMouseFunction.SelectedIndex != 0)) {
					keyAssignment [4].SetButtonName (BtnBigLabelButton5, MultiLang.getInstance ().getLanguageString (MainPage.LANGUAGE_CODE, "Button 5"), MultiLang.getInstance ().getLanguageString (MainPage.LANGUAGE_CODE, "Button5 change to be"));
					keyAssignment [4].Visibility = Visibility.Visible;
					keyAssignment [4].ChangeMultiLanguageUI ();
				} else {
					l.ShowDialog ();
				}
			} else if (sender == BtnBigLabelButton6 || sender == BtnSmallLabelButton6) {
				if ((keyAssignment [5].CbMouseFunction.SelectedIndex == 0) && (iLeftCount == 1)) {
					CheckLeftOptions (5);
				}
				if ((LSelectchange) || keyAssignment [5].CbMouseFunction.SelectedIndex != 0) {
					keyAssignment [5].SetButtonName (BtnBigLabelButton6, MultiLang.getInstance ().getLanguageString (MainPage.LANGUAGE_CODE, "Button 6"), MultiLang.getInstance ().getLanguageString (MainPage.LANGUAGE_CODE, "Button6 change to be"));
					keyAssignment [5].Visibility = Visibility.Visible;
					keyAssignment [5].ChangeMultiLanguageUI ();
				} else {
					l.ShowDialog ();
				}
			} else if (sender == BtnSave) {
				SaveChange ();
			} else if (sender == BtnDefault) {
				// Data first, then UI: LoadDefaultUI repeats the panel selections and adds the
				// captions and the settings writes.
				LoadDefaultData ();
				LoadDefaultUI ();
			}
		}
        /// <summary>
        /// Checks whether the given button may leave mouse index 0. With more than one such button
        /// it allows the change and lowers the count. With exactly one it blocks the change. A
        /// button not at index 0 leaves both fields untouched.
        /// </summary>
        private void CheckLeftOptions(int iButton)
        {
			if (keyAssignment [iButton].CbMouseFunction.SelectedIndex == 0) 
			{
				if (iLeftCount > 1)
				{
					LSelectchange = true;
					iLeftCount--;
				} else if (iLeftCount == 1) {
					LSelectchange = false;
				}
			}
		}

		/// <summary>
		/// Counts buttons whose mouse-function combo is at index 0, whatever their function
		/// category. A keyboard or macro panel that still has mouse index 0 therefore counts toward
		/// the total.
		/// </summary>
		private void CountKALeftNum()
		{
			LSelectchange = true;
			iLeftCount = 0;
			for (int i = 0; i < 6; i++) 
			{
                if (keyAssignment[i].CbMouseFunction.SelectedIndex == 0)
				{
					iLeftCount++;
				}
			}
		}
	}
}
