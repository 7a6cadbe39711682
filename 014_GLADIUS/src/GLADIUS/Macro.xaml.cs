using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GLADIUS.共用視窗;
using GLADIUS.Properties;
using MainPage;
using Microsoft.Win32;

namespace GLADIUS
{
	public partial class Macro : Window
	{
		/// <summary>
		/// Shows a modal message owned by this window. Every caller sets Language.MessageText just
		/// before.
		/// </summary>
		private void openpop()
		{
			PopWindow = null;
			PopWindow = new PopMessage();
			PopWindow.Owner = this;
			PopWindow.ShowDialog();
		}

		private void openpop2()
		{
			PopWindow = null;
			PopWindow = new PopMessage2();
			PopWindow.Owner = this;
			PopWindow.ShowDialog();
		}

		private Point WindowMouseXY = new Point(0.0, 0.0);

		private OpenFileDialog OpenFolder = new OpenFileDialog();

		private MainPage.Macro.Macrox KeyData = new MainPage.Macro.Macrox();

		private ArrayList MacroData = new ArrayList();

		private RadioButton RePListBoxItem;

		private string MacroFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BRIVERIA\\ELVAVEL\\ELVAVEL Armoury\\OBSALIX\\Macro\\";

		private bool mouseisincom;

		private int filecount;

		private bool RecordON;

		private int ChangeLine;

		private int df;

		private TextBox Rename = new TextBox();

		private TextBox PRename = new TextBox();

		private ContextMenu MacroRightMenu = new ContextMenu();

		private Window MacroPage = new MacroSettingPage(0.0, 0.0);

		private Window PopWindow = new PopMessage();

		private SolidColorBrush Color1 = new SolidColorBrush(Color.FromRgb(141, 141, 141));

		private SolidColorBrush Color2 = new SolidColorBrush(Color.FromRgb(198, 198, 198));

		private SolidColorBrush Color3 = new SolidColorBrush(Colors.White);

		private SolidColorBrush Color4 = new SolidColorBrush(Color.FromRgb(102, 18, 13));

		private SolidColorBrush Color5 = new SolidColorBrush(Color.FromRgb(212, 48, 39));

		private SolidColorBrush Color6 = new SolidColorBrush(Color.FromRgb(212, 48, 39));

		private SolidColorBrush Color7 = new SolidColorBrush(Color.FromRgb(210, 210, 210));

		private SolidColorBrush Color8 = new SolidColorBrush(Color.FromRgb(57, 57, 57));

		private SolidColorBrush Color9 = new SolidColorBrush(Color.FromRgb(184, 48, 39));

		private SolidColorBrush Color10 = new SolidColorBrush(Color.FromRgb(223, 51, 39));

		private SolidColorBrush Color11 = new SolidColorBrush(Color.FromRgb(142, 19, 11));

		private SolidColorBrush Color12 = new SolidColorBrush(Color.FromRgb(64, 11, 7));

		private bool MouseInButton;

		private int Temp;

		private Matrix m;

		private string[] ProfileFilePath;

		private TextBox MacroReCommand;

		private Label A;

