/*
 * Shows a draggable panel where the user picks what one device button does, then writes the chosen
 * label back onto the button that opened it. The caller first passes that button and two captions
 * to SetButtonName. Each time the panel becomes visible it copies the captions in, reloads the
 * macro list from disk, snapshots every current selection and clears the key-capture buffers. The
 * top combo picks which of five overlapping editors is shown, and the keyboard editor builds a
 * combination text from key events through ParserKey. OK keeps the choices and labels the sender;
 * cancel and close restore the snapshot; all three then collapse the panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;
using System.IO;

namespace StrixImpact
{
    public partial class KeyAssignment : UserControl
    {
        /// <summary>
        /// Sends text to the Windows debug output; the visibility handler uses it so an exception
        /// there is logged rather than thrown.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public extern static void OutputDebugString(String message);

        /// <summary>
        /// Button whose Content receives the chosen function's text on OK; it is set by
        /// SetButtonName and cast to Button there, so it must be a Button before OK is pressed.
        /// </summary>
        private object m_sender;

        /// <summary>
        /// True from left-button press to release; the panel moves with the mouse only while this
        /// is set.
        /// </summary>
        private bool _isDragging;
        /// <summary>
        /// Press point relative to this control, kept so the panel follows the grab point instead
        /// of jumping its top-left corner under the pointer.
        /// </summary>
        private Point _mouseLocationWithinMe;
        /// <summary>
        /// Number of modifier names held in sBuffer_sys: at most three, or two once a normal key is
        /// also held.
        /// </summary>
        int sys_count;
        /// <summary>
        /// Number of codes written to sBuffer_code by the last rebuild in ParserKey: modifiers
        /// first, then the normal key.
        /// </summary>
        public int keyboard_count;
        /// <summary>
        /// Code of the single normal key; replaced, not appended, when another normal key is
        /// pressed.
        /// </summary>
        int sBuffer_normal_code = 0;
        
        /// <summary>
        /// Returned by getInstance; every constructor call overwrites it, so it refers to the most
        /// recently built control.
        /// </summary>
        private static KeyAssignment m_instance;

        /// <summary>
        /// Title shown in LblTitle when the panel becomes visible.
        /// </summary>
        private string m_strBtnName = String.Empty;

        /// <summary>
        /// Text shown in LblDescription when the panel becomes visible.
        /// </summary>
        private string m_strBtnNameChange2 = String.Empty;

        /// <summary>
        /// Function-type index captured only when the panel becomes visible; unlike the editor
        /// snapshots below, OK does not refresh it.
        /// </summary>
        private int m_iLastFunctionIndex = -1;
        /// <summary>
        /// Editor snapshots taken on show and again on OK; cancel and close write them back to undo
        /// edits made since.
        /// </summary>
        private int m_iLastMouseSelectedIndex = -1;
        private string m_strLastKeyboardSelectedName = String.Empty;
        private int m_iLastMultimediaSelectedIndex = -1;
        private int m_iLastWindowsShortcutsSelectedIndex = -1;
        /// <summary>
        /// Also saved and restored by CreateMacroItems around its list rebuild.
        /// </summary>
        private int m_iLastMacroSelectedIndex = -1;

        /// <summary>
        /// Display name of the one normal key in the combination; while empty, three modifiers may
        /// be held instead of two.
        /// </summary>
        string sBuffer_normal = string.Empty;

        /// <summary>
        /// Modifier names in press order; slots past sys_count keep old values until
        /// reSetCombinedKey clears them.
        /// </summary>
        public string[] sBuffer_sys = { string.Empty, string.Empty, string.Empty };
        /// <summary>
        /// Codes for the whole combination: the modifiers in press order, then the normal key's
        /// code right after them.
        /// </summary>
        public int[] sBuffer_code = new int[3];

        /// <summary>
        /// Creates the control only when none has been built yet; the constructor also registers
        /// itself, so a later direct construction replaces what this returns.
        /// </summary>
        public static KeyAssignment getInstance()
        {
            if (m_instance == null)
                m_instance = new KeyAssignment();
            return m_instance;
        }

        public KeyAssignment()
        {
            InitializeComponent();

            // Registered here so getInstance returns this object even when it was not created
            // through getInstance.
            m_instance = this;

            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(this._IsVisibleChanged);

            this.MouseLeftButtonDown += new MouseButtonEventHandler(this.UserControl_MouseLeftButtonDown);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(this.UserControl_MouseLeftButtonUp);
            this.MouseMove += new MouseEventHandler(this.UserControl_MouseMove);

            // Fills the function and macro lists once at construction; both are refreshed again
            // (language change, every showing).
            CreateFunctionItem();
            CreateMacroItems();
        }

        /// <summary>
        /// Capturing the mouse keeps move and up events coming to this control even when a fast
        /// drag leaves its bounds.
        /// </summary>
        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _isDragging = true;
            _mouseLocationWithinMe = e.GetPosition(this);
            this.CaptureMouse();
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _isDragging = false;
            this.ReleaseMouseCapture();
        }

        private void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragging)
            {
                // Pointer in the parent's coordinates minus the grab offset gives the new
                // top-left; Canvas.SetLeft and SetTop only move the panel when the parent is a
                // Canvas. Example: grab at (30,10), pointer at (230,110) in the parent puts the
                // panel at (200,100).
                Point leftPoint = e.GetPosition(this.Parent as UIElement);

                Canvas.SetLeft(this, leftPoint.X - _mouseLocationWithinMe.X);
                Canvas.SetTop(this, leftPoint.Y - _mouseLocationWithinMe.Y);
            }
        }

        /// <summary>
        /// Rebuilds the macro combo from the .GMAC files in a fixed Macro folder under the user's
        /// Documents folder, one item per file name without extension, keeping the earlier selected
        /// index.
        /// </summary>
        public void CreateMacroItems()
        {
            // Items.Clear resets SelectedIndex to -1, so the index is saved first; it is restored
            // by position, so it selects whichever file now sits at that index.
            m_iLastMacroSelectedIndex = CbMacro.SelectedIndex;

            string strPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\BRIVERIA\ROG\ROG Armoury\Common\Macro";
            // Creates the folder when absent and does nothing when it exists, so the listing below
            // does not fail on a first run.
            DirectoryInfo dirInfo = Directory.CreateDirectory(strPath);

            CbMacro.Items.Clear();

            // Only entries matching the .GMAC pattern are listed, in the order the file system
            // returns them.
            foreach (string macroList in Directory.GetFileSystemEntries(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\BRIVERIA\ROG\ROG Armoury\Common\Macro", "*.GMAC"))
            {
                CbMacro.Items.Add(Path.GetFileNameWithoutExtension(macroList));
            }

            CbMacro.SelectedIndex = m_iLastMacroSelectedIndex;
        }

        /// <summary>
        /// Empties the key-capture state so the next key press starts a new combination; called on
        /// every showing.
        /// </summary>
        public void reSetCombinedKey()
        {
            sys_count = 0;
            keyboard_count = 0;
            sBuffer_normal = string.Empty;
            for (int i = 0; i < 3; i++)
            {
                sBuffer_sys[i] = string.Empty;
                sBuffer_code[i] = 0;
            }
        }

        /// <summary>
        /// Fires on both show and hide; only showing does any work.
        /// </summary>
        void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    LblTitle.Content = m_strBtnName;
                    LblDescription.Content = m_strBtnNameChange2;
                    // Reloads macro files before the snapshot below, so files saved since the last
                    // showing appear and the saved macro index refers to the rebuilt list.
                    CreateMacroItems();                    

                    // This snapshot is what cancel and close restore.
                    m_iLastFunctionIndex = CbFunction.SelectedIndex;
                    m_iLastMouseSelectedIndex = CbMouseFunction.SelectedIndex;
                    m_strLastKeyboardSelectedName = TbKeyboardName.Text;
                    m_iLastMultimediaSelectedIndex = CbMultimedia.SelectedIndex;
                    m_iLastWindowsShortcutsSelectedIndex = CbWindowsShortcuts.SelectedIndex;

                    m_iLastMacroSelectedIndex = CbMacro.SelectedIndex;

                    reSetCombinedKey();
                }
            }
            catch (Exception ex) { OutputDebugString("[StrixImpact][KeyAssignment_VisibleChanged] Exception: " + ex.Message.ToString()); }
        }

        /// <summary>
        /// Must be called before the panel is shown: the visibility handler copies the two captions
        /// into the labels, and OK writes its result to sender.
        /// </summary>
        public void SetButtonName(object sender, string strBtnName, string strBtnNameChange2)
        {
            m_strBtnName = strBtnName;
            m_strBtnNameChange2 = strBtnNameChange2;
            m_sender = sender;
        }

        /// <summary>
        /// Refills the mouse, Windows shortcut and multimedia combos with localized names from the
        /// key tables, so it can run again after a language change; item positions follow table
        /// order, and those positions are what the snapshots store.
        /// </summary>
        public void CreateFunctionItem()
        {
            int myChoice = -1;

            // Read before Items.Clear resets the selection to -1.
            myChoice = this.CbMouseFunction.SelectedIndex;
            //Mouse
            CbMouseFunction.Items.Clear();
            for (int index = 0; index < Define.KeyTable.MOUSE_NAME.Length; index++)
            {
                CbMouseFunction.Items.Add(
                    new ComboBoxItem()
                    {
                        Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[index])
                    }
                );
            }
            // Restores the selection by position; -1 leaves nothing selected.
            CbMouseFunction.SelectedIndex = myChoice;

            //WindowsShortcuts
            myChoice = this.CbWindowsShortcuts.SelectedIndex;
            CbWindowsShortcuts.Items.Clear();            
            for (int index = 0; index < Define.KeyTable.WINDOWS_SHORTCUTS.Length; index++)
            {
                CbWindowsShortcuts.Items.Add(
                    new ComboBoxItem()
                    {
                        Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.WINDOWS_SHORTCUTS[index])
                    }
                );
            }            
            CbWindowsShortcuts.SelectedIndex = myChoice;

            //Multimedia
            myChoice = this.CbMultimedia.SelectedIndex;
            CbMultimedia.Items.Clear();
            for (int index = 0; index < Define.KeyTable.MULTIMEDIA.Length; index++)
            {
                CbMultimedia.Items.Add(
                    new ComboBoxItem()
                    {
                        Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[index])
                    }
                );
            }
            CbMultimedia.SelectedIndex = myChoice;
        }

        /// <summary>
        /// Shared handler for OK, CANCEL and the close button; every path ends by collapsing the
        /// panel, which keeps its state for the next showing.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            if ((Button)sender == BtnOK)
            {
                // Enables the save button held by Buttons so the new assignment can be written.
                Buttons.getInstance().BtnSave.IsEnabled = true;

                // OK makes the current editor choices the new snapshot.
                m_iLastMouseSelectedIndex = CbMouseFunction.SelectedIndex;
                m_strLastKeyboardSelectedName = TbKeyboardName.Text;
                m_iLastMultimediaSelectedIndex = CbMultimedia.SelectedIndex;
                m_iLastWindowsShortcutsSelectedIndex = CbWindowsShortcuts.SelectedIndex;
                m_iLastMacroSelectedIndex = CbMacro.SelectedIndex;

                Button btn_send = (Button)m_sender;
                // Only the editor matching the function type is read, and only when it holds a
                // choice; otherwise the sender keeps its old text. Example: function 2 with macro
                // index 0 writes the first macro's file name. SelectionBoxItem is the displayed
                // content: a plain string for macros, the item's content for the others.
                if (CbFunction.SelectedIndex == 0 && CbMouseFunction.SelectedIndex >= 0)
                    btn_send.Content = CbMouseFunction.SelectionBoxItem.ToString();
                else if (CbFunction.SelectedIndex == 1 && !TbKeyboardName.Text.Equals(""))
                    btn_send.Content = TbKeyboardName.Text;
                else if (CbFunction.SelectedIndex == 2 && CbMacro.SelectedIndex >= 0)
                    btn_send.Content = CbMacro.SelectionBoxItem.ToString();
                else if (CbFunction.SelectedIndex == 3 && CbWindowsShortcuts.SelectedIndex >= 0)
                    btn_send.Content = CbWindowsShortcuts.SelectionBoxItem.ToString();
                else if (CbFunction.SelectedIndex == 4 && CbMultimedia.SelectedIndex >= 0)
                    btn_send.Content = CbMultimedia.SelectionBoxItem.ToString();

            }
            else if ((Button)sender == BtnCancel || (Button)sender == BtnClose)
            {
                // Setting CbFunction here also re-runs its selection handler, which shows the
                // matching editor again.
                CbFunction.SelectedIndex = m_iLastFunctionIndex;
                CbMouseFunction.SelectedIndex = m_iLastMouseSelectedIndex;
                TbKeyboardName.Text = m_strLastKeyboardSelectedName;
                CbMultimedia.SelectedIndex = m_iLastMultimediaSelectedIndex;
                CbWindowsShortcuts.SelectedIndex = m_iLastWindowsShortcutsSelectedIndex;
                CbMacro.SelectedIndex = m_iLastMacroSelectedIndex;
            }
            this.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Hover highlight for drop-down entries: the hovered entry's text turns white and its icon
        /// becomes the _o image; MouseLeave restores grey text and the _n image.
        /// </summary>
        private void Function_CbItem_MouseMove(object sender, MouseEventArgs e)
        {
            Image imgSend = null;
            BitmapImage bImage = null;
            TextBlock textBlockSend = null;

            Function_CbItem_MouseLeave(null, null);
            if ((ComboBoxItem)sender == CbItemMsFunc)
            {
                // FindName finds these elements because they share the control's XAML namescope
                // with CbFunction; a new BitmapImage is loaded from the site-of-origin folder on
                // every mouse move.
                imgSend = CbFunction.FindName("ImgMsFunc") as Image;
                textBlockSend = CbFunction.FindName("TbMsFunc") as TextBlock;
                textBlockSend.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/mouse_o.png"));
            }
            else if ((ComboBoxItem)sender == CbItemKbFunc)
            {
                imgSend = CbFunction.FindName("ImgKbFunc") as Image;
                textBlockSend = CbFunction.FindName("TbKbFunc") as TextBlock;
                textBlockSend.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/key_o.png"));
            }
            else if ((ComboBoxItem)sender == CbItemMacro)
            {
                imgSend = CbFunction.FindName("ImgMacro") as Image;
                textBlockSend = CbFunction.FindName("TbMacro") as TextBlock;
                textBlockSend.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/macro_o.png"));
            }
            else if ((ComboBoxItem)sender == CbItemMultiMedia)
            {
                imgSend = CbFunction.FindName("ImgMultiMedia") as Image;
                textBlockSend = CbFunction.FindName("TbMultiMedia") as TextBlock;
                textBlockSend.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/media_o.png"));
            }
            else if ((ComboBoxItem)sender == CbItemWinShortcuts)
            {
                imgSend = CbFunction.FindName("ImgWinShortcuts") as Image;
                textBlockSend = CbFunction.FindName("TbWinShortcuts") as TextBlock;
                textBlockSend.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/shortcut_o.png"));
            }

            // A sender matching no entry leaves both null, so nothing changes.
            if (imgSend != null && bImage != null)
            {
                imgSend.Source = bImage;
            }
        }

        /// <summary>
        /// Restores the grey text and _n icon of the entry the pointer left.
        /// </summary>
        private void Function_CbItem_MouseLeave(object sender, MouseEventArgs e)
        {
            Image imgSend = null;
            BitmapImage bImage = null;
            TextBlock textBlockSend = null;

            if ((ComboBoxItem)sender == CbItemMsFunc)
            {
                imgSend = CbFunction.FindName("ImgMsFunc") as Image;
                textBlockSend = CbFunction.FindName("TbMsFunc") as TextBlock;
                textBlockSend.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/mouse_n.png"));
            }
            else if ((ComboBoxItem)sender == CbItemKbFunc)
            {
                imgSend = CbFunction.FindName("ImgKbFunc") as Image;
                textBlockSend = CbFunction.FindName("TbKbFunc") as TextBlock;
                textBlockSend.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/key_n.png"));
            }
            else if ((ComboBoxItem)sender == CbItemMacro)
            {
                imgSend = CbFunction.FindName("ImgMacro") as Image;
                textBlockSend = CbFunction.FindName("TbMacro") as TextBlock;
                textBlockSend.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/macro_n.png"));
            }
            else if ((ComboBoxItem)sender == CbItemMultiMedia)
            {
                imgSend = CbFunction.FindName("ImgMultiMedia") as Image;
                textBlockSend = CbFunction.FindName("TbMultiMedia") as TextBlock;
                textBlockSend.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/media_n.png"));
            }
            else if ((ComboBoxItem)sender == CbItemWinShortcuts)
            {
                imgSend = CbFunction.FindName("ImgWinShortcuts") as Image;
                textBlockSend = CbFunction.FindName("TbWinShortcuts") as TextBlock;
                textBlockSend.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/shortcut_n.png"));
            }

            if (imgSend != null && bImage != null)
            {
                imgSend.Source = bImage;
            }
        }

        /// <summary>
        /// Replaces the fixed English labels with MultiLang strings for MainPage.LANGUAGE_CODE,
        /// using the English text as the lookup key; the editor lists are refilled separately by
        /// CreateFunctionItem.
        /// </summary>
        public void ChangeMultiLanguageUI()
        {
            TbMsFunc.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Mouse Function");
            TbKbFunc.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Keyboard Function");
            TbMacro.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Macro");
            TbWinShortcuts.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Windows Shortcuts");
            TbMultiMedia.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Multimedia");
            BtnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
            BtnOK.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }

        /// <summary>
        /// Swaps the selected entry's icon to its _o image while the closed combo is hovered;
        /// skipped while the drop-down is open, where the per-entry handlers do the highlighting.
        /// </summary>
        private void Function_Cb_MouseMove(object sender, MouseEventArgs e)
        {
            Image imgSend = null;
            BitmapImage bImage = null;

            if (CbFunction.IsDropDownOpen)
                return;

            // Indexes follow the XAML item order: 0 mouse, 1 keyboard, 2 macro, 3 Windows
            // shortcuts, 4 multimedia.
            if (CbFunction.SelectedIndex == 0)
            {
                imgSend = CbFunction.FindName("ImgMsFunc") as Image;
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/mouse_o.png"));
            }
            else if (CbFunction.SelectedIndex == 1)
            {
                imgSend = CbFunction.FindName("ImgKbFunc") as Image;
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/key_o.png"));
            }
            else if (CbFunction.SelectedIndex == 2)
            {
                imgSend = CbFunction.FindName("ImgMacro") as Image;
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/macro_o.png"));
            }
            else if (CbFunction.SelectedIndex == 3)
            {
                imgSend = CbFunction.FindName("ImgWinShortcuts") as Image; ;
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/shortcut_o.png"));
            }
            else if (CbFunction.SelectedIndex == 4)
            {
                imgSend = CbFunction.FindName("ImgMultiMedia") as Image;
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/media_o.png"));
            }

            if (imgSend != null && bImage != null)
            {
                imgSend.Source = bImage;
            }
        }

        /// <summary>
        /// Returns the selected entry's icon to its _n image when the pointer leaves; index -1
        /// matches nothing.
        /// </summary>
        private void Function_Cb_MouseLeave(object sender, MouseEventArgs e)
        {
            Image imgSend = null;
            BitmapImage bImage = null;

            if (CbFunction.SelectedIndex == 0)
            {
                imgSend = CbFunction.FindName("ImgMsFunc") as Image;
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/mouse_n.png"));
            }
            else if (CbFunction.SelectedIndex == 1)
            {
                imgSend = CbFunction.FindName("ImgKbFunc") as Image;
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/key_n.png"));
            }
            else if (CbFunction.SelectedIndex == 2)
            {
                imgSend = CbFunction.FindName("ImgMacro") as Image;
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/macro_n.png"));
            }
            else if (CbFunction.SelectedIndex == 3)
            {
                imgSend = CbFunction.FindName("ImgWinShortcuts") as Image; ;
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/shortcut_n.png"));
            }
            else if (CbFunction.SelectedIndex == 4)
            {
                imgSend = CbFunction.FindName("ImgMultiMedia") as Image;
                bImage = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/ComboBox/media_n.png"));
            }

            if (imgSend != null && bImage != null)
            {
                imgSend.Source = bImage;
            }
        }        

        /// <summary>
        /// Collapses all five editors first, because they sit at the same position and would
        /// overlap, then shows the one for the chosen type; with no selection all stay hidden.
        /// </summary>
        private void Function_Cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CbMouseFunction.Visibility = Visibility.Collapsed;
            TbKeyboardName.Visibility = Visibility.Collapsed;
            CbMacro.Visibility = Visibility.Collapsed;
            CbWindowsShortcuts.Visibility = Visibility.Collapsed;
            CbMultimedia.Visibility = Visibility.Collapsed;

            if (CbFunction.SelectedIndex == 0)
                CbMouseFunction.Visibility = Visibility.Visible;
            else if (CbFunction.SelectedIndex == 1)
            {
                TbKeyboardName.Visibility = Visibility.Visible;
                // Focuses the capture box so the next key press goes straight to the key handlers.
                TbKeyboardName.Focus();                
            }
            else if (CbFunction.SelectedIndex == 2)
                CbMacro.Visibility = Visibility.Visible;
            else if (CbFunction.SelectedIndex == 3)
                CbWindowsShortcuts.Visibility = Visibility.Visible;
            if (CbFunction.SelectedIndex == 4)
                CbMultimedia.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Every key-down is parsed and marked handled, so the text box never types the character
        /// itself; its text comes only from ParserKey.
        /// </summary>
        private void Keyboard_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            ParserKey(e);

            TbKeyboardName.Focus();
            e.Handled = true;
        }

        private void Keyboard_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Snapshot is also parsed on key-up; every other key is parsed only on key-down, so it
            // is not counted twice.
            if (e.Key == Key.Snapshot)
            {
                ParserKey(e);

                TbKeyboardName.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Adds one key event to the combination and rebuilds the text. A key found in the
        /// system-key table is appended as a new modifier unless already held; otherwise a key
        /// found in the normal-key table replaces the single normal key. The text is the modifiers
        /// in press order joined by '+', then the normal key, and sBuffer_code is refilled in that
        /// same order.
        /// </summary>
        private void ParserKey(KeyEventArgs e)
        {
            // Set when the key is recognized; only then are the text and codes rebuilt.
            bool isPlot = false;
            // Three modifiers with no normal key, or two once a normal key is held, so modifiers
            // plus normal key never need more than the three slots of sBuffer_code; any further
            // press, even a new normal key, is ignored.
            if (sBuffer_normal == "")
            {
                if (sys_count >= 3)
                    return;
            }
            else
            {
                if (sys_count >= 2)
                    return;
            }

            // Compares the Key enum's name against the first 25 entries of the system-key table; a
            // match stores the display name and code at the same index of the parallel tables.
            for (int i = 0; i < 25; i++)
            {
                if (Define.KeyTable.KEY_NAME_SYSTEM_KEY_S[i].Equals(e.Key.ToString()))
                {
                    // When the event's SystemKey is an Alt key, the entry that matched e.Key is
                    // stored as it is.
                    if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
                    {
                        bool isSame = false;
                        // A modifier already in the combination, such as a repeated key-down while
                        // held, leaves isPlot false, so the key is then looked up in the
                        // normal-key table instead.
                        for (int j = 0; j < sys_count; j++)
                        {
                            if (sBuffer_sys[j] == Define.KeyTable.KEY_NAME_SYSTEM_KEY[i])
                                isSame = true;
                        }

                        if (isSame)
                            break;


                        // Code and name go into the same slot, and the post-increment moves
                        // sys_count to the next free one.
                        isPlot = true;
                        sBuffer_code[sys_count] = Define.KeyTable.KEY_CODE_SYSTEM_KEY[i];
                        sBuffer_sys[sys_count++] = Define.KeyTable.KEY_NAME_SYSTEM_KEY[i];
                        break;
                    }
                    else if (e.Key.ToString().Equals("System"))
                    {
                        // Keys pressed while Alt is down arrive as Key.System with the real key in
                        // SystemKey; the entry is taken only if it also matches SystemKey, and a
                        // mismatch ends the scan at once instead of trying later entries.
                        if (!Define.KeyTable.KEY_NAME_SYSTEM_KEY_S[i].Equals(e.SystemKey.ToString()))
                        {
                            break;
                        }

                        bool isSame = false;
                        for (int j = 0; j < sys_count; j++)
                        {
                            if (sBuffer_sys[j] == Define.KeyTable.KEY_NAME_SYSTEM_KEY[i])
                                isSame = true;
                        }

                        if (isSame)
                            break;


                        isPlot = true;
                        sBuffer_code[sys_count] = Define.KeyTable.KEY_CODE_SYSTEM_KEY[i];
                        sBuffer_sys[sys_count++] = Define.KeyTable.KEY_NAME_SYSTEM_KEY[i];
                        break;
                    }
                    else
                    {
                        bool isSame = false;
                        for (int j = 0; j < sys_count; j++)
                        {
                            if (sBuffer_sys[j] == Define.KeyTable.KEY_NAME_SYSTEM_KEY[i])
                                isSame = true;
                        }

                        if (isSame)
                            break;

                        isPlot = true;
                        sBuffer_code[sys_count] = Define.KeyTable.KEY_CODE_SYSTEM_KEY[i];
                        sBuffer_sys[sys_count++] = Define.KeyTable.KEY_NAME_SYSTEM_KEY[i];
                        break;
                    }
                }
            }

            if (!isPlot)
            {
                // Checks 79 entries, matching either the reported key or SystemKey so keys pressed
                // with Alt held are found; the last normal key pressed replaces any earlier one.
                for (int i = 0; i < 79; i++)
                {
                    if (Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL_S[i].Equals(e.Key.ToString()) ||
                        Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL_S[i].Equals(e.SystemKey.ToString()))
                    {
                        sBuffer_normal = Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL[i];
                        sBuffer_normal_code = Define.KeyTable.KEY_CODE_COMBINE_KEY_NORMAL[i];
                        isPlot = true;
                        break;
                    }
                }
            }

            if (isPlot)
            {
                // Rebuilt from scratch on every recognized key. Example: pressing Ctrl, Shift,
                // then A, if the tables name them so, fills modifier slots 0 and 1, gives the text
                // Ctrl+Shift+A and puts A's code in slot 2.
                TbKeyboardName.Text = string.Empty;
                // Counts the modifiers written below, then serves as the slot index for the normal
                // key's code.
                keyboard_count = 0;

                for (int i = 0; i < sys_count; i++)
                {
                    if (i > 0)
                        TbKeyboardName.Text += "+";
                    TbKeyboardName.Text += sBuffer_sys[i];
                    keyboard_count++;
                }


                // The '+' is added only when modifiers precede the normal key, so a lone normal
                // key shows just its name.
                if (sBuffer_normal != "")
                {
                    if (TbKeyboardName.Text != string.Empty)
                        TbKeyboardName.Text += "+";
                    TbKeyboardName.Text += sBuffer_normal;
                    sBuffer_code[keyboard_count++] = sBuffer_normal_code;
                }

                TbKeyboardName.Focus();
            }
        }
    }
}
