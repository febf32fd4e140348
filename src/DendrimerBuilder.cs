/*
 * Builds a dendrimer as a tree of Ball and Stick figures on a background thread. A core ball is
 * placed at the origin, and a branch is grown recursively along each core direction for
 * generations 1 to MAX_NUMBER_OF_GENERATIONS. In three dimensions each stick ends in a ball. Work
 * starts _Build on a new thread; _Build calls _ExpandGeneration, which recurses using directions
 * from _GetChildVectors and reports progress against a total computed in the constructor. Abort
 * sets a flag that the build checks after each figure batch. The abort flag, thread, result,
 * exception and handler list share one lock object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using AViD.Figures;

namespace AViD
{
	public class DendrimerBuilder : IWorker
	{
		#region Constants

			/// <summary>
			/// Generation 0 is the core ball, so a full build has seven generations, and the color
			/// and length tables each have seven entries.
			/// </summary>
			public const int MAX_NUMBER_OF_GENERATIONS = 6;
		
			/// <summary>
			/// Subtracted from each RGB channel to make the ambient shade; the result is clamped at
			/// 0.
			/// </summary>
			private const int _AMOUNT_OF_SHADOW_DARKNESS = 50;

			/// <summary>
			/// One color for each generation from 0 through MAX_NUMBER_OF_GENERATIONS.
			/// </summary>
			private const int _REQUIRED_NUMBER_OF_COLORS = MAX_NUMBER_OF_GENERATIONS  + 1;

			/// <summary>
			/// If the absolute dot product of +x and a parent direction reaches this value, the two
			/// are treated as parallel or opposite, and no rotation matrix is built.
			/// </summary>
			private const float _COMPARISON_THRESHOLD = 0.9999f;
			
			/// <summary>
			/// Milliseconds that Abort waits for the build thread to end.
			/// </summary>
			private const int _DEFAULT_JOIN_TIME = 5000;

			private const float _RADIUS_OF_BALL_TWO_DIMENSIONAL = 0.75f;

			private const float _RADIUS_OF_BALL_THREE_DIMENSIONAL = 1.00f;

			private const float _RADIUS_OF_STICK_TWO_DIMENSIONAL = 0.20f;

			private const float _RADIUS_OF_STICK_THREE_DIMENSIONAL = 0.50f;

			private const string _DIRECT_X_EXCEPTION_MESSAGE = "Unable to load necessary DirectX files, please read the 'System Requirements' section in the help documentation to determine how to resolve this issue.";

		#endregion Constants

		#region Data Members

			/// <summary>
			/// Set by Abort and read by the build thread after each figure batch, so a running
			/// build stops at the next check rather than at once.
			/// </summary>
			private bool m_blnAbortBuild;

			private bool m_blnEnableEvents;

			/// <summary>
			/// Holds both events' delegates, keyed by the identity of m_objCompleteEventHandler and
			/// m_objProgressEventHandler.
			/// </summary>
			private EventHandlerList m_Handlers;

			private Thread m_Thread;

			private Exception m_Exception;

			private readonly Device m_Device;

			private readonly CoreType m_coreType;

			private readonly int m_intNumberOfChildren;

			private readonly Dimension m_dendrimerDimension;

			private readonly Color[] m_clrGenerationColors;

			private readonly Color[] m_clrAmbientGenerationColors;

			private readonly float m_fltStartingLength;

			/// <summary>
			/// Indexed by the generation number of each new stick, so it needs an entry for every
			/// generation up to MAX_NUMBER_OF_GENERATIONS.
			/// </summary>
			private readonly float[] m_arLengthMultipliers;
			
			private Figure m_Dendrimer;

			private int m_intTotalFiguresToCreate;

			/// <summary>
			/// Written only on the build thread without the lock; it is reset at the start of each
			/// build.
			/// </summary>
			private int m_intFiguresCreated;

		#endregion Data Members

		#region Construtor

			/// <summary>
			/// Only the color count is checked here. An unknown core type throws from
			/// _GetTotalFigureCount during construction. An unsupported child count only fails
			/// later, on the build thread, where the error is stored in Exception.
			/// </summary>
			public DendrimerBuilder( Device device, CoreType coreType, int intNumberOfChildren, Dimension dendrimerDimension, Color[] clrGenerationColors, float fltStartingLength )
			{
				if( clrGenerationColors.Length < _REQUIRED_NUMBER_OF_COLORS )
				{
					throw new ArgumentException( "The number of generation colors is insufficient.", "clrGenerationColors" );
				}//if

				m_blnAbortBuild = false;
				m_blnEnableEvents = true;
				m_Handlers = new EventHandlerList();
				m_Thread = null;

				m_Device = device;
				m_coreType = coreType;
				m_intNumberOfChildren = intNumberOfChildren;
				m_dendrimerDimension = dendrimerDimension;
				m_clrGenerationColors = clrGenerationColors;
				m_fltStartingLength = fltStartingLength;

				// Must follow the assignment of m_clrGenerationColors, which
				// _GetAmbientGenerationColors reads.
				m_clrAmbientGenerationColors = _GetAmbientGenerationColors();
				
				if( dendrimerDimension == Dimension.TwoDimensional )
				{
					m_arLengthMultipliers = new float[] { 1.00f, 1.00f, 0.75f, 0.30f, 0.12f, 0.05f, 0.03f };
				}//if
				else
				{
					m_arLengthMultipliers = new float[] { 1.00f, 1.00f, 0.55f, 0.30f, 0.15f, 0.11f, 0.09f };
				}//else
				
				// Must come last, because the count reads the core type, child count and dimension
				// set above.
				m_intTotalFiguresToCreate = _GetTotalFigureCount();
			}//constructor
			
		#endregion Construtor
		
		#region Properties

			/// <summary>
			/// While a build thread is alive, writes are ignored without any error.
			/// </summary>
			public bool EnableEvents
			{
				get
				{
					lock( m_objThreadLock )
					{
						return m_blnEnableEvents;
					}//lock
				}//get
				set
				{
					lock( m_objThreadLock )
					{
						if( !IsWorking )
						{
							m_blnEnableEvents = value;
						}//if
					}//lock
				}//set
			}//EnableEvents

			/// <summary>
			/// Turns false as soon as the thread ends, even though m_Thread is not cleared after a
			/// normal finish.
			/// </summary>
			public bool IsWorking
			{
				get
				{
					lock( m_objThreadLock )
					{
						return (m_Thread != null && m_Thread.IsAlive);
					}//lock
				}//get
			}//IsWorking

			/// <summary>
			/// Stays null during a build and after an abort or a failure; _Build sets it only after
			/// every core branch has been grown.
			/// </summary>
			public Figure Dendrimer
			{
				get
				{
					lock( m_objThreadLock )
					{
						return m_Dendrimer;
					}//lock
				}//get
				protected set
				{
					lock( m_objThreadLock )
					{
						m_Dendrimer = value;
					}//lock
				}//set
			}//Dendrimer

			public Dimension DendrimerDimension
			{
				get { return m_dendrimerDimension; }
			}//DendrimerDimension

			/// <summary>
			/// Holds the failure from the last build. Work clears it before each new build.
			/// </summary>
			public Exception Exception
			{
				get
				{
					lock( m_objThreadLock )
					{
						return m_Exception;
					}//lock
				}//get
            protected set
            {
					lock( m_objThreadLock )
					{
	               m_Exception = value;
					}//lock
            }//set
			}//Exception

		#endregion Properties

		#region Public Methods

			/// <summary>
			/// Returns at once if no build thread is alive. Join runs outside the lock, because the
			/// build thread takes the same lock to read AbortBuild.
			/// </summary>
			public void Abort()
			{
				if( IsWorking )
				{
					// Set the build to cancel
					AbortBuild = true;

					Thread thread = Thread;
					if( thread != null )
					{
						// Waits at most five seconds.
						thread.Join( _DEFAULT_JOIN_TIME );
					}//if

					// The reference is kept while the thread still runs, so IsWorking reports it.
					if( thread == null || !thread.IsAlive )
					{
						Thread = null;
					}//if
				}//if
			}//Abort

			/// <summary>
			/// The lock is re-entrant, so IsWorking and the property setters below can take it
			/// again inside this block.
			/// </summary>
			public void Work()
			{
				lock( m_objThreadLock )
				{
					// A previous thread that is still winding down after an abort makes this throw
					// too, so it cannot see the reset flag and run on beside the new one.
					if( IsWorking )
					{
						throw new ArgumentException( "Existing thread still exists, thus the build was aborted." );
					}//if

					AbortBuild = false;
					// An error from an earlier build on this builder is cleared.
					Exception = null;

					m_Thread = new Thread( new ThreadStart( _Build ) );
					m_Thread.Start();
				}//lock
			}//Work

			/// <summary>
			/// Guards the abort flag, thread reference, result, exception and handler list. It is a
			/// field initializer, so it exists before the constructor body runs.
			/// </summary>
			private object m_objThreadLock = new object();

			private object m_objCompleteEventHandler = new object();

			private object m_objProgressEventHandler = new object();
			
			/// <summary>
			/// Raised on the build thread after every build, including failed and aborted ones, so
			/// handlers must marshal to the UI thread themselves.
			/// </summary>
			public event EventHandler Complete
			{
				add
				{
					lock( m_objThreadLock )
					{
						m_Handlers.AddHandler( m_objCompleteEventHandler, value );
					}//lock
				}//add
				remove
				{
					lock( m_objThreadLock )
					{
						m_Handlers.RemoveHandler( m_objCompleteEventHandler, value );
					}//lock
				}//remove
			}//Complete
			
			/// <summary>
			/// Raised on the build thread after each figure batch.
			/// </summary>
			public event EventHandler<ProgressEventArgs> Progress
			{
				add
				{
					lock( m_objThreadLock )
					{
						m_Handlers.AddHandler( m_objProgressEventHandler, value );
					}//lock
				}//add
				remove
				{
					lock( m_objThreadLock )
					{
						m_Handlers.RemoveHandler( m_objProgressEventHandler, value );
					}//lock
				}//remove
			}//Progress
			
		#endregion Public Methods		
		
		#region Protected Members
		
			protected bool AbortBuild
			{
				get
				{
					lock( m_objThreadLock )
					{
						return m_blnAbortBuild;
					}//lock
				}//get
				set
				{
					lock( m_objThreadLock )
					{
	               m_blnAbortBuild = value;
					}//lock
				}//set
			}//AbortBuild

			protected Thread Thread
			{
				get
				{
					lock( m_objThreadLock )
					{
						return m_Thread;
					}//lock
				}//get
				set
				{
					lock( m_objThreadLock )
					{
	               m_Thread = value;
					}//lock
				}//set
			}//Thread
			
			/// <summary>
			/// Example: a 3D tetrahedral core with 2 children gives a total of 505, so after the
			/// core ball the reported progress is 1/505. A zero total reports 1, and the value is
			/// always clamped to the range 0 to 1.
			/// </summary>
			protected void SendProgress()
			{
				double dblProgress;
				if( m_intTotalFiguresToCreate > 0 )
				{
					dblProgress = (double)m_intFiguresCreated / m_intTotalFiguresToCreate;
				}//if
				else
				{
					dblProgress = 1.00;
				}//else

				OnProgress( new ProgressEventArgs( Math.Max( 0.00, Math.Min( dblProgress, 1.00 ) ) ) );
			}//SendProgress

			/// <summary>
			/// Handlers run synchronously on the build thread, so a slow handler slows the build.
			/// </summary>
			protected void OnProgress( ProgressEventArgs e )
			{
				if( EnableEvents )
				{
					EventHandler<ProgressEventArgs> eventHandler = m_Handlers[ m_objProgressEventHandler ] as EventHandler<ProgressEventArgs>;
					if( eventHandler != null )
					{
						eventHandler( this, e );
					}//if
				}//if
			}//OnProgress

			protected void OnComplete()
			{
				if( EnableEvents )
				{
					EventHandler eventHandler = m_Handlers[ m_objCompleteEventHandler ] as EventHandler;
					if( eventHandler != null )
					{
						eventHandler( this, EventArgs.Empty );
					}//if
				}//if
			}//OnComplete

		#endregion Protected Members

		#region Private Methods
		
			/// <summary>
			/// Runs on the worker thread; it clears the previous result and count before building.
			/// </summary>
			private void _Build()
			{
				Ball firstGeneration = null;
				Dendrimer = null;
				m_intFiguresCreated = 0;

				try
				{
					// The core ball has generation 0 at the origin and uses the first color pair.
					firstGeneration = new Ball( 0, m_Device, Vector3.Empty, m_dendrimerDimension == Dimension.TwoDimensional ? _RADIUS_OF_BALL_TWO_DIMENSIONAL : _RADIUS_OF_BALL_THREE_DIMENSIONAL, m_clrGenerationColors[ 0 ], m_clrAmbientGenerationColors[ 0 ] );
					m_intFiguresCreated++;
					SendProgress();

					if( AbortBuild )
					{
						return;
					}//if

					if( firstGeneration.Generation + 1 <= MAX_NUMBER_OF_GENERATIONS )
					{
						Vector3[] arCoreVectors = _GetCoreVectors( m_coreType );
						foreach( Vector3 vecDirection in arCoreVectors )
						{
							// For a core branch the initial direction is also the core vector that
							// every descendant in that branch inherits.
							_ExpandGeneration( firstGeneration, firstGeneration.Position, vecDirection, vecDirection );
							if( AbortBuild )
							{
								return;
							}//if
						}//foreach
					}//if

					// An abort returns before this line, which leaves Dendrimer null.
					Dendrimer = firstGeneration;
				}//try
				catch( TypeInitializationException ourEx )
				{
					// Wraps the type-initialization failure with the DirectX help message plus two
					// newlines, and keeps the original as the inner exception.
					Exception = new ApplicationException( string.Format( "{0}{1}{1}", _DIRECT_X_EXCEPTION_MESSAGE, Environment.NewLine ), ourEx );
				}//catch
				catch( Exception ourEx )
				{
					Exception = ourEx;
				}//catch
				finally
				{
					// Runs after a normal finish, an abort return or a caught exception, so
					// Complete is raised once per build.
					OnComplete();
				}//finally
			}//_Build

			/// <summary>
			/// Depth-first recursion: this adds one stick (plus an end ball in 3D) under parent,
			/// then recurses from the end point once for each child direction. Example: in 2D with
			/// a starting length of 10, a generation-3 stick is 0.30 × 10 = 3 long.
			/// </summary>
			private void _ExpandGeneration( Figure parent, Vector3 vecPosition, Vector3 vecDirection, Vector3 vecCore )
			{
				int intGeneration = parent.Generation + 1;
				float fltLength = m_arLengthMultipliers[ intGeneration ] * m_fltStartingLength;

				// The stick length scales with the magnitude of vecDirection; every direction in
				// the tables is a unit vector.
				Vector3 vecEnd = vecPosition + (vecDirection * fltLength);
				Color clrColor = m_clrGenerationColors[ intGeneration ];
				Color clrAmbient = m_clrAmbientGenerationColors[ intGeneration ];

				Figure lastAdded;
				Stick parentStick = new Stick( intGeneration, m_Device, vecPosition, vecDirection, fltLength, m_dendrimerDimension == Dimension.TwoDimensional ? _RADIUS_OF_STICK_TWO_DIMENSIONAL : _RADIUS_OF_STICK_THREE_DIMENSIONAL, clrColor, clrAmbient );
				parent.AddChild( parentStick );
				m_intFiguresCreated++;
				lastAdded = parentStick;

				// In 2D no end ball is made, so the next generation attaches directly to the
				// stick.
				if( m_dendrimerDimension == Dimension.ThreeDimensional )
				{
					Ball stickChild = new Ball( intGeneration, m_Device, vecEnd, m_dendrimerDimension == Dimension.TwoDimensional ? _RADIUS_OF_BALL_TWO_DIMENSIONAL : _RADIUS_OF_BALL_THREE_DIMENSIONAL, clrColor, clrAmbient );
					parentStick.AddChild( stickChild );
					m_intFiguresCreated++;
					lastAdded = stickChild;
				}//if
				
				SendProgress();

				if( AbortBuild )
				{
					return;
				}//if

				if( intGeneration + 1 <= MAX_NUMBER_OF_GENERATIONS )
				{
					// vecCore is passed down unchanged, so the 3D two-child rotation axis is fixed
					// for a whole core branch.
					Vector3[] arDirections = _GetChildVectors( vecDirection, vecCore );
					foreach( Vector3 vecNewDirection in arDirections )
					{
						_ExpandGeneration( lastAdded, vecEnd, vecNewDirection, vecCore );
						if( AbortBuild )
						{
							// Breaking here makes each level return in turn, which unwinds the
							// recursion back to _Build.
							break;
						}//if
					}//foreach
				}//if
			}//_ExpandGeneration

			/// <summary>
			/// All vectors are unit length. Trigonal directions lie 120° apart in the xy plane. The
			/// 3D tetrahedral set points to the corners of a regular tetrahedron, so any two have a
			/// dot product of -1/3. The 2D tetrahedral set is the four axis directions in the
			/// plane.
			/// </summary>
			private Vector3[] _GetCoreVectors( CoreType coreType )
			{
				switch( coreType )
				{
					case CoreType.Linear:
						return new Vector3[ 2 ] { new Vector3( 1.00f, 0.00f, 0.00f ), new Vector3( -1.00f, 0.00f, 0.00f ) };

					case CoreType.Trigonal:
						return new Vector3[ 3 ]
						{
							new Vector3( 1.00f, 0.00f, 0.00f ),
							new Vector3( -0.50f, (float)(-Math.Sqrt(3)/2.00), 0.00f ),
							new Vector3( -0.50f, (float)( Math.Sqrt(3)/2.00), 0.00f ),
						};

					case CoreType.Tetrahedral:
						if( m_dendrimerDimension == Dimension.TwoDimensional )
						{
							return new Vector3[ 4 ]
							{	
								new Vector3( 1.00f, 0.00f, 0.00f ),
								new Vector3( -1.00f, 0.00f, 0.00f ),
								new Vector3( 0.00f, 1.00f, 0.00f ),
								new Vector3( 0.00f, -1.00f, 0.00f ),
							};
						}//if
						else
						{
							return new Vector3[ 4 ]
							{	
								new Vector3( 1.00f, 0.00f, 0.00f ),
								new Vector3((float)(-1/3.00), (float)(-Math.Sqrt(2)/3.00), (float)Math.Sqrt(2/3.00)),
								new Vector3((float)(-1/3.00), (float)(2*Math.Sqrt(2)/3.00), 0.00f),
								new Vector3((float)(-1/3.00), (float)(-Math.Sqrt(2)/3.00),(float)(-Math.Sqrt(2/3.00))),
							};
						}//else

					default:
						throw new NotImplementedException( string.Format( "CoreType, {0}, has not been implemented yet.", coreType.ToString() ) );
				}//switch
			}//_GetCoreVectors

			/// <summary>
			/// In 3D with two children, the parent direction is rotated by ±60° about the cross
			/// product of the core vector and +z. In every other case a fixed table, written
			/// relative to +x, is turned to follow the parent direction.
			/// </summary>
			private Vector3[] _GetChildVectors( Vector3 vecInitialDirection, Vector3 vecCore )
			{
				Vector3[] vecChildDirections;

				if( ( m_dendrimerDimension == Dimension.ThreeDimensional ) && ( m_intNumberOfChildren == 2 ) )
				{
					Vector3 vecAxes = Vector3.Cross( vecCore, new Vector3( 0.00f, 0.00f, 1.00f ) );
					vecChildDirections = new Vector3[ 2 ];
					vecChildDirections[ 0 ] = Vector3.TransformCoordinate( vecInitialDirection, Matrix.RotationAxis( vecAxes, (float)(Math.PI / 3) ) );
					vecChildDirections[ 1 ] = Vector3.TransformCoordinate( vecInitialDirection, Matrix.RotationAxis( vecAxes, (float)(-Math.PI / 3) ) );
				}//if
				else
				{
					switch( m_intNumberOfChildren )
					{
						case 1:
							// A single child continues straight on.
							vecChildDirections = new Vector3[ 1 ] { new Vector3( 1.00f, 0.00f, 0.00f ) };
							break;

						case 2:
							vecChildDirections = new Vector3[ 2 ]
							{
								new Vector3( 0.50f, (float)( Math.Sqrt(3)/2.00), 0.00f ),
								new Vector3( 0.50f, (float)(-Math.Sqrt(3)/2.00), 0.00f ),
							};
							break;

						case 3:
							if( m_dendrimerDimension == Dimension.TwoDimensional )
							{
								vecChildDirections = new Vector3[ 3 ]
								{
									new Vector3( 1.00f, 0.00f, 0.00f ),
									new Vector3( 0.50f, (float)( Math.Sqrt(3)/2.00), 0.00f ),
									new Vector3( 0.50f, (float)( Math.Sqrt(3)/-2.00), 0.00f ),
								};
							}//if
							else
							{
								// Each direction has a dot product of -1/3 with the reversed
								// parent (-x), which gives tetrahedral angles around the joint.
								vecChildDirections = new Vector3[ 3 ]
								{
									new Vector3((float)(1/3.00), (float)(Math.Sqrt(2)/3.00), (float)Math.Sqrt(2/3.00) ),
									new Vector3((float)(1/3.00), (float)(-2*Math.Sqrt(2)/3.00), 0.00f),
									new Vector3((float)(1/3.00), (float)(Math.Sqrt(2)/3.00), (float)(-Math.Sqrt(2/3.00))),
								};
							}//else
							break;

						default:
							throw new NotImplementedException( string.Format( "NumberOfChildren, {0}, has not been implemented yet.", m_intNumberOfChildren.ToString() ) );
					}//switch

					Vector3 vecInitial = new Vector3( 1.00f, 0.00f, 0.00f );
					float fltDotProduct = Vector3.Dot( vecInitial, vecInitialDirection );

					// Example: with two children and a parent direction of (-1,0,0), the dot
					// product is -1. No rotation is built, and the table is negated to (-0.5,
					// ∓√3/2, 0). For a dot product near +1 the table is used as it is.
					if( Math.Abs( fltDotProduct ) < _COMPARISON_THRESHOLD )
					{
						Matrix mtxRotation = Utility.ComputeRotationMatrix( vecInitial, vecInitialDirection );
						for( int i = 0; i < vecChildDirections.Length; i++ )
						{
							vecChildDirections[ i ] = Vector3.TransformNormal( vecChildDirections[ i ], mtxRotation );
						}//for
					}//if
					else if( fltDotProduct < 0.00f )
					{
						for( int i = 0; i < vecChildDirections.Length; i++ )
						{
							vecChildDirections[ i ] *= -1.00f;
						}//for
					}//else if
				}//else

				return vecChildDirections;
			}//_GetChildVectors

			/// <summary>
			/// The output has the same length as the input colors, with one shade per generation
			/// index.
			/// </summary>
			private Color[] _GetAmbientGenerationColors()
			{
				Color[] aryReturn = new Color[ m_clrGenerationColors.Length ];

				for( int i = 0; i < m_clrGenerationColors.Length; i++ )
				{
					aryReturn[ i ] = DendrimerBuilder.GetShadowColor( m_clrGenerationColors[ i ] );
				}//for
				
				return aryReturn;
			}//_GetAmbientGenerationColors

			/// <summary>
			/// Each core branch has 1 + n + … + n^5 sticks, a geometric series, doubled in 3D for
			/// the end balls; the core ball adds 1. Example: 3D tetrahedral with n = 2 gives 1 +
			/// 2·4·((1−64)/(1−2)) = 1 + 8·63 = 505. Example: 2D linear with n = 1 gives 1 + 1·2·6 =
			/// 13.
			/// </summary>
			private int _GetTotalFigureCount()
			{
				int intCoreChildren;
				switch( m_coreType )
				{
					case CoreType.Linear:
						intCoreChildren = 2;
						break;

					case CoreType.Trigonal:
						intCoreChildren = 3;
						break;

					case CoreType.Tetrahedral:
						intCoreChildren = 4;
						break;

					default:
						throw new NotImplementedException( string.Format( "CoreType, {0}, has not been implemented yet.", m_coreType.ToString() ) );
				}//switch
				
				int intFactor = ( m_dendrimerDimension == Dimension.TwoDimensional ) ? 1 : 2;

				if( m_intNumberOfChildren > 1 )
				{
					return (1 + intFactor * intCoreChildren * ((1 - (int)Math.Pow(m_intNumberOfChildren, MAX_NUMBER_OF_GENERATIONS)) / (1 - m_intNumberOfChildren )));
				}//if
				else
				{
					return 1 + intFactor * intCoreChildren * MAX_NUMBER_OF_GENERATIONS;
				}//else
			}//_GetTotalFigureCount

		#endregion Private Methods

		#region Public Static Methods

			/// <summary>
			/// Alpha is kept. Example: (200, 30, 100) becomes (150, 0, 50).
			/// </summary>
			public static Color GetShadowColor( Color color )
			{
				return Color.FromArgb( color.A, Math.Max( color.R - _AMOUNT_OF_SHADOW_DARKNESS, 0 ), Math.Max( color.G - _AMOUNT_OF_SHADOW_DARKNESS, 0 ), Math.Max( color.B - _AMOUNT_OF_SHADOW_DARKNESS, 0 ) );
			}//GetShadowColor

		#endregion Public Static Methods
	}//class
}//namespace
