using ChildUI;
using Lan;
using Macro;
using Microsoft.Win32;
using SPATHAHID;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Compression;
using System.IO.Ports;
using System.Security.Permissions;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace GLADIUS
{
	public partial class AK47 : Window, IComponentConnector
	{
		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				this.MWindow = (AK47)target;
				this.MWindow.Loaded += new RoutedEventHandler(this.Window_Loaded);
				this.MWindow.KeyDown += new System.Windows.Input.KeyEventHandler(this.Window_KeyDown);
				this.MWindow.KeyUp += new System.Windows.Input.KeyEventHandler(this.Window_KeyUp);
				this.MWindow.Closing += new CancelEventHandler(this.Window_Closing);
				this.MWindow.MouseDown += new MouseButtonEventHandler(this.Window_MouseDown);
				this.MWindow.StateChanged += new EventHandler(this.Window_StateChanged);
				this.MWindow.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Window_MouseLeave);
				this.MWindow.LostFocus += new RoutedEventHandler(this.Window_LostFocus);
				return;
			case 2:
				this.Main = (System.Windows.Controls.Grid)target;
				return;
			case 3:
				this.Default = (System.Windows.Controls.Label)target;
				this.Default.MouseDown += new MouseButtonEventHandler(this.Default_MouseDown);
				this.Default.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Default_MouseEnter);
				this.Default.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Default_MouseLeave);
				this.Default.MouseLeftButtonDown += new MouseButtonEventHandler(this.Default_MouseLeftButtonDown);
				this.Default.MouseLeftButtonUp += new MouseButtonEventHandler(this.Default_MouseLeftButtonUp);
				return;
			case 4:
				this.Apply = (System.Windows.Controls.Label)target;
				this.Apply.MouseDown += new MouseButtonEventHandler(this.Apply_MouseDown);
				this.Apply.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Apply_MouseEnter);
				this.Apply.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Apply_MouseLeave);
				this.Apply.MouseLeftButtonDown += new MouseButtonEventHandler(this.Apply_MouseLeftButtonDown);
				this.Apply.MouseLeftButtonUp += new MouseButtonEventHandler(this.Apply_MouseLeftButtonUp);
				return;
			case 5:
				this.Write = (System.Windows.Controls.Label)target;
				this.Write.MouseDown += new MouseButtonEventHandler(this.Save_MouseDown);
				this.Write.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Save_MouseEnter);
				this.Write.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Save_MouseLeave);
				this.Write.MouseLeftButtonDown += new MouseButtonEventHandler(this.Save_MouseLeftButtonDown);
				this.Write.MouseLeftButtonUp += new MouseButtonEventHandler(this.Save_MouseLeftButtonUp);
				return;
			case 6:
				this.Profile1 = (System.Windows.Controls.RadioButton)target;
				this.Profile1.MouseDoubleClick += new MouseButtonEventHandler(this.Profile1_MouseDoubleClick);
				return;
			case 7:
				this.PM = (System.Windows.Controls.Label)target;
				return;
			case 8:
				this.ButtonAss = (System.Windows.Controls.Grid)target;
				return;
			case 9:
				this.MouseB = (System.Windows.Controls.Label)target;
				return;
			case 10:
				this.B1_M = (System.Windows.Controls.Label)target;
				this.B1_M.MouseDown += new MouseButtonEventHandler(this.B1_MouseDown);
				this.B1_M.MouseEnter += new System.Windows.Input.MouseEventHandler(this.B1_MouseEnter);
				this.B1_M.MouseLeave += new System.Windows.Input.MouseEventHandler(this.B1_MouseLeave);
				this.B1_M.MouseLeftButtonDown += new MouseButtonEventHandler(this.B1_MouseLeftButtonDown);
				this.B1_M.MouseLeftButtonUp += new MouseButtonEventHandler(this.B1_MouseLeftButtonUp);
				return;
			case 11:
				this.B5_M = (System.Windows.Controls.Label)target;
				this.B5_M.MouseDown += new MouseButtonEventHandler(this.B5_MouseDown);
				this.B5_M.MouseEnter += new System.Windows.Input.MouseEventHandler(this.B5_MouseEnter);
				this.B5_M.MouseLeave += new System.Windows.Input.MouseEventHandler(this.B5_MouseLeave);
				this.B5_M.MouseLeftButtonDown += new MouseButtonEventHandler(this.B5_MouseLeftButtonDown);
				this.B5_M.MouseLeftButtonUp += new MouseButtonEventHandler(this.B5_MouseLeftButtonUp);
				return;
			case 12:
				this.B6_M = (System.Windows.Controls.Label)target;
				this.B6_M.MouseDown += new MouseButtonEventHandler(this.B6_MouseDown);
				this.B6_M.MouseEnter += new System.Windows.Input.MouseEventHandler(this.B6_MouseEnter);
				this.B6_M.MouseLeave += new System.Windows.Input.MouseEventHandler(this.B6_MouseLeave);
				this.B6_M.MouseLeftButtonDown += new MouseButtonEventHandler(this.B6_MouseLeftButtonDown);
				this.B6_M.MouseLeftButtonUp += new MouseButtonEventHandler(this.B6_MouseLeftButtonUp);
				return;
			case 13:
				this.B7_M = (System.Windows.Controls.Label)target;
				this.B7_M.MouseDown += new MouseButtonEventHandler(this.B7_MouseDown);
				this.B7_M.MouseEnter += new System.Windows.Input.MouseEventHandler(this.B7_MouseEnter);
				this.B7_M.MouseLeave += new System.Windows.Input.MouseEventHandler(this.B7_MouseLeave);
				this.B7_M.MouseLeftButtonDown += new MouseButtonEventHandler(this.B7_MouseLeftButtonDown);
				this.B7_M.MouseLeftButtonUp += new MouseButtonEventHandler(this.B7_MouseLeftButtonUp);
				return;
			case 14:
				this.B8_M = (System.Windows.Controls.Label)target;
				this.B8_M.MouseDown += new MouseButtonEventHandler(this.B8_MouseDown);
				this.B8_M.MouseEnter += new System.Windows.Input.MouseEventHandler(this.B8_MouseEnter);
				this.B8_M.MouseLeave += new System.Windows.Input.MouseEventHandler(this.B8_MouseLeave);
				this.B8_M.MouseLeftButtonDown += new MouseButtonEventHandler(this.B8_MouseLeftButtonDown);
				this.B8_M.MouseLeftButtonUp += new MouseButtonEventHandler(this.B8_MouseLeftButtonUp);
				return;
			case 15:
				this.B3_M = (System.Windows.Controls.Label)target;
				this.B3_M.MouseDown += new MouseButtonEventHandler(this.B3_MouseDown);
				this.B3_M.MouseEnter += new System.Windows.Input.MouseEventHandler(this.B3_MouseEnter);
				this.B3_M.MouseLeave += new System.Windows.Input.MouseEventHandler(this.B3_MouseLeave);
				this.B3_M.MouseLeftButtonDown += new MouseButtonEventHandler(this.B3_MouseLeftButtonDown);
				this.B3_M.MouseLeftButtonUp += new MouseButtonEventHandler(this.B3_MouseLeftButtonUp);
				return;
			case 16:
				this.B4_M = (System.Windows.Controls.Label)target;
				this.B4_M.MouseDown += new MouseButtonEventHandler(this.B4_MouseDown);
				this.B4_M.MouseEnter += new System.Windows.Input.MouseEventHandler(this.B4_MouseEnter);
				this.B4_M.MouseLeave += new System.Windows.Input.MouseEventHandler(this.B4_MouseLeave);
				this.B4_M.MouseLeftButtonDown += new MouseButtonEventHandler(this.B4_MouseLeftButtonDown);
				this.B4_M.MouseLeftButtonUp += new MouseButtonEventHandler(this.B4_MouseLeftButtonUp);
				return;
			case 17:
				this.B2_M = (System.Windows.Controls.Label)target;
				this.B2_M.MouseDown += new MouseButtonEventHandler(this.B2_MouseDown);
				this.B2_M.MouseEnter += new System.Windows.Input.MouseEventHandler(this.B2_MouseEnter);
				this.B2_M.MouseLeave += new System.Windows.Input.MouseEventHandler(this.B2_MouseLeave);
				this.B2_M.MouseLeftButtonDown += new MouseButtonEventHandler(this.B2_MouseLeftButtonDown);
				this.B2_M.MouseLeftButtonUp += new MouseButtonEventHandler(this.B2_MouseLeftButtonUp);
				return;
			case 18:
				this.B1 = (System.Windows.Controls.Button)target;
				this.B1.Click += new RoutedEventHandler(this.Button_Click);
				this.B1.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Button_MouseEnter);
				this.B1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Button_MouseLeave);
				return;
			case 19:
				this.B2 = (System.Windows.Controls.Button)target;
				this.B2.Click += new RoutedEventHandler(this.Button_Click);
				this.B2.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Button_MouseEnter);
				this.B2.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Button_MouseLeave);
				return;
			case 20:
				this.B3 = (System.Windows.Controls.Button)target;
				this.B3.Click += new RoutedEventHandler(this.Button_Click);
				this.B3.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Button_MouseEnter);
				this.B3.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Button_MouseLeave);
				return;
			case 21:
				this.B4 = (System.Windows.Controls.Button)target;
				this.B4.Click += new RoutedEventHandler(this.Button_Click);
				this.B4.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Button_MouseEnter);
				this.B4.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Button_MouseLeave);
				return;
			case 22:
				this.B5 = (System.Windows.Controls.Button)target;
				this.B5.Click += new RoutedEventHandler(this.Button_Click);
				this.B5.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Button_MouseEnter);
				this.B5.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Button_MouseLeave);
				return;
			case 23:
				this.B6 = (System.Windows.Controls.Button)target;
				this.B6.Click += new RoutedEventHandler(this.Button_Click);
				this.B6.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Button_MouseEnter);
				this.B6.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Button_MouseLeave);
				return;
			case 24:
				this.B7 = (System.Windows.Controls.Button)target;
				this.B7.Click += new RoutedEventHandler(this.Button_Click);
				this.B7.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Button_MouseEnter);
				this.B7.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Button_MouseLeave);
				return;
			case 25:
				this.B8 = (System.Windows.Controls.Button)target;
				this.B8.Click += new RoutedEventHandler(this.Button_Click);
				this.B8.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Button_MouseEnter);
				this.B8.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Button_MouseLeave);
				return;
			case 26:
				this.B8P = (System.Windows.Controls.Label)target;
				return;
			case 27:
				this.B7P = (System.Windows.Controls.Label)target;
				return;
			case 28:
				this.B6P = (System.Windows.Controls.Label)target;
				return;
			case 29:
				this.B5P = (System.Windows.Controls.Label)target;
				return;
			case 30:
				this.B4P = (System.Windows.Controls.Label)target;
				return;
			case 31:
				this.B3P = (System.Windows.Controls.Label)target;
				return;
			case 32:
				this.B2P = (System.Windows.Controls.Label)target;
				return;
			case 33:
				this.B1P = (System.Windows.Controls.Label)target;
				return;
			case 34:
				this.Performace_G = (System.Windows.Controls.Grid)target;
				return;
			case 35:
				this.DPI1 = (System.Windows.Controls.Grid)target;
				this.DPI1.MouseLeftButtonDown += new MouseButtonEventHandler(this.Grid_MouseLeftButtonDown);
				this.DPI1.MouseMove += new System.Windows.Input.MouseEventHandler(this.DPI1_MouseMove);
				this.DPI1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.asd_MouseLeave);
				return;
			case 36:
				this.DPIC1 = (System.Windows.Controls.Label)target;
				return;
			case 37:
				this.Slider_DPI1 = (System.Windows.Controls.Slider)target;
				this.Slider_DPI1.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Slider_ValueChanged);
				this.Slider_DPI1.MouseDown += new MouseButtonEventHandler(this.Slider_DPI1_MouseDown);
				return;
			case 38:
				this.DPIV_Copy = (System.Windows.Controls.Label)target;
				this.DPIV_Copy.MouseDown += new MouseButtonEventHandler(this.DPIV_MouseDown);
				return;
			case 39:
				this.asd = (System.Windows.Controls.Image)target;
				this.asd.MouseLeftButtonDown += new MouseButtonEventHandler(this.asd_MouseLeftButtonDown);
				this.asd.MouseLeftButtonUp += new MouseButtonEventHandler(this.asd_MouseLeftButtonUp);
				this.asd.MouseMove += new System.Windows.Input.MouseEventHandler(this.asd_MouseMove);
				this.asd.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				this.asd.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				return;
			case 40:
				this.DPIV = (System.Windows.Controls.TextBox)target;
				this.DPIV.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(this.DPIV_PreviewMouseLeftButtonUp);
				this.DPIV.TextChanged += new TextChangedEventHandler(this.DPIV_TextChanged);
				this.DPIV.KeyDown += new System.Windows.Input.KeyEventHandler(this.DPIV_KeyDown);
				this.DPIV.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.DPIV_LostKeyboardFocus);
				this.DPIV.MouseEnter += new System.Windows.Input.MouseEventHandler(this.DPIV1_MouseEnter);
				this.DPIV.MouseLeave += new System.Windows.Input.MouseEventHandler(this.DPIV1_MouseLeave);
				return;
			case 41:
				this.SEN1 = (System.Windows.Controls.TextBlock)target;
				return;
			case 42:
				this.DPI2 = (System.Windows.Controls.Grid)target;
				this.DPI2.MouseLeftButtonDown += new MouseButtonEventHandler(this.Grid_MouseLeftButtonDown);
				this.DPI2.MouseMove += new System.Windows.Input.MouseEventHandler(this.DPI1_MouseMove);
				this.DPI2.MouseLeave += new System.Windows.Input.MouseEventHandler(this.asd_MouseLeave);
				return;
			case 43:
				this.DPIC2 = (System.Windows.Controls.Label)target;
				return;
			case 44:
				this.Slider_DPI2 = (System.Windows.Controls.Slider)target;
				this.Slider_DPI2.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Slider_ValueChanged);
				this.Slider_DPI2.MouseDown += new MouseButtonEventHandler(this.Slider_DPI1_MouseDown);
				return;
			case 45:
				this.DPIV_Copy1 = (System.Windows.Controls.Label)target;
				this.DPIV_Copy1.MouseDown += new MouseButtonEventHandler(this.DPIV_MouseDown);
				return;
			case 46:
				this.asd1 = (System.Windows.Controls.Image)target;
				this.asd1.MouseLeftButtonDown += new MouseButtonEventHandler(this.asd_MouseLeftButtonDown);
				this.asd1.MouseLeftButtonUp += new MouseButtonEventHandler(this.asd_MouseLeftButtonUp);
				this.asd1.MouseMove += new System.Windows.Input.MouseEventHandler(this.asd_MouseMove);
				this.asd1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				this.asd1.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				return;
			case 47:
				this.SEN2 = (System.Windows.Controls.TextBlock)target;
				return;
			case 48:
				this.DPIV1 = (System.Windows.Controls.TextBox)target;
				this.DPIV1.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(this.DPIV_PreviewMouseLeftButtonUp);
				this.DPIV1.TextChanged += new TextChangedEventHandler(this.DPIV1_TextChanged);
				this.DPIV1.KeyDown += new System.Windows.Input.KeyEventHandler(this.DPIV1_KeyDown);
				this.DPIV1.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.DPIV1_LostKeyboardFocus);
				this.DPIV1.MouseEnter += new System.Windows.Input.MouseEventHandler(this.DPIV1_MouseEnter);
				this.DPIV1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.DPIV1_MouseLeave);
				return;
			case 49:
				this.ACCELERATION = (System.Windows.Controls.Label)target;
				return;
			case 50:
				this.Sen = (System.Windows.Controls.Label)target;
				return;
			case 51:
				this.Speed = (System.Windows.Controls.Label)target;
				return;
			case 52:
				this.Acceleration = (System.Windows.Controls.Label)target;
				return;
			case 53:
				this.Deceleration = (System.Windows.Controls.Label)target;
				return;
			case 54:
				this.arc2 = (System.Windows.Controls.Label)target;
				return;
			case 55:
				this.arc1 = (System.Windows.Controls.Label)target;
				return;
			case 56:
				this.Accelerationslider = (System.Windows.Controls.Slider)target;
				this.Accelerationslider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Accelerationslider_ValueChanged);
				return;
			case 57:
				this.Decelerationslider = (System.Windows.Controls.Slider)target;
				this.Decelerationslider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Decelerationslider_ValueChanged);
				return;
			case 58:
				this.ANGLE_SNAPPING = (System.Windows.Controls.Label)target;
				return;
			case 59:
				this.AngelL = (System.Windows.Controls.Label)target;
				return;
			case 60:
				this.Angelslider = (System.Windows.Controls.Slider)target;
				this.Angelslider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Angelslider_ValueChanged);
				return;
			case 61:
				this.POLLINGRATE = (System.Windows.Controls.Label)target;
				return;
			case 62:
				this.PL = (System.Windows.Controls.Label)target;
				return;
			case 63:
				this.Pollslider = (System.Windows.Controls.Slider)target;
				this.Pollslider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Slider_ValueChanged_1);
				return;
			case 64:
				this.SEN2_Copy = (System.Windows.Controls.Label)target;
				return;
			case 65:
				this.BSlider = (System.Windows.Controls.Slider)target;
				this.BSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.BSlider_ValueChanged);
				return;
			case 66:
				this.Surface_G = (System.Windows.Controls.Grid)target;
				return;
			case 67:
				this.Mouse_Copy = (System.Windows.Controls.Label)target;
				return;
			case 68:
				this.LightBR_RADIO = (System.Windows.Controls.RadioButton)target;
				this.LightBR_RADIO.Checked += new RoutedEventHandler(this.LightBR_RADIO_Checked);
				this.LightBR_RADIO.MouseLeave += new System.Windows.Input.MouseEventHandler(this.LightBR_RADIO_MouseLeave);
				this.LightBR_RADIO.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				return;
			case 69:
				this.LightBR_ST = (System.Windows.Controls.RadioButton)target;
				this.LightBR_ST.Checked += new RoutedEventHandler(this.LightBR_ST_Checked);
				this.LightBR_ST.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				this.LightBR_ST.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				return;
			case 70:
				this.LIGHTING_EFFECTS = (System.Windows.Controls.Label)target;
				return;
			case 71:
				this.Breathing = (System.Windows.Controls.Label)target;
				return;
			case 72:
				this.Steady = (System.Windows.Controls.Label)target;
				return;
			case 73:
				this.LIGHTING_SWITCH = (System.Windows.Controls.Label)target;
				return;
			case 74:
				this.WheelLight = (System.Windows.Controls.CheckBox)target;
				this.WheelLight.Checked += new RoutedEventHandler(this.WheelLight_Checked);
				this.WheelLight.Unchecked += new RoutedEventHandler(this.WheelLight_Unchecked);
				return;
			case 75:
				this.DPILight = (System.Windows.Controls.CheckBox)target;
				this.DPILight.Checked += new RoutedEventHandler(this.DPILight_Checked);
				this.DPILight.Unchecked += new RoutedEventHandler(this.DPILight_Unchecked);
				return;
			case 76:
				this.SignLight = (System.Windows.Controls.CheckBox)target;
				this.SignLight.Checked += new RoutedEventHandler(this.SignLight_Checked);
				this.SignLight.Unchecked += new RoutedEventHandler(this.SignLight_Unchecked);
				return;
			case 77:
				this.WL1 = (System.Windows.Controls.Label)target;
				return;
			case 78:
				this.WL = (System.Windows.Controls.Label)target;
				this.WL.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(this.WL_PreviewMouseLeftButtonUp);
				this.WL.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				this.WL.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				return;
			case 79:
				this.RL = (System.Windows.Controls.Label)target;
				return;
			case 80:
				this.RL1 = (System.Windows.Controls.Label)target;
				this.RL1.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(this.RL_PreviewMouseLeftButtonUp);
				this.RL1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				this.RL1.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				return;
			case 81:
				this.DL1 = (System.Windows.Controls.Label)target;
				return;
			case 82:
				this.DL = (System.Windows.Controls.Label)target;
				this.DL.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(this.DL_PreviewMouseLeftButtonUp);
				this.DL.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				this.DL.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				return;
			case 83:
				this.DPI_L = (System.Windows.Controls.TextBlock)target;
				return;
			case 84:
				this.Sign = (System.Windows.Controls.TextBlock)target;
				return;
			case 85:
				this.Wheel = (System.Windows.Controls.TextBlock)target;
				return;
			case 86:
				this.Page4 = (System.Windows.Controls.Grid)target;
				return;
			case 87:
				this.CalONCheck = (System.Windows.Controls.CheckBox)target;
				this.CalONCheck.Checked += new RoutedEventHandler(this.CheckBox_Checked);
				this.CalONCheck.Unchecked += new RoutedEventHandler(this.CheckBox_Unchecked);
				this.CalONCheck.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				this.CalONCheck.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				return;
			case 88:
				this.Opensurface = (System.Windows.Controls.Label)target;
				return;
			case 89:
				this.Page4_inside = (System.Windows.Controls.Grid)target;
				return;
			case 90:
				this.LightBR_RADIO_Copy = (System.Windows.Controls.RadioButton)target;
				this.LightBR_RADIO_Copy.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				this.LightBR_RADIO_Copy.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				return;
			case 91:
				this.LightBR_RADIO_Copy1 = (System.Windows.Controls.RadioButton)target;
				this.LightBR_RADIO_Copy1.Checked += new RoutedEventHandler(this.LightBR_RADIO_Copy1_Checked);
				this.LightBR_RADIO_Copy1.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				this.LightBR_RADIO_Copy1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				return;
			case 92:
				this.Other_Mouse_pad = (System.Windows.Controls.Label)target;
				return;
			case 93:
				this.AK47_Mouse_pad = (System.Windows.Controls.Label)target;
				return;
			case 94:
				this.PresetSurfaces = (System.Windows.Controls.Grid)target;
				return;
			case 95:
				this.AK47_Mouse_pad_Copy = (System.Windows.Controls.Label)target;
				return;
			case 96:
				this.SURList = (System.Windows.Controls.ListBox)target;
				this.SURList.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.SURList_SelectionChanged);
				return;
			case 97:
				this.S6 = (System.Windows.Controls.ListBoxItem)target;
				this.S6.Selected += new RoutedEventHandler(this.ListBoxItem_Selected);
				return;
			case 98:
				this.S7 = (System.Windows.Controls.ListBoxItem)target;
				this.S7.Selected += new RoutedEventHandler(this.ListBoxItem_Selected);
				return;
			case 99:
				this.S1 = (System.Windows.Controls.ListBoxItem)target;
				this.S1.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				this.S1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				this.S1.Selected += new RoutedEventHandler(this.ListBoxItem_Selected);
				return;
			case 100:
				this.S2 = (System.Windows.Controls.ListBoxItem)target;
				this.S2.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				this.S2.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				this.S2.Selected += new RoutedEventHandler(this.ListBoxItem_Selected);
				return;
			case 101:
				this.S3 = (System.Windows.Controls.ListBoxItem)target;
				this.S3.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				this.S3.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				this.S3.Selected += new RoutedEventHandler(this.ListBoxItem_Selected);
				return;
			case 102:
				this.S4 = (System.Windows.Controls.ListBoxItem)target;
				this.S4.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				this.S4.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				this.S4.Selected += new RoutedEventHandler(this.ListBoxItem_Selected);
				return;
			case 103:
				this.S5 = (System.Windows.Controls.ListBoxItem)target;
				this.S5.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Arrow_MouseEnter);
				this.S5.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Arrow_B_MouseLeave);
				this.S5.Selected += new RoutedEventHandler(this.ListBoxItem_Selected);
				return;
			case 104:
				this.PPP = (System.Windows.Controls.Label)target;
				return;
			case 105:
				this.Liftoffdistance = (System.Windows.Controls.Grid)target;
				return;
			case 106:
				this.Liftmouse = (System.Windows.Controls.Label)target;
				return;
			case 107:
				this.Mouse_lift_distance = (System.Windows.Controls.Label)target;
				return;
			case 108:
				this.MouseDis_2 = (System.Windows.Controls.TextBlock)target;
				return;
			case 109:
				this.Liftslider = (System.Windows.Controls.Slider)target;
				this.Liftslider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Liftslider_ValueChanged);
				return;
			case 110:
				this.TabGrid = (System.Windows.Controls.Grid)target;
				return;
			case 111:
				this.Buttons = (System.Windows.Controls.RadioButton)target;
				this.Buttons.Checked += new RoutedEventHandler(this.Tab_Checked);
				this.Buttons.Unchecked += new RoutedEventHandler(this.Tab_UnChecked);
				return;
			case 112:
				this.Lighting = (System.Windows.Controls.RadioButton)target;
				this.Lighting.Checked += new RoutedEventHandler(this.Tab_Checked);
				this.Lighting.Unchecked += new RoutedEventHandler(this.Tab_UnChecked);
				return;
			case 113:
				this.Performace = (System.Windows.Controls.RadioButton)target;
				this.Performace.Checked += new RoutedEventHandler(this.Tab_Checked);
				this.Performace.Unchecked += new RoutedEventHandler(this.Tab_UnChecked);
				return;
			case 114:
				this.CALIBRATION = (System.Windows.Controls.RadioButton)target;
				this.CALIBRATION.Checked += new RoutedEventHandler(this.Tab_Checked);
				this.CALIBRATION.Unchecked += new RoutedEventHandler(this.Tab_UnChecked);
				return;
			case 115:
				this.maskG = (System.Windows.Controls.Grid)target;
				return;
			case 116:
				this.MaskUIText = (System.Windows.Controls.TextBlock)target;
				return;
			default:
				this._contentLoaded = true;
				return;
			}
		}
	}
}
