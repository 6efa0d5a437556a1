/*
 * Shows the print models of a 3D view as a tree and keeps that tree in step with the scene,
 * matching nodes to models by name. RefreshList(Hy3DView) stores the view in the tree's Tag; the
 * parameterless RefreshList and the selection handler read it back from there, so the first
 * overload must run before them. Each refresh walks the view's print models to update or add
 * top-level nodes and their sub-nodes, then drops nodes whose model name is gone. Edits made in
 * the tree flow the other way: visibility is copied onto the model, and selection changes are sent
 * to the command manager and raised through OnListIndexChanged.
 */
namespace Cubicreator.UIs.UIComponents
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Cubicreator.Engine3D.Model3D;
    using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
    using Cubicreator.UICore;

    public partial class HyListProperty : HyBaseProperty, IHyProperty
    {
        /// <summary>
        /// Raised after a selection change with the last selected model found in a depth-first walk
        /// of the tree; left null, nothing is raised.
        /// </summary>
        public EventListIndexChanged OnListIndexChanged;

        #region 构造及生成

        /// <summary>
        /// 构造
        /// </summary>
        public HyListProperty()
        {
            // 生成图标
            InitializeComponent();

            // Fixed text until UpdateLanguage replaces it with the localized title.
            Title = "Model Explorer";

            // 输入属性更改消息
            m_ModelListView.OnListVisibleChanged += ModelListVisibleChanged;
            m_ModelListView.OnListSelectChanged += ModelListSelectChanged;
            // The lock and printable handlers have empty bodies, so those edits change only the
            // tree nodes and never reach the models.
            m_ModelListView.OnListLockChanged += ModelListLockChanged;
            m_ModelListView.OnListPrintableChanged += ModelListPrintableChanged;
        }

        #endregion 构造及生成

        #region method
        public void SetVisibleButtonEnabled(bool bEnabled)
        {
            // Passes the flag straight to the tree view.
            m_ModelListView.VisibleButtonEnabled = bEnabled;
        }
        /// <summary>
        /// 刷新List列表
        /// </summary>
        /// <param name="o3DView"></param>
        public void RefreshList(Hy3DView o3DView)
        {
            // 先获取当前的3DView，缓存起来
            // 保存一份缓存数据
            m_ModelListView.Tag = o3DView;

            // 设置一下ImageList
            m_ModelListView.ImageList = m_ImageList;

            // 重新刷新节点的显示模型
            foreach (Hy3DModel oModel in o3DView.GetPrintModelEnumerator())
            {
                // Nodes are matched by Text against the model name, so two models with the same
                // name both land on the first matching node.
                bool bFinded = false;

                foreach (HyTreeNode oNode in m_ModelListView.Nodes)
                {
                    if (oNode.Text == oModel.Name)
                    {
                        // 检测节点列表，增加修改删除节点
                        List<Hy3DNode> arrChildList = oModel.GetChildList();
                        foreach (Hy3DNode oChild in arrChildList)
                        {
                            // Only support and pedestal children become sub-nodes here; each child
                            // is cast to Hy3DModel to read its flags.
                            if (oChild is Hy3DSupport || oChild is Hy3DPedestal)
                            {
                                if (!ExistChildNode(oNode, oChild.Name))
                                {
                                    // 加入节点
                                    HyTreeNode oSubNode = new HyTreeNode(oChild.Name, 1, 1);
                                    oSubNode.Tag = oChild;
                                    oSubNode.Visible = ((Hy3DModel)oChild).Visible;
                                    oSubNode.Selected = ((Hy3DModel)oChild).Selected;
                                    // Locked is copied only when a sub-node is created; the
                                    // refresh branch below updates just Visible and Selected.
                                    oSubNode.Locked = ((Hy3DModel)oChild).Locked;
                                    oNode.Nodes.Add(oSubNode);
                                }
                                else
                                {
                                    // 找到节点，刷新一下
                                    HyTreeNode oSubNode = FindChildNode(oNode, oChild.Name);
                                    oSubNode.Visible = ((Hy3DModel)oChild).Visible;
                                    oSubNode.Selected = ((Hy3DModel)oChild).Selected;
                                }
                            }
                        }

                        // 删除已经不存在的节点
                        DeleteChildNode(oNode, oModel);

                        oNode.Visible = oModel.Visible;
                        oNode.Selected = oModel.Selected;
                        oNode.Locked = oModel.Locked;
                        bFinded = true;

                        // The tree is owner-drawn, so node flag changes only show after a repaint.
                        m_ModelListView.Invalidate();
                        break;
                    }
                }

                // A new top-level node is created without sub-nodes; its supports and pedestals
                // show up on the next refresh, when the node is found.
                if (!bFinded)
                {
                    HyTreeNode oTreeNode = new HyTreeNode(oModel.Name, 1, 1);
                    oTreeNode.Tag = oModel;
                    oTreeNode.Visible = oModel.Visible;
                    oTreeNode.Selected = oModel.Selected;
                    oTreeNode.Locked = oModel.Locked;
                    m_ModelListView.Nodes.Add(oTreeNode);
                }            
            }

            // 删除已经不存在的节点
            List<TreeNode> arrDeletedNode = new List<TreeNode>();
            // Here bFinded set to true means the node has no model; stale nodes are gathered first
            // and removed afterwards, because removing inside this indexed loop shifts later nodes
            // down. Example: with nodes A, B, C and A, B stale, removing A at j=0 moves B to index
            // 0 and j=1 would check C, leaving B.
            for (int j = 0; j < m_ModelListView.Nodes.Count; j++)
            {
                bool bFinded = true;
                foreach (Hy3DModel oModel in o3DView.GetPrintModelEnumerator())
                {
                    if (m_ModelListView.Nodes[j].Text == oModel.Name)
                    {
                        bFinded = false;
                        break;
                    }
                }

                if (bFinded)
                {
                    arrDeletedNode.Add(m_ModelListView.Nodes[j]);
                }                
            }

            // 删除找到的节点
            for (int j = 0; j < arrDeletedNode.Count; j++)
            {
                m_ModelListView.Nodes.Remove(arrDeletedNode[j]);
            }
            
        }

        /// <summary>
        /// RefreshList列表
        /// </summary>
        public void RefreshList()
        {
            // Needs a prior call to RefreshList(Hy3DView); if Tag holds no Hy3DView, o3DView is
            // null and the enumeration below throws.
            Hy3DView o3DView = m_ModelListView.Tag as Hy3DView;

            // 重新刷新节点的显示模型

            foreach (Hy3DModel oModel in o3DView.GetPrintModelEnumerator())
            {
                bool bFinded = false;

                foreach (HyTreeNode oNode in m_ModelListView.Nodes)
                {
                    if (oNode.Text == oModel.Name)
                    {
                        // 检测节点列表，增加修改删除节点
                        List<Hy3DNode> arrChildList = oModel.GetChildList();                        
                        foreach (Hy3DNode oChild in arrChildList)
                        {
                            // Unlike the other overload, children are filtered by Hy3DPrintModel,
                            // and existing sub-nodes are not refreshed.
                            if (oChild is Hy3DPrintModel)
                            {
                                if (!ExistChildNode(oNode, oChild.Name))
                                {

                                    // 加入节点
                                    HyTreeNode oSubNode = new HyTreeNode(oChild.Name, 1, 1);
                                    oSubNode.Tag = oChild;
                                    oSubNode.Visible = ((Hy3DModel)oChild).Visible;
                                    oSubNode.Selected = ((Hy3DModel)oChild).Selected;
                                    oSubNode.Locked = ((Hy3DModel)oChild).Locked;
                                    oNode.Nodes.Add(oSubNode);
                                }
                            }
                        }

                        // 删除已经不存在的节点
                        DeleteChildNode(oNode, oModel);

                        oNode.Visible = oModel.Visible;
                        oNode.Selected = oModel.Selected;
                        oNode.Locked = oModel.Locked;
                        bFinded = true;
                        m_ModelListView.Invalidate();
                        break;
                    }
                }

                if (!bFinded)
                {
                    HyTreeNode oTreeNode = new HyTreeNode(oModel.Name, 1, 1);
                    oTreeNode.Tag = oModel;
                    oTreeNode.Visible = oModel.Visible;
                    oTreeNode.Selected = oModel.Selected;
                    oTreeNode.Locked = oModel.Locked;
                    m_ModelListView.Nodes.Add(oTreeNode);
                }            
            }

            // 删除已经不存在的节点
            List<TreeNode> arrDeletedNode = new List<TreeNode>();
            for (int j = 0; j < m_ModelListView.Nodes.Count; j++)
            {
                bool bFinded = true;
                foreach (Hy3DModel oModel in o3DView.GetPrintModelEnumerator())
                {
                    if (m_ModelListView.Nodes[j].Text == oModel.Name)
                    {
                        bFinded = false;
                        break;
                    }
                }

                if (bFinded)
                {
                    arrDeletedNode.Add(m_ModelListView.Nodes[j]);
                }                
            }

            // 删除找到的节点
            for (int j = 0; j < arrDeletedNode.Count; j++)
            {
                m_ModelListView.Nodes.Remove(arrDeletedNode[j]);
            }
        }

        /// <summary>
        /// Looks only at top-level nodes and reads the model's Selected flag, not the node's.
        /// </summary>
        public List<Hy3DPrintModel> GetSelectedModels()
        {
            List<Hy3DPrintModel> arrSelectedModels = new List<Hy3DPrintModel>();

            foreach (HyTreeNode oNode in m_ModelListView.Nodes)
            {
                Hy3DPrintModel oModel = oNode.Tag as Hy3DPrintModel;
                if (oModel.Selected)
                {
                    arrSelectedModels.Add(oModel);
                }
            }

            return arrSelectedModels;
        }

        #endregion method

        #region Rise Events
        /// <summary>
        /// 输入 属性更改 消息回调
        /// </summary>
        /// <param name="oNode"></param>
        private void ModelListVisibleChanged(HyTreeNode oNode)
        {
            // The node's Tag must hold a Hy3DPrintModel, or the cast throws.
            Hy3DModel oModel = (Hy3DPrintModel)oNode.Tag;
            oModel.Visible = oNode.Visible;

            // Marks the generated G-code as out of date, then forces the GL view to redraw so the
            // visibility change is shown.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
            HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_SETFORCEREFRESH);
        }

        /// <summary>
        /// Depth-first, parent before children, so sub-nodes are collected too; each selected
        /// node's Tag is cast to Hy3DPrintModel.
        /// </summary>
        private void GetSelectedNodes(ref List<Hy3DPrintModel> arrSelectedNode, TreeNodeCollection arrNode)
        {
            foreach (HyTreeNode oNode in arrNode)
            {
                if (oNode.Selected)
                {
                    arrSelectedNode.Add((Hy3DPrintModel)oNode.Tag);
                }

                if (oNode.Nodes != null)
                {
                    GetSelectedNodes(ref arrSelectedNode, oNode.Nodes);
                }
            }
        }

        /// <summary>
        /// 输入 属性更改 消息回调
        /// </summary>
        /// <param name="arrNode"></param>
        private void ModelListSelectChanged(TreeNodeCollection arrNode)
        {
            // 测量选择项
            List<Hy3DPrintModel> arrSelectedNode = new List<Hy3DPrintModel>();

            GetSelectedNodes(ref arrSelectedNode, arrNode);     
            
            Hy3DView oSceneView = m_ModelListView.Tag as Hy3DView;
            // With nothing selected no command is sent, so clearing the tree's selection leaves
            // the scene selection as it was.
            if (arrSelectedNode.Count > 0)
            {
                // 重新设置选择项
                HyCommandManager.GetInstance().NotifyCommand(
                    this, HyCommandType.CMD_MODEL_SELECT, oSceneView, oSceneView.GetSelectedModels(), arrSelectedNode, false);

                if (OnListIndexChanged != null)
                {
                    // The last element of the walk, so selecting model A and its sub-node S passes
                    // S.
                    OnListIndexChanged(arrSelectedNode[arrSelectedNode.Count-1]);
                }
            }
        }

        /// <summary>
        /// 输入 属性更改 消息回调
        /// </summary>
        /// <param name="oNode"></param>
        private void ModelListLockChanged(HyTreeNode oNode)
        { }

        /// <summary>
        /// 输入 属性更改 消息回调
        /// </summary>
        /// <param name="oNode"></param>
        private void ModelListPrintableChanged(HyTreeNode oNode)
        { }

        #endregion

        #region help function
        private bool ExistChildNode(HyTreeNode oNode, string oNodeName)
        {
            // Compares Text against the node's direct children and returns false when it has none.
            int nNodeCount = oNode.GetNodeCount(true);
            if (nNodeCount > 0)
            {
                for (int i = 0; i < nNodeCount; i++)
                {
                    if (oNode.Nodes[i].Text == oNodeName)
                        return true;
                }
            }
            return false;
        }

        private HyTreeNode FindChildNode(HyTreeNode oParentNode, string oChildName)
        {
            int nNodeCount = oParentNode.GetNodeCount(true);
            if (nNodeCount > 0)
            {
                for (int i = 0; i < nNodeCount; i++)
                {
                    // Returns the first child whose text matches, or null.
                    if (oParentNode.Nodes[i].Text == oChildName)
                        return oParentNode.Nodes[i] as HyTreeNode;
                }
            }
            return null;
        }

        private void DeleteChildNode(HyTreeNode oNode, Hy3DModel oModel)
        {
            // Names are compared against every child of the model, so a sub-node survives while
            // any child of any type shares its name.
            List<Hy3DNode> oChildList = oModel.GetChildList();

            int nNodeCount = oNode.GetNodeCount(true);
            List<TreeNode> arrNodes = new List<TreeNode>();
            for (int i = 0; i < nNodeCount; i++)
            {
                String strNodeName = oNode.Nodes[i].Text;
                if (!oChildList.Exists(delegate(Hy3DNode x) { return x.Name == strNodeName; }))
                {
                    arrNodes.Add(oNode.Nodes[i]);
                }
            }

            // Removal happens after the scan so the indexed loop above sees a stable collection.
            foreach (TreeNode oRemoveNode in arrNodes)
            {
                oNode.Nodes.Remove(oRemoveNode);
            }

        }        
        #endregion

        #region 3d style
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            // The eLanguage argument is not read; the text comes from the language manager
            // singleton by key.
            Title = HyLanguageManager.GetInstance().GetText("HyListPropertyTitle");
        }

        public void SetPropertyState(bool bState)
        {            
            // Applies the state to the content panel through the base overload.
            SetPropertyState(m_Content, bState);
        }

        void IHyProperty.OnExtendableClicked()
        {
            // Flips the panel's current ControlState.
            SetPropertyState(m_Content, !ControlState);
        }
        #endregion

        #region Generated Code
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyListProperty));
            this.m_Content = new System.Windows.Forms.Panel();
            this.m_ModelListView = new Cubicreator.UIs.UIComponents.HyTreeView();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_Content.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_Content
            // 
            this.m_Content.BackColor = System.Drawing.Color.Transparent;
            this.m_Content.Controls.Add(this.m_ModelListView);
            this.m_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_Content.Location = new System.Drawing.Point(0, 17);
            this.m_Content.Margin = new System.Windows.Forms.Padding(2);
            this.m_Content.Name = "m_Content";
            this.m_Content.Size = new System.Drawing.Size(403, 410);
            this.m_Content.TabIndex = 67;
            // 
            // m_ModelListView
            // 
            this.m_ModelListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(41)))));
            this.m_ModelListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ModelListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ModelListView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.m_ModelListView.ItemHeight = 26;
            this.m_ModelListView.Location = new System.Drawing.Point(0, 0);
            this.m_ModelListView.Name = "m_ModelListView";
            this.m_ModelListView.Size = new System.Drawing.Size(403, 410);
            this.m_ModelListView.TabIndex = 0;
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "modellist_arrow.png");
            this.m_ImageList.Images.SetKeyName(1, "modellist_visible.png");
            this.m_ImageList.Images.SetKeyName(2, "modellist_lock.png");
            this.m_ImageList.Images.SetKeyName(3, "modellist_printable.png");
            this.m_ImageList.Images.SetKeyName(4, "d_modellist_visible.png");
            this.m_ImageList.Images.SetKeyName(5, "d_modellist_lock.png");
            this.m_ImageList.Images.SetKeyName(6, "d_modellist_printable.png");
            // 
            // HyListProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_Content);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "HyListProperty";
            this.Controls.SetChildIndex(this.m_Content, 0);
            this.m_Content.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region ctrl

        /// <summary>
        /// Hosts the tree view and is the control whose state SetPropertyState changes.
        /// </summary>
        private Panel m_Content;
        /// <summary>
        /// Its Tag holds the Hy3DView passed to RefreshList(Hy3DView).
        /// </summary>
        private HyTreeView m_ModelListView;
        /// <summary>
        /// Assigned to the tree in RefreshList, not during InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ImageList m_ImageList;      

        #endregion
    }
}
