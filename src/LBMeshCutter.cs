using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Cuts a mesh by a plane given in the mesh's own space into two new meshes: mesh0 behind the plane, mesh1 in
/// front of it. Triangles that cross the plane are split at it; each half's open cut is closed by a fan of
/// triangles facing out of that half, around the section's centre (isCenter) or around its first point. The
/// section's uvs fill the rect from sectionUvOffset, sectionUvSize wide; isQuad keeps the section's proportions
/// (its larger side spans the rect), otherwise each side is stretched to the rect.
/// </summary>
public class LBMeshCutter
{
	protected class Part
	{
		public List<Vector3> Vertices = new List<Vector3>();
		public List<Vector3> Normals = new List<Vector3>();
		public List<Vector2> Uvs = new List<Vector2>();
		public List<int> Triangles = new List<int>();
		/// <summary>
		/// Index in this part of each source vertex it has taken.
		/// </summary>
		public Dictionary<int, int> Taken = new Dictionary<int, int>();
	}

	protected Vector3[] mVertices;
	protected Vector3[] mNormals;
	protected Vector2[] mUvs;
	protected Part[] mParts;
	/// <summary>
	/// The cut's segments, two points each.
	/// </summary>
	protected List<Vector3> mSection;

	public void CutMesh(Mesh mesh, Plane plane, out Mesh mesh0, out Mesh mesh1, Vector2 sectionUvOffset, Vector2 sectionUvSize, bool isQuad, bool isCenter)
	{
		mVertices = mesh.vertices;
		mNormals = mesh.normals;
		mUvs = mesh.uv;
		mParts = new Part[] { new Part(), new Part() };
		mSection = new List<Vector3>();

		int[] triangles = mesh.triangles;
		int[] index = new int[3];
		float[] distance = new float[3];
		int[] side = new int[3];
		for (int i = 0; i < triangles.Length; i += 3)
		{
			int above = 0, below = 0;
			for (int k = 0; k < 3; k++)
			{
				index[k] = triangles[i + k];
				distance[k] = plane.GetDistanceToPoint(mVertices[index[k]]);
				// A point on the plane goes with the front, so only a triangle with points on both sides is split.
				side[k] = distance[k] >= 0 ? 1 : 0;
				if (distance[k] > 0) above++;
				if (distance[k] < 0) below++;
			}
			if (below == 0 || above == 0)
			{
				Part whole = mParts[below == 0 ? 1 : 0];
				for (int k = 0; k < 3; k++)
				{
					whole.Triangles.Add(Take(whole, index[k]));
				}
				continue;
			}
			// a is alone on its side, b and c follow it in the triangle's order, so the winding is kept.
			int lone = side[0] == side[1] ? 2 : (side[0] == side[2] ? 1 : 0);
			int a = index[lone], b = index[(lone + 1) % 3], c = index[(lone + 2) % 3];
			float ab = distance[lone] / (distance[lone] - distance[(lone + 1) % 3]);
			float ac = distance[lone] / (distance[lone] - distance[(lone + 2) % 3]);
			Part near = mParts[side[lone]], far = mParts[1 - side[lone]];
			near.Triangles.AddRange(new int[] { Take(near, a), Split(near, a, b, ab), Split(near, a, c, ac) });
			int farAb = Split(far, a, b, ab), farAc = Split(far, a, c, ac);
			far.Triangles.AddRange(new int[] { farAb, Take(far, b), Take(far, c), farAb, Take(far, c), farAc });
			mSection.Add(Vector3.Lerp(mVertices[a], mVertices[b], ab));
			mSection.Add(Vector3.Lerp(mVertices[a], mVertices[c], ac));
		}

		if (mSection.Count > 0)
		{
			AddSection(plane.normal, sectionUvOffset, sectionUvSize, isQuad, isCenter);
		}
		mesh0 = ToMesh(mParts[0]);
		mesh1 = ToMesh(mParts[1]);
	}

