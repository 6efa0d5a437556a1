/*
 * Enumerates box faces and the kinds of support generation for model templates.
 */
namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    public enum BoxFace
    {
        Front = 0,
        Back = 1,
        Left = 2,
        Right = 3,
        Top = 4,
        Bottom = 5,
    }

    public enum HySupportType
    {
        SUPPORT_GUIDE = 0,
        SUPPORT_SEMI_AUTO = 1,
        SUPPORT_EVERYWHERE = 2,
        /// <summary>
        /// SUPPORT_EVERYWHERE and SUPPORT_BRANCH are both 2, so they compare equal and cannot be
        /// told apart once stored as an int.
        /// </summary>
        SUPPORT_BRANCH = 2,
        SUPPORT_AUTO = 3,
    }
}
