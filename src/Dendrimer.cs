/*
 * Reads and writes a dendrimer description (a figure, a dimension and a background colour) as XML
 * in the "AViD 1.0" namespace, checked against a schema embedded in the assembly. The schema set
 * is built once on first use and shared by every instance. Loading goes from a constructor or
 * Load, which checks arguments and the root namespace, to _Load, which validates the whole
 * document and then reads the three elements in turn. Save writes the same three elements in the
 * same order, so its output can be loaded back.
 */
using Microsoft.DirectX.Direct3D;
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Drawing;

namespace AViD
{
	public class Dendrimer
	{
		// Xml format
		public const string XML_ROOT_LOCAL_NAME = "Dendrimer";
		public const string XML_NAMESPACE = "AViD 1.0";
		private const string _XML_NAMESPACE_PREFIX = "AV";
		private const string _XML_BACKGROUND_COLOR = "BackgroundColor";
		private const string _XML_DIMENSION = "Dimension";
		private const string _XML_FIGURE = "Figure";

		// Schema singleton
		private static Object _objSchemaLock = new object();
		/// <summary>
		/// Stays null until Schemas is first read, then holds the one compiled set shared by all
		/// instances and threads.
		/// </summary>
		private static XmlSchemaSet _xsdDendrimer = null;

		public static XmlSchemaSet Schemas
		{
			get
			{
				// Double-checked locking: the outer test skips the lock once the set exists, and
				// the inner test stops a second thread that was waiting on the lock from building
				// it again.
				if( _xsdDendrimer == null )
				{
					lock( _objSchemaLock )
					{
						if( _xsdDendrimer == null )
						{
							_xsdDendrimer = _BuildDendrimerSchemaSet();
						}
					}
				}
				return _xsdDendrimer;
			}
		}

		private static XmlSchemaSet _BuildDendrimerSchemaSet()
		{
			Assembly executing = Assembly.GetExecutingAssembly();
			// The resource name is the assembly's simple name plus ".Schemas.Dendrimer.xsd", so an
			// assembly named X looks for "X.Schemas.Dendrimer.xsd".
			String strResource = executing.GetName().Name + ".Schemas.Dendrimer.xsd";
			XmlSchemaSet set;
			using( Stream stream = executing.GetManifestResourceStream( strResource ) )
			{
				set = new XmlSchemaSet();
				set.Add( XmlSchema.Read( stream, null ) );
				// Compiling here means the set is complete before it is published through
				// _xsdDendrimer.
				set.Compile();
			}
			return set;
		}

		private Figure m_Figure;
		private Dimension m_Dimension;
		private Color m_clrBackGround;

		/// <summary>
		/// XmlDocument.Load throws on a missing file or malformed XML before any namespace or
		/// schema check runs.
		/// </summary>
		public Dendrimer( String strFileName, Device device )
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load( strFileName );
			Load( xmlDoc, device );
		}

		public Dendrimer( XmlDocument xmlDoc, Device device )
		{
			Load( xmlDoc, device );
		}

		/// <summary>
		/// Builds an instance from parts in memory, with no validation and no device.
		/// </summary>
		public Dendrimer( Figure figure, Dimension dimension, Color clrBackground )
		{
			m_Figure = figure;
			m_Dimension = dimension;
			m_clrBackGround = clrBackground;
		}

		public Figure Figure
		{
			get
			{
				return m_Figure;
			}
			set
			{
				m_Figure = value;
			}
		}

		public Dimension Dimension
		{
			get
			{
				return m_Dimension;
			}
			set
			{
				m_Dimension = value;
			}
		}

		public Color BackgroundColor
		{
			get
			{
				return m_clrBackGround;
			}
			set
			{
				m_clrBackGround = value;
			}
		}

		/// <summary>
		/// This can also be called on an existing instance; fields are overwritten one at a time,
		/// so a failure on a later element leaves the earlier ones already replaced.
		/// </summary>
		public void Load( XmlDocument xmlDoc, Device device )
		{
			if( xmlDoc == null )
			{
				throw new ArgumentNullException( "xmlDoc" );
			}
			if( device == null )
			{
				throw new ArgumentNullException( "device" );
			}
			// The namespace must match exactly, so a root with no namespace or any other URI is
			// rejected before schema validation.
			if( xmlDoc.DocumentElement.NamespaceURI == XML_NAMESPACE )
			{
				_Load( xmlDoc, device );
			}
			else
			{
				throw new FormatException( String.Format( "Dendrimer's Xml is not in a valid form - unknown namespace, {0}",
					xmlDoc.DocumentElement.NamespaceURI ) );
			}
		}

