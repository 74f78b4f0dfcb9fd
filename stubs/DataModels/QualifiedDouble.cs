// Stand-in for the host's DataModels assembly: numbers with significant digits and resolution, ranges and tables.
using System;
using System.Globalization;
using System.Text;

namespace Agilent.B1500.DataModels
{
	public interface IQualifiedDouble
	{
		double Value { get; set; }
		int SignificantDigits { get; }
		double Resolution { get; }
	}

	[Serializable]
	public class ValidValidityQualifier {}

	[Serializable]
	public class QualifiedDouble : IQualifiedDouble
	{
		private double value;
		private int digits;
		private double resolution;

		public QualifiedDouble() : this(0.0) {}
		public QualifiedDouble(double value) : this(value, 6, 0.0, new ValidValidityQualifier()) {}
		public QualifiedDouble(double value, int digits, double resolution, ValidValidityQualifier qualifier)
		{
			this.value = value;
			this.digits = digits;
			this.resolution = resolution;
		}

		public double Value { get { return value; } set { this.value = value; } }
		public int SignificantDigits { get { return digits; } }
		public double Resolution { get { return resolution; } }

		public override string ToString()
		{
			return value.ToString("G" + Math.Max(1, digits), CultureInfo.InvariantCulture);
		}

		private static readonly string prefixes = "fpnumkMG";
		private static readonly double[] factors = { 1e-15, 1e-12, 1e-9, 1e-6, 1e-3, 1e3, 1e6, 1e9 };

		/// <summary>Parses invariant text with an optional SI prefix (f p n u m k M G).</summary>
		public static bool TryParse(string text, out double result)
		{
			result = 0.0;
			if (text == null) return false;
			text = text.Trim();
			if (text.Length == 0) return false;
			double factor = 1.0;
			int p = prefixes.IndexOf(text[text.Length - 1]);
			if (p >= 0 && text.Length > 1)
			{
				factor = factors[p];
				text = text.Substring(0, text.Length - 1);
			}
			if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result)) return false;
			result *= factor;
			return true;
		}
	}

	[Serializable]
	public class IntegralQualifiedDouble : QualifiedDouble
	{
		public IntegralQualifiedDouble(double value) : base(Math.Round(value), 10, 1.0, new ValidValidityQualifier()) {}
	}

	[Serializable]
	public class QualifiedDoubleWithAlias : QualifiedDouble
	{
		private string alias;

		public QualifiedDoubleWithAlias(double value, string alias) : base(value) { this.alias = alias; }
		public QualifiedDoubleWithAlias(double value, int digits, double resolution, ValidValidityQualifier qualifier, string alias)
			: base(value, digits, resolution, qualifier)
		{
			this.alias = alias;
		}

		public string Alias { get { return alias; } }
	}

	public interface IQualifiedDoubleRange
	{
		IQualifiedDouble Min { get; set; }
		IQualifiedDouble Max { get; set; }
		bool Contains(double value);
	}

	[Serializable]
	public class QualifiedDoubleRange : IQualifiedDoubleRange
	{
		private IQualifiedDouble min;
		private IQualifiedDouble max;

		public QualifiedDoubleRange() : this(-1e300, 1e300) {}
		public QualifiedDoubleRange(double min, double max)
		{
			this.min = new QualifiedDouble(min);
			this.max = new QualifiedDouble(max);
		}

		public IQualifiedDouble Min { get { return min; } set { min = value; } }
		public IQualifiedDouble Max { get { return max; } set { max = value; } }

		public bool Contains(double value)
		{
			return (min == null || value >= min.Value) && (max == null || value <= max.Value);
		}
	}

	/// <summary>A two-dimensional table of values that share one prototype (digits and resolution).</summary>
	[Serializable]
	public class QualifiedDoubleTable
	{
		private double[,] values;
		private QualifiedDouble prototype;

		public QualifiedDoubleTable(double[] values, QualifiedDouble prototype)
		{
			this.values = new double[values.Length, values.Length == 0 ? 0 : 1];
			for (int i = 0; i < values.Length; i++) this.values[i, 0] = values[i];
			this.prototype = prototype;
		}

		public QualifiedDoubleTable(double[,] values, QualifiedDouble prototype)
		{
			this.values = (double[,])values.Clone();
			this.prototype = prototype;
		}

		public int Rows { get { return values.GetLength(0); } }
		public int Columns { get { return values.GetLength(1); } }
		public QualifiedDouble Prototype { get { return prototype; } }

		public double this[int row, int column]
		{
			get { return values[row, column]; }
			set { values[row, column] = value; }
		}

		public QualifiedDoubleTable Clone() { return new QualifiedDoubleTable(values, prototype); }

		public override string ToString()
		{
			StringBuilder text = new StringBuilder("[");
			for (int r = 0; r < Rows; r++)
			{
				if (r > 0) text.Append("; ");
				for (int c = 0; c < Columns; c++)
				{
					if (c > 0) text.Append(", ");
					text.Append(new QualifiedDouble(values[r, c], prototype == null ? 6 : prototype.SignificantDigits, 0.0, null));
				}
			}
			return text.Append("]").ToString();
		}
	}
}
