/*
 * Keeps a tree of drawable figures in which each node holds a generation number, a position, a
 * material and two flags, while each concrete figure type supplies its own drawing and XML
 * element. Rendering walks the tree from a root. Each drawn node is marked Visible and every
 * skipped subtree has the flag cleared, so picking with FindFigure and the visible-only listing in
 * GetAllFigures follow the latest render pass. Saving writes each node as an element that carries
 * the shared attributes, with its children nested inside, and LoadFigure rebuilds the same shape
 * by dispatching on the element name. Parent links are kept only through AddChild and RemoveChild.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using AViD.Figures;

namespace AViD
{
    /// <summary>
    /// Base class for all figures to be rendered.
    /// </summary>
    public abstract class Figure
    {
        #region Defines

        /// <summary>
        /// Variable for generation for loading and saving.
        /// </summary>
        private const string _XML_GENERATION = "Generation";
        /// <summary>
        /// Variable for position for loading and saving.
        /// </summary>
        private const string _XML_POSITION = "Position";
        /// <summary>
        /// Variable for render figure for loading and saving.
        /// </summary>
        private const string _XML_RENDER_FIGURE = "RenderFigure";

        #endregion // Defines

        #region Member Fields

        /// <summary>
        /// Generation this figure lies in.
        /// </summary>
        protected int m_intGeneration;
        /// <summary>
        /// Position of figure.
        /// </summary>
        protected Vector3 m_vecPosition;
        /// <summary>
        /// Material of figure.
        /// </summary>
        protected Microsoft.DirectX.Direct3D.Material m_Material = new Microsoft.DirectX.Direct3D.Material();
        /// <summary>
        /// Was the figure visible on the last render?
        /// </summary>
        protected bool m_blnVisible;
        /// <summary>
        /// Should the figure be rendered?
        /// This does not affect children figures.
        /// </summary>
        protected bool m_blnRenderFigure;

        /// <summary>
        /// Parent of this figure.
        /// </summary>
        protected Figure m_Parent;
        /// <summary>
        /// List of children of this figure.
        /// </summary>
        protected List<Figure> m_lstChildren;

        #endregion // Member Fields

        #region Virtual/Abstract Methods

        /// <summary>
        /// Saves current figure to XmlDocument.
        /// NOTE: Do not save children!
        /// </summary>
        /// <param name="xmlDocument">XmlDocument to add figure to.</param>
        /// <returns>Created XmlElement.</returns>
        protected abstract XmlElement _Save(XmlDocument xmlDocument);

        /// <summary>
        /// Render current figure.
        /// NOTE: Do not set visible flag!
        /// </summary>
        /// <param name="device">Device to render to.</param>
        protected abstract void _RenderCurrentFigure(Device device);

        #endregion // Virtual/Abstract Methods

        #region Static Methods

        /// <summary>
        /// Retrieves a flat array of all children figures that are 
        /// children of current figure.
        /// NOTE: The current figure is included in list.
        /// </summary>
        /// <param name="figure">Figure to get all children of.</param>
        /// <param name="blnIncludeOnlyVisible">true to include only visible figures.</param>
        /// <returns>Array of children figures.</returns>
        public static Figure[] GetAllFigures(Figure figure, bool blnIncludeOnlyVisible)
        {
            // The capacity covers only this figure and its direct children, and the list grows for
            // deeper descendants. Children returns a fresh copy of the child list on each access,
            // so this line and the loop below each take their own array.
            List<Figure> lstChildren = new List<Figure>(figure.Children.Length + 1);
            // When only visible figures are wanted, an invisible figure drops out together with
            // its whole subtree, even if a descendant still has Visible set, and the result is
            // then an empty array.
            if (figure.Visible || !blnIncludeOnlyVisible)
            {
                // Adding the figure before recursing gives a depth-first, parent-before-children
                // order: for a root A with children B (which has child D) and C, the array is A,
                // B, D, C.
                lstChildren.Add(figure);
                foreach (Figure child in figure.Children)
                {
                    lstChildren.AddRange(Figure.GetAllFigures(child, blnIncludeOnlyVisible));
                }
            }
            return lstChildren.ToArray();
        }

        /// <summary>
        /// Load a figure from the xml document.
        /// </summary>
        /// <param name="device">Device to load figure from.</param>
        /// <param name="xmlNode">Xml node to read figure from.</param>
        /// <returns>Loaded figure.</returns>
        public static Figure LoadFigure(Device device, XmlNode xmlNode)
        {
            Figure figure;
            // The element name picks the concrete type, and that type's Load reads its own data
            // from the node; the shared attributes and the children are handled below.
            switch (xmlNode.LocalName)
            {
                case "Ball":
                    figure = Ball.Load(device, xmlNode);
                    break;
                case "SimpleLine":
                    figure = SimpleLine.Load(device, xmlNode);
                    break;
                case "Stick":
                    figure = Stick.Load(device, xmlNode);
                    break;
                // Any other node name throws, and this also holds for every child node read by the
                // loop at the end, so a comment or text node inside a figure element makes the
                // whole load fail.
                default:
                    throw new NotImplementedException(string.Format(
                        "Unable to load a figure of type, {0}, from the xml.",
                        xmlNode.Name));
            }

            // Get default values
            XmlAttribute xmlTemp;

            // Generation, Position and RenderFigure are each optional: a missing attribute, or one
            // that does not parse, falls back to a default instead of failing, so Generation="abc"
            // loads as generation 0.
            int intGeneration;
            if (((xmlTemp = xmlNode.Attributes[Figure._XML_GENERATION]) == null) ||
                !int.TryParse(xmlTemp.InnerText, out intGeneration))
            {
                intGeneration = 0;
            }

            Vector3 vecPosition;
            if (((xmlTemp = xmlNode.Attributes[Figure._XML_POSITION]) == null) ||
                !Utility.LoadVectorFromString(xmlTemp.InnerText, out vecPosition))
            {
                // Vector3.Empty is the zero vector, so a figure without a readable position sits
                // at the origin.
                vecPosition = Vector3.Empty;
            }

            bool blnRenderFigure;
            if (((xmlTemp = xmlNode.Attributes[Figure._XML_RENDER_FIGURE]) == null) ||
                !bool.TryParse(xmlTemp.InnerText, out blnRenderFigure))
            {
                // A figure without a readable flag is drawn, the same default the constructor
                // sets.
                blnRenderFigure = true;
            }

            // Save default values
            figure.Generation = intGeneration;
            // These values are assigned after the type-specific Load, so they replace whatever it
            // set for them. Position is virtual, so a figure type's override runs here.
            figure.Position = vecPosition;
            figure.RenderFigure = blnRenderFigure;

            // Load children
            foreach (XmlNode xmlChild in xmlNode.ChildNodes)
            {
                // Each child node is loaded recursively and attached through AddChild, which also
                // sets its Parent.
                figure.AddChild(Figure.LoadFigure(device, xmlChild));
            }

            return figure;
        }

        #endregion // Static Methods

        #region Public Methods

        /// <summary>
        /// Creates a figure in the given generation at the given position.
        /// </summary>
        public Figure(int intGeneration, Vector3 position)
        {
            // Position is virtual, so a figure type's override of it runs here, before that type's
            // own constructor body.
            this.Generation = intGeneration;
            this.Position = position;
            this.m_blnRenderFigure = true;
            this.m_lstChildren = new List<Figure>();
        }

        /// <summary>
        /// Adds a child to this figure.
        /// </summary>
        /// <param name="figure">Figure child to add.</param>
        public void AddChild(Figure figure)
        {
            // Only the back reference is set. A figure still listed under another parent stays in
            // that list, and adding the same figure twice lists it twice.
            figure.m_Parent = this;
            this.m_lstChildren.Add(figure);
        }

        /// <summary>
        /// Removes a child from this figure.
        /// </summary>
        /// <param name="figure">Figure child to remove.</param>
        /// <returns>true if figure was removed.</returns>
        public bool RemoveChild(Figure figure)
        {
            // List.Remove drops only the first matching entry. Parent is cleared only when an
            // entry was actually removed, so a figure that was not in this list keeps its Parent.
            if (this.m_lstChildren.Remove(figure))
            {
                figure.m_Parent = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Find a figure based off of a position and direction vector.
        /// </summary>
        /// <param name="vecPosition">Position of viewer.</param>
        /// <param name="vecDirection">Direction of viewer.</param>
        /// <param name="figure">Found figure.</param>
        /// <returns>true if a figure was found; false otherwise.</returns>
        public bool FindFigure(Vector3 vecPosition, Vector3 vecDirection, out Figure figure)
        {
            // Test if current figure was selected
            float fCurrentDistance;
            // The figure itself can be picked only when it is drawn, was marked visible on the
            // last render and its Intersect reports a hit. The base Intersect always returns
            // false, so a type that does not override it is never picked itself, though its
            // children still can be.
            if (this.RenderFigure && this.Visible && this.Intersect(vecPosition, vecDirection))
            {
                figure = this;
                // The distance kept for comparison runs from the viewer to the figure's Position,
                // not to the point where the ray hits it.
                Vector3 vecDistance = Vector3.Subtract(vecPosition, this.Position);
                fCurrentDistance = vecDistance.Length();
            }
            else
            {
                figure = null;
                // With no hit on this figure, the starting distance is the largest float, so any
                // child hit replaces it.
                fCurrentDistance = float.MaxValue;
            }

            // Test if children were selected
            if (this.RenderFigure)
            {
                Figure figureTemp;
                float fNewDistance;
                // Children are searched only when this figure is drawn, matching Render, which
                // skips the whole subtree of a figure whose RenderFigure is false.
                foreach (Figure child in this.Children)
                {
                    // Test if child was inserted and was visible
                    if (child.FindFigure(vecPosition, vecDirection, out figureTemp))
                    {
                        // Each child returns the nearest hit in its own subtree, and the closest
                        // of these and this figure wins. For a viewer at the origin, this figure
                        // at (0,0,5) and a child's hit at (0,0,3), the child is returned. Ties
                        // keep the earlier candidate because the comparison is strict.
                        fNewDistance = Vector3.Subtract(vecPosition, figureTemp.Position).Length();

                        // Test if this is closest
                        if ((figure == null) || (fNewDistance < fCurrentDistance))
                        {
                            figure = figureTemp;
                            fCurrentDistance = fNewDistance;
                        }
                    }
                }
            }

            return (figure != null);
        }

        /// <summary>
        /// Renders the current figure and all children figures.
        /// </summary>
        /// <param name="device">Device to render figure to.</param>
        public void Render(Device device)
        {
            // Visible is set before drawing. A figure with RenderFigure false clears Visible on
            // its entire subtree, so hidden branches are neither picked nor listed as visible.
            if (this.RenderFigure)
            {
                // Make current figure visible
                this.m_blnVisible = true;

                // Render current figure
                this._RenderCurrentFigure(device);

                // Render children figures
                foreach (Figure figure in this.Children)
                {
                    figure.Render(device);
                }
            }
            else
            {
                this._ResetVisibleFlag();
            }
        }

        /// <summary>
        /// Renders the current figure and all children figures up to 
        /// <paramref name="intMaximumGeneration"/>.
        /// </summary>
        /// <param name="device">Device to render figure to.</param>
        /// <param name="intMaximumGeneration">Maximum generation to render.</param>
        public void RenderToGeneration(Device device, int intMaximumGeneration)
        {
            // The limit is checked on every node. A figure past it is not drawn, and its flags are
            // cleared along with all its descendants, whatever their own generation. With a limit
            // of 1, a root of generation 0, a child of 1 and a grandchild of 2, the root and child
            // are drawn and the grandchild is marked not visible.
            if (this.Generation <= intMaximumGeneration)
            {
                if (this.RenderFigure)
                {
                    // Make current figure visible
                    this.m_blnVisible = true;

                    // Render current figure
                    this._RenderCurrentFigure(device);

                    // Render children figures
                    foreach (Figure figure in this.Children)
                    {
                        figure.RenderToGeneration(device, intMaximumGeneration);
                    }
                }
                else
                {
                    this._ResetVisibleFlag();
                }
            }
            else
            {
                this._ResetVisibleFlag();
            }
        }

        /// <summary>
        /// Resets the RenderFigure flag on this figure and all children.
        /// </summary>
        public void ResetRenderChildrenFlags()
        {
            // Only RenderFigure is reset here; Visible flags keep their values until the next
            // render pass.
            this.RenderFigure = true;
            foreach (Figure child in this.Children)
            {
                child.ResetRenderChildrenFlags();
            }
        }

        /// <summary>
        /// Intersects a position/direction vector against the current figure.
        /// </summary>
        /// <param name="vecPosition">Position to look from.</param>
        /// <param name="vecDirection">Direction to look towards.</param>
        /// <returns>true if vector intersects figure; false otherwise.</returns>
        public virtual bool Intersect(Vector3 vecPosition, Vector3 vecDirection)
        {
            // Figure types that can be picked override this with their own hit test; FindFigure
            // relies on it for every node.
            return false;
        }

        /// <summary>
        /// Save current hierarchy to xml node.
        /// </summary>
        /// <param name="xmlNode">xmlNode to save figure to.</param>
        public void Save(XmlNode xmlNode)
        {
            // The elements are created through xmlNode's OwnerDocument, so xmlNode must belong to
            // a document. The whole subtree is appended as a single element.
            xmlNode.AppendChild(this._SaveRecursive(xmlNode.OwnerDocument));
        }

        #endregion // Public Methods

        #region Properties

        /// <summary>
        /// Generation figure lies in.
        /// </summary>
        public int Generation
        {
            get { return this.m_intGeneration; }
            // Only figure code can set this, as the constructor and LoadFigure do.
            protected set { this.m_intGeneration = value; }
        }

        /// <summary>
        /// Position of figure.
        /// </summary>
        public virtual Vector3 Position
        {
            get { return this.m_vecPosition; }
            set { this.m_vecPosition = value; }
        }

        /// <summary>
        /// Material of figure.
        /// </summary>
        public virtual Microsoft.DirectX.Direct3D.Material Material
        {
            get { return this.m_Material; }
            set { this.m_Material = value; }
        }

        /// <summary>
        /// Parent of this figure.
        /// </summary>
        public Figure Parent
        {
            get { return this.m_Parent; }
        }

        /// <summary>
        /// Children of this figure.
        /// </summary>
        public Figure[] Children
        {
            // Returns a copy: changing the array does not change the tree, and each access
            // allocates. Edit the children through AddChild and RemoveChild.
            get { return m_lstChildren.ToArray(); }
        }

        /// <summary>
        /// Should the figure be rendered?
        /// This does not affect children figures.
        /// </summary>
        public bool RenderFigure
        {
            // When false, Render, RenderToGeneration and FindFigure skip this figure and all its
            // descendants.
            get { return this.m_blnRenderFigure; }
            set { this.m_blnRenderFigure = value; }
        }

        /// <summary>
        /// Was the figure visible last render?
        /// NOTE: This property may be changed but is reset to 
        /// false after every frame render.
        /// </summary>
        public bool Visible
        {
            // The render passes set this to true for each drawn figure and to false for every
            // skipped subtree. A value set here lasts until the next pass.
            get { return this.m_blnVisible; }
            set { this.m_blnVisible = value; }
        }

        #endregion // Properties

        #region Member Methods

        /// <summary>
        /// Save current hierarchy.
        /// </summary>
        /// <returns>XmlElement saved with settings and children.</returns>
        private XmlElement _SaveRecursive(XmlDocument xmlDoc)
        {
            // Save current figure
            XmlElement xmlElement = this._Save(xmlDoc);

            // Save defaults
            XmlAttribute xmlTemp;
            // The attribute names are the same constants LoadFigure reads, so renaming one makes
            // previously saved files load with that value's default.
            xmlElement.Attributes.Append(xmlTemp = xmlDoc.CreateAttribute(Figure._XML_GENERATION));
            xmlTemp.InnerText = this.Generation.ToString();
            xmlElement.Attributes.Append(xmlTemp = xmlDoc.CreateAttribute(Figure._XML_POSITION));
            // SaveVectorToString is paired with Utility.LoadVectorFromString in LoadFigure.
            xmlTemp.InnerText = Utility.SaveVectorToString(this.Position);
            xmlElement.Attributes.Append(xmlTemp = xmlDoc.CreateAttribute(Figure._XML_RENDER_FIGURE));
            // bool.ToString writes True or False, which bool.TryParse in LoadFigure accepts.
            xmlTemp.InnerText = this.RenderFigure.ToString();

            // Save children
            foreach (Figure child in this.Children)
            {
                // Children are nested inside the parent's element in list order, the shape
                // LoadFigure walks through ChildNodes. LoadFigure recognises only Ball, SimpleLine
                // and Stick, so the element name chosen by _Save decides whether the subtree can
                // be read back.
                xmlElement.AppendChild(child._SaveRecursive(xmlDoc));
            }

            return xmlElement;
        }

        /// <summary>
        /// Resets visible flag on all children.
        /// </summary>
        protected void _ResetVisibleFlag()
        {
            // The flag is cleared on the whole subtree, regardless of each child's RenderFigure,
            // since none of it was drawn in this pass.
            this.m_blnVisible = false;
            foreach (Figure child in this.Children)
            {
                child._ResetVisibleFlag();
            }
        }

        #endregion // Member Methods
    }
}
