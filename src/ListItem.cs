/*
 * A generic pair that binds a display object to an underlying value for list controls. Both are
 * fixed at construction and read-only after that.
 */
using System;

namespace AViD
{
    /// <summary>
    /// Generic class used to interface between the UI and the data source.
    /// </summary>
    public class ListItem<D, V>
    {
        #region Fields

        /// <summary>
        /// What's displayed in the UI
        /// </summary>
        private D m_Display;

        /// <summary>
        /// The raw, underlying value.
        /// </summary>
        private V m_Value;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="ListItem"/> class.
        /// </summary>
        /// <param name="Display">The value to display.</param>
        /// <param name="Value">The value to store.</param>
        public ListItem(D Display, V Value)
        {
            m_Display = Display;
            m_Value = Value;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the value displayed to the user.
        /// </summary>
        /// <value>The value displayed to the user.</value>
        public D Display
        {
            get { return m_Display; }
        }

        /// <summary>
        /// Gets the underlying, raw value.
        /// </summary>
        /// <value>The underlying, raw value.</value>
        public V Value
        {
            get { return m_Value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>The underlying <see cref="Value"/> as a string.</returns>
        public override string ToString()
        {
            // Returns the Value's text, not the Display's, so a control that shows items through
            // ToString shows the value. A null reference-type Value makes this throw.
            return m_Value.ToString();
        }

        #endregion
    }
}
