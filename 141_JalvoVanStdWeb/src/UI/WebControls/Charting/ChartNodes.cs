/*
 * Holds an ordered list of chart nodes and sums their Count values into a cached Total, which
 * Percentage uses to express a number as a share of the whole. Setting, adding or clearing resets
 * that cache.
 */
namespace JalvoVan.Std.Web.UI.WebControls.Charting
{
	using System;
	using System.Collections;

	public class ChartNodes : IEnumerable
	{
		private const double NOT_CALCULATED = -1;

		private ArrayList chartNodes;

		public ChartNodes()
		{
			chartNodes = new ArrayList();
		}

		public IChartNode this[int index]
		{
			get { return (IChartNode)chartNodes[index]; }
			set { chartNodes[index] = value; total = NOT_CALCULATED; }
		}

		public int Add(IChartNode chartNode)
		{
			total = NOT_CALCULATED;
			return chartNodes.Add(chartNode);
		}

		public void Clear()
		{
			chartNodes.Clear();
			total = NOT_CALCULATED;
		}

		public int Count
		{
			get { return chartNodes.Count ; }
		}

		public IEnumerator GetEnumerator()
		{
			return chartNodes.GetEnumerator();
		}

		public double Total
		{
			get 
			{ 
				// The sum is worked out on the first read and kept until the list changes; later
				// reads return the stored value.
				if (total == NOT_CALCULATED)
				{
					total = 0;
					for (int i = 0 ; i < Count ; i++)
					{
						total += this[i].Count;
					}
				}

				return total;
			}
		}

		private double total = NOT_CALCULATED;

		public float Percentage(double number)
		{
			// An empty list, or one whose counts sum to zero, returns 0 instead of dividing by
			// zero.
			if (Total == 0)
			{
				return 0;
			}

			double q = (number * 100)/Total;
			// Rounds to one decimal: number 1 of Total 3 gives 33.33…, times 10 is 333.3, rounded
			// 333, then 33.3.
			return (float)Math.Round(q*10)/10;
		}
	}
}
