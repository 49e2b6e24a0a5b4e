using UnityEngine;

namespace RennoVex
{
	public static class GeometryUtils
	{
		/// <summary>
		/// Signed angle in degrees, -180..180, of the shortest turn from one direction to the other;
		/// counter-clockwise (x toward y) is positive.
		/// </summary>
		public static float fromToAngle2dShortest(Vector2 from, Vector2 to)
		{
			float cross = from.x*to.y - from.y*to.x;
			float dot = from.x*to.x + from.y*to.y;
			return Mathf.Atan2(cross,dot)*Mathf.Rad2Deg;
		}
	}
}
