using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace GLADIUS
{
	public partial class MacroSettingPage: Window
	{
		#region Window_Loaded
		System.Windows.Media.Matrix m; //定義
		System.Windows.Media.SolidColorBrush Color7 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(210, 210, 210));

		private double X, Y;
		public MacroSettingPage(double Top, double Left)
		{
			InitializeComponent();

			X = Left;
			Y = Top;

			#region 換語系
			Text1.Content = MainPage.Language.Text048;
			Text2.Content = MainPage.Language.Text049;
			Text3.Content = MainPage.Language.Text050;
			OK_Copy.Content = MainPage.Language.Text101;
			OK.Content = MainPage.Language.Text099;
			#endregion
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			m = MainPage.SclaeForm.Scale();

			IntPtr hwnd = new WindowInteropHelper(this).Handle;
			// The handle exists only after loading; this replaces the extended style with the
			// tool-window style.
			MainPage.NativeMethods.SetWindowLong(hwnd, MainPage.NativeMethods.GWL_EXSTYLE, MainPage.NativeMethods.WS_EX_TOOLWINDOW);
			Top = Y + 290;
			Left = X + 220;

			MainPage.Functions.SetControl(Main.Children);

			// Checking this fires withtime1_Checked, so every opening resets the shared setting to
			// "0" with delay on.
			withtime1.IsChecked = true;
			// ActualWidth is known only after layout, which is why placement waits for Loaded;
			// KeyIn and OK_Copy follow the translated label widths.
			KeyIn.Margin = new Thickness(Text2.Margin.Left + Text2.ActualWidth + 5, KeyIn.Margin.Top, KeyIn.Margin.Right, KeyIn.Margin.Bottom);
			OK_Copy.Margin = new Thickness(KeyIn.Margin.Left + KeyIn.ActualWidth + 2, OK_Copy.Margin.Top, OK_Copy.Margin.Right, OK_Copy.Margin.Bottom);
		}
		#endregion

		#region "OK" selected
		private void OK_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		private void OK_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
			MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/Resources/btm_o.png", UriKind.Absolute), Color7);
		}

		private void OK_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
			MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), Color7);
		}

		private void OK_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/Resources/btm_d.png", UriKind.Absolute), Color7);
		}

		private void OK_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/Resources/btm_o.png", UriKind.Absolute), Color7);
			// Setting the text raises TextChanged, which stores "1" as the fixed delay before
			// closing.
			if (withtime2.IsChecked == true && KeyIn.Text == "")
			{
				KeyIn.Text = "1";
			}
			Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
			Close();
		}
		#endregion

		#region KeyIn
		/// <summary>
		/// Cutting to five characters fires this handler again with the shorter text. Five digits
		/// stay within Int32, so only empty or non-digit text fails parsing and stores "1".
		/// </summary>
		private void KeyIn_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (KeyIn.Text.Length > 5)
			{
				KeyIn.Text = KeyIn.Text.Remove(5);
			}

			if (withtime2 == null || withtime2.IsChecked != true)
			{
				return;
			}

			try
			{
				Convert.ToInt32(KeyIn.Text);
				MainPage.Macro.FixMacroTime = KeyIn.Text;
			}
			catch (SystemException)
			{
				MainPage.Macro.FixMacroTime = "1";
			}
		}

		/// <summary>
		/// Only top-row and keypad digits get through; other keys are swallowed.
		/// </summary>
		private void KeyIn_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.Key < Key.D0 || e.Key > Key.D9) &&
					(e.Key < Key.NumPad0 || e.Key > Key.NumPad9))
			{
				e.Handled = true;
			}
		}
		#endregion

		#region Radio 
		private void nodelay_Checked(object sender, RoutedEventArgs e)
		{
			MainPage.Macro.WithDelay = false;
		}

		private void withtime2_Checked(object sender, RoutedEventArgs e)
		{
			MainPage.Macro.WithDelay = true;
			MainPage.Macro.FixMacroTime = KeyIn.Text;
		}

		private void withtime1_Checked(object sender, RoutedEventArgs e)
		{
			MainPage.Macro.WithDelay = true;
			MainPage.Macro.FixMacroTime = "0";
		}
		#endregion

		#region 滑鼠進入
		private void Arrow_MouseEnter(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
		}

		private void Arrow_B_MouseLeave(object sender, MouseEventArgs e)
		{
			Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
		}
		#endregion
		
		private void Window_Activated(object sender, EventArgs e)
		{
		}
	}
}
