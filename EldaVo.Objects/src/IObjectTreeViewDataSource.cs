/*
 * Declares a source that fills Windows Forms tree nodes with items of one type, adds and removes
 * items, and saves changes.
 */
using System;
using System.Windows.Forms;

namespace EldaVo.Objects
{
    public interface IObjectTreeViewDataSource
    {
        string Name { get; }
        string ItemName { get; }
        Type ItemType { get; }
        void Load(TreeNode rootNode);
        TreeNode Load(TreeNode node, object objItem);
        void Save();

        TreeNode Add(TreeNode parentNode);
        void Remove(object item);
    }    
}
