// Stand-in for the Vectrosity line plug-in: a VectorLine keeps its points, colour and draw range; Draw3D makes the
// points from drawStart to drawEnd the line shown. Nothing is rendered.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum LineType { Continuous }

	public class VectorLine
	{
		public static readonly List<VectorLine> lines = new List<VectorLine>();

		public readonly string name;
		readonly Vector3[] points;
		public Color color { get; private set; } = Color.white;
		public bool active = true;
		public int drawStart, drawEnd, minDrawIndex, maxDrawIndex;
		public float lineWidth;
		public Vector3[] shown = new Vector3[0];

		public VectorLine(string name, Vector3[] points, Material material, float width, LineType lineType)
		{
			this.name = name;
			this.points = points;
			lineWidth = width;
			lines.Add(this);
		}

		public void SetColor(Color color) => this.color = color;

		// The texture is not drawn here, so its scale changes nothing.
		public void SetTextureScale(float scale) { }

		public void Draw3D()
		{
			int eind = Math.Min(drawEnd, points.Length - 1);
			shown = eind >= drawStart ? points[drawStart..(eind + 1)] : new Vector3[0];
		}

		public static void Destroy(ref VectorLine line)
		{
			lines.Remove(line);
			line = null;
		}
	}
}
