using System;
using System.Windows;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using StrixImpact;

namespace GladiusII
{
    /// <summary>
    /// Update.xaml 的互動邏輯
    /// </summary>
    public partial class Update : Window
    {
        private System.Timers.Timer m_tUpdateFwProgress = null;

        private delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);
        private UpgradeCallback m_upgradeCallback;

        private string m_strFileDir = string.Empty;
        private int m_iReturnCode;
        private int m_nUpdateProgress;
        public bool bSuccessful;

        public Update(string strFileDir)
        {
            InitializeComponent();

            bSuccessful = false;
            m_upgradeCallback += new UpgradeCallback(upgradeKbCallBack);
            m_strFileDir = strFileDir;
            UpdateFW();
        }

        private void DragWindow(Object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (sender == btnFinish)
            {
                DialogResult = true;
            }
        }

        private void UpdateFW()
        {
            m_iReturnCode = 0;

            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,"ROG Update Tool");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,"Do not disconnect any ROG device or shut down your computer until the update is finished.");
            btnFinish.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE,"Finished");

            Thread threadUpdateFW = new Thread(new ParameterizedThreadStart(UpdateFwThread));
            threadUpdateFW.Start();
        }

        private void UpdateFwThread(object obj)
        {
            if(m_tUpdateFwProgress != null)
                m_tUpdateFwProgress.Stop();
            else
                m_tUpdateFwProgress = new System.Timers.Timer();
            
            m_tUpdateFwProgress.Interval = 1000;
            m_tUpdateFwProgress.Elapsed += UpdateFwProgressTimer;

            m_tUpdateFwProgress.Start();
            Process p = Process.Start(m_strFileDir + "\\Gladius II FW Update Tool.exe", "-s");
            p.WaitForExit();
            m_iReturnCode = p.ExitCode;
            p.Dispose();
        }

        private void UpdateFwProgressTimer(object sender, ElapsedEventArgs e)
        {
            if (m_iReturnCode == 0)
            {//活著狀態
                if (m_nUpdateProgress < 99)
                {
                    m_upgradeCallback(m_nUpdateProgress++, 48);//1~99
                }
            }
            else if (m_iReturnCode == 35)
            {//結束
                m_tUpdateFwProgress.Stop();
                m_upgradeCallback(100, 35);
            }
            else
            {
                m_tUpdateFwProgress.Stop();
                m_upgradeCallback(m_nUpdateProgress, m_iReturnCode);//更新失敗
            }
        }


        #region callback function
        private void upgradeKbCallBack(int iPercentage, int iUpgradeStatus)
        {
            if(iUpgradeStatus==48)//period
            {
                ThreadPool.QueueUserWorkItem(delegate(object o)
                { 
                  Dispatcher.BeginInvoke(new Action(() =>
                  {
                      pbPercentage.Value = iPercentage;
                  }));
                });
            }
            else if (iUpgradeStatus==35)//finish
            {
                Protocol.getInstance().bUpdating = false;
                bSuccessful = true;

                Thread.Sleep(5 * 1000);
                //Detect the ROG Gladius II device after the update.
                Boolean bVerify = Protocol.getInstance().GetHandle(0x0B05, 0x1845, 1, 0xff01);
                if (!bVerify)
                    MessageBox.Show(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "No device found. Please make sure your device is connected."));


                ThreadPool.QueueUserWorkItem(delegate(object o)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        pbPercentage.Value = iPercentage;
                        tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update is completed!");
                        btnFinish.Visibility = Visibility.Visible;
                    }));
                });
            }
            else
            {
                Process[] ps = Process.GetProcesses();
                for (int i = 0; i < ps.Length; i++)
                {
                    if (ps[i].ProcessName == "Gladius II FW Update Tool")
                    {
                        ps[i].Kill();
                        break;
                    }
                }

                Protocol.getInstance().bUpdating = false;
                bSuccessful = false;
                ThreadPool.QueueUserWorkItem(delegate(object o)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Firmware update failed. Please try again by reconnecting ROG Gladius II.") + " (" + iUpgradeStatus.ToString() + ")";
                        btnFinish.Visibility = Visibility.Visible;
                    }));
                });
            }
        }
        #endregion

    }
}
