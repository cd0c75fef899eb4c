/*
 * Tree and string helpers: Descendants flattens a tree depth first, and Split takes a single
 * string separator.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public static class Extensions
    {
        /// <summary>Every node of the tree, depth first.</summary>
        public static IEnumerable<TreeNode> Descendants(this TreeNodeCollection nodes)
        {
            // Each node comes before its children, for example A(A1, A2), B gives A, A1, A2, B.
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in node.Nodes.Descendants())
                    yield return child;
            }
        }

        public static string[] Split(this string s, string separator, StringSplitOptions options) =>
            s.Split(new[] { separator }, options);
    }
}
