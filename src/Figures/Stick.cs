/*
 * Draws a figure as a lit cylinder of a given radius and length that starts at its position and
 * points along a direction. Cylinder meshes are shared through a static cache keyed by length and
 * then radius, so sticks of equal size reuse one mesh. Each stick keeps a world matrix that places
 * the shared mesh, and its inverse, which carries pick rays into the mesh's own space. Both
 * matrices are rebuilt whenever the position or direction changes. Load and _Save read and write
 * the same five XML attributes, with defaults for any attribute that is missing or invalid.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace AViD.Figures
{
	public class Stick : Figure
	{
		public const string XmlName = "Stick";

		private const int _NUMBER_OF_STACKS = 1;
		private const int _NUMBER_OF_SLICES = 16;
		private const float _DEFAULT_SPECULAR_SHARPNESS = 10f;
		private const string _XML_DIRECTION = "Direction";
		private const string _XML_LENGTH = "Length";
		private const string _XML_RADIUS = "Radius";
		private const string _XML_DIFFUSE = "Diffuse";
		private const string _XML_AMBIENT = "Ambient";

		/// <summary>
		/// The keys are exact float values, so 1.0 and 1.0000001 produce separate meshes. Radius
		/// and Length have no setters, which keeps a cached mesh matching the sticks that share it.
		/// </summary>
		private static Dictionary<float, Dictionary<float, Mesh>> m_dictMeshes = new Dictionary<float, Dictionary<float, Mesh>>();

		private Vector3 m_vecDirection;
		private float m_fltLength;
		private float m_fltRadius;
		private Mesh m_Mesh;
		private FillMode m_FillMode;
		/// <summary>
		/// Places the shared, origin-centred mesh in the world; set on the device when the stick is
		/// rendered.
		/// </summary>
		private Matrix m_mtxWorldProjection;
		/// <summary>
		/// Maps world-space rays into mesh space for Intersect.
		/// </summary>
		private Matrix m_mtxInverseWorldProjection;

		public static Stick Load(Device device, XmlNode xmlNode)
		{
			XmlAttribute xmlAttr;
			Vector3 vecPosition, vecDirection;
			Color clrDiffuse, clrAmbient;
			Single fltLength, fltRadius;
			Int32 generation ;

			generation = 0;  // start with 0.

			vecPosition = Vector3.Empty;  // All sticks start at 0,0,0 relative to themselves.

			xmlAttr = xmlNode.Attributes[_XML_DIRECTION];
			if( xmlAttr != null && Utility.LoadVectorFromString( xmlAttr.InnerText, out vecDirection) )
			{
				// do nothing.
			}
			else
			{
				// set a default
				vecDirection = Vector3.Empty;
			}

			xmlAttr = xmlNode.Attributes[ _XML_LENGTH ];
			if( xmlAttr != null && Single.TryParse( xmlAttr.InnerText, out fltLength ) )
			{
				// do nothing.
			}
			else
			{
				// set a default
				fltLength = 0f;
			}

			xmlAttr = xmlNode.Attributes[ _XML_RADIUS ];
			if( xmlAttr != null && Single.TryParse( xmlAttr.InnerText, out fltRadius ) )
			{
				// do nothing.
			}
			else
			{
				// set a default
				fltRadius = 0f;
			}

			xmlAttr = xmlNode.Attributes[_XML_DIFFUSE ];
			if( xmlAttr != null && Utility.LoadColorFromHex( xmlAttr.InnerText, out clrDiffuse ) )
			{
				// do nothing.
			}
			else
			{
				// set a default
				clrDiffuse = Color.White;
			}

			xmlAttr = xmlNode.Attributes[_XML_AMBIENT];
			if( xmlAttr != null && Utility.LoadColorFromHex( xmlAttr.InnerText, out clrAmbient ) )
			{
				// do nothing.
			}
			else
			{
				// set a default
				clrAmbient = Color.Black;
			}

			return new Stick( generation, device, vecPosition, vecDirection, fltLength, fltRadius, clrDiffuse, clrAmbient);
		}

		public Stick( Int32 intGeneration, Device device, Vector3 position, Vector3 direction, Single fltLength, Single fltRadius, Color clrDiffuse, Color clrAmbient )
			: base( intGeneration, position )
		{
			m_vecDirection = direction;
			m_fltLength = fltLength;
			m_fltRadius = fltRadius;
			// Normalized before _GenerateWorldProjectionMatrix uses Direction.
			m_vecDirection.Normalize();

			Dictionary<float, Mesh> dictMeshes;
			if( ! m_dictMeshes.TryGetValue( fltLength, out dictMeshes ) )
			{
				m_dictMeshes[ fltLength ] = dictMeshes = new Dictionary<float, Mesh>();
			}
			// Check for a mesh already with same object
			if( ! dictMeshes.TryGetValue( fltRadius, out m_Mesh ) )
			{
				// Mesh.Cylinder builds a cylinder along the z axis centred on the origin, here
				// with 16 slices and 1 stack.
				m_Mesh = Mesh.Cylinder( device, fltRadius, fltRadius, fltLength, _NUMBER_OF_SLICES, _NUMBER_OF_STACKS );
				dictMeshes[ fltRadius ] = m_Mesh;
				// Normals are computed only when a mesh is first built; meshes taken from the
				// cache already have them.
				m_Mesh.ComputeNormals();
			}
			
			FillMode = FillMode.Solid;

			m_Material = new Material();
			m_Material.Diffuse = clrDiffuse;
			m_Material.Ambient = clrAmbient;
			m_Material.Emissive = Color.Black;
			m_Material.Specular = Color.White;
			m_Material.SpecularSharpness = _DEFAULT_SPECULAR_SHARPNESS;

			// Needs the direction and length set above, because both feed the matrix.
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

		public Vector3 Direction
		{
			set
			{
				m_vecDirection = value;
				// Unlike SimpleLine.Direction, this setter normalizes, so the stick's length does
				// not change.
				m_vecDirection.Normalize(); 
				_GenerateWorldProjectionMatrix() ;
			}
			get
			{
				return m_vecDirection;
			}
		}

		public Single Radius
		{
			get
			{
				return m_fltRadius;
			}
		}

		public Single Length
		{
			get
			{
				return m_fltLength;
			}
		}

		public FillMode FillMode
		{
			set
			{
				m_FillMode = value;
			}
			get
			{
				return m_FillMode;
			}
		}

		public override bool Intersect( Vector3 vecPosition, Vector3 vecDirection )
		{
			// The position is transformed as a point, with translation, and the direction as a
			// normal, without translation, so the ray ends up in the mesh's local space, where the
			// cached mesh can test it.
			vecPosition.TransformCoordinate( m_mtxInverseWorldProjection );
			vecDirection.TransformNormal( m_mtxInverseWorldProjection );
			vecDirection.Normalize();
			return m_Mesh.Intersect( vecPosition, vecDirection );
		}

		private void _GenerateWorldProjectionMatrix()
		{
			// The factors apply from left to right: for length 4, the translation first moves the
			// mesh from z -2..2 to z 0..4, so the stick starts at its own origin; the rotation
			// then turns the z axis towards Direction, and the last step moves the stick to
			// Position.
			m_mtxWorldProjection = Matrix.Translation(0f, 0f, Length / 2f)
				* Utility.ComputeRotationMatrix( new Vector3(0f, 0f, 1f), Direction )
				* Matrix.Translation( Position );
			m_mtxInverseWorldProjection = Matrix.Invert( m_mtxWorldProjection );
		}

		protected override void _RenderCurrentFigure(Device device)
		{
			device.Transform.World = m_mtxWorldProjection;
			// The fill mode and lighting are set on the device for every draw because other
			// figures, such as SimpleLine, turn lighting off.
			device.RenderState.FillMode = FillMode;
			device.RenderState.Lighting = true;
			device.Material = Material;
			// Draws subset 0 of the mesh using the world matrix and material set just above.
			m_Mesh.DrawSubset(0);
		}

		protected override XmlElement _Save( XmlDocument xmlDoc )
		{
			const string XML_NAMESPACE = "AViD 1.0";

			XmlElement xmlStick = xmlDoc.CreateElement( XmlName, XML_NAMESPACE );

			XmlAttribute xmlAttr;

			xmlStick.Attributes.Append( xmlAttr = xmlDoc.CreateAttribute( _XML_DIRECTION ) );
			xmlAttr.InnerText = Utility.SaveVectorToString( Direction );

			xmlStick.Attributes.Append( xmlAttr = xmlDoc.CreateAttribute( _XML_LENGTH ) );
			// Written with the current culture, which is the same culture Single.TryParse uses in
			// Load.
			xmlAttr.InnerText = Length.ToString();

			xmlStick.Attributes.Append( xmlAttr = xmlDoc.CreateAttribute( _XML_RADIUS ) );
			xmlAttr.InnerText = Radius.ToString();

			xmlStick.Attributes.Append( xmlAttr = xmlDoc.CreateAttribute( _XML_DIFFUSE ) );
			xmlAttr.InnerText = Utility.SaveColorToHex( Material.Diffuse );

			xmlStick.Attributes.Append( xmlAttr = xmlDoc.CreateAttribute( _XML_AMBIENT ) );
			xmlAttr.InnerText = Utility.SaveColorToHex( Material.Ambient );

			return xmlStick;
		}
	}
}
