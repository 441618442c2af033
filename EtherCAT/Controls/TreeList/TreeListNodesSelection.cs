/*
 * Holds the set of selected tree-list nodes, keeping a list for insertion order and indexing plus
 * a dictionary used only as a set for fast Contains checks. Add, Remove and Clear update both
 * together so they stay in step. GetSortedNodes returns the nodes ordered by their GetId string.
 */
using Evmenex.DMC.IDE.Util;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.Controls.TreeList
{
    public class TreeListNodesSelection : IEnumerable
    {
        public void Clear()
        {
            m_nodes.Clear();
            m_nodesMap.Clear();
        }

        #region enumerable
        public IEnumerator GetEnumerator()
        {
            return m_nodes.GetEnumerator();
        }

        public TreeListNode this[int index]
        {
            get
            {
                return m_nodes[index];
            }
        }

        public int Count
        {
            get
            {
                return m_nodes.Count;
            }
        }

        #endregion

        #region selection
        public void Add(TreeListNode node)
        {
            m_nodes.Add(node);
            // The dictionary value is unused; Dictionary.Add throws ArgumentException if the node
            // is already selected.
            m_nodesMap.Add(node, 0);
        }

        public void Remove(TreeListNode node)
        {
            // List.Remove is a linear search; removing an unselected node does nothing in either
            // structure.
            m_nodes.Remove(node);
            m_nodesMap.Remove(node);
        }

        public bool Contains(TreeListNode node)
        {
            return m_nodesMap.ContainsKey(node);
        }

        public IList<TreeListNode> GetSortedNodes()
        {
            // Keys use string's default comparer; two nodes with equal GetId values make Add
            // throw.
            SortedList<string, TreeListNode> sortedNodes = new SortedList<string, TreeListNode>();
            foreach (TreeListNode node in m_nodes)
                sortedNodes.Add(node.GetId(), node);

            return sortedNodes.Values;
        }
        #endregion

        #region variety

        List<TreeListNode> m_nodes = new List<TreeListNode>();
        Dictionary<TreeListNode, int> m_nodesMap = new Dictionary<TreeListNode, int>();
        #endregion
    }
}
