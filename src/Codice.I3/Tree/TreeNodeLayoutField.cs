#region Using

using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

#endregion

namespace Codice.I3.Tree
{
	/// <summary>
	/// Summary description for TreeNodeLayoutField.
	/// </summary>
	public abstract class TreeNodeLayoutField
	{
		#region Abstract Methods
		//
		// all of these abstracts provide handling at the tree node level while allowing
		// the node to specialize on what to draw and where.
		//
		
		/// <summary>
		/// Method to allow the node's layout to draw itself at the specified x and y.  It's up to the node
		/// to guarantee small enough artwork to ensure it falls in the allowed space.  
		/// Generally, all styles are expected to fall into the confines of the provided rectangle.
		/// </summary>
		/// <param name="g">Graphic context on which to draw</param>
		/// <param name="node">The node being drawn</param>
		/// <param name="rect">The rectangle in which you are allowed to draw</param>
		/// <param name="parent">The parent TreeListView this node is a part of</param>
		/// <param name="delta">Delta marking how much of this node's field is above the visible rectangle of the parent TreeListView</param>
		public abstract int Render(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent, I3ImageList layoutImageList, int delta);

		/// <summary>
		/// Method to return this field's actual height for rendering.  The provided width is advisory - there will
		/// definitely be cases where the layout itself can't tell how long it needs to be until the text comes in or 
		/// some side property gets set.  However, this is honored because things like text fields are dynamic with word-wrap and hence
		/// must know thier overall width.
		/// </summary>
		/// <param name="g">Graphics context pointer - used for measuring the height</param>
		/// <param name="parent">Reference to the parent TreeView</param>
		/// <param name="node">The node being rendered.</param>
		/// <param name="width">The width the container is trying to maintain.</param>
		public abstract int GetHeight(Graphics g, TreeListView parent, TreeListNode node, int width);
		/// <summary>
		/// Method to return the field's y (relative to the top of the node) that it must be drawn at if the height doesn't match the required height or the width.
		/// </summary>
		public abstract int GetY(Graphics g, TreeListView parent, TreeListNode node);
		/// <summary>
		/// Callback subscribers to when the field is clicked.
		/// </summary>
		public event TreeListNotificationDelegate Clicked;
		/// <summary>
		/// Handles the firing of the <see cref = "Clicked" /> event.  Intended to be overridden by child fields.
		/// </summary>
		internal virtual void OnClick(TreeNodeLayoutField field, TreeListNode node, System.Windows.Forms.MouseEventArgs e)
		{
			// Raising is skipped when no handler is attached, because invoking a null delegate
			// throws NullReferenceException. The field argument, not this, is passed as sender, so
			// an override can report a different field than the one handling the click. The mouse
			// arguments are not forwarded to subscribers.
			if (Clicked != null)
				Clicked(field, node);
		}

		/// <summary>
		/// Allows extra space to be added to the bottom of the layout.  This can be refactored to work
		/// from any height or width constraint easily in subclasses.
		/// </summary>
		public virtual int GetGrowth(Graphics g, TreeListView parent, TreeListNode node, int width)
		{
			// Base fields add no extra space below the height from GetHeight. Subclasses override
			// this to grow the layout, for example from the width they are given.
			return 0;
		}
		#endregion
	}
}
