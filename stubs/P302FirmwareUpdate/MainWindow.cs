// Stand-in for P302FirmwareUpdate.MainWindow, the P302 mouse firmware updater, which is not in the
// repo (nor its firmware image). It flashes nothing: it tells that the firmware is old and lets the
// user go on (DialogResult true) or close the page (false), and, like the updaters in the repo, can
// turn the check off (the registry value CheckFirmware = "FALSE" under the key the pages read).
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace P302FirmwareUpdate
{
    public class MainWindow : Window
    {
        CheckBox CheckFW = new CheckBox();

        /// <summary>
        /// HID and Mouse are the device paths; Version is the version the caller read (0 when
        /// unknown) and FirmwareFile an image to send (empty: none).
        /// </summary>
        public MainWindow(string HID, string Mouse, byte Version, byte[] FirmwareFile)
        {
            Title = "Firmware update";
            Width = 420;
            Height = 200;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            StackPanel Panel = new StackPanel() { Margin = new Thickness(15) };
            Panel.Children.Add(new TextBlock()
            {
                TextWrapping = TextWrapping.Wrap,
                Text = "The mouse firmware" + (Version != 0 ? " (version " + Version + ")" : "") +
                    " is older than this page needs. No firmware updater is part of this build.\n" + HID
            });
            CheckFW.Content = "Do not check the firmware again";
            CheckFW.Margin = new Thickness(0, 10, 0, 10);
            Panel.Children.Add(CheckFW);
            StackPanel Buttons = new StackPanel() { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            Button Go = new Button() { Content = "Continue", Width = 90, Margin = new Thickness(5) };
            Button Close = new Button() { Content = "Close", Width = 90, Margin = new Thickness(5), IsCancel = true };
            Go.Click += (s, e) => { SaveCheck(); DialogResult = true; };
            Close.Click += (s, e) => { SaveCheck(); DialogResult = false; };
            Buttons.Children.Add(Go);
            Buttons.Children.Add(Close);
            Panel.Children.Add(Buttons);
            Content = Panel;
        }

        void SaveCheck()
        {
            if (CheckFW.IsChecked != true) return;
            try
            {
                Registry.CurrentUser.CreateSubKey(@"Software\BRIVERIA\ROG Armoury").SetValue("CheckFirmware", "FALSE");
            }
            catch (Exception) { }
        }
    }
}
