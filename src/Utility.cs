/*
 * Small static helpers. Two build rotations that carry one vector onto another, as a quaternion or
 * as a matrix. Others convert vectors and ARGB colours to and from text, fill a 16×16 swatch
 * bitmap, and escape column names and values for row filter expressions.
 */
using System.Text.RegularExpressions;
using System.Drawing;
using System.Globalization;
using Microsoft.DirectX;

namespace AViD
{
    /// <summary>
    /// Static DirectX utility functions.
    /// </summary>
    public static class Utility
    {
        #region Constants

        /// <summary>
        /// The width, in pixels, of the color swatch image to create.
        /// </summary>
        private const int IMAGE_WIDTH = 16;

        /// <summary>
        /// The height, in pixels, of the color swatch image to create.
        /// </summary>
        private const int IMAGE_HEIGHT = 16;
        #endregion

        #region Methods

        /// <summary>
        /// Computes the quaternion rotation from <paramref name="vectInitial"/>
        /// to <paramref name="vectDirection"/> using the algorithm presented at 
        /// http://www.euclideanspace.com/maths/algebra/vectors/angleBetween/index.htm.
        /// </summary>
        /// <param name="vectInitial">The vector that is the initial position (e.g. unit vector).</param>
        /// <param name="vectDirection">The final resting state of the vector.</param>
        /// <returns>The rotation quaternion.</returns>
        public static Quaternion ComputeRotationQuaternion(Vector3 vectInitial, Vector3 vectDirection)
        {
            Quaternion qRotation;
            Vector3 vecCross;

            // The comparisons against 1 and −1 treat both inputs as unit vectors, so the dot
            // product is the cosine of the angle between them.
            float fltDot = Vector3.Dot(vectInitial, vectDirection);
            if (fltDot >= 1)
            {
                //same direction
                qRotation = Quaternion.Identity;
            }
            else if (fltDot < 0.000001f - 1)
            {
                // For opposite vectors any axis perpendicular to the direction gives the half
                // turn. Crossing with the X axis gives zero when the direction lies along X, hence
                // the Y fallback.
                Vector3 vecAxis = Vector3.Cross(new Vector3(1, 0, 0), vectDirection);
                if (vecAxis.Length() == 0)
                    vecAxis = Vector3.Cross(new Vector3(0, 1, 0), vectDirection);
                vecAxis.Normalize();

                // Example: (1,0,0) to (−1,0,0). The X cross is zero, the Y cross is (0,0,1), so
                // the result is a half turn about Z.
                qRotation = Quaternion.RotationAxis(vecAxis, (float)System.Math.PI);
            }
            else
            {
                vecCross = Vector3.Cross(vectInitial, vectDirection);

                // Half-angle form: n = √(2(1+d)), vector part cross/n, scalar n/2. For (1,0,0) to
                // (0,1,0), d is 0, n is about 1.414 and the cross is (0,0,1), giving
                // (0,0,0.707,0.707), a quarter turn about Z.
                float n = (float)System.Math.Sqrt(((1d + fltDot) * 2));
                float invs = (1 / n);
                qRotation = new Quaternion(vecCross.X * invs, vecCross.Y * invs, vecCross.Z * invs, n * 0.5f);
            }

            // Normalising corrects rounding drift.
            qRotation.Normalize();
            return qRotation;
        }

        /// <summary>
        /// Computes the matrix rotation from <paramref name="vecInitial"/>
        /// to <paramref name="vectDirection"/> using the algorithm presented at 
        /// http://www.euclideanspace.com/maths/algebra/vectors/angleBetween/index.htm.
        /// </summary>
        /// <param name="vecInitial">The vector that is the initial position (e.g. unit vector).</param>
        /// <param name="vectDirection">The final resting state of the vector.</param>
        /// <returns>The rotation matrix.</returns>
        public static Matrix ComputeRotationMatrix(Vector3 vecInitial, Vector3 vectDirection)
        {
            return Matrix.RotationQuaternion(ComputeRotationQuaternion(vecInitial, vectDirection));
        }
        #endregion

