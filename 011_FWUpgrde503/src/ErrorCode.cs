namespace FW_Upgrde_503
{
    public class ErrorCode
    {
        /// <summary>
        /// Codes start at 1, so zero matches no defined result.
        /// </summary>
        public const int OK = 1;
        public const int ENABLE_BOOTLOADER_MODE_FAILED = 2;
        public const int ERASE_FAILED = 3;
        public const int WRITE_TO_FLASH_FAILED = 4;
        public const int ERROR = 5;
        public const int TIME_OUT = 16;
    }
}
