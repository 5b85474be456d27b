using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace EldaVo.Objects
{
	/// <summary>
	/// An object tree view data source that keeps its list in an XML file named after the data
	/// source (e.g. "teams.xml") under DataStore.BasePath. The file holds one element named after
	/// the data source, with one element named after the item for each item.
	/// </summary>
	/// <typeparam name="TItem">The type of item being loaded</typeparam>
	/// <typeparam name="TList">The type of list that the items are loaded into</typeparam>
	public class SerializedObjectTreeViewDataSource<TItem, TList> : ObjectTreeViewDataSourceBase<TItem, TList>
		where TItem : BaseReference
		where TList : IList<TItem>, new()
	{
		/// <summary>
		/// Initializes a new instance of the SerializedObjectTreeViewDataSource class. Nothing is
		/// read until the list is first used or Load is called.
		/// </summary>
		/// <param name="name">Name of the data source, also the file and root element name</param>
		/// <param name="itemName">Name of each item's element</param>
		/// <param name="toStringFormatter">The format the tree nodes show items with</param>
		/// <param name="itemFactory">Creates an item from a name</param>
		public SerializedObjectTreeViewDataSource( string name, string itemName, string toStringFormatter, ItemFactory itemFactory )
			: base( name, itemName, toStringFormatter, itemFactory )
		{
		}

		#region Properties

		/// <summary>
		/// Gets the items, read from the file on first use. With no file the list starts empty.
		/// </summary>
		public TList List
		{
			get
			{
				if( this.itemList == null )
				{
					this.itemList = ReadList();
				}
				return this.itemList;
			}
		}

		#endregion

		#region IObjectTreeViewDataSource Members

		/// <summary>
		/// Reads the list from the file again, dropping unsaved changes, and adds a node for each
		/// item under the root node.
		/// </summary>
		/// <param name="rootNode">The root node</param>
		public override void Load( TreeNode rootNode )
		{
			this.itemList = ReadList();

			foreach( TItem item in this.itemList )
			{
				LoadItems( rootNode, item );
			}
		}

		/// <summary>
		/// Adds a node for the given item under the given node.
		/// </summary>
		/// <param name="node">The parent tree node</param>
		/// <param name="objItem">The item, which must be a TItem</param>
		public override TreeNode Load( TreeNode node, Object objItem )
		{
			return LoadItems( node, (TItem)objItem );
		}

		/// <summary>
		/// Writes the whole list to the file, replacing it. The folder must exist; DataStore
		/// creates it.
		/// </summary>
		public override void Save()
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;

			using( XmlWriter writer = XmlWriter.Create( FilePath, settings ) )
			{
				writer.WriteStartElement( this.name );

				foreach( TItem item in List )
				{
					writer.WriteStartElement( this.itemName );
					item.WriteXml( writer );
					writer.WriteEndElement();
				}

				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Creates an item named "New " and the item name through the item factory, adds it to the
		/// list and returns its node under the parent node.
		/// </summary>
		/// <param name="parentNode">The parent node to contain the new item</param>
		public override TreeNode Add( TreeNode parentNode )
		{
			TItem item = (TItem)this.itemFactory( "New " + this.itemName );
			List.Add( item );
			return LoadItems( parentNode, item );
		}

		/// <summary>
		/// Removes the item from the list; the change reaches the file on the next Save.
		/// </summary>
		/// <param name="item">The item to remove</param>
		public override void Remove( object item )
		{
			List.Remove( (TItem)item );
		}

		#endregion

		/// <summary>
		/// Gets the path of the file, which follows the current sport's folder.
		/// </summary>
		private string FilePath
		{
			get { return Path.Combine( DataStore.BasePath, this.name + ".xml" ); }
		}

		/// <summary>
		/// Reads the items from the file. Each item is made by the item factory and then reads its
		/// key, name and values from its element.
		/// </summary>
		private TList ReadList()
		{
			TList list = new TList();

			if( !File.Exists( FilePath ) )
			{
				return list;
			}

			using( XmlReader reader = XmlReader.Create( FilePath ) )
			{
				reader.MoveToContent();
				reader.ReadStartElement( this.name );

				while( reader.IsStartElement( this.itemName ) )
				{
					TItem item = (TItem)this.itemFactory( reader.GetAttribute( "Name" ) );
					item.ReadXml( reader );
					list.Add( item );
				}
			}

			return list;
		}
	}
}
