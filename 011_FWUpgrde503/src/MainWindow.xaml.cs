/*
 * Main window that either runs the upgrade at once and exits, when started with -s, or waits for a
 * button press and shows the result as a message. A named mutex lets only one instance run.
 * LoadDll is called before any Run, so the native functions and the read callback are bound first.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Threading;

namespace FW_Upgrde_503
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Static so the mutex object stays referenced for the life of the process, keeping the
        /// named object open while later instances check it.
        /// </summary>
        private static Mutex m_mutex;

        public MainWindow()
        {
            InitializeComponent();

            const string APP_GUID = @"93520318-bbed-4026-bc35-5673258ce141";

            Boolean bCreatedNew;
            m_mutex = new Mutex(false, APP_GUID, out bCreatedNew);
            GC.Collect();
            // A second instance finds the name already created and exits with EXIT before loading
            // the DLL.
            if (bCreatedNew == false)
                System.Environment.Exit(ReturnCodes.EXIT);

            // Must come before any Run; the Update delegates are null until LoadDll binds them.
            Update.getInstance().LoadDll();

            if (App.Args != null)
            {
                for (int i = 0; i < App.Args.Count(); i++)
                {
                    // Silent mode: any result other than APP_BLOCK_OK triggers one more full Run,
                    // and the last result becomes the exit code. The process exits inside the
                    // constructor, so the window never appears.
                    if (App.Args[i] == "-s")
                    {                                               
                        System.Environment.ExitCode = Update.getInstance().Run();           
                        if (System.Environment.ExitCode != ReturnCodes.APP_BLOCK_OK)
                            System.Environment.ExitCode = Update.getInstance().Run();   //second time run to upgrade
                        System.Environment.Exit(System.Environment.ExitCode);
                    }
                }
            }
            else
            {
                this.Visibility = Visibility.Visible;
            }
        }
        private void Window_Closed(object sender, EventArgs e)
        {
            System.Environment.Exit(ReturnCodes.EXIT);
        }

        #region//FW

        private void OnClick(object sender, RoutedEventArgs e)
        {   
            if (sender == this.btnFW_Update) 
            {
                // Runs on the UI thread, so the window stops responding until the whole upgrade
                // returns, which can take tens of seconds while the handle waits run.
                int nRet = Update.getInstance().Run();

                // Each code is shown by its constant name, except APP_BLOCK_OK, which shows "OK".
                if (nRet == ReturnCodes.ENABLE_BOOTLOADER_MODE_FAILED)
                    System.Windows.MessageBox.Show("ENABLE_BOOTLOADER_MODE_FAILED");
                else if (nRet == ReturnCodes.CAN_NOT_GET_HANDLE)
                   System.Windows.MessageBox.Show("CAN_NOT_GET_HANDLE");
                else if (nRet == ReturnCodes.BOOTLOADER_BLOCK_ERASE_FAILED)
                   System.Windows.MessageBox.Show("BOOTLOADER_BLOCK_ERASE_FAILED");
                else if (nRet == ReturnCodes.BOOTLOADER_BLOCK_WRITE_TO_FLASH_FAILED)
                    System.Windows.MessageBox.Show("BOOTLOADER_BLOCK_WRITE_TO_FLASH_FAILED");
                else if (nRet == ReturnCodes.BOOTLOADER_BLOCK_TIME_OUT)
                    System.Windows.MessageBox.Show("BOOTLOADER_BLOCK_TIME_OUT");
                else if (nRet == ReturnCodes.APP_BLOCK_ERASE_FAILED)
                    System.Windows.MessageBox.Show("APP_BLOCK_ERASE_FAILED");
                else if (nRet == ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_FAILED)
                    System.Windows.MessageBox.Show("APP_BLOCK_WRITE_TO_FLASH_FAILED");
                else if (nRet == ReturnCodes.APP_BLOCK_TIME_OUT)
                    System.Windows.MessageBox.Show("APP_BLOCK_TIME_OUT");
                else if (nRet == ReturnCodes.BOOTLOADER_BLOCK_ERASE_CMD_ERROR)
                    System.Windows.MessageBox.Show("BOOTLOADER_BLOCK_ERASE_CMD_ERROR");
                else if (nRet == ReturnCodes.BOOTLOADER_BLOCK_WRITE_TO_FLASH_CMD_ERROR)
                    System.Windows.MessageBox.Show("BOOTLOADER_BLOCK_WRITE_TO_FLASH_CMD_ERROR");
                else if (nRet == ReturnCodes.APP_BLOCK_ERASE_CMD_ERROR)
                    System.Windows.MessageBox.Show("APP_BLOCK_ERASE_CMD_ERROR");
                else if (nRet == ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR)
                    System.Windows.MessageBox.Show("APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR");
                else if (nRet == ReturnCodes.APP_BLOCK_OK)
                    System.Windows.MessageBox.Show("OK");
            }
        }
        #endregion
    }
}