		public void Save( String strFileName )
		{
			XmlDocument xmlDoc = Save();
			xmlDoc.Save( strFileName );
		}

		public XmlDocument Save()
		{
			XmlDocument xmlDoc = new XmlDocument();
			// While the document is still empty, DocumentElement is null and InsertBefore appends,
			// so the declaration comes first and the root follows it.
			xmlDoc.InsertBefore( xmlDoc.CreateXmlDeclaration( "1.0", "utf-8", null ), xmlDoc.DocumentElement );
			xmlDoc.InsertBefore( xmlDoc.CreateElement( XML_ROOT_LOCAL_NAME, XML_NAMESPACE ), xmlDoc.DocumentElement );
			XmlElement xmlRoot = xmlDoc.DocumentElement;
			
			XmlElement xmlElem;
			xmlRoot.AppendChild( xmlElem = xmlDoc.CreateElement( _XML_FIGURE, XML_NAMESPACE ) );
			Figure.Save( xmlElem );

			xmlRoot.AppendChild( xmlElem = xmlDoc.CreateElement( _XML_DIMENSION, XML_NAMESPACE ) );
			// The enum name, such as "ThreeDimensional", is what _Load checks for when it reads
			// the file back.
			xmlElem.InnerText = Dimension.ToString();

			xmlRoot.AppendChild( xmlElem = xmlDoc.CreateElement( _XML_BACKGROUND_COLOR, XML_NAMESPACE ) );
			xmlElem.InnerText = Utility.SaveColorToHex( BackgroundColor );

			return xmlDoc;
		}

		private void _Load( XmlDocument xmlDoc, Device device )
		{
			XmlNode xmlNode;

			try
			{
				xmlDoc.Schemas = Schemas;
				// With a null handler, any validation error is thrown as an
				// XmlSchemaValidationException, which is rewrapped as a FormatException.
				xmlDoc.Validate( null );
			}
			catch( XmlSchemaValidationException ex )
			{
				throw new FormatException( "The Dendrimer xml is not in the correct format.", ex );
			}
		
			xmlNode = xmlDoc.DocumentElement;
			XmlNamespaceManager nsmgr = new XmlNamespaceManager( xmlDoc.NameTable );
			nsmgr.AddNamespace( _XML_NAMESPACE_PREFIX, XML_NAMESPACE );

			XmlElement xmlElem;

			// Elements are looked up by local name and namespace, so a prefixed file reads the same.
			xmlElem = xmlNode[_XML_FIGURE, XML_NAMESPACE];
			// The first child node of the Figure element is handed to Figure.LoadFigure as the
			// figure's own element.
			if( xmlElem != null && xmlElem.FirstChild != null )
			{
				m_Figure = Figure.LoadFigure( device, xmlElem.FirstChild );
			}
			else
			{
				throw new FormatException( "The dendrimer xml does not specify a valid Figure." );
			}

			xmlElem = xmlNode[_XML_DIMENSION, XML_NAMESPACE];
			// Enum.IsDefined with a string matches names exactly and case-sensitively, so
			// "ThreeDimensional" passes while "threedimensional" or "1" throw; Parse only ever
			// receives an exact name.
			if( xmlElem != null && Enum.IsDefined( typeof( Dimension ), xmlElem.InnerText ) )
			{
				m_Dimension = (Dimension)Enum.Parse( typeof( Dimension ), xmlElem.InnerText, true );
			}
			else
			{
				throw new FormatException( "The dendrimer xml does not specify a valid Dimension." );
			}

			xmlElem = xmlNode[_XML_BACKGROUND_COLOR, XML_NAMESPACE];
			Color backgroundColor;
			// A missing or unreadable colour falls back to black instead of failing the load.
			if( xmlElem != null && Utility.LoadColorFromHex( xmlElem.InnerText, out backgroundColor ) )
			{
				BackgroundColor = backgroundColor;
			}
			else
			{
				BackgroundColor = Color.Black;
			}
		}
	}
}