		public Macro()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Rebuilds the file list from every .mac file under MacroFolder, subfolders included. The
		/// ToolTip holds the path relative to MacroFolder without ".mac" (for example "sub\name"),
		/// and other methods build file paths from it. Content is only a shortened display copy.
		/// </summary>
		private void ListMacro()
		{
			this.GList.Children.Clear();
			this.ProfileFilePath = Directory.GetFiles(this.MacroFolder, "*.mac", SearchOption.AllDirectories);
			for (int i = 0; i < this.ProfileFilePath.Length; i++)
			{
				RadioButton radioButton = new RadioButton();
				ImageBrush imageBrush = new ImageBrush();
				imageBrush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resources/list_bg.png", UriKind.Absolute));
				radioButton.Background = imageBrush;
				radioButton.Width = 156.0;
				radioButton.Height = 38.0;
				// Entries stack 38 pixels apart from y = 5; the third entry (i = 2) sits at 81.
				radioButton.Margin = new Thickness(2.0, (double)(5 + i * 38), 0.0, 0.0);
				radioButton.Padding = new Thickness(19.0, 12.0, 0.0, 0.0);
				radioButton.Foreground = this.Color7;
				radioButton.VerticalAlignment = VerticalAlignment.Top;
				radioButton.HorizontalAlignment = HorizontalAlignment.Left;
				radioButton.FontFamily = new FontFamily(MainPage.Language.FontName);
				radioButton.FontSize = 13.5;
				radioButton.Content = Functions.SmallerString(this.ProfileFilePath[i].Replace("\\\\", "\\").Replace(this.MacroFolder, "").Replace(".mac", ""), 28);
				radioButton.ToolTip = this.ProfileFilePath[i].Replace("\\\\", "\\").Replace(this.MacroFolder, "").Replace(".mac", "");
				radioButton.Style = (Style)this.TryFindResource("BRIVERIARadioButton2");
				radioButton.Checked += new RoutedEventHandler(this.ListRadio_Checked);
				radioButton.Unchecked += new RoutedEventHandler(this.LightBR_RADIO_Unchecked);
				radioButton.MouseEnter += new MouseEventHandler(this.LightBR_RADIO_MouseEnter);
				radioButton.MouseLeave += new MouseEventHandler(this.LightBR_RADIO_MouseLeave);
				radioButton.MouseDoubleClick += new MouseButtonEventHandler(this.ListMDC_MouseDoubleClick);
				this.GList.Children.Add(radioButton);
				radioButton = null;
			}
			if (this.GList.Children.Count == 0)
			{
				this.MClear.IsEnabled = true;
				LabelSet.BackGround(this.MClear, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
				this.Reduction.IsEnabled = true;
				LabelSet.BackGround(this.Reduction, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
				this.Record.IsEnabled = true;
				this.Record.Content = MainPage.Language.Text086;
				LabelSet.BackGround(this.Record, new Uri("pack://application:,,,/Resources/record_n.png", UriKind.Absolute), this.Color7);
				return;
			}
			this.MClear.IsEnabled = true;
			LabelSet.BackGround(this.MClear, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
			this.Reduction.IsEnabled = true;
			LabelSet.BackGround(this.Reduction, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
			this.Record.IsEnabled = true;
			this.Record.Content = MainPage.Language.Text086;
			LabelSet.BackGround(this.Record, new Uri("pack://application:,,,/Resources/record_n.png", UriKind.Absolute), this.Color7);
		}

		/// <summary>
		/// Re-encodes the on-screen list into MacroData and returns the byte count. Steps are told
		/// apart only by their background image name ("down", "up", "time"), and connectors by the
		/// name "TAB". Every child is cast to Label, so the editing TextBox must be out of
		/// MacroList before this runs.
		/// </summary>
		private int CalMacroLength()
		{
			// After this call MacroData mirrors the list, and it is what gets saved.
			this.MacroData.Clear();
			for (int i = 0; i < this.MacroList.Children.Count; i++)
			{
				Label label = (Label)this.MacroList.Children[i];
				if (label == null)
				{
					return 0;
				}
				if (label.Name != "TAB")
				{
					ImageBrush imageBrush = (ImageBrush)label.Background;
					if (imageBrush.ImageSource.ToString().Contains("down"))
					{
						byte keyScanCode = MainPage.Macro.GetKeyScanCode(label.Content.ToString(), "Press");
						this.MacroData.Add(keyScanCode);
					}
					else if (imageBrush.ImageSource.ToString().Contains("up"))
					{
						byte keyScanCode2 = MainPage.Macro.GetKeyScanCode(label.Content.ToString(), "Release");
						this.MacroData.Add(keyScanCode2);
					}
					else if (imageBrush.ImageSource.ToString().Contains("time"))
					{
						// A delay label reads as the number followed by Language.Text101. The
						// suffix is stripped and the rest is parsed as base 10, so the label text
						// must keep that form.
						int i2 = Convert.ToInt32(label.Content.ToString().Replace(MainPage.Language.Text101, ""), 10);
						// Delays are stored as records of marker 1, low byte, high byte, with
						// value = low + high * 255 (base 255, not 256). Example: 1000 ms gives 1,
						// 235, 3, since 235 + 3 * 255 = 1000. Longer delays are split into several
						// records.
						do
						{
							if (i2 <= 65280)
							{
								this.MacroData.Add(1);
								this.MacroData.Add(i2 % 255);
								this.MacroData.Add(i2 / 255);
								i2 = 0;
							}
							else
							{
								// A full record holds 255 + 255 * 255 = 65280. Example: 70000
								// becomes 1, 255, 255 and then 1, 130, 18 for the remaining 4720.
								this.MacroData.Add(1);
								this.MacroData.Add(255);
								this.MacroData.Add(255);
								i2 -= 65280;
							}
						}
						while (i2 > 0);
					}
				}
			}
			return this.MacroData.Count;
		}

		/// <summary>
		/// Appends step labels and connectors for encoded data, continuing from the current
		/// ChangeLine. Callers that redraw clear MacroList and reset ChangeLine first. A null list
		/// shows nothing.
		/// </summary>
		private void ShowMacroData(ArrayList AData)
		{
			if (AData == null)
			{
				return;
			}
			string[] keyData = new string[2];
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			// AData is consumed from the front, and num3 is 0 again at the end of each pass. Every
			// branch must remove at least one item, or the loop never ends. Callers pass a copy
			// because the list is emptied.
			while (AData.Count > 0)
			{
				// Values of 4 and above are key codes; 1 starts a delay record.
				if (Convert.ToByte(AData[num3]) >= 4)
				{
					keyData = MainPage.Macro.GetKeyData(Convert.ToByte(AData[num3]));
					if (keyData[0] != "")
					{
						AData.RemoveAt(0);
						if (num2 == 0)
						{
							this.KeyData.Button = keyData[0];
							this.KeyData.Action = keyData[1];
							Label label = new Label();
							label.Content = this.KeyData.Button;
							label.Height = 32.0;
							label.Width = 130.0;
							label.HorizontalAlignment = HorizontalAlignment.Left;
							label.VerticalAlignment = VerticalAlignment.Top;
							label.Padding = new Thickness(36.0, 8.0, 0.0, 0.0);
							label.Name = "Function";
							label.ContextMenu = this.MacroRightMenu;
							label.MouseDoubleClick += new MouseButtonEventHandler(this.MacroEdit_MouseDown);
							if (this.KeyData.Action == "Press")
							{
								if (this.KeyData.Button == MainPage.Language.MainMenuItem2 || this.KeyData.Button == MainPage.Language.MainMenuItem3 || this.KeyData.Button == MainPage.Language.MainMenuItem4 || this.KeyData.Button == MainPage.Language.MainMenuItem5 || this.KeyData.Button == MainPage.Language.MainMenuItem6 || this.KeyData.Button == MainPage.Language.S85 || this.KeyData.Button == MainPage.Language.S100)
								{
									LabelSet.BackGround(label, new Uri("pack://application:,,,/Resources/mouse_down_n.png", UriKind.Absolute), this.Color1);
								}
								else
								{
									LabelSet.BackGround(label, new Uri("pack://application:,,,/Resources/keyb_down_n.png", UriKind.Absolute), this.Color1);
								}
							}
							else if (this.KeyData.Button == MainPage.Language.MainMenuItem2 || this.KeyData.Button == MainPage.Language.MainMenuItem3 || this.KeyData.Button == MainPage.Language.MainMenuItem4 || this.KeyData.Button == MainPage.Language.MainMenuItem5 || this.KeyData.Button == MainPage.Language.MainMenuItem6 || this.KeyData.Button == MainPage.Language.S100)
							{
								LabelSet.BackGround(label, new Uri("pack://application:,,,/Resources/mouse_up_n.png", UriKind.Absolute), this.Color1);
							}
							else if (this.KeyData.Button == MainPage.Language.S85)
							{
								LabelSet.BackGround(label, new Uri("pack://application:,,,/Resources/mouse_down_n.png", UriKind.Absolute), this.Color1);
							}
							else
							{
								LabelSet.BackGround(label, new Uri("pack://application:,,,/Resources/keyb_up_n.png", UriKind.Absolute), this.Color1);
							}
							label.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
							this.MacroList.Children.Add(label);
						}
						else
						{
							this.KeyData.Button = keyData[0];
							this.KeyData.Action = keyData[1];
							Label label2 = new Label();
							Label label3 = new Label();
							LabelSet.BackGround(label3, new Uri("pack://application:,,,/Resources/connect.png", UriKind.Absolute), this.Color1);
							label3.Height = 11.0;
							label3.Width = 15.0;
							label3.Name = "TAB";
							label3.HorizontalAlignment = HorizontalAlignment.Left;
							label3.VerticalAlignment = VerticalAlignment.Top;
							// Steps are 130 wide. The connector sits 137 right of the previous
							// step, and the next step 20 right of the connector, so steps are 157
							// apart. Example: a step at 15, its connector at 152, the next step at
							// 172.
							Label label4 = (Label)this.MacroList.Children[this.MacroList.Children.Count - 1];
							// The +10 moves the 11-high connector down toward the middle of the
							// 32-high step.
							label3.Margin = new Thickness(label4.Margin.Left + 137.0, (double)(this.ChangeLine * 35 + 10), 0.0, 0.0);
							this.MacroList.Children.Add(label3);
							// Every 8 children (steps and connectors together) fill a row. The
							// next row starts 35 pixels lower, and when df is 0 the next item
							// restarts at left 15.
							this.df = this.MacroList.Children.Count % 8;
							if (this.df == 0)
							{
								this.ChangeLine++;
							}
							if (this.KeyData.Action == "Press")
							{
								if (this.KeyData.Button == MainPage.Language.MainMenuItem2 || this.KeyData.Button == MainPage.Language.MainMenuItem3 || this.KeyData.Button == MainPage.Language.MainMenuItem4 || this.KeyData.Button == MainPage.Language.MainMenuItem5 || this.KeyData.Button == MainPage.Language.MainMenuItem6 || this.KeyData.Button == MainPage.Language.S85 || this.KeyData.Button == MainPage.Language.S100)
								{
									LabelSet.BackGround(label2, new Uri("pack://application:,,,/Resources/mouse_down_n.png", UriKind.Absolute), this.Color1);
								}
								else
								{
									LabelSet.BackGround(label2, new Uri("pack://application:,,,/Resources/keyb_down_n.png", UriKind.Absolute), this.Color1);
								}
							}
							else if (this.KeyData.Button == MainPage.Language.MainMenuItem2 || this.KeyData.Button == MainPage.Language.MainMenuItem3 || this.KeyData.Button == MainPage.Language.MainMenuItem4 || this.KeyData.Button == MainPage.Language.MainMenuItem5 || this.KeyData.Button == MainPage.Language.MainMenuItem6 || this.KeyData.Button == MainPage.Language.S85 || this.KeyData.Button == MainPage.Language.S100)
							{
								if (this.KeyData.Button == MainPage.Language.S85)
								{
									if (this.KeyData.Button == MainPage.Language.S85)
									{
										LabelSet.BackGround(label2, new Uri("pack://application:,,,/Resources/mouse_down_n.png", UriKind.Absolute), this.Color1);
									}
									else
									{
										LabelSet.BackGround(label2, new Uri("pack://application:,,,/Resources/mouse_up_n.png", UriKind.Absolute), this.Color1);
									}
								}
								else
								{
									LabelSet.BackGround(label2, new Uri("pack://application:,,,/Resources/mouse_up_n.png", UriKind.Absolute), this.Color1);
								}
							}
							else
							{
								LabelSet.BackGround(label2, new Uri("pack://application:,,,/Resources/keyb_up_n.png", UriKind.Absolute), this.Color1);
							}
							label2.Height = 32.0;
							label2.Width = 130.0;
							label2.HorizontalAlignment = HorizontalAlignment.Left;
							label2.VerticalAlignment = VerticalAlignment.Top;
							label2.Padding = new Thickness(36.0, 8.0, 0.0, 0.0);
							label2.Content = this.KeyData.Button;
							label2.Name = "Function";
							label2.ContextMenu = this.MacroRightMenu;
							label2.MouseDoubleClick += new MouseButtonEventHandler(this.MacroEdit_MouseDown);
							label4 = (Label)this.MacroList.Children[this.MacroList.Children.Count - 1];
							if (this.df == 0)
							{
								label2.Margin = new Thickness(15.0, (double)(this.ChangeLine * 35), 0.0, 0.0);
							}
							else
							{
								label2.Margin = new Thickness(label4.Margin.Left + 20.0, (double)(this.ChangeLine * 35), 0.0, 0.0);
							}
							this.MacroList.Children.Add(label2);
							this.df = this.MacroList.Children.Count % 8;
							if (this.df == 0)
							{
								this.ChangeLine++;
							}
							label2 = null;
							label3 = null;
							label4 = null;
						}
					}
					else
					{
						// Codes that GetKeyData gives no name for are dropped without adding a
						// step.
						AData.RemoveAt(0);
					}
				}
				else if (Convert.ToByte(AData[num3]) == 1)
				{
					// Consecutive delay records are summed into one step, so a long delay that was
					// split into several records shows again as a single label.
					num = 0;
					do
					{
						// This reverses the encoding in CalMacroLength: low + high * 255.
						num += Convert.ToByte(AData[num3 + 1]) + Convert.ToByte(AData[num3 + 2]) * 255;
						AData.RemoveAt(0);
						AData.RemoveAt(0);
						AData.RemoveAt(0);
					}
					while (AData.Count != 0 && Convert.ToByte(AData[num3]) == 1);
					this.KeyData.Delay = num.ToString();
					Label label5 = new Label();
					Label label6 = new Label();
					if (num2 != 0)
					{
						LabelSet.BackGround(label6, new Uri("pack://application:,,,/Resources/connect.png", UriKind.Absolute), this.Color1);
						label6.Height = 11.0;
						label6.Width = 15.0;
						label6.Name = "TAB";
						label6.HorizontalAlignment = HorizontalAlignment.Left;
						label6.VerticalAlignment = VerticalAlignment.Top;
						Label label4 = (Label)this.MacroList.Children[this.MacroList.Children.Count - 1];
						label6.Margin = new Thickness(label4.Margin.Left + 137.0, (double)(this.ChangeLine * 35 + 10), 0.0, 0.0);
						this.MacroList.Children.Add(label6);
						this.df = this.MacroList.Children.Count % 8;
						if (this.df == 0)
						{
							this.ChangeLine++;
						}
					}
					label5.Height = 32.0;
					label5.Width = 130.0;
					label5.Name = "Delay";
					label5.HorizontalAlignment = HorizontalAlignment.Left;
					label5.VerticalAlignment = VerticalAlignment.Top;
					label5.Padding = new Thickness(36.0, 8.0, 0.0, 0.0);
					label5.Content = this.KeyData.Delay + MainPage.Language.Text101;
					label5.ContextMenu = this.MacroRightMenu;
					label5.MouseDoubleClick += new MouseButtonEventHandler(this.MacroEdit_MouseDown);
					if (this.MacroList.Children.Count != 0)
					{
						Label label4 = (Label)this.MacroList.Children[this.MacroList.Children.Count - 1];
						if (this.df == 0)
						{
							label5.Margin = new Thickness(15.0, (double)(this.ChangeLine * 35), 0.0, 0.0);
						}
						else
						{
							label5.Margin = new Thickness(label4.Margin.Left + 20.0, (double)(this.ChangeLine * 35), 0.0, 0.0);
						}
					}
					else
					{
						label5.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
					}
					LabelSet.BackGround(label5, new Uri("pack://application:,,,/Resources/time_n.png", UriKind.Absolute), this.Color1);
					this.MacroList.Children.Add(label5);
					this.df = this.MacroList.Children.Count % 8;
					if (this.df == 0)
					{
						this.ChangeLine++;
					}
					label5 = null;
					label6 = null;
				}
				else
				{
					// Codes 0, 2 and 3 start no step: like unnamed key codes they are dropped, and
					// they are not counted as a step.
					AData.RemoveAt(0);
					continue;
				}
				// num2 counts the steps already placed. A connector goes before a step only after
				// the first step exists.
				if (keyData[0] != "")
				{
					num2++;
				}
				num3 = 0;
			}
			this.MacroScroll.ScrollToEnd();
			keyData = null;
			AData = null;
		}

		/// <summary>
		/// Adds one recorded step to the list, with a connector and an optional delay step before
		/// it, then enforces the 472-byte limit. Only message 255 (WM_INPUT) is handled, and only
		/// while recording or when ON supplies the data.
		/// </summary>
		private void RecordmacroUI(IntPtr hwnd, int Msg, IntPtr wParam, IntPtr lParam, bool ON, MainPage.Macro.Macrox Data)
		{
			if (Msg != 255)
			{
				return;
			}
			if (!this.RecordON && !ON)
			{
				return;
			}
			if (ON)
			{
				this.KeyData = Data;
			}
			else if (this.RecordON)
			{
				this.KeyData = MainPage.Macro.RecordMacro(hwnd, Msg, wParam, lParam);
				// A left click while the pointer is over Record is the click that stops recording,
				// so it is not recorded.
				if (this.KeyData.Button == MainPage.Language.MainMenuItem2 && this.MouseInButton)
				{
					return;
				}
			}
			if (this.KeyData.Button == null)
			{
				return;
			}
			// An empty list restarts the numbering: this step is number 1 and the next one is 2.
			if (this.MacroList.Children.Count == 0)
			{
				MainPage.Macro.MacroCount = 2;
				this.KeyData.No = "1";
			}
			if (Convert.ToInt16(this.KeyData.No, 10) == 1)
			{
				Label label = new Label();
				label.Content = this.KeyData.Button;
				label.Height = 32.0;
				label.Width = 130.0;
				label.HorizontalAlignment = HorizontalAlignment.Left;
				label.VerticalAlignment = VerticalAlignment.Top;
				label.Padding = new Thickness(36.0, 8.0, 0.0, 0.0);
				label.Name = "Function";
				label.ContextMenu = this.MacroRightMenu;
				label.MouseEnter += new MouseEventHandler(this.DPIV_MouseEnter);
				label.MouseLeave += new MouseEventHandler(this.DPIV_MouseLeave);
				label.MouseDoubleClick += new MouseButtonEventHandler(this.MacroEdit_MouseDown);
				if (this.KeyData.Action == "Press")
				{
					if (this.KeyData.Button == MainPage.Language.MainMenuItem2 || this.KeyData.Button == MainPage.Language.MainMenuItem3 || this.KeyData.Button == MainPage.Language.MainMenuItem4 || this.KeyData.Button == MainPage.Language.MainMenuItem5 || this.KeyData.Button == MainPage.Language.MainMenuItem6 || this.KeyData.Button == MainPage.Language.S85 || this.KeyData.Button == MainPage.Language.S100)
					{
						LabelSet.BackGround(label, new Uri("pack://application:,,,/Resources/mouse_down_n.png", UriKind.Absolute), this.Color1);
					}
					else
					{
						LabelSet.BackGround(label, new Uri("pack://application:,,,/Resources/keyb_down_n.png", UriKind.Absolute), this.Color1);
					}
				}
				else if (this.KeyData.Button == MainPage.Language.MainMenuItem2 || this.KeyData.Button == MainPage.Language.MainMenuItem3 || this.KeyData.Button == MainPage.Language.MainMenuItem4 || this.KeyData.Button == MainPage.Language.MainMenuItem5 || this.KeyData.Button == MainPage.Language.MainMenuItem6 || this.KeyData.Button == MainPage.Language.S85 || this.KeyData.Button == MainPage.Language.S100)
				{
					if (this.KeyData.Button == MainPage.Language.S85)
					{
						LabelSet.BackGround(label, new Uri("pack://application:,,,/Resources/mouse_down_n.png", UriKind.Absolute), this.Color1);
					}
					else
					{
						LabelSet.BackGround(label, new Uri("pack://application:,,,/Resources/mouse_up_n.png", UriKind.Absolute), this.Color1);
					}
				}
				else
				{
					LabelSet.BackGround(label, new Uri("pack://application:,,,/Resources/keyb_up_n.png", UriKind.Absolute), this.Color1);
				}
				// For step 1 the top margin is 0, since the integer division (1 - 1) / 4 is 0.
				label.Margin = new Thickness(15.0, (double)((Convert.ToInt16(this.KeyData.No, 10) - 1) / 4), 0.0, 0.0);
				this.MacroList.Children.Add(label);
			}
			else
			{
				Label label2 = new Label();
				Label label3 = new Label();
				// With WithDelay set, a delay step goes between the previous step and this one. A
				// FixMacroTime of "0" keeps the recorded gap; any other value replaces it.
				if (MainPage.Macro.WithDelay)
				{
					Label label4 = new Label();
					Label label5 = new Label();
					LabelSet.BackGround(label5, new Uri("pack://application:,,,/Resources/connect.png", UriKind.Absolute), this.Color1);
					label5.Height = 11.0;
					label5.Width = 15.0;
					label5.Name = "TAB";
					label5.HorizontalAlignment = HorizontalAlignment.Left;
					label5.VerticalAlignment = VerticalAlignment.Top;
					Label label6 = (Label)this.MacroList.Children[this.MacroList.Children.Count - 1];
					label5.Margin = new Thickness(label6.Margin.Left + 137.0, (double)(this.ChangeLine * 35 + 10), 0.0, 0.0);
					this.MacroList.Children.Add(label5);
					this.df = this.MacroList.Children.Count % 8;
					if (this.df == 0)
					{
						this.ChangeLine++;
					}
					label4.Height = 32.0;
					label4.Width = 130.0;
					label4.Name = "Delay";
					label4.HorizontalAlignment = HorizontalAlignment.Left;
					label4.VerticalAlignment = VerticalAlignment.Top;
					label4.Padding = new Thickness(36.0, 8.0, 0.0, 0.0);
					label4.ContextMenu = this.MacroRightMenu;
					label4.MouseEnter += new MouseEventHandler(this.DPIV_MouseEnter);
					label4.MouseLeave += new MouseEventHandler(this.DPIV_MouseLeave);
					label4.MouseDoubleClick += new MouseButtonEventHandler(this.MacroEdit_MouseDown);
					if (MainPage.Macro.FixMacroTime == "0")
					{
						label4.Content = this.KeyData.Delay + MainPage.Language.Text101;
					}
					else
					{
						label4.Content = MainPage.Macro.FixMacroTime + MainPage.Language.Text101;
					}
					label6 = (Label)this.MacroList.Children[this.MacroList.Children.Count - 1];
					if (this.df == 0)
					{
						label4.Margin = new Thickness(15.0, (double)(this.ChangeLine * 35), 0.0, 0.0);
					}
					else
					{
						label4.Margin = new Thickness(label6.Margin.Left + 20.0, (double)(this.ChangeLine * 35), 0.0, 0.0);
					}
					LabelSet.BackGround(label4, new Uri("pack://application:,,,/Resources/time_n.png", UriKind.Absolute), this.Color1);
					this.MacroList.Children.Add(label4);
					this.df = this.MacroList.Children.Count % 8;
					if (this.df == 0)
					{
						this.ChangeLine++;
					}
					label4 = null;
					label5 = null;
				}
				LabelSet.BackGround(label3, new Uri("pack://application:,,,/Resources/connect.png", UriKind.Absolute), this.Color1);
				label3.Height = 11.0;
				label3.Width = 15.0;
				label3.Name = "TAB";
				label3.HorizontalAlignment = HorizontalAlignment.Left;
				label3.VerticalAlignment = VerticalAlignment.Top;
				Label label7 = (Label)this.MacroList.Children[this.MacroList.Children.Count - 1];
				label3.Margin = new Thickness(label7.Margin.Left + 137.0, (double)(this.ChangeLine * 35 + 10), 0.0, 0.0);
				this.MacroList.Children.Add(label3);
				this.df = this.MacroList.Children.Count % 8;
				if (this.df == 0)
				{
					this.ChangeLine++;
				}
				if (this.KeyData.Action == "Press")
				{
					if (this.KeyData.Button == MainPage.Language.MainMenuItem2 || this.KeyData.Button == MainPage.Language.MainMenuItem3 || this.KeyData.Button == MainPage.Language.MainMenuItem4 || this.KeyData.Button == MainPage.Language.MainMenuItem5 || this.KeyData.Button == MainPage.Language.MainMenuItem6 || this.KeyData.Button == MainPage.Language.S85 || this.KeyData.Button == MainPage.Language.S100)
					{
						LabelSet.BackGround(label2, new Uri("pack://application:,,,/Resources/mouse_down_n.png", UriKind.Absolute), this.Color1);
					}
					else
					{
						LabelSet.BackGround(label2, new Uri("pack://application:,,,/Resources/keyb_down_n.png", UriKind.Absolute), this.Color1);
					}
				}
				else if (this.KeyData.Button == MainPage.Language.MainMenuItem2 || this.KeyData.Button == MainPage.Language.MainMenuItem3 || this.KeyData.Button == MainPage.Language.MainMenuItem4 || this.KeyData.Button == MainPage.Language.MainMenuItem5 || this.KeyData.Button == MainPage.Language.MainMenuItem6 || this.KeyData.Button == MainPage.Language.S85 || this.KeyData.Button == MainPage.Language.S100)
				{
					if (this.KeyData.Button == MainPage.Language.S85)
					{
						LabelSet.BackGround(label2, new Uri("pack://application:,,,/Resources/mouse_down_n.png", UriKind.Absolute), this.Color1);
					}
					else
					{
						LabelSet.BackGround(label2, new Uri("pack://application:,,,/Resources/mouse_up_n.png", UriKind.Absolute), this.Color1);
					}
				}
				else
				{
					LabelSet.BackGround(label2, new Uri("pack://application:,,,/Resources/keyb_up_n.png", UriKind.Absolute), this.Color1);
				}
				label2.Height = 32.0;
				label2.Width = 130.0;
				label2.HorizontalAlignment = HorizontalAlignment.Left;
				label2.VerticalAlignment = VerticalAlignment.Top;
				label2.Padding = new Thickness(36.0, 8.0, 0.0, 0.0);
				label2.Content = this.KeyData.Button;
				label2.Name = "Function";
				label2.ContextMenu = this.MacroRightMenu;
				label2.MouseEnter += new MouseEventHandler(this.DPIV_MouseEnter);
				label2.MouseLeave += new MouseEventHandler(this.DPIV_MouseLeave);
				label2.MouseDoubleClick += new MouseButtonEventHandler(this.MacroEdit_MouseDown);
				label7 = (Label)this.MacroList.Children[this.MacroList.Children.Count - 1];
				if (this.df == 0)
				{
					label2.Margin = new Thickness(15.0, (double)(this.ChangeLine * 35), 0.0, 0.0);
				}
				else
				{
					label2.Margin = new Thickness(label7.Margin.Left + 20.0, (double)(this.ChangeLine * 35), 0.0, 0.0);
				}
				this.MacroList.Children.Add(label2);
				this.df = this.MacroList.Children.Count % 8;
				if (this.df == 0)
				{
					this.ChangeLine++;
				}
				label2 = null;
				label3 = null;
				label7 = null;
				this.MacroScroll.ScrollToEnd();
			}
			// 472 is the data area of a 512-byte file after its 40-byte header. After each step
			// the whole list is re-encoded. If it no longer fits, trailing children are dropped
			// until it does, recording stops, and the MacroFull message is shown.
			int num = this.CalMacroLength();
			if (num > 472)
			{
				do
				{
					this.MacroList.Children.RemoveAt(this.MacroList.Children.Count - 1);
					num = this.CalMacroLength();
				}
				while (num > 472);
				MainPage.Language.MessageText = MainPage.Language.MacroFull;
				MainPage.Macro.StopRecord();
				this.RecordON = false;
				this.Record.Content = MainPage.Language.Text086;
				this.openpop();
				this.MacroScroll.IsEnabled = true;
				LabelSet.BackGround(this.Record, new Uri("pack://application:,,,/Resources/record_n.png", UriKind.Absolute), this.Color1);
				LabelSet.BackGround(this.MSave, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
				LabelSet.BackGround(this.MClear, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
				LabelSet.BackGround(this.Reduction, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
				LabelSet.BackGround(this.MacroTime, new Uri("pack://application:,,,/Resources/settingM_n.png", UriKind.Absolute), this.Color7);
				this.MacroTime.IsEnabled = true;
				this.ProfileList.IsEnabled = true;
				this.MSave.IsEnabled = true;
				this.MClear.IsEnabled = true;
				this.Reduction.IsEnabled = true;
			}
		}

		/// <summary>
		/// Every window message first goes to RecordmacroUI, which ignores all but raw input and
		/// does nothing while recording is off.
		/// </summary>
		private IntPtr WndProc(IntPtr hwnd, int Msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			this.RecordmacroUI(hwnd, Msg, wParam, lParam, false, null);
			// While the edit box is open and the pointer is in it, the next key or button from raw
			// input becomes the new name of a key step. It is written to the box and to the label
			// at Temp, so a press and its release are renamed together. Delay steps are handled in
			// MacroEdit_KeyDown instead.
			if (this.MacroReCommand != null && Msg == 255 && this.mouseisincom)
			{
				if (!((ImageBrush)this.A.Background).ImageSource.ToString().Contains("time"))
				{
					this.KeyData = MainPage.Macro.RecordMacro(hwnd, Msg, wParam, lParam);
					if (this.KeyData.Button == null || this.KeyData.Button == "")
					{
						return IntPtr.Zero;
					}
					this.MacroReCommand.Text = this.KeyData.Button;
					((Label)this.MacroList.Children[this.Temp]).Content = this.KeyData.Button;
				}
			}
			else if (!this.mouseisincom)
			{
				this.KeyData = MainPage.Macro.RecordMacro(hwnd, Msg, wParam, lParam);
				// With the pointer outside the box, a MainMenuItem2 input commits a non-empty
				// edit. The box is removed first so CalMacroLength can cast every child to Label,
				// and then the list is redrawn from a copy of MacroData.
				if (this.KeyData.Button == MainPage.Language.MainMenuItem2 && this.MacroReCommand != null && this.MacroReCommand.Text.Length > 0)
				{
					this.A.Content = this.MacroReCommand.Text;
					this.MacroReCommand.Visibility = Visibility.Hidden;
					this.MacroList.Children.Remove(this.MacroReCommand);
					this.MacroReCommand = null;
					this.CalMacroLength();
					this.MacroList.Children.Clear();
					this.ChangeLine = 0;
					ArrayList arrayList = new ArrayList();
					for (int i = 0; i < this.MacroData.Count; i++)
					{
						arrayList.Add(this.MacroData[i]);
					}
					this.ShowMacroData(arrayList);
					Functions.unRegRawInput(IntPtr.Zero);
				}
			}
			return IntPtr.Zero;
		}

		private void Window_MouseMove(object sender, MouseEventArgs e)
		{
			this.WindowMouseXY = Mouse.GetPosition(this);
		}

		private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// Only the top 45-pixel band left of x = 875 drags the window. DragMove throws
				// InvalidOperationException when the left button is no longer down, and that case
				// is ignored.
				if (this.WindowMouseXY.X < 875.0 && this.WindowMouseXY.Y < 45.0)
				{
					base.DragMove();
				}
			}
			catch (InvalidOperationException)
			{
			}
		}

		/// <summary>
		/// Loads the checked file into the list. A file that is not exactly 512 bytes is reported
		/// with Text051 and deleted, and the file list is rebuilt.
		/// </summary>
		private void ListRadio_Checked(object sender, RoutedEventArgs e)
		{
			this.MacroList.Children.Clear();
			this.ChangeLine = 0;
			RadioButton radioButton = (RadioButton)sender;
			FileStream fileStream = new FileStream(this.MacroFolder + radioButton.ToolTip + ".mac", FileMode.Open);
			using (BinaryReader binaryReader = new BinaryReader(fileStream))
			{
				ArrayList arrayList = new ArrayList();
				if (fileStream.Length != 512L)
				{
					MainPage.Language.MessageText = MainPage.Language.Text051;
					this.openpop();
					// The stream is closed before File.Delete, which fails on a file that is still
					// open.
					fileStream.Close();
					File.Delete(this.MacroFolder + radioButton.ToolTip + ".mac");
					this.ListMacro();
				}
				else
				{
					// Bytes 0 to 39 are the header; the remaining 472 bytes are step data.
					byte[] array = new byte[40];
					for (int i = 0; i < 40; i++)
					{
						array[i] = binaryReader.ReadByte();
					}
					for (int j = 0; j < fileStream.Length - 40L; j++)
					{
						arrayList.Add(binaryReader.ReadByte());
					}
					binaryReader.Close();
					// Header bytes 3 and 4 hold the data length. When both are 0 the macro is
					// empty and nothing is shown.
					if (array[3] != 0)
					{
						this.ShowMacroData(arrayList);
					}
					else if (array[4] != 0)
					{
						this.ShowMacroData(arrayList);
					}
					LabelSet.BackGround(radioButton, new Uri("pack://application:,,,/Resources/list_bar.png", UriKind.Absolute));
				}
			}
		}

		/// <summary>
		/// Marking the press handled keeps it from bubbling to the window, whose left-button
		/// handler would start a drag.
		/// </summary>
		private void Rectangle_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// The buttons below do the same, so a press stays with its button.
		/// </summary>
		private void MacroTime_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		private void MacroTime_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Hand;
			LabelSet.BackGround(this.MacroTime, new Uri("pack://application:,,,/Resources/settingM_o.png", UriKind.Absolute), this.Color7);
		}

		private void MacroTime_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Arrow;
			LabelSet.BackGround(this.MacroTime, new Uri("pack://application:,,,/Resources/settingM_n.png", UriKind.Absolute), this.Color7);
		}

		private void MacroTime_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			LabelSet.BackGround(this.MacroTime, new Uri("pack://application:,,,/Resources/settingM_d.png", UriKind.Absolute), this.Color7);
		}

		/// <summary>
		/// A new settings page is created each time from this window's Top and Left and shown
		/// modally.
		/// </summary>
		private void MacroTime_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (this.MacroPage != null)
			{
				this.MacroPage.Close();
			}
			this.MacroPage = null;
			if (this.MacroPage == null)
			{
				this.MacroPage = new MacroSettingPage(this.Top, this.Left);
			}
			this.MacroPage.Owner = this;
			this.MacroPage.ShowDialog();
			LabelSet.BackGround(this.MacroTime, new Uri("pack://application:,,,/Resources/settingM_n.png", UriKind.Absolute), this.Color7);
		}

		private void Reduction_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		private void Reduction_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Hand;
			LabelSet.BackGround(this.Reduction, new Uri("pack://application:,,,/Resources/btm_o.png", UriKind.Absolute), this.Color7);
		}

