/*
 * Enumerations for dimension, core geometry and list-item members.
 */
namespace AViD
{
	public enum Dimension
	{
		TwoDimensional,
		ThreeDimensional
	}

	public enum CoreType
	{
		Linear,
		Trigonal,
		Tetrahedral
	}

	public enum ListItemMembers
	{
		Display,
		Value
	}
}
