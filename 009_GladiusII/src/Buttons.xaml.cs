/*
 * Backs a settings page that shows nine programmable mouse buttons, six on a top view and three on
 * a side view, and lets each one be given a mouse action, a keyboard key, a multimedia key, a
 * macro or a Windows shortcut. When the page becomes visible, it reads the current key code of
 * every button from Protocol into m_keyCode. It then fills the labels and the per-button
 * KeyAssignment editors from those codes and from the per-button sections of an INI file, read
 * through IniHelper. Clicking a label opens that button's editor. Save writes each button's choice
 * to Protocol with ChangeKey followed by SaveProfile, writes it to the INI file, and then
 * refreshes m_keyCode. Both the label checks and ResetKeyChange read m_keyCode, so it must be
 * current before either runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Runtime.InteropServices;
using System.IO;
using IniHelper = ClaymoreAgent.IniHelper;
using StrixImpact;

namespace GladiusII
{
    /// <summary>
    /// Buttons.xaml 的互動邏輯
    /// </summary>
    public partial class Buttons : UserControl
    {
        #region Definition
        /// <summary>
        /// Buttons with array index 0 through 5 belong to the top view, and CreateKeyAssignment
        /// uses this count as the split point between the two canvases.
        /// </summary>
        const int NUMBER_OF_TOP_BUTTONS = 6;
        /// <summary>
        /// Side-view buttons take indices 6 through 8. Together with the top count this sizes
        /// keyAssignment to nine and bounds every per-button loop.
        /// </summary>
        const int NUMBER_OF_SIDE_BUTTONS = 3;
        #endregion

        #region Parameters
        /// <summary>
        /// Set to true when the Default button repopulates the editors. Set to false when the page
        /// is shown or when a sender not listed in Button_Click raises the click.
        /// </summary>
        private bool m_bLoadDefault = false;
        /// <summary>
        /// Snapshot of the key code currently assigned to each of the nine buttons, taken from
        /// Protocol.GetKeyInfo. The mouse and multimedia checks match labels against it, and
        /// ResetKeyChange uses it to decide which buttons to rewrite.
        /// </summary>
        private KeyCode m_keyCode;
        /// <summary>
        /// Instance handed out by getInstance. The constructor also stores itself here, so the most
        /// recently constructed control replaces any earlier one.
        /// </summary>
        private static Buttons m_instance = null;
        #endregion

        /// <summary>
        /// Writes a line to the attached debugger's output. Every catch block in this class reports
        /// through it instead of rethrowing, so a failure leaves the UI partly updated with no
        /// visible error.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Creates a control on first use. Because the constructor registers itself, any instance
        /// built earlier by other means is returned instead of a new one.
        /// </summary>
        public static Buttons getInstance()
        {
            if (m_instance == null)
                m_instance = new Buttons();
            return m_instance;
        }

        /// <summary>
        /// 鍵盤、macro、windows shortcuts 指定 key 的陣列
        /// </summary>
        public KeyAssignment[] keyAssignment = new KeyAssignment[NUMBER_OF_TOP_BUTTONS + NUMBER_OF_SIDE_BUTTONS];

        /// <summary>
        /// 一開始進入 Mouse Utility 將會執行此 Function 以執行相關程序
        /// </summary>
        public Buttons()
        {
            try
            {
                InitializeComponent();

                // 加入 Page 的 Visibility 變更事件。
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // Assigned after InitializeComponent inside the try, so if InitializeComponent
                // throws, the previous instance (or null) stays registered.
                m_instance = this;

                // 初始化建立小圖鍵介面
                CreateKeyAssignment();

                // 關閉 Save Button
                BtnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                // Construction failures are only logged, so the control can exist with Save still
                // enabled and with editors missing from keyAssignment.
                OutputDebugString("[GladiusII][Buttons] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Load Button Page 上的文字
        /// </summary>
        public void LoadMultiLanguages()
        {
            // Each caption is looked up by key in the language selected by MainPage.LANGUAGE_CODE.
            // The CreateLabelButton call that follows rereads the key codes from Protocol,
            // rebuilds the big and small labels, resets the editors from the stored settings and
            // disables Save.
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
            RBtnTop.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Top");
            RBtnSide.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Side");

            // 重新產生大圖鍵名稱
            CreateLabelButton();
        }

        /// <summary>
        /// 初始化時會設定小圖鍵介面，Visibility = Collapsed
        /// </summary>
        private void CreateKeyAssignment()
        {
            try
            {
                // Builds one KeyAssignment per button. For example, i = 4 lands on the top canvas
                // as button 5, and i = 6 lands on the side canvas as button 7.
                for(int i = 0; i < NUMBER_OF_TOP_BUTTONS + NUMBER_OF_SIDE_BUTTONS; i++)
                {                    
                    keyAssignment[i] = new KeyAssignment();
                    
                    // 加入到 top of Buttons or side of Buttons
                    if (i < NUMBER_OF_TOP_BUTTONS)
                    {
                        CvMouseTop.Children.Add(keyAssignment[i]);
                        
                    }
                    else
                    {
                        CvMouseSide.Children.Add(keyAssignment[i]);
                        
                    }

                    // Editors start hidden and are shown individually by Button_Click. They stay
                    // in their canvas for the life of the control, so hiding them rather than
                    // removing them keeps each editor's selections between openings.
                    keyAssignment[i].Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Gladius II][Buttons][CreateKeyAssignment] Exception: " + ex.Message.ToString());

            }
        }

        /// <summary>
        /// 產生大圖示滑鼠按鈕的文字
        /// </summary>
        public void CreateLabelButton()
        {
            // 更新滑鼠按鈕資訊
            m_keyCode = Protocol.getInstance().GetKeyInfo();

            // 產生大圖按鍵的名稱
            CreateLabelButton_Big();

            // 產生小圖按鍵的名稱
            CreateLabelButton_Small();

            // Disable Save button
            BtnSave.IsEnabled = false;
        }

        /// <summary>
        /// 產生大圖示 button 的名字，由兩個部分組成
        /// button的種類 和 鍵盤、macro、windows shortcuts 按鍵相對應的按鍵名稱
        /// </summary>
        private void CreateLabelButton_Big()
        {
            // Numbers the nine big labels 1 to 9 through a text block inside each label's
            // template. It then fills each label's content from the device snapshot and the INI
            // through five checks.
            try
            {
                #region Setting the button numbers
                // FindName searches the applied control template, so it finds TbSerialNumber only
                // after the template has been applied. If it returns null, the Text assignment
                // throws and the catch skips the remaining numbering and all five option checks
                // below.
                TextBlock textBlock = BtnBigLabelButton1.Template.FindName("TbSerialNumber", BtnBigLabelButton1) as TextBlock;
                textBlock.Text = "1";

                TextBlock textBlock2 = BtnBigLabelButton2.Template.FindName("TbSerialNumber", BtnBigLabelButton2) as TextBlock;
                textBlock2.Text = "2";

                TextBlock textBlock3 = BtnBigLabelButton3.Template.FindName("TbSerialNumber", BtnBigLabelButton3) as TextBlock;
                textBlock3.Text = "3";

                TextBlock textBlock4 = BtnBigLabelButton4.Template.FindName("TbSerialNumber", BtnBigLabelButton4) as TextBlock;
                textBlock4.Text = "4";

                TextBlock textBlock5 = BtnBigLabelButton5.Template.FindName("TbSerialNumber", BtnBigLabelButton5) as TextBlock;
                textBlock5.Text = "5";

                TextBlock textBlock6 = BtnBigLabelButton6.Template.FindName("TbSerialNumber", BtnBigLabelButton6) as TextBlock;
                textBlock6.Text = "6";

                TextBlock textBlock7 = BtnBigLabelButton7.Template.FindName("TbSerialNumber", BtnBigLabelButton7) as TextBlock;
                textBlock7.Text = "7";

                TextBlock textBlock8 = BtnBigLabelButton8.Template.FindName("TbSerialNumber", BtnBigLabelButton8) as TextBlock;
                textBlock8.Text = "8";

                TextBlock textBlock9 = BtnBigLabelButton9.Template.FindName("TbSerialNumber", BtnBigLabelButton9) as TextBlock;
                textBlock9.Text = "9";
                #endregion

                // 找到並顯示滑鼠按鈕、鍵盤、macro、windows shortcuts 的文字
                CheckMouseOptions();
                // Order matters here. The keyboard, macro and shortcut passes each set CbFunction
                // for all nine buttons from the stored Function Index, so every editor's function
                // list finally shows the INI value. A label keeps the text of whichever check last
                // matched that button.
                CheckKeyboardOptions();
                // Multimedia matching uses the device snapshot, like the mouse check, rather than
                // the INI. A button whose code is in the multimedia table therefore gets a media
                // label, unless a later macro or shortcut pass claims that button.
                CheckMultimediaOptions();
                // Besides setting labels, this pass can erase a button's stored Macro Name in the
                // INI when the named macro file cannot be found.
                CheckMacroOptions();
                CheckWindowsShortcutsOptions();
            }
            catch (Exception ex)
            {
                OutputDebugString("[Gladius II][Buttons][CreateLabelButton_Big] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// 檢查滑鼠的鍵值是否有在 Define.KeyTable 之中，若有該按鍵即選定為對應的選項
        /// </summary>
        private void CheckMouseOptions()
        {
            try
            {
                // Walks the mouse code table once and compares every entry with all nine button
                // codes. A button whose code is not in the table keeps its earlier label and
                // selections, and if a code appears at two positions the later position wins.
                // Example: if iButton4 equals MOUSE_KEY_CODE[0], label 7 shows the translated
                // MOUSE_NAME[0] and editor 6 selects mouse item 0.
                for (int i = 0; i < Define.KeyTable.MOUSE_KEY_CODE.Length; i++)
                {
                    // 左鍵
                    if (m_keyCode.iLeftButton == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        // MOUSE_NAME, MOUSE_KEY_CODE and the CbMouseFunction items share the index
                        // i, so these three must stay in the same order.
                        BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[0].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MOUSE;
                        keyAssignment[0].CbMouseFunction.SelectedIndex = i;
                    }

                    // 右鍵
                    if (m_keyCode.iRightButton == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[1].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MOUSE;
                        keyAssignment[1].CbMouseFunction.SelectedIndex = i;
                    }

                    // 中鍵
                    if (m_keyCode.iMiddleButton == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[2].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MOUSE;
                        keyAssignment[2].CbMouseFunction.SelectedIndex = i;
                    }

                    // 上滾動
                    if (m_keyCode.iScrollUp == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[3].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MOUSE;
                        keyAssignment[3].CbMouseFunction.SelectedIndex = i;
                    }

                    // 下滾動
                    if (m_keyCode.iScrollDown == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[4].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MOUSE;
                        keyAssignment[4].CbMouseFunction.SelectedIndex = i;
                    }

                    // DPI在UI為DPI+
                    if (m_keyCode.iDPI1 == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        // Field order differs from label order. iDPI1 feeds label 6 and editor 5,
                        // while iDPI2 feeds label 9 and editor 8, with the two side buttons
                        // iButton4 and iButton5 falling in between.
                        BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[5].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MOUSE;
                        keyAssignment[5].CbMouseFunction.SelectedIndex = i;
                    }

                    // Arrow Key Left
                    if (m_keyCode.iButton4 == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[6].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MOUSE;
                        keyAssignment[6].CbMouseFunction.SelectedIndex = i;
                    }

                    // Arrow Key Right
                    if (m_keyCode.iButton5 == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[7].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MOUSE;
                        keyAssignment[7].CbMouseFunction.SelectedIndex = i;
                    }

                    // DPI在UI為DPI-
                    if (m_keyCode.iDPI2 == Define.KeyTable.MOUSE_KEY_CODE[i])
                    {
                        BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
                        keyAssignment[8].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MOUSE;
                        keyAssignment[8].CbMouseFunction.SelectedIndex = i;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here abandons the remaining table entries, leaving later buttons
                // with whatever labels and selections they had before.
                OutputDebugString("[Gladius II][Buttons][CheckMouseOptions] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// 檢查鍵盤的鍵值是否有在Setting.ini之中，若有該設定則選定為對應的選項
        /// </summary>
        private void CheckKeyboardOptions()
        {
            try
            {
                // Button i is stored in the INI section "Button " + (i + 1), so index 0 reads
                // section Button 1 and index 8 reads section Button 9.
                for (int i = 0; i < NUMBER_OF_TOP_BUTTONS + NUMBER_OF_SIDE_BUTTONS; i++)
                {
                    // 取得鍵盤等相關設定
                    int optionIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Function Index"));
                    // The stored Function Index is pushed into the function list for every button,
                    // not only keyboard ones. A value that Convert.ToInt32 cannot parse throws,
                    // and the catch stops processing the remaining buttons.
                    keyAssignment[i].CbFunction.SelectedIndex = optionIndex;

                    // Only keyboard buttons take their label from the stored Display text. The
                    // other function types are labelled by the other checks.
                    if (optionIndex == (int)OPTION_FUNCTIONS.KEYBOARD)
                    {
                        // 顯示鍵盤按鍵名稱在UI上
                        keyAssignment[i].TbKeyboardName.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        keyAssignment[i].reSetCombinedKey(); // Reset
                        

                        // 寫一份 Buttons大圖標籤 的顯示控制
                        if (i == 0)
                        {
                            // The big label gets the same translated Display text as the editor.
                            // In the chain below, index i always maps to BtnBigLabelButton(i + 1).
                            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        else if (i == 1)
                        {
                            BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        else if (i == 2)
                        {
                            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        else if (i == 3)
                        {
                            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        else if (i == 4)
                        {
                            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        else if (i == 5)
                        {
                            BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        else if (i == 6)
                        {
                            BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        else if (i == 7)
                        {
                            BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                        else if (i == 8)
                        {
                            BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Display"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Gladius II][Buttons][CheckKeyboardOptions] Exception: " + ex.Message.ToString());

            }
        }

        /// <summary>
        /// 檢查macro的鍵值是否有在Setting.ini之中，若有則比對該macro檔名是否存在，若存在則選定相對應的選項
        /// </summary>
        private void CheckMacroOptions()
        {
            try
            {
                // Macro buttons are recognized from the INI Function Index alone, independent of
                // the code in the device snapshot.
                for (int i = 0; i < NUMBER_OF_TOP_BUTTONS + NUMBER_OF_SIDE_BUTTONS; i++)
                {
                    // 取得macro等相關設定
                    int optionIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Function Index"));
                    keyAssignment[i].CbFunction.SelectedIndex = optionIndex;

                    if (optionIndex == (int)OPTION_FUNCTIONS.MACRO)
                    {
                        // The stored Macro Name is compared with file names without their
                        // extension. String.Equals here is ordinal and case-sensitive, so a name
                        // that differs only in case counts as missing.
                        string macroName = IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Macro Name");

                        #region 比對macro檔名
                        // index counts the entries passed before the match, so it is the file's
                        // position in enumeration order. That position becomes the CbMacro
                        // selection directly, which holds only while the combo box lists the same
                        // files in the same order. Example: if the matching file is the third
                        // entry returned, index is 2.
                        int index = 0;
                        bool findFile = false;
                        // The macro folder sits under the user's Personal (Documents) folder. If
                        // the folder does not exist, no file is found and the stored name is
                        // treated as missing.
                        if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ROG\\ROG Armoury\\Common\\Macro"))
                        {
                            // GetFileSystemEntries also returns directories whose names match the
                            // pattern, and each of those advances index as well.
                            foreach (string fileName in Directory.GetFileSystemEntries(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ROG\\ROG Armoury\\Common\\Macro", "*.GMAC"))
                            {
                                if (System.IO.Path.GetFileNameWithoutExtension(fileName).Equals(macroName))
                                {
                                    findFile = true;
                                    // Stops at the first match, so index stays at the matching
                                    // entry's position rather than the total count.
                                    break;
                                }
                                index++;
                            }
                        }
                        #endregion

                        #region 顯示macro名稱在UI上
                        // When the file is missing, the selection is cleared, the label is emptied
                        // and Macro Name is erased in the INI, so the missing name is not offered
                        // again on the next load. Function Index is left at MACRO.
                        if (findFile)
                        {
                            keyAssignment[i].CbMacro.SelectedIndex = index;
                        }
                        else
                        {
                            // 若找不到對應的 macro 檔名即Clear該欄位資訊
                            keyAssignment[i].CbMacro.SelectedIndex = -1;

                            // 更新 home page 標籤上的 Macro 名稱
                            macroName = "";

                            // 重設置 macro name
                            IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        }

                        // 若找不到對應的 macro 檔名即Clear掉大圖標籤
                        if (i == 0)
                        {
                            // Macro labels show the raw file name without translation, unlike the
                            // other function types.
                            BtnBigLabelButton1.Content = macroName;
                        }
                        else if (i == 1)
                        {
                            BtnBigLabelButton2.Content = macroName;
                        }
                        else if (i == 2)
                        {
                            BtnBigLabelButton3.Content = macroName;
                        }
                        else if (i == 3)
                        {
                            BtnBigLabelButton4.Content = macroName;
                        }
                        else if (i == 4)
                        {
                            BtnBigLabelButton5.Content = macroName;
                        }
                        else if (i == 5)
                        {
                            BtnBigLabelButton6.Content = macroName;
                        }
                        else if (i == 6)
                        {
                            BtnBigLabelButton7.Content = macroName;
                        }
                        else if (i == 7)
                        {
                            BtnBigLabelButton8.Content = macroName;
                        }
                        else if (i == 8)
                        {
                            BtnBigLabelButton9.Content = macroName;
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Gladius II][Buttons][CheckMacroOptions] Exception: " + ex.Message.ToString());

            }
        }

        /// <summary>
        /// 檢查 windows shortcuts 的鍵值是否有在Setting.ini之中，若有該設定則選定為對應的選項
        /// </summary>
        private void CheckWindowsShortcutsOptions()
        {
            try
            {
                // Shortcut buttons are likewise recognized only from the stored Function Index.
                for (int i = 0; i < NUMBER_OF_TOP_BUTTONS + NUMBER_OF_SIDE_BUTTONS; i++)
                {
                    // 取得 windows shortcuts 等相關設定
                    int optionIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Function Index"));
                    keyAssignment[i].CbFunction.SelectedIndex = optionIndex;

                    if (optionIndex == (int)OPTION_FUNCTIONS.WINDOWS_SHORTCUTS)
                    {
                        // Windows shortcut Index is read only for shortcut buttons. It picks the
                        // CbWindowsShortcuts item whose displayed text becomes the label.
                        int windowsShortcutIndex = Convert.ToInt32(IniHelper.getInstance().getConfig("Button " + (i + 1).ToString(), "Windows shortcut Index"));
                        keyAssignment[i].CbWindowsShortcuts.SelectedIndex = windowsShortcutIndex;

                        // 顯示 windows shortcuts 名稱在大圖標籤上
                        if (i == 0)
                        {
                            // SelectionBoxItem is the item the combo box now displays for the
                            // index just set. It is converted to text and translated, which ties
                            // the label to the combo box contents rather than to a separate name
                            // table.
                            BtnBigLabelButton1.Content = 
                                MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, 
                                                                          keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        }
                        else if (i == 1)
                        {
                            BtnBigLabelButton2.Content =
                                MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, 
                                                                          keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        }
                        else if (i == 2)
                        {
                            BtnBigLabelButton3.Content =
                                MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, 
                                                                          keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        }
                        else if (i == 3)
                        {
                            BtnBigLabelButton4.Content =
                                MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, 
                                                                          keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        }
                        else if (i == 4)
                        {
                            BtnBigLabelButton5.Content =
                                MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, 
                                                                          keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        }
                        else if (i == 5)
                        {
                            BtnBigLabelButton6.Content =
                                MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, 
                                                                          keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        }
                        else if (i == 6)
                        {
                            BtnBigLabelButton7.Content =
                                MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, 
                                                                          keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        }
                        else if (i == 7)
                        {
                            BtnBigLabelButton8.Content =
                               MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, 
                                                                         keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        }
                        else if (i == 8)
                        {
                            BtnBigLabelButton9.Content =
                               MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, 
                                                                         keyAssignment[i].CbWindowsShortcuts.SelectionBoxItem.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Gladius II][Buttons][CheckWindowsShortcutsOptions] Exception: " + ex.Message.ToString());

            }
        }

        /// <summary>
        /// Gives the MEDIA function to buttons whose device code appears in the multimedia table.
        /// Buttons whose code is not in that table are left untouched.
        /// </summary>
        private void CheckMultimediaOptions()
        {
            try
            {
                // Uses the same scheme as the mouse check, but against MULTIMEDIA_KEY_CODE, with
                // MULTIMEDIA names and the CbMultimedia items sharing its index. It runs after the
                // keyboard pass, so a matching button's keyboard label is replaced by the media
                // name.
                for (int i = 0; i < Define.KeyTable.MULTIMEDIA_KEY_CODE.Length; i++)
                {
                    // 左鍵
                    if (m_keyCode.iLeftButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[0].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MEDIA;
                        keyAssignment[0].CbMultimedia.SelectedIndex = i;
                    }

                    // 右鍵
                    if (m_keyCode.iRightButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[1].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MEDIA;
                        keyAssignment[1].CbMultimedia.SelectedIndex = i;
                    }

                    // 中鍵
                    if (m_keyCode.iMiddleButton == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[2].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MEDIA;
                        keyAssignment[2].CbMultimedia.SelectedIndex = i;
                    }

                    // 上滾動
                    if (m_keyCode.iScrollUp == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[3].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MEDIA;
                        keyAssignment[3].CbMultimedia.SelectedIndex = i;
                    }

                    // 下滾動
                    if (m_keyCode.iScrollDown == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[4].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MEDIA;
                        keyAssignment[4].CbMultimedia.SelectedIndex = i;
                    }

                    // DPI在UI為DPI+
                    if (m_keyCode.iDPI1 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[5].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MEDIA;
                        keyAssignment[5].CbMultimedia.SelectedIndex = i;
                    }

                    // Arrow Key Left
                    if (m_keyCode.iButton4 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[6].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MEDIA;
                        keyAssignment[6].CbMultimedia.SelectedIndex = i;
                    }

                    // Arrow Key Right
                    if (m_keyCode.iButton5 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[7].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MEDIA;
                        keyAssignment[7].CbMultimedia.SelectedIndex = i;
                    }

                    // DPI在UI為DPI-
                    if (m_keyCode.iDPI2 == Define.KeyTable.MULTIMEDIA_KEY_CODE[i])
                    {
                        BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
                        keyAssignment[8].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MEDIA;
                        keyAssignment[8].CbMultimedia.SelectedIndex = i;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[Gladius II][Buttons][CheckMultimediaOptions] Exception: " + ex.Message.ToString());

            }
        }

        /// <summary>
        /// 產生小圖示滑鼠按鈕的文字
        /// 顯示順序 1-6 (6-1)
        /// </summary>
        private void CreateLabelButton_Small()
        {
            try
            {
                #region Setting the button numbers
                // 設定按鍵編號
                TextBlock textBlock = BtnSmallLabelButton1.Template.FindName("TbSerialNumber", BtnSmallLabelButton1) as TextBlock;
                // Small labels only receive their serial numbers here. Their text content is not
                // set, unlike that of the big labels.
                textBlock.Text = "1";

                TextBlock textBlock2 = BtnSmallLabelButton2.Template.FindName("TbSerialNumber", BtnSmallLabelButton2) as TextBlock;
                textBlock2.Text = "2";

                TextBlock textBlock3 = BtnSmallLabelButton3.Template.FindName("TbSerialNumber", BtnSmallLabelButton3) as TextBlock;
                textBlock3.Text = "3";

                TextBlock textBlock4 = BtnSmallLabelButton4.Template.FindName("TbSerialNumber", BtnSmallLabelButton4) as TextBlock;
                textBlock4.Text = "4";

                TextBlock textBlock5 = BtnSmallLabelButton5.Template.FindName("TbSerialNumber", BtnSmallLabelButton5) as TextBlock;
                textBlock5.Text = "5";

                TextBlock textBlock6 = BtnSmallLabelButton6.Template.FindName("TbSerialNumber", BtnSmallLabelButton6) as TextBlock;
                textBlock6.Text = "6";

                TextBlock textBlock7 = BtnSmallLabelButton7.Template.FindName("TbSerialNumber", BtnSmallLabelButton7) as TextBlock;
                textBlock7.Text = "7";

                TextBlock textBlock8 = BtnSmallLabelButton8.Template.FindName("TbSerialNumber", BtnSmallLabelButton8) as TextBlock;
                textBlock8.Text = "8";

                TextBlock textBlock9 = BtnSmallLabelButton9.Template.FindName("TbSerialNumber", BtnSmallLabelButton9) as TextBlock;
                textBlock9.Text = "9";
                #endregion
            }
            catch (Exception ex)
            {
                // A template lookup that returns null ends the numbering at that label, and the
                // later labels keep whatever number they showed before.
                OutputDebugString("[Gladius II][Buttons][CreateLabelButton_Small] Exception: " + ex.Message.ToString());

            }
        }

        /// <summary>
        /// 若存在需將滑鼠按鈕換為鍵盤、macro、windows shortcuts 時，需先檢查原先的按鍵
        /// 若為鍵盤、macro、windows shortcuts則必須先將其還原為對應的滑鼠按鈕的鍵值
        /// </summary>
        private void ResetKeyChange()
        {
            // Compares each of the nine snapshot codes with that button's fixed default code.
            // Where they differ, it maps the button back onto itself with ChangeKey(code, code),
            // using the same code it compared against. Buttons already at their default are
            // skipped, and one SaveProfile at the end commits all the writes.
            try
            {
                // 左鍵
                if (m_keyCode.iLeftButton != 496)
                {
                    Protocol.getInstance().ChangeKey(496, 496);
                }

                // 右鍵
                if (m_keyCode.iRightButton != 497)
                {
                    Protocol.getInstance().ChangeKey(497, 497);
                }

                // 中鍵
                if (m_keyCode.iMiddleButton != 498)
                {
                    Protocol.getInstance().ChangeKey(498, 498);
                }

                // 上滾動
                if (m_keyCode.iScrollUp != 488)
                {
                    Protocol.getInstance().ChangeKey(488, 488);
                }

                // 下滾動
                if (m_keyCode.iScrollDown != 489)
                {
                    Protocol.getInstance().ChangeKey(489, 489);
                }

                // DPI鍵(控制 DPI+)
                if (m_keyCode.iDPI1 != 486)
                {
                    // Each test is independent of the others, so the order of the nine checks does
                    // not change which buttons are written.
                    Protocol.getInstance().ChangeKey(486, 486);
                }

                // DPI鍵(控制 DPI-)
                if (m_keyCode.iDPI2 != 487)
                {
                    Protocol.getInstance().ChangeKey(487, 487);
                }

                // 上一頁
                if (m_keyCode.iButton4 != 484)
                {
                    Protocol.getInstance().ChangeKey(484, 484);
                }

                // 下一頁
                if (m_keyCode.iButton5 != 485)
                {
                    Protocol.getInstance().ChangeKey(485, 485);
                }

                // Runs even when no ChangeKey was issued above.
                Protocol.getInstance().SaveProfile();
            }
            catch (Exception ex)
            {
                OutputDebugString("[Gladius II][Buttons][ResetKeyChange] Exception: " + ex.Message.ToString());

            }
        }

        /// <summary>
        /// 儲存目前滑鼠按鍵的設定
        /// </summary>
        private void SaveChanged()
        {
            try
            {
                // KeyIniCode holds the button's own source code, and KeyCode holds the target code
                // that the button is remapped to.
                int KeyIniCode = 0;
                int KeyCode = 0;

                // 將原本的按鍵Reset: once, before any button is written, since ResetKeyChange
                // resets all nine buttons.
                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    // Only macro or shortcut selections trigger the reset. A save with only mouse,
                    // keyboard or media choices writes each button directly, without restoring
                    // defaults first.
                    if (keyAssignment[i].CbFunction.SelectedIndex == (int)OPTION_FUNCTIONS.MACRO || keyAssignment[i].CbFunction.SelectedIndex == (int)OPTION_FUNCTIONS.WINDOWS_SHORTCUTS)
                    {
                        ResetKeyChange();
                        break;
                    }
                }

                // Each editor's function selection picks one branch, and an editor with no
                // function selected (index -1) writes nothing for that button. After the loop,
                // m_keyCode is refreshed from Protocol so later resets and label checks compare
                // against the codes just written.
                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    // Button i's source code is position i of MOUSE_KEY_CODE, so the first nine
                    // table entries must be the buttons' own codes in array order.
                    KeyIniCode = Define.KeyTable.MOUSE_KEY_CODE[i];

                    #region 儲存滑鼠按鍵結果
                    // 儲存滑鼠按鍵結果
                    if (keyAssignment[i].CbFunction.SelectedIndex == (int)OPTION_FUNCTIONS.MOUSE)
                    {
                        // The mouse list index picks the target from the same table. For example,
                        // choosing mouse item 1 on button 3 maps source MOUSE_KEY_CODE[2] to
                        // target MOUSE_KEY_CODE[1]. With no mouse item selected (index -1) the
                        // lookup throws, and the catch abandons the rest of the save.
                        KeyCode = Define.KeyTable.MOUSE_KEY_CODE[keyAssignment[i].CbMouseFunction.SelectedIndex];

                        // 更新Setting.ini裡的資訊
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function Index", ((int)OPTION_FUNCTIONS.MOUSE).ToString());    // 鍵盤、macro、windows shortcuts、滑鼠、多媒體(實際在MouseCode上的順序)
                        // Clearing these fields leaves no macro or shortcut data behind in a
                        // section that now holds a mouse action.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");

                        // 更新滑鼠按鍵習慣
                        Protocol.getInstance().ChangeKey(KeyIniCode, KeyCode);
                        // SaveProfile runs after every button rather than once at the end, so each
                        // branch commits its own change to the device.
                        Protocol.getInstance().SaveProfile();
                    }
                    #endregion

                    #region 儲存鍵盤按鍵結果
                    // 儲存鍵盤按鍵結果
                    else if (keyAssignment[i].CbFunction.SelectedIndex == (int)OPTION_FUNCTIONS.KEYBOARD)
                    {
                        // 滑鼠鍵值
                        KeyIniCode = Define.KeyTable.MOUSE_KEY_CODE[i];

                        // 只有單一鍵盤按鍵時轉換為滑鼠鍵值
                        if (keyAssignment[i].keyboard_count == 1)
                        {
                            // Only a single captured key can map straight to a device code. Its
                            // virtual key in sBuffer_code[0] is searched for in the 16 by 8
                            // VIRTUAL_KEY_CODE grid, and the code at the same row and column of
                            // KEY_CODE is used. Example: a match at row 2, column 5 gives
                            // KEY_CODE[2, 5].
                            bool bFindVirtualCode = false;

                            for (int rowIndex = 0; rowIndex < 16; rowIndex++)
                            {
                                // The flag ends the outer loop once the inner loop has found a
                                // match, because break alone only leaves the inner loop.
                                if (bFindVirtualCode) break;

                                for (int columnIndex = 0; columnIndex < 8; columnIndex++)
                                {
                                    // 找尋鍵盤按鍵，轉換鍵盤(VIRTUAL_KEY_CODE)至滑鼠(KEY_CODE)上
                                    if (Define.KeyTable.VIRTUAL_KEY_CODE[rowIndex, columnIndex] == keyAssignment[i].sBuffer_code[0])
                                    {
                                        KeyCode = Define.KeyTable.KEY_CODE[rowIndex, columnIndex];

                                        bFindVirtualCode = true;    // 找到對應的鍵值即跳出
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A key count other than one maps to entry 10 of the mouse code table
                            // instead. The individual keys are still recorded in the
                            // KeyboardKeyCode fields written below.
                            KeyCode = Define.KeyTable.MOUSE_KEY_CODE[10];
                        }

                        // 更新滑鼠按鍵習慣
                        Protocol.getInstance().ChangeKey(KeyIniCode, KeyCode);
                        Protocol.getInstance().SaveProfile();

                        // 更新Setting.ini裡的資訊
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function Index", ((int)OPTION_FUNCTIONS.KEYBOARD).ToString());    // 鍵盤、macro、windows shortcuts、滑鼠、多媒體(實際在MouseCode上的順序)
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Index", "-1");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Select Index", "-1");
                        // Display stores the editor's key name text, which CheckKeyboardOptions
                        // later translates for both the editor and the big label.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "display", keyAssignment[i].TbKeyboardName.Text);
                        // code records the button's source code, not its target. The count and the
                        // three KeyboardKeyCode fields record up to three captured keys, so
                        // sBuffer_code needs at least three elements or this line throws.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "code", Convert.ToString(KeyIniCode));
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCount", keyAssignment[i].keyboard_count.ToString());
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCode_1", keyAssignment[i].sBuffer_code[0].ToString());
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCode_2", keyAssignment[i].sBuffer_code[1].ToString());
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "KeyboardKeyCode_3", keyAssignment[i].sBuffer_code[2].ToString());
                    }
                    #endregion

                    #region 儲存macro按鍵結果
                    // 儲存macro按鍵結果
                    else if (keyAssignment[i].CbFunction.SelectedIndex == (int)OPTION_FUNCTIONS.MACRO)
                    {
                        // 更新Setting.ini裡的資訊
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function index", ((int)OPTION_FUNCTIONS.MACRO).ToString());
                        // The macro is stored by its displayed file name. CheckMacroOptions later
                        // looks that name up again among the .GMAC files to recover its list
                        // position.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", keyAssignment[i].CbMacro.SelectionBoxItem.ToString());

                        // Macro and shortcut buttons both receive the same fixed target code on
                        // the device. In this method, what tells them apart is the INI data
                        // written just above.
                        Protocol.getInstance().ChangeKey(KeyIniCode, 511);
                        Protocol.getInstance().SaveProfile();
                    }
                    #endregion

                    #region windowsShortcuts
                    // 儲存 windows shortcuts 按鍵結果
                    else if (keyAssignment[i].CbFunction.SelectedIndex == (int)OPTION_FUNCTIONS.WINDOWS_SHORTCUTS)
                    {
                        // 更新Setting.ini裡的資訊
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function index", ((int)OPTION_FUNCTIONS.WINDOWS_SHORTCUTS).ToString());
                        // The shortcut is stored by list position, which
                        // CheckWindowsShortcutsOptions feeds straight back into
                        // CbWindowsShortcuts.SelectedIndex.
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut index", keyAssignment[i].CbWindowsShortcuts.SelectedIndex.ToString());

                        Protocol.getInstance().ChangeKey(KeyIniCode, 511);                  // 不給menu button功能(一開始這個選項不給功能，避免一開始誤按)
                        Protocol.getInstance().SaveProfile();       // 儲存影響到 reserve 的滑鼠值
                    }
                    #endregion

                    #region 儲存滑鼠多媒體按鍵結果
                    // 儲存滑鼠多媒體按鍵結果
                    else if(keyAssignment[i].CbFunction.SelectedIndex == (int)OPTION_FUNCTIONS.MEDIA)
                    {
                        // Follows the mouse branch, but indexes MULTIMEDIA_KEY_CODE by the
                        // CbMultimedia selection. An empty selection throws the same way.
                        KeyCode = Define.KeyTable.MULTIMEDIA_KEY_CODE[keyAssignment[i].CbMultimedia.SelectedIndex];

                        // 更新Setting.ini裡的資訊
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function Index", ((int)OPTION_FUNCTIONS.MEDIA).ToString());    // 鍵盤、macro、windows shortcuts、滑鼠、多媒體(實際在MouseCode上的順序)
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                        IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");

                        // 更新滑鼠按鍵習慣
                        Protocol.getInstance().ChangeKey(KeyIniCode, KeyCode);
                        Protocol.getInstance().SaveProfile();
                    }
                    #endregion
                }

                // 重新 Load 一次目前改變的與上次寫入 mouse 同步的按鍵結果
                m_keyCode = Protocol.getInstance().GetKeyInfo();
            }
            catch (Exception ex)
            {
                OutputDebugString("[Gladius II][Buttons][SaveChanged] Exception: " + ex.Message.ToString());

            }
        }

        /// <summary>
        /// Reset至原廠 default 值，滑鼠按鍵之對應關係亦需Reset
        /// </summary>
        private void LoadDefault()
        {
            try
            {
                #region 將按鍵編回原廠default值
                // Puts every button back on its default code, deciding from the current m_keyCode
                // which buttons need a write.
                ResetKeyChange();

                // Every section is set to the MOUSE function with no macro or shortcut, to go with
                // the self-mappings just written. Keyboard fields such as Display and
                // KeyboardKeyCount are left as they were. CreateLabelButton afterwards rereads the
                // codes and rebuilds the labels.
                for (int i = 0; i < keyAssignment.Length; i++)
                {
                    // 更新Setting.ini裡的資訊
                    IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Function Index", ((int)(OPTION_FUNCTIONS.MOUSE)).ToString());
                    IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Macro Name", "");
                    IniHelper.getInstance().setConfig("Button " + (i + 1).ToString(), "Windows shortcut Index", "-1");
                }
                #endregion

                // 重新 Load 一次目前改變的與上次寫入 mouse 同步的按鍵結果
                CreateLabelButton();
            }
            catch (Exception ex)
            {
                OutputDebugString("[Gladius II][Buttons][LoadDefault] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// 調整UI，FunctionList和MouseList調回原生defualt值，Key Name先保留目前的名字
        /// </summary>
        private void LoadDefaultUI()
        {
            #region 調回Function List和Mouse List，default值
            // Changes only the editors and labels, not the device or the INI. Selecting mouse item
            // i restores the default because position i of MOUSE_KEY_CODE is button i's own code,
            // so a later Save maps each button onto itself.
            for (int i = 0; i < NUMBER_OF_TOP_BUTTONS + NUMBER_OF_SIDE_BUTTONS; i++)
            {
                // 鍵盤、macro、windows shortcuts、滑鼠、多媒體
                keyAssignment[i].CbFunction.SelectedIndex = (int)OPTION_FUNCTIONS.MOUSE;
                
                // left、right、middle、scroll up、scroll down、previou、next、DPI+、DPI-
                keyAssignment[i].CbMouseFunction.SelectedIndex = i;
            }
            #endregion

            #region 調回Key Label至原廠default值
            // Labels take the first nine MOUSE_NAME entries in button order. These are the names
            // CheckMouseOptions would show for buttons mapped onto themselves.
            BtnBigLabelButton1.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0]);
            BtnBigLabelButton2.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[1]);
            BtnBigLabelButton3.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[2]);
            BtnBigLabelButton4.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[3]);
            BtnBigLabelButton5.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[4]);
            BtnBigLabelButton6.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[5]);
            BtnBigLabelButton7.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[6]);
            BtnBigLabelButton8.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[7]);
            BtnBigLabelButton9.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[8]);
            #endregion
        }

        #region events
        /// <summary>
        /// 顯示或隱藏此UserControl時的handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">event args</param>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // e.NewValue is the boxed new IsVisible value. Only the change to visible is
                // handled: the top area is selected, and the labels and editors are rebuilt from
                // Protocol and the INI, discarding unsaved edits. Hiding the page does nothing.
                if ((bool)e.NewValue == true)
                {
                    // Initialize for Top part of Buttons
                    RBtnTop.IsChecked = true;

                    // Load Page時設定為false
                    m_bLoadDefault = false;

                    // 更新滑鼠按鈕資訊
                    CreateLabelButton();
                }
            }
            catch (Exception ex)
            {
                // A failure while rebuilding is only logged, so the page can show labels from an
                // earlier load.
                OutputDebugString("[GladiusII][Buttons][Buttons_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// 選擇上部按鈕或側邊按鈕顯示圖是
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">event args</param>
        private void Area_Checked(object sender, RoutedEventArgs e)
        {
            // Both canvases are collapsed first so that at most one is visible afterwards. The
            // early return keeps the side canvas hidden when the top option is checked, and if
            // neither option is checked both canvases stay hidden.
            CvMouseTop.Visibility = Visibility.Collapsed;
            CvMouseSide.Visibility = Visibility.Collapsed;

            if (RBtnTop.IsChecked == true)
            {
                CvMouseTop.Visibility = Visibility.Visible;
                return;
            }

            if (RBtnSide.IsChecked == true)
            {
                CvMouseSide.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Get the number of left keys in the buttons UI
        /// </summary>
        /// <returns>return the number</returns>

        private int GetTheNumberOfLeftKeys()
        {
            // Counts big labels whose text equals the translated MOUSE_NAME[0]. The count comes
            // from label text rather than m_keyCode, so it includes unsaved changes such as those
            // from LoadDefaultUI. Example: if labels 1 and 4 show that name, the result is 2.
            int leftKeyNumber = 0;

            if (BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                leftKeyNumber++;
            if (BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                leftKeyNumber++;
            if (BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                leftKeyNumber++;
            if (BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                leftKeyNumber++;
            if (BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                leftKeyNumber++;
            if (BtnBigLabelButton6.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                leftKeyNumber++;
            if (BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                leftKeyNumber++;
            if (BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                leftKeyNumber++;
            if (BtnBigLabelButton9.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[0])))
                leftKeyNumber++;

            return leftKeyNumber;
        }

        /// <summary>
        /// Button大圖或小圖點擊按鈕，控制該按鈕分頁
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">event args</param>
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // The warning is built on every click, but it is shown only when the label about
                // to be edited is the last one showing MOUSE_NAME[0].
                Warning warning = new Warning(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Must have left-click button"));
                int leftKeyNumber = GetTheNumberOfLeftKeys();

                #region 按下按鈕選項
                // A button's big label and small label both open the same editor. Editing is
                // refused when this label shows the MOUSE_NAME[0] name and no other label does;
                // with two or more such labels, any of them can be opened. ShowDialog blocks until
                // the warning closes, and the return leaves the editor hidden.
                if (sender == BtnBigLabelButton1 || sender == BtnSmallLabelButton1)
                {
                    // 避免左鍵對映關係消失
                    if (BtnBigLabelButton1.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,
                                                                     Define.KeyTable.MOUSE_NAME[0])) && leftKeyNumber <= 1)
                    {
                        warning.ShowDialog(); return;
                    }
                    // Passes the big label along with "Button 1", the INI section name used for
                    // index 0. Each branch below follows the same index-to-section pairing.
                    keyAssignment[0].SetButtonName(BtnBigLabelButton1, "Button 1");

                    keyAssignment[0].Visibility = Visibility.Visible;
                }
                else if (sender == BtnBigLabelButton2 || sender == BtnSmallLabelButton2)
                {
                    // 避免左鍵對映關係消失
                    if (BtnBigLabelButton2.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,
                                                                     Define.KeyTable.MOUSE_NAME[0])) && leftKeyNumber <= 1)
                    {
                        warning.ShowDialog(); return;
                    }
                    keyAssignment[1].SetButtonName(BtnBigLabelButton2, "Button 2");

                    keyAssignment[1].Visibility = Visibility.Visible;
                }
                else if (sender == BtnBigLabelButton3 || sender == BtnSmallLabelButton3)
                {
                    // 避免左鍵對映關係消失
                    if (BtnBigLabelButton3.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,
                                                                     Define.KeyTable.MOUSE_NAME[0])) && leftKeyNumber <= 1)
                    {
                        warning.ShowDialog(); return;
                    }
                    keyAssignment[2].SetButtonName(BtnBigLabelButton3, "Button 3");

                    keyAssignment[2].Visibility = Visibility.Visible;
                }
                else if (sender == BtnBigLabelButton4 || sender == BtnSmallLabelButton4)
                {
                    // 避免左鍵對映關係消失
                    if (BtnBigLabelButton4.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, 
                                                                     Define.KeyTable.MOUSE_NAME[0])) && leftKeyNumber <= 1)
                    {
                        warning.ShowDialog(); return;
                    }
                    keyAssignment[3].SetButtonName(BtnBigLabelButton4, "Button 4");

                    keyAssignment[3].Visibility = Visibility.Visible;
                }
                else if (sender == BtnBigLabelButton5 || sender == BtnSmallLabelButton5)
                {
                    // 避免左鍵對映關係消失
                    if (BtnBigLabelButton5.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,
                                                                     Define.KeyTable.MOUSE_NAME[0])) && leftKeyNumber <= 1)
                    {
                        warning.ShowDialog(); return;
                    }
                    keyAssignment[4].SetButtonName(BtnBigLabelButton5, "Button 5");

                    keyAssignment[4].Visibility = Visibility.Visible;
                }
                else if (sender == BtnBigLabelButton6 || sender == BtnSmallLabelButton6)
                {
                    // 避免左鍵對映關係消失
                    if (BtnBigLabelButton6.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,
                                                                     Define.KeyTable.MOUSE_NAME[0])) && leftKeyNumber <= 1)
                    {
                        warning.ShowDialog(); return;
                    }
                    keyAssignment[5].SetButtonName(BtnBigLabelButton6, "Button 6");

                    keyAssignment[5].Visibility = Visibility.Visible;
                }
                else if (sender == BtnBigLabelButton7 || sender == BtnSmallLabelButton7)
                {
                    // 避免左鍵對映關係消失
                    if (BtnBigLabelButton7.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,
                                                                     Define.KeyTable.MOUSE_NAME[0])) && leftKeyNumber <= 1)
                    {
                        warning.ShowDialog(); return;
                    }
                    keyAssignment[6].SetButtonName(BtnBigLabelButton7, "Button 7");

                    // Editors 6 to 8 sit on CvMouseSide, so they appear on screen only while the
                    // side area is selected, even after Visibility is set.
                    keyAssignment[6].Visibility = Visibility.Visible;
                }
                else if (sender == BtnBigLabelButton8 || sender == BtnSmallLabelButton8)
                {
                    // 避免左鍵對映關係消失
                    if (BtnBigLabelButton8.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,
                                                                     Define.KeyTable.MOUSE_NAME[0])) && leftKeyNumber <= 1)
                    {
                        warning.ShowDialog(); return;
                    }
                    keyAssignment[7].SetButtonName(BtnBigLabelButton8, "Button 8");

                    keyAssignment[7].Visibility = Visibility.Visible;
                }
                else if (sender == BtnBigLabelButton9 || sender == BtnSmallLabelButton9)
                {
                    // 避免左鍵對映關係消失
                    if (BtnBigLabelButton9.Content.ToString().Equals(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,
                                                                     Define.KeyTable.MOUSE_NAME[0])) && leftKeyNumber <= 1)
                    {
                        warning.ShowDialog(); return;
                    }
                    keyAssignment[8].SetButtonName(BtnBigLabelButton9, "Button 9");

                    keyAssignment[8].Visibility = Visibility.Visible;
                }
                else if (sender == BtnSave)
                {
                    // SaveChanged catches its own exceptions, so Save is disabled afterwards even
                    // when only part of the save completed.
                    SaveChanged();
                    BtnSave.IsEnabled = false;
                }
                else if (sender == BtnDefault)
                {
                    // Default resets only the editors and labels. Nothing reaches Protocol or the
                    // INI until Save is pressed, which is why Save is enabled here.
                    m_bLoadDefault = true;

                    // 回復到原廠按鶲設定
                    LoadDefaultUI();

                    BtnSave.IsEnabled = true;
                }
                else
                {
                    // Any sender not matched above only clears the flag.
                    m_bLoadDefault = false;
                }
            #endregion
            }
            catch (Exception ex)
            {
                // An exception in any branch, for example a null label Content during the text
                // comparison, is logged, and no editor is opened.
                OutputDebugString("[GladiusII][Buttons][Button_Click] Exception: " + ex.Message.ToString());
            }
        }
        #endregion
    }
}
