/*
 * Button-click callbacks: save and load return strings, and clear returns a bool.
 */
namespace Cubicreator.UIs.UIComponents
{
    public delegate string SaveButtonClicked();
    public delegate string LoadButtonClicked();
    public delegate bool ClearButtonClicked();
}
