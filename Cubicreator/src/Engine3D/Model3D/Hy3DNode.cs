using System.Collections.Generic;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// A named scene object. The type string only labels the kind of object at the call; nothing
    /// reads it back.
    /// </summary>
    public class Hy3DObj : HyObject
    {
        private string mName;

        public Hy3DObj(string name, string type)
        {
            mName = name;
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public void SetName(string name)
        {
            mName = name;
        }
    }

    /// <summary>
    /// Scene tree node: it belongs to a context (the Hy3DControl), carries a picking id and keeps
    /// its children in drawing order. Children are found by name. Removing a child leaves its
    /// Parent link as it is; callers clear it themselves.
    /// </summary>
    public class Hy3DNode : Hy3DObj
    {
        protected object mContext;
        private uint mId;
        private Hy3DNode mParent = null;
        private List<Hy3DNode> mChildren = new List<Hy3DNode>();

        public Hy3DNode(object context, string name) : base(name, "node")
        {
            mContext = context;
        }

        public object Context
        {
            get { return mContext; }
        }

        public uint Id
        {
            get { return mId; }
        }

        public void SetId(uint id)
        {
            mId = id;
        }

        public object Tag { get; set; }

        public Hy3DNode Parent
        {
            get { return mParent; }
            set { mParent = value; }
        }

        public int ChildCount
        {
            get { return mChildren.Count; }
        }

        public void AddChild(Hy3DNode child)
        {
            mChildren.Add(child);
            child.Parent = this;
        }

        /// <summary>
        /// The child goes first in the list, so it is drawn before the others.
        /// </summary>
        public void AddChildFront(Hy3DNode child)
        {
            mChildren.Insert(0, child);
            child.Parent = this;
        }

        public void RemoveChild(Hy3DNode child)
        {
            mChildren.Remove(child);
        }

        public void RemoveChild(string name)
        {
            mChildren.RemoveAll(c => c.Name == name);
        }

        public void RemoveAllChild()
        {
            mChildren.Clear();
        }

        /// <summary>
        /// The first direct child with the name, or null.
        /// </summary>
        public Hy3DNode GetChild(string name)
        {
            return mChildren.Find(c => c.Name == name);
        }

        public Hy3DNode GetChildByIndex(int index)
        {
            return mChildren[index];
        }

        public Hy3DNode GetLastChild()
        {
            return mChildren.Count > 0 ? mChildren[mChildren.Count - 1] : null;
        }

        /// <summary>
        /// The node's own list: changing it changes the children.
        /// </summary>
        public List<Hy3DNode> GetChildList()
        {
            return mChildren;
        }

        /// <summary>
        /// All descendants, each node followed by its own descendants.
        /// </summary>
        public List<Hy3DNode> GetAllChild()
        {
            List<Hy3DNode> list = new List<Hy3DNode>();
            foreach (Hy3DNode child in mChildren)
            {
                list.Add(child);
                list.AddRange(child.GetAllChild());
            }
            return list;
        }
    }

    /// <summary>
    /// State flags of a print model, tested with Hy3DPrintModel.IsSetState.
    /// </summary>
    public static class Hy3DModelState
    {
        public const int STATE_OUT_AREA = 4;
    }
}
