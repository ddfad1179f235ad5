using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Collections;
using System.Windows.Forms;

namespace Codice.I3
{
	/// <summary>
	/// Base tab strip control holding a collection of tab items.
	/// </summary>
	public class I3BaseTabStrip : I3Control, ITabItemCollectionContainer
	{
		#region Events

		/// <summary>
		/// Raised on every left click on a tab, including the tab that is already selected, after
		/// the selection is updated.
		/// </summary>
		public event TabDelegate TabPressed;
		/// <summary>
		/// Raised by SelectItem only when the index changes. The item is null when the new index is
		/// out of range.
		/// </summary>
		public event TabDelegate SelectedTabChanged;

		#endregion

		#region Members

		/// <summary>
		/// -1 means no item.
		/// </summary>
		protected int mSelectedIndex = -1;
		protected int mHoveredIndex = -1;
		protected int mPressedIndex = -1;

		protected Font mSelectedItemFont = null;
		protected Font mItemFont = null;

		protected int mItemHeight = 40;
		protected int mLeftPadding = 13;
		protected bool mShowItemText = true;
		protected bool mShowItemImage = true;
		protected bool mShowItemTooltip = true;

		// Collection of tab items
		protected TabItemCollection mItems = null;
		// Collection of tab rectangles
		protected Hashtable mItemRects = null;

		// Brushes
		protected Brush mBackBrush;
		protected Brush mSelectedBrush;
		protected Brush mPressedBrush;
		protected Brush mHoveredBrush;
		protected Brush mForeBrush;

		#endregion

		#region Properties

		[DefaultValue(13)]
		public int LeftPadding
		{
			get { return mLeftPadding; }
			set { mLeftPadding = value; Invalidate(); }
		}

		[DefaultValue(40)]
		public int ItemHeight
		{
			get { return mItemHeight; }
			set { mItemHeight = value; Invalidate(); }
		}

		[DefaultValue(true)]
		public bool ShowItemText
		{
			get { return mShowItemText; }
			set { mShowItemText = value; }
		}

		[DefaultValue(true)]
		public bool ShowItemImage
		{
			get { return mShowItemImage; }
			set { mShowItemImage = value; }
		}

		[DefaultValue(true)]
		public bool ShowItemTooltip
		{
			get { return mShowItemTooltip; }
			set { mShowItemTooltip = value; }
		}

