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
			TextForegroundBrush = ThemeManager.Get().CreateThemeBrush(ThemeColor.ControlTextForeground);
		}

		protected override void Dispose(bool disposing)
		{
			I3Control.TryDisposeObject(TextForegroundBrush);
			base.Dispose(disposing);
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
	}
}
