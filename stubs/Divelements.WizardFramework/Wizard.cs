// Stand-in for the Divelements.WizardFramework library: a wizard control that shows its pages one at a
// time and moves between them with Back, Next (Finish on the last page) and Cancel.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Divelements.WizardFramework {
	public enum SystemIconType { OK, Warning, Error }

	public class WizardPage : Panel {
		bool allowMoveNext = true, allowCancel = true;

		public WizardPage NextPage { get; set; }
		public WizardPage PreviousPage { get; set; }
		public bool AllowMoveNext { get { return allowMoveNext; } set { allowMoveNext = value; UpdateWizard(); } }
		public bool AllowCancel { get { return allowCancel; } set { allowCancel = value; UpdateWizard(); } }

		public event EventHandler BeforeDisplay;

		protected internal virtual void OnBeforeDisplay(EventArgs e) { if (BeforeDisplay != null) BeforeDisplay(this, e); }

		protected override void OnTextChanged(EventArgs e) { UpdateWizard(); base.OnTextChanged(e); }

		void UpdateWizard() { if (Parent is Wizard) ((Wizard)Parent).UpdateButtons(); }
	}

	public class IntroductionPage : WizardPage {
	}

	public class FinishPage : WizardPage {
		public string SettingsHeader { get; set; }
	}

	public class InformationBox : Control {
		SystemIconType icon;

		public InformationBox() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true); }

		public SystemIconType Icon { get { return icon; } set { icon = value; Invalidate(); } }

		protected override void OnTextChanged(EventArgs e) { Invalidate(); base.OnTextChanged(e); }

		protected override void OnPaint(PaintEventArgs e) {
			Icon i = icon == SystemIconType.Error ? SystemIcons.Error : icon == SystemIconType.Warning ? SystemIcons.Warning : SystemIcons.Information;
			e.Graphics.DrawIcon(i, new Rectangle(0, 0, 32, 32));
			TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(40, 0, Width - 40, Height), ForeColor, TextFormatFlags.WordBreak);
			base.OnPaint(e);
		}
	}

	public class Wizard : Control {
		const int ButtonBar = 46, Banner = 60;
		readonly Button back = new Button { Text = "< Back" }, next = new Button { Text = "Next >" }, cancel = new Button { Text = "Cancel" };
		WizardPage selectedPage;

		public Wizard() {
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			Dock = DockStyle.Fill;
			back.Click += delegate { if (selectedPage != null && selectedPage.PreviousPage != null) SelectedPage = selectedPage.PreviousPage; };
			next.Click += delegate { MoveNext(); };
			cancel.Click += delegate { DoCancel(); };
			Controls.AddRange(new Control[] { back, next, cancel });
		}

		public Image BannerImage { get; set; }
		public Image MarginImage { get; set; }
		public Form OwnerForm { get; set; }

		public event EventHandler Cancel;

		public WizardPage SelectedPage {
			get { return selectedPage; }
			set {
				value.OnBeforeDisplay(EventArgs.Empty);
				WizardPage old = selectedPage;
				selectedPage = value;
				value.Visible = true;
				if (old != null && old != value) old.Visible = false;
				PerformLayout();
				UpdateButtons();
				Invalidate();
			}
		}

		bool Interior { get { return !(selectedPage is IntroductionPage || selectedPage is FinishPage); } }

		void MoveNext() {
			if (selectedPage == null || !selectedPage.AllowMoveNext) return;
			if (selectedPage.NextPage != null) SelectedPage = selectedPage.NextPage;
			else if (OwnerForm != null) OwnerForm.DialogResult = DialogResult.OK;
		}

		void DoCancel() {
			if (selectedPage == null || !selectedPage.AllowCancel) return;
			if (Cancel != null) Cancel(this, EventArgs.Empty);
			if (OwnerForm != null && OwnerForm.DialogResult == DialogResult.None) OwnerForm.DialogResult = DialogResult.Cancel;
		}

		internal void UpdateButtons() {
			if (selectedPage == null) return;
			back.Enabled = selectedPage.PreviousPage != null;
			next.Enabled = selectedPage.AllowMoveNext;
			next.Text = selectedPage.NextPage != null ? "Next >" : "Finish";
			cancel.Enabled = selectedPage.AllowCancel;
			Invalidate();
		}

		protected override void OnControlAdded(ControlEventArgs e) {
			WizardPage page = e.Control as WizardPage;
			if (page != null) {
				page.Visible = false;
				if (selectedPage == null) SelectedPage = page;
			}
			base.OnControlAdded(e);
		}

		protected override void OnLayout(LayoutEventArgs e) {
			int y = Height - ButtonBar + 12, x = Width - 12;
			foreach (Button b in new[] { cancel, next, back }) {
				x -= b.Width + (b == next ? 12 : 0);
				b.Location = new Point(x, y);
			}
			int left = !Interior && MarginImage != null ? MarginImage.Width : 0, top = Interior ? Banner : 0;
			if (selectedPage != null) selectedPage.Bounds = new Rectangle(left, top, Width - left, Height - ButtonBar - top);
			base.OnLayout(e);
		}

		protected override void OnPaint(PaintEventArgs e) {
			Graphics g = e.Graphics;
			g.DrawLine(SystemPens.ControlDark, 0, Height - ButtonBar, Width, Height - ButtonBar);
			if (!Interior && MarginImage != null) g.DrawImage(MarginImage, 0, 0, MarginImage.Width, Height - ButtonBar);
			else if (Interior) {
				g.FillRectangle(SystemBrushes.Window, 0, 0, Width, Banner);
				if (BannerImage != null) g.DrawImage(BannerImage, Width - BannerImage.Width - 4, (Banner - BannerImage.Height) / 2, BannerImage.Width, BannerImage.Height);
				using (Font bold = new Font(Font, FontStyle.Bold))
					TextRenderer.DrawText(g, selectedPage == null ? "" : selectedPage.Text, bold, new Point(16, 16), SystemColors.WindowText);
				g.DrawLine(SystemPens.ControlDark, 0, Banner - 1, Width, Banner - 1);
			}
			base.OnPaint(e);
		}
	}
}
