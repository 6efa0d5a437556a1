/*
 * Declares parameterless callback types for content changes, model deselection and mouse clicks.
 */
namespace Cubicreator.Engine3D
{
    public delegate void ContentChangedEvent();
    public delegate void ModelDeselect();
    public delegate void MouseClickEvent();
}
