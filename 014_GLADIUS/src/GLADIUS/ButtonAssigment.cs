using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.ComponentModel;
using System.Windows.Interop;
using System.IO;
using Microsoft.Win32;
using System.Media;

using System.Xaml;
using System.Windows.Markup;
using GLADIUS.共用視窗;

namespace GLADIUS
{
public partial class ButtonAssigment
{
	/// <summary>
	/// Macros are read from this folder under the user's Documents. The trailing backslash matters
	/// because names are appended directly, and ListMacro strips this exact prefix.
	/// </summary>
	string MacroFolder = Environment.GetFolderPath(
				(Environment.SpecialFolder)System.Environment.SpecialFolder.Personal)+"\\BRIVERIA\\ELVAVEL\\ELVAVEL Armoury\\OBSALIX\\Macro\\";
	string ProfileFolder = Environment.GetFolderPath(
				(Environment.SpecialFolder)System.Environment.SpecialFolder.Personal)+"\\BRIVERIA\\ELVAVEL\\ELVAVEL Armoury\\OBSALIX\\Profile\\";
	/// <summary>
	/// Name of the last non-modifier key captured. It stays empty when only modifiers were pressed,
	/// and OK passes it to GetKeyScanCode.
	/// </summary>
	string KName = "";
	string[] ProfileFilePath;
	bool Wlog = false;
	Matrix m;
	double TopW;
	double LeftW;
	SolidColorBrush Color1 = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)141, (byte)141, (byte)141));
	SolidColorBrush Color2 = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)198, (byte)198, (byte)198));
	SolidColorBrush Color3 = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)255, (byte)255, (byte)255));
	SolidColorBrush Color4 = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)102, (byte)18, (byte)13));
	SolidColorBrush Color5 = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)212, (byte)48, (byte)39));
	SolidColorBrush Color6 = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)212, (byte)48, (byte)39));
	SolidColorBrush Color7 = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)210, (byte)210, (byte)210));
	SolidColorBrush Color8 = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)57, (byte)57, (byte)57));
	/// <summary>
	/// Color9, Color10 and Color11 go with the normal, hover and pressed images of OK and Cancel.
	/// </summary>
	SolidColorBrush Color9 = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)184, (byte)48, (byte)39));
	SolidColorBrush Color10 = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)223, (byte)51, (byte)39));
	SolidColorBrush Color11 = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)142, (byte)19, (byte)11));
	SolidColorBrush Color12 = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)64, (byte)11, (byte)7));
	/// <summary>
	/// Last WM_INPUT event decoded by RecordMacro. checkmodifykey and WndProc read its Action and
	/// Button.
	/// </summary>
	MainPage.Macro.Macrox KeyData = new MainPage.Macro.Macrox();
	Window PopWindow = new PopMessage();
	string ButtonFunction;
	byte BFunction;
	/// <summary>
	/// X becomes TopW and Y becomes LeftW, which Loaded turns into Top and Left. MButtonFunction is
	/// the current assignment's display text, and MFunction is its type code.
	/// </summary>
	public ButtonAssigment(string MButtonFunction, double X, double Y, byte MFunction)
	{
		InitializeComponent();
		TopW = X;
		LeftW = Y;
		ButtonFunction = MButtonFunction;
		BFunction = MFunction;
	}
	private void ButtonAssigment_P_Loaded(object sender, RoutedEventArgs e)
	{
		MainPage.Macro.initKeyDatax();
		// The handle is read here because the window's HWND exists by Loaded. WM_INPUT reaches
		// WndProc through this hook.
		IntPtr hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
		System.Windows.Interop.HwndSource source = System.Windows.Interop.HwndSource.FromHwnd(hwnd);
		source.AddHook(WndProc);
		// Replaces the extended style with WS_EX_TOOLWINDOW alone, which keeps the dialog off the
		// taskbar.
		MainPage.NativeMethods.SetWindowLong(hwnd, (int)MainPage.NativeMethods.GWL.ExStyle, (uint)MainPage.NativeMethods.WindowStylesEx.WS_EX_TOOLWINDOW);
		m = MainPage.SclaeForm.Scale();
		TitleName.Content = MainPage.Language.ButtonName;
		OK.Content = MainPage.Language.Text099;
		Cancel.Content = MainPage.Language.Text010;
		// Offsets are relative to the caller's coordinates; for example, X=100 puts Top at 283.
		Top = TopW + 183;
		Left = LeftW +585;
		text1.Content = MainPage.Language.ButtonName + MainPage.Language.Text015;
		MainPage.Functions.SetControl(Main.Children);
		// Must run before any selection, because FunctionS identifies items by comparing their
		// Content to these same language strings.
		PathUIString();
		// Preselect the current assignment. Each SelectedIndex is the item's position in the XAML
		// list, so reordering those items means updating these numbers.
		if (ButtonFunction == MainPage.Language.KeyFunction22 || ButtonFunction == MainPage.Language.KeyFunction12_1 ||
		    ButtonFunction== MainPage.Language.KeyFunction8 || ButtonFunction == MainPage.Language.KeyFunction9 ||
		    ButtonFunction == MainPage.Language.KeyFunction1_1 || ButtonFunction ==  MainPage.Language.KeyFunction1_2 ||
		    ButtonFunction == MainPage.Language.KeyFunction2_1 || ButtonFunction == MainPage.Language.KeyFunction2_2 ||
		    ButtonFunction == MainPage.Language.KeyFunction2_3 || ButtonFunction == MainPage.Language.KeyFunction2_4 ||
		    ButtonFunction == MainPage.Language.KeyFunction2_5 ||ButtonFunction == MainPage.Language.KeyFunction5_1) {
			Type.SelectedIndex = 0;
			if (ButtonFunction == MainPage.Language.KeyFunction22) {
				Function.SelectedIndex = 11;
			}  else if (ButtonFunction == MainPage.Language.KeyFunction5_1) {
				Function.SelectedIndex = 6;
			}  else if (ButtonFunction == MainPage.Language.KeyFunction12_1) {
				Function.SelectedIndex = 5;
			} else if (ButtonFunction == MainPage.Language.KeyFunction8) {
				Function.SelectedIndex = 9;
			} else if (ButtonFunction == MainPage.Language.KeyFunction9) {
				Function.SelectedIndex = 10;
			} else if (ButtonFunction == MainPage.Language.KeyFunction1_1) {
				Function.SelectedIndex = 7;
			} else if (ButtonFunction == MainPage.Language.KeyFunction1_2) {
				Function.SelectedIndex = 8;
			} else if (ButtonFunction == MainPage.Language.KeyFunction2_1) {
				Function.SelectedIndex = 0;
			} else if (ButtonFunction == MainPage.Language.KeyFunction2_2) {
				Function.SelectedIndex = 1;
			} else if (ButtonFunction == MainPage.Language.KeyFunction2_3) {
				Function.SelectedIndex = 2;
			} else if (ButtonFunction == MainPage.Language.KeyFunction2_4) {
				Function.SelectedIndex = 3;
			} else if (ButtonFunction == MainPage.Language.KeyFunction2_5) {
				Function.SelectedIndex = 4;
			}
			// Set after the preselection because the SelectionChanged handlers re-enable OK. OK
			// stays disabled until the user picks something new.
			OK.IsEnabled = false;
		} else if (ButtonFunction == MainPage.Language.KeyFunction25 || ButtonFunction == MainPage.Language.KeyFunction26 ||
		          ButtonFunction == MainPage.Language.KeyFunction28 || ButtonFunction == MainPage.Language.KeyFunction29 ||
		          ButtonFunction == MainPage.Language.KeyFunction30 || ButtonFunction == MainPage.Language.KeyFunction31) {
			Type.SelectedIndex = 1;
			if (ButtonFunction == MainPage.Language.KeyFunction25) {
				Function_1.SelectedIndex = 0;
			} else if (ButtonFunction == MainPage.Language.KeyFunction26) {
				Function_1.SelectedIndex = 1;
			} else if (ButtonFunction == MainPage.Language.KeyFunction28) {
				Function_1.SelectedIndex = 2;
			} else if (ButtonFunction == MainPage.Language.KeyFunction29) {
				Function_1.SelectedIndex = 3;
			} else if (ButtonFunction == MainPage.Language.KeyFunction30) {
				Function_1.SelectedIndex = 4;
			} else if (ButtonFunction == MainPage.Language.KeyFunction31) {
				Function_1.SelectedIndex = 5;
			}
			OK.IsEnabled = false;
		} else if (ButtonFunction == MainPage.Language.KeyFunction33 || ButtonFunction == MainPage.Language.KeyFunction34 ||
		           ButtonFunction == MainPage.Language.KeyFunction35 || ButtonFunction == MainPage.Language.KeyFunction40 ||
		           ButtonFunction == MainPage.Language.KeyFunction41 || ButtonFunction == MainPage.Language.KeyFunction42 ||
		           ButtonFunction == MainPage.Language.KeyFunction49 || BFunction == 2 ) {
			if (ButtonFunction == MainPage.Language.KeyFunction33) {
				Type.SelectedIndex = 2;
				Function_2.SelectedIndex = 0;
			} else if (ButtonFunction == MainPage.Language.KeyFunction34) {
				Type.SelectedIndex = 2;
				Function_2.SelectedIndex = 1;
			} else if (ButtonFunction == MainPage.Language.KeyFunction35) {
				Type.SelectedIndex = 2;
				Function_2.SelectedIndex = 2;
			} else if (ButtonFunction == MainPage.Language.KeyFunction40) {
				Type.SelectedIndex = 2;
				Function_2.SelectedIndex = 3;
			} else if (ButtonFunction == MainPage.Language.KeyFunction41) {
				Type.SelectedIndex = 2;
				Function_2.SelectedIndex = 4;
			} else if (ButtonFunction == MainPage.Language.KeyFunction42) {
				Type.SelectedIndex = 2;
				Function_2.SelectedIndex = 5;
			} else if (ButtonFunction == MainPage.Language.KeyFunction49) {
				Type.SelectedIndex = 2;
				Function_2.SelectedIndex = 6;
			} else {
				// Type_SelectionChanged clears KeyboardL when the type changes, so the label is
				// filled afterwards. The modifier flags stay false.
				Type.SelectedIndex = 4;
				KeyboardL.Content = ButtonFunction;
			}
			OK.IsEnabled = false;
		} else {
			// Anything unmatched is treated as a macro name. Selecting type 3 lists the macro
			// folder first, and an item is selected only if a file of that name exists. OK is left
			// enabled here.
			Type.SelectedIndex = 3;
			if (File.Exists(MacroFolder+ButtonFunction+".mac")) {
				for (int i=0;i<Function_3.Items.Count;i++) {
					if (((ComboBoxItem)Function_3.Items[i]).Content.ToString() == ButtonFunction) {
						Function_3.SelectedIndex = i;
						break;
					}
				}
			}
		}
	}
	private void MainClose_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
	{
		System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;//改變鼠標指針的類型
		MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/Resources/close_o.png", UriKind.Absolute));
	}
	private void MainClose_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
	{
		System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;//改變鼠標指針的類型
		MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/Resources/close_n.png", UriKind.Absolute));
	}
	private void MainClose_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		e.Handled = true;
	}
	private void MainClose_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/Resources/close_o.png", UriKind.Absolute));
		Close();
	}
	private void MainClose_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/Resources/close_d.png", UriKind.Absolute));
	}
	private void Icon_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
	}	
	private void Icon_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		e.Handled = true;
	}
	private void OK_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		e.Handled = true;
	}
	private void OK_MouseEnter(object sender, MouseEventArgs e)
	{
		Mouse.OverrideCursor = Cursors.Hand;//改變鼠標指針的類型
		MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/Resources/Mbtm_o.png", UriKind.Absolute), Color10);
	}
	private void OK_MouseLeave(object sender, MouseEventArgs e)
	{
		Mouse.OverrideCursor = Cursors.Arrow;//改變鼠標指針的類型
		MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/Resources/Mbtm_n.png", UriKind.Absolute), Color9);	
	}
	private void OK_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/Resources/Mbtm_d.png", UriKind.Absolute), Color11);
	}
	/// <summary>
	/// Shows PopMessage modally with this dialog as owner, so callers must set
	/// MainPage.Language.MessageText first. A new window is created each time because a closed WPF
	/// Window cannot be shown again.
	/// </summary>
	private void openpop()
	{
		PopWindow = null;
		PopWindow = new PopMessage();
		PopWindow.Owner = this;
		PopWindow.ShowDialog();
	}
	/// <summary>
	/// OK commits only if the visible list has a selection. Otherwise it shows NoFunction and the
	/// dialog stays open. ButtonOKCancel is set before Close so it carries the result.
	/// </summary>
	private void OK_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		Mouse.OverrideCursor = Cursors.Arrow;
		switch (Type.SelectedIndex) {
				case 0:
				if (Function.SelectedIndex >= 0) {
					MainPage.Define.ButtonOKCancel = true;
					MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/Resources/Mbtm_d.png", UriKind.Absolute), Color11);
					FunctionS();
					Close();
				} else {
					MainPage.Language.MessageText = MainPage.Language.NoFunction;
					openpop();
				}
				break;
				case 1:
				if (Function_1.SelectedIndex >= 0) {
					MainPage.Define.ButtonOKCancel = true;
					MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/Resources/Mbtm_d.png", UriKind.Absolute), Color11);
					FunctionS();
					Close();
				} else {
					MainPage.Language.MessageText = MainPage.Language.NoFunction;
					openpop();
				}
				break;
				case 2:
				if (Function_2.SelectedIndex >= 0) {
					MainPage.Define.ButtonOKCancel = true;
					MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/Resources/Mbtm_d.png", UriKind.Absolute), Color11);
					FunctionS();
					Close();
				} else {
					MainPage.Language.MessageText = MainPage.Language.NoFunction;
					openpop();
				}
				break;
				case 3:
				if (Function_3.SelectedIndex >= 0) {
					MainPage.Define.ButtonOKCancel = true;
					MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/Resources/Mbtm_d.png", UriKind.Absolute), Color11);
					FunctionS();
					Close();
				} else {
					MainPage.Language.MessageText = MainPage.Language.NoFunction;
					openpop();
				}
					break;
				case 4:
				if (KeyboardL.Content.ToString() != "") {
					// KA becomes an 8-character binary string: four zero bits, then Win, Alt,
					// Shift and Ctrl. For example, Ctrl+Shift gives "00000011" = 3, and Win+Alt
					// gives "00001100" = 12.
					string KA = "0000";
					byte[] KD = new byte[5];
					if (win) {
						KA += "1";
					} else {
						KA += "0";
					}
					if (alt) {
						KA += "1";
					} else {
						KA += "0";
					}
					if (shift) {
						KA += "1";
					} else {
						KA += "0";
					}
					if (ctrl) {
						KA += "1";
					} else {
						KA += "0";
					}
					// Type 2 is the same record type the Windows-shortcut entries use, with the
					// modifier byte in [1] and the key byte in [2]. Bytes [3] and [4] stay zero.
					KD[0] = 2;
					KD[1] = Convert.ToByte(KA, 2);
					KD[2] = MainPage.Macro.GetKeyScanCode(KName, "Press");
					// The keyboard path writes its record directly and bypasses FunctionS, so
					// CheckLeftButton does not run for it.
					SaveKey(KD);
					MainPage.Define.ButtonOKCancel = true;
					MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/Resources/Mbtm_d.png", UriKind.Absolute), Color11);
					Close();
				} else {
					MainPage.Language.MessageText = MainPage.Language.NoFunction;
					openpop();
				}
				break;
		}
	}
	
	private void Cancel_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		e.Handled = true;
	}
	private void Cancel_MouseEnter(object sender, MouseEventArgs e)
	{
		Mouse.OverrideCursor = Cursors.Hand;//改變鼠標指針的類型
		MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/Resources/Mbtm_o.png", UriKind.Absolute), Color10);
	}
	private void Cancel_MouseLeave(object sender, MouseEventArgs e)
	{
		Mouse.OverrideCursor = Cursors.Arrow;//改變鼠標指針的類型
		MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/Resources/Mbtm_n.png", UriKind.Absolute), Color9);	
	}
	private void Cancel_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/Resources/Mbtm_d.png", UriKind.Absolute), Color11);
	}
	private void Cancel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		Mouse.OverrideCursor = Cursors.Arrow;
		MainPage.Define.ButtonOKCancel = false;
		MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/Resources/Mbtm_d.png", UriKind.Absolute), Color11);
		Close();
	}
	/// <summary>
	/// Every type change resets the previous state: it hides and disables all lists, unregisters
	/// raw input, and clears the captured combination and modifier flags. Raw keyboard input is
	/// registered again only for the keyboard type.
	/// </summary>
	private void Type_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
	{
		Function.Visibility = Visibility.Hidden;
		Function_1.Visibility = Visibility.Hidden;
		Function_2.Visibility = Visibility.Hidden;
		Function_3.Visibility = Visibility.Hidden;
		KeyboardL.Visibility = Visibility.Hidden;
		Function.IsEnabled = false;
		Function_1.IsEnabled = false;
		Function_2.IsEnabled = false;
		Function_3.IsEnabled = false;
		KeyboardL.IsEnabled = false;
		MainPage.Functions.unRegRawInput(IntPtr.Zero);
		OK.IsEnabled = true;
		KeyboardL.Content = "";
		ctrl = false;
		shift = false;
		win = false;
		alt = false;
		switch (Type.SelectedIndex) {
				case 0:
				MainPage.LabelSet.BackGround(Type, new Uri("pack://application:,,,/Resources/mouse_n.png", UriKind.Absolute));
				Function.Visibility = Visibility.Visible;
				Function.IsEnabled = true;			
				XX = Function;
				break;
				case 1:
				MainPage.LabelSet.BackGround(Type, new Uri("pack://application:,,,/Resources/windows_n.png", UriKind.Absolute));
				Function_1.Visibility = Visibility.Visible;
				Function_1.IsEnabled = true;	
				XX = Function_1;
				break;
				case 2:
				MainPage.LabelSet.BackGround(Type, new Uri("pack://application:,,,/Resources/media_n.png", UriKind.Absolute));
				Function_2.Visibility = Visibility.Visible;
				Function_2.IsEnabled = true;	
				XX = Function_2;
				break;
				case 3:
				MainPage.LabelSet.BackGround(Type, new Uri("pack://application:,,,/Resources/macros_n.png", UriKind.Absolute));
				// Wlog lets ListMacro offer macro recording once when the folder has no macros.
				Wlog = true;
				ListMacro();
				Function_3.Visibility = Visibility.Visible;
				Function_3.IsEnabled = true;
				XX = Function_3;
				break;
				case 4:
				MainPage.LabelSet.BackGround(Type, new Uri("pack://application:,,,/OBSALIX;component/Resources/keyboard_n.png", UriKind.Absolute));
				IntPtr hwnd2 = new WindowInteropHelper(this).Handle;
				MainPage.Functions.RegRawInput3(hwnd2);
				KeyboardL.Visibility = Visibility.Visible;
				KeyboardL.IsEnabled = true;
				break;
		}
	}
	/// <summary>
	/// Writes the five-byte record into the ProfileData slot for the button named in
	/// MainPage.Language.ButtonName. Slot starts are Text016 at 23, Text017 at 28, Text019 and
	/// Text021 at 33, Text020 at 38, Text018 and Text022 at 43, and Text023 at 48. Any other name
	/// writes nothing. Data must hold at least five bytes.
	/// </summary>
	private void SaveKey(byte[] Data)
	{
		if (MainPage.Language.ButtonName == MainPage.Language.Text016) {
			EEPROM.EEPROMAddress.ProfileData[23] = Data[0];
			EEPROM.EEPROMAddress.ProfileData[24] = Data[1];
			EEPROM.EEPROMAddress.ProfileData[25] = Data[2];
			EEPROM.EEPROMAddress.ProfileData[26] = Data[3];
			EEPROM.EEPROMAddress.ProfileData[27] = Data[4];
		} else if (MainPage.Language.ButtonName == MainPage.Language.Text017) {
			EEPROM.EEPROMAddress.ProfileData[28] = Data[0];
			EEPROM.EEPROMAddress.ProfileData[29] = Data[1];
			EEPROM.EEPROMAddress.ProfileData[30] = Data[2];
			EEPROM.EEPROMAddress.ProfileData[31] = Data[3];
			EEPROM.EEPROMAddress.ProfileData[32] = Data[4];
		} else if (MainPage.Language.ButtonName == MainPage.Language.Text020) {
			EEPROM.EEPROMAddress.ProfileData[38] = Data[0];
			EEPROM.EEPROMAddress.ProfileData[39] = Data[1];
			EEPROM.EEPROMAddress.ProfileData[40] = Data[2];
			EEPROM.EEPROMAddress.ProfileData[41] = Data[3];
			EEPROM.EEPROMAddress.ProfileData[42] = Data[4];
		} else if (MainPage.Language.ButtonName == MainPage.Language.Text019) {
			EEPROM.EEPROMAddress.ProfileData[33] = Data[0];
			EEPROM.EEPROMAddress.ProfileData[34] = Data[1];
			EEPROM.EEPROMAddress.ProfileData[35] = Data[2];
			EEPROM.EEPROMAddress.ProfileData[36] = Data[3];
			EEPROM.EEPROMAddress.ProfileData[37] = Data[4];
		} else if (MainPage.Language.ButtonName == MainPage.Language.Text018) {
			EEPROM.EEPROMAddress.ProfileData[43] = Data[0];
			EEPROM.EEPROMAddress.ProfileData[44] = Data[1];
			EEPROM.EEPROMAddress.ProfileData[45] = Data[2];
			EEPROM.EEPROMAddress.ProfileData[46] = Data[3];
			EEPROM.EEPROMAddress.ProfileData[47] = Data[4];
		} else if (MainPage.Language.ButtonName == MainPage.Language.Text021) {
			EEPROM.EEPROMAddress.ProfileData[33] = Data[0];
			EEPROM.EEPROMAddress.ProfileData[34] = Data[1];
			EEPROM.EEPROMAddress.ProfileData[35] = Data[2];
			EEPROM.EEPROMAddress.ProfileData[36] = Data[3];
			EEPROM.EEPROMAddress.ProfileData[37] = Data[4];
		} else if (MainPage.Language.ButtonName == MainPage.Language.Text022) {
			EEPROM.EEPROMAddress.ProfileData[43] = Data[0];
			EEPROM.EEPROMAddress.ProfileData[44] = Data[1];
			EEPROM.EEPROMAddress.ProfileData[45] = Data[2];
			EEPROM.EEPROMAddress.ProfileData[46] = Data[3];
			EEPROM.EEPROMAddress.ProfileData[47] = Data[4];
		} else if (MainPage.Language.ButtonName == MainPage.Language.Text023) {
			EEPROM.EEPROMAddress.ProfileData[48] = Data[0];
			EEPROM.EEPROMAddress.ProfileData[49] = Data[1];
			EEPROM.EEPROMAddress.ProfileData[50] = Data[2];
			EEPROM.EEPROMAddress.ProfileData[51] = Data[3];
			EEPROM.EEPROMAddress.ProfileData[52] = Data[4];
		}
	}
	/// <summary>
	/// Returns true when no button slot starts with the Left Click record (1, 1). In that case it
	/// warns and reselects Left Click for this button so the caller can save it. The slots checked
	/// start at 23, 28, 33, 38, 43, 48, 53 and 58.
	/// </summary>
	private bool CheckLeftButton()
	{
		if (EEPROM.EEPROMAddress.ProfileData[23] != 1 || EEPROM.EEPROMAddress.ProfileData[24] != 1) {
			if (EEPROM.EEPROMAddress.ProfileData[28] != 1 || EEPROM.EEPROMAddress.ProfileData[29] != 1) {
				if (EEPROM.EEPROMAddress.ProfileData[43] != 1 || EEPROM.EEPROMAddress.ProfileData[44] != 1) {
					if (EEPROM.EEPROMAddress.ProfileData[38] != 1 || EEPROM.EEPROMAddress.ProfileData[39] != 1) {
						if (EEPROM.EEPROMAddress.ProfileData[53] != 1 || EEPROM.EEPROMAddress.ProfileData[54] != 1) {
						if (EEPROM.EEPROMAddress.ProfileData[33] != 1 || EEPROM.EEPROMAddress.ProfileData[34] != 1) {
						if (EEPROM.EEPROMAddress.ProfileData[58] != 1 || EEPROM.EEPROMAddress.ProfileData[59] != 1) {
						if (EEPROM.EEPROMAddress.ProfileData[48] != 1 || EEPROM.EEPROMAddress.ProfileData[49] != 1) {
							MainPage.Language.MessageText = MainPage.Language.NoLeftKey;
							openpop();
							// Going through -1 makes each SelectionChanged fire even if the index
							// was already 0. Type_SelectionChanged then shows the mouse list
							// again, and XX points back at Function with Left Click selected.
							Type.SelectedIndex = -1;
							Type.SelectedIndex = 0;
							Function.SelectedIndex = -1;
							Function.SelectedIndex = 0;
							return true;
						} else {
							return false;
						}
						} else {
							return false;
						}
						} else {
							return false;
					}
						} else {
						return false;
						}
					} else {
						return false;
					}
				} else {
					return false;
				}
			} else {
				return false;
			}
		} else {
			return false;
		}
	}
	/// <summary>
	/// Rebuilds the macro list from every *.mac file under MacroFolder, subfolders included.
	/// Directory.GetFiles throws if the folder does not exist.
	/// </summary>
	private void ListMacro()
	{
		Function_3.Items.Clear();
		ProfileFilePath = Directory.GetFiles(MacroFolder,"*.mac",SearchOption.AllDirectories);
		for (int i=0; i<ProfileFilePath.Length;i++) {
			ComboBoxItem CoB = new ComboBoxItem();
			ImageBrush IB = new ImageBrush();
			CoB.Style = (Style)this.TryFindResource("BRIVERIAComboBoxItem1");
			CoB.Margin = new Thickness(1,1,0,0);
			CoB.Width = 178;
			CoB.Height = 24;
			IB.ImageSource =  new BitmapImage(new Uri("pack://application:,,,/Resources/list_bg.png",UriKind.Absolute));
			CoB.Background = IB;
			CoB.Foreground = Color1;
			CoB.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
			CoB.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
			CoB.FontFamily = new System.Windows.Media.FontFamily(MainPage.Language.FontName);
			CoB.FontSize = 13.5;
			// The display name is the path relative to MacroFolder without ".mac". For example,
			// "...\Macro\fps\a.mac" becomes "fps\a". The full relative name goes in the tooltip.
			CoB.Content = MainPage.Functions.SmallerString(ProfileFilePath[i].Replace(@"\\",@"\").Replace(MacroFolder,"").Replace(".mac",""), 28);
			CoB.ToolTip = ProfileFilePath[i].Replace(@"\\",@"\").Replace(MacroFolder,"").Replace(".mac","");
			Function_3.Items.Add(CoB);
			CoB = null;
		}
		// When the first listing finds no macros, this opens the Macro window modally and lists
		// once more. Wlog is cleared first so the second pass cannot reopen it.
		if (Wlog && ProfileFilePath.Length ==0) {
			PopWindow = null;
			PopWindow = new Macro();
			PopWindow.ShowDialog();
			Wlog = false;
			ListMacro();
		}
	}
	/// <summary>
	/// Saves the record for the entry selected in the list that last raised SelectionChanged.
	/// Entries are identified by their display text, not their position.
	/// </summary>
	private void FunctionS()
	{
		// XX holds the list shown for the type, or the sender of a later
		// Function_SelectionChanged. SelectedValue is the ComboBoxItem itself because no
		// SelectedValuePath is set.
		ComboBox CoX = (ComboBox)XX;
		ComboBoxItem CoI = (ComboBoxItem)CoX.SelectedValue;
		switch (Type.SelectedIndex) {
				case 0:
				if (CoI.Content.ToString() == MainPage.Language.KeyFunction2_1) {
					// Mouse buttons use type 1 with one bit in [1]: 1, 2, 4, 8 and 16 for Left,
					// Right, Scroll, Backward and Forward.
					byte[] Cmd = new byte[5];
					Cmd[0] = 1;
					Cmd[1] = 1;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction2_2) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 1;
					Cmd[1] = 2;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction2_3) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 1;
					Cmd[1] = 4;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction2_4) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 1;
					Cmd[1] = 8;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction2_5) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 1;
					Cmd[1] = 16;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction12_1) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 11;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction1_1) {
					byte[] Cmd = new byte[5];
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction1_2) {
					byte[] Cmd = new byte[5];
					Cmd[1] = 1;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction5_1) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 4;
					Cmd[1] = 1;
					Cmd[2] = 2;
					Cmd[3] = 3;
					Cmd[4] = 3;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction8) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 7;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction9) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 8;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction22) {
					byte[] Cmd = new byte[5];
					// 255 marks a disabled button.
					Cmd[0] = 255;
					SaveKey(Cmd);
				}
				break;
				case 1:
				if (CoI.Content.ToString() == MainPage.Language.KeyFunction25) {
					byte[] Cmd = new byte[5];
					// [1] uses the same modifier bit layout as KA in the keyboard path: Ctrl 1,
					// Shift 2, Alt 4, Win 8.
					Cmd[0] = 2;
					Cmd[1] = 4;
					Cmd[2] = 61;
					Cmd[3] = 0;
					Cmd[4] = 0;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction26) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 2;
					Cmd[1] = 8;
					Cmd[2] = 7;
					Cmd[3] = 0;
					Cmd[4] = 0;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction27) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 2;
					Cmd[1] = 8;
					Cmd[2] = 81;
					Cmd[3] = 0;
					Cmd[4] = 0;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction28) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 2;
					Cmd[1] = 1;
					Cmd[2] = 27;
					Cmd[3] = 0;
					Cmd[4] = 0;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction29) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 2;
					Cmd[1] = 1;
					Cmd[2] = 6;
					Cmd[3] = 0;
					Cmd[4] = 0;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction30) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 2;
					Cmd[1] = 1;
					Cmd[2] = 25;
					Cmd[3] = 0;
					Cmd[4] = 0;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction31) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 2;
					Cmd[1] = 1;
					Cmd[2] = 29;
					Cmd[3] = 0;
					Cmd[4] = 0;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction32) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 255;
					SaveKey(Cmd);
				}
				break;
				case 2:
				if (CoI.Content.ToString() == MainPage.Language.KeyFunction33) {
					byte[] Cmd = new byte[5];
					// Media entries use type 3 with the code in [1]; some also set [2].
					Cmd[0] = 3;
					Cmd[1] = 233;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction34) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 3;
					Cmd[1] = 234;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction35) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 3;
					Cmd[1] = 226;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction36) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 255;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction37) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 255;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction38) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 255;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction39) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 255;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction40) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 3;
					Cmd[1] = 205;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction41) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 3;
					Cmd[1] = 182;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction42) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 3;
					Cmd[1] = 181;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction43) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 3;
					Cmd[1] = 146;
					Cmd[2] = 1;
					Cmd[3] = 0;
					Cmd[4] = 0;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction44) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 3;
					Cmd[1] = 148;
					Cmd[2] = 1;
					Cmd[3] = 0;
					Cmd[4] = 0;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction45) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 3;
					Cmd[1] = 35;
					Cmd[2] = 2;
					Cmd[3] = 0;
					Cmd[4] = 0;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction46) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 3;
					Cmd[1] = 138;
					Cmd[2] = 1;
					Cmd[3] = 0;
					Cmd[4] = 0;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction47) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 3;
					Cmd[1] = 131;
					Cmd[2] = 1;
					Cmd[3] = 0;
					Cmd[4] = 0;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction48) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 3;
					Cmd[1] = 176;
					SaveKey(Cmd);
				} else if (CoI.Content.ToString() == MainPage.Language.KeyFunction49) {
					byte[] Cmd = new byte[5];
					Cmd[0] = 3;
					Cmd[1] = 183;
					SaveKey(Cmd);
				}
				break;
				case 3:
				if (CoI != null) {
					byte[] Cmd = new byte[5];
					// SaveKey runs before the file is checked. A file rejected for its size
					// therefore still leaves type 6 in the slot, while the macro buffer keeps its
					// previous contents and CheckLeftButton is skipped.
					Cmd[0] = 6;
					SaveKey(Cmd);
					FileStream Fs = new FileStream(MacroFolder+CoI.ToolTip+".mac", FileMode.Open);
					byte[] ba = new byte[Fs.Length];
					BinaryReader br = new BinaryReader(Fs);
					try {
					// Macro files must be exactly 512 bytes. The return inside try still runs the
					// finally block, and disposing the reader closes the FileStream.
					if (Fs.Length != 512) {
						MainPage.Language.MessageText = MainPage.Language.Text051;
						openpop();
						return;
					}
					for(int f = 0; f<Fs.Length; f++) {
						ba[f] = br.ReadByte();
					}
					br.Close();
					} finally {
					if (br != null) ((IDisposable)br).Dispose();
					}
					// Chooses the macro buffer by the same button names as SaveKey. Text019 and
					// Text021 both fill Macro3; Text018 and Text022 (slot 43) both fill Macro5.
					if (MainPage.Language.ButtonName == MainPage.Language.Text016) {
						for(int f = 0; f<ba.Length; f++) {
							EEPROM.EEPROMAddress.Macro1[f] = ba[f];
						}
					} else if (MainPage.Language.ButtonName == MainPage.Language.Text017) {
						for(int f = 0; f<ba.Length; f++) {
							EEPROM.EEPROMAddress.Macro2[f] = ba[f];
						}
					} else if (MainPage.Language.ButtonName == MainPage.Language.Text018) {
						for(int f = 0; f<ba.Length; f++) {
							EEPROM.EEPROMAddress.Macro5[f] = ba[f];
						}
					} else if (MainPage.Language.ButtonName == MainPage.Language.Text019) {
						for(int f = 0; f<ba.Length; f++) {
							EEPROM.EEPROMAddress.Macro3[f] = ba[f];
						}
					} else if (MainPage.Language.ButtonName == MainPage.Language.Text020) {
						for(int f = 0; f<ba.Length; f++) {
							EEPROM.EEPROMAddress.Macro4[f] = ba[f];
						}
					} else if (MainPage.Language.ButtonName == MainPage.Language.Text021) {
						for(int f = 0; f<ba.Length; f++) {
							EEPROM.EEPROMAddress.Macro3[f] = ba[f];
						}
					} else if (MainPage.Language.ButtonName == MainPage.Language.Text022) {
						for(int f = 0; f<ba.Length; f++) {
							EEPROM.EEPROMAddress.Macro5[f] = ba[f];
						}
					} else if (MainPage.Language.ButtonName == MainPage.Language.Text023) {
						for(int f = 0; f<ba.Length; f++) {
							EEPROM.EEPROMAddress.Macro6[f] = ba[f];
						}
					}
				}
				break;
		}
		// If CheckLeftButton reselected Left Click, run again to save it for this button. That
		// save makes the next check return false, which ends the recursion.
		if(CheckLeftButton()) {
			FunctionS();
		}
	}
	object XX;
	/// <summary>
	/// Any pick in any function list enables OK and makes that list the one FunctionS reads.
	/// </summary>
	private void Function_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
	{
		OK.IsEnabled = true;
		XX = sender;
	}
	private void ButtonAssigment_P_MouseLeave(object sender, MouseEventArgs e)
	{
	}
	private void ButtonAssigment_P_LostFocus(object sender, RoutedEventArgs e)
	{
		Topmost = false;
	}
	private void ButtonAssigment_P_Closing(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Closes a popup still open when this dialog closes. Only the most recently created popup
		// is referenced.
		if (PopWindow != null) {
			PopWindow.Close();
		}
	}
	private void Arrow_MouseEnter(object sender, MouseEventArgs e)
	{
		Mouse.OverrideCursor = Cursors.Hand;//改變鼠標指針的類型
	}
	private void Arrow_B_MouseLeave(object sender, MouseEventArgs e)
	{
		Mouse.OverrideCursor = Cursors.Arrow;//改變鼠標指針的類型
	}
	bool bw = false;
	bool ctrl = false;
	bool shift = false;
	bool alt = false;
	bool win;
	/// <summary>
	/// Returns true for any event on a Ctrl, Shift, Alt or Win key (the BE0/BE4 to BE3/BE7 pairs),
	/// so WndProc does nothing more with modifiers. On a press it also sets the flag and rebuilds
	/// the label from all set flags in the order Ctrl+Shift+Alt+Win. That drops any earlier
	/// non-modifier key and clears KName. Flags are not cleared on release.
	/// </summary>
	private bool checkmodifykey() {
		bool isModifier =false;
		if (KeyData.Action == MainPage.Language.S75) {
			if (KeyData.Button == MainPage.Language.BE0[0] || KeyData.Button == MainPage.Language.BE4[0]) {
				ctrl = true;
				isModifier = true;
			}
			if (KeyData.Button == MainPage.Language.BE1[0] || KeyData.Button == MainPage.Language.BE5[0]) {
				shift = true;
				isModifier = true;
			}
			if (KeyData.Button == MainPage.Language.BE2[0] || KeyData.Button == MainPage.Language.BE6[0]) {
				alt = true;
				isModifier = true;
			}
			if (KeyData.Button == MainPage.Language.BE3[0] || KeyData.Button == MainPage.Language.BE7[0]) {
				win = true;
				isModifier = true;
			}
			KeyboardL.Content = "";
			KName = "";
			if (ctrl) {
				KeyboardL.Content = "Ctrl";
			}
			if (shift) {
				if (KeyboardL.Content.ToString() == "" || KeyboardL.Content.ToString() == "Shift") {
					KeyboardL.Content = "Shift";
				} else {
					KeyboardL.Content += "+Shift";
				}
			}
			if (alt) {
				if (KeyboardL.Content.ToString() == "" || KeyboardL.Content.ToString() == "Alt") {
					KeyboardL.Content = "Alt";
				} else {
					KeyboardL.Content += "+Alt";
				}
			}
			if (win) {
				if (KeyboardL.Content.ToString() == "" || KeyboardL.Content.ToString() == "Win") {
					KeyboardL.Content = "Win";
				} else {
					KeyboardL.Content += "+Win";
				}	
			}
		} else {
		if (KeyData.Button == MainPage.Language.BE0[0] || KeyData.Button == MainPage.Language.BE4[0]) {
			isModifier = true;
		}
		if (KeyData.Button == MainPage.Language.BE1[0] || KeyData.Button == MainPage.Language.BE5[0]) {
			isModifier = true;
		}
		if (KeyData.Button == MainPage.Language.BE2[0] || KeyData.Button == MainPage.Language.BE6[0]) {
			isModifier = true;
		}
		if (KeyData.Button == MainPage.Language.BE3[0] || KeyData.Button == MainPage.Language.BE7[0]) {
			isModifier = true;
		}
		}
		return isModifier;
	}
	/// <summary>
	/// WM_INPUT arrives here after Type_SelectionChanged registers raw input for the keyboard type.
	/// Any such input enables OK.
	/// </summary>
	private IntPtr WndProc(IntPtr hwnd, int Msg, IntPtr wParam, IntPtr lParam, ref bool handled)
	{
		if (Msg == 0x00FF) {// WM_INPUT
			OK.IsEnabled = true;
			KeyData = MainPage.Macro.RecordMacro(hwnd,Msg,wParam,lParam);
			if (checkmodifykey()) {
			} else {
			// bw is set by a key release (S76). With no modifier flag set, the first press after a
			// release replaces the label rather than appending to it.
			if (bw && KeyData.Action == MainPage.Language.S75 && !alt && !ctrl && !shift && !win) {
				KeyboardL.Content = "";
			}
			// The first non-modifier press after a release also clears all modifier flags, so they
			// no longer count toward the saved modifier byte.
			if (bw && KeyData.Action == MainPage.Language.S75) {
				bw =false;
				alt = false;
				ctrl = false;
				shift = false;
				win = false;
			}
			// S75 is a press: the key name starts or extends the label, and KName keeps only the
			// latest key.
			if (KeyData.Action == MainPage.Language.S75 && KeyboardL.Content.ToString() == "") {
				KeyboardL.Content = KeyData.Button;
				KName = KeyData.Button;
			}else if (KeyData.Action == MainPage.Language.S75 && KeyboardL.Content.ToString() != "") {
				KeyboardL.Content += "+"+ KeyData.Button;
				KName = KeyData.Button;
			} else if (KeyData.Action == MainPage.Language.S76) {
				bw = true;
			}
			}
		}
		// Returns zero without setting handled, so WPF still processes the message.
		return IntPtr.Zero;
	}
	/// <summary>
	/// Every key-down reaching the window is marked handled. Capture for the keyboard type goes
	/// through WM_INPUT, not these events.
	/// </summary>
	private void ButtonAssigment_P_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt) {
			e.Handled = true;
		}
		if (e.SystemKey == Key.Space) {
			e.Handled = true;
		}
		e.Handled = true;
	}
	/// <summary>
	/// Sets every visible text from MainPage.Language. The item contents set here are the values
	/// FunctionS and Loaded compare against.
	/// </summary>
	private void PathUIString()
	{
		KeyboardF.Content = MainPage.Language.Text132;
		MouseButtons.Content = MainPage.Language.Text011;
		Windows_Shortcuts.Content = MainPage.Language.Text014;
		Multimedia.Content = MainPage.Language.Text100;
		Macro.Content = MainPage.Language.Text005;
		Close_Apps.Content = MainPage.Language.KeyFunction25;
		Show_Desktop.Content = MainPage.Language.KeyFunction26;
		Cut.Content = MainPage.Language.KeyFunction28;
		Copy.Content = MainPage.Language.KeyFunction29;
		Paste.Content = MainPage.Language.KeyFunction30;
		Undo.Content = MainPage.Language.KeyFunction31;
		Volume_Up.Content = MainPage.Language.KeyFunction33;
		Volume_Down.Content = MainPage.Language.KeyFunction34;
		Mute.Content = MainPage.Language.KeyFunction35;
		Play__Pause.Content = MainPage.Language.KeyFunction40;
		Previous_Track.Content = MainPage.Language.KeyFunction41;
		Next_Track.Content = MainPage.Language.KeyFunction42;
		Stop.Content = MainPage.Language.KeyFunction49;
		Left_Click.Content = MainPage.Language.KeyFunction2_1;
		Right_Click.Content = MainPage.Language.KeyFunction2_2;
		Scroll_Click.Content = MainPage.Language.KeyFunction2_3;
		Backward.Content = MainPage.Language.KeyFunction2_4;
		Forward.Content = MainPage.Language.KeyFunction2_5;
		Sensitivity.Content = MainPage.Language.KeyFunction12_1;
		Double_Click.Content = MainPage.Language.KeyFunction5_1;
		Scroll_Up.Content = MainPage.Language.KeyFunction1_1;
		Scroll_Down.Content = MainPage.Language.KeyFunction1_2;
		Scroll_Left.Content = MainPage.Language.KeyFunction8;
		Scroll_Right.Content = MainPage.Language.KeyFunction9;
		Disable.Content = MainPage.Language.KeyFunction22;
	}
}
}
