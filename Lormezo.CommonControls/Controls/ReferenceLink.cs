/*
 * Renders one citation as a horizontal row: a fixed-size button showing the reference's tag,
 * followed by a wrapping container of labels for the author text, a clickable URL and the rest of
 * the formatted reference. The two-argument constructor builds these items once, while the
 * parameterless one only sets layout. Clicking the tag button raises ReferenceClicked with the
 * reference id. Clicking the URL opens it through the shell, but only when it resolves to an http
 * or https address.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormezo.Core;

using lormeZo.Service.Contracts.Data;


namespace Lormezo.CommonControls.Controls
{
	public class ReferenceLink : ItemContainer
	{
		private Reference reference;
		private IProjectController projectController;

		private EventHandler<ReferenceEventArgs> referenceClicked;
		/// <summary>
		/// The accessors retry CompareExchange until no other thread has swapped the delegate
		/// between the read and the write, so concurrent subscribe or unsubscribe calls cannot drop
		/// a handler.
		/// </summary>
		public event EventHandler<ReferenceEventArgs> ReferenceClicked
		{
			add
			{
				EventHandler<ReferenceEventArgs> eventHandler = this.referenceClicked;
				EventHandler<ReferenceEventArgs> expected;
				do
				{
					expected = eventHandler;
					EventHandler<ReferenceEventArgs> updated = (EventHandler<ReferenceEventArgs>)System.Delegate.Combine(expected, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<ReferenceEventArgs>>(ref this.referenceClicked, updated, expected);
				}
				while (eventHandler != expected);
			}
			remove
			{
				EventHandler<ReferenceEventArgs> eventHandler = this.referenceClicked;
				EventHandler<ReferenceEventArgs> expected;
				do
				{
					expected = eventHandler;
					EventHandler<ReferenceEventArgs> updated = (EventHandler<ReferenceEventArgs>)System.Delegate.Remove(expected, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<ReferenceEventArgs>>(ref this.referenceClicked, updated, expected);
				}
				while (eventHandler != expected);
			}
		}

		public ReferenceLink()
		{
			this.MultiLine = false;
			this.LayoutOrientation = eOrientation.Horizontal;
			this.ItemSpacing = 6;
		}
		/// <summary>
		/// The project controller is only consulted for Book references. With a null reference no
		/// items are added.
		/// </summary>
		public ReferenceLink(Reference reference, IProjectController projectController)
			: this()
		{
			this.reference = reference;
			this.projectController = projectController;
			this.BuildControls();
		}

		private void BuildControls()
		{
			// Layout stays suspended while sub-items are added, then RecalcSize runs before it
			// resumes.
			this.SuspendLayout = true;

			if(reference != null)
			{
				var buttonItemRef = new DevComponents.DotNetBar.ButtonItem();
				buttonItemRef.Text =  string.Format(" [{0}] ", reference.Tag);
				buttonItemRef.Tag = reference;
				buttonItemRef.Click += new EventHandler(label1_Click);
				buttonItemRef.FixedSize = new Size(60,24);
				this.SubItems.Add(buttonItemRef);

				var container = new ItemContainer();
				container.LayoutOrientation = eOrientation.Horizontal;
				container.MultiLine = true;
				container.ItemSpacing = 1;

				var authorText = reference.Title;
				string restOfReferenceText = null;

				if (reference.ReferenceType == ReferenceType.Book)
				{
					var referenceText = this.projectController.ReferenceController.GetReferenceString(reference.Id, false);
					if (!string.IsNullOrEmpty(reference.URL))
					{
						var index = referenceText.IndexOf(reference.URL);
						// A URL at position 0 leaves the author text empty.
						if (index > 0)
						{
							authorText = referenceText.Substring(0, index - 1);
						}
						else
						{
							authorText = string.Empty;
						}
						
						var afterIndex = index + reference.URL.Length + 1;
						if (referenceText.Length > afterIndex)
						{
							restOfReferenceText = referenceText.Substring(afterIndex);
						}
					}
				} 
				else 
				{
					authorText = reference.LongTitle;
				}

				if(!string.IsNullOrEmpty(authorText))
				{

					LabelItem authorLabel = new LabelItem();
					authorLabel.WordWrap = true;
					authorLabel.Text = authorText.Trim();
					container.SubItems.Add(authorLabel);

				}

				if (!string.IsNullOrEmpty(reference.URL))
				{
					LabelItem who = new LabelItem();
					who.Cursor = Cursors.Hand;
					// The URL is shown as underlined coloured markup, and a comma label follows
					// it.
					who.Text = string.Format("<font color=\"#1F497D\"><u>{0}</u></font>", reference.URL);
					who.Click += delegate
					{
						try
						{
							Uri webUri;
							if (TryGetWebUri(reference.URL, out webUri))
							{
								Lormezo.Utilities.ShellServices.OpenFile(webUri.AbsoluteUri);
							}
						}
						catch (Exception)
						{
						}
					};

					container.SubItems.Add(who);

					LabelItem appender = new LabelItem();
					appender.Text = ",";
					container.SubItems.Add(appender);
				}

				// This label is added only when text followed the URL in a Book reference.
				if(restOfReferenceText != null)
				{
					LabelItem authorLabel = new LabelItem();
					authorLabel.Text = restOfReferenceText.Trim();
					container.SubItems.Add(authorLabel);
				}
				this.SubItems.Add(container);
			}

			this.RecalcSize();
			this.SuspendLayout = false;
		}

		private static bool TryGetWebUri(string url, out Uri uri)
		{
			uri = null;
			if (string.IsNullOrEmpty(url))
			{
				return false;
			}
			var text = url.Trim();
			if (!Uri.TryCreate(text, UriKind.Absolute, out uri) && !Uri.TryCreate("http://" + text, UriKind.Absolute, out uri))
			{
				return false;
			}
			return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
		}

		/// <summary>
		/// This handler is wired only to the tag button, which exists only when a reference was
		/// given, so this.reference is set here.
		/// </summary>
		void label1_Click(object sender, EventArgs e)
		{
			if (referenceClicked != null)
			{
				referenceClicked(this, new ReferenceEventArgs() {ReferenceId = this.reference.Id});
			}
		}


	}
}
