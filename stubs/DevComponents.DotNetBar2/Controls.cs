// Stand-in for the DevComponents DotNetBar2 library (controls, styles, forms), written from its callers in this repository.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public enum eBorderSide { None, Top, Bottom, Right }
	public enum eBorderType { SingleLine, DashedLine }
	public enum eButtonColor { Flat, MagentaWithBackground, Office2007WithBackground, OrangeWithBackground }
	public enum eButtonStyle { ImageAndText }
	public enum eButtonTextAlignment { Left }
	public enum eCheckBoxStyle { CheckBox, RadioButton }
	public enum eColorSchemePart { BarBackground, BarBackground2, BarDockedBorder, ItemCheckedBackground, ItemPressedBackground, ItemPressedBackground2, ItemSeparator, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText }
	public enum eCornerType { Rounded, Square }
	public enum eCrumbBarStyle { OfficeOrb }
	public enum eDockSide { Document }
	public enum eDotNetBarStyle { Metro, Office2007, Office2010, StyleManagerControlled }
	public enum eHorizontalItemsAlignment { Center }
	public enum eImagePosition { Left, Right, Top }
	public enum eItemAlignment { Far }
	public enum eMenuVisibility { VisibleAlways }
	public enum eOrientation { Horizontal, Vertical }
	public enum eShortcut { AltDown, F2 }
	public enum eSplitterStyle { Office2007 }
	public enum eStyleBackgroundImage { BottomLeft, TopLeft }
	public enum eStyleBorderType { None, Solid }
	public enum eStyleTextAlignment { Center, Near }

	internal static class Markup
	{
		// Text with markup tags is shown without them.
		internal static string Strip(string text)
		{
			if (string.IsNullOrEmpty(text) || text.IndexOf('<') < 0)
				return text;
			return System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(text, "<br\\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]+>", ""));
		}

		internal static string FirstLink(string text)
		{
			Match m = Regex.Match(text ?? "", "<a\\s+href=[\"']?([^\"'>]*)", RegexOptions.IgnoreCase);
			return m.Success ? m.Groups[1].Value : null;
		}
	}

	/// <summary>
	/// Every style value here is only stored (ApplyStyle just copies them): nothing in this stub
	/// paints with them, unlike DotNetBar, which draws backgrounds, borders, corners and text from
	/// an element style.
	/// </summary>
	public class ElementStyle : Component
	{
		public string Name { get; set; }
		public string Class { get; set; }
		public string Description { get; set; }
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public eColorSchemePart BackColorSchemePart { get; set; }
		public eColorSchemePart BackColor2SchemePart { get; set; }
		public int BackColorGradientAngle { get; set; }
		public Color BorderColor { get; set; }
		public Color BorderBottomColor { get; set; }
		public eColorSchemePart BorderLeftColorSchemePart { get; set; }
		public eColorSchemePart BorderTopColorSchemePart { get; set; }
		public int MarginLeft { get; set; }
		public eStyleTextAlignment TextLineAlignment { get; set; }
		public eColorSchemePart BorderColorSchemePart { get; set; }
		public eColorSchemePart BorderBottomColorSchemePart { get; set; }
		public eStyleBorderType Border { get; set; }
		public eStyleBorderType BorderBottom { get; set; }
		public eStyleBorderType BorderLeft { get; set; }
		public eStyleBorderType BorderRight { get; set; }
		public eStyleBorderType BorderTop { get; set; }
		public int BorderBottomWidth { get; set; }
		public int BorderLeftWidth { get; set; }
		public int BorderRightWidth { get; set; }
		public int BorderTopWidth { get; set; }
		public int CornerDiameter { get; set; }
		public eCornerType CornerType { get; set; }
		public Font Font { get; set; }
		public int MarginBottom { get; set; }
		public int MarginRight { get; set; }
		public int MarginTop { get; set; }
		public int PaddingBottom { get; set; }
		public int PaddingLeft { get; set; }
		public int PaddingRight { get; set; }
		public int PaddingTop { get; set; }
		public Color TextColor { get; set; }
		public eColorSchemePart TextColorSchemePart { get; set; }
		public eStyleTextAlignment TextAlignment { get; set; }

		public void ApplyStyle(ElementStyle style)
		{
			if (style == null)
				return;
			foreach (var p in typeof(ElementStyle).GetProperties())
				if (p.CanWrite && p.DeclaringType == typeof(ElementStyle))
					p.SetValue(this, p.GetValue(style));
		}
	}

	public class ElementStyleCollection : List<ElementStyle> { }

	public static class ElementStyleClassKeys
	{
		public const string ItemPanelKey = "ItemPanel";
	}

	public class LabelX : Label
	{
		string markup;

		public LabelX() { BackgroundStyle = new ElementStyle(); }

		public ElementStyle BackgroundStyle { get; }
		public eDotNetBarStyle Style { get; set; }
		public bool WordWrap { get; set; }
		public StringAlignment TextAlignment { get; set; }
		public StringAlignment TextLineAlignment { get; set; }
		public int PaddingBottom { get; set; }
		public int PaddingLeft { get; set; }
		public int PaddingRight { get; set; }
		public int PaddingTop { get; set; }
		public event MarkupLinkClickEventHandler MarkupLinkClick;

		public override string Text
		{
			get { return base.Text; }
			set { markup = value; base.Text = Markup.Strip(value); }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			string href = Markup.FirstLink(markup);
			if (href != null)
				MarkupLinkClick?.Invoke(this, new MarkupLinkClickEventArgs(href));
		}
	}

	public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

	public class MarkupLinkClickEventArgs : EventArgs
	{
		public MarkupLinkClickEventArgs(string href) { HRef = href; }
		public string HRef { get; }
	}

	public class ButtonX : Button
	{
		ToolStripDropDown dropDown;

		// Markup text is shown without its tags.
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = Markup.Strip(value); }
		}

		public ButtonX() { SubItems = new SubItemsCollection(null); }

		public SubItemsCollection SubItems { get; }
		public bool AutoExpandOnClick { get; set; }
		public eButtonColor ColorTable { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public eImagePosition ImagePosition { get; set; }
		public eButtonTextAlignment TextAlignment { get; set; }
		public event EventHandler PopupOpen;

		public bool Expanded
		{
			get { return dropDown != null && dropDown.Visible; }
			set
			{
				if (value == Expanded)
					return;
				if (!value)
				{
					dropDown.Close();
					return;
				}
				PopupOpen?.Invoke(this, EventArgs.Empty);
				dropDown = BaseItem.CreateDropDown(SubItems);
				dropDown.Show(this, new Point(0, Height));
			}
		}

		protected override void OnClick(EventArgs e)
		{
			if (SubItems.Count > 0 && AutoExpandOnClick)
				Expanded = !Expanded;
			else
				base.OnClick(e);
		}

		// The drop-down's menu is no control of the form's: it goes with the button, not to the finalizer.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				SubItems.Menu?.Dispose();
			base.Dispose(disposing);
		}
	}

	public class PanelEx : Panel
	{
		public ItemStyleContainer Style { get; } = new ItemStyleContainer();
		public ItemStyleContainer StyleMouseDown { get; } = new ItemStyleContainer();
		public ItemStyleContainer StyleMouseOver { get; } = new ItemStyleContainer();
		public eDotNetBarStyle ColorSchemeStyle { get; set; }
		public Color CanvasColor { get; set; }
		public bool MarkupUsesStyleAlignment { get; set; }
		public bool AntiAlias { get; set; }

		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!string.IsNullOrEmpty(Text))
				TextRenderer.DrawText(e.Graphics, Markup.Strip(Text), Font, ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
		}
	}

	public class ColorEx
	{
		public Color Color { get; set; }
		public eColorSchemePart ColorSchemePart { get; set; }
	}

	public class ItemStyleContainer
	{
		public string Class { get; set; }
		public eCornerType CornerType { get; set; }
		public int CornerDiameter { get; set; }
		public ColorEx BackColor1 { get; } = new ColorEx();
		public ColorEx BackColor2 { get; } = new ColorEx();
		public ColorEx BorderColor { get; } = new ColorEx();
		public ColorEx ForeColor { get; } = new ColorEx();
		public StringAlignment Alignment { get; set; }
		public StringAlignment LineAlignment { get; set; }
		public Image BackgroundImage { get; set; }
		public eStyleBackgroundImage BackgroundImagePosition { get; set; }
		public eBorderType Border { get; set; }
		public eBorderSide BorderSide { get; set; }
		public int BorderWidth { get; set; }
		public int GradientAngle { get; set; }
	}

	public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);

	public class ExpandedChangeEventArgs : EventArgs
	{
	}

	/// <summary>
	/// This stub paints as a plain Windows Forms Splitter, ignoring all of its colour properties,
	/// and it folds only on a double-click; DotNetBar's splitter draws its own grip and expand
	/// button and folds when that button is clicked.
	/// </summary>
	public class ExpandableSplitter : Splitter
	{
		bool expanded = true;

		public Control ExpandableControl { get; set; }
		public bool Expandable { get; set; } = true;
		public eSplitterStyle Style { get; set; }
		public event ExpandChangeEventHandler ExpandedChanged;

		public bool Expanded
		{
			get { return expanded; }
			set
			{
				if (expanded == value)
					return;
				expanded = value;
				if (ExpandableControl != null)
					ExpandableControl.Visible = value;
				ExpandedChanged?.Invoke(this, new ExpandedChangeEventArgs());
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (Expandable)
				Expanded = !Expanded;
		}

		public Color BackColor2 { get; set; }
		public eColorSchemePart BackColor2SchemePart { get; set; }
		public eColorSchemePart BackColorSchemePart { get; set; }
		public Color ExpandFillColor { get; set; }
		public eColorSchemePart ExpandFillColorSchemePart { get; set; }
		public Color ExpandLineColor { get; set; }
		public eColorSchemePart ExpandLineColorSchemePart { get; set; }
		public Color GripDarkColor { get; set; }
		public eColorSchemePart GripDarkColorSchemePart { get; set; }
		public Color GripLightColor { get; set; }
		public eColorSchemePart GripLightColorSchemePart { get; set; }
		public Color HotBackColor { get; set; }
		public Color HotBackColor2 { get; set; }
		public eColorSchemePart HotBackColor2SchemePart { get; set; }
		public eColorSchemePart HotBackColorSchemePart { get; set; }
		public Color HotExpandFillColor { get; set; }
		public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
		public Color HotExpandLineColor { get; set; }
		public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
		public Color HotGripDarkColor { get; set; }
		public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
		public Color HotGripLightColor { get; set; }
		public eColorSchemePart HotGripLightColorSchemePart { get; set; }
	}

	/// <summary>
	/// The empty body leaves the standard Windows Forms frame, unlike DotNetBar, whose Office 2007
	/// form paints its own styled caption and border.
	/// </summary>
	public class Office2007Form : Form { }

	public enum eTooltipColor { Lemon }

	public class SuperTooltipInfo
	{
		/// <summary>
		/// Only the header text, body text and body image are kept in this stub; the footer text
		/// and image, colour, header and footer visibility and custom size are ignored, while
		/// DotNetBar keeps and shows them.
		/// </summary>
		public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color, bool headerVisible, bool footerVisible, Size customSize)
		{
			HeaderText = headerText;
			BodyText = bodyText;
			BodyImage = bodyImage;
		}

		public string HeaderText { get; set; }
		public string BodyText { get; set; }
		public Image BodyImage { get; set; }
	}

	public class SuperTooltipEventArgs : EventArgs
	{
		public SuperTooltipEventArgs(object source, SuperTooltipInfo info) { Source = source; TooltipInfo = info; }
		public object Source { get; }
		public SuperTooltipInfo TooltipInfo { get; }
	}

	// Shows the tooltip of an item's view on hover, filled just before display by the caller's handler.
	public class SuperTooltip : Component
	{
		readonly Dictionary<object, SuperTooltipInfo> infos = new Dictionary<object, SuperTooltipInfo>();
		readonly ToolTip tip = new ToolTip();

		public string LicenseKey { get; set; }
		public event EventHandler<SuperTooltipEventArgs> BeforeTooltipDisplay;

		public SuperTooltipInfo GetSuperTooltip(object item)
		{
			SuperTooltipInfo info;
			return infos.TryGetValue(item, out info) ? info : null;
		}

		public void SetSuperTooltip(object item, SuperTooltipInfo info)
		{
			infos[item] = info;
			if (item is BaseItem b && info != null)
			{
				Control v = b.GetView();
				v.MouseHover += (s, e) =>
				{
					BeforeTooltipDisplay?.Invoke(this, new SuperTooltipEventArgs(b, info));
					tip.ToolTipTitle = info.HeaderText;
					tip.SetToolTip(v, info.BodyText);
				};
			}
		}
	}
}

