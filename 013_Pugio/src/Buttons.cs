/*
 * Lets the user view and remap ten mouse buttons. It reads the device's current key layout through
 * Protocol and combines it with per-button sections ("Button 1" to "Button 10") kept through
 * IniHelper. The result is shown as localized labels plus ten KeyAssignment editors. Showing the
 * control or changing language rebuilds the labels from the device layout held in m_keyCode, and
 * later passes overwrite earlier ones. Clicking a label opens that button's editor, and Default
 * fills the UI with the stock mouse layout. Save writes each editor's choice to the ini store and
 * sends ChangeKey and SetProfile requests, with flags kept across clicks deciding whether Save
 * resets first and which code table it uses.
 */
namespace Pugio
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using IniHelper = ClaymoreAgent.IniHelper;
    using StrixImpact;
    using KeyAssignment = GladiusII.KeyAssignment;

    public partial class Buttons : UserControl
    {
        #region "Declaration"

        /// <summary>
        /// Count the number of buttons in the top area.
        /// </summary>
        private const int NUMBER_OF_TOP_BUTTONS = 6; // Number of buttons in the top area

        /// <summary>
        /// Count the number of buttons in the left side area.
        /// </summary>
        private const int NUMBER_OF_LEFTSIDE_BUTTONS = 2; // Number of buttons in the leftside area

        /// <summary>
        /// Count the number of buttons in the right area.
        /// </summary>
        private const int NUMBER_OF_RIGHTSIDE_BUTTONS = 2; // Number of buttons in the rightside area

        /// <summary>
        /// Last key layout read from the device. CreateLabelButton and SaveChanged refresh it, and
        /// ResetKeyChange and the Check methods compare against it, so it must be loaded before any
        /// of them run.
        /// </summary>
        private KeyCode m_keyCode;

        /// <summary>
        /// One editor per mouse button, where index 0 to 9 stands for the ini sections "Button 1"
        /// to "Button 10". CreateKeyAssignment fills all ten slots, and every loop in the class
        /// relies on all ten existing.
        /// </summary>
        public KeyAssignment[] keyAssignment = new KeyAssignment[10];

        /// <summary>
        /// CreateAreaEffect replaces this with the TextBox found in the top selector's template, so
        /// the instance created here only stands until then.
        /// </summary>
        public TextBox TbMouseTop = new TextBox();

        public TextBox TbMouseLeftSide = new TextBox();

        public TextBox TbMouseRightSide = new TextBox();

        /// <summary>
        /// Tells Button_Click whether the clicked label's editor may open. CountKALeftNum sets it
        /// true at the start of each click, and CheckLeftOptions clears it when the clicked button
        /// is the only one counted.
        /// </summary>
        private bool m_bSelectchange = true;

        /// <summary>
        /// Number of editors whose function is 0 with mouse option 0, recounted by CountKALeftNum
        /// at the start of every Button_Click.
        /// </summary>
        private int iLeftCount;

        /// <summary>
        /// LoadUIDefault sets this and every label click clears it, so on Save it tells whether
        /// Default was the most recent of those two kinds of click.
        /// </summary>
        private bool m_bFlagDefault = false;

        /// <summary>
        /// Every label click sets this and nothing in the class clears it. Once any editor has been
        /// opened, a Save that follows Default takes the LoadDefault-then-SaveChanged path.
        /// </summary>
        private bool m_bDefault = false;

        /// <summary>
        /// Set when Default is clicked. It makes SaveChanged translate mouse selections through
        /// MOUSE_KEY_CODE rather than MOUSE_KEY_CODE_ITEAM, and SaveChanged clears it again.
        /// </summary>
        private bool m_bReduceIteam = false;

        /// <summary>
        /// Shared instance handed out by getInstance. Every constructor call overwrites it, so it
        /// refers to the most recently built control.
        /// </summary>
        private static Buttons m_instance;

        /// <summary>
        /// Win32 call that sends text to an attached debugger. The catch blocks use it to report
        /// exception messages instead of rethrowing.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Creates a control on the first call when none exists. If a Buttons was already built
        /// elsewhere, that one is returned, because the constructor stores itself in m_instance.
        /// </summary>
        public static Buttons getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Buttons();
            }

            return m_instance;
        }

        #endregion

        #region "Constructor and functions"

        /// <summary>
        /// Builds the XAML tree, wires the visibility handler, creates the ten editors and fills
        /// the area selector texts. Any exception is written to the debugger and swallowed, which
        /// can leave the control partly set up.
        /// </summary>
        public Buttons()
        {
            try
            {
                InitializeComponent();
                // The handler is attached after InitializeComponent so that the named parts it
                // touches already exist.
                this.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(Buttons_IsVisibleChanged);
                // Stored before the remaining setup steps, so getInstance returns this control
                // even if one of those steps throws.
                m_instance = this;

                // The editors are created once, here. The label checks and Button_Click index all
                // ten, so they must exist before any labels are built.
                CreateKeyAssignment();
                // Save starts disabled. LoadUIDefault enables it, and SaveChanged and
                // ResetKeyChange disable it again.
                BtnSave.IsEnabled = false;
                CreateAreaEffect();

            }
            catch (Exception exe)
            {
                // Only the exception message is reported; the stack trace is dropped.
                Buttons.OutputDebugString("[Pugio][Buttons] Exception: " + exe.Message.ToString());
            } 
        }

        /// <summary>
        /// On becoming visible, selects the top area and reloads the labels from the device, so
        /// each time the control appears it shows the device's current layout.
        /// </summary>
        void Buttons_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the new IsVisible value boxed as bool. A change to hidden does
                // nothing.
                if ((bool)e.NewValue == true)
                {
                    this.RBtnTop.IsChecked = true;
                    CreateLabelButton();
                }
            }
            catch (Exception exe)
            {
                // Any failure while refreshing is logged and the control stays visible with
                // whatever labels were set before the failure.
                Buttons.OutputDebugString("[Pugio][Buttons_IsVisibleChanged] Exception: " + exe.Message.ToString());
            } 
        }
        /// <summary>
        /// Reapplies localized text for the current MainPage.LANGUAGE_CODE to the Save and Default
        /// buttons, the area selectors and, if already built, the labels.
        /// </summary>
        public void LoadMultiLanguages()
        {
            try
            {
                BtnSave.Content   = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
                BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
                CreateAreaEffect();
                // Labels are rebuilt only once an area selector is checked, which
                // Buttons_IsVisibleChanged does on first show. Before that, no device layout has
                // been read.
                if (RBtnTop.IsChecked == true || RBtnLeftSide.IsChecked == true || RBtnRightSide.IsChecked == true)
                    CreateLabelButton();
            }
            catch (Exception exe)
            {
                // Failures are logged and swallowed, so a missing language key or template part
                // leaves the earlier text in place.
                Buttons.OutputDebugString("[Pugio][Buttons_LoadMultiLanguages] Exception: " + exe.Message.ToString());
            }
        }

        /// <summary>
        /// Set text on the area selectors.
        /// </summary>
        public void CreateAreaEffect()
        {
            // ApplyTemplate builds each selector's template tree now. Template.FindName below
            // finds parts only in a template that has already been applied.
            RBtnTop.ApplyTemplate();
            RBtnLeftSide.ApplyTemplate();
            RBtnRightSide.ApplyTemplate();

            // The 'as' cast yields null when the template has no element of that name, and the
            // Text assignment below would then throw. In the constructor that exception is caught
            // and logged.
            this.TbMouseTop = RBtnTop.Template.FindName("TbMouseTop", RBtnTop) as TextBox;
            this.TbMouseLeftSide = RBtnLeftSide.Template.FindName("TbMouseLeftSide", RBtnLeftSide) as TextBox;
            this.TbMouseRightSide = RBtnRightSide.Template.FindName("TbMouseRightSide", RBtnRightSide) as TextBox;
            // The keys "Top", "Left" and "Right" are looked up in MultiLang for the current
            // language each time, so this method also serves a language change.
            this.TbMouseTop.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Top");
            this.TbMouseLeftSide.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Left");
            this.TbMouseRightSide.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Right");
        }

        // Create 10 key assignment
        private void CreateKeyAssignment()
        {
            // Places editors by index: 0–5 go to the top canvas, 6–7 to the left side canvas and
            // 8–9 to the right side canvas. For example, i = 7 fails i < 6 but passes 6 <= 7 < 8,
            // so it joins CvMouseLeftSide.
            for (int i = 0; i < 10; i++)
            {                
                keyAssignment[i] = new KeyAssignment();
                if (i <  NUMBER_OF_TOP_BUTTONS)
                    this.CvMouseTop.Children.Add(keyAssignment[i]);
                else
                {
                    // With the constants 6 and 2, indexes 8 and 9 fall through to the right side
                    // canvas.
                    if (NUMBER_OF_TOP_BUTTONS <= i && i < (NUMBER_OF_TOP_BUTTONS + NUMBER_OF_LEFTSIDE_BUTTONS))
                        this.CvMouseLeftSide.Children.Add(keyAssignment[i]);                        
                    else
                        this.CvMouseRightSide.Children.Add(keyAssignment[i]);
                }

                // Editors start hidden. Button_Click makes one visible when its label is clicked.
                keyAssignment[i].Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Display gaming mouse buttons
        /// </summary>
        public void CreateLabelButton()
        {
            // Reads the device layout first, because the checks in CreateLabelButton_Big compare
            // each button against m_keyCode.
            m_keyCode = Protocol.getInstance().GetKeyInfo();
            // The small labels only receive their numbers, while the big labels receive numbers
            // and then the names of their current functions.
            CreateLabelButton_Small();
            CreateLabelButton_Big();
        }

        /// <summary>
        /// Create 10 mouse test buttons and display original Keyboards Function(Left).
        /// </summary>
        private void CreateLabelButton_Small()
        {
            // Each label's template holds a TextBlock named TbSerialNumber, and the label's
            // template must already be applied for FindName to find it. A null result throws on
            // the Text assignment and is caught here, leaving that label and all later ones
            // unnumbered.
            try
            {
                TextBlock TbSerialNumber = BtnSmallLabelButton1.Template.FindName("TbSerialNumber", BtnSmallLabelButton1) as TextBlock;
                TbSerialNumber.Text = "1";
                TextBlock TbSerialNumber2 = BtnSmallLabelButton2.Template.FindName("TbSerialNumber", BtnSmallLabelButton2) as TextBlock;
                TbSerialNumber2.Text = "2";
                TextBlock TbSerialNumber3 = BtnSmallLabelButton3.Template.FindName("TbSerialNumber", BtnSmallLabelButton3) as TextBlock;
                TbSerialNumber3.Text = "3";
                TextBlock TbSerialNumber4 = BtnSmallLabelButton4.Template.FindName("TbSerialNumber", BtnSmallLabelButton4) as TextBlock;
                TbSerialNumber4.Text = "4";
                TextBlock TbSerialNumber5 = BtnSmallLabelButton5.Template.FindName("TbSerialNumber", BtnSmallLabelButton5) as TextBlock;
                TbSerialNumber5.Text = "5";
                TextBlock TbSerialNumber6 = BtnSmallLabelButton6.Template.FindName("TbSerialNumber", BtnSmallLabelButton6) as TextBlock;
                TbSerialNumber6.Text = "6";
                TextBlock TbSerialNumber7 = BtnSmallLabelButton7.Template.FindName("TbSerialNumber", BtnSmallLabelButton7) as TextBlock;
                TbSerialNumber7.Text = "7";
                TextBlock TbSerialNumber8 = BtnSmallLabelButton8.Template.FindName("TbSerialNumber", BtnSmallLabelButton8) as TextBlock;
                TbSerialNumber8.Text = "8";
                TextBlock TbSerialNumber9 = BtnSmallLabelButton9.Template.FindName("TbSerialNumber", BtnSmallLabelButton9) as TextBlock;
                TbSerialNumber9.Text = "9";
                TextBlock TbSerialNumber10 = BtnSmallLabelButton10.Template.FindName("TbSerialNumber", BtnSmallLabelButton10) as TextBlock;
                TbSerialNumber10.Text = "10";
            }
            catch (Exception exe)
            {
                // The exception is logged and not rethrown, so CreateLabelButton goes on to the
                // big labels.
                Buttons.OutputDebugString("[Pugio][LabelButton] Exception: " + exe.Message.ToString());
            } 
        }

        /// <summary>
        /// Create 10 button simulaors and display original key functions(Right).
        /// </summary>
        private void CreateLabelButton_Big()
        {
            // Initialize 10 mouse test buttons.
            TextBlock TbSerialNumber = BtnBigLabelButton1.Template.FindName("TbSerialNumber", BtnBigLabelButton1) as TextBlock;
            // Unlike the small labels, these steps have no try/catch, so a failed lookup
            // propagates to whoever called CreateLabelButton.
            TbSerialNumber.Text = "1";
            TextBlock TbSerialNumber2 = BtnBigLabelButton2.Template.FindName("TbSerialNumber", BtnBigLabelButton2) as TextBlock;
            TbSerialNumber2.Text = "2";
            TextBlock TbSerialNumber3 = BtnBigLabelButton3.Template.FindName("TbSerialNumber", BtnBigLabelButton3) as TextBlock;
            TbSerialNumber3.Text = "3";
            TextBlock TbSerialNumber4 = BtnBigLabelButton4.Template.FindName("TbSerialNumber", BtnBigLabelButton4) as TextBlock;
            TbSerialNumber4.Text = "4";
            TextBlock TbSerialNumber5 = BtnBigLabelButton5.Template.FindName("TbSerialNumber", BtnBigLabelButton5) as TextBlock;
            TbSerialNumber5.Text = "5";
            TextBlock TbSerialNumber6 = BtnBigLabelButton6.Template.FindName("TbSerialNumber", BtnBigLabelButton6) as TextBlock;
            TbSerialNumber6.Text = "6";
            TextBlock TbSerialNumber7 = BtnBigLabelButton7.Template.FindName("TbSerialNumber", BtnBigLabelButton7) as TextBlock;
            TbSerialNumber7.Text = "7";
            TextBlock TbSerialNumber8 = BtnBigLabelButton8.Template.FindName("TbSerialNumber", BtnBigLabelButton8) as TextBlock;
            TbSerialNumber8.Text = "8";
            TextBlock TbSerialNumber9 = BtnBigLabelButton9.Template.FindName("TbSerialNumber", BtnBigLabelButton9) as TextBlock;
            TbSerialNumber9.Text = "9";
            TextBlock TbSerialNumber10 = BtnBigLabelButton10.Template.FindName("TbSerialNumber", BtnBigLabelButton10) as TextBlock;
            TbSerialNumber10.Text = "10";

            //Check the original key function.
            CheckMouseOptions();
            // The passes run in a fixed order, and later ones overwrite earlier labels and
            // selections. The mouse and multimedia passes match device codes in m_keyCode, while
            // the keyboard, macro and shortcut passes read each ini Function Index and reset every
            // editor's function selection to it.
            CheckKeyboardOptions();
            // Multimedia runs before the macro and shortcut passes, so a function selection of 4
            // set here is replaced by the ini Function Index. Its label text stays unless the ini
            // marks that button as macro or shortcut.
            CheckMultimediaOptions();
            CheckMacroOptions();
            CheckWindowsShortcutsOptions();
        }

        /// <summary>
        /// For each entry i of MOUSE_KEY_CODE, every device field equal to it gets label text
        /// MOUSE_NAME[i] and mouse option i. For example, if iRightButton equals MOUSE_KEY_CODE[1],
        /// label 2 shows MOUSE_NAME[1] and editor 1 selects option 1. A field that matches no entry
        /// keeps its previous label.
        /// </summary>
        private void CheckMouseOptions()
        {
            // Mouse
            for (int i = 0; i < Define.KeyTable.MOUSE_KEY_CODE.Length; i++)
            {
                // The ten tests are independent ifs, not else-ifs, so one table entry can label
                // several buttons in the same iteration.
                if (m_keyCode.iLeftButton == Define.KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[0].CbFunction.SelectedIndex = 0;
                    keyAssignment[0].CbMouseFunction.SelectedIndex = i;
                }
                if (m_keyCode.iRightButton == Define.KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[1].CbFunction.SelectedIndex = 0;
                    keyAssignment[1].CbMouseFunction.SelectedIndex = i;
                }
                if (m_keyCode.iMiddleButton == Define.KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[2].CbFunction.SelectedIndex = 0;
                    keyAssignment[2].CbMouseFunction.SelectedIndex = i;
                }
                if (m_keyCode.iScrollUp == Define.KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[3].CbFunction.SelectedIndex = 0;
                    keyAssignment[3].CbMouseFunction.SelectedIndex = i;
                }
                if (m_keyCode.iScrollDown == Define.KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[4].CbFunction.SelectedIndex = 0;
                    keyAssignment[4].CbMouseFunction.SelectedIndex = i;
                }
                if (m_keyCode.iDPI1 == Define.KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[5].CbFunction.SelectedIndex = 0;
                    keyAssignment[5].CbMouseFunction.SelectedIndex = i;
                }
                if (m_keyCode.iButton4 == Define.KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[6].CbFunction.SelectedIndex = 0;
                    keyAssignment[6].CbMouseFunction.SelectedIndex = i;
                }
                if (m_keyCode.iButton5 == Define.KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[7].CbFunction.SelectedIndex = 0;
                    keyAssignment[7].CbMouseFunction.SelectedIndex = i;
                }
                if (m_keyCode.ibutton6 == Define.KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[8].CbFunction.SelectedIndex = 0;
                    // Buttons 9 and 10 select mouse options 6 and 7 whichever i matched, the same
                    // values LoadUIDefault gives them.
                    keyAssignment[8].CbMouseFunction.SelectedIndex = 6;
                }
                if (m_keyCode.ibutton7 == Define.KeyTable.MOUSE_KEY_CODE[i])
                {
                    BtnBigLabelButton10.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                    keyAssignment[9].CbFunction.SelectedIndex = 0;
                    keyAssignment[9].CbMouseFunction.SelectedIndex = 7;
                }
            }
        }

        /// <summary>
        /// Check the original keyboard key function 
        /// </summary>
        private void CheckKeyboardOptions()
        {
            // Keyboard pass: buttons whose ini Function Index is 1 get their stored Display text
            // on the label and in the editor's keyboard name box.
            int iFunction;
            // Keyboard.
            for (int i = 0; i < 10; i++)
            {
                // Convert.ToInt32 on the ini text turns a null string into 0, while text that is
                // not a number throws FormatException, which this method does not catch.
                iFunction = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i+1).ToString(), "Function Index"));
                // Sets every editor's function selection from the ini, replacing the 0 the mouse
                // pass set.
                keyAssignment[i].CbFunction.SelectedIndex = iFunction;
                    if (iFunction == 1)
                    {
                        // The stored Display text is used as a MultiLang key, and the translated
                        // result is what appears in the name box.
                        keyAssignment[i].TbKeyboardName.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        keyAssignment[i].reSetCombinedKey();
                        // Maps index i to label i+1. For example, i = 0 sets BtnBigLabelButton1.
                        if (i == 0)
                        {
                            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        if (i == 1)
                        {
                            BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        if (i == 2)
                        {
                            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        if (i == 3)
                        {
                            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        if (i == 4)
                        {
                            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        if (i == 5)
                        {
                            BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        if (i == 6)
                        {
                            BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        if (i == 7)
                        {
                            BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        if (i == 8)
                        {
                            BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        if (i == 9)
                        {
                            BtnBigLabelButton10.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                    }
            }
        }

        /// <summary>
        /// Macro pass: for buttons whose ini Function Index is 2, looks for the saved macro name
        /// among .GMAC entries in a fixed folder under the user's Personal folder and selects it in
        /// the editor.
        /// </summary>
        private void CheckMacroOptions()
        {
            int iFunction;
            // Macro
            for (int i = 0; i < 10; i++)
            {
                // Resets the function selection from the ini again for all ten buttons, with the
                // same conversion rules as the keyboard pass.
                iFunction = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Function Index"));
                keyAssignment[i].CbFunction.SelectedIndex = iFunction;
                    if (iFunction == 2)
                    {
                        string macroname = IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Macro Name");
                        int iCount = 0;
                        bool bFlageExist = false;
                        // A missing folder leaves bFlageExist false, which takes the same path as
                        // a macro name that is not found.
                        if (System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\BRIVERIA\ROG\ROG Armoury\Common\Macro"))
                        {
                            string[] filePaths = System.IO.Directory.GetFileSystemEntries(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\BRIVERIA\ROG\ROG Armoury\Common\Macro", "*.GMAC");
                            // iCount counts the entries before the match, so it is the match's
                            // position in the order GetFileSystemEntries returns. For example,
                            // entries "A.GMAC" and "B.GMAC" with macro name "B" give iCount 1.
                            // CbMacro's items must follow that same order for this selection to
                            // point at the right macro.
                            foreach (string path in filePaths)
                            {
                                // String.Equals compares ordinally and case-sensitively, against
                                // the file name without its extension.
                                if (System.IO.Path.GetFileNameWithoutExtension(path).Equals(macroname))
                                {
                                    bFlageExist = true;
                                    break;
                                }
                                else
                                {
                                    iCount++;
                                }
                            }
                        }
                        if (bFlageExist == true)
                        {
                            keyAssignment[i].CbMacro.SelectedIndex = iCount;
                        }
                        else
                        {
                            // With no match, the editor gets no selection, and the label and the
                            // stored Macro Name are both cleared. A removed macro file thus drops
                            // out of the ini the next time labels are built.
                            keyAssignment[i].CbMacro.SelectedIndex = -1;
                            macroname = "";
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        }
                        // i + 1 picks the label. For example, i = 4 sets BtnBigLabelButton5.
                        if (i + 1 == 1)
                        {
                            BtnBigLabelButton1.Content = macroname;
                        }
                        else if (i + 1 == 2)
                        {
                            BtnBigLabelButton2.Content = macroname;
                        }
                        else if (i + 1 == 3)
                        {
                            BtnBigLabelButton3.Content = macroname;
                        }
                        else if (i + 1 == 4)
                        {
                            BtnBigLabelButton4.Content = macroname;
                        }
                        else if (i + 1 == 5)
                        {
                            BtnBigLabelButton5.Content = macroname;
                        }
                        else if (i + 1 == 6)
                        {
                            BtnBigLabelButton6.Content = macroname;
                        }
                        else if (i + 1 == 7)
                        {
                            BtnBigLabelButton7.Content = macroname;
                        }
                        else if (i + 1 == 8)
                        {
                            BtnBigLabelButton8.Content = macroname;
                        }
                        else if (i + 1 == 9)
                        {
                            BtnBigLabelButton9.Content = macroname;
                        }
                        else if (i + 1 == 10)
                        {
                            BtnBigLabelButton10.Content = macroname;
                        }            
                    }             
            }
        }

        /// <summary>
        /// Shortcut pass: buttons whose ini Function Index is 3 select their stored "Windows
        /// shortcut Index" and show their Display text, translated through MultiLang.
        /// </summary>
        private void CheckWindowsShortcutsOptions()
        {
            int iFunction;
            int iWindowsShortcuts;
            // Windows shortcuts
            for (int i = 0; i < 10; i++)
            {
                iFunction = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Function Index"));

                // This is the last pass to set CbFunction. After CreateLabelButton, every editor's
                // function selection therefore equals its ini Function Index.
                keyAssignment[i].CbFunction.SelectedIndex = iFunction;
                    if (iFunction == 3)
                    {
                        // The same Convert.ToInt32 rules apply: a null string gives 0 and
                        // non-numeric text throws.
                        iWindowsShortcuts = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Windows shortcut Index"));
                        keyAssignment[i].CbWindowsShortcuts.SelectedIndex = iWindowsShortcuts;

                        // Each per-button block sets the label and then sets the function and
                        // shortcut selections again from the "Button N" section, which yields the
                        // same values as the two lines above.
                        if (i == 0)
                        {
                            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                            keyAssignment[0].CbFunction.SelectedIndex = 3;
                            keyAssignment[0].CbWindowsShortcuts.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 1", "Windows shortcut Index"));
                        }
                        if (i == 1)
                        {
                            BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                            keyAssignment[1].CbFunction.SelectedIndex = 3;
                            keyAssignment[1].CbWindowsShortcuts.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 2", "Windows shortcut Index"));
                        }
                        if (i == 2)
                        {
                            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                            keyAssignment[2].CbFunction.SelectedIndex = 3;
                            keyAssignment[2].CbWindowsShortcuts.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 3", "Windows shortcut Index"));
                        }
                        if (i == 3)
                        {
                            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                            keyAssignment[3].CbFunction.SelectedIndex = 3;
                            keyAssignment[3].CbWindowsShortcuts.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 4", "Windows shortcut Index"));
                        }
                        if (i == 4)
                        {
                            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                            keyAssignment[4].CbFunction.SelectedIndex = 3;
                            keyAssignment[4].CbWindowsShortcuts.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 5", "Windows shortcut Index"));
                        }
                        if (i == 5)
                        {
                            BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                            keyAssignment[5].CbFunction.SelectedIndex = 3;
                            keyAssignment[5].CbWindowsShortcuts.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 6", "Windows shortcut Index"));
                        }
                        if (i == 6)
                        {
                            BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                            keyAssignment[6].CbFunction.SelectedIndex = 3;
                            keyAssignment[6].CbWindowsShortcuts.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 7", "Windows shortcut Index"));
                        }
                        if (i == 7)
                        {
                            BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                            keyAssignment[7].CbFunction.SelectedIndex = 3;
                            keyAssignment[7].CbWindowsShortcuts.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 8", "Windows shortcut Index"));
                        }
                        if (i == 8)
                        {
                            BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                            keyAssignment[8].CbFunction.SelectedIndex = 3;
                            keyAssignment[8].CbWindowsShortcuts.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 9", "Windows shortcut Index"));
                        }
                        if (i == 9)
                        {
                            BtnBigLabelButton10.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                            keyAssignment[9].CbFunction.SelectedIndex = 3;
                            keyAssignment[9].CbWindowsShortcuts.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 10", "Windows shortcut Index"));
                        }                        
                    }
            }
        }

        /// <summary>
        /// Matches each device field against MULTIMEDIA_KEY_CODE. A match shows the translated
        /// MULTIMEDIA name and sets function 4, but the multimedia selection is taken from the ini
        /// "Select Index", not from the matching position i.
        /// </summary>
        private void CheckMultimediaOptions()
        {
            // Multi-media
            for (int i = 0; i < Define.KeyTable.MULTIMEDIA_KEY_CODE.Length; i++)
            {
                // Independent ifs, as in the mouse pass, so several buttons can match the same
                // multimedia code.
                if (m_keyCode.iLeftButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[0].CbFunction.SelectedIndex = 4;
                    keyAssignment[0].CbMultimedia.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 1", "Select Index"));
                }
                if (m_keyCode.iRightButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[1].CbFunction.SelectedIndex = 4;
                    keyAssignment[1].CbMultimedia.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 2", "Select Index"));
                }
                if (m_keyCode.iMiddleButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[2].CbFunction.SelectedIndex = 4;
                    keyAssignment[2].CbMultimedia.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 3", "Select Index"));
                }
                if (m_keyCode.iScrollUp == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[3].CbFunction.SelectedIndex = 4;
                    keyAssignment[3].CbMultimedia.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 4", "Select Index"));
                }
                if (m_keyCode.iScrollDown == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[4].CbFunction.SelectedIndex = 4;
                    keyAssignment[4].CbMultimedia.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 5", "Select Index"));
                }
                if (m_keyCode.iDPI1 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[5].CbFunction.SelectedIndex = 4;
                    keyAssignment[5].CbMultimedia.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 6", "Select Index"));
                }
                if (m_keyCode.iButton4 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[6].CbFunction.SelectedIndex = 4;
                    keyAssignment[6].CbMultimedia.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 7", "Select Index"));
                }
                if (m_keyCode.iButton5 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[7].CbFunction.SelectedIndex = 4;
                    keyAssignment[7].CbMultimedia.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 8", "Select Index"));
                }
                if (m_keyCode.ibutton6 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[8].CbFunction.SelectedIndex = 4;
                    keyAssignment[8].CbMultimedia.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 9", "Select Index"));
                }
                if (m_keyCode.ibutton7 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                {
                    BtnBigLabelButton10.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                    keyAssignment[9].CbFunction.SelectedIndex = 4;
                    keyAssignment[9].CbMultimedia.SelectedIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button 10", "Select Index"));
                }
            }
        }

        #endregion

        #region "Click event function"

        /// <summary>
        /// The function to execute when the Buttons are clicked
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            // The warning dialog is created on every click but shown only when a label's editor is
            // refused.
            Left_Warning wn = new Left_Warning();
            // Recounting before the tests makes the decision reflect the editors' current
            // selections, including changes made since the last click.
            CountKALeftNum();
            // The big and small label with the same number share one branch, and the editor index
            // is one below that number.
            if ((sender == BtnBigLabelButton1) || (sender == BtnSmallLabelButton1))
            {
                // A label click marks that an editor has been used and cancels a pending Default,
                // so a later Save without a new Default click goes straight to SaveChanged.
                m_bDefault = true;
                m_bFlagDefault = false;

                // When this button is the only one with function 0 and mouse option 0,
                // CheckLeftOptions clears m_bSelectchange. If only editor 0 holds option 0,
                // iLeftCount is 1 and clicking label 1 shows the warning. With two such editors,
                // iLeftCount is 2 and the editor opens.
                if (keyAssignment[0].CbMouseFunction.SelectedIndex == 0 && keyAssignment[0].CbFunction.SelectedIndex == 0 && iLeftCount == 1)
                    CheckLeftOptions(0);

                // Opens the editor unless the check above refused. SetButtonName receives the big
                // label and the ini section name for this button.
                if (m_bSelectchange == true || keyAssignment[0].CbMouseFunction.SelectedIndex != 0)
                {
                    keyAssignment[0].SetButtonName(BtnBigLabelButton1, "Button 1");
                    keyAssignment[0].Visibility = Visibility.Visible;
                }
                else
                {
                    wn.ShowDialog();
                }
            }
            // The remaining numbers follow the same pattern: label N uses editor N-1 and section
            // "Button N".
            if ((sender == BtnBigLabelButton2) || (sender == BtnSmallLabelButton2))
            {
                m_bDefault = true;
                m_bFlagDefault = false;
                if (keyAssignment[1].CbMouseFunction.SelectedIndex == 0 && keyAssignment[1].CbFunction.SelectedIndex == 0 && iLeftCount == 1)
                    CheckLeftOptions(1);

                if (m_bSelectchange == true || keyAssignment[1].CbMouseFunction.SelectedIndex != 0)
                {
                    keyAssignment[1].SetButtonName(BtnBigLabelButton2, "Button 2");
                    keyAssignment[1].Visibility = Visibility.Visible;
                }
                else
                {
                    wn.ShowDialog();
                }
            }
            if ((sender == BtnBigLabelButton3) || (sender == BtnSmallLabelButton3))
            {
                m_bDefault = true;
                m_bFlagDefault = false;
                if (keyAssignment[2].CbMouseFunction.SelectedIndex == 0 && keyAssignment[2].CbFunction.SelectedIndex == 0 && iLeftCount == 1)
                    CheckLeftOptions(2);

                if (m_bSelectchange == true || keyAssignment[2].CbMouseFunction.SelectedIndex != 0)
                {
                    keyAssignment[2].SetButtonName(BtnBigLabelButton3, "Button 3");
                    keyAssignment[2].Visibility = Visibility.Visible;
                }
                else
                {
                    wn.ShowDialog();
                }
            }
            if ((sender == BtnBigLabelButton4) || (sender == BtnSmallLabelButton4))
            {
                m_bDefault = true;
                m_bFlagDefault = false;
                if (keyAssignment[3].CbMouseFunction.SelectedIndex == 0 && keyAssignment[3].CbFunction.SelectedIndex == 0 && iLeftCount == 1)
                    CheckLeftOptions(3);

                if (m_bSelectchange == true || keyAssignment[3].CbMouseFunction.SelectedIndex != 0)
                {
                    keyAssignment[3].SetButtonName(BtnBigLabelButton4, "Button 4");
                    keyAssignment[3].Visibility = Visibility.Visible;
                }
                else
                {
                    wn.ShowDialog();
                }
            }
            if ((sender == BtnBigLabelButton5) || (sender == BtnSmallLabelButton5))
            {
                m_bDefault = true;
                m_bFlagDefault = false;
                if (keyAssignment[4].CbMouseFunction.SelectedIndex == 0 && keyAssignment[4].CbFunction.SelectedIndex == 0 && iLeftCount == 1)
                    CheckLeftOptions(4);

                if (m_bSelectchange == true || keyAssignment[4].CbMouseFunction.SelectedIndex != 0)
                {
                    keyAssignment[4].SetButtonName(BtnBigLabelButton5, "Button 5");
                    keyAssignment[4].Visibility = Visibility.Visible;
                }
                else
                {
                    wn.ShowDialog();
                }
            }

            if ((sender == BtnBigLabelButton6) || (sender == BtnSmallLabelButton6))
            {
                m_bDefault = true;
                m_bFlagDefault = false;
                if (keyAssignment[5].CbMouseFunction.SelectedIndex == 0 && keyAssignment[5].CbFunction.SelectedIndex == 0 && iLeftCount == 1)
                    CheckLeftOptions(5);

                if (m_bSelectchange == true || keyAssignment[5].CbMouseFunction.SelectedIndex != 0)
                {
                    keyAssignment[5].SetButtonName(BtnBigLabelButton6, "Button 6");
                    keyAssignment[5].Visibility = Visibility.Visible;
                }
                else
                {
                    wn.ShowDialog();
                }
            }

            if ((sender == BtnBigLabelButton7) || (sender == BtnSmallLabelButton7))
            {
                m_bDefault = true;
                m_bFlagDefault = false;
                if (keyAssignment[6].CbMouseFunction.SelectedIndex == 0 && keyAssignment[6].CbFunction.SelectedIndex == 0 && iLeftCount == 1)
                    CheckLeftOptions(6);

                if (m_bSelectchange == true || keyAssignment[6].CbMouseFunction.SelectedIndex != 0)
                {
                    keyAssignment[6].SetButtonName(BtnBigLabelButton7, "Button 7");
                    keyAssignment[6].Visibility = Visibility.Visible;
                }
                else
                {
                    wn.ShowDialog();
                }
            }

            if ((sender == BtnBigLabelButton8) || (sender == BtnSmallLabelButton8))
            {
                m_bDefault = true;
                m_bFlagDefault = false;
                if (keyAssignment[7].CbMouseFunction.SelectedIndex == 0 && keyAssignment[7].CbFunction.SelectedIndex == 0 && iLeftCount == 1)
                    CheckLeftOptions(7);

                if (m_bSelectchange == true || keyAssignment[7].CbMouseFunction.SelectedIndex != 0)
                {
                    keyAssignment[7].SetButtonName(BtnBigLabelButton8, "Button 8");
                    keyAssignment[7].Visibility = Visibility.Visible;
                }
                else
                {
                    wn.ShowDialog();
                }
            }

            if ((sender == BtnBigLabelButton9) || (sender == BtnSmallLabelButton9))
            {
                m_bDefault = true;
                m_bFlagDefault = false;
                if (keyAssignment[8].CbMouseFunction.SelectedIndex == 0 && keyAssignment[8].CbFunction.SelectedIndex == 0 && iLeftCount == 1)
                    CheckLeftOptions(8);

                if (m_bSelectchange == true || keyAssignment[8].CbMouseFunction.SelectedIndex != 0)
                {
                    keyAssignment[8].SetButtonName(BtnBigLabelButton9, "Button 9");
                    keyAssignment[8].Visibility = Visibility.Visible;
                }
                else
                {
                    wn.ShowDialog();
                }
            }

            // The Save and Default tests are else-if branches of this tenth-label test, so they
            // are reached whenever the sender is not one of the two tenth labels.
            if ((sender == BtnBigLabelButton10) || (sender == BtnSmallLabelButton10))
            {
                m_bDefault = true;
                m_bFlagDefault = false;
                if (keyAssignment[9].CbMouseFunction.SelectedIndex == 0 && keyAssignment[9].CbFunction.SelectedIndex == 0 && iLeftCount == 1)
                    CheckLeftOptions(9);

                if (m_bSelectchange == true || keyAssignment[9].CbMouseFunction.SelectedIndex != 0)
                {
                    keyAssignment[9].SetButtonName(BtnBigLabelButton10, "Button 10");
                    keyAssignment[9].Visibility = Visibility.Visible;
                }
                else
                {
                    wn.ShowDialog();
                }
            }
            else if (sender == BtnSave)
            {
                // Default was clicked after the last label click, so the stock layout has to be
                // applied.
                if (m_bFlagDefault == true)
                {                    
                    if (m_bDefault==true)
                    {
                        // An editor has been opened at some point: clear the ini entries and
                        // device mappings, then save the editors' current choices, which start
                        // from the Default layout.
                        LoadDefault();
                        SaveChanged();
                    }
                    else
                    {
                        // No editor was ever opened: clear the ini entries and device mappings,
                        // reset the device again, then rebuild the labels through
                        // CreateLabelButton, which rereads the layout.
                        LoadDefault();
                        ResetKeyChange();
                        CreateLabelButton();
                    }
                }
                else
                {
                    // No Default is pending, so the editors' choices are saved as they are.
                    SaveChanged();
                }
            }
            else if (sender == BtnDefault)
            {
                // The table choice for SaveChanged is set before the UI is filled. LoadUIDefault
                // itself writes nothing to the ini store or the device.
                m_bReduceIteam = true;
                LoadUIDefault();
            }

        }

       
        /// <summary>
        /// Fills the labels and editors with the stock mouse layout, changing only the UI. Label N
        /// shows MOUSE_NAME[N-1], editors 0–7 select mouse options 0–7, and editors 8 and 9 select
        /// 6 and 7. Save is enabled, and m_bFlagDefault makes the next Save apply the defaults.
        /// </summary>
        private void LoadUIDefault()
        {
            BtnSave.IsEnabled = true;


            m_bFlagDefault = true;
            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,Define.KeyTable.MOUSE_NAME[0]);
            keyAssignment[0].CbFunction.SelectedIndex = 0;
            keyAssignment[0].CbMouseFunction.SelectedIndex = 0;
            BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,Define.KeyTable.MOUSE_NAME[1]);
            keyAssignment[1].CbFunction.SelectedIndex = 0;
            keyAssignment[1].CbMouseFunction.SelectedIndex = 1;
            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,Define.KeyTable.MOUSE_NAME[2]);
            keyAssignment[2].CbFunction.SelectedIndex = 0;
            keyAssignment[2].CbMouseFunction.SelectedIndex = 2;
            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,Define.KeyTable.MOUSE_NAME[3]);
            keyAssignment[3].CbFunction.SelectedIndex = 0;
            keyAssignment[3].CbMouseFunction.SelectedIndex = 3;
            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,Define.KeyTable.MOUSE_NAME[4]);
            keyAssignment[4].CbFunction.SelectedIndex = 0;
            keyAssignment[4].CbMouseFunction.SelectedIndex = 4;
            BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,Define.KeyTable.MOUSE_NAME[5]);
            keyAssignment[5].CbFunction.SelectedIndex = 0;
            keyAssignment[5].CbMouseFunction.SelectedIndex = 5;
            BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,Define.KeyTable.MOUSE_NAME[6]);
            keyAssignment[6].CbFunction.SelectedIndex = 0;
            keyAssignment[6].CbMouseFunction.SelectedIndex = 6;
            BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,Define.KeyTable.MOUSE_NAME[7]);
            keyAssignment[7].CbFunction.SelectedIndex = 0;
            keyAssignment[7].CbMouseFunction.SelectedIndex = 7;
            BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,Define.KeyTable.MOUSE_NAME[8]);
            keyAssignment[8].CbFunction.SelectedIndex = 0;
            keyAssignment[8].CbMouseFunction.SelectedIndex = 6;
            BtnBigLabelButton10.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,Define.KeyTable.MOUSE_NAME[9]);
            keyAssignment[9].CbFunction.SelectedIndex = 0;
            keyAssignment[9].CbMouseFunction.SelectedIndex = 7;
        }

        /// <summary>
        /// Resets the device through ResetKeyChange, then writes function 0 and blank macro and
        /// shortcut entries to every section. Select Index, display and code keep their old values.
        /// </summary>
        private void LoadDefault()
        {   
            ResetKeyChange();

            // keyAssignment.Length is 10, matching the sections "Button 1" through "Button 10".
            for (int i = 0; i < keyAssignment.Length; i++)
            {
                IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function Index", "0");
                IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Index", "-1");
                IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
            }
        }

        /// <summary>
        /// For each editor, works out a source code and a target code, writes the ini section, and
        /// sends one ChangeKey plus SetProfile(3, 0) per button. The branches follow CbFunction: 0
        /// mouse, 1 keyboard, 2 macro, 3 Windows shortcut, 4 multimedia. A button with any other
        /// function selection is skipped.
        /// </summary>
        private void SaveChanged()
        {
            // Save is disabled before any work, and nothing in this method re-enables it if a
            // later step throws.
            BtnSave.IsEnabled = false;

            int iKet_now = 0;
            int iKey_trans = 0;

            for (int i = 0; i < keyAssignment.Length; i++)
            {
                // The source is the button's own position in MOUSE_KEY_CODE. For example, i = 2
                // uses MOUSE_KEY_CODE[2], so the table needs at least ten entries, and twelve for
                // the keyboard branch.
                iKet_now = Define.KeyTable.MOUSE_KEY_CODE[i];

                    if (keyAssignment[i].CbFunction.SelectedIndex == 0)
                    {

                        // After Default, the selection indexes MOUSE_KEY_CODE directly; otherwise
                        // it indexes MOUSE_KEY_CODE_ITEAM. This branch clears the flag only when
                        // button 10 reaches it, so a save after Default uses the direct table for
                        // every mouse-function button up to the tenth.
                        if(m_bReduceIteam)
                        {
                            // A mouse selection of -1 indexes out of range and throws. Nothing
                            // here catches it, so buttons already processed stay saved and later
                            // ones are not.
                            iKey_trans = Define.KeyTable.MOUSE_KEY_CODE[keyAssignment[i].CbMouseFunction.SelectedIndex];
                            if (i == 9)
                                m_bReduceIteam = false;
                        }
                        else
                        {
                            iKey_trans = Define.KeyTable.MOUSE_KEY_CODE_ITEAM[keyAssignment[i].CbMouseFunction.SelectedIndex];
                            m_bReduceIteam = false;
                        }                       
                        if (iKet_now != iKey_trans || iKet_now == iKey_trans)
                        {
                            // Mouse mapping: records function 0, clears the macro and shortcut
                            // entries, and stores the selection, its translated name and the
                            // target code.
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function Index", "0");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Select Index", keyAssignment[i].CbMouseFunction.SelectedIndex.ToString());
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "display", MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[keyAssignment[i].CbMouseFunction.SelectedIndex]));
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "code", Convert.ToString(iKey_trans));


                            // ChangeKey maps the source code to the target code, and SetProfile(3,
                            // 0) follows for each button saved.
                            Protocol.getInstance().ChangeKey(iKet_now, iKey_trans);
                            Protocol.getInstance().SetProfile(3, 0);
                        }
                    }
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 1)
                    {
                        // Keyboard mapping: the target is the fixed entry MOUSE_KEY_CODE[11], and
                        // the stored code is the source rather than the target.
                        iKet_now = Define.KeyTable.MOUSE_KEY_CODE[i];
                        iKey_trans = Define.KeyTable.MOUSE_KEY_CODE[11];
                        if (iKet_now != iKey_trans || iKet_now == iKey_trans)
                        {
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function Index", "1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Select Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "display", keyAssignment[i].TbKeyboardName.Text);
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "code", Convert.ToString(iKet_now));

                            // The keys themselves go to the ini as a count plus three codes read
                            // from the editor's sBuffer_code, which must therefore hold at least
                            // three entries.
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCount", keyAssignment[i].keyboard_count.ToString());
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCode_1", keyAssignment[i].sBuffer_code[0].ToString());
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCode_2", keyAssignment[i].sBuffer_code[1].ToString());
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCode_3", keyAssignment[i].sBuffer_code[2].ToString());

                            Protocol.getInstance().ChangeKey(iKet_now, iKey_trans);
                            Protocol.getInstance().SetProfile(3, 0);
                        }
                    }
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 2)
                    {
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function index", "2");
                        // Macro mapping: the shown text of the chosen item is stored as both macro
                        // name and display, and its index is stored as both Macro Index and Select
                        // Index.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", keyAssignment[i].CbMacro.SelectionBoxItem.ToString());
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Index", keyAssignment[i].CbMacro.SelectedIndex.ToString());
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Select Index", keyAssignment[i].CbMacro.SelectedIndex.ToString());
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "display", keyAssignment[i].CbMacro.SelectionBoxItem.ToString());
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "code", Convert.ToString(iKet_now));

                        // Both the macro and the shortcut branch send the fixed target 511, with
                        // the button's own code as the source.
                        Protocol.getInstance().ChangeKey(iKet_now, 511);
                        Protocol.getInstance().SetProfile(3, 0);
                    }
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 3)
                    {
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Index", "-1");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function index", "3");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut index", keyAssignment[i].CbWindowsShortcuts.SelectedIndex.ToString());
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Select Index", keyAssignment[i].CbWindowsShortcuts.SelectedIndex.ToString());
                        // The display text is the translated WINDOWS_SHORTCUTS entry at the chosen
                        // index, so a selection of -1 throws here.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "display", MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.WINDOWS_SHORTCUTS[keyAssignment[i].CbWindowsShortcuts.SelectedIndex]));
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "code", Convert.ToString(iKet_now));

                        Protocol.getInstance().ChangeKey(iKet_now, 511);
                        Protocol.getInstance().SetProfile(3, 0);
                    }
                    else if (keyAssignment[i].CbFunction.SelectedIndex == 4)
                    {
                        // Multimedia mapping: the target comes from MULTIMEDIA_KEY_CODE at the
                        // chosen index, and it is also the code stored in the ini.
                        iKey_trans = Define.KeyTable.MULTIMEDIA_KEY_CODE[keyAssignment[i].CbMultimedia.SelectedIndex];
                        if (iKet_now != iKey_trans || iKet_now == iKey_trans)
                        {
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function Index", "4");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Select Index", keyAssignment[i].CbMultimedia.SelectedIndex.ToString());
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "display", MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[keyAssignment[i].CbMultimedia.SelectedIndex]));
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "code", Convert.ToString(iKey_trans));

                            Protocol.getInstance().ChangeKey(iKet_now, iKey_trans);
                            Protocol.getInstance().SetProfile(3, 0);
                        }
                    }
            }

            // Rereading the layout lets ResetKeyChange and later label builds compare against the
            // mappings just sent.
            m_keyCode = Protocol.getInstance().GetKeyInfo();
        }

        /// <summary>
        /// For each of the ten device fields that differs from its fixed code, sends ChangeKey with
        /// that code as both source and target. SetProfile(3, 0) is sent once at the end even when
        /// nothing differed. The comparison uses m_keyCode, so the requests sent depend on how
        /// recently it was read.
        /// </summary>
        private void ResetKeyChange()
        {
            BtnSave.IsEnabled = false;

            // Mouse
            if (m_keyCode.iLeftButton != 0x01F0)
            {
                // If iLeftButton holds anything other than 0x01F0, ChangeKey(0x01F0, 0x01F0) is
                // sent; a field that already matches sends nothing.
                Protocol.getInstance().ChangeKey(0x01F0, 0x01F0);
            }
            if (m_keyCode.iRightButton != 0x01F1)
            {
                Protocol.getInstance().ChangeKey(0x01F1, 0x01F1);
            }
            if (m_keyCode.iMiddleButton != 0x01F2)
            {
                Protocol.getInstance().ChangeKey(0x01F2, 0x01F2);
            }
            if (m_keyCode.iScrollUp != 0x01E8)
            {
                Protocol.getInstance().ChangeKey(0x01E8, 0x01E8);
            }
            if (m_keyCode.iScrollDown != 0x01E9)
            {
                Protocol.getInstance().ChangeKey(0x01E9, 0x01E9);
            }
            if (m_keyCode.iDPI1 != 0x01E6)
            {
                Protocol.getInstance().ChangeKey(0x01E6, 0x01E6);
            }
            if (m_keyCode.iButton4 != 0x01E4)
            {
                Protocol.getInstance().ChangeKey(0x01E4, 0x01E4);
            }
            if (m_keyCode.iButton5 != 0x01E5)
            {
                Protocol.getInstance().ChangeKey(0x01E5, 0x01E5);
            }
            if (m_keyCode.ibutton6 != 0x01E1)
            {
                Protocol.getInstance().ChangeKey(0x01E1, 0x01E1);
            }
            if (m_keyCode.ibutton7 != 0x01E2)
            {
                Protocol.getInstance().ChangeKey(0x01E2, 0x01E2);
            }
            Protocol.getInstance().SetProfile(3, 0);
        }

        #endregion

        #region "Area function"

        /// <summary>
        /// One handler serves all three area selectors. It hides every canvas, then shows the
        /// canvas of the first checked selector, tested in the order top, left, right, so at most
        /// one area's editors is visible.
        /// </summary>
        private void Area_Checked(object sender, RoutedEventArgs e)
        {
            CvMouseTop.Visibility = Visibility.Hidden;
            CvMouseLeftSide.Visibility = Visibility.Hidden;
            CvMouseRightSide.Visibility = Visibility.Hidden;

            if (this.RBtnTop.IsChecked == true)
                this.CvMouseTop.Visibility = Visibility.Visible;
            else if (this.RBtnLeftSide.IsChecked == true)
                this.CvMouseLeftSide.Visibility = Visibility.Visible;
            else if (this.RBtnRightSide.IsChecked == true)
                this.CvMouseRightSide.Visibility = Visibility.Visible;
        }

        #endregion
        /// <summary>
        /// When the clicked editor holds mouse option 0, decides m_bSelectchange. With more than
        /// one such editor it allows the click and lowers iLeftCount; with exactly one it refuses.
        /// Button_Click calls it only when iLeftCount is 1.
        /// </summary>
        private void CheckLeftOptions(int iButton)
        {
            if (keyAssignment[iButton].CbMouseFunction.SelectedIndex == 0)
            {
                if (iLeftCount > 1)
                {
                    m_bSelectchange = true;
                    iLeftCount--;
                }
                else if (iLeftCount == 1)
                {
                    m_bSelectchange = false;
                }
            }
        }
        /// <summary>
        /// Resets m_bSelectchange to allow, then counts editors with function 0 and mouse option 0.
        /// For example, editors 0 and 3 on option 0 with all others elsewhere give iLeftCount = 2.
        /// </summary>
        private void CountKALeftNum()
        {
            m_bSelectchange = true;
            iLeftCount = 0;
            for (int i = 0; i < 10; i++)
            {
                if (keyAssignment[i].CbMouseFunction.SelectedIndex == 0 && keyAssignment[i].CbFunction.SelectedIndex == 0)
                {
                    iLeftCount++;
                }
            }
        }
    }
}
