/*
 * Model-tree callbacks: selection receives a node collection, while visibility, lock and printable
 * changes each receive one node.
 */
namespace Cubicreator.UIs.UIComponents
{
    public delegate void ModelListSelectChanged(System.Windows.Forms.TreeNodeCollection oNode);
    public delegate void ModelListVisibleChanged(HyTreeNode oNode);
    public delegate void ModelListLockChanged(HyTreeNode oNode);
    public delegate void ModelListPrintableChanged(HyTreeNode oNode);
}
