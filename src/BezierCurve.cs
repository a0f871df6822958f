using UnityEngine;

/// <summary>
/// A guide curve of P005's drawing board: cubic Bezier segments through mControlPoints (anchor, handle,
/// handle, anchor, handle, handle, anchor, ...; local to this object), each sampled into mSegmentPointNum
/// points. A stroke reaches the sampled points in order; mIndex is the last one reached.
/// </summary>
public class BezierCurve : MonoBehaviour {

	public Vector3[] mControlPoints = new Vector3[]{new Vector3(-1f, 0f, 0f), new Vector3(-1f, 1f, 0f), new Vector3(1f, 1f, 0f), new Vector3(1f, 0f, 0f)};
	public int mSegmentPointNum = 5;

	protected int mIndex;
	// A glide to a point between two curve points was asked for, and runs until the caller says it is complete.
	protected bool mIsGliding;

	public Vector3[] GetBeizerCurvePoints()
	{
		int segments = (mControlPoints.Length - 1) / 3;
		Vector3[] points = new Vector3[segments * mSegmentPointNum + 1];
		for (int i = 0; i < points.Length; i++)
		{
			int k = Mathf.Min(i / mSegmentPointNum, segments - 1);
			float t = (float)(i - k * mSegmentPointNum) / mSegmentPointNum;
			float u = 1f - t;
			Vector3 p = u * u * u * mControlPoints[3 * k] + 3f * u * u * t * mControlPoints[3 * k + 1]
				+ 3f * u * t * t * mControlPoints[3 * k + 2] + t * t * t * mControlPoints[3 * k + 3];
			points[i] = transform.TransformPoint(p);
		}
		return points;
	}

	public void ResetIndexs()
	{
		mIndex = 0;
		mIsGliding = false;
	}

	public bool IsLastPoint()
	{
		return mIndex >= GetBeizerCurvePoints().Length - 1;
	}

	/// <summary>
	/// Holds a touch point against the curve ahead of the point reached (the next two stretches). isPass: the
	/// touch is more than passTolerance away, off the band. Returns true when the touch reaches the next curve
	/// point (within pointTolerance, or on the stretch past it): that point becomes the one reached and is
	/// closestPoint. Otherwise closestPoint is the nearest point of the next stretch for the brush to glide to,
	/// and isPointCompleteOut says whether to: not while a glide asked for since the last point reached has not
	/// ended (isPointComplete is the caller's word that it has). isCrossComplete is the caller's own mark.
	/// </summary>
	public bool GetClosetPointOnCurve(Vector3 point, ref bool isCrossComplete, bool isPointComplete, float passTolerance, float pointTolerance, out bool isPass, out bool isPointCompleteOut, out Vector3 closestPoint)
	{
		Vector3[] points = GetBeizerCurvePoints();
		int next = Mathf.Min(mIndex + 1, points.Length - 1);
		closestPoint = ClosestPointOnSegment(points[mIndex], points[next], point);
		Vector3 further = ClosestPointOnSegment(points[next], points[Mathf.Min(next + 1, points.Length - 1)], point);
		float distance = Vector3.Distance(point, closestPoint);
		float furtherDistance = Vector3.Distance(point, further);

		isPass = Mathf.Min(distance, furtherDistance) > passTolerance;
		isPointCompleteOut = !isPass;
		if (isPass)
		{
			return false;
		}
		if (furtherDistance < distance || Vector3.Distance(closestPoint, points[next]) <= pointTolerance)
		{
			mIndex = next;
			closestPoint = points[next];
			mIsGliding = false;
			return true;
		}
		isPointCompleteOut = isPointComplete || !mIsGliding;
		mIsGliding = true;
		return false;
	}

	protected Vector3 ClosestPointOnSegment(Vector3 a, Vector3 b, Vector3 point)
	{
		Vector3 ab = b - a;
		float t = ab.sqrMagnitude > 0f ? Mathf.Clamp01(Vector3.Dot(point - a, ab) / ab.sqrMagnitude) : 0f;
		return a + ab * t;
	}
}
