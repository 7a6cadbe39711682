using System;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Controls;
using StrixImpact;

namespace GladiusII
{
    /// <summary>
    /// Update_Warning.xaml 的互動邏輯
    /// </summary>
    public partial class Update_Warning : Window
    {
        public Update_Warning()
        {
            InitializeComponent();

            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ROG Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,"We're going to update your firmware. To continue, press NEXT.");
            ckSkip.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,"Skip checking for firmware updates. You can enable this function in SETTINGS.");
            btnCancel.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "CANCEL");
            btnOk.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,"OK");
        }

        public void DragWindow(Object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            DragMove();
        }


        private void Skip_Checked(object sender, RoutedEventArgs e)
        {
            if (ckSkip == null)
                return;

            RegistryKey r = Microsoft.Win32.Registry.CurrentUser;
            r = r.OpenSubKey("Software", true);
            r = r.CreateSubKey("BRIVERIA");

            r = Registry.CurrentUser;
            r = r.OpenSubKey("Software", true);
            r = r.OpenSubKey("BRIVERIA", true);
            r = r.CreateSubKey("ROG Armoury");

            r = Registry.CurrentUser;
            r = r.OpenSubKey("Software", true);
            r = r.OpenSubKey("BRIVERIA", true);
            r = r.OpenSubKey("ROG Armoury", true);

            r = Registry.CurrentUser;
            r = r.OpenSubKey("Software", true);
            r = r.OpenSubKey("BRIVERIA", true);
            r = r.OpenSubKey("ROG Armoury", true);

            if (ckSkip.IsChecked == true && ckSkip.IsChecked != null)
                r.SetValue("CheckFirmware", "FALSE");
            else
                r.SetValue("CheckFirmware", "TRUE");
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (sender == btnOk)
            {
                DialogResult = true;
            }

            if(sender == btnCancel)
            {
                DialogResult = false;
            }
        }
    }
}