namespace DevComponents.DotNetBar.Controls
{
	public enum eWarningBoxColorScheme { Yellow }

	public class TextBoxX : TextBox
	{
		public TextBoxX()
		{
			ButtonCustom = new InputButtonSettings(this);
			ButtonCustom2 = new InputButtonSettings(this);
		}

		public ElementStyle Border { get; } = new ElementStyle();
		public bool PreventEnterBeep { get; set; }
		/// <summary>
		/// The watermark text and colour are only stored in this stub and never drawn, unlike
		/// DotNetBar, which shows the watermark while the box is empty.
		/// </summary>
		public string WatermarkText { get; set; }
		public Color WatermarkColor { get; set; }
		public InputButtonSettings ButtonCustom { get; }
		public InputButtonSettings ButtonCustom2 { get; }
		public event EventHandler ButtonCustomClick;

		/// <summary>
		/// Only ButtonCustom raises an event in this stub, so a click on ButtonCustom2 raises
		/// nothing, unlike DotNetBar, which raises a separate ButtonCustom2Click event for it.
		/// </summary>
		internal void RaiseButtonClick(InputButtonSettings b)
		{
			if (b == ButtonCustom)
				ButtonCustomClick?.Invoke(this, EventArgs.Empty);
		}
	}

	// A small button placed inside the right edge of the text box.
	public class InputButtonSettings
	{
		readonly TextBoxX owner;
		Button button;