		private void Reduction_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Arrow;
			LabelSet.BackGround(this.Reduction, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
		}

		private void Reduction_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			LabelSet.BackGround(this.Reduction, new Uri("pack://application:,,,/Resources/btm_d.png", UriKind.Absolute), this.Color7);
		}

		private void Reduction_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			LabelSet.BackGround(this.Reduction, new Uri("pack://application:,,,/Resources/btm_d.png", UriKind.Absolute), this.Color7);
		}

		private void MSave_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		private void MSave_MouseEnter(object sender, MouseEventArgs e)
		{
			if (this.MSave.IsEnabled)
			{
				Mouse.OverrideCursor = Cursors.Hand;
				LabelSet.BackGround(this.MSave, new Uri("pack://application:,,,/Resources/btm_o.png", UriKind.Absolute), this.Color7);
			}
		}

		private void MSave_MouseLeave(object sender, MouseEventArgs e)
		{
			if (this.MSave.IsEnabled)
			{
				Mouse.OverrideCursor = Cursors.Arrow;
				LabelSet.BackGround(this.MSave, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
			}
		}

		private void MSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.MSave.IsEnabled)
			{
				LabelSet.BackGround(this.MSave, new Uri("pack://application:,,,/Resources/btm_d.png", UriKind.Absolute), this.Color7);
			}
		}

		/// <summary>
		/// Writes Z's display name into the file header: byte 5 gets the UTF-16 byte length, and
		/// the name is copied from byte 6 on, padded with zeros. The rest of the file is kept. Any
		/// SystemException is ignored.
		/// </summary>
		private void Msavename(RadioButton Z)
		{
			try
			{
				byte[] array;
				using (BinaryReader binaryReader = new BinaryReader(new FileStream(this.MacroFolder + Z.Content.ToString() + ".mac", FileMode.Open)))
				{
					array = new byte[binaryReader.BaseStream.Length];
					if (binaryReader.BaseStream.Length != 512L)
					{
						MainPage.Language.MessageText = MainPage.Language.Text051;
						this.openpop();
						binaryReader.Close();
						File.Delete(this.MacroFolder + Z.ToolTip + ".mac");
						this.ListMacro();
						return;
					}
					for (int i = 0; i < binaryReader.BaseStream.Length; i++)
					{
						array[i] = binaryReader.ReadByte();
					}
					binaryReader.Close();
				}
				byte[] bytes = Encoding.Unicode.GetBytes(Z.Content.ToString());
				array[5] = (byte)bytes.Length;
				byte[] array2 = new byte[34];
				for (int j = 0; j < bytes.Length; j++)
				{
					array2[j] = bytes[j];
				}
				for (int k = 6; k < array2.Length + 6; k++)
				{
					array[k] = array2[k - 6];
				}
				using (BinaryWriter binaryWriter = new BinaryWriter(new FileStream(this.MacroFolder + Z.Content.ToString() + ".mac", FileMode.Create)))
				{
					for (int l = 0; l < array.Length; l++)
					{
						binaryWriter.BaseStream.WriteByte(array[l]);
					}
					binaryWriter.Close();
				}
			}
			catch (SystemException)
			{
			}
		}

		/// <summary>
		/// Saves MacroData, not the labels, into the checked file, after committing an edit still
		/// open in the edit box. If nothing is checked, a new file is created and checked first.
		/// MacroData over the 472-byte data area is not saved; the MacroFull message is shown.
		/// </summary>
		private void MSave_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			this.MacroEdit_LostKeyboardFocus(null, null);
			if (this.MacroData.Count > 472)
			{
				MainPage.Language.MessageText = MainPage.Language.MacroFull;
				this.openpop();
				return;
			}
			if (this.MacroReCommand != null)
			{
				this.MacroList.Children.Remove(this.MacroReCommand);
				this.MacroReCommand = null;
			}
			RadioButton radioButton = new RadioButton();
			if (this.GList.Children.Count == 0)
			{
				this.NewFile(".mac", Properties.Resources.Macro, this.MacroFolder, MainPage.Language.KeyFunction7, "01");
			}
			Mouse.OverrideCursor = Cursors.Arrow;
			for (int i = 0; i < this.GList.Children.Count; i++)
			{
				radioButton = null;
				radioButton = (RadioButton)this.GList.Children[i];
				bool value = radioButton.IsChecked.Value;
				if (value)
				{
					break;
				}
				radioButton = null;
				if (this.GList.Children.Count - 1 == i)
				{
					this.NewFile(".mac", Properties.Resources.Macro, this.MacroFolder, MainPage.Language.KeyFunction7, "01");
				}
			}
			// The name is written first. The file is then read back, so the data written below
			// goes over that result.
			this.Msavename(radioButton);
			FileStream fileStream = new FileStream(this.MacroFolder + radioButton.ToolTip + ".mac", FileMode.Open);
			byte[] array = new byte[fileStream.Length];
			using (BinaryReader binaryReader = new BinaryReader(fileStream))
			{
				if (fileStream.Length != 512L)
				{
					MainPage.Language.MessageText = MainPage.Language.Text051;
					this.openpop();
					fileStream.Close();
					File.Delete(this.MacroFolder + radioButton.ToolTip + ".mac");
					this.ListMacro();
					return;
				}
				for (int j = 0; j < fileStream.Length; j++)
				{
					array[j] = binaryReader.ReadByte();
				}
				binaryReader.Close();
				// Header: byte 0 is 1, bytes 1 and 2 are 0, and bytes 3 and 4 hold the data length
				// as low + high * 255. Example: 300 bytes gives 45 and 1.
				array[0] = 1;
				array[1] = 0;
				array[2] = 0;
				array[3] = (byte)(this.MacroData.Count % 255);
				array[4] = (byte)(this.MacroData.Count / 255);
				for (int k = 0; k < this.MacroData.Count; k++)
				{
					array[k + 40] = Convert.ToByte(this.MacroData[k]);
				}
				// Unused data bytes up to the 472 limit are filled with 255.
				for (int l = this.MacroData.Count; l < 472; l++)
				{
					array[l + 40] = 255;
				}
			}
			fileStream = new FileStream(string.Concat(new object[]
			{
				this.MacroFolder,
				"\\",
				radioButton.ToolTip,
				".mac"
			}), FileMode.Create);
			BinaryWriter binaryWriter2 = new BinaryWriter(fileStream);
			for (int l = 0; l < array.Length; l++)
			{
				binaryWriter2.BaseStream.WriteByte(array[l]);
			}
			binaryWriter2.Close();
			fileStream.Dispose();
			// The list is redrawn from the bytes just written, filler included, so the screen
			// shows what the file holds.
			ArrayList arrayList = new ArrayList();
			for (int l = 40; l < array.Length; l++)
			{
				arrayList.Add(array[l]);
			}
			this.MacroList.Children.Clear();
			this.ChangeLine = 0;
			MainPage.Macro.MacroCount = 1;
			this.ShowMacroData(arrayList);
			// An enabled MSave means unsaved changes; Window_Closing checks it.
			this.MSave.IsEnabled = false;
			LabelSet.BackGround(this.MSave, new Uri("pack://application:,,,/Resources/btm_un.png", UriKind.Absolute), this.Color8);
		}

		private void MClear_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		private void MClear_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Hand;
			LabelSet.BackGround(this.MClear, new Uri("pack://application:,,,/Resources/btm_o.png", UriKind.Absolute), this.Color7);
		}

		private void MClear_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Arrow;
			LabelSet.BackGround(this.MClear, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
		}

		private void MClear_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			LabelSet.BackGround(this.MClear, new Uri("pack://application:,,,/Resources/btm_d.png", UriKind.Absolute), this.Color7);
		}

		/// <summary>
		/// Clears the list and MacroData and marks the macro unsaved, so the empty macro can be
		/// saved.
		/// </summary>
		private void MClear_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			this.MacroList.Children.Clear();
			this.MacroData.Clear();
			this.ChangeLine = 0;
			MainPage.Macro.MacroCount = 1;
			this.MSave.IsEnabled = true;
			LabelSet.BackGround(this.MSave, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
			LabelSet.BackGround(this.MClear, new Uri("pack://application:,,,/Resources/btm_d.png", UriKind.Absolute), this.Color7);
		}

		private void Add_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		private void Add_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Hand;
			LabelSet.BackGround(this.Add, new Uri("pack://application:,,,/Resources/add_o.png", UriKind.Absolute), null);
		}

		private void Add_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Arrow;
			LabelSet.BackGround(this.Add, new Uri("pack://application:,,,/Resources/add_n.png", UriKind.Absolute), null);
		}

		private void Add_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			LabelSet.BackGround(this.Add, new Uri("pack://application:,,,/Resources/add_d.png", UriKind.Absolute), null);
		}

		private void Add_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			this.Add.IsEnabled = false;
			this.NewFile(".mac", Properties.Resources.Macro, this.MacroFolder, MainPage.Language.KeyFunction7, "01");
			LabelSet.BackGround(this.Add, new Uri("pack://application:,,,/Resources/add_n.png", UriKind.Absolute), null);
			this.Add.IsEnabled = true;
		}

		private void Delete_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		private void Delete_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Hand;
			LabelSet.BackGround(this.Delete, new Uri("pack://application:,,,/Resources/delete_o.png", UriKind.Absolute), null);
		}

		private void Delete_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Arrow;
			LabelSet.BackGround(this.Delete, new Uri("pack://application:,,,/Resources/delete_n.png", UriKind.Absolute), null);
		}

		private void Delete_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			LabelSet.BackGround(this.Delete, new Uri("pack://application:,,,/Resources/delete_d.png", UriKind.Absolute), null);
		}

		/// <summary>
		/// Deletes the file of the first checked entry, clears the list and rebuilds the file list.
		/// Nothing happens when no entry is checked.
		/// </summary>
		private void Delete_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			RadioButton radioButton = new RadioButton();
			for (int i = 0; i < this.GList.Children.Count; i++)
			{
				radioButton = null;
				radioButton = (RadioButton)this.GList.Children[i];
				if (radioButton.IsChecked.Value)
				{
					File.Delete(this.MacroFolder + radioButton.ToolTip + ".mac");
					this.MacroList.Children.Clear();
					this.MacroData.Clear();
					this.ChangeLine = 0;
					MainPage.Macro.MacroCount = 1;
					LabelSet.BackGround(this.MClear, new Uri("pack://application:,,,/Resources/btm_d.png", UriKind.Absolute), this.Color7);
					this.ListMacro();
					radioButton = null;
					break;
				}
			}
			LabelSet.BackGround(this.Delete, new Uri("pack://application:,,,/Resources/delete_n.png", UriKind.Absolute), null);
		}

		private void Browser_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		private void Browser_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Hand;
			LabelSet.BackGround(this.Browser, new Uri("pack://application:,,,/Resources/browse_o.png", UriKind.Absolute), null);
		}

		private void Browser_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Arrow;
			LabelSet.BackGround(this.Browser, new Uri("pack://application:,,,/Resources/browse_n.png", UriKind.Absolute), null);
		}

		private void Browser_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			LabelSet.BackGround(this.Browser, new Uri("pack://application:,,,/Resources/browse_d.png", UriKind.Absolute), null);
		}

		/// <summary>
		/// Copies the chosen file into MacroFolder, overwriting one of the same name. Copy errors
		/// are ignored, and the size is checked only when the entry is selected.
		/// </summary>
		private void Browser_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// Cleared so a cancelled dialog leaves it empty and nothing is copied.
			this.OpenFolder.FileName = "";
			this.OpenFolder.InitialDirectory = this.MacroFolder;
			this.OpenFolder.Filter = "Macro File(*.mac)|*.mac";
			this.OpenFolder.ShowDialog();
			if (this.OpenFolder.FileName != string.Empty)
			{
				try
				{
					File.Copy(this.OpenFolder.FileName, this.MacroFolder + this.OpenFolder.SafeFileName, true);
				}
				catch (SystemException)
				{
				}
			}
			this.ListMacro();
			LabelSet.BackGround(this.Browser, new Uri("pack://application:,,,/Resources/browse_n.png", UriKind.Absolute), null);
		}

		/// <summary>
		/// Toggles recording. Starting disables the other controls and the scroll viewer so the
		/// list cannot change underneath, and registers raw input for this window.
		/// </summary>
		private void Record_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (this.MacroReCommand != null)
			{
				this.MacroList.Children.Remove(this.MacroReCommand);
				this.MacroReCommand = null;
			}
			// Stopping restores the controls, stops the recorder and unregisters raw input.
			if (this.RecordON)
			{
				this.Record.Content = MainPage.Language.Text086;
				this.MacroTime.IsEnabled = true;
				this.ProfileList.IsEnabled = true;
				this.MSave.IsEnabled = true;
				this.MClear.IsEnabled = true;
				this.Reduction.IsEnabled = true;
				LabelSet.BackGround(this.MSave, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
				LabelSet.BackGround(this.MClear, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
				LabelSet.BackGround(this.Reduction, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
				LabelSet.BackGround(this.MacroTime, new Uri("pack://application:,,,/Resources/settingM_n.png", UriKind.Absolute), this.Color7);
				this.RecordON = false;
				MainPage.Macro.StopRecord();
				this.MacroScroll.IsEnabled = true;
				Functions.unRegRawInput(IntPtr.Zero);
				LabelSet.BackGround(this.Record, new Uri("pack://application:,,,/Resources/record_n.png", UriKind.Absolute), this.Color1);
				return;
			}
			this.Record.Content = MainPage.Language.Text087;
			this.ProfileList.IsEnabled = false;
			this.MacroTime.IsEnabled = false;
			this.MSave.IsEnabled = false;
			this.MClear.IsEnabled = false;
			this.Reduction.IsEnabled = false;
			LabelSet.BackGround(this.MSave, new Uri("pack://application:,,,/Resources/btm_un.png", UriKind.Absolute), this.Color8);
			LabelSet.BackGround(this.MClear, new Uri("pack://application:,,,/Resources/btm_un.png", UriKind.Absolute), this.Color8);
			LabelSet.BackGround(this.Reduction, new Uri("pack://application:,,,/Resources/btm_un.png", UriKind.Absolute), this.Color8);
			LabelSet.BackGround(this.MacroTime, new Uri("pack://application:,,,/Resources/settingM_un.png", UriKind.Absolute), this.Color7);
			if (this.MacroList.Children.Count == 0)
			{
				this.ChangeLine = 0;
			}
			IntPtr hwnd = new WindowInteropHelper(this).Handle;
			Functions.RegRawInput2(hwnd);
			// The next number follows the current child count, connectors included.
			MainPage.Macro.StartRecord(this.MacroList.Children.Count + 1);
			this.RecordON = true;
			this.MacroScroll.IsEnabled = false;
			LabelSet.BackGround(this.Record, new Uri("pack://application:,,,/Resources/record_d.png", UriKind.Absolute), this.Color1);
		}

		private void Record_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.RecordON)
			{
				LabelSet.BackGround(this.Record, new Uri("pack://application:,,,/Resources/record_d_o.png", UriKind.Absolute), this.Color7);
				return;
			}
			LabelSet.BackGround(this.Record, new Uri("pack://application:,,,/Resources/record_o.png", UriKind.Absolute), this.Color7);
		}

		private void Record_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Arrow;
			this.MouseInButton = false;
			if (this.RecordON)
			{
				LabelSet.BackGround(this.Record, new Uri("pack://application:,,,/Resources/record_d.png", UriKind.Absolute), this.Color7);
				return;
			}
			LabelSet.BackGround(this.Record, new Uri("pack://application:,,,/Resources/record_n.png", UriKind.Absolute), this.Color7);
		}

		private void Record_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Hand;
			// RecordmacroUI reads this so the click on this button is not recorded.
			this.MouseInButton = true;
			if (this.RecordON)
			{
				LabelSet.BackGround(this.Record, new Uri("pack://application:,,,/Resources/record_d_o.png", UriKind.Absolute), this.Color3);
				return;
			}
			LabelSet.BackGround(this.Record, new Uri("pack://application:,,,/Resources/record_o.png", UriKind.Absolute), this.Color7);
		}

		private void Record_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		private void MainClose_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Hand;
			LabelSet.BackGround(this.MainClose, new Uri("pack://application:,,,/Resources/close_o.png", UriKind.Absolute), null);
		}

		private void MainClose_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Arrow;
			LabelSet.BackGround(this.MainClose, new Uri("pack://application:,,,/Resources/close_n.png", UriKind.Absolute), null);
		}

		private void MainClose_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		private void MainClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Arrow;
			LabelSet.BackGround(this.MainClose, new Uri("pack://application:,,,/Resources/close_o.png", UriKind.Absolute), null);
			base.Close();
		}

		private void MainClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			LabelSet.BackGround(this.MainClose, new Uri("pack://application:,,,/Resources/close_d.png", UriKind.Absolute), null);
		}

		private void LightBR_RADIO_Unchecked(object sender, RoutedEventArgs e)
		{
			RadioButton radioButton = (RadioButton)sender;
			bool value = radioButton.IsChecked.Value;
			if (value)
			{
				LabelSet.BackGround(radioButton, new Uri("pack://application:,,,/Resources/list_bar.png", UriKind.Absolute));
			}
			else
			{
				LabelSet.BackGround(radioButton, new Uri("pack://application:,,,/Resources/list_bg.png", UriKind.Absolute));
			}
		}

		private void LightBR_RADIO_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Hand;
			RadioButton radioButton = (RadioButton)sender;
			bool value = radioButton.IsChecked.Value;
			if (!value)
			{
				LabelSet.BackGround(radioButton, new Uri("pack://application:,,,/Resources/list_dn.png", UriKind.Absolute));
			}
		}

		private void LightBR_RADIO_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Arrow;
			RadioButton radioButton = (RadioButton)sender;
			bool value = radioButton.IsChecked.Value;
			if (!value)
			{
				LabelSet.BackGround(radioButton, new Uri("pack://application:,,,/Resources/list_bg.png", UriKind.Absolute));
			}
		}

		/// <summary>
		/// Opens a rename box with the same margin and size as the double-clicked entry, and hides
		/// the entry until the box commits.
		/// </summary>
		private void ListMDC_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			this.PRename = new TextBox();
			if (this.PRename.Visibility == Visibility.Visible)
			{
				this.PRename.Visibility = Visibility.Hidden;
			}
			this.RePListBoxItem = (RadioButton)sender;
			this.PRename.Margin = this.RePListBoxItem.Margin;
			this.PRename.Text = "";
			this.PRename.FontFamily = new FontFamily(MainPage.Language.FontName);
			this.PRename.FontSize = 13.5;
			this.PRename.Padding = new Thickness(13.0, 11.0, 0.0, 0.0);
			LabelSet.BackGround(this.PRename, new Uri("pack://application:,,,/Resources/list_bar.png", UriKind.Absolute), this.Color1);
			this.PRename.HorizontalAlignment = this.RePListBoxItem.HorizontalAlignment;
			this.PRename.VerticalAlignment = this.RePListBoxItem.VerticalAlignment;
			this.PRename.Height = this.RePListBoxItem.Height;
			this.PRename.Width = this.RePListBoxItem.Width;
			this.PRename.KeyDown += new KeyEventHandler(this.PRename_KeyDown);
			this.PRename.TextChanged += new TextChangedEventHandler(this.TextRemove_TextChanged);
			this.PRename.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.TTLost_LostKeyboardFocus);
			this.PRename.BorderBrush = null;
			this.PRename.Visibility = Visibility.Visible;
			this.GList.Children.Add(this.PRename);
			this.RePListBoxItem.Visibility = Visibility.Hidden;
			this.PRename.Focus();
		}

		/// <summary>
		/// In a delay step only digits and Enter get through, and every other key is swallowed. In
		/// a key step all typing is swallowed, since the new key comes from raw input in WndProc.
		/// </summary>
		private void MacroEdit_KeyDown(object sender, KeyEventArgs e)
		{
			ImageBrush imageBrush = (ImageBrush)this.A.Background;
			if (imageBrush.ImageSource.ToString().Contains("time"))
			{
				Functions.unRegRawInput(IntPtr.Zero);
				if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9 || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9 || e.Key == Key.Return)
				{
					// Enter, or a digit while the pointer is outside the box, commits a non-empty
					// value with the delay suffix and redraws the list.
					if ((e.Key == Key.Return || !this.mouseisincom) && this.MacroReCommand != null && this.MacroReCommand.Text.Length > 0)
					{
						this.A.Content = this.MacroReCommand.Text + MainPage.Language.Text101;
						this.MacroReCommand.Visibility = Visibility.Hidden;
						this.MacroList.Children.Remove(this.MacroReCommand);
						this.MacroReCommand = null;
						this.CalMacroLength();
						this.MacroList.Children.Clear();
						this.ChangeLine = 0;
						ArrayList arrayList = new ArrayList();
						for (int i = 0; i < this.MacroData.Count; i++)
						{
							arrayList.Add(this.MacroData[i]);
						}
						this.ShowMacroData(arrayList);
					}
				}
				else
				{
					e.Handled = true;
				}
				return;
			}
			e.Handled = true;
		}

		/// <summary>
		/// Losing focus commits a non-empty edit. An empty box stays in the list.
		/// </summary>
		private void MacroEdit_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			if (this.MacroReCommand != null && this.MacroReCommand.Text.Length > 0)
			{
				Functions.unRegRawInput(IntPtr.Zero);
				if (((ImageBrush)this.A.Background).ImageSource.ToString().Contains("time"))
				{
					this.A.Content = this.MacroReCommand.Text + MainPage.Language.Text101;
				}
				else
				{
					this.A.Content = this.MacroReCommand.Text;
				}
				this.MacroReCommand.Visibility = Visibility.Hidden;
				this.MacroList.Children.Remove(this.MacroReCommand);
				this.MacroReCommand = null;
				this.CalMacroLength();
				this.MacroList.Children.Clear();
				this.ChangeLine = 0;
				ArrayList arrayList = new ArrayList();
				for (int i = 0; i < this.MacroData.Count; i++)
				{
					arrayList.Add(this.MacroData[i]);
				}
				this.ShowMacroData(arrayList);
				Functions.unRegRawInput(IntPtr.Zero);
			}
		}

		/// <summary>
		/// Opens the edit box over a step, either from a double-click on the label or from the
		/// context menu's edit item. It runs only when no box is open and the left button is down.
		/// </summary>
		private void MacroEdit_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (this.MacroReCommand == null && e.LeftButton == MouseButtonState.Pressed)
			{
				this.MacroReCommand = new TextBox();
				if (e.LeftButton == MouseButtonState.Pressed)
				{
					if (this.MacroReCommand.Visibility == Visibility.Visible)
					{
						this.MacroReCommand.Visibility = Visibility.Hidden;
					}
					MenuItem menuItem;
					// From the menu, the sender is a MenuItem and the step is the menu's placement
					// target. From a double-click, the cast fails and the sender is the label
					// itself.
					try
					{
						menuItem = (MenuItem)sender;
						this.MacroRightMenu = (menuItem.Parent as ContextMenu);
						this.A = (Label)this.MacroRightMenu.PlacementTarget;
					}
					catch (InvalidCastException)
					{
						this.A = (Label)sender;
					}
					this.Temp = 0;
					ImageBrush imageBrush = (ImageBrush)this.A.Background;
					for (int i = 0; i < this.MacroList.Children.Count; i++)
					{
						if (this.A == (Label)this.MacroList.Children[i])
						{
							this.Temp = i;
							break;
						}
					}
					// Temp moves to the partner with the same text: for a press, the next release
					// after it; for a release, the nearest press before it. Without a partner it
					// stays on the clicked step.
					if (imageBrush.ImageSource.ToString().Contains("down"))
					{
						for (int j = this.Temp; j < this.MacroList.Children.Count; j++)
						{
							ImageBrush imageBrush2 = (ImageBrush)((Label)this.MacroList.Children[j]).Background;
							if (this.A.Content == ((Label)this.MacroList.Children[j]).Content && imageBrush2.ImageSource.ToString().Contains("up"))
							{
								this.Temp = j;
								break;
							}
						}
					}
					else if (imageBrush.ImageSource.ToString().Contains("up"))
					{
						for (int k = this.Temp; k > 0; k--)
						{
							ImageBrush imageBrush3 = (ImageBrush)((Label)this.MacroList.Children[k - 1]).Background;
							if (this.A.Content == ((Label)this.MacroList.Children[k - 1]).Content && imageBrush3.ImageSource.ToString().Contains("down"))
							{
								this.Temp = k - 1;
								break;
							}
						}
					}
					this.MacroReCommand.Margin = this.A.Margin;
					this.MacroReCommand.Text = "";
					this.MacroReCommand.FontFamily = new FontFamily(MainPage.Language.FontName);
					this.MacroReCommand.Padding = new Thickness(36.0, 8.0, 0.0, 0.0);
					imageBrush = (ImageBrush)this.A.Background;
					LabelSet.BackGround(this.MacroReCommand, new Uri(imageBrush.ImageSource.ToString(), UriKind.Absolute), this.Color1);
					this.MacroReCommand.HorizontalAlignment = this.A.HorizontalAlignment;
					this.MacroReCommand.VerticalAlignment = this.A.VerticalAlignment;
					this.MacroReCommand.Height = this.A.Height;
					this.MacroReCommand.Width = this.A.Width;
					this.MacroReCommand.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.MacroEdit_LostKeyboardFocus);
					this.MacroReCommand.KeyDown += new KeyEventHandler(this.MacroEdit_KeyDown);
					this.MacroReCommand.PreviewMouseDown += new MouseButtonEventHandler(this.MacroCommand_MouseDown);
					this.MacroReCommand.MouseEnter += new MouseEventHandler(this.MacroCommand_MouseEnter);
					this.MacroReCommand.TextChanged += new TextChangedEventHandler(this.MacroCommand_TextChanged);
					this.MacroReCommand.MouseLeave += new MouseEventHandler(this.MacroCommand_MouseLeave);
					this.MacroReCommand.BorderBrush = null;
					this.MacroReCommand.Visibility = Visibility.Visible;
					this.MacroList.Children.Remove(this.MacroReCommand);
					// Added last, so the box is drawn above the step it covers.
					this.MacroList.Children.Add(this.MacroReCommand);
					Keyboard.Focus(this.MacroReCommand);
					// Raw input is registered so WndProc receives the next key or button as the
					// new value.
					IntPtr hwnd = new WindowInteropHelper(this).Handle;
					Functions.RegRawInput2(hwnd);
				}
			}
		}

		/// <summary>
		/// Delay text is held to 7 characters, and anything that does not parse as a whole number
		/// is cleared; for example, "12a" is cleared. Any change marks the macro unsaved.
		/// </summary>
		private void MacroCommand_TextChanged(object sender, TextChangedEventArgs e)
		{
			ImageBrush imageBrush = (ImageBrush)this.A.Background;
			if (imageBrush.ImageSource.ToString().Contains("time") && this.MacroReCommand != null)
			{
				if (this.MacroReCommand.Text.Length > 7)
				{
					this.MacroReCommand.Text = this.MacroReCommand.Text.Remove(this.MacroReCommand.Text.Length - 1);
				}
				try
				{
					Convert.ToInt32(this.MacroReCommand.Text);
				}
				catch (SystemException)
				{
					this.MacroReCommand.Text = "";
				}
				this.MSave.IsEnabled = true;
				LabelSet.BackGround(this.MSave, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
			}
		}

		private void MacroCommand_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Hand;
			// WndProc and the edit handlers read this flag to tell a press inside the box from one
			// outside it.
			this.mouseisincom = true;
			this.MacroReCommand.Focus();
		}

		private void MacroCommand_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Arrow;
			this.mouseisincom = false;
		}

		/// <summary>
		/// A press outside the box commits a non-empty edit. A press inside the box for a mouse
		/// step sets that step and its partner to the button pressed.
		/// </summary>
		private void MacroCommand_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (!this.mouseisincom)
			{
				if (this.MacroReCommand != null && this.MacroReCommand.Text.Length > 0)
				{
					this.A.Content = this.MacroReCommand.Text;
					this.MacroReCommand.Visibility = Visibility.Hidden;
					this.MacroList.Children.Remove(this.MacroReCommand);
					this.MacroReCommand = null;
					this.CalMacroLength();
					this.MacroList.Children.Clear();
					this.ChangeLine = 0;
					ArrayList arrayList = new ArrayList();
					for (int i = 0; i < this.MacroData.Count; i++)
					{
						arrayList.Add(this.MacroData[i]);
					}
					this.ShowMacroData(arrayList);
					Functions.unRegRawInput(IntPtr.Zero);
				}
				this.MSave.IsEnabled = true;
				LabelSet.BackGround(this.MSave, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
				return;
			}
			ImageBrush imageBrush = (ImageBrush)this.A.Background;
			if (imageBrush.ImageSource.ToString().Contains("mouse"))
			{
				if (e.LeftButton == MouseButtonState.Pressed)
				{
					((Label)this.MacroList.Children[this.Temp]).Content = MainPage.Language.MainMenuItem2;
					this.MacroReCommand.Text = MainPage.Language.MainMenuItem2;
				}
				else if (e.RightButton == MouseButtonState.Pressed)
				{
					((Label)this.MacroList.Children[this.Temp]).Content = MainPage.Language.MainMenuItem3;
					this.MacroReCommand.Text = MainPage.Language.MainMenuItem3;
				}
				else if (e.MiddleButton == MouseButtonState.Pressed)
				{
					((Label)this.MacroList.Children[this.Temp]).Content = MainPage.Language.MainMenuItem4;
					this.MacroReCommand.Text = MainPage.Language.MainMenuItem4;
				}
				else if (e.XButton1 == MouseButtonState.Pressed)
				{
					((Label)this.MacroList.Children[this.Temp]).Content = MainPage.Language.MainMenuItem5;
					this.MacroReCommand.Text = MainPage.Language.MainMenuItem5;
				}
				else if (e.XButton2 == MouseButtonState.Pressed)
				{
					((Label)this.MacroList.Children[this.Temp]).Content = MainPage.Language.MainMenuItem6;
					this.MacroReCommand.Text = MainPage.Language.MainMenuItem6;
				}
				this.MSave.IsEnabled = true;
				LabelSet.BackGround(this.MSave, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
			}
		}

		/// <summary>
		/// Strips characters Windows does not allow in file names. Only one kind is removed per
		/// call, but setting Text raises TextChanged again, so the others go on later calls. Names
		/// are cut to 16 characters, which is 32 UTF-16 bytes in the header.
		/// </summary>
		private void TextRemove_TextChanged(object sender, TextChangedEventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			if (textBox.Text.Contains("\\"))
			{
				textBox.Text = textBox.Text.Replace("\\", "");
			}
			else if (textBox.Text.Contains("/"))
			{
				textBox.Text = textBox.Text.Replace("/", "");
			}
			else if (textBox.Text.Contains(":"))
			{
				textBox.Text = textBox.Text.Replace(":", "");
			}
			else if (textBox.Text.Contains("*"))
			{
				textBox.Text = textBox.Text.Replace("*", "");
			}
			else if (textBox.Text.Contains("?"))
			{
				textBox.Text = textBox.Text.Replace("?", "");
			}
			else if (textBox.Text.Contains('"'))
			{
				char c = '"';
				textBox.Text = textBox.Text.Replace(c.ToString(), "");
			}
			else if (textBox.Text.Contains("<"))
			{
				textBox.Text = textBox.Text.Replace("<", "");
			}
			else if (textBox.Text.Contains(">"))
			{
				textBox.Text = textBox.Text.Replace(">", "");
			}
			else if (textBox.Text.Contains("|"))
			{
				textBox.Text = textBox.Text.Replace("|", "");
			}
			if (textBox.Text.Length >= 17)
			{
				textBox.Text = textBox.Text.Remove(16);
			}
		}

		/// <summary>
		/// Enter renames the file to the typed name and then rewrites the name in its header. An
		/// empty name cancels. An IOException, such as a name already taken, clears the box and
		/// leaves it open.
		/// </summary>
		private void PRename_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return && this.RePListBoxItem != null)
			{
				try
				{
					if (this.PRename.Text.Length != 0)
					{
						File.Move(this.MacroFolder + this.RePListBoxItem.ToolTip + ".mac", this.MacroFolder + this.PRename.Text + ".mac");
						// Content must hold the new name before Msavename, which opens the file by
						// Content.
						this.RePListBoxItem.Content = this.PRename.Text;
						this.RePListBoxItem.ToolTip = this.PRename.Text;
						this.GList.Children.Remove(this.PRename);
						this.PRename.Visibility = Visibility.Hidden;
						this.RePListBoxItem.Visibility = Visibility.Visible;
						this.Msavename(this.RePListBoxItem);
						this.RePListBoxItem = null;
					}
					else
					{
						this.PRename.Visibility = Visibility.Hidden;
						this.GList.Children.Remove(this.PRename);
						this.RePListBoxItem.Visibility = Visibility.Visible;
					}
					this.PRename = null;
				}
				catch (IOException)
				{
					this.PRename.Text = "";
				}
			}
		}

		/// <summary>
		/// Same commit as Enter in PRename_KeyDown, run when the box loses focus.
		/// </summary>
		private void TTLost_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			if (this.RePListBoxItem != null)
			{
				try
				{
					if (this.PRename.Text.Length != 0)
					{
						File.Move(this.MacroFolder + this.RePListBoxItem.ToolTip + ".mac", this.MacroFolder + this.PRename.Text + ".mac");
						this.RePListBoxItem.Content = this.PRename.Text;
						this.RePListBoxItem.ToolTip = this.PRename.Text;
						this.GList.Children.Remove(this.PRename);
						this.PRename.Visibility = Visibility.Hidden;
						this.RePListBoxItem.Visibility = Visibility.Visible;
						this.Msavename(this.RePListBoxItem);
						this.RePListBoxItem = null;
					}
					else
					{
						this.PRename.Visibility = Visibility.Hidden;
						this.GList.Children.Remove(this.PRename);
						this.PRename = null;
						this.RePListBoxItem.Visibility = Visibility.Visible;
					}
				}
				catch (IOException)
				{
					this.PRename.Text = "";
				}
			}
		}

		/// <summary>
		/// Delete item of the step menu. It removes the step and its partner (a press takes the
		/// next matching release, a release the nearest matching press before it), then re-encodes
		/// and redraws, which also rebuilds the connectors. It does nothing while an edit box is
		/// open.
		/// </summary>
		private void MacroMenu_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (this.MacroReCommand == null)
			{
				if (e.LeftButton == MouseButtonState.Pressed)
				{
					MenuItem menuItem = (MenuItem)sender;
					this.MacroRightMenu = (menuItem.Parent as ContextMenu);
					this.A = (Label)this.MacroRightMenu.PlacementTarget;
					this.Temp = 0;
					for (int i = 0; i < this.MacroList.Children.Count; i++)
					{
						if (this.A == (Label)this.MacroList.Children[i])
						{
							this.MacroList.Children.Remove(this.A);
							this.Temp = i;
							break;
						}
					}
					// After A is removed, the search starts at its old index, which now holds the
					// next child.
					ImageBrush imageBrush = (ImageBrush)this.A.Background;
					if (imageBrush.ImageSource.ToString().Contains("down"))
					{
						for (int j = this.Temp; j < this.MacroList.Children.Count; j++)
						{
							ImageBrush imageBrush2 = (ImageBrush)((Label)this.MacroList.Children[j]).Background;
							if (this.A.Content == ((Label)this.MacroList.Children[j]).Content && imageBrush2.ImageSource.ToString().Contains("up"))
							{
								this.MacroList.Children.RemoveAt(j);
								break;
							}
						}
					}
					else if (imageBrush.ImageSource.ToString().Contains("up"))
					{
						for (int k = this.Temp; k > 0; k--)
						{
							ImageBrush imageBrush3 = (ImageBrush)((Label)this.MacroList.Children[k - 1]).Background;
							if (this.A.Content == ((Label)this.MacroList.Children[k - 1]).Content && imageBrush3.ImageSource.ToString().Contains("down"))
							{
								this.MacroList.Children.RemoveAt(k - 1);
								break;
							}
						}
					}
					this.CalMacroLength();
					this.MacroList.Children.Clear();
					this.ChangeLine = 0;
					ArrayList arrayList = new ArrayList();
					for (int i = 0; i < this.MacroData.Count; i++)
					{
						arrayList.Add(this.MacroData[i]);
					}
					this.ShowMacroData(arrayList);
				}
				this.MSave.IsEnabled = true;
				LabelSet.BackGround(this.MSave, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), this.Color7);
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			this.ListMacro();
			MainPage.Macro.initKeyDatax();
			MenuItem menuItem = new MenuItem();
			menuItem.PreviewMouseDown += new MouseButtonEventHandler(this.MacroMenu_MouseDown);
			this.MacroRightMenu.Name = "MacroRightMenu";
			menuItem.Header = MainPage.Language.Text012;
			MenuItem menuItem2 = new MenuItem();
			menuItem2.PreviewMouseDown += new MouseButtonEventHandler(this.MacroEdit_MouseDown);
			menuItem2.Header = MainPage.Language.Text013;
			// Edit is added before Delete, so it is first in the menu.
			this.MacroRightMenu.Items.Add(menuItem2);
			this.MacroRightMenu.Items.Add(menuItem);
			this.TM.Content = MainPage.Language.KeyFunction7;
			this.Record.Content = MainPage.Language.Text086;
			this.MClear.Content = MainPage.Language.Text104;
			this.MSave.Content = MainPage.Language.Text009;
			IntPtr intPtr = new WindowInteropHelper(this).Handle;
			// Hooks WndProc into this window's messages so raw input reaches the recorder.
			HwndSource.FromHwnd(intPtr).AddHook(new HwndSourceHook(this.WndProc));
			// Sets the extended style (GWL_EXSTYLE, -20) to WS_EX_TOOLWINDOW (0x80), which keeps
			// the window off the taskbar.
			NativeMethods.SetWindowLong(intPtr, -20, 128u);
			// Nothing is unsaved when the window opens.
			this.MSave.IsEnabled = false;
			LabelSet.BackGround(this.MSave, new Uri("pack://application:,,,/Resources/btm_un.png", UriKind.Absolute), this.Color8);
			// Defaults: the recorded gaps are kept as delay steps.
			MainPage.Macro.FixMacroTime = "0";
			MainPage.Macro.WithDelay = true;
		}

		/// <summary>
		/// Creates FileName + FileCount + FileExtension from the template bytes, with the name in
		/// the header, then checks the new entry so it loads. FileMode.CreateNew throws IOException
		/// when the name is taken, and the next two-digit number is tried. The series runs from
		/// "01" through "99"; after that nothing is created.
		/// </summary>
		private void NewFile(string FileExtension, byte[] File, string FileFloder, string FileName, string FileCount)
		{
			try
			{
				FileStream fileStream = new FileStream(string.Concat(new string[]
				{
					FileFloder,
					"\\",
					FileName,
					FileCount,
					FileExtension
				}), FileMode.CreateNew);
				// "01" restarts the counter, so each new series begins at 1.
				if (FileCount == "01")
				{
					this.filecount = 1;
				}
				using (BinaryWriter binaryWriter = new BinaryWriter(fileStream))
				{
					byte[] bytes = Encoding.Unicode.GetBytes(FileName + FileCount);
					// The File parameter hides System.IO.File in this method. The name layout
					// matches Msavename: byte 5 is the UTF-16 byte length, and the name starts at
					// byte 6.
					File[5] = (byte)bytes.Length;
					byte[] array = new byte[34];
					for (int i = 0; i < bytes.Length; i++)
					{
						array[i] = bytes[i];
					}
					for (int j = 6; j < array.Length + 6; j++)
					{
						File[j] = array[j - 6];
					}
					for (int k = 0; k < File.Length; k++)
					{
						binaryWriter.BaseStream.WriteByte(File[k]);
					}
					binaryWriter.Close();
				}
				fileStream.Dispose();
				this.ListMacro();
			}
			catch (IOException)
			{
				// An empty count starts the numbering at the current filecount.
				if (FileCount == "")
				{
					this.NewFile(FileExtension, File, FileFloder, FileName, string.Format("{0:00}", this.filecount));
				}
				else
				{
					this.filecount++;
					if (this.filecount < 100)
					{
						this.NewFile(FileExtension, File, FileFloder, FileName, string.Format("{0:00}", this.filecount));
					}
				}
				return;
			}
			RadioButton radioButton = new RadioButton();
			for (int i = 0; i < this.GList.Children.Count; i++)
			{
				radioButton = null;
				radioButton = (RadioButton)this.GList.Children[i];
				if (radioButton.ToolTip.ToString() == FileName + FileCount)
				{
					radioButton.IsChecked = new bool?(true);
					break;
				}
			}
		}

		/// <summary>
		/// An enabled MSave means unsaved changes, so PopMessage2 asks with Text122. A true
		/// DialogResult cancels the close.
		/// </summary>
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			if (this.MSave.IsEnabled)
			{
				MainPage.Language.MessageText = MainPage.Language.Text122;
				MainPage.Language.MessagetitText = MainPage.Language.Text052;
				this.openpop2();
				bool? dialogResult = this.PopWindow.DialogResult;
				if (dialogResult.Value)
				{
					e.Cancel = true;
					if (this.PopWindow != null)
					{
						this.PopWindow.Close();
					}
					if (this.MacroPage != null)
					{
						this.MacroPage.Close();
					}
				}
				return;
			}
			if (this.PopWindow != null)
			{
				this.PopWindow.Close();
			}
			if (this.MacroPage != null)
			{
				this.MacroPage.Close();
			}
		}

		private void Arrow_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Hand;
		}

		private void Arrow_B_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Arrow;
		}

		private void DPIV_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.IBeam;
		}

		private void DPIV_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = Cursors.Arrow;
		}
	}
}