	protected int Take(Part part, int source)
	{
		int i;
		if (!part.Taken.TryGetValue(source, out i))
		{
			part.Taken[source] = i = Add(part, mVertices[source], Normal(source), Uv(source));
		}
		return i;
	}

	/// <summary>
	/// The point at t from source a to source b, with its normal and uv between theirs.
	/// </summary>
	protected int Split(Part part, int a, int b, float t)
	{
		return Add(part, Vector3.Lerp(mVertices[a], mVertices[b], t), Vector3.Lerp(Normal(a), Normal(b), t).normalized, Vector2.Lerp(Uv(a), Uv(b), t));
	}

	protected Vector3 Normal(int source)
	{
		return mNormals != null && mNormals.Length == mVertices.Length ? mNormals[source] : Vector3.zero;
	}

	protected Vector2 Uv(int source)
	{
		return mUvs != null && mUvs.Length == mVertices.Length ? mUvs[source] : Vector2.zero;
	}

	protected int Add(Part part, Vector3 vertex, Vector3 normal, Vector2 uv)
	{
		part.Vertices.Add(vertex);
		part.Normals.Add(normal);
		part.Uvs.Add(uv);
		return part.Vertices.Count - 1;
	}

	/// <summary>
	/// Closes both halves: the back half's cap faces along the plane's normal, the front half's against it.
	/// </summary>
	protected void AddSection(Vector3 normal, Vector2 uvOffset, Vector2 uvSize, bool isQuad, bool isCenter)
	{
		// Two axes in the plane give each section point its place in the uv rect.
		Vector3 u = Vector3.Cross(normal, Mathf.Abs(normal.y) < 0.9f ? Vector3.up : Vector3.right).normalized;
		Vector3 v = Vector3.Cross(normal, u);
		Vector2 min = new Vector2(float.MaxValue, float.MaxValue), max = new Vector2(float.MinValue, float.MinValue);
		Vector3 center = Vector3.zero;
		foreach (Vector3 p in mSection)
		{
			Vector2 q = new Vector2(Vector3.Dot(p, u), Vector3.Dot(p, v));
			min = new Vector2(Mathf.Min(min.x, q.x), Mathf.Min(min.y, q.y));
			max = new Vector2(Mathf.Max(max.x, q.x), Mathf.Max(max.y, q.y));
			center += p / mSection.Count;
		}
		Vector2 size = new Vector2(Mathf.Max(max.x - min.x, 1e-6f), Mathf.Max(max.y - min.y, 1e-6f));
		if (isQuad)
		{
			size.x = size.y = Mathf.Max(size.x, size.y);
		}
		if (!isCenter)
		{
			center = mSection[0];
		}

		for (int k = 0; k < 2; k++)
		{
			Part part = mParts[k];
			Vector3 facing = k == 0 ? normal : -normal;
			Vector3[] fan = new Vector3[3];
			fan[0] = center;
			for (int i = 0; i < mSection.Count; i += 2)
			{
				// Front faces wind so that the cross product of their edges points out of them.
				bool turn = Vector3.Dot(Vector3.Cross(mSection[i] - center, mSection[i + 1] - center), facing) < 0;
				fan[1] = mSection[turn ? i + 1 : i];
				fan[2] = mSection[turn ? i : i + 1];
				foreach (Vector3 p in fan)
				{
					Vector2 q = new Vector2(Vector3.Dot(p, u) - min.x, Vector3.Dot(p, v) - min.y);
					part.Triangles.Add(Add(part, p, facing, uvOffset + Vector2.Scale(new Vector2(q.x / size.x, q.y / size.y), uvSize)));
				}
			}
		}
	}

	protected Mesh ToMesh(Part part)
	{
		Mesh mesh = new Mesh();
		mesh.vertices = part.Vertices.ToArray();
		mesh.normals = part.Normals.ToArray();
		mesh.uv = part.Uvs.ToArray();
		mesh.triangles = part.Triangles.ToArray();
		mesh.RecalculateBounds();
		return mesh;
	}
}
