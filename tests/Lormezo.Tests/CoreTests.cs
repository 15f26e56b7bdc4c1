/*
 * Exercises DomainController and the generic tree on domain folders built in the temp directory.
 * NewDomain XML-serializes a DomainArticle to index.lex, and Open reads it back and either loads
 * outline.lcf or starts a new outline when that file is missing. Save has to call both
 * UpdateDomain and SaveOutline for a reopened domain to see both the terms and the structure. The
 * tests cover creating, renaming, deleting and moving terms, the rules for term titles, converting
 * legacy files, storing references and refusing a licence, and each one checks both the in-memory
 * state and the files the controller writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lormezo.Core;
using Lormezo.Core.Generic;
using Lormezo.Core.Utilities;
using Xunit;

namespace Lormezo.Tests
{
	public class CoreTests
	{
		// What NewDomainWizard writes and MainForm.InitDomain reads back.
		static DomainController NewDomain(string title)
		{
			// A GUID in the folder name keeps each test's domain separate.
			string dir = Path.Combine(Path.GetTempPath(), "lormezo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			DomainArticle domain = new DomainArticle { Title = title, CreateDate = DateTime.Now, CreateUser = "test" };
			using (Stream s = File.Open(Path.Combine(dir, "index.lex"), FileMode.Create))
				new XmlSerializer(typeof(DomainArticle)).Serialize(s, domain);
			return Open(dir);
		}

		static DomainController Open(string dir)
		{
			DomainArticle domain;
			using (Stream s = File.OpenRead(Path.Combine(dir, "index.lex")))
				domain = (DomainArticle)new XmlSerializer(typeof(DomainArticle)).Deserialize(s);
			DomainController dc = new DomainController(domain, dir);
			string outline = Path.Combine(dir, "outline.lcf");
			// A brand-new domain has no outline.lcf yet, so it gets an empty outline from
			// InitOutline.
			if (File.Exists(outline))
				dc.OpenGenericOutline(outline);
			else
				dc.InitOutline();
			return dc;
		}

		static void Save(DomainController dc)
		{
			// UpdateDomain gets the unchanged title, so it only rewrites the domain file. The
			// outline is saved on its own in the next line.
			dc.UpdateDomain(dc.Domain.Title);
			dc.SaveOutline(Path.Combine(dc.BaseDirectory, "outline.lcf"));
		}

		static INode<TermEntry> Node(DomainController dc, string id)
		{
			// AllChildren walks the whole tree, and First throws when no node has the id, so this
			// helper is only called for ids that must exist.
			return dc.Outline.Root.AllChildren.Nodes.First(n => n.Data.Id == id);
		}

		[Fact]
		public void TermsAndOutlineSurviveSaveAndReopen()
		{
			DomainController dc = NewDomain("Seefahrt");
			// A null parent puts Hafen at the top of the outline. Passing hafen as parent makes
			// Kran its child, both in the outline and in the articles' Parents and Children lists.
			string hafen = dc.AddEmptyTerm("Hafen", null, false);
			string kran = dc.AddEmptyTerm("Kran", hafen, false);
			Save(dc);

			DomainController re = Open(dc.BaseDirectory);
			Assert.Equal("Seefahrt", re.Domain.Title);
			// The order of Terms is not guaranteed here, so the titles are sorted before
			// comparing.
			Assert.Equal(new[] { "Hafen", "Kran" }, re.Domain.Terms.Select(t => t.Title).OrderBy(t => t));
			Assert.Equal("Kran", re.GetTermArticleById(kran).Title);
			Assert.Contains(hafen, re.GetTermArticleById(kran).Parents.Cast<string>());
			Assert.Contains(kran, re.GetTermArticleById(hafen).Children.Cast<string>());
			INode<TermEntry> top = Assert.Single(re.Outline.Root.DirectChildren.Nodes);
			Assert.Equal(hafen, top.Data.Id);
			Assert.Equal(kran, Assert.Single(top.DirectChildren.Nodes).Data.Id);
			// The footer for Hafen must list its child Kran under the "Unterbegriffe" heading.
			string footer = HTMLRenderer.GetHtmlFooterForTerm(hafen, re, false);
			Assert.Contains("<h2>Unterbegriffe</h2>", footer);
			Assert.Contains("Kran", footer);
		}

		[Fact]
		public void RenameAndDeleteFollowOutlineAndFiles()
		{
			DomainController dc = NewDomain("D");
			string a = dc.AddEmptyTerm("Anker", null, false);
			string b = dc.AddEmptyTerm("Boje", a, false);
			File.WriteAllText(Path.Combine(dc.BaseDirectory, a + ".html"), "<p>Siehe <a href=\"term://" + b + "\">Boje</a>.</p>");

			// A rename must reach the term name, the outline node and the h1 heading of the term's
			// regenerated page.
			dc.RenameTerm(b, "Tonne");
			Assert.Equal("Tonne", dc.GetTermNameById(b));
			Assert.Equal("Tonne", Node(dc, b).Data.Title);
			Assert.Contains("<h1>Tonne</h1>", File.ReadAllText(Path.Combine(dc.BaseDirectory, b + ".html")));
			// After the rename the old title is free to use again.
			Assert.True(dc.IsLegalTermTitle("Boje"));

			// Deleting removes the term entry, its outline node, its .lml and .html files and the
			// parent's child link. It also unwraps links to the term, so Anker's page becomes
			// "<p>Siehe Boje.</p>".
			dc.DeleteTerm(b, false, null, false);
			Assert.Null(dc.GetTermEntryForId(b));
			Assert.DoesNotContain(dc.Outline.Root.AllChildren.Nodes, n => n.Data.Id == b);
			Assert.False(File.Exists(Path.Combine(dc.BaseDirectory, b + ".lml")));
			Assert.False(File.Exists(Path.Combine(dc.BaseDirectory, b + ".html")));
			Assert.Empty(dc.GetTermArticleById(a).Children);
			Assert.Equal("<p>Siehe Boje.</p>", File.ReadAllText(Path.Combine(dc.BaseDirectory, a + ".html")));
		}

		[Fact]
		public void TermsMoveInTheOutline()
		{
			DomainController dc = NewDomain("D");
			string a = dc.AddEmptyTerm("A", null, false);
			string b = dc.AddEmptyTerm("B", null, false);

			// MoveTermToChild(b, null, a) takes b from the root (old parent null) and puts it
			// under a. MoveTermToParent(b, a, null) undoes this and clears both link lists.
			dc.MoveTermToChild(b, null, a);
			Assert.Equal(a, Node(dc, b).Parent.Data.Id);
			Assert.Equal(new[] { a }, dc.GetTermArticleById(b).Parents.Cast<string>());

			dc.MoveTermToParent(b, a, null);
			Assert.True(Node(dc, b).Parent.IsRoot);
			Assert.Empty(dc.GetTermArticleById(b).Parents);
			Assert.Empty(dc.GetTermArticleById(a).Children);

			INode<TermEntry> nb = Node(dc, b);
			// MoveToPrevious and MoveToNext work on the node itself and swap it with its sibling:
			// the root order goes from [a, b] to [b, a] and back.
			nb.MoveToPrevious();
			Assert.Equal(new[] { b, a }, dc.Outline.Root.DirectChildren.Values.Select(t => t.Id));
			nb.MoveToNext();
			Assert.Equal(new[] { a, b }, dc.Outline.Root.DirectChildren.Values.Select(t => t.Id));

			// Once X is added, b is moved under a and then moved up with X as the third argument.
			// b must end up under X, and Single checks that b appears in the tree only once.
			string x = dc.AddEmptyTerm("X", null, false);
			dc.MoveTermToChild(b, null, a);
			dc.MoveTermToParent(b, a, x);
			Assert.Equal(x, Assert.Single(dc.Outline.Root.AllChildren.Nodes, n => n.Data.Id == b).Parent.Data.Id);
		}

		[Fact]
		public void OldXmlOutlineKeepsEachTermUnderItsOwnParent()
		{
			// An old-style outline.xml is built from a TreeView in which the title A appears
			// twice: under the root with child B, and under X with child C.
			TreeView view = new TreeView();
			TreeNode root = view.Nodes.Add("D");
			root.Nodes.Add("A").Nodes.Add("B");
			root.Nodes.Add("X").Nodes.Add("A").Nodes.Add("C");
			DomainController dc = NewDomain("D");
			string file = Path.Combine(dc.BaseDirectory, "outline.xml");
			TreeViewSerializer.SaveTree(view, file);

			// InitOutline gives a fresh outline before LoadITree fills it from the XML file.
			dc.InitOutline();
			TreeViewSerializer.LoadITree(dc.Outline, file, dc);

			// The root keeps A and X. The first A keeps only B and the A under X keeps only C, so
			// the repeated title does not merge the two subtrees.
			Assert.Equal(new[] { "A", "X" }, dc.Outline.Root.DirectChildren.Values.Select(t => t.Title));
			INode<TermEntry> a = dc.Outline.Root.DirectChildren.Nodes.First();
			Assert.Equal(new[] { "B" }, a.DirectChildren.Values.Select(t => t.Title));
			INode<TermEntry> xa = Assert.Single(dc.Outline.Root.DirectChildren.Nodes.Last().DirectChildren.Nodes);
			Assert.Equal(new[] { "C" }, xa.DirectChildren.Values.Select(t => t.Title));
		}

		[Fact]
		public void TreeRefusesImpossibleMoves()
		{
			// first has no previous sibling to move under and is already at the top level. second
			// is the last sibling. child is an only child. So every one of these moves is refused,
			// and calling it throws InvalidOperationException.
			ITree<string> tree = NodeTree<string>.NewTree();
			INode<string> first = tree.AddChild("first");
			INode<string> second = tree.AddChild("second");
			INode<string> child = second.AddChild("child");

			Assert.False(first.CanMoveToPrevious || first.CanMoveToChild || first.CanMoveToParent);
			Assert.False(second.CanMoveToNext);
			Assert.False(child.CanMoveToPrevious || child.CanMoveToNext || child.CanMoveToChild);
			Assert.Throws<InvalidOperationException>(() => first.MoveToParent());
			Assert.Throws<InvalidOperationException>(() => first.MoveToChild());
			Assert.Throws<InvalidOperationException>(() => second.MoveToNext());

			// MoveToChild makes second the last child of its previous sibling first, and second's
			// own child moves with it. Depth counts the root as 0, so first is 1, second is 2 and
			// child is 3.
			second.MoveToChild();
			Assert.Equal(new[] { "second", "child" }, first.AllChildren.Values);
			Assert.Equal(3, child.Depth);
			// MoveToParent lifts child out of second and places it after second under first, so
			// first's direct children become second and then child.
			child.MoveToParent();
			Assert.Equal(new[] { "second", "child" }, first.DirectChildren.Values);
		}

		[Fact]
		public void TermTitlesMustBeNewAndNotEmpty()
		{
			DomainController dc = NewDomain("D");
			dc.AddEmptyTerm("Wal", null, false);

			// Empty strings, null and titles that already exist are refused.
			Assert.False(dc.IsLegalTermTitle(""));
			Assert.False(dc.IsLegalTermTitle(null));
			Assert.False(dc.IsLegalTermTitle("Wal"));
			Assert.True(dc.IsLegalTermTitle("Delfin"));
			Assert.Equal("Delfin", dc.GetLegalTermTitle("Delfin"));
			// GetLegalTermTitle adds a counter to a taken title: "Wal" gives "Wal (1)".
			// AddEmptyTerm applies the same rule, and once "Wal (1)" is used the next proposal is
			// "Wal (2)". An empty title gets "Neuer Begriff".
			Assert.Equal("Wal (1)", dc.GetLegalTermTitle("Wal"));
			Assert.Equal("Wal (1)", dc.GetTermNameById(dc.AddEmptyTerm("Wal", null, false)));
			Assert.Equal("Wal (2)", dc.GetLegalTermTitle("Wal"));
			Assert.Equal("Neuer Begriff", dc.GetLegalTermTitle(""));
		}

		[Fact]
		public void LegacyTermFileAndOutlineAreConverted()
		{
			DomainController dc = NewDomain("D");
			// A binary-formatted TermArticle and a binary-formatted TreeXmlAdapter around an
			// Element tree make up the older storage, and OpenOutline on content.lcf must convert
			// both.
			TermArticle old = new TermArticle { Id = "OLD00001", Title = "Alt" };
			using (Stream s = File.Open(Path.Combine(dc.BaseDirectory, old.Id + ".lml"), FileMode.Create))
				new BinaryFormatter().Serialize(s, old);
			dc.Domain.Terms.Add(new TermEntry(old.Id, old.Title));
			ITree legacy = NodeTree.NewTree(typeof(Element));
			legacy.AddChild(new Element("Alt", old.Id, "Red"));
			string content = Path.Combine(dc.BaseDirectory, "content.lcf");
			using (Stream s = File.Open(content, FileMode.Create))
				new BinaryFormatter().Serialize(s, new TreeXmlAdapter(legacy));

			dc.OpenOutline(content);

			// The conversion must write outline.lcf and rewrite the term's .lml so that the
			// XmlSerializer below can read it.
			Assert.Equal("Alt", Assert.Single(dc.Outline.Root.DirectChildren.Values).Title);
			Assert.True(File.Exists(Path.Combine(dc.BaseDirectory, "outline.lcf")));
			using (Stream s = File.OpenRead(Path.Combine(dc.BaseDirectory, old.Id + ".lml")))
				Assert.Equal("Alt", ((TermArticle)new XmlSerializer(typeof(TermArticle)).Deserialize(s)).Title);
		}

		[Fact]
		public void ReferencesAreStoredWithTheDomain()
		{
			DomainController dc = NewDomain("D");
			// ReferenceManager is one shared instance, so InitDomain is called before
			// AddReference. Calling InitDomain again with a reopened controller reads the
			// reference back through that controller.
			ReferenceManager.GetInstance().InitDomain(dc);
			Reference r = new Reference { Title = "Seekarten", Year = "1999", Volume = "2", ReferenceType = ReferenceType.Book };
			ReferenceManager.GetInstance().AddReference(r);

			ReferenceManager.GetInstance().InitDomain(Open(dc.BaseDirectory));
			Reference back = ReferenceManager.GetInstance().GetReferenceById(r.Id);
			Assert.Equal("Seekarten", back.Title);
			Assert.Equal(ReferenceType.Book, back.ReferenceType);
			// For Book, ReferenceTypeString gives "Buch", and the reference string shows the
			// volume as "Bd. 2".
			Assert.Equal("Buch", back.ReferenceTypeString());
			Assert.Contains("Seekarten", ReferenceManager.GetInstance().GetReferenceString(r.Id, false));
			Assert.Contains("Bd. 2", ReferenceManager.GetInstance().GetReferenceString(r.Id, false));
			Assert.Equal(r.Tag, back.Tag);
		}

		[Fact]
		public void LicenceWithForeignSignatureIsRefused()
		{
			string file = Path.GetTempFileName();
			// The licence carries the team feature and is signed with a DSA key created just for
			// this test, not the program's own key.
			License issued = new License { UserID = "someone", ValidFrom = DateTime.Today, ValidUntil = DateTime.Today.AddYears(1) };
			issued.SetFeatureOn(LicenseFeatures.FeatureTeamEdition);
			using (DSA key = DSA.Create())
			using (Stream keyStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(key.ToXmlString(true))))
				issued.SignXML(file, keyStream);

			// Once read back from the signed file, a licence with a foreign signature must be
			// invalid, must not report the feature, and counts as expired even though ValidUntil
			// is a year ahead.
			License licence = new License(file, null);

			Assert.False(licence.IsValid);
			Assert.False(licence.IsFeatureOn(LicenseFeatures.FeatureTeamEdition));
			Assert.True(licence.HasExpired);
		}
	}
}
