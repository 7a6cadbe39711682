using System;
using System.Windows;
using StrixImpact;

namespace GladiusII
{
    /// <summary>
    /// Warning.xaml 的互動邏輯
    /// </summary>
    public partial class Warning : Window
    {
        public Warning(String strContent)
        {
            InitializeComponent();

            LblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,"Warning");
            TbContent.Text = strContent;
            BtnOk.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "OK");
        }

        public void DragWindow(Object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (sender == BtnOk)
            {
                DialogResult = true;
            }

            if(sender == BtnClose)
            {
                DialogResult = true;
            }
        }
    }
}
