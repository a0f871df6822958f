// Stand-in for Vectrosity 4's VectorLine: a line that holds its points and looks; nothing is drawn
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum LineType { Continuous }

	public enum EndCap { Both }

	public class VectorLine
	{
		public List<Vector3> points3 { get; set; }
		public Material material { get; set; }
		public float lineWidth { get; set; }
		public Color color { get; set; }
		public string endCap { get; set; }
		public float textureScale { get; set; }
		public float textureOffset { get; set; }

		/// <summary>
		/// The name and line type are dropped here, while Vectrosity names the line's object after
		/// name.
		/// </summary>
		public VectorLine(string name, List<Vector3> points, Material material, float width, LineType lineType)
		{
			points3 = points;
			this.material = material;
			lineWidth = width;
			color = Color.white;
		}

		public void Draw()
		{
		}

		public static void Destroy(ref VectorLine line)
		{
			line = null;
		}

		public static void SetCanvasCamera(Camera cam)
		{
		}

		public static void SetEndCap(string name, EndCap capType, Material material, params Texture2D[] textures)
		{
		}

		public static void RemoveEndCap(string name)
		{
		}
	}
}