		internal InputButtonSettings(TextBoxX owner) { this.owner = owner; }

		public bool Visible
		{
			get { return button != null && button.Visible; }
			set
			{
				if (value && button == null)
				{
					button = new Button { Dock = DockStyle.Right, Width = 20, Cursor = Cursors.Default, Text = Text, Image = Image };
					button.Click += (s, e) => owner.RaiseButtonClick(this);
					owner.Controls.Add(button);
				}
				if (button != null)
					button.Visible = value;
			}
		}

		public string Text { get; set; }
		public Image Image { get; set; }
		/// <summary>
		/// Tooltip and DisplayPosition are only stored in this stub: no tooltip appears, and
		/// buttons line up in the order they are first shown, while DotNetBar shows the tooltip and
		/// orders the buttons by DisplayPosition.
		/// </summary>
		public string Tooltip { get; set; }
		public int DisplayPosition { get; set; }
	}

	public class CheckBoxX : CheckBox
	{
		eCheckBoxStyle style;

		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public eDotNetBarStyle Style { get; set; }
		public object CheckValue { get; set; }

		// A radio-style box unchecks its radio-style siblings when it is checked.
		public eCheckBoxStyle CheckBoxStyle
		{
			get { return style; }
			set { style = value; }
		}

		protected override void OnClick(EventArgs e)
		{
			if (style == eCheckBoxStyle.RadioButton)
			{
				AutoCheck = false;
				Checked = true;
			}
			base.OnClick(e);
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			if (Checked && style == eCheckBoxStyle.RadioButton && Parent != null)
				foreach (Control c in Parent.Controls)
					if (c != this && c is CheckBoxX x && x.style == eCheckBoxStyle.RadioButton)
						x.Checked = false;
			base.OnCheckedChanged(e);
		}
	}

