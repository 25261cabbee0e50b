namespace SyroNor.Utils.DirectoryMonitor.Helpers
{
    internal static class ArrayHelper
    {
        public static T FirstOrDefault<T>(T[] items)
        {
            return items == null || items.Length == 0 ? default(T) : items[0];
        }
    }
}