		/// <summary>
		/// Background color of the tab strip
		/// </summary>
		public override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				// The cached brush is dropped so GetBackBrush rebuilds it from the new colour.
				// Until then, the constructor's theme brush is used, not BackColor.
				base.BackColor = value;
				TryDisposeObject(mBackBrush);
				mBackBrush = null;
			}
		}

		/// <summary>
		/// Foreground color of the tab strip.
		/// </summary>
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set
			{
				// Dropped so GetForeBrush rebuilds it from the new colour on next use.
				base.ForeColor = value;
				TryDisposeObject(mForeBrush);
				mForeBrush = null;
			}
		}

		/// <summary>
		/// Collection of tab strip items
		/// </summary>
		[
		Category("Behavior"),
		Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Tab strip items")
		]
		public TabItemCollection Items
		{
			get { return mItems; }
		}

		/// <summary>
		/// Font of the selected item
		/// </summary>
		public Font SelectedItemFont
		{
			get { return mSelectedItemFont; }
			set { mSelectedItemFont = value; Invalidate(); }
		}

		/// <summary>
		/// Font of the other items
		/// </summary>
		public Font ItemFont
		{
			get { return mItemFont; }
			set { mItemFont = value; Invalidate(); }
		}

		/// <summary>
		/// Index of the selected item
		/// </summary>
		[DefaultValue(-1)]
		public int SelectedIndex
		{
			get { return mSelectedIndex; }
			set
			{
				// Sets the selected index and raises the change notification
				SelectItem( value, true );
			}
		}

		/// <summary>
		/// The selected item
		/// </summary>
		public TabItem SelectedItem
		{
			get
			{
				// Null when nothing is selected or the index no longer fits the items, for example
				// after removals.
				if ( mSelectedIndex >= 0 && mSelectedIndex < mItems.Count )
				{
					return this.mItems[ mSelectedIndex ];
				}
				else
					return null;
			}
		}

		/// <summary>
		/// Item index of the item being hovered over
		/// </summary>
		protected int HoveredIndex
		{
			get { return mHoveredIndex; }
			set
			{
				// Repaints only on a real change, so mouse moves within one tab do not redraw.
				if ( mHoveredIndex != value )
				{
					mHoveredIndex = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Item index of the item being pressed
		/// </summary>
		protected int PressedIndex
		{
			get { return mPressedIndex; }
			set
			{
				if ( mPressedIndex != value )
				{
					mPressedIndex = value;
					Invalidate();
				}
			}
		}

		#endregion

		#region Constructor / Destructor

		/// <summary>
		/// Default constructor. Construct collections and create tab strip layout.
		/// </summary>
		public I3BaseTabStrip()
		{
			// This allows a Transparent BackColor. GetBackBrush then paints with the parent's
			// colour.
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );

			InitializeComponent();

			// Create default brushes
			mBackBrush = ThemeManager.Get().CreateThemeBrush(ThemeColor.Back0);
			// These brushes are created here and disposed in Dispose.
			mSelectedBrush = ThemeManager.Get().CreateThemeBrush(ThemeColor.TabSelected);
			mPressedBrush = ThemeManager.Get().CreateThemeBrush(ThemeColor.TabPressed);
			mHoveredBrush = ThemeManager.Get().CreateThemeBrush(ThemeColor.TabHovered);

			InitializeTextFormat();

			// Create collections
			mItems = new TabItemCollection( this );
			// Items are created after InitializeTextFormat, so an override of it called from this
			// constructor must not use Items.
			mItemRects = new Hashtable();
		}

		protected override void Dispose(bool disposing)
		{
			TryDisposeObject(mBackBrush);
			TryDisposeObject(mSelectedBrush);
			TryDisposeObject(mPressedBrush);
			TryDisposeObject(mHoveredBrush);
			TryDisposeObject(mForeBrush);
			base.Dispose (disposing);
		}

		#endregion

		#region Paint methods

		protected virtual void PaintFocusedBorder( PaintEventArgs e )
		{
			// The contrast colour keeps the dotted focus border visible on the effective
			// background. Example: a client area of (0,0,100,30) gives the rectangle (1,0,98,28).
			Color c = GetContrastColor(CalculateRealBackColor(this));
			using(Brush br = new SolidBrush(c))
			{
				Pen p = new Pen(br, 1);
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				Rectangle rect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y - 1, this.ClientRectangle.Width, this.ClientRectangle.Height);
				rect.Inflate(-1, -1);
				e.Graphics.DrawRectangle( p, rect );
				p.Dispose();
			}
		}

		/// <summary>
		/// Get the current background brush. If not created yet, create it.
		/// If no BackColor is specified, use the BackColor of the parent container.
		/// </summary>
		protected Brush GetBackBrush()
		{
			// Create background brush if not yet created
			if ( mBackBrush != null )
				return mBackBrush;
			else
			{
				// If no background color is specified, use the background color of the parent.
				if ( BackColor == Color.Transparent && Parent != null )
				{
					// The parent's colour is copied once into the cached brush. Later parent
					// colour changes show only after BackColor is set again.
					mBackBrush = BaseTheme. CreateBrush( Parent.BackColor );
				}
				else
				{
					mBackBrush = BaseTheme.CreateBrush( BackColor );
				}
				return mBackBrush;
			}
		}

		/// <summary>
		/// Update the text layout format
		/// </summary>
		protected virtual void InitializeTextFormat()
		{
			// Alignment follows the text align setting
			mTextFormat.Alignment = GetHorizontalAlignment( mTextAlign );
			mTextFormat.LineAlignment = GetVerticalAlignment( mTextAlign );

			// Trim with ellipsis and draw whole lines only
			mTextFormat.Trimming = StringTrimming.EllipsisCharacter;
			// LineLimit draws whole lines only. Lines that would be cut off by the rectangle are
			// dropped, and the rest is trimmed with an ellipsis.
			mTextFormat.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
		}

		#endregion

		#region Event Invokations (raisings)

		/// <summary>
		/// Raise the tab pressed event for the clicked item
		/// </summary>
		protected void OnTabPressed( TabItem item )
		{
			if (TabPressed != null)
			{
				TabPressed(item);
			}
		}

		protected void OnItemChanged( TabItem item )
		{
			if ( SelectedTabChanged != null )
			{
				SelectedTabChanged( item );
			}
		}

		#endregion

		#region Sub Painting Routines

		/// <summary>
		/// Foreground color depends on state (hovered, pressed, default...)
		/// </summary>
		protected virtual Brush GetBrushForIndex( int index )
		{
			// Priority is selected, then pressed, then hovered. A hovered or pressed selected tab
			// keeps the selected brush.
			if ( index == mSelectedIndex )
				return mSelectedBrush;
			else if ( index == mPressedIndex )
				return mPressedBrush;
			else if ( index == mHoveredIndex )
				return mHoveredBrush;
			else
				return GetForeBrush();
		}

		/// <summary>
		/// Get the current foreground brush. If not created yet, create it.
		/// </summary>
		protected Brush GetForeBrush()
		{
			if ( mForeBrush == null )
			{
				mForeBrush = BaseTheme.CreateBrush( ForeColor );
			}
			return mForeBrush;
		}

		/// <summary>
		/// Fetch the font for the tab index
		/// </summary>
		protected Font GetFontForIndex( int index )
		{
			// The fallback order is SelectedItemFont (for the selected tab only), then ItemFont,
			// then the control's Font.
			if ( mSelectedIndex == index && this.SelectedItemFont != null )
			{
				return this.SelectedItemFont;
			}
			else if ( this.ItemFont != null )
			{
				return this.ItemFont;
			}
			else
				return this.Font;
		}

		/// <summary>
		/// Return the correct text rectangle for the index with the specified graphics buffer and background
		/// </summary>
		protected Rectangle GetDrawItemTextRectangle( Graphics g, int tabIndex, int x, int y, int width, int extraWidth, int height )
		{
			// Retrieve item text
			TabItem tabItem = mItems[tabIndex];
			string str = tabItem.Text;
			// Empty text is measured as a space so the rectangle still gets a line height.
			if ( str == null || str == "" )
				str = " ";

			// Retrieve appropriate offset for text
			Font font = GetFontForIndex( tabIndex );
			SizeF strSize = g.MeasureString( str, font );

			// Update draw offset
			y += (int)(height/2 - strSize.Height / 2);
			height = (int)strSize.Height;

			// If width is -1, we autosize width of text.
			// Otherwise we fit text in given suggested width
			if ( width == -1 )
			{
				// extraWidth is added only when autosizing. A given width is used as is.
				width = (int)Math.Ceiling( strSize.Width ) + extraWidth;
			}

			return new Rectangle( x, y, width, height );
		}

		/// <summary>
		/// Draw a text and retrieve it's rectangle
		/// </summary>
		protected Rectangle DrawItemText(	Graphics g, int tabIndex, 
			int x, int y, int width, int extraWidth, int height
			)
		{
			// Retrieve item text
			TabItem tabItem = mItems[tabIndex];
			string str = tabItem.Text;
			if ( str == null || str == "" )
				str = " ";

			// Retrieve appropriate offset for text
			Font font = GetFontForIndex( tabIndex );
			Brush realBrush = GetBrushForIndex( tabIndex );
			SizeF strSize = g.MeasureString( str, font );

			// Update draw offset
			y += (int)(height/2 - strSize.Height / 2);
			height = (int)strSize.Height;

			// If width is -1, we autosize width of text.
			// Otherwise we fit text in given suggested width
			if ( width == -1 )
			{
				width = (int)Math.Ceiling( strSize.Width ) + extraWidth;
			}

			Rectangle strRect = new Rectangle( x, y, width, height );

			// Draw item text
			g.DrawString( str, font, realBrush, strRect, mTextFormat );

			return strRect;
		}

		/// <summary>
		/// Gets the draw rectangle for an item image
		/// </summary>
		protected Rectangle GetItemImageRectangle(	int tabIndex, int x, int y, int height )
		{
			// Retrieve item image
			TabItem tabItem = mItems[tabIndex];
			// The main image is used when the tab is selected or has no DisabledImage. Unselected
			// tabs show DisabledImage when one is set.
			Image img = ( mSelectedIndex == tabIndex || tabItem.DisabledImage == null ) ? tabItem.Image : tabItem.DisabledImage ;

			// If the image is not null, compute the item image rectangle
			if ( img != null )
			{
				y += height / 2 - img.Height / 2;

				// The width includes a 5 px gap so text placed after the image is spaced from it.
				return new Rectangle(x, y, img.Width + 5, img.Height); 
			}
			else
			{
				// Empty means "no image". GetHotSpotRectangle tests for it.
				return Rectangle.Empty;
			}
		}

		/// <summary>
		/// Draws an item's image
		/// </summary>
		protected Rectangle DrawItemImage(	Graphics g, int tabIndex, 
			int x, int y, int height
			)
		{
			// Retrieve item image
			TabItem tabItem = mItems[tabIndex];
			Image img = ( mSelectedIndex == tabIndex || tabItem.DisabledImage == null ) ? tabItem.Image : tabItem.DisabledImage ;

			// If the image is not null, draw the item image
			if ( img != null )
			{
				y += height / 2 - img.Height / 2;

				g.DrawImage( img, x, y, img.Width, img.Height );

				return new Rectangle(x, y, img.Width + 5, img.Height); 
			}
			else
			{
				return Rectangle.Empty;
			}
		}

		/// <summary>
		/// Get the rectangle of the item with the specified index
		/// </summary>
		internal Rectangle GetItemBounds( int i )
		{
			lock ( mItemRects.SyncRoot )
			{
				// An index with no stored rectangle gives null, and the unboxing cast then throws.
				return (Rectangle)mItemRects[i];
			}
		}


		protected Rectangle GetHotSpotRectangle( Rectangle imageRect, Rectangle textRect )
		{
			// If both rectangles are empty, the result is empty.
			Rectangle hotspotRect = Rectangle.Empty;

			// Union image and text to create a hotspot
			if ( imageRect != Rectangle.Empty )
			{
				if ( textRect != Rectangle.Empty )
				{
					hotspotRect = Rectangle.Union( imageRect, textRect );
				}
				else
				{
					// Item has just an image
					hotspotRect = imageRect;
				}
			}
			else
			{
				// Item just has a text

				hotspotRect = textRect;
			}
			return hotspotRect;
		}

		protected int GetIndexForXY( int x, int y )
		{
			Rectangle tabRect;
			lock(mItemRects.SyncRoot)
			{
				// Hashtable order is unspecified, so where rectangles overlap, any matching tab
				// may be returned.
				foreach (DictionaryEntry pair in mItemRects)
				{
					tabRect = (Rectangle)pair.Value;

					if (tabRect.Contains(x, y))
					{
						// Return index of current clicked item
						return (int)pair.Key;
					}
				}
			}

			// No tab at coordinates found
			return -1;

		}

		#endregion

		#region Mouse handling

		/// <summary>
		/// Managed mouse down routines. If we clicked a valid item, mark it as pressed
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			int index = GetIndexForXY( e.X, e.Y );

			if (index > -1)
			{
				PressedIndex = index;
			}

			base.OnMouseDown( e );
		}

		/// <summary>
		/// Managed mouse moved routines, cursor and hover handling
		/// </summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove (e);

			int index = GetIndexForXY( e.X, e.Y );

			// The cursor is hovering now in this tab
			if ( index > -1 )
			{
				Cursor = Cursors.Hand;
				HoveredIndex = index;
			}
			else	// The mouse left the tab strip, no tab is currently hovered
			{
				HoveredIndex = -1;

				Cursor = Cursors.Default;
			}
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );

			// Only the left button selects. Any button clears the pressed state below.
			if ( e.Button == MouseButtons.Left )
			{
				int index = GetIndexForXY( e.X, e.Y );

				if (index > -1)
				{
					// The selection is set first, so SelectedTabChanged fires (if the tab changed)
					// before TabPressed, and TabPressed handlers see the new selection.
					SelectedIndex = index;
					OnTabPressed( mItems[index] );
				}
			}
			// Cleared even when the button is released off the tabs, so dragging away from a
			// pressed tab cancels it.
			PressedIndex = -1;
		}

		protected override void OnMouseLeave( EventArgs e )
		{
			HoveredIndex = -1;

			Cursor = Cursors.Default;
			base.OnMouseLeave( e );
		}
		protected override void OnMouseEnter( EventArgs e )
		{
			base.OnMouseEnter( e );
		}

		#endregion

		#region Item Collection Updating

		/// <summary>
		/// Called by the item collection when a new tab has been added
		/// </summary>
		public virtual void ItemAdded( TabItem item )
		{

		}

		/// <summary>
		/// Called by the item collection when a tab is to be removed
		/// </summary>
		public virtual bool ItemRemoved( TabItem item )
		{
			// Returning false vetoes Remove and RemoveAt. Clear ignores the result.
			return true;
		}

		/// <summary>
		/// The data of the collection has been changed (this does not mean added or removed items)
		/// </summary>
		public virtual void DataChanged()
		{
			// TabItem calls this when one of its properties changes.
			Invalidate();
		}
		#endregion

		#region Tab Selection

		public void SelectItem( string name, bool triggerChangedEvent )
		{
			for ( int i = 0; i < mItems.Count; i++ )
			{
				// Picks the first item whose text matches exactly, case included. With no match,
				// nothing happens.
				if ( mItems[ i ].Text == name )
				{
					SelectItem( i, triggerChangedEvent );
					return;
				}
			}
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// This is a generated method, so this member requires documentation.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(I3BaseTabStrip));
		}
		#endregion

		#region Method implementations
		protected virtual void SelectItem(int itemIndex, bool triggerChangedEvent)
		{
			// The index is not range-checked. An out-of-range value is stored, and the event is
			// raised with a null item.
			if (itemIndex == mSelectedIndex)
				return;

			mSelectedIndex = itemIndex;
			TabItem tabItem = null;
			if ( mSelectedIndex >= 0 && mSelectedIndex < mItems.Count )
			{
				tabItem = mItems[mSelectedIndex];
			}

			if ( triggerChangedEvent )
				OnItemChanged(tabItem);

			Invalidate();
		}

		public bool IsVisible( Rectangle rectangle )
		{
			// Only the right edge is checked against the control's width. The left edge and the
			// height are not.
			return rectangle.Right <= this.Bounds.Width;
		}
		#endregion
	}

	/// <summary>
	/// Keeps each item's Index equal to its position and sets its container, so changes to an item
	/// repaint the strip.
	/// </summary>
	public class TabItemCollection : CollectionBase
	{
		protected ITabItemCollectionContainer mParent;

		public TabItemCollection( ITabItemCollectionContainer parent )
		{
			mParent = parent;
		}

		/// <summary>
		/// Indexer for the collection
		/// </summary>
		public TabItem this[ int index ]
		{
			get { return List[ index ] as TabItem; }
			set
			{
				List[ index ] = value;

				if ( value != null )
					value.SetContainer( mParent );
			}
		}

		/// <summary>
		/// Recalculate the indexes of each item
		/// </summary>
		private void RecalcIndexes()
		{
			for (int i = 0; i < List.Count; i++)
			{
				((TabItem)List[i]).Index = i;
			}
		}

		/// <summary>
		/// Add an item to the collection
		/// </summary>
		public void Add( TabItem item )
		{
			if ( item != null )
				item.SetContainer( mParent );

			// The container is set and the indexes recalculated before ItemAdded, so the callback
			// sees a correct Index.
			List.Add( item );

			RecalcIndexes();

			if ( mParent != null )
				mParent.ItemAdded( item );
		}

		/// <summary>
		/// Remove a specified item
		/// </summary>
		public void Remove( TabItem item )
		{
			if ( mParent != null && !mParent.ItemRemoved( item ) )
				return;

			List.Remove( item );

			RecalcIndexes();
		}

		/// <summary>
		///Remove an item at a specified index
		/// </summary>
		public new void RemoveAt( int index )
		{
			// A bad index throws here, before the parent is consulted. This method hides RemoveAt
			// rather than overriding it, so a call through a CollectionBase reference skips the
			// veto.
			TabItem item = List[ index ] as TabItem;
			if ( mParent != null && !mParent.ItemRemoved( item ) )
				return;

			List.RemoveAt( index );

			RecalcIndexes();
		}

		/// <summary>
		/// Clear the item collection
		/// </summary>
		public new void Clear()
		{
			// This hides rather than overrides CollectionBase.Clear. A call through a
			// CollectionBase reference skips these notifications.
			if ( mParent != null )
			{
				foreach ( TabItem item in List )
					mParent.ItemRemoved( item );
			}

			List.Clear();
		}

		/// <summary>
		/// Add a set of items to the existing item collection.
		/// </summary>
		public void AddRange( TabItem[] items )
		{
			// Each Add recalculates all indexes and calls ItemAdded, in array order. A null array
			// throws.
			foreach ( TabItem item in items )
			{
				if ( item != null )
					item.SetContainer( mParent );

				Add( item );
			}

			RecalcIndexes();
		}
	}


	// Item representation

	/// <summary>
	/// Tab strip item class representation
	/// </summary>
	[TypeConverter( "Codice.I3.TabItemConverter" )]
	[DesignTimeVisible( false )]
	public class TabItem : IComponent, IDisposable
	{
		#region Members

		/// <summary>
		/// Postion of the tab
		/// </summary>
		protected int mPosition = -1;
		/// <summary>
		/// Text of the tab
		/// </summary>
		protected string mText = "";

		/// <summary>
		/// Separator of the tab
		/// </summary>
		protected TabStripSeparator mSeparator = TabStripSeparator.Single;

		/// <summary>
		/// Additional data (may be a Type/Class Instance)
		/// </summary>
		protected object mTag;

		/// <summary>
		/// Title (tooltip) of the tab
		/// </summary>
		protected string mTooltip = "";

		/// <summary>
		/// Image of the tab
		/// </summary>
		protected Image mImage;
		/// <summary>
		/// Shown for the tab while it is not selected.
		/// </summary>
		protected Image mDisabledImage;

		/// <summary>
		/// Index inside the specified collection
		/// </summary>
		int mIndex;
		/// <summary>
		/// Container that the item is in
		/// </summary>
		ITabItemCollectionContainer mContainer;

		#endregion

		#region Properties

		/// <summary>
		/// Position of the tab
		/// </summary>
		[DefaultValue(-1)]
		public int Position
		{
			get { return mPosition; }
			set
			{
				// Each setter returns early when the value is unchanged, so the container repaints
				// only on real changes.
				if ( mPosition == value )
					return;

				mPosition = value;

				OnUpdatedData();
			}
		}

		/// <summary>
		/// Title (tooltip) of the tab
		/// </summary>
		[DefaultValue("")]
		[Localizable(true)]
		public string Tooltip
		{
			get { return this.mTooltip; }
			set
			{
				if ( mTooltip == value )
					return;

				mTooltip = value;

				OnUpdatedData();
			}
		}

		/// <summary>
		/// Text of the tab
		/// </summary>
		[DefaultValue("")]
		[Localizable(true)]
		public string Text
		{
			get { return this.mText; }
			set
			{
				if ( mText == value )
					return;

				mText = value;

				OnUpdatedData();
			}
		}

		/// <summary>
		/// Tag object replacement
		/// </summary>
		public object Tag
		{
			get { return this.mTag; }
			set
			{
				if ( mTag == value )
					return;

				// Compared by reference. An equal but different object still counts as a change.
				mTag = value;

				OnUpdatedData();
			}
		}

		/// <summary>
		/// Index inside of his container (set by the item collection)
		/// </summary>
		internal int Index
		{
			get { return this.mIndex; }
			set
			{
				if ( mIndex == value )
					return;

				mIndex = value;

				OnUpdatedData();
			}
		}

		/// <summary>
		/// Retrieve or set separator position of the item
		/// </summary>
		public TabStripSeparator Separator
		{
			// Get local member
			get
			{
				return mSeparator;
			}
			set
			{
				if ( mSeparator == value )
					return;

				mSeparator = value;

				OnUpdatedData();
			}
		}

		/// <summary>
		/// Image of the tab
		/// </summary>
		[DefaultValue((string)null)]
		[Localizable(true)]
		public Image Image
		{
			get { return this.mImage; }
			set
			{
				if ( mImage == value )
					return;

				mImage = value;

				OnUpdatedData();
			}
		}

		[DefaultValue((string)null)]
		[Localizable(true)]
		public System.Drawing.Image DisabledImage
		{
			get
			{
				return mDisabledImage;
			}
			set
			{
				if ( mDisabledImage == value )
					return;

				mDisabledImage = value;

				OnUpdatedData();
			}
		}
		#endregion

		#region Constructor / Destructor

		/// <summary>
		/// Default Constructor
		/// </summary>
		public TabItem()
		{
		}

		/// <summary>
		/// Constructor with text and tag specification
		/// </summary>
		public TabItem( string text, object tag )
		{
			// No container is set yet, so these setters trigger no repaint.
			this.Text = text;
			this.Tag = tag;
		}

		/// <summary>
		/// Constructor with text, tag and image specification
		/// </summary>
		public TabItem( string text, object tag, Image image ) : this( text, tag )
		{
			this.Image = image;
		}

		/// <summary>
		/// Set the container the item is in
		/// </summary>
		internal void SetContainer( ITabItemCollectionContainer container )
		{
			mContainer = container;
		}

		private void OnUpdatedData()
		{
			// An item outside a collection notifies nobody.
			if ( mContainer == null )
				return;

			mContainer.DataChanged();
		}

		#endregion

		#region IComponent Members

		// IComponent part that implements the IComponent interface

		public event EventHandler Disposed;

		protected ISite mSite = null;
		[Browsable(false)]
		public ISite Site
		{
			get { return mSite; }
			set
			{
				if ( mSite == value )
					return;

				mSite = value;

				OnUpdatedData();
			}
		}

		#endregion

		#region Methods

		public void Dispose()
		{
			// The item owns its images. Disposing it disposes them, so an Image must not be shared
			// with anything that outlives the item.
			if ( mImage != null )
				mImage.Dispose();

			if ( mDisabledImage != null )
				mDisabledImage.Dispose();

			if ( Disposed != null )
				Disposed( this, EventArgs.Empty );
		}

		#endregion
	}

	public class TabItemConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if ( destinationType == typeof(InstanceDescriptor) )
			{
				return true;
			}

			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor) && value is TabItem)
			{
				System.Reflection.ConstructorInfo constructor = typeof(TabItem).GetConstructor(new Type[0]);
				if (constructor != null)
				{
					// isComplete is false, so the designer creates the item with the parameterless
					// constructor and then serializes its properties one by one.
					return new InstanceDescriptor(constructor, null, false);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
