namespace CalsaLio.Utils
{
    public static class NumbersUtils
    {
        /// <summary>
        /// Appends the English ordinal suffix: 1st, 2nd, 3rd, 4th, 11th, 12th, 13th, 21st, 112th.
        /// </summary>
        public static string AddOrdinal(int number)
        {
            var lastTwoDigits = System.Math.Abs(number % 100);
            if (lastTwoDigits >= 11 && lastTwoDigits <= 13)
            {
                return number + "th";
            }

            switch (lastTwoDigits % 10)
            {
                case 1:
                    return number + "st";
                case 2:
                    return number + "nd";
                case 3:
                    return number + "rd";
                default:
                    return number + "th";
            }
        }
    }
}
