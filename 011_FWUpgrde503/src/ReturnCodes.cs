/*
 * Defines the integer result codes that Run returns, which MainWindow shows as a message or uses
 * as the process exit code.
 */
namespace FW_Upgrde_503
{
    public class ReturnCodes
    {
        public const int ENABLE_BOOTLOADER_MODE_FAILED = 0x01;
        public const int CAN_NOT_GET_HANDLE = 0x02;
        public const int BOOTLOADER_BLOCK_ERASE_FAILED = 0x10;
        public const int BOOTLOADER_BLOCK_WRITE_TO_FLASH_FAILED = 0x11;
        public const int BOOTLOADER_BLOCK_TIME_OUT = 0x12;
        public const int BOOTLOADER_BLOCK_OK = 0x13;
        public const int APP_BLOCK_ERASE_FAILED = 0x20;
        public const int APP_BLOCK_WRITE_TO_FLASH_FAILED = 0x21;
        public const int APP_BLOCK_TIME_OUT = 0x22;
        public const int APP_BLOCK_OK = 0x23;
        /// <summary>
        /// The 0xE_ and 0xF_ codes replace the plain failure codes when the device has answered a
        /// command with an error report, which sets m_bError.
        /// </summary>
        public const int BOOTLOADER_BLOCK_ERASE_CMD_ERROR = 0xE0;   
        public const int BOOTLOADER_BLOCK_WRITE_TO_FLASH_CMD_ERROR = 0xE1;  
        public const int APP_BLOCK_ERASE_CMD_ERROR = 0xF0;   
        public const int APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR = 0xF1;    
        /// <summary>
        /// Exit code used when a second instance starts.
        /// </summary>
        public const int EXIT = 0xFF;
    }
}