	public class ComboBoxEx : ComboBox
	{
		public eDotNetBarStyle Style { get; set; }
		public string WatermarkText { get; set; }
		// The project's code draws no owner-drawn items itself: the control draws the item's text.
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			if (e.Index >= 0 && e.Index < Items.Count)
			{
				e.DrawBackground();
				TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
				e.DrawFocusRectangle();
			}
		}
	}

	public class DataGridViewX : DataGridView
	{
		public bool HighlightSelectedColumnHeaders { get; set; }
		public bool SelectAllSignVisible { get; set; }
		public bool UseCustomBackgroundColor { get; set; }
	}

	public class DataGridViewLabelXColumn : DataGridViewTextBoxColumn
	{
		public DataGridViewLabelXColumn() { CellTemplate = new DataGridViewLabelXCell(); ReadOnly = true; }
		public int PaddingBottom { get; set; }
		public int PaddingLeft { get; set; }
		public int PaddingRight { get; set; }
		public int PaddingTop { get; set; }
	}

	public class DataGridViewLabelXCell : DataGridViewTextBoxCell
	{
		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			return Markup.Strip(value as string) ?? base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
		}
	}

	public class DataGridViewCheckBoxXColumn : DataGridViewCheckBoxColumn
	{
		public CheckState CheckState { get; set; }
		public bool Checked { get; set; }
		public object CheckValue { get; set; }
		public object CheckValueChecked { get { return TrueValue; } set { TrueValue = value; } }
		public object CheckValueUnchecked { get { return FalseValue; } set { FalseValue = value; } }
	}

	// The cell holds its column's check values: a click flips it at once, and it shows checked while it holds the checked value.
	public class DataGridViewCheckBoxXCell : DataGridViewCheckBoxCell
	{
		DataGridViewCheckBoxXColumn Column { get { return OwningColumn as DataGridViewCheckBoxXColumn; } }

		protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
		{
			if (Column == null || ReadOnly || e.Button != MouseButtons.Left)
				base.OnMouseDown(e);
			else
				Value = Equals(Value, Column.CheckValueChecked) ? Column.CheckValueUnchecked : Column.CheckValueChecked;
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			if (Column == null)
			{
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
				return;
			}
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
			Rectangle box = new Rectangle(cellBounds.X + (cellBounds.Width - 13) / 2, cellBounds.Y + (cellBounds.Height - 13) / 2, 13, 13);
			ControlPaint.DrawCheckBox(graphics, box, Equals(value, Column.CheckValueChecked) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
		}

		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			return Column == null ? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter) : Value;
		}
	}

	public class GroupPanel : Panel
	{
		public ElementStyle Style { get; } = new ElementStyle();
		public ElementStyle StyleMouseDown { get; } = new ElementStyle();
		public ElementStyle StyleMouseOver { get; } = new ElementStyle();
		public eDotNetBarStyle ColorSchemeStyle { get; set; }
		public Color CanvasColor { get; set; }
		public bool DrawTitleBox { get; set; }
	}

	public class ListViewEx : ListView
	{
		public ElementStyle Border { get; } = new ElementStyle();
	}

	public class ProgressBarX : ProgressBar
	{
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public new eDotNetBarStyle Style { get; set; }
	}

	public class ReflectionImage : PictureBox
	{
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
	}

	// A bar with a message (its links raise MarkupLinkClick), an options button and a close button.
	public class WarningBox : Panel
	{
		readonly LabelX label = new LabelX { Dock = DockStyle.Fill, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
		readonly Button options = new Button { Dock = DockStyle.Right, AutoSize = true };
		readonly Button close = new Button { Dock = DockStyle.Right, Width = 24, Text = "x" };

		public WarningBox()
		{
			Controls.Add(label);
			Controls.Add(options);
			Controls.Add(close);
			label.MarkupLinkClick += (s, e) => MarkupLinkClick?.Invoke(this, e);
			options.Click += (s, e) => OptionsClick?.Invoke(this, EventArgs.Empty);
			close.Click += (s, e) => CloseClick?.Invoke(this, EventArgs.Empty);
		}

		public override string Text
		{
			get { return label.Text; }
			set { label.Text = value; }
		}

		public bool CloseButtonVisible { get { return close.Visible; } set { close.Visible = value; } }
		public bool OptionsButtonVisible { get { return options.Visible; } set { options.Visible = value; } }
		/// <summary>
		/// The colour scheme is stored but never applied in this stub, so the bar keeps the panel's
		/// default colours, unlike DotNetBar, which colours the box by its scheme.
		/// </summary>
		public eWarningBoxColorScheme ColorScheme { get; set; }
		public event EventHandler CloseClick;
		public event EventHandler OptionsClick;
		public event MarkupLinkClickEventHandler MarkupLinkClick;
	}
}

namespace DevComponents.DotNetBar.Rendering
{
	public class Office2007ColorTable
	{
		public Office2007LegacyColors LegacyColors { get; } = new Office2007LegacyColors();
		public Office2007DataGridViewColorTable DataGridView { get; } = new Office2007DataGridViewColorTable();
	}

	public class Office2007LegacyColors
	{
		public Color PanelBackground { get; set; } = SystemColors.Control;
		public Color PanelBackground2 { get; set; } = SystemColors.Control;
		public Color PanelText { get; set; } = SystemColors.ControlText;
		public Color ItemSeparator { get; set; } = SystemColors.ControlLight;
		public Color ItemSeparatorShade { get; set; } = SystemColors.ControlDark;
		public Color ItemBackground2 { get; set; } = SystemColors.Control;
	}

	public class Office2007DataGridViewColorTable
	{
		public Color BackgroundColor { get; set; }
	}

	public class Office2007Renderer
	{
		public Office2007ColorTable ColorTable { get; set; } = new Office2007ColorTable();
	}

	public static class GlobalManager
	{
		public static Office2007Renderer Renderer { get; set; } = new Office2007Renderer();
	}
}
