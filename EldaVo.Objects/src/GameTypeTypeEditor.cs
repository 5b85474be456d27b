/*
 * Declares an empty type editor that inherits all UITypeEditor behavior unchanged.
 */
namespace EldaVo.Objects
{
	using System.Drawing.Design;

	public class GameTypeTypeEditor : UITypeEditor
	{
	}
}
