using System.Windows;

namespace Gladius_II_FW_Update_Tool
{
    public class DeviceInfo
    {
        public DeviceInfo()
        {

        }
    }


    public class ReturnCodes
    {
        public const int ENABLE_BOOTLOADER_MODE_FAILED = 0x01;
        public const int CAN_NOT_GET_HANDLE = 0x02;

        // Bootloader block write flash status
        public const int BOOTLOADER_BLOCK_ERASE_FAILED = 0x10;
        public const int BOOTLOADER_BLOCK_WRITE_TO_FLASH_FAILED = 0x11;
        public const int BOOTLOADER_BLOCK_TIME_OUT = 0x12;
        public const int BOOTLOADER_BLOCK_OK = 0x13;

        // App block write flash status
        public const int APP_BLOCK_ERASE_FAILED = 0x20;
        public const int APP_BLOCK_WRITE_TO_FLASH_FAILED = 0x21;
        public const int APP_BLOCK_TIME_OUT = 0x22;
        public const int APP_BLOCK_OK = 0x23;

        // Bootloader block write flash cmd status
        public const int BOOTLOADER_BLOCK_ERASE_CMD_ERROR = 0xe0;
        public const int BOOTLOADER_BLOCK_WRITE_TO_FLASH_CMD_ERROR = 0xe1;

        // App block write flash cmd status
        public const int APP_BLOCK_ERASE_CMD_ERROR = 0xf0;
        public const int APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR = 0xf1;

        // Update tool cmd status
        public const int EXIT = 0xff;
    }
}
