/*
 * Holds the column model of a list view control, plus a reflection helper that reads a named
 * property or field from an object. A ToggleColumnHeader raises WidthResized whenever its Width is
 * assigned. ColumnHeaderCollection subscribes to each header it adds and forwards the event with
 * the header as sender, and ContainerListView subscribes to the collection and repaints.
 * BindingManager caches member lookups for one object type at a time and returns null instead of
 * throwing when a lookup or a read fails.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Codice.I3.Tree;

namespace Codice.I3.Tree
{
	public class BindingManager
	{
		/// <summary>
		/// Returns null for a null or empty name and for any exception, including a null target, a
		/// name with no public property or field, or a getter that throws. When the target's type
		/// differs from the last one seen, the cache is cleared, so alternating between two types
		/// repeats the lookups each time.
		/// </summary>
		public object GetMemberValue( object target, string propertyName )
		{
			try
			{
				if (propertyName == null || propertyName.Equals( ""))
					return null;

				Type type = target.GetType();
				if (type != mTargetType)
				{
					mMembers.Clear();
					mTargetType = type;
				}
				return GetMemberValue(target, type, propertyName);
			}
			catch
			{			
				return null;
			}
		}
		/// <summary>
		/// A cache hit reuses the stored member. On a miss, BuildMemberInfo throws for an unknown
		/// name before anything is stored, so every later call for that name repeats the lookup and
		/// the exception.
		/// </summary>
		protected object GetMemberValue( object target, Type targetType, string memberName )
		{
			object member;
			if (mMembers.ContainsKey(memberName))
				member = mMembers[memberName];
			else 
			{
				member = BuildMemberInfo(targetType, memberName);
				mMembers[memberName] = member;
			}
			if (member != null)
			{
				PropertyInfo property = member as PropertyInfo;
				if ( property != null )
					return property.GetValue(target, null );
				FieldInfo field = member as FieldInfo;
				if ( field != null )
					return field.GetValue( target );
			}
			return null;
		}
		/// <summary>
		/// A property wins over a field of the same name; both lookups find public members only.
		/// </summary>
		protected object BuildMemberInfo(Type type, string propertyName )
		{
			PropertyInfo propertyInfo = type.GetProperty(propertyName);
			if ( propertyInfo != null ) 
				return propertyInfo;
			FieldInfo fieldInfo = type.GetField( propertyName );
			if ( fieldInfo != null )
				return fieldInfo;
			throw new ArgumentException( propertyName + " can't be found on type " + type.ToString() + ". Binding failed" );
		}
		/// <summary>
		/// The type the cache belongs to; mMembers maps each member name to its PropertyInfo or
		/// FieldInfo for that type only.
		/// </summary>
		protected Type mTargetType;
		protected System.Collections.Hashtable mMembers = new System.Collections.Hashtable();
	}
}

namespace Codice.I3.Tree
{
	/// <summary>
	/// Describes one column; as an IComponent it can be sited by the designer, and its
	/// TypeConverter is named by a string.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	[System.ComponentModel.TypeConverter("Codice.I3.Tree.ToggleColumnHeaderConverter")]
	public class ToggleColumnHeader : ICloneable, System.ComponentModel.IComponent
	{
		/// <summary>
		/// The width of 90 matches the DefaultValue(90) on Width, so the designer does not
		/// serialize an unchanged width.
		/// </summary>
		public ToggleColumnHeader()
		{
			index = 0;
			listview = null;
			textAlign = System.Windows.Forms.HorizontalAlignment.Left;
			width = 90;
			visible = true;
			hovered = false;
			pressed = false;
			scaleStyle = ColumnScaleStyle.Slide;
		}

		/// <summary>
		/// Raised on every Width assignment, even when the value does not change; the owning
		/// collection subscribes.
		/// </summary>
		internal event EventHandler WidthResized;
		
		void OnWidthResized()
		{
				if (WidthResized != null)
						WidthResized(this, new EventArgs());
		}

		/// <summary>
		/// Selected, Hovered and Pressed are runtime state and are hidden from the property grid.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				selected = value;
			}
		}

		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("The image to display in this header.")]
		[System.ComponentModel.Localizable(true)]
		public System.Drawing.Bitmap Image
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
			}
		}

		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.Description("Determines how a column reacts when another column is scaled.")]
		public ColumnScaleStyle ScaleStyle
		{
			get
			{
				return scaleStyle;
			}
			set
			{
				scaleStyle = value;
			}
		}

		[System.ComponentModel.Category("Data")]
		[System.ComponentModel.Description("The index of this column in the collection.")]
		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}

		[System.ComponentModel.Category("Data")]
		[System.ComponentModel.Description("The parent listview of this column header.")]
		public ContainerListView ListView
		{
			get
			{
				return listview;
			}
		}

		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("The title of this column header.")]
		[System.ComponentModel.Localizable(true)]
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.Description("The alignment of the column headers title.")]
		[System.ComponentModel.Localizable(true)]
		public System.Windows.Forms.HorizontalAlignment TextAlign
		{
			get
			{
				return textAlign;
			}
			set
			{
				textAlign = value;
			}
		}

		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.Description("The width in pixels of this column header.")]
		[System.ComponentModel.DefaultValue(90)]
		[System.ComponentModel.Localizable(true)]
		public int Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
				OnWidthResized();
			}
		}

		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.Description("Determines wether the control is visible or hidden.")]
		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				visible = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool Hovered
		{
			get
			{
				return hovered;
			}
			set
			{
				hovered = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool Pressed
		{
			get
			{
				return pressed;
			}
			set
			{
				pressed = value;
			}
		}

		[System.ComponentModel.Category("Data")]
		[System.ComponentModel.Description("When Tag node property is assigned, this column will fill its value with Tag.PropertyName")]
		public string DataPropertyName
		{
			get
			{
				return dataPropertyName;
			}
			set
			{
				dataPropertyName = value;
			}
		}
		/// <summary>
		/// Copies the designable settings, but not the owning list view or the Selected, Hovered
		/// and Pressed state. The copy's WidthResized has no subscribers, so setting Width here
		/// fires nothing, and the copy is not tracked until it is added to a collection.
		/// </summary>
		public object Clone()
		{
			ToggleColumnHeader obj = new ToggleColumnHeader();
			obj.Index = this.index;
			obj.Text = this.text;
			obj.TextAlign = this.textAlign;
			obj.Width = this.width;
			obj.DataPropertyName = this.dataPropertyName;
			obj.Visible = this.visible;
			obj.ScaleStyle = this.scaleStyle;
			obj.Image = this.image;
			return obj;
		}
		public override string ToString()
		{
			return text;
		}

		#region IComponent Members

		public event EventHandler Disposed;

		public System.ComponentModel.ISite Site
		{
			get
			{
				return site;
			}
			set
			{
				site = value;
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Only raises Disposed for any listener; it releases nothing itself.
		/// </summary>
		public void Dispose()
		{
			if (Disposed != null)
			{
				Disposed(this, EventArgs.Empty);
			}
		}

		#endregion

		private int index;
		private ContainerListView listview;
		private string text;
		private string dataPropertyName;
		private HorizontalAlignment textAlign;
		private int width;
		private bool visible;
		private bool hovered;
		private bool pressed;
		private bool selected;
		private ColumnScaleStyle scaleStyle;
		private Bitmap image;
														   
		/// <summary>
		/// Assigned by the designer host through Site.
		/// </summary>
		protected System.ComponentModel.ISite site;
							   
	}

	public class ColumnHeaderCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// An index at or past Count returns a new default header instead of throwing; a negative
		/// index still throws from the list.
		/// </summary>
		public ToggleColumnHeader this[int index]
		{
			get
			{
				ToggleColumnHeader h = new ToggleColumnHeader();
				if (index < List.Count)
				{
					h = List[index] as ToggleColumnHeader;
				}
				return h;
			}
			// Subscribes the incoming header so that its width changes reach the collection.
			set
			{
				base.List[index] = value;
				((ToggleColumnHeader)(List[index])).WidthResized += new EventHandler(OnWidthResized);
			}
		}

		/// <summary>
		/// Returns the new list position and also writes it into the header's Index.
		/// </summary>
		public virtual int Add(ToggleColumnHeader colhead)
		{
			colhead.WidthResized += new EventHandler(OnWidthResized);
			return colhead.Index = base.List.Add(colhead);
		}

		/// <summary>
		/// Width is set before the handler is attached, so building the header raises no
		/// WidthResized through the collection.
		/// </summary>
		public virtual ToggleColumnHeader Add(string str, int width, System.Windows.Forms.HorizontalAlignment textAlign)
		{
			ToggleColumnHeader cheader = new ToggleColumnHeader();
			cheader.Text           = str;
			cheader.Width          = width;
			cheader.TextAlign      = textAlign;
			cheader.WidthResized += new EventHandler(OnWidthResized);
			lock (this.List.SyncRoot)
			{
				cheader.Index = base.List.Add(cheader);
			}
			return cheader;
		}

		/// <summary>
		/// Holds the SyncRoot lock for the whole array. A null element throws partway through, and
		/// the items before it stay added.
		/// </summary>
		public virtual void AddRange(ToggleColumnHeader[] items)
		{
			lock (this.List.SyncRoot)
			{
				for (int i = 0; i < items.Length; i++)
				{
					items[i].WidthResized += new EventHandler(OnWidthResized);
					items[i].Index = base.List.Add(items[i]);
				}
			}
		}

		/// <summary>
		/// Forwards each header's event, keeping the header as sender.
		/// </summary>
		internal event EventHandler WidthResized;
		private void OnWidthResized(object sender, EventArgs e)
		{
			if (WidthResized != null)
				WidthResized(sender, e);
		}
	}
}


namespace Codice.I3.Tree
{
	/// <summary>
	/// Event data holding the node collection given at construction, exposed read-only.
	/// </summary>
	public class NodeCheckedChangedEventArgs : EventArgs
	{
		private TreeListNodeCollection mNodes;
		public TreeListNodeCollection Nodes
		{
			get {return mNodes;}
		}
		public NodeCheckedChangedEventArgs( TreeListNodeCollection nodes )
		{
			mNodes = nodes;
		}
	}
}

namespace Codice.I3.Tree
{
	/// <summary>
	/// A list view control with a collection of column headers.
	/// </summary>
	public class ContainerListView : Control
	{
		/// <summary>
		/// Creates the column collection and connects its width events to a repaint.
		/// </summary>
		public ContainerListView()
		{
			columns = new ColumnHeaderCollection();
			columns.WidthResized += new EventHandler(OnColumnWidthResized);
		}

		/// <summary>
		/// Any column width change invalidates the whole control, so it repaints with the new
		/// widths.
		/// </summary>
		private void OnColumnWidthResized(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// The property has no setter; Content serialization makes the designer write the headers
		/// inside the collection rather than replace the collection.
		/// </summary>
		[System.ComponentModel.Category("Data")]
		[System.ComponentModel.Description("The column headers of the list view.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public ColumnHeaderCollection Columns
		{
			get
			{
				return columns;
			}
		}

		protected ColumnHeaderCollection columns;
	}
}
