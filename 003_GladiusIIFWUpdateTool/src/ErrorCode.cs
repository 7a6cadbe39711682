/*
 * Integer status constants grouped in one class; success is 1, not 0.
 */
using System;

namespace Gladius_II_FW_Update_Tool
{
    public class ErrorCode
    {
        public const int OK = 1;
        public const int ENABLE_BOOTLOADER_MODE_FAILED = 2;
        public const int ERASE_FAILED = 3;
        public const int WRITE_TO_FLASH_FAILED = 4;
        public const int ERROR = 5;
        /// <summary>
        /// Int32 is the same type as int.
        /// </summary>
        public const Int32 TIME_OUT = 16;
    }
}
