/*
 * Converts CornerRadius values to and from strings, and to constructor descriptors, for the
 * component model. Strings list four integers in TopLeft, TopRight, BottomRight, BottomLeft order,
 * separated by GetListSeparator. Formatting and parsing both use that separator, so formatted text
 * parses back under the same culture. Numeric sources become one radius applied to every corner.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace QuasaVex.WinForms.Drawing
{
	/// <summary>
	/// CornerRadius type converter.
	/// </summary>
	public class CornerRadiusConverter : TypeConverter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanConvertFrom(ITypeDescriptorContext typeDescriptorContext, Type sourceType)
        {
            // The type code decides. Byte, SByte, Char, Boolean and non-primitive types fall to
            // default and are rejected.
            switch (Type.GetTypeCode(sourceType))
            {
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                case TypeCode.String:
                    return true;

                default:
                    return false;
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanConvertTo(ITypeDescriptorContext typeDescriptorContext, Type destinationType)
		{
            // An InstanceDescriptor lets designer serialization emit a call to the four-int
            // constructor.
            if ((destinationType == typeof (InstanceDescriptor))
                || (destinationType == typeof (string)))
            {
                return true;
            }
            return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object ConvertFrom(ITypeDescriptorContext typeDescriptorContext, CultureInfo cultureInfo, object source)
		{
            if (source == null)
            {
                throw GetConvertFromException(source);
            }

            string s = source as string;
            if (s != null)
            {
                return ParseCornerRadius(s, cultureInfo);
            }
            else
            {
                // Convert.ToInt32 rounds fractional values to the nearest even integer, so 2.5
                // becomes 2. It throws OverflowException outside the int range.
                return new CornerRadius(Convert.ToInt32(source, cultureInfo));
            }
        }
      

		[MethodImpl(MethodImplOptions.NoInlining)]
        public override object ConvertTo(ITypeDescriptorContext typeDescriptorContext, CultureInfo cultureInfo, object value, Type destinationType)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }

            if (!(value is CornerRadius))
            {
                throw new ArgumentException(SR.GetString(SR.CornerRadiusConverterInvalidType, "value", typeof(CornerRadius).FullName), "value");
            }
            
            CornerRadius radius = (CornerRadius)value;

            if (destinationType == typeof(string))
            {
                return FormatCornerRadius(radius, cultureInfo);
            }
            else if (destinationType == typeof(InstanceDescriptor))
            {
                // The arguments follow the constructor's parameter order, so the descriptor
                // rebuilds identical fields.
                return new InstanceDescriptor(typeof(CornerRadius).GetConstructor(new Type[] { typeof(int), typeof(int), typeof(int), typeof(int) }), new object[] { radius.TopLeft, radius.TopRight, radius.BottomRight, radius.BottomLeft });
            }
            else
            {
                throw new ArgumentException(SR.GetString(SR.CornerRadiusConverterInvalidType, "destinationType", destinationType.FullName));
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal static CornerRadius ParseCornerRadius(string source, CultureInfo cultureInfo)
        {
            // Under the invariant culture, "5,10,15,20" splits into four pieces. An empty string
            // yields one empty piece, which int.Parse rejects.
            string[] values = source.Split(new char[]{GetListSeparator(cultureInfo)});
            int[] thickness = new int[4];

            // The loop parses at most four pieces. A bad number among them throws from int.Parse
            // before the count is checked, while pieces after the fourth are never parsed.
            for (int i = 0; i < values.Length && i < thickness.Length; i++)
            {
                thickness[i] = int.Parse(values[i], cultureInfo);
            }

            // Capping at 5 sends every count above four to the default branch. Counts of two or
            // three also throw, so "1,2" fails even though a two-argument constructor exists.
            int count = Math.Min(5, values.Length);

            switch (count)
            {
                case 1:
                    // A single value such as "8" sets all four corners to 8.
                    return new CornerRadius(thickness[0]);
                case 4:
                    return new CornerRadius(thickness[0], thickness[1], thickness[2], thickness[3]);
                default:
                    throw new FormatException(SR.GetString(SR.CornerRadiusConverterParseFailed, source ));
            }
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
        internal static string FormatCornerRadius(CornerRadius radius, CultureInfo cultureInfo)
        {
            char separatorChar = GetListSeparator(cultureInfo);

            StringBuilder builder = new StringBuilder(64);
            // Writes the corners in the same order that parsing and the descriptor expect. For
            // example, CornerRadius(3,4,5,6) under the invariant culture gives "3,4,5,6".
            builder.Append(radius.TopLeft.ToString(cultureInfo));
            builder.Append(separatorChar);
            builder.Append(radius.TopRight.ToString(cultureInfo));
            builder.Append(separatorChar);
            builder.Append(radius.BottomRight.ToString(cultureInfo));
            builder.Append(separatorChar);
            builder.Append(radius.BottomLeft.ToString(cultureInfo));

            string result = builder.ToString();
            return result;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal static char GetListSeparator(IFormatProvider provider)
		{
            char c = ',';
            NumberFormatInfo instance = NumberFormatInfo.GetInstance(provider);

            // When the culture's decimal separator starts with a comma, as in de-DE, a semicolon
            // is used instead so numbers and separators cannot be confused. The length check
            // guards against an empty decimal separator.
            if ((instance.NumberDecimalSeparator.Length > 0) && (c == instance.NumberDecimalSeparator[0]))
            {
                c = ';';
            }

            char result = c;
            return result;
		}
	}
}
