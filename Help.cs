/*
 * A help tool window that reads an ini-style file through Settings and lists its sections as
 * top-level tree nodes, with each section's keys (heads) as child nodes. On load it fills the
 * visible tree and a hidden parallel tree in which each head node holds its string value as a
 * single child. Clicking a head finds its twin in the hidden tree and shows that value in the
 * read-only text box, with literal \r\n sequences turned into real line breaks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tube_Downloader
{
    public class Help : Form
    {
        private String helpFile;
        private String fileNotFoundMessage;
        TreeView helpTree;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Help));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(150, 276);
            this.treeView1.TabIndex = 0;
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Info;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(334, 276);
            this.textBox1.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.textBox1);
            this.splitContainer1.Size = new System.Drawing.Size(492, 276);
            this.splitContainer1.SplitterDistance = 150;
            this.splitContainer1.SplitterWidth = 8;
            this.splitContainer1.TabIndex = 2;
            // 
            // Help
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 276);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Help";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Help";
            this.Load += new System.EventHandler(this.Help_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.SplitContainer splitContainer1;

        public Help(String helpFile, String fileNotFoundMessage)
        {
            InitializeComponent();
            this.helpFile = helpFile;
            this.fileNotFoundMessage = fileNotFoundMessage;
        }

        private void Help_Load(object sender, EventArgs e)
        {
            treeView1.Nodes.Clear();

            // An empty helpFile shows only fileNotFoundMessage. A file with no readable sections
            // leaves the tree empty.
            if (helpFile.Length > 0)
            {
                // read all Sections from ini file
                String[] sections = Settings.ReadSectionsArray(helpFile);
                // A null result leaves helpTree null, so clicks in the tree then do nothing.
                if (sections != null)
                {
                    // helpTree is a hidden copy of the tree that also holds each topic's text as a
                    // child node, so treeView1 shows only sections and heads.
                    helpTree = new TreeView();

                    // values in sections 
                    foreach (String section in sections)
                    {
                        treeView1.Nodes.Add(section, section);
                        helpTree.Nodes.Add(section, section);

                        String[] heads = Settings.ReadSectionArray(helpFile, section);

                        foreach (String head in heads)
                        {
                            // Nodes[section] looks the node up by key, which is the section name
                            // given to Add just above; if two sections share a name, it returns
                            // the first.
                            treeView1.Nodes[section].Nodes.Add(head, head);
                            helpTree.Nodes[section].Nodes.Add(head, head);
                            // The value becomes the head's only child and is read back later as
                            // tn.Nodes[0]; a missing value is stored as an empty string.
                            helpTree.Nodes[section].Nodes[head].Nodes.Add(Settings.ReadString(helpFile, section, head, ""));
                        }
                    }
                }
            }
            else
            {
                // if help doesn't exist
                treeView1.Nodes.Add(fileNotFoundMessage);
            }


            // HideSelection is false, so this highlights the first node even before the tree has
            // focus.
            if (treeView1.Nodes.Count > 0)
                treeView1.SelectedNode = treeView1.Nodes[0];
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // helpTree stays null when helpFile was empty, so clicking the not-found message node
            // does nothing.
            if (helpTree != null)
            {
                textBox1.Clear();
                // Only heads show text. Clicking a section, even one with no heads, just clears
                // the box.
                if (e.Node.Nodes.Count == 0 && e.Node.Parent != null)
                {
                    // Find matches by node key, so a head that appears in several sections is
                    // found in each. The parent check keeps the one in the clicked section.
                    TreeNode[] find = helpTree.Nodes.Find(e.Node.Text, true);
                    foreach (TreeNode tn in find)
                    {
                        // Parents are compared by text, not by identity; if several matches pass,
                        // the last one sets the text.
                        if (tn.Parent.Text == e.Node.Parent.Text)
                            textBox1.Text = tn.Nodes[0].Text.Replace(@"\r\n", Environment.NewLine);
                    }
                }
            }
        }
    }
}
