/*
 * Shows the update window and makes sure only one copy of the tool runs, by holding a named system
 * mutex for the life of the process. It loads the HID transfer library through the Update
 * singleton, then branches on the command line. With "-s" it runs the update without the UI and
 * exits with the resulting ReturnCodes value. With no arguments it makes the window visible so the
 * user can start the update with a button. Update.Run results are the process exit code in the
 * "-s" path and message boxes in the button path.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Gladius_II_FW_Update_Tool
{
    public partial class MainWindow : Window
    {
        private const string APP_GUID = "6207dba4-09f7-46e8-9252-436f501491f5";
        /// <summary>
        /// Static so the mutex stays referenced for the whole process; if it were collected, a
        /// second instance could create the name again.
        /// </summary>
        private static Mutex m_mutex;

        public MainWindow()
        {
            InitializeComponent();

            bool isCreate = false;

            // isCreate is true only when this call created the named mutex, i.e. no other running
            // instance holds that name.
            m_mutex = new Mutex(false, APP_GUID, out isCreate);

            GC.Collect();

            // A second instance quits with EXIT (0xff) before it loads the library or touches the
            // device.
            if (!isCreate)
            {
                Environment.Exit(ReturnCodes.EXIT);
            }
            
            // LoadDll binds the native exports and registers the input-report callback, so it must
            // come before any Update.Run call.
            Update.getInstance().LoadDll();

            if (App.Args != null)
            {
                // Environment.Exit inside the loop ends the process, so arguments after the first
                // "-s" are never examined.
                for (int i = 0; i < App.Args.Count(); i++)
                {
                    // Update
                    if (App.Args[i].Equals("-s"))
                    {
                        // One full update attempt; any result other than APP_BLOCK_OK triggers
                        // exactly one more attempt, and that second result becomes the exit code
                        // whatever it is.
                        Environment.ExitCode = Update.getInstance().Run();

                        if( Environment.ExitCode != ReturnCodes.APP_BLOCK_OK)
                        {
                            Environment.ExitCode = Update.getInstance().Run();
                        }

                        Environment.Exit(Environment.ExitCode);
                    }
                }
            }
            else
            {                
                // Update
                this.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Closing the window ends the process with EXIT (0xff), independent of any update result.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            Environment.Exit(ReturnCodes.EXIT);
        }

        #region Event Handler
        private void OnClick(object sender, EventArgs e)
        {
            if (sender == BtnUpdateFW)
            {
                // Run blocks this UI thread until it returns, which can take 15 s per handle wait
                // plus up to 3 s per packet.
                int iResult = Update.getInstance().Run();

                // Each known ReturnCodes value is shown by its constant name; a value not matched
                // here shows no message at all.
                if (iResult == ReturnCodes.ENABLE_BOOTLOADER_MODE_FAILED)
                {
                    MessageBox.Show("ENABLE_BOOTLOADER_MODE_FAILED");
                }
                else if (iResult == ReturnCodes.CAN_NOT_GET_HANDLE)
                {
                    MessageBox.Show("CAN_NOT_GET_HANDLE");
                }
                // Bootloader block status
                else if (iResult == ReturnCodes.BOOTLOADER_BLOCK_ERASE_FAILED)
                {
                    MessageBox.Show("BOOTLOADER_BLOCK_ERASE_FAILED");
                }
                else if (iResult == ReturnCodes.BOOTLOADER_BLOCK_WRITE_TO_FLASH_FAILED)
                {
                    MessageBox.Show("BOOTLOADER_BLOCK_WRITE_TO_FLASH_FAILED");
                }
                else if (iResult == ReturnCodes.BOOTLOADER_BLOCK_TIME_OUT)
                {
                    MessageBox.Show("BOOTLOADER_BLOCK_TIME_OUT");
                }
                // App block status
                else if (iResult == ReturnCodes.APP_BLOCK_ERASE_FAILED)
                {
                    MessageBox.Show("APP_BLOCK_ERASE_FAILED");
                }
                else if (iResult == ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_FAILED)
                {
                    MessageBox.Show("APP_BLOCK_WRITE_TO_FLASH_FAILED");
                }
                else if (iResult == ReturnCodes.APP_BLOCK_TIME_OUT)
                {
                    MessageBox.Show("APP_BLOCK_TIME_OUT");
                }
                // Bootloader block write flash cmd status
                else if (iResult == ReturnCodes.BOOTLOADER_BLOCK_ERASE_CMD_ERROR)
                {
                    MessageBox.Show("BOOTLOADER_BLOCK_ERASE_CMD_ERROR"); 
                }
                else if (iResult == ReturnCodes.BOOTLOADER_BLOCK_WRITE_TO_FLASH_CMD_ERROR)
                {
                    MessageBox.Show("BOOTLOADER_BLOCK_WRITE_TO_FLASH_CMD_ERROR");
                }
                // App block write flash cmd status
                else if (iResult == ReturnCodes.APP_BLOCK_ERASE_CMD_ERROR)
                {
                    MessageBox.Show("APP_BLOCK_ERASE_CMD_ERROR");
                }
                else if (iResult == ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR)
                {
                    MessageBox.Show("APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR");
                }
                // ok
                else if (iResult == ReturnCodes.APP_BLOCK_OK)
                {
                    MessageBox.Show("OK");
                }
            }
        }
        #endregion
    }
}
