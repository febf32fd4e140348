/*
 * Draws a figure as a single unlit line segment that starts at its position and runs along a
 * direction for a given length. Load reads the direction, length and colour from XML attributes,
 * using a default for any that are missing or invalid, and passes them to the constructor. The
 * constructor sets up the material and a two-vertex array. Every setter that changes the segment's
 * geometry or colour rebuilds those vertices, and rendering draws them as they stand. _Save writes
 * the same three attributes back.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Drawing;
using System.Xml;

namespace AViD.Figures
{
	public class SimpleLine : Figure
	{
		public const string XmlName = "SimpleLine";

		private const float DEFAULT_SPECULAR_SHARPNESS = 0f;
		private const string _XML_DIRECTION = "Direction";
		private const string _XML_LENGTH = "Length";
		private const string _XML_LINE_COLOR = "LineColor";

		private Vector3 m_vecDirection;
			// the direction this line is facing towards it's end
		private Single m_fltLength;
		/// <summary>
		/// Holds the start and end vertices; _UpdateVertices does nothing while this is still null.
		/// </summary>
		private CustomVertex.PositionColored[] m_vertices;

		public static SimpleLine Load(Device device, XmlNode xmlNode)
		{
			XmlAttribute xmlAttr;
			Vector3 vecPosition, vecDirection;
			Color clrDiffuse;
			Single fltLength;
			Int32 generation;

			// Every line loaded from XML gets generation 0.
			generation = 0; // starting at 0, global generation

			vecPosition = Vector3.Empty;  // All simple lines start at 0,0,0 relative to themselves.

			xmlAttr = xmlNode.Attributes[_XML_DIRECTION];
			if (xmlAttr != null && Utility.LoadVectorFromString(xmlAttr.InnerText, out vecDirection))
			{
				// do nothing.
			}
			else
			{
				// set a default
				vecDirection = Vector3.Empty;
			}

			xmlAttr = xmlNode.Attributes[_XML_LENGTH];
			// Single.TryParse uses the current culture, as does Length.ToString in _Save, so a
			// file round-trips only under the same culture settings.
			if (xmlAttr != null && Single.TryParse(xmlAttr.InnerText, out fltLength))
			{
				// do nothing.
			}
			else
			{
				// set a default
				fltLength = 0f;
			}

			xmlAttr = xmlNode.Attributes[_XML_LINE_COLOR];
			if (xmlAttr != null && Utility.LoadColorFromHex(xmlAttr.InnerText, out clrDiffuse))
			{
				// do nothing.
			}
			else
			{
				// set a default
				clrDiffuse = Color.White;
			}

			return new SimpleLine(generation, device, vecPosition, vecDirection, fltLength, clrDiffuse);
		}

		public SimpleLine( Int32 intGeneration, Device device, Vector3 position, Vector3 direction, Single fltLength, Color clrLineColor)
			: base(intGeneration, position)
		{
			m_vecDirection = direction ;
			m_fltLength = fltLength ;

			m_Material = new Material();
			// The diffuse colour also becomes the vertex colour in _UpdateVertices.
			m_Material.Diffuse = clrLineColor;
			m_Material.Ambient = clrLineColor;
			m_Material.Emissive = Color.Black ;
			m_Material.Specular = Color.White;
			m_Material.SpecularSharpness = DEFAULT_SPECULAR_SHARPNESS;

			// Normalizing makes the segment exactly Length long: direction (0,3,4) with length 10
			// becomes (0,0.6,0.8), so the end point lies at (0,6,8) from the position.
			m_vecDirection.Normalize();

			m_vertices = new CustomVertex.PositionColored[2];
			_UpdateVertices();
		}

		public override Vector3 Position
		{
			set
			{
				base.Position = value ;
				_UpdateVertices();
			}
			get
			{
				return base.Position;
			}
		}

		public override Material Material
		{
			set
			{
				// The vertices take their colour from Material.Diffuse, so a new material means
				// rebuilding them.
				base.Material = value ;
				_UpdateVertices();
			}
			get
			{
				return base.Material;
			}
		}
		
		public Vector3 Direction
		{
			set
			{
				// The setter stores the vector without normalizing it, so the drawn length is
				// Length times the vector's magnitude.
				m_vecDirection = value ;
				_UpdateVertices();
			}
			get
			{
				return m_vecDirection;
			}
		}

		public Single Length
		{
			set
			{
				m_fltLength = value;
				_UpdateVertices();
			}
			get
			{
				return m_fltLength;
			}
		}

		private Vector3 _GetEndPoint()
		{
			return m_vecPosition + (m_vecDirection * m_fltLength);
		}

		private void _UpdateVertices()
		{
			if (m_vertices != null)
			{
				m_vertices[0].Color = Material.Diffuse.ToArgb();
				m_vertices[0].Position = m_vecPosition;
				m_vertices[1].Color = Material.Diffuse.ToArgb();
				m_vertices[1].Position = _GetEndPoint();
			}
		}

		protected override void _RenderCurrentFigure(Device device)
		{
			// With lighting off, the per-vertex colours are drawn as they are; the identity world
			// matrix works because the vertices already hold absolute positions.
			device.RenderState.Lighting = false;
			device.Transform.World = Matrix.Identity ;
			device.VertexFormat = ( CustomVertex.PositionColored.Format );
			// LineList with a primitive count of 1 uses both vertices to draw one segment.
			device.DrawUserPrimitives( PrimitiveType.LineList, 1, m_vertices );
		}

		protected override XmlElement _Save(XmlDocument xmlDoc)
		{
			// Must match Dendrimer.XML_NAMESPACE so the element lands in the document's namespace.
			const string XML_NAMESPACE = "AViD 1.0";

			XmlElement xmlLine = xmlDoc.CreateElement(XmlName, XML_NAMESPACE);

			XmlAttribute xmlAttr;

			xmlLine.Attributes.Append(xmlAttr = xmlDoc.CreateAttribute(_XML_DIRECTION));
			xmlAttr.InnerText = Utility.SaveVectorToString(Direction);

			xmlLine.Attributes.Append(xmlAttr = xmlDoc.CreateAttribute(_XML_LENGTH));
			xmlAttr.InnerText = Length.ToString();

			xmlLine.Attributes.Append(xmlAttr = xmlDoc.CreateAttribute(_XML_LINE_COLOR));
			xmlAttr.InnerText = Utility.SaveColorToHex(Material.Diffuse);

			return xmlLine;
		}
	}
}
