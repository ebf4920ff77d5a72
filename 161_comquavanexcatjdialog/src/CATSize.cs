/*
 * Plain value holders for pixel geometry. CATSize compares by value, so two sizes with equal w and
 * h are Equals and hash alike. CATRect holds a position and a size but adds no equality of its
 * own.
 */
namespace com.quavanex.catjdialog
{
	/// <summary>A width and height in pixels.</summary>
	public class CATSize
	{
		public int w;
		public int h;

		public CATSize(int iW, int iH)
		{
			w = iW;
			h = iH;
		}

		public CATSize(CATSize iSize) : this(iSize.w, iSize.h) { }

		public override bool Equals(object o)
		{
			CATSize s = o as CATSize;
			return s != null && s.w == w && s.h == h;
		}

		public override int GetHashCode()
		{
			// For example, 3x4 hashes to 3*31+4 = 97.
			return w * 31 + h;
		}

		public override string ToString()
		{
			return "CATSize[" + w + "x" + h + "]";
		}
	}

	/// <summary>A rectangle: its top-left corner and its size, in pixels.</summary>
	public class CATRect
	{
		public int x;
		public int y;
		public int w;
		public int h;

		public CATRect(int iX, int iY, int iW, int iH)
		{
			x = iX;
			y = iY;
			w = iW;
			h = iH;
		}

		public override string ToString()
		{
			return "CATRect[" + x + "," + y + " " + w + "x" + h + "]";
		}
	}
}
