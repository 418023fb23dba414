using System;

namespace CalsaLio.Utils.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// True when every bit of flag is set in value. An empty flag (0) is never contained, so a
        /// placement without a mask bit is never treated as listed in a mask.
        /// </summary>
        public static bool EnumHasFlag<T>(this T value, T flag) where T : struct, Enum
        {
            var flagBits = ToBits(flag);
            if (flagBits == 0)
            {
                return false;
            }

            return (ToBits(value) & flagBits) == flagBits;
        }

        /// <summary>
        /// The raw bits of any enum, also of signed ones with negative values such as ~0.
        /// </summary>
        private static ulong ToBits<T>(T value) where T : struct, Enum
        {
            return Type.GetTypeCode(typeof(T)) == TypeCode.UInt64
                ? Convert.ToUInt64(value)
                : unchecked((ulong) Convert.ToInt64(value));
        }
    }
}
