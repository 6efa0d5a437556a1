/*
 * Base for toolbar UI elements arranged as a tree. Each node keeps a relative offset and size, a
 * list of children and a link to its parent, while subclasses supply rendering and touch handling.
 * The Location getter turns the stored offset into a surface position by walking up through Parent
 * and applying Anchor. Setters of BGColor, Visible, Anchor and TouchState call OnPrepertyChanged,
 * which marks IsDirty and forwards to the HyToolBarManager given at construction. SetSize and
 * SetPosition call the OnSizeChanged and OnPositionChanged hooks instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cubicreator.UICore
{
	public abstract class HyNode : Cubicreator.Engine3D.Model3D.HyObject
	{
		private Color		m_BackColor;
		private Size		m_Size;             // This is relative.
		private Point		m_Location;         // This is relative

		protected List<HyNode> m_ArrChild;
		protected HyToolBarManager m_Context;
		private HyNode m_Parent;
		private Color m_BGColor;
		private bool m_Visible;
		private System.Windows.Forms.AnchorStyles m_Anchor;
		private HyTouchState m_TouchState;
		
		public abstract void RenderNode(Bitmap oBitmap);
		public abstract void RenderNode(Graphics oGraphic);
		public abstract bool HandleTouchEvent(HyTouchState eState, int x, int y);

		/// <summary>
		/// Shared by every node type, giving the names HyNode_0, HyNode_1 and so on in creation
		/// order.
		/// </summary>
		private static int m_CreationCount = 0;
		
		internal HyNode(HyToolBarManager oContext)
		{
			m_Context = oContext;

			Name = "HyNode_" + m_CreationCount++;
			m_Size			= new Size(1, 1);
			m_Location      = new Point(0, 0);
			m_ArrChild      = new List<HyNode>();
			m_BackColor		= Color.Transparent;
			Anchor = System.Windows.Forms.AnchorStyles.None;
			Pickable = false;
			TouchState = HyTouchState.NONE;
		}

		#region -  Public Property  -

		internal string Name { get; set; }

		internal Color BGColor
		{
			get { return m_BGColor; }
			set
			{
				bool changed = m_BGColor != value;
				m_BGColor = value;
				OnPrepertyChanged(this, "BGColor", typeof(Color), value, changed);
			}
		}
		internal bool Visible
		{
			get { return m_Visible; }
			set
			{
				bool changed = m_Visible != value;
				m_Visible = value;
				OnPrepertyChanged(this, "Visible", typeof(bool), value, changed);
			}
		}
		internal bool Pickable { get; set; }

		internal System.Windows.Forms.AnchorStyles Anchor
		{
			get { return m_Anchor; }
			set
			{
				bool changed = m_Anchor != value;

				m_Anchor = value;
				OnPrepertyChanged(this, "Anchor", typeof(System.Windows.Forms.AnchorStyles), value, changed);
			}
		}

		internal HyTouchState TouchState
		{
			get { return m_TouchState; }
			set
			{
				bool changed = m_TouchState != value;

				m_TouchState = value;
				OnPrepertyChanged(this, "TouchState", typeof(HyTouchState), value, changed);
			}
		}
		internal bool IsDirty { get; set; }

		
		public virtual void OnSizeChanged(int width, int height)
		{
		}
		public virtual void OnPositionChanged(int x, int y)
		{
		}

		public virtual void OnPrepertyChanged(Object sender, string name, System.Type oType, object oValue, bool bChanged)
		{
			// IsDirty is set here but never cleared. The context receives IsDirty rather than
			// bChanged, so once a node is dirty even an unchanged assignment is reported as dirty.
			if (bChanged)
			{
				IsDirty = true;
			}
			if (m_Context != null)
			{
				m_Context.OnPrepertyChanged(sender, name, oType, oValue, IsDirty);
			}
		}
		#endregion
		#region  - get/ set -
		/// <summary>
		/// Plain storage with no change notification; HyButton renders with BGColor, not this.
		/// </summary>
		internal Color BackColor
		{
			get { return m_BackColor; }
			set { m_BackColor = value; }
		}
		internal Point Location
		{
			get
			{
				// A hidden node's own offset counts as 0.
				int x = Visible ? m_Location.X : 0;
				int y = Visible ? m_Location.Y : 0;
				if (Parent != null)
				{
					// Only single Anchor values have cases; combined flags such as Top | Left take
					// the default. With the parent at (100, 50), size 200x40, and a child offset
					// of (10, 5), size 30x20: None gives (110, 55), Left (100, 5), Right (270, 5),
					// Top (10, 50) and Bottom (10, 70).
					switch (Anchor)
					{
						case System.Windows.Forms.AnchorStyles.None:
						default:
							x += Parent.Location.X;
							y += Parent.Location.Y;
							break;
						case System.Windows.Forms.AnchorStyles.Left:
							x = Parent.Location.X;
							break;
						case System.Windows.Forms.AnchorStyles.Right:
							x = Parent.Location.X + Parent.Size.Width - Size.Width;
							break;
						case System.Windows.Forms.AnchorStyles.Top:
							y = Parent.Location.Y;
							break;
						case System.Windows.Forms.AnchorStyles.Bottom:
							y = Parent.Location.Y + Parent.Size.Height - Size.Height;
							break;
					}
				}
				return new Point(x, y);
			}
			set { m_Location = value; }
		}
		internal virtual Rectangle VisibleRectangle
		{
			get { return new Rectangle(Location, Size); }
		}
		public HyNode Parent
		{
			get { return m_Parent; }
			set { m_Parent = value; }
		}
		public Size Size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}
		public List<HyNode> Child
		{
			get { return m_ArrChild; }
		}
		public PointF LocationF
		{
			get { return new PointF(Location.X, Location.Y); }
		}
		public SizeF SizeF
		{
			get { return new SizeF(Size.Width, Size.Height); }
		}
		#endregion
		
		#region -  Public Method  -
		internal void SetSize(int width,int height)
		{
			// Assigning the struct's members in place works because m_Size is a field. No property
			// notification is raised; only the OnSizeChanged hook runs.
			m_Size.Width	= width;
			m_Size.Height	= height;

			OnSizeChanged(width, height);
		}
		internal void SetSize(Size oSize)
		{
			this.SetSize(oSize.Width, oSize.Height);
		}

		internal int GetWidth()
		{
			// Hidden nodes report 0 here, unlike Size, which always returns the stored value.
			if (Visible)
				return m_Size.Width;
			return 0;
		}
		internal int GetHeight()
		{
			if (Visible)
				return m_Size.Height;
			return 0;
		}

		internal void SetPosition(int x,int y)
		{
			// Like SetSize, this updates the field in place and calls only the OnPositionChanged
			// hook.
			m_Location.X = x;
			m_Location.Y = y;

			OnPositionChanged(x, y);
		}
		internal void SetPostion(Point oPos)
		{
			this.SetPosition(oPos.X, oPos.Y);
		}

		public virtual void AddChild(HyNode child)
		{
			m_ArrChild.Add(child);
			// Setting Parent makes the child's Location relative to this node.
			child.Parent = this;
		}
		public virtual void RemoveChild(HyNode child)
		{
			m_ArrChild.Remove(child);
		}

		#endregion
		public void UpdateLanguage(HyLanguageType eLanguage)
		{
			// Every direct child must be a HyNodeGroup, because the foreach casts each one and
			// throws otherwise. Each HyButtonEx among their children gets the text keyed by its
			// ButtonAction name.
			foreach (HyNodeGroup node in m_ArrChild)
			{
				foreach (Object obj in node.Child)
				{
					if (obj is HyButtonEx)
					{
						((HyButtonEx)obj).Text = HyLanguageManager.GetInstance().GetText(((HyButtonEx)obj).ButtonAction.ToString());
					}
				}
			}
		}
	}
}
