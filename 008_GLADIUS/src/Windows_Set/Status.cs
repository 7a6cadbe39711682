namespace GLADIUS.Windows_Set
{
    //紀錄是進入使用者介面或是其他功能
    public class Status
    {
        /// <summary>
        /// Only code in this assembly can write this; SaveStatusF is the read path for other
        /// callers.
        /// </summary>
        internal static bool SaveStatus;

        public static bool SaveStatusF() 
        {
            return SaveStatus;
        }
    }
}