        /// <summary>
        /// Loads the specified vector from a string, in the form:
        /// x, y, z
        /// where x is the float for the x vector, y is the float
        /// for the y vector, and z is the float for the z vector.
        /// </summary>
        /// <param name="strVector">The string to load the stream from.</param>
        /// <param name="vector">Output. The vector parsed from the string, if it was successfully parsed.</param>
        /// <returns>True if the string can be parsed into a vector, false otherwise</returns>
        public static bool LoadVectorFromString(string strVector, out Vector3 vector)
        {
            // A null string throws here. A string with other than exactly three comma-separated
            // parts fails below.
            string[] strFields = strVector.Split(new char[] { ',' });

            float fltX, fltY, fltZ;
            if(strFields.Length == 3)
            {
                // Invariant culture means the decimal point is always '.', which keeps it apart
                // from the ',' field separator; "1.5, 2 ,-3" parses because each part is trimmed.
                if(float.TryParse(strFields[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out fltX) &&
                    float.TryParse(strFields[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out fltY) &&
                     float.TryParse(strFields[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out fltZ))
                {
                    vector = new Vector3(fltX, fltY, fltZ);
                    return true;
                }
            }

            // On failure, the out value is set to Vector3.Empty.
            vector = Vector3.Empty;
            return false;
        }

        /// <summary>
        /// Saves the specified vector to a single string in the form:
        /// x, y, z
        /// Where x is the X vector of the <paramref name="vector"/> float,
        /// y is the Y vector inside <paramref name="vector"/>, and z
        /// is the Z vector of the <paramref name="vector"/>.
        /// </summary>
        /// <param name="vector">The vector to save</param>
        /// <returns>The string to save the vector</returns>
        public static string SaveVectorToString(Vector3 vector)
        {
            // Writes without spaces, in the invariant culture, so LoadVectorFromString reads it
            // back.
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// Attempts to load the specified color from a hexadecimal string into
        /// the specified variable.
        /// </summary>
        /// <param name="strHexColor">
        /// The hexadecimal string to load from that represents the color.
        /// </param>
        /// <param name="clrDiffuse">
        /// Output. The loaded color from the string, if it was a valid hex string.
        /// </param>
        /// <returns>True if the hex string could be parsed, false otherwise.</returns>
        public static bool LoadColorFromHex(string strHexColor, out Color clrDiffuse)
        {
            try
            {
                int intColor;
                // The hex digits are packed as ARGB: "ff00ff00" is opaque green. A six-digit
                // string leaves alpha at zero. Null, empty or non-hex text fails and gives Black.
                if (int.TryParse(strHexColor, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intColor))
                {
                    clrDiffuse = Color.FromArgb(intColor);
                    return true;
                }
            }
            catch (System.ArgumentException)
            { }

            clrDiffuse = Color.Black;
            return false;
        }

        /// <summary>
        /// Saves the specified color to a hexadecimal string.
        /// </summary>
        /// <param name="color">The color to save to a hexadecimal string.</param>
        /// <returns>The hexadecimal string that represents <paramref name="color"/></returns>
        public static string SaveColorToHex(Color color)
        {
            // Lower-case hex of the ARGB value with no padding; opaque red gives "ffff0000", which
            // LoadColorFromHex parses back.
            return color.ToArgb().ToString("x");
        }

        /// <summary>
        /// Creates a bitmap ofa color swatch of the specified color.
        /// </summary>
        /// <param name="color">The color to use in the swatch.</param>
        /// <returns>The generated bitmap of the color.</returns>
        public static Bitmap CreateColorSwatch(Color color)
        {
            // The caller owns and must dispose the returned bitmap.
            Bitmap bmp = new Bitmap(IMAGE_WIDTH, IMAGE_HEIGHT);

            // Every one of the 16×16 pixels is set to the colour.
            for (int intRow = 0; intRow < bmp.Width; intRow++)
            {
                for (int intCol = 0; intCol < bmp.Height; intCol++)
                {
                    bmp.SetPixel(intRow, intCol, color);
                }
            }

            return bmp;
        }

        /// <summary>
        /// Encodes column names so they can be used in row filter expressions.
        /// </summary>
        /// <param name="text">The column name to filter encode</param>
        /// <returns>The filter encoded column name</returns>
        public static string FilterEncodeColumn(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Inside the brackets that delimit a column name, a ']' must be escaped with a
                // backslash. Null and empty names pass through unchanged.
                text = text.Replace("]", "\\]");
            }

            return text;
        }

        /// <summary>
        /// Encodes a string to be used as a value in a row filter expression.
        /// </summary>
        /// <param name="text">The string to filter encode</param>
        /// <returns>The filter encoded string</returns>
        public static string FilterEncodeValue(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Single quotes delimit string literals in the expression, so each one is doubled.
                text = text.Replace("'", "''");

                // Brackets are wrapped first, before '*' and '%' get their own brackets, so the
                // brackets added below are not escaped again. Example: "a'b*[c" becomes
                // "a''b[*][[]c".
                text = Regex.Replace(text, @"(\[|\])", "[$1]");

                // Wrapped in brackets, '*' and '%' match literally in a LIKE pattern instead of
                // acting as wildcards.
                text = text.Replace("*", "[*]");
                text = text.Replace("%", "[%]");
            }

            return text;
        }
    }
}
