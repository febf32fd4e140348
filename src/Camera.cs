/*
 * Keeps a view position, a look-at point and an up direction, and turns them into a left-handed
 * view matrix. Rotate orbits the position and up vector about axes through the origin, and Zoom
 * scales the position toward or away from the origin. The look-at point is never changed by
 * either. RotationLocked blocks Rotate only.
 */
using Microsoft.DirectX;

namespace AViD
{
    /// <summary>
    /// Class that simulates a camera in the DirectX world.
    /// </summary>
    public class Camera
    {
        #region Fields

        /// <summary>
        /// The position of the camera vector
        /// </summary>
        private Vector3 m_vecPosition;

        /// <summary>
        /// The vector indicating the look at point
        /// </summary>
        private Vector3 m_vecLookAt;

        /// <summary>
        /// The vector indicating the camera's 'up' direction
        /// </summary>
        private Vector3 m_vecUpVector;

        /// <summary>
        /// Indicates whether or not rotating the object in the viewer's frame is locked
        /// </summary>
        private bool m_blnRotationLocked;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the Camera class.
        /// </summary>
        /// <param name="position">The position of the camera vector</param>
        /// <param name="lookAt">The vector indicating the look at point</param>
        /// <param name="upVector">The vector indicating the camera's 'up' direction</param>
        /// <param name="blnRotationLocked">Indicates whether or not rotating the object in the viewer's frame is locked</param>
        public Camera(Vector3 position, Vector3 lookAt, Vector3 upVector,
            bool blnRotationLocked)
        {
            m_vecPosition = position;
            m_vecLookAt = lookAt;
            m_vecUpVector = upVector;

            // A locked camera ignores Rotate but still zooms and still returns a view matrix.
            m_blnRotationLocked = blnRotationLocked;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The position of the camera vector
        /// </summary>
        public Vector3 Position
        {
            get { return m_vecPosition; }
            set { m_vecPosition = value; }
        }

        /// <summary>
        /// The vector indicating the look at point
        /// </summary>
        public Vector3 LookAt
        {
            get { return m_vecLookAt; }
            set { m_vecLookAt = value; }
        }

        /// <summary>
        /// The vector indicating the camera's 'up' direction
        /// </summary>
        public Vector3 UpVector
        {
            get { return m_vecUpVector; }
            set { m_vecUpVector = value; }
        }

        /// <summary>
        /// Indicates whether or not the rotation of the camera is locked (in AViD mode)
        /// </summary>
        public bool RotationLocked
        {
            get { return m_blnRotationLocked; }
            set { m_blnRotationLocked = value; }
        }

        #endregion

        /// <summary>
        /// Rotates the camera about the world view space <see cref="UpVector"/> and
        /// the camera's up vector crossed with the <see cref="Position"/>, <paramref name="fltXAngle"/> and <paramref name="fltYAngle"/>
        /// radians respectively.
        /// </summary>
        /// <param name="fltXAngle">The angle to rotate (in radians) about the up vector of the world coordinates.</param>
        /// <param name="fltYAngle">The angle to rotate (in radians) about the cross product of the up vector and the position vector of the camera</param>
        public void Rotate(float fltXAngle, float fltYAngle)
        {
            if (!RotationLocked)
            {
                // Zero for both angles skips the matrix work, because it would leave the vectors
                // unchanged.
                if (fltXAngle != 0 || fltYAngle != 0)
                {
                    // Rotating about the negated up vector by an angle is the same as rotating
                    // about the up vector by its negative.
                    Vector3 vecUpVectorCw = Vector3.Multiply(m_vecUpVector, -1);
                    Vector3 vecPositionCw = Vector3.Multiply(m_vecPosition, -1);

                    // The two negations cancel, so this equals up × position, the camera's
                    // sideways axis, which serves as the pitch axis.
                    Vector3 vecCrossProduct = Vector3.Cross(vecUpVectorCw, vecPositionCw);
                    // Under the DirectX row-vector convention, the left matrix is applied first:
                    // yaw about the up axis, then pitch about the sideways axis.
                    Matrix matRotate = Matrix.RotationAxis(vecUpVectorCw, fltXAngle) *
                        Matrix.RotationAxis(vecCrossProduct, fltYAngle);
                    // These calls act on the fields themselves. Vector3 is a struct, so calling
                    // them through the properties would only change a copy.
                    m_vecPosition.TransformCoordinate(matRotate);
                    m_vecUpVector.TransformCoordinate(matRotate);
                }
            }
        }
        
        /// <summary>
        /// Zooms the camera by a specified about (i.e. equivalent to scaling
        /// the <see cref="Camera.Position"/> property by <paramref name="fltAmount"/>)
        /// </summary>
        /// <param name="fltAmount">The amount to scale the position vector out by</param>
        public void Zoom(float fltAmount)
        {
            // Scales about the origin: 0.9 moves the camera 10% closer, and 2 doubles its
            // distance. This runs even when rotation is locked.
            m_vecPosition.Scale(fltAmount);
        }

        /// <summary>
        /// Retrieves the view matrix that this camera represents
        /// </summary>
        /// <returns>The view matrix this camera represents</returns>
        public Matrix GetViewMatrix()
        {
            // Built from the current fields, so call it again after Rotate or Zoom to get the new
            // view.
            return Matrix.LookAtLH(Position, LookAt, UpVector);
        }
    }
}
