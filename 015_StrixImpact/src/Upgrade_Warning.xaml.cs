// Asks before an optional firmware update (MainPage.CheckFW): OK gives true, Cancel false. The skip
// box writes the CheckFirmware value that CheckFW reads ("FALSE" turns the check off).
using System;
using System.Windows;
using Microsoft.Win32;

namespace StrixImpact
{
    public partial class Upgrade_Warning : Window
    {
        public Upgrade_Warning()
        {
            InitializeComponent();

            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware Update");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "We're going to update your firmware. To continue, press OK.");
            ckSkip.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Skip checking for firmware updates.");
            btnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
            btnOk.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }

        private void DragWindow(Object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void Skip_Checked(object sender, RoutedEventArgs e)
        {
            if (ckSkip == null)
                return;

            RegistryKey r = Registry.CurrentUser.CreateSubKey("Software\\BRIVERIA\\ROG Armoury");
            r.SetValue("CheckFirmware", ckSkip.IsChecked == true ? "FALSE" : "TRUE");
        }

        private void OnClick(object sender, EventArgs e)
        {
            DialogResult = sender == btnOk;
        }
    }
}
