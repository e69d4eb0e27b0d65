/*
 * Extends WCF query string conversion so that int[], long[] and string[] parameters travel as
 * comma-separated lists, e.g. "1,2,3" becomes int[] {1, 2, 3} and back again. Every other type is
 * delegated to the wrapped converter.
 */
using System;
using System.ServiceModel.Dispatcher;
using System.Text;

namespace DataWriterEngineLib
{
	public class DWQueryStringConverter : QueryStringConverter
	{
		public DWQueryStringConverter(QueryStringConverter inner)
		{
			this.inner = inner;
		}

		/// <summary>
		/// Claims the three array types itself and asks the wrapped converter about all others.
		/// </summary>
		public override bool CanConvert(Type type)
		{
			return type == typeof(int[]) ||
					type == typeof(long[]) ||
					type == typeof(string[]) ||
					inner.CanConvert(type);
		}

		public override object ConvertStringToValue(string parameter, Type parameterType)
		{
			if (parameterType ==  typeof(int[]))
			{
				// Splitting an empty string yields one empty item, which int.Parse rejects with a
				// FormatException, as it does any non-numeric item.
				var items = parameter.Split(',');
				var values = new int[items.Length];
				for (var i = 0; i < items.Length; i++)
				{
					values[i] = int.Parse(items[i]);
				}
				return values;
			}
			else if (parameterType == typeof(long[]))
			{
				var items = parameter.Split(',');
				var values = new long[items.Length];
				for (var i = 0; i < items.Length; i++)
				{
					// Values outside the long range throw OverflowException from long.Parse.
					values[i] = long.Parse(items[i]);
				}
				return values;
			}
			else if (parameterType == typeof(string[]))
			{
				// Items are returned exactly as split, with no trimming, so "a, b" gives "a" and "
				// b".
				return parameter.Split(',');
			}

			return inner.ConvertStringToValue(parameter, parameterType);
		}

		public override string ConvertValueToString(object parameter, Type parameterType)
		{
			if (parameterType == typeof(int[]))
			{
				var values = (int[])parameter;
				var sb = new StringBuilder();
				// A comma goes before every element except the first, e.g. {4, 5, 6} gives
				// "4,5,6"; an empty array gives an empty string.
				for (var i = 0; i < values.Length; i++)
				{
					if (i > 0)
					{
						sb.Append(',');
					}
					sb.Append(values[i]);
				}
				return sb.ToString();
			}
			else if (parameterType == typeof(long[]))
			{
				var values = (long[])parameter;
				var sb = new StringBuilder();
				for (var i = 0; i < values.Length; i++)
				{
					if (i > 0)
					{
						sb.Append(',');
					}
					sb.Append(values[i]);
				}
				return sb.ToString();
			}
			else if (parameterType == typeof(string[]))
			{
				var values = (string[])parameter;
				var sb = new StringBuilder();

				for (var i = 0; i < values.Length; i++)
				{
					if (i > 0)
					{
						sb.Append(',');
					}

					sb.Append(values[i]);
				}
				return sb.ToString();
			}

			return inner.ConvertValueToString(parameter, parameterType);
		}

		private readonly QueryStringConverter inner;
	}
}
