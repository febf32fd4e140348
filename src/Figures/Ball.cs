/*
 * Represents a lit sphere figure. Load reads radius and colours from XML attributes and builds a
 * Ball at the origin, and _Save writes the same three attributes back. Balls of equal radius share
 * one sphere mesh from a static cache. Placement is a pure translation matrix, rebuilt whenever
 * Position is set; rendering applies it as the world transform, and picking undoes it by shifting
 * the ray origin.
 */
using System.Drawing;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Xml;
namespace AViD.Figures
{
	public class Ball : Figure
	{
		private const int NUMBER_OF_STACKS = 16;
		private const int NUMBER_OF_SLICES = 16;
		private const float DEFAULT_SPECULAR_SHARPNESS = 10.0F;
		private const string _XML_DIRECTION = "Direction";
		private const string _XML_LENGTH = "Length";
		private const string _XML_RADIUS = "Radius";
		private const string _XML_DIFFUSE = "Diffuse";
		private const string _XML_AMBIENT = "Ambient";
		public const string XmlName = "Ball";
		private float m_fltRadius;
		private Mesh m_Mesh;
		private FillMode m_FillMode;
		private Matrix m_mtxWorldProjection;
		/// <summary>
		/// Shared by all instances. A mesh is built with the device of the first ball of a given
		/// radius, then reused and never removed.
		/// </summary>
		private static Dictionary<float,Mesh> m_dictMeshes = new Dictionary<float,Mesh>();
		public static Ball Load(Device device, XmlNode xmlNode)
		{
			XmlAttribute attr;
			Vector3 vecPosition = Vector3.Empty;
			float fltRadius;
			// A missing or unparsable radius falls back to 0. The ball is always placed at the
			// origin with generation 0.
			if((attr = xmlNode.Attributes[_XML_RADIUS])==null || (!float.TryParse(attr.InnerText, out fltRadius)))
				fltRadius = 0;
			Color clrDiffuse;
			if((attr = xmlNode.Attributes[_XML_DIFFUSE])==null || (!Utility.LoadColorFromHex(attr.InnerText, out clrDiffuse)))
				clrDiffuse = Color.White;
			Color clrAmbient;
			if((attr = xmlNode.Attributes[_XML_AMBIENT])==null || (!Utility.LoadColorFromHex(attr.InnerText, out clrAmbient)))
				clrAmbient = Color.Black;
			return new Ball(0, device, vecPosition, fltRadius, clrDiffuse, clrAmbient);
		}
		public Ball (int intGeneration, Device device, Vector3 position, float fltRadius, Color clrDiffuse, Color clrAmbient) : base(intGeneration, position)
		{
			m_fltRadius = fltRadius;
			if(!m_dictMeshes.TryGetValue(fltRadius, out m_Mesh))
			{
				// The mesh is built at full radius, so the world matrix needs no scaling. Normals
				// are computed for lighting.
				m_dictMeshes[fltRadius] = m_Mesh = Mesh.Sphere(device, fltRadius, NUMBER_OF_SLICES, NUMBER_OF_STACKS);
				m_Mesh.ComputeNormals();
			}
			FillMode = FillMode.Solid;
			m_Material = new Material();
			m_Material.Diffuse = clrDiffuse;
			m_Material.Ambient = clrAmbient;
			m_Material.Emissive = Color.Black;
			m_Material.Specular = Color.White;
			m_Material.SpecularSharpness = DEFAULT_SPECULAR_SHARPNESS;
			_GenerateWorldProjectionMatrix();
		}
		public override Vector3 Position
		{
			set
			{
				base.Position = value;
				_GenerateWorldProjectionMatrix();
			}
			get
			{
				return base.Position;
			}
		}
		public float Radius
		{
			get
			{
				return m_fltRadius;
			}
		}
		public FillMode FillMode
		{
			get
			{
				return m_FillMode;
			}
			set
			{
				m_FillMode = value;
			}
		}
		public override bool Intersect(Vector3 vecPosition, Vector3 vecDirection)
		{
			// Only translation places the mesh, so shifting the ray origin by -Position moves it
			// into mesh space and leaves the direction unchanged. For example, for a ball at
			// (5,0,0), a ray from (5,0,-10) is tested from (0,0,-10).
			return m_Mesh.Intersect(vecPosition - Position, vecDirection);
		}
		private void _GenerateWorldProjectionMatrix()
		{
			m_mtxWorldProjection = Matrix.Translation(Position);
		}
		protected override void _RenderCurrentFigure(Device device)
		{
			// Fill mode, lighting and material are set on every draw, so the result does not
			// depend on what was drawn before.
			device.Transform.World = m_mtxWorldProjection;
			device.RenderState.FillMode = FillMode;
			device.RenderState.Lighting = true;
			device.Material = Material;
			m_Mesh.DrawSubset(0);
		}
		protected override XmlElement _Save(XmlDocument xmlDoc)
		{
			// Position is not written, which matches Load placing every loaded ball at the origin.
			XmlElement res = xmlDoc.CreateElement(XmlName, "AViD 1.0");
			XmlAttribute attr;
			res.Attributes.Append(attr = xmlDoc.CreateAttribute(_XML_RADIUS));
			attr.InnerText = this.Radius.ToString();
			res.Attributes.Append(attr = xmlDoc.CreateAttribute(_XML_DIFFUSE));
			attr.InnerText = Utility.SaveColorToHex(Material.Diffuse);
			res.Attributes.Append(attr = xmlDoc.CreateAttribute(_XML_AMBIENT));
			attr.InnerText = Utility.SaveColorToHex(Material.Ambient);
			return res;
		}
	}
}
