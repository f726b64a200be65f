/*
 * Integer input for the day-of-year part of a date, bounded to 1 through 366 and identifying that
 * part through IDateTimePartInput.
 */
namespace QuasaVex.Editors.DateTimeAdv
{
    public class NumericDayOfYearInput : VisualIntegerInput, IDateTimePartInput
    {
        #region Constructors
        public NumericDayOfYearInput()
        {
            MinValue = 1;
            // 366 admits leap-year dates; the bounds are fixed, so day 366 isn't rejected for
            // other years.
            MaxValue = 366;
        }
        #endregion

        #region IDateTimePartInput Members

        /// <summary>
        /// Explicit implementation: Part is reachable only through an IDateTimePartInput reference.
        /// </summary>
        eDateTimePart IDateTimePartInput.Part
        {
            get
            {
                return eDateTimePart.DayOfYear;
            }
        }

        #endregion
    }
}
