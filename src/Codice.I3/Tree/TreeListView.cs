using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Codice.I3.Tree
{
	/// <summary>
	/// A list view whose nodes are drawn through layout fields.
	/// </summary>
	public class TreeListView : ContainerListView
	{
		public TreeListView()
		{
			// UserPaint with AllPaintingInWmPaint lets OnPaint draw everything, and double
			// buffering keeps the full redraw from flickering.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);

			TextForegroundBrush = ThemeManager.Get().CreateThemeBrush(ThemeColor.ControlTextForeground);
		}

		protected override void Dispose(bool disposing)
		{
			// The brush is created in the constructor, so it is released here.
			I3Control.TryDisposeObject(TextForegroundBrush);
			base.Dispose(disposing);
		}

		[System.ComponentModel.Browsable(false)]
		public TreeListNodeCollection Nodes
		{
			get
			{
				return nodes;
			}
		}

		/// <summary>
		/// The layout fields every node is drawn with.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public IList NodeLayout
		{
			get
			{
				return nodeLayout;
			}
		}

		/// <summary>
		/// The image list handed to the layout fields.
		/// </summary>
		public I3ImageList LayoutImageList
		{
			get
			{
				return layoutImageList;
			}
			set
			{
				layoutImageList = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Height of a node: the bottom of its lowest field.
		/// </summary>
		protected int GetNodeHeight(Graphics g, TreeListNode node)
		{
			int height = 0;
			foreach (TreeNodeLayoutField field in nodeLayout)
			{
				// The height is the lowest bottom edge. For example, a field at Y 4 with height 16
				// and one at Y 0 with height 18 give 20. An empty layout gives 0.
				height = Math.Max(height, field.GetY(g, this, node) + field.GetHeight(g, this, node, Width));
			}
			return height;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			using (Brush background = ThemeManager.Get().CreateThemeBrush(ThemeColor.TreeBackground))
				g.FillRectangle(background, ClientRectangle);

			// Cleared on every paint, so clicks only match what the last paint drew.
			activeRects.Clear();
			activeNodes.Clear();

			int y = 0;
			foreach (TreeListNode node in nodes)
			{
				Rectangle rect = new Rectangle(0, y, Width, GetNodeHeight(g, node));
				foreach (TreeNodeLayoutField field in nodeLayout)
					field.Render(g, node, rect, this, layoutImageList, 0);

				// the rectangles this node's fields registered
				foreach (Rectangle active in activeRects.Keys)
				{
					// activeRects builds up across nodes, so only the keys not yet mapped came
					// from this node. The first node to register a rectangle owns it.
					if (!activeNodes.ContainsKey(active))
						activeNodes[active] = node;
				}
				// Nodes stack with no gap, each starting at the previous node's bottom.
				y += rect.Height;
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);

			if (e.Button != MouseButtons.Left)
				return;

			// Only the first matching rectangle gets the click. Hashtable order is unspecified, so
			// with overlapping rectangles either field may get it.
			foreach (DictionaryEntry entry in activeRects)
			{
				if (!((Rectangle)entry.Key).Contains(e.X, e.Y))
					continue;

				TreeNodeLayoutField field = (TreeNodeLayoutField)entry.Value;
				field.OnClick(field, (TreeListNode)activeNodes[entry.Key], e);
				return;
			}
		}

		/// <summary>
		/// Reads the members of the nodes' Tags that the fields bind to.
		/// </summary>
		public BindingManager bindingManager = new BindingManager();
		/// <summary>
		/// Brush for the text of the fields that have no brush of their own.
		/// </summary>
		public Brush TextForegroundBrush;
		/// <summary>
		/// The rectangles the fields drew, with the field that drew each one.
		/// </summary>
		public Hashtable activeRects = new Hashtable();

		private Hashtable activeNodes = new Hashtable();
		private TreeListNodeCollection nodes = new TreeListNodeCollection();
		private ArrayList nodeLayout = new ArrayList();
		private I3ImageList layoutImageList;
	}
}
