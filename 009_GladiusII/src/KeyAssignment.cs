/*
 * Implements a draggable WPF panel that lets the user reassign one button to a mouse function, a
 * typed key combination, a macro file, a Windows shortcut or a multimedia action. A caller first
 * passes the button being edited through SetButtonName and then makes the panel visible. The
 * visibility handler relabels the panel, rebuilds the option lists and snapshots the current
 * choices. The category combo box decides which single picker is shown. While the keyboard picker
 * has focus, ParserKey collects key presses into modifier and normal-key buffers and echoes them
 * as text. OK writes the chosen label into the edited button and enables its page's Save button,
 * while Cancel or Close restores the snapshot; both then collapse the panel.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Security.Principal;
using StrixImpact;


namespace GladiusII
{
    public partial class KeyAssignment : UserControl
    {
        /// <summary>
        /// The control passed to SetButtonName. Button_Click casts it to Button and
        /// FrameworkElement, so it must be set before OK is pressed.
        /// </summary>
        private object m_sender;
        /// <summary>
        /// Untranslated name of the button being edited, used as a language-lookup key for the
        /// title and description.
        /// </summary>
        private string m_strBtnName           = string.Empty;
        /// <summary>
        /// Category index captured each time the panel becomes visible; Cancel and Close restore
        /// CbFunction to it. OK does not update it.
        /// </summary>
        private int    m_iLastFunctionIndex    = -1;
        /// <summary>
        /// This field and the four below hold the restore point for Cancel and Close. They are
        /// captured when the panel is shown and again when OK is pressed, so a cancelled edit
        /// returns each picker to its last accepted state.
        /// </summary>
        private int    m_iLastMouseSelectedIndex = -1;
        private string m_strLastKeyboardSelectedName = string.Empty;
        private int    m_iLastMultimediaSelectedIndex = -1;
        private int    m_iLastWindowsShortcutsSelectedIndex = -1;
        private int    m_iLastMacroSelectedIndex = -1;

        /// <summary>
        /// Display name of the single non-modifier key in the current combination; empty until one
        /// is pressed. While it is empty, ParserKey accepts up to three modifiers; once it is set,
        /// only two.
        /// </summary>
        private string sBuffer_normal = string.Empty;
        /// <summary>
        /// Names of the modifier keys in the order they were pressed. Only the first sys_count
        /// entries are meaningful.
        /// </summary>
        public string[] sBuffer_sys   = new string[3] { string.Empty, string.Empty, string.Empty };
        /// <summary>
        /// Key codes of the combination: modifier codes in press order, followed by the normal
        /// key's code at index sys_count. The ParserKey limits keep the total at three or fewer, so
        /// it never indexes past the array.
        /// </summary>
        public int[] sBuffer_code     = new int[3] { 0, 0, 0};
        /// <summary>
        /// Code paired with sBuffer_normal. It is copied into sBuffer_code only when the text is
        /// rebuilt.
        /// </summary>
        private int sBuffer_normal_code = 0;
        /// <summary>
        /// Number of modifiers stored so far. It is also the next free slot in sBuffer_sys and
        /// sBuffer_code.
        /// </summary>
        private int sys_count         = 0;
        /// <summary>
        /// Number of filled sBuffer_code slots after the last rebuild. This is the modifier count,
        /// plus one when a normal key is set.
        /// </summary>
        public int keyboard_count     = 0;

        /// <summary>
        /// Shared instance. The constructor also assigns it, so the most recently constructed panel
        /// is the one getInstance returns.
        /// </summary>
        private static KeyAssignment m_instance;

        /// <summary>
        /// Lazily creates a panel on first use; later calls return whichever instance was stored
        /// last.
        /// </summary>
        public static KeyAssignment getInstance()
        {
          if (m_instance == null)
          {
            m_instance = new KeyAssignment();
          }

          return m_instance;
        }

        /// <summary>
        /// The constructor builds the lists once and wires visibility and drag handlers. The lists
        /// are rebuilt again on every show.
        /// </summary>
        public KeyAssignment()
        {
            this.InitializeComponent();

            m_instance = this;

            // Showing the panel triggers the relabel, rebuild and snapshot logic in
            // _IsVisibleChanged.
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

            // These three handlers let the whole panel be dragged with the left mouse button.
            this.MouseLeftButtonDown += new MouseButtonEventHandler(UserControl_MouseLeftButtonDown);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(UserControl_MouseLeftButtonUp);
            this.MouseMove += new MouseEventHandler(UserControl_MouseMove);

            CreateFunctionItem();
            CreateMacroItems();
        }

        /// <summary>
        /// True between left-button press and release on the panel. MouseMove only repositions
        /// while it is set.
        /// </summary>
        private bool _isDragging;
        /// <summary>
        /// Offset of the press point from the panel's top-left corner, kept so the panel does not
        /// jump under the cursor.
        /// </summary>
        private Point _mouseLocationWithinMe;

        #region UserControl Events
        void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse keeps MouseMove and MouseLeftButtonUp arriving even when the
            // cursor leaves the panel during a fast drag.
            _isDragging = true;
            _mouseLocationWithinMe = e.GetPosition(this);
            CaptureMouse();
        }
        void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _isDragging = false;
            ReleaseMouseCapture();
        }
        void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragging)
            {
                // The cursor position is taken in the parent's coordinates. Canvas.SetLeft and
                // SetTop only move the panel when that parent is a Canvas.
                Point pLocation = e.GetPosition(Parent as UIElement);

                // For example, pressing at (10, 5) inside the panel and moving to (200, 100) in
                // the parent places the panel at Left 190, Top 95.
                Canvas.SetLeft(this, pLocation.X - _mouseLocationWithinMe.X);
                Canvas.SetTop(this, pLocation.Y - _mouseLocationWithinMe.Y);
            }
        }
        #endregion UserControl Events

        /// <summary>
        /// Rebuilds the macro list from the .GMAC files in the Documents subfolder and keeps the
        /// previous selection by position.
        /// </summary>
        public void CreateMacroItems()
        {
          // The selected index is stored in the field before clearing, because clearing the items
          // resets the selection.
          m_iLastMacroSelectedIndex = CbMacro.SelectedIndex;

          CbMacro.Items.Clear();

          ComboBoxItem newComboBoxItem = null;

          // If the folder does not exist, the list stays empty and the selection is set back to
          // the stored index.
          if(System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ROG\\ROG Armoury\\Common\\Macro") == true)
          {
            foreach(string currentEntryString in System.IO.Directory.GetFileSystemEntries(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ROG\\ROG Armoury\\Common\\Macro", "*.GMAC"))
            {
              newComboBoxItem = new ComboBoxItem();
              // The label is the file name without extension, passed through the language lookup.
              // Its result is shown in place of the raw name.
              newComboBoxItem.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Path.GetFileNameWithoutExtension(currentEntryString));
              // Each macro item gets the same pressed, hover and leave visuals as the other option
              // lists.
              newComboBoxItem.PreviewMouseLeftButtonDown   += new MouseButtonEventHandler(Function_PreviewMouseLeftButtonDown);
              newComboBoxItem.PreviewMouseLeftButtonUp     += new MouseButtonEventHandler(Function_PreviewMouseLeftButtonUp);
              newComboBoxItem.MouseMove      += new MouseEventHandler(Function_MouseMove);
              newComboBoxItem.MouseLeave     += new MouseEventHandler(Function_MouseLeave);
              CbMacro.Items.Add(newComboBoxItem);
            }
          }

          // The selection is restored by position only. If files were added or removed since the
          // last build, the same index can name a different macro.
          CbMacro.SelectedIndex = m_iLastMacroSelectedIndex;
        }

        /// <summary>
        /// Empties every key-combination buffer and counter so the next key press starts a new
        /// combination. This runs each time the panel is shown.
        /// </summary>
        public void reSetCombinedKey()
        {
          sys_count           = 0;
          keyboard_count      = 0;
          sBuffer_normal      = string.Empty;
          for (int indx = 0; indx < 3; indx++)
          {
            sBuffer_sys[indx]  = string.Empty;
            sBuffer_code[indx] = 0;
          }
        }

        /// <summary>
        /// Runs on both show and hide; only the show transition (NewValue true) does any work.
        /// </summary>
        void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
          try
          {
            if ((bool)e.NewValue)
            {
              // The title is the translated button name. The description key strips spaces and
              // appends a suffix, so a button named "Button 1" is looked up as "Button1 change to
              // be", and a colon is then added.
              LblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, m_strBtnName);
              LblDescription.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, m_strBtnName.Replace(" ", "") + " change to be") + ":";

              // Lists are rebuilt before the snapshot below, so the snapshot records the indices
              // as restored by the rebuild.
              CreateFunctionItem();
              CreateMacroItems();

              // These values become the restore point that Cancel and Close apply.
              m_iLastFunctionIndex = CbFunction.SelectedIndex;
              m_iLastMouseSelectedIndex = CbMouseFunction.SelectedIndex;
              m_strLastKeyboardSelectedName = TbKeyboardName.Text;
              m_iLastMultimediaSelectedIndex = CbMultimedia.SelectedIndex;
              m_iLastWindowsShortcutsSelectedIndex = CbWindowsShortcuts.SelectedIndex;
              m_iLastMacroSelectedIndex = CbMacro.SelectedIndex;

              BtnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
              BtnOK.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");

              // Clearing the buffers here means a new key combination starts fresh, although the
              // text box still shows the previous one until a key is parsed.
              reSetCombinedKey();
            }
          }
          catch (Exception ex)
          {
            // Any exception while preparing the panel is shown to the user in a message box rather
            // than propagated.
            MessageBox.Show("[GladiusII][KeyAssignment_VisibleChanged] Exception: " + ex.Message.ToString());
          }
        }

        /// <summary>
        /// Must be called before the panel is shown. The name drives the labels, and sender becomes
        /// the button whose content OK rewrites.
        /// </summary>
        public void SetButtonName(object sender, string strBtnName)
        {
          m_strBtnName = strBtnName;
          m_sender = sender;
        }

        /// <summary>
        /// Localizes the five category labels and rebuilds the mouse, Windows-shortcut and
        /// multimedia lists from the Define.KeyTable arrays. Each list keeps its selection by
        /// index, which stays meaningful because the arrays keep their order.
        /// </summary>
        public void CreateFunctionItem()
        {
          // Save last SelectedIndex
          int iLastSelectedIndex = -1;

          // These labels are re-translated on every call, so a language change shows up the next
          // time the panel opens.
          TbMsFunc.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Mouse Function");
          TbKbFunc.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Keyboard Function");
          TbMacro.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Macro");
          TbWinShortcuts.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Windows Shortcuts");
          TbMultiMedia.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Multi-media");
          
          // Save last SelectedIndex
          iLastSelectedIndex = CbMouseFunction.SelectedIndex;

          // The selected index was saved just above because Clear resets it.
          CbMouseFunction.Items.Clear();

          // Item order follows MOUSE_NAME, so list index i corresponds to table entry i.
          for (int i = 0; i < Define.KeyTable.MOUSE_NAME.Length; i++)
          {
            ComboBoxItem newComboBoxItem = new ComboBoxItem();
            newComboBoxItem.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MOUSE_NAME[i]);
            newComboBoxItem.PreviewMouseLeftButtonDown   += new MouseButtonEventHandler(Function_PreviewMouseLeftButtonDown);
            newComboBoxItem.PreviewMouseLeftButtonUp     += new MouseButtonEventHandler(Function_PreviewMouseLeftButtonUp);
            newComboBoxItem.MouseMove      += new MouseEventHandler(Function_MouseMove);
            newComboBoxItem.MouseLeave     += new MouseEventHandler(Function_MouseLeave);
            CbMouseFunction.Items.Add(newComboBoxItem);
          }

          // Reset last SelectedIndex
          CbMouseFunction.SelectedIndex = iLastSelectedIndex;

          // Save last SelectedIndex
          iLastSelectedIndex = CbWindowsShortcuts.SelectedIndex;

          // Same save, rebuild and restore pattern as the mouse list, driven by the
          // WINDOWS_SHORTCUTS table.
          CbWindowsShortcuts.Items.Clear();

          for (int i = 0; i < Define.KeyTable.WINDOWS_SHORTCUTS.Length; i++)
          {
            ComboBoxItem newComboBoxItem = new ComboBoxItem();
            newComboBoxItem.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.WINDOWS_SHORTCUTS[i]);
            newComboBoxItem.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(Function_PreviewMouseLeftButtonDown);
            newComboBoxItem.PreviewMouseLeftButtonUp   += new MouseButtonEventHandler(Function_PreviewMouseLeftButtonUp);
            newComboBoxItem.MouseMove                  += new MouseEventHandler(Function_MouseMove);
            newComboBoxItem.MouseLeave                 += new MouseEventHandler(Function_MouseLeave);
            CbWindowsShortcuts.Items.Add(newComboBoxItem);
          }

          // Reset last SelectedIndex
          CbWindowsShortcuts.SelectedIndex = iLastSelectedIndex;

          // Save last SelectedIndex
          iLastSelectedIndex = CbMultimedia.SelectedIndex;

          // Same pattern again, driven by the MULTIMEDIA table.
          CbMultimedia.Items.Clear();

          for (int i = 0; i < Define.KeyTable.MULTIMEDIA.Length; i++)
          {
            ComboBoxItem newComboBoxItem = new ComboBoxItem();
            newComboBoxItem.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, Define.KeyTable.MULTIMEDIA[i]);
            newComboBoxItem.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(Function_PreviewMouseLeftButtonDown);
            newComboBoxItem.PreviewMouseLeftButtonUp   += new MouseButtonEventHandler(Function_PreviewMouseLeftButtonUp);
            newComboBoxItem.MouseMove                  += new MouseEventHandler(Function_MouseMove);
            newComboBoxItem.MouseLeave                 += new MouseEventHandler(Function_MouseLeave);
            CbMultimedia.Items.Add(newComboBoxItem);
          }

          // Reset last SelectedIndex
          CbMultimedia.SelectedIndex = iLastSelectedIndex;
        }

        /// <summary>
        /// Shared handler for OK, Cancel and Close. Every branch ends by collapsing the panel,
        /// which fires _IsVisibleChanged with false; that call does nothing.
        /// </summary>
        void Button_Click(object sender, EventArgs e)
        {
          // OK accepts the edit. It enables the opener's Save button, records the current choices
          // as the new restore point, and copies the chosen label onto the edited button.
          if ((Button)sender == BtnOK)
          {
            // The Save button of the page that opened this panel (GladiusII or Pugio Buttons).
            ((Button)((FrameworkElement)m_sender).FindName("BtnSave")).IsEnabled = true;

            // save the selected indices
            m_iLastMouseSelectedIndex             = CbMouseFunction.SelectedIndex;
            m_strLastKeyboardSelectedName         = TbKeyboardName.Text;
            m_iLastMultimediaSelectedIndex        = CbMultimedia.SelectedIndex;
            m_iLastWindowsShortcutsSelectedIndex  = CbWindowsShortcuts.SelectedIndex;
            m_iLastMacroSelectedIndex             = CbMacro.SelectedIndex;

            // m_sender must be a Button here, because its Content receives the label.
            Button resetButton     = (Button)m_sender;

            // Index mapping: 0 mouse, 1 keyboard text, 2 macro, 3 Windows shortcut, 4 multimedia.
            // This matches Function_Cb_SelectionChanged. If the chosen picker has no selection, or
            // the keyboard text is empty, the button keeps its old content.
            if (CbFunction.SelectedIndex == 0 && CbMouseFunction.SelectedIndex >= 0)
            {
              resetButton.Content = CbMouseFunction.SelectionBoxItem.ToString();
            }
            else if (CbFunction.SelectedIndex == 1 && !TbKeyboardName.Text.Equals(""))
            {
              resetButton.Content = TbKeyboardName.Text;
            }
            else if (CbFunction.SelectedIndex == 2 && CbMacro.SelectedIndex >= 0)
            {
              resetButton.Content = CbMacro.SelectionBoxItem.ToString();
            }
            else if (CbFunction.SelectedIndex == 3 && CbWindowsShortcuts.SelectedIndex >= 0)
            {
              resetButton.Content = CbWindowsShortcuts.SelectionBoxItem.ToString();
            }
            else if (CbFunction.SelectedIndex == 4 && CbMultimedia.SelectedIndex >= 0)
            {
              resetButton.Content = CbMultimedia.SelectionBoxItem.ToString();
            }
          }
          else if ((Button)sender == BtnCancel || (Button)sender == BtnClose)
          {
            // Set input device to last index
            CbFunction.SelectedIndex                = m_iLastFunctionIndex;
            // Cancel and Close put every picker and the keyboard text back to the values from the
            // last show or OK.
            CbMouseFunction.SelectedIndex           = m_iLastMouseSelectedIndex;
            TbKeyboardName.Text                     = m_strLastKeyboardSelectedName;
            CbMultimedia.SelectedIndex              = m_iLastMultimediaSelectedIndex;
            CbWindowsShortcuts.SelectedIndex        = m_iLastWindowsShortcutsSelectedIndex;
            CbMacro.SelectedIndex                   = m_iLastMacroSelectedIndex;
          }

          // Collapsing the panel also ends any editing.
          Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Pressed-state visual for a category item in CbFunction. The item background becomes the
        /// "_d" image, its label turns white, and its icon becomes the "_o" variant.
        /// </summary>
        private void Function_CbItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
          Image img              = null;
          ImageBrush retb        = new ImageBrush();
          BitmapImage bmpSource  = null;
          BitmapImage bmpb       = null;
          TextBlock tb = null;

          Grid grid = null;

          // The item's background Grid is found by searching CbFunction's items for the sender and
          // then looking up the element named "item" in its template.
          bmpb = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/185x26_cb_item_d.png"));

          for (int indx = 0; indx < CbFunction.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbFunction.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              break;
            }
          }

          retb.ImageSource = bmpb;
          grid.Background = retb;

          // The sender is compared against the five named category items to choose which label and
          // icon to restyle.
          if ((ComboBoxItem)sender == CbItemMsFunc)
          {
            tb = CbFunction.FindName("TbMsFunc") as TextBlock;
            tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

            img = CbFunction.FindName("ImgMsFunc") as Image;
            bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/mouse_o.png"));
          }
          else if ((ComboBoxItem)sender == CbItemKbFunc)
          {
            tb = CbFunction.FindName("TbKbFunc") as TextBlock;
            tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

            img = CbFunction.FindName("ImgKbFunc") as Image;
            bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/key_o.png"));
          }
          else if ((ComboBoxItem)sender == CbItemMacro)
          {
            tb = CbFunction.FindName("TbMacro") as TextBlock;
            tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
            
            img = CbFunction.FindName("ImgMacro") as Image;
            bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/macro_o.png"));
          }
          else if ((ComboBoxItem)sender == CbItemMultiMedia)
          {
            tb = CbFunction.FindName("TbMultiMedia") as TextBlock;
            tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

            img = CbFunction.FindName("ImgMultiMedia") as Image;
            bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/media_o.png"));
          }
          else if ((ComboBoxItem)sender == CbItemWinShortcuts)
          {
            tb = CbFunction.FindName("TbWinShortcuts") as TextBlock;
            tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

            img = CbFunction.FindName("ImgWinShortcuts") as Image;
            bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/shortcut_o.png"));
          }

          // The icon is replaced only when a category item matched and the named image was found.
          if (null != img && null != bmpSource)
          {
            img.Source = bmpSource;
          }
        }

        /// <summary>
        /// Release-state counterpart of the handler above. It restores the "_n" background, the
        /// grey #8c8c8c label colour and the "_n" icon for the same category item.
        /// </summary>
        private void Function_CbItem_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
          Image img             = null;
          ImageBrush retb       = new ImageBrush();
          BitmapImage bmpSource = null;
          BitmapImage bmpb      = null;
          TextBlock tb = null;

          Grid grid = null;

          // Same item lookup as the pressed handler; only the images and colour differ.
          bmpb = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/185x26_cb_item_n.png"));

          for (int indx = 0; indx < CbFunction.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbFunction.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              break;
            }
          }

          retb.ImageSource = bmpb;
          grid.Background = retb;

          // Each branch mirrors the pressed handler with the normal-state icon.
          if ((ComboBoxItem)sender == CbItemMsFunc)
          {
            tb = CbFunction.FindName("TbMsFunc") as TextBlock;
            tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));

            img = CbFunction.FindName("ImgMsFunc") as Image;
            bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/mouse_n.png"));
          }
          else if ((ComboBoxItem)sender == CbItemKbFunc)
          {
            tb = CbFunction.FindName("TbKbFunc") as TextBlock;
            tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));

            img = CbFunction.FindName("ImgKbFunc") as Image;
            bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/key_n.png"));
          }
          else if ((ComboBoxItem)sender == CbItemMacro)
          {
            tb = CbFunction.FindName("TbMacro") as TextBlock;
            tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
            
            img = CbFunction.FindName("ImgMacro") as Image;
            bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/macro_n.png"));
          }
          else if ((ComboBoxItem)sender == CbItemMultiMedia)
          {
            tb = CbFunction.FindName("TbMultiMedia") as TextBlock;
            tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));

            img = CbFunction.FindName("ImgMultiMedia") as Image;
            bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/media_n.png"));
          }
          else if ((ComboBoxItem)sender == CbItemWinShortcuts)
          {
            tb = CbFunction.FindName("TbWinShortcuts") as TextBlock;
            tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));

            img = CbFunction.FindName("ImgWinShortcuts") as Image;
            bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/shortcut_n.png"));
          }

          if (null != img && null != bmpSource)
          {
            img.Source = bmpSource;
          }
        }

        /// <summary>
        /// Pressed-state visual for items in the mouse, shortcut, multimedia and macro lists. The
        /// "_d" background is applied and the item's "Content" text block turns white.
        /// </summary>
        private void Function_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
          TextBlock tb          = null;
          BitmapImage bmpSource = null;
          ImageBrush ret        = new ImageBrush();
          Grid grid             = null;

          // The loops do not break, so all four lists are scanned. The grid and text block come
          // from whichever list actually holds the sender.
          bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/185x26_cb_item_d.png"));

          // Each item's template must contain elements named "item" and "Content" for this lookup
          // to work.
          for (int indx = 0; indx < CbMouseFunction.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbMouseFunction.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
            }
          }

          for (int indx = 0; indx < CbWindowsShortcuts.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbWindowsShortcuts.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
            }
          }

          for (int indx = 0; indx < CbMultimedia.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbMultimedia.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
            }
          }

          for (int indx = 0; indx < CbMacro.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbMacro.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
            }
          }

          // The background is applied after the search, to the grid found for the sender.
          ret.ImageSource = bmpSource;
          grid.Background = ret;
        }

        /// <summary>
        /// Release-state visual for list items. It restores the "_n" background and the grey
        /// #8c8c8c text used by the leave handler.
        /// </summary>
        private void Function_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
          TextBlock tb          = null;
          BitmapImage bmpSource = null;
          ImageBrush ret        = new ImageBrush();
          Grid grid             = null;

          // Same four-list search as the pressed handler, with normal-state values.
          bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/185x26_cb_item_n.png"));

          for (int indx = 0; indx < CbMouseFunction.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbMouseFunction.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
            }
          }

          for (int indx = 0; indx < CbWindowsShortcuts.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbWindowsShortcuts.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
            }
          }

          for (int indx = 0; indx < CbMultimedia.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbMultimedia.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
            }
          }

          for (int indx = 0; indx < CbMacro.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbMacro.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
            }
          }

          ret.ImageSource = bmpSource;
          grid.Background = ret;
        }

        /// <summary>
        /// Hover visual for list items. The "_o" background is applied while the text stays grey,
        /// so only press turns the text white.
        /// </summary>
        private void Function_MouseMove(object sender, MouseEventArgs e)
        {
          TextBlock tb          = null;
          BitmapImage bmpSource = null;
          ImageBrush ret        = new ImageBrush();
          Grid grid             = null;

          // This runs on every mouse move over an item, so a new image and brush are created for
          // each move event.
          bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/185x26_cb_item_o.png"));

          for (int indx = 0; indx < CbMouseFunction.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbMouseFunction.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
            }
          }

          for (int indx = 0; indx < CbWindowsShortcuts.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbWindowsShortcuts.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
            }
          }

          for (int indx = 0; indx < CbMultimedia.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbMultimedia.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
            }
          }

          for (int indx = 0; indx < CbMacro.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbMacro.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
            }
          }

          ret.ImageSource = bmpSource;
          grid.Background = ret;
        }

        /// <summary>
        /// Restores the normal "_n" background and grey text when the pointer leaves a list item,
        /// undoing the hover image.
        /// </summary>
        private void Function_MouseLeave(object sender, MouseEventArgs e)
        {
          TextBlock tb          = null;
          BitmapImage bmpSource = null;
          ImageBrush ret        = new ImageBrush();
          Grid grid             = null;

          // Same values as the release handler, so leaving and releasing end in the same look.
          bmpSource = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_GladiusII/ComboBox/185x26_cb_item_n.png"));

          for (int indx = 0; indx < CbMouseFunction.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbMouseFunction.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
            }
          }

          for (int indx = 0; indx < CbWindowsShortcuts.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbWindowsShortcuts.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
            }
          }

          for (int indx = 0; indx < CbMultimedia.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbMultimedia.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
            }
          }

          for (int indx = 0; indx < CbMacro.Items.Count; indx++)
          {
            ComboBoxItem cbItem = CbMacro.Items[indx] as ComboBoxItem;

            if ((ComboBoxItem)sender == cbItem)
            {
              grid = cbItem.Template.FindName("item", cbItem) as Grid;
              tb = cbItem.Template.FindName("Content", cbItem) as TextBlock;

              tb.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8c8c8c"));
            }
          }

          ret.ImageSource = bmpSource;
          grid.Background = ret;
        }

        /// <summary>
        /// Shows only the picker that matches the chosen category. Everything is hidden first, so
        /// an index of -1 leaves no picker visible.
        /// </summary>
        private void Function_Cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
          // All five pickers are collapsed first, so switching categories never leaves two visible
          // at once.
          CbMouseFunction.Visibility  = Visibility.Collapsed;
          TbKeyboardName. Visibility    = Visibility.Collapsed;
          CbMacro.Visibility          = Visibility.Collapsed;
          CbWindowsShortcuts.Visibility = Visibility.Collapsed;
          CbMultimedia.Visibility     = Visibility.Collapsed;
          // Index 0 shows the mouse list, 1 the keyboard text box, 2 macros, 3 Windows shortcuts
          // and 4 multimedia, the same mapping Button_Click uses.
          if (CbFunction.SelectedIndex == 0)
          {
            CbMouseFunction.Visibility  = Visibility.Visible;
          }
          else if (CbFunction.SelectedIndex == 1)
          {
            TbKeyboardName.Visibility     = Visibility.Visible;
            TbKeyboardName.Focus();
          }
          else if (CbFunction.SelectedIndex == 2)
          {
            CbMacro.Visibility          = Visibility.Visible;
          }
          else if (CbFunction.SelectedIndex == 3)
          {
            CbWindowsShortcuts.Visibility = Visibility.Visible;
          }

          // Multimedia is checked in a separate if, but indices 0 to 3 cannot also equal 4, so the
          // result is the same as another else-if.
          if (CbFunction.SelectedIndex == 4)
          {
            CbMultimedia.Visibility     = Visibility.Visible;
          }
        }



        /// <summary>
        /// Every key press in the keyboard field is routed to ParserKey and then marked handled.
        /// </summary>
        private void Keyboard_PreviewKeyDown(object sender, KeyEventArgs e)
        {
          // Because the event is marked handled, the typed character never reaches the text box;
          // its text comes only from ParserKey.
          ParserKey(e);
          TbKeyboardName.Focus();
          // Focus is kept on the text box so that the next key press also arrives here.
          e.Handled = true; return;
        }

        /// <summary>
        /// Only PrintScreen is parsed on release; every other key is taken on press in the handler
        /// above.
        /// </summary>
        private void Keyboard_PreviewKeyUp(object sender, KeyEventArgs e)
        {
          if (Key.Snapshot == e.Key)  // .NET names this key "PrintScreen"
          {
            ParserKey(e);
            TbKeyboardName.Focus();
            e.Handled = true; return;
          }
        }

        /// <summary>
        /// Adds one key press to the combination and rewrites the text box. Modifiers are matched
        /// against the 25-entry system-key table, and the last key is matched against the 79-entry
        /// normal-key table.
        /// </summary>
        private void ParserKey(KeyEventArgs e)
        {
          // Set when the key was accepted as either a modifier or a normal key. The text is
          // rebuilt only in that case.
          bool detected = false;


          // Capacity check that keeps modifiers plus the normal key within three slots. With no
          // normal key, three modifiers are allowed; once a normal key is set, a press is ignored
          // if two modifiers already exist.
          if (string.Empty == sBuffer_normal)
          {
            // For example, with three modifiers and no normal key, every further press, including
            // a normal key, is ignored until reSetCombinedKey runs.
            if (sys_count >= 3)
            {
              return;
            }
          }
          else if (sys_count >= 2)
          {
            return;
          }

          // The _S table is matched against e.Key's name; the matching index then selects the
          // display name and code from the parallel tables.
          for (int indx = 0; indx < 25; indx++)
          {
            // A match here stops the loop through one of three breaks. Each break either records
            // the modifier or abandons the search as a duplicate or mismatch.
            if (Define.KeyTable.KEY_NAME_SYSTEM_KEY_S[indx].Equals(e.Key.ToString()))
            {
              // When the press carries an Alt key in SystemKey, WPF reports it through SystemKey,
              // and the entry matched by e.Key is recorded.
              if ("LeftAlt" == e.SystemKey.ToString() || "RightAlt" == e.SystemKey.ToString())
              {
                bool inside = false;

                // The duplicate check stops the same modifier from being stored twice when a key
                // repeats or is pressed again.
                for (int count = 0; count < sys_count; count++)
                {
                  if (sBuffer_sys[count] == Define.KeyTable.KEY_NAME_SYSTEM_KEY[indx])
                  {
                    inside = true;
                  }
                }

                // A duplicate leaves detected false, so the normal-key search below still runs for
                // this press.
                if (inside)
                {
                  break;
                }

                // The code and name are written to the same slot, and sys_count then advances to
                // the next one.
                detected = true;

                // Both arrays share the index sys_count, so names and codes stay aligned.
                sBuffer_code[sys_count]   = Define.KeyTable.KEY_CODE_SYSTEM_KEY[indx];
                sBuffer_sys[sys_count++]  = Define.KeyTable.KEY_NAME_SYSTEM_KEY[indx];

                break;
              }
              else if("System" == e.Key.ToString())
              {
                // For a "System" key without Alt, the entry is accepted only if it also matches
                // the real key in SystemKey; otherwise the search stops here and falls through to
                // the normal-key table.
                if (false == Define.KeyTable.KEY_NAME_SYSTEM_KEY_S[indx].Equals(e.SystemKey.ToString()))
                {
                  break;
                }

                // Same duplicate check and recording as the Alt branch.
                bool inside = false;

                for (int count = 0; count < sys_count; count++)
                {
                  if (sBuffer_sys[count] == Define.KeyTable.KEY_NAME_SYSTEM_KEY[indx])
                  {
                    inside = true;
                  }
                }

                if (inside)
                {
                  break;
                }

                detected = true;

                sBuffer_code[sys_count] = Define.KeyTable.KEY_CODE_SYSTEM_KEY[indx];
                sBuffer_sys[sys_count++] = Define.KeyTable.KEY_NAME_SYSTEM_KEY[indx];

                break;
              }

              // Ordinary modifier path: the same duplicate check, then the name and code are
              // appended.
              bool alreadyIn = false;

              for (int count = 0; count < sys_count; count++)
              {
                if (sBuffer_sys[count] == Define.KeyTable.KEY_NAME_SYSTEM_KEY[indx])
                {
                  alreadyIn = true;
                }
              }

              if (alreadyIn)
              {
                break;
              }

              // The modifier is stored and the loop ends, so the normal-key search is skipped for
              // this press.
              detected = true;

              sBuffer_code[sys_count]   = Define.KeyTable.KEY_CODE_SYSTEM_KEY[indx];
              sBuffer_sys[sys_count++]  = Define.KeyTable.KEY_NAME_SYSTEM_KEY[indx];

              break;
            }
          }

          // Any press not taken as a modifier is tried as the normal key, matched by either e.Key
          // or e.SystemKey.
          if (false == detected)
          {
            // The match is tested against both e.Key and e.SystemKey, so keys pressed while Alt is
            // held are also found.
            for (int indx = 0; indx < 79; indx++)
            {
              // A later match replaces the current normal key rather than adding a second one.
              // Pressing one letter and then another leaves only the second.
              if (Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL_S[indx].Equals(e.Key.ToString())
                  || Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL_S[indx].Equals(e.SystemKey.ToString()))
              {
                // Name and code are held separately here; the code moves into sBuffer_code only in
                // the rebuild below.
                sBuffer_normal      = Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL[indx];
                sBuffer_normal_code = Define.KeyTable.KEY_CODE_COMBINE_KEY_NORMAL[indx];
                detected            = true;
                break;
              }
            }
          }

          // The displayed text and keyboard_count are rebuilt from scratch after each accepted
          // key, so the text always reflects the buffers.
          if (detected)
          {
            // Clearing first avoids appending to a stale combination.
            TbKeyboardName.Text = string.Empty;
            keyboard_count = 0;

            // Modifiers are joined with "+" in press order. For example, two modifiers and a
            // normal key display as first+second+normal, and keyboard_count ends at 3.
            for (int indx = 0; indx < sys_count; indx++)
            {
              if (indx > 0)
              {
                TbKeyboardName.Text += "+";
              }

              TbKeyboardName.Text += sBuffer_sys[indx];
              keyboard_count++;
            }

            // The normal key always comes last. It is preceded by "+" only when at least one
            // modifier was written.
            if (string.Empty != sBuffer_normal)
            {
              if (TbKeyboardName.Text != string.Empty)
              {
                TbKeyboardName.Text += "+";
              }

              TbKeyboardName.Text += sBuffer_normal;
              // Its code goes into the slot right after the modifiers, at index sys_count, which
              // the capacity check keeps at 2 or below.
              sBuffer_code[keyboard_count++] = sBuffer_normal_code;
            }

            // Focus returns to the text box so that the following key press is also captured.
            TbKeyboardName.Focus();
          }
        }

    }
}
