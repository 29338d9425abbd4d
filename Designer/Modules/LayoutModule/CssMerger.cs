/*
 * Merges two CSS definitions, a parent one and an own one, into a single TreeView of levels and
 * style elements. The constructor runs both texts through CSSParser and loads each result as an
 * XML document. ParseAndShowCSSXmlElements first builds the tree from the parent's
 * css/levels/level nodes and then adds the own definition's nodes. The shared elements table,
 * keyed by lowercased "stylename:elementname", decides what the own definition may add: any key
 * the parent already registered is skipped. New own elements are placed under the tree node whose
 * level path matches theirs, by case-insensitive node text, and the path is created when none
 * matches.
 */
using System;
using System.Collections.Generic;
using Quaretix.InShop.Designer.DesignerUtilities;
using System.Xml;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
    class CssMerger
    {
        string ownxml = string.Empty;
        string parentxml = string.Empty;

        XmlDocument owndefinition = null;
        XmlDocument parentdefinition = null;

        /// <summary>
        /// Maps "stylename:elementname" keys, lowercased, to their CssXmlElement; it is filled by
        /// the parent pass and then read and extended by the own pass.
        /// </summary>
        System.Collections.Hashtable elements = new System.Collections.Hashtable();

        internal CssMerger(string Ownxml, string Parentxml) 
        {
            ownxml = Ownxml;
            parentxml = Parentxml;

            Quaretix.InShop.Designer.DesignerUtilities.CSSParser p = new Quaretix.InShop.Designer.DesignerUtilities.CSSParser();
            // One parser serves both texts; ConfigXMLInnerText is read after each InnerText
            // assignment, before the next text is set.
            p.InnerText = ownxml;

            owndefinition = new XmlDocument();
            owndefinition.LoadXml(p.ConfigXMLInnerText);

            p.InnerText = parentxml;
           
            parentdefinition = new XmlDocument();
            parentdefinition.LoadXml(p.ConfigXMLInnerText);
            
        }

        public void ParseAndShowCSSXmlElements(TreeView tvLevels, int selIndexVis)
        {
            // BeginUpdate and EndUpdate wrap the rebuild so the view does not redraw for each
            // added node, and the finally block restores drawing even if the parsing throws.
            tvLevels.BeginUpdate();
            try
            {
                tvLevels.Nodes.Clear();

                // The parent pass must run first, because the own pass skips keys the parent
                // registered and attaches its nodes to the tree the parent built.
                ProcessParentLevel(parentdefinition.SelectNodes("css/levels/level"), null, tvLevels, selIndexVis);

                ProcessChildLevel(owndefinition.SelectNodes("css/levels/level"), null, tvLevels, selIndexVis);

                if (tvLevels.Nodes.Count > 0) tvLevels.SelectedNode = tvLevels.Nodes[0];
            }
            finally
            {
                tvLevels.EndUpdate();
            }
        }

        /// <summary>
        /// Returns the tree node matching the full level path of ParentNode, adding the missing
        /// part of that path to the view first.
        /// </summary>
        private TreeNode FindLevelNode(TreeNode ParentNode, TreeView View)
        {
            List<TreeNode> parents = new List<TreeNode>();

            parents.Add(ParentNode);

            FillParentTreeList(parents, ParentNode);

            return AppendPath(parents, View);
        }

        /// <summary>
        /// Returns the tree node matching the full level path of ParentNode, or null when any step
        /// of that path is missing from the view.
        /// </summary>
        private TreeNode FindParentNode(TreeNode ParentNode, TreeView View)
        {
            List<TreeNode> parents = new List<TreeNode>();

            parents.Add(ParentNode);

            FillParentTreeList(parents, ParentNode);

            return ComparePath(parents, View);
        }

        private TreeNode FindRootNode(TreeNode ParentNode, TreeView View)
        {
            List<TreeNode> parents = new List<TreeNode>();

            parents.Add(ParentNode);

            FillParentTreeList(parents, ParentNode);

            // FillParentTreeList appends ancestors nearest first, so the last entry is the topmost
            // one.
            return parents[parents.Count - 1];

        }

        private TreeNode ComparePath(List<TreeNode> parents, TreeView view)
        {
            TreeNodeCollection nodes = view.Nodes;
            TreeNode node = null;
            // The list runs from the node up to the root, so it is walked backwards. For [Links,
            // Body], "Body" is looked up among the view's root nodes and then "Links" among the
            // children of Body.
            for (int i = parents.Count - 1; i >= 0; i--)
            {
                node = FindNode(parents[i].Text, nodes);

                // A missing step ends the walk with node still null, so a partial match returns
                // null rather than the deepest match.
                if (node == null) break;

                nodes = node.Nodes;
            }

            return node;
        }

        private TreeNode AppendPath(List<TreeNode> parents, TreeView view)
        {
            TreeNodeCollection nodes = view.Nodes;
            TreeNode node = null;
            TreeNodeCollection nodeCollection = view.Nodes;
            for (int i = parents.Count - 1; i >= 0; i--)
            {
                node = FindNode(parents[i].Text, nodes);

                // At the first missing step, the unmatched node itself is attached to the current
                // collection, and its descendants go with it. The result is parents[0], which is
                // now in the tree through that attached node.
                if (node == null) 
                {
                    nodeCollection.Add(parents[i]);
                    return parents[0];
                }

                // Both cursors move down together, so a later miss is added under the node just
                // matched.
                nodes = nodeCollection = node.Nodes;
            }
            return node;
        }

        private TreeNode FindNode(string name, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
                if (node.Text.ToLower() == name.ToLower()) return node;

            return null;
        }


        /// <summary>
        /// Ancestors are added by recursion in order parent, grandparent and so on; the node itself
        /// must already be in the list.
        /// </summary>
        private void FillParentTreeList(List<TreeNode> parents, TreeNode node)
        {
            if (node.Parent != null)
            { 
                parents.Add(node.Parent);
                FillParentTreeList(parents, node.Parent);
            }
        }

        /// <summary>
        /// Builds own-definition levels depth first. Elements are placed into the tree through
        /// FindParentNode or FindLevelNode rather than the level node, and a level node is attached
        /// to parentNode only when it ends with children.
        /// </summary>
        private void ProcessChildLevel(XmlNodeList levels, TreeNode parentNode, TreeView view, int selIndexVis)
        {
            System.Drawing.Font specialFont = null;
            foreach (XmlNode xnode in levels)
            {
                CssXmlElement xml = new CssXmlElement();
                xml.IsLevel = true;
                if (xnode.Attributes["name"] != null) xml.Name = xnode.Attributes["name"].Value.ToString();
                if (xnode.Attributes["description"] != null) xml.Description = xnode.Attributes["description"].Value.ToString();

                // vlozit do stromu
                TreeNode tnode = new TreeNode(xml.Name);
                tnode.Tag = xml;
                // Image index 3 marks level nodes and 4 marks element nodes, in both passes.
                tnode.SelectedImageIndex = tnode.ImageIndex = 3;

                // nahrat elementy
                XmlNodeList elms = xnode.SelectNodes("elements/element");

                foreach (XmlNode xnodeInner in elms)
                {
                    bool addNode = false;
                    xml = new CssXmlElement();
                    xml.IsLevel = false;
                    // An element must carry the name, description, stylename and elementname
                    // attributes; reading Value from a missing one throws.
                    xml.Name = xnodeInner.Attributes["name"].Value.ToString();
                    xml.Description = xnodeInner.Attributes["description"].Value.ToString();
                    xml.StyleName = xnodeInner.Attributes["stylename"].Value.ToString();
                    xml.ElementName = xnodeInner.Attributes["elementname"].Value.ToString();

                    string key = xml.StyleName.ToLower() + ":" + xml.ElementName.ToLower(); 

                    // A key the parent pass already holds, or an earlier own element holds, is
                    // skipped entirely; no properties are read and no node is made for it.
                    if (!elements.ContainsKey(key))
                    {
                        elements.Add(xml.StyleName.ToLower() + ":" + xml.ElementName.ToLower(), xml);

                        if (xnodeInner.Attributes["defaultvalue"] != null) xml.DefaultValue = xnodeInner.Attributes["defaultvalue"].Value.ToString();
                        if (xnodeInner.Attributes["mode"] != null) xml.Mode = xnodeInner.Attributes["mode"].Value.ToString();
                        if (xnodeInner.Attributes["allowedvalues"] != null) xml.AllowedValues = xnodeInner.Attributes["allowedvalues"].Value.ToString().Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (xnodeInner.Attributes["autoenabled"] != null) { string val = xnodeInner.Attributes["autoenabled"].Value.ToString().ToLower(); xml.AutoEnabled = (val == "1" || val == "true"); }

                        // A selIndexVis of 1 shows every element. Any other value shows only
                        // elements whose mode attribute is "1", so an element without mode is
                        // hidden.
                        switch (selIndexVis)
                        {
                            case 1:
                                addNode = true;
                                break;
                            default:
                                if (xml.Mode == "1") addNode = true;
                                break;
                        }


                        if (xnodeInner.Attributes["stylenamechain"] != null)
                        {
                            string stylenamechain = xnodeInner.Attributes["stylenamechain"].Value.ToString();
                            if (stylenamechain != null && stylenamechain != string.Empty)
                            {
                                // The chain is split on commas only and each part is trimmed, so
                                // "a, b" gives "a" and "b".
                                string[] chain = stylenamechain.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string s in chain) xml.NamesChain.Add(s.Trim());
                            }
                        }

                        if (addNode)
                        {
                            TreeNode elemNode = new TreeNode(xml.Name);
                            elemNode.Tag = xml;
                            // One regular-style font, built from the view's font, is made per call
                            // and shared by all element nodes.
                            if (specialFont == null) specialFont = new System.Drawing.Font(view.Font, System.Drawing.FontStyle.Regular);
                            elemNode.NodeFont = specialFont;
                            elemNode.SelectedImageIndex = elemNode.ImageIndex = 4;
                            

                            // The level's path is tried against the tree as it stands; when no
                            // match is found, FindLevelNode adds the path and returns the node
                            // under which the element goes.
                            TreeNode parent = FindParentNode(tnode, view);
                            if (parent != null)
                                parent.Nodes.Add(elemNode);
                            else
                            {
                                parent = FindLevelNode(tnode, view);
                                parent.Nodes.Add(elemNode);
                            }
                        }
                    }


                }

                XmlNodeList levls = xnode.SelectNodes("levels/level");

                // Nested levels get this level node as their parentNode and are processed before
                // this level's own child check.
                ProcessChildLevel(levls, tnode, view, selIndexVis);

                if (tnode.Nodes.Count > 0)
                { 
                    if (parentNode != null) parentNode.Nodes.Add(tnode);
                }
            }
           
            
        }

        /// <summary>
        /// Builds the parent definition's levels depth first, each element directly under its own
        /// level node. A level is kept only when it has children, nested under parentNode or, at
        /// the top, added to the view.
        /// </summary>
        private void ProcessParentLevel(XmlNodeList levels, TreeNode parentNode, TreeView view, int selIndexVis)
        {
            System.Drawing.Font specialFont = null;

            foreach (XmlNode xnode in levels)
            {
                CssXmlElement xml = new CssXmlElement();
                xml.IsLevel = true;
                if (xnode.Attributes["name"] != null) xml.Name = xnode.Attributes["name"].Value.ToString();
                if (xnode.Attributes["description"] != null) xml.Description = xnode.Attributes["description"].Value.ToString();

                // vlozit do stromu
                TreeNode tnode = new TreeNode(xml.Name);
                tnode.Tag = xml;
                tnode.SelectedImageIndex = tnode.ImageIndex = 3;

                // nahrat elementy
                XmlNodeList elms = xnode.SelectNodes("elements/element");

                foreach (XmlNode xnodeInner in elms)
                {
                    bool addNode = false;
                    xml = new CssXmlElement();
                    xml.IsLevel = false;
                    xml.Name = xnodeInner.Attributes["name"].Value.ToString();
                    xml.Description = xnodeInner.Attributes["description"].Value.ToString();
                    xml.StyleName =  xnodeInner.Attributes["stylename"].Value.ToString();
                    xml.ElementName = xnodeInner.Attributes["elementname"].Value.ToString();
                    // Every parent element is registered whether or not it is shown, and
                    // Hashtable.Add throws on a duplicate, so keys must be unique within the
                    // parent definition.
                    elements.Add(xml.StyleName.ToLower() + ":" + xml.ElementName.ToLower(), xml);

                    if (xnodeInner.Attributes["defaultvalue"] != null) xml.DefaultValue = xnodeInner.Attributes["defaultvalue"].Value.ToString();
                    if (xnodeInner.Attributes["mode"] != null) xml.Mode = xnodeInner.Attributes["mode"].Value.ToString();
                    if (xnodeInner.Attributes["allowedvalues"] != null) xml.AllowedValues = xnodeInner.Attributes["allowedvalues"].Value.ToString().Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (xnodeInner.Attributes["autoenabled"] != null) { string val = xnodeInner.Attributes["autoenabled"].Value.ToString().ToLower(); xml.AutoEnabled = (val == "1" || val == "true"); }

                    switch (selIndexVis)
                    {
                        case 1:
                            addNode = true;
                            break;
                        default:
                            if (xml.Mode == "1") addNode = true;
                            break;
                    }
                   

                    if (xnodeInner.Attributes["stylenamechain"] != null) 
                    {
                        string stylenamechain = xnodeInner.Attributes["stylenamechain"].Value.ToString();
                        if (stylenamechain != null && stylenamechain != string.Empty)
                        {
                            string[] chain = stylenamechain.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string s in chain) xml.NamesChain.Add(s.Trim());
                        }
                    }
                   
                    if (addNode)
                    {
                        TreeNode elemNode = new TreeNode(xml.Name);
                        elemNode.Tag = xml;
                        if (specialFont == null) specialFont = new System.Drawing.Font(view.Font, System.Drawing.FontStyle.Regular);
                        elemNode.NodeFont = specialFont;
                        elemNode.SelectedImageIndex = elemNode.ImageIndex = 4;
                        tnode.Nodes.Add(elemNode);
                    }
                    

                }

                XmlNodeList levls = xnode.SelectNodes("levels/level");

                // Nested levels are built before the count below is checked, so a level holding
                // only non-empty sublevels still counts as non-empty.
                ProcessParentLevel(levls, tnode, view, selIndexVis);

                if (tnode.Nodes.Count > 0)
                {
                    if (parentNode != null) parentNode.Nodes.Add(tnode);
                    else view.Nodes.Add(tnode);
                }
            }
            
        }
    }
}
