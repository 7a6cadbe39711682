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
            r = Descend(r, "Software", false);
            r = Descend(r, "BRIVERIA", true);
            r.Close();

            r = Registry.CurrentUser;
            r = Descend(r, "Software", false);
            r = Descend(r, "BRIVERIA", false);
            r = Descend(r, "ROG Armoury", true);
            r.Close();

            r = Registry.CurrentUser;
            r = Descend(r, "Software", false);
            r = Descend(r, "BRIVERIA", false);
            r = Descend(r, "ROG Armoury", false);
            r.Close();

            r = Registry.CurrentUser;
            r = Descend(r, "Software", false);
            r = Descend(r, "BRIVERIA", false);
            r = Descend(r, "ROG Armoury", false);

            try
            {
                if (ckSkip.IsChecked == true && ckSkip.IsChecked != null)
                    r.SetValue("CheckFirmware", "FALSE");
                else
                    r.SetValue("CheckFirmware", "TRUE");
            }
            finally
            {
                r.Close();
            }
        }

        private static RegistryKey Descend(RegistryKey parent, string name, bool create)
        {
            try
            {
                return create ? parent.CreateSubKey(name) : parent.OpenSubKey(name, true);
            }
            finally
            {
                if (parent != Registry.CurrentUser)
                    parent.Close();
            }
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
