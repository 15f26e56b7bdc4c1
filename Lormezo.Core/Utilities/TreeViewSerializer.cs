/*
 * Saves a WinForms TreeView to a SOAP file and reads such a file back, either into a TreeView or
 * into an ITree of TermEntry items. Saving flattens the tree in pre-order into an ArrayList of
 * Hashtables, one per node, each holding the node's text, tag, full path, image indexes and fore
 * colour. Both loaders deserialize that list through KnownTypesBinder and rebuild the hierarchy
 * from each record's FullPath. They look for the parent among nodes already added, which works
 * because pre-order puts every parent before its children. The public methods return 0 on success,
 * -1 after a SerializationException (reported in a message box) and -2 when the file does not
 * exist.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;

using Lormezo.Core;
using Lormezo.Core.Generic;

namespace Lormezo.Core.Utilities {

    public class TreeViewSerializer {

        /// <summary>
        /// Returns 0 when written and -1 if the formatter throws a SerializationException.
        /// FileMode.Create truncates the file before serializing, so its previous contents are gone
        /// even when -1 is returned.
        /// </summary>
        public static  int  SaveTree(TreeView tree,string filename)
        {
            ArrayList al=new ArrayList();
            foreach (TreeNode tn in tree.Nodes)
                saveNode(tn,al);

            Stream s=File.Open(filename,FileMode.Create);
            SoapFormatter ssSerializer = new SoapFormatter();
            try {
                ssSerializer.Serialize(s,al);
            } catch(SerializationException exp) {
                 s.Close();
                 MessageBox.Show(string.Format("Serialization failed : {0}",exp.Message));
                 return -1;
            }
            s.Close();
            return 0;

        }

        /// <summary>
        /// Adds the node's record before recursing into its children, so the list is in pre-order;
        /// for A with child B the list is A then B, which lets the loaders find each parent already
        /// built.
        /// </summary>
        private static void saveNode(TreeNode tn,ArrayList al)
        {
            Hashtable hashNode=new Hashtable();

            hashNode.Add("Tag",tn.Tag);
            hashNode.Add("Text",tn.Text);
            // FullPath is built with the tree's PathSeparator and is the only link to the parent;
            // the loaders split it to place the node.
            hashNode.Add("FullPath",tn.FullPath);
            hashNode.Add("SelectedImageIndex",tn.SelectedImageIndex);
            hashNode.Add("ImageIndex",tn.ImageIndex);
            hashNode.Add("ForeColor",tn.ForeColor);
            al.Add(hashNode);

            foreach (TreeNode etn in tn.Nodes)
            {
                saveNode(etn,al);
            }
        }
  
        /// <summary>
        /// Adds the rebuilt nodes to the tree's existing nodes without clearing them; returns -2
        /// when the file is missing.
        /// </summary>
        public static  int  LoadTree(TreeView tree,string filename)
        {
            if (File.Exists(filename) == true)
            {
                Stream loadStream=File.Open(filename,FileMode.Open);
                SoapFormatter ssSerializer=new SoapFormatter { Binder = new Serialization.KnownTypesBinder() };

                Object obj=null;
	
                try
                {
                    obj=ssSerializer.Deserialize(loadStream);
                }
                catch(SerializationException exp)
                {
                    loadStream.Close();
                    MessageBox.Show(string.Format("De-Serialization failed : {0}",exp.Message));
                    return -1;
                }

                loadStream.Close();

                ArrayList terms=obj as ArrayList;
                foreach (Object term in terms)
                {
                    Hashtable hashTerm=term as Hashtable;
                    TreeNode node=new TreeNode(hashTerm["Text"].ToString());

                    node.Tag=hashTerm["Tag"];
                    node.ImageIndex=Convert.ToInt32(hashTerm["ImageIndex"].ToString());
                    node.SelectedImageIndex=Convert.ToInt32(hashTerm["SelectedImageIndex"].ToString());

                    // A missing key makes the Hashtable return null, which cannot be unboxed to
                    // Color, so presence is checked first.
                    if (hashTerm.ContainsKey("ForeColor"))
                        node.ForeColor=(System.Drawing.Color)hashTerm["ForeColor"];

                    string fullPath=hashTerm["FullPath"].ToString();
                    // Example: with separator \ a FullPath of A\B\C gives parts A, B, C; the node
                    // is C and its parent is sought by the path A\B.
                    string[] parts=fullPath.Split(tree.PathSeparator.ToCharArray());

                    if (parts.Length > 1)
                    {
                        TreeNode parentNode=null;
                        TreeNodeCollection nodes=tree.Nodes;
                        searchNode(parts,ref parentNode,nodes);

                        // If no node has the parent's path, the record is dropped rather than
                        // added at the top level.
                        if (parentNode != null)
                            parentNode.Nodes.Add(node);
                    }
                    else
                        tree.Nodes.Add(node);
                }  
                return 0;
            }
            return -2;
        }

        /// <summary>
        /// Depth-first search for the first node whose FullPath equals all parts but the last;
        /// parentNode stays null when none matches, and the check after recursion ends the outer
        /// loops once a deeper level has found it.
        /// </summary>
        private static void searchNode(string[] parts,ref TreeNode parentNode,TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.FullPath.Equals(string.Join(node.TreeView.PathSeparator,parts,0,parts.Length-1)))
                {
                    parentNode=node;
                    break;
                }
                searchNode(parts,ref parentNode,node.Nodes);
                if (parentNode != null)
                    break;
            }
        }

        public static int LoadITree(ITree<TermEntry> tree,string filename,DomainController domainController) {
            if (File.Exists(filename) == true)
            {
                Stream loadStream=File.Open(filename,FileMode.Open);
                SoapFormatter ssSerializer=new SoapFormatter { Binder = new Serialization.KnownTypesBinder() };

                object obj=null;
	
                try {
                    obj=ssSerializer.Deserialize(loadStream);
                }
                catch(SerializationException exp) {
                    loadStream.Close();
                    MessageBox.Show(string.Format("De-Serialization failed : {0}",exp.Message));
                    return -1;
                }

                loadStream.Close();

                ArrayList terms = obj as ArrayList;
                foreach (Object term in terms)
                {
                    Hashtable hashTerm=term as Hashtable;
                    string fullPath=hashTerm["FullPath"].ToString();
                    // Unlike LoadTree, the separator is fixed to a backslash instead of the
                    // TreeView's PathSeparator.
                    string[] parts=fullPath.Split(new Char[] { '\\' });
                    // Single-part records, the saved tree's top-level nodes, are skipped; their
                    // children are attached under the outline's root instead.
                    if (parts.Length >1) {
                        string title = hashTerm["Text"].ToString();
                        // The id is looked up from the node text through the domain controller;
                        // title and lookup use the same text.
                        string id = domainController.GetTermIdForName(hashTerm["Text"].ToString());
                        Color c = Color.Empty;
                        if (hashTerm.ContainsKey("ForeColor"))
                            c = (System.Drawing.Color)hashTerm["ForeColor"];

                        // The colour is kept as the name of its KnownColor.
                        TermEntry entry = new TermEntry(id,title,c.ToKnownColor().ToString());
                            INode<TermEntry> parentNode=null;
                        searchINode(parts,ref parentNode,tree.Root.DirectChildren.Nodes);
                        if (parentNode != null) {
                            parentNode.AddChild(entry);
                        }
                        else {
                            // An entry whose parent title path is not found goes directly under
                            // the root.
                            tree.Root.AddChild(entry);
                        }
                    }
                }
                return 0;

            }
            return -2;
        }

        private static void searchINode(string[] parts,ref INode<TermEntry> parentNode,IEnumerableCollection<INode<TermEntry>> nodes) {
            searchINodePath(parts,new ArrayList(),ref parentNode,nodes);
        }

        /// <summary>
        /// Depth-first walk where ancestors holds the titles from the outline's top level down to
        /// the current node's parent; each title is pushed before descending and popped after, so
        /// siblings see the same list, and the first match wins.
        /// </summary>
        private static void searchINodePath(string[] parts,ArrayList ancestors,ref INode<TermEntry> parentNode,IEnumerableCollection<INode<TermEntry>> nodes) {
            foreach(INode<TermEntry> node in nodes) {
                if (iPathMatches(parts,ancestors,node.Data.Title)) {
                    parentNode=node;
                    return;
                }
                ancestors.Add(node.Data.Title);
                searchINodePath(parts,ancestors,ref parentNode,node.DirectChildren.Nodes);
                ancestors.RemoveAt(ancestors.Count-1);
                if (parentNode != null)
                    return;
            }
        }

        private static bool iPathMatches(string[] parts,ArrayList ancestors,string title) {
            // parts[0] is the saved tree's root, which the outline has no node for.
            int last=parts.Length-2;
            // Example: parts Root, A, B, C describe C under B under A; last is 2, so a node titled
            // B matches only when ancestors is exactly A. With parts Root, A, last is 0 and
            // ancestors would need a count of -1, so nothing matches and the entry goes to the
            // root.
            if (ancestors.Count != last-1 || !title.Equals(parts[last]))
                return false;
            for (int i=0; i<ancestors.Count; i++) {
                if (!ancestors[i].Equals(parts[i+1]))
                    return false;
            }
            return true;
        }
    }
}
