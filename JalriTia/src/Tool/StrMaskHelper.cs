namespace JalriTia.Tool
{
    /// <summary>
    /// Hides part of a name or number on printed slips.
    /// </summary>
    public static class StrMaskHelper
    {
        /// <summary>
        /// Two characters keep the first; longer texts keep the first and the last; the rest
        /// become '*'. "张三" gives "张*", "13800001234" gives "1*********4".
        /// </summary>
        public static string MaskName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Length < 2)
            {
                return name;
            }
            if (name.Length == 2)
            {
                return name.Substring(0, 1) + "*";
            }
            return name.Substring(0, 1) + new string('*', name.Length - 2) + name.Substring(name.Length - 1);
        }
    }
}
