using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
	/// <summary>
	/// Defines a base class for all object tree view data sources
	/// </summary>
	/// <typeparam name="TItem">The type of item being loaded</typeparam>
	/// <typeparam name="TList">The type of list that the items are loaded into</typeparam>
	public abstract class ObjectTreeViewDataSourceBase<TItem, TList> : IObjectTreeViewDataSource
		where TItem : BaseReference
		where TList : IList<TItem>, new()
	{
		/// <summary>
		/// Name of all items
		/// </summary>
		protected string name;

		/// <summary>
		/// Item name of all clips
		/// </summary>
		protected string itemName;

		/// <summary>
		/// The to String formatter
		/// </summary>
		protected string toStringFormatter;

		/// <summary>
		/// Item factory
		/// </summary>
		protected readonly ItemFactory itemFactory;

		/// <summary>
		/// The object list
		/// </summary>
		protected TList itemList;

		/// <summary>
		/// Initializes a new instance of the ObjectTreeViewDataSourceBase class
		/// </summary>
		public ObjectTreeViewDataSourceBase( string name, string itemName, string toStringFormatter, ItemFactory itemFactory)
		{
			// Only stores the arguments; itemList is left unset for subclasses to fill.
			this.name	= name;
			this.itemName = itemName;
			this.toStringFormatter = toStringFormatter;
			this.itemFactory = itemFactory;
		}

		#region IObjectTreeViewDataSource Members

		/// <summary>
		/// Loads the clip type list
		/// </summary>
		/// <param name="rootNode">The root node</param>
		public abstract void Load( TreeNode rootNode );

		/// <summary>
		/// Loads the clip type list with the specified item.  
		/// Some implementations can be a no-op, we dont require that we imp this for all cases.
		/// </summary>
		/// <param name="node">The parent tree node</param>
		/// <param name="objItem">The specific item to load</param>
		public abstract TreeNode Load( TreeNode node, Object objItem );

		/// <summary>
		/// Save the clip list
		/// </summary>
		public abstract void Save();

		/// <summary>
		/// Add a clip to the tree
		/// </summary>
		/// <param name="parentNode">The parent node to contain the new item</param>
		public abstract TreeNode Add( TreeNode parentNode );

		/// <summary>
		/// Remove an item from the tree
		/// </summary>
		/// <param name="item">The item to remove</param>
		public abstract void Remove( object item );

		/// <summary>
		/// Gets the name of this object
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// Gets the item name.
		/// </summary>
		public string ItemName
		{
			get { return this.itemName; }
		}

		/// <summary>
		/// Gets the item type
		/// </summary>
		public Type ItemType
		{
			get { return typeof(TItem); }
		}

		#endregion

		/// <summary>
		/// Loads an individual item
		/// </summary>
		/// <param name="defaultTreeNode">The default tree node</param>
		/// <param name="item">The item to load</param>
		protected virtual TreeNode LoadItems( TreeNode defaultTreeNode, TItem item )
		{
			// The node shows the item formatted with the given formatter and holds the item in
			// Tag, so later edits can get at it.
			TreeNode node = new TreeNode( item.ToString( this.toStringFormatter ) );
			node.Tag = item;
			defaultTreeNode.Nodes.Add( node );
			return node;
		}
	}
}
