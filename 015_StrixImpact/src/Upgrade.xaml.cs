// Runs the firmware update Interface was armed for (CheckLocalUpdate / ExecuteFwUpdate): it hands
// Interface its progress callback, starts Interface.upgrade() and shows the progress until the
// update completes or fails; bSuccessful tells the caller which.
using System;
using System.Windows;

namespace StrixImpact
{
    public partial class Upgrade : Window
    {
        public bool bSuccessful = false;
        private bool m_bDone = false;

        public Upgrade()
        {
            InitializeComponent();

            Interface.getInstance().upgradeCallback = new Interface.UpgradeCallback(upgradeCallBack);
            Interface.getInstance().upgrade();
        }

        public void ChangeMultiLangUI()
        {
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware Update");
            btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Finished");
            if (!m_bDone)
                tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Do not disconnect the mouse or shut down your computer until the update is finished.");
        }

        private void DragWindow(Object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void OnClick(object sender, EventArgs e)
        {
            DialogResult = bSuccessful;
        }

        // Called from Interface's worker and timer threads.
        private void upgradeCallBack(int iPercentage, int iUpgradeStatus)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                pbPercentage.Value = iPercentage;
                if (iUpgradeStatus == StatusDef.UPGRADE_COMPLETE)
                {
                    bSuccessful = true;
                    Finish("The firmware update is complete.");
                }
                else if (iUpgradeStatus >= StatusDef.UPGRADE_UPGRADE_FAILED && iUpgradeStatus <= StatusDef.UPGRADE_SEARCH_PRIMARY_DEVICE_FAILED)
                {
                    bSuccessful = false;
                    Finish("The firmware update failed.");
                }
            }));
        }

        private void Finish(string strText)
        {
            m_bDone = true;
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, strText);
            btnFinish.Visibility = Visibility.Visible;
        }
    }
}
