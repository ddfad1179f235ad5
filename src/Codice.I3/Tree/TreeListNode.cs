using System;
using System.Collections;

namespace Codice.I3.Tree
{
	/// <summary>
	/// A node of a <see cref="TreeListView"/>; its Tag holds the object the layout fields bind to.
	/// </summary>
	public class TreeListNode
	{
		public TreeListNode()
		{
		}

		/// <summary>
		/// The tag may be null; it is stored as given.
		/// </summary>
		public TreeListNode(object tag)
		{
			this.tag = tag;
		}

		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		private object tag;
	}

	public class TreeListNodeCollection : CollectionBase
	{
		public TreeListNode this[int index]
		{
			get
			{
				// Gives null rather than throwing when the entry is not a TreeListNode.
				return List[index] as TreeListNode;
			}
		}

		public int Add(TreeListNode node)
		{
			return List.Add(node);
		}
	}
}
