/*
 * Moves tree nodes one step within their sibling list, either a parent's children or a TreeView's
 * root nodes, and keeps one shared UI session that holds the signed-in User. Permission checks on
 * the session return false until a User is set. AutoAuthenticate gets a user from
 * LocalWorkController and stores it in that session only when one is returned.
 */
using DataWriterLib;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DataWriterUILib
{
    public static class TreeNodeExtension
    {
        /// <summary>
        /// Removes the node and reinserts it one index earlier; a node already at index 0 stays
        /// put. A node with no parent that is not among a TreeView's root nodes is left unchanged.
        /// </summary>
        public static void MoveUp(this TreeNode node)
        {
            TreeNode parent = node.Parent;
            TreeView tv = node.TreeView;
            if (parent != null) //not top level
            {
                int pos = parent.Nodes.IndexOf(node);
                if (pos > 0)
                {
                    parent.Nodes.RemoveAt(pos);
                    // Removal comes first, so pos - 1 is the slot just before the old place: a
                    // node at index 2 is removed and reinserted at 1.
                    parent.Nodes.Insert(pos - 1, node);
                }
            }
            else if (tv != null && tv.Nodes.Contains(node)) //top level 
            {
                int pos = tv.Nodes.IndexOf(node);
                if (pos > 0)
                {
                    tv.Nodes.RemoveAt(pos);
                    tv.Nodes.Insert(pos - 1, node);
                }
            }
        }

        public static void MoveDown(this TreeNode node)
        {
            TreeNode parent = node.Parent;
            TreeView tv = node.TreeView;
            if (parent != null) //not top level
            {
                int pos = parent.Nodes.IndexOf(node);
                // The last node (pos == Count - 1) is not moved. After removal, the next sibling
                // shifts into pos, so inserting at pos + 1 puts the node just after it.
                if (pos < parent.Nodes.Count - 1)
                {
                    parent.Nodes.RemoveAt(pos);
                    parent.Nodes.Insert(pos + 1, node);
                }
            }
            else if (tv != null && tv.Nodes.Contains(node)) //top level 
            {
                int pos = tv.Nodes.IndexOf(node);
                if (pos < tv.Nodes.Count - 1)
                {
                    tv.Nodes.RemoveAt(pos);
                    tv.Nodes.Insert(pos + 1, node);
                }

            }
        }
    }

    public class UISession {
        /// <summary>
        /// Created on first use by GetSingleton; the protected constructor means code outside
        /// subclasses can only reach the session through that method.
        /// </summary>
        private static UISession instance;
        protected UISession() { }
        public User User { get; set; }
        public bool CanControlRecords()
        {
            return User != null && User.CanControlRecords(null);
        }

        public bool CanControlTasks() {
            return User != null && User.CanControlTasks(null);
        }

        public bool CanAdministrate() {
            return User != null && User.CanAdministrate(null);
        }

        public static UISession GetSingleton() {
            if (instance == null){
                instance = new UISession();
            }
            return instance;
        }

        // This method return true if the auto authentication was succesful and it's populated the user in the UI Session
        public static bool AutoAuthenticate()
        {
            User authenticatedUser = DataWriterLib.Process.LocalWorkController.AutoAuthenticate(false);
            // A null result leaves any User already stored in the session in place.
            if (authenticatedUser != null)
            {
                GetSingleton().User = authenticatedUser;
            }
            return authenticatedUser != null;
        }
    }
}
