// Stand-in for Syncfusion's Windows Forms tools (namespace Syncfusion.Windows.Forms.Tools): only the
// members GeekNotes calls, built on the standard Windows Forms controls. Appearance properties that
// have no standard counterpart are kept and do not change the drawing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public enum LauncherStyle { Office12 }
	public enum ToolStripBorderStyle { None }
	public enum CheckBoxAdvStyle { Metro }

	/// <summary>
	/// The form that hosts a ribbon: the ribbon always takes the top of the form, above the other
	/// docked controls, whatever order they were added in (the last control is docked first).
	/// </summary>
	public class RibbonForm : Form
	{
		protected override void OnControlAdded( ControlEventArgs e )
		{
			base.OnControlAdded( e );
			for( int i = Controls.Count - 1; i >= 0; i-- )
			{
				if( Controls[i] is RibbonControlAdv )
				{
					Controls[i].SendToBack();
					break;
				}//end if
			}//end for
		}//eom
	}//eoc

	/// <summary>
	/// The bar across the top of a ribbon form. Its header holds the quick items; the office menu
	/// holds the items offered from the menu button.
	/// </summary>
	public class RibbonControlAdv : ToolStrip, ISupportInitialize
	{
		private readonly RibbonHeader _objHeader;
		private readonly OfficeMenu _objOfficeMenu = new OfficeMenu();
		private readonly List<ToolStripItem> _objQuickAccessItems = new List<ToolStripItem>();
		public RibbonControlAdv()
		{
			_objHeader = new RibbonHeader( this );
			GripStyle = ToolStripGripStyle.Hidden;
			LayoutStyle = ToolStripLayoutStyle.Flow;
			Dock = DockStyle.Top;
		}
		public RibbonHeader Header { get { return _objHeader; } }
		public OfficeMenu OfficeMenu { get { return _objOfficeMenu; } }
		public bool MenuButtonVisible { get; set; }
		public bool MinimizePanel { get; set; }
		public LauncherStyle LauncherStyle { get; set; }
		public void SetDescription( ToolStripItem pobjItem, string ptDescription )
		{
			pobjItem.AccessibleDescription = ptDescription;
		}//eom
		/// <summary>
		/// Marks an item as one the user may place in the quick access bar.
		/// </summary>
		public void SetUseInQuickAccessMenu( ToolStripItem pobjItem, bool pbUse )
		{
			_objQuickAccessItems.Remove( pobjItem );
			if( pbUse )
			{
				_objQuickAccessItems.Add( pobjItem );
			}//end if
		}//eom
		void ISupportInitialize.BeginInit() { SuspendLayout(); }
		void ISupportInitialize.EndInit() { ResumeLayout(); }
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				_objOfficeMenu.Dispose();
			}//end if
			base.Dispose( disposing );
		}//eom
	}//eoc

	public class RibbonHeader
	{
		private readonly ToolStrip _objOwner;
		public RibbonHeader( ToolStrip pobjOwner )
		{
			_objOwner = pobjOwner;
		}
		public ToolStripItemCollection QuickItems { get { return _objOwner.Items; } }
		public void AddQuickItem( ToolStripItem pobjItem )
		{
			// An item stands in one strip only: it leaves the office menu when it joins the header.
			if( pobjItem.Owner != null )
			{
				pobjItem.Owner.Items.Remove( pobjItem );
			}//end if
			// A hosted control, such as a title box, keeps the size it was given.
			pobjItem.AutoSize = ( pobjItem is ToolStripControlHost ) == false;
			_objOwner.Items.Add( pobjItem );
		}//eom
	}//eoc

	public class OfficeMenu : ToolStripDropDown
	{
		private readonly ToolStripPanelItem _objMainPanel = new ToolStripPanelItem();
		/// <summary>
		/// Here the menu only holds its items: there is no menu button to open it, so its panel is
		/// never laid out and the items keep the sizes they were given.
		/// </summary>
		public OfficeMenu()
		{
			_objMainPanel.ToolStrip.SuspendLayout();
			Items.Add( _objMainPanel );
		}
		public ToolStripPanelItem MainPanel { get { return _objMainPanel; } }
	}//eoc

	/// <summary>
	/// A small tool bar that opens over its associated control on a right click.
	/// </summary>
	public class MiniToolBar : ToolStripDropDown
	{
		private Control _objAssociatedControl;
		public Control AssociatedControl
		{
			get { return _objAssociatedControl; }
			set
			{
				if( _objAssociatedControl != null )
				{
					_objAssociatedControl.MouseUp -= AssociatedControl_MouseUp;
					_objAssociatedControl.Disposed -= AssociatedControl_Disposed;
				}//end if
				_objAssociatedControl = value;
				if( value != null )
				{
					value.MouseUp += AssociatedControl_MouseUp;
					value.Disposed += AssociatedControl_Disposed;
				}//end if
			}
		}//eop
		private void AssociatedControl_MouseUp( object sender, MouseEventArgs e )
		{
			if( e.Button == MouseButtons.Right )
			{
				Show( _objAssociatedControl, e.Location );
			}//end if
		}//eom
		/// <summary>
		/// The bar goes with the control it belongs to.
		/// </summary>
		private void AssociatedControl_Disposed( object sender, EventArgs e )
		{
			Dispose();
		}//eom
	}//eoc

	/// <summary>
	/// A tool strip item holding a group of items in its own tool strip.
	/// </summary>
	public class ToolStripPanelItem : ToolStripControlHost
	{
		private bool _bTransparent;
		public ToolStripPanelItem() : base( new PanelToolStrip() )
		{
			ControlAlign = ContentAlignment.TopLeft;
		}
		public PanelToolStrip ToolStrip { get { return (PanelToolStrip)Control; } }
		public ToolStripItemCollection Items { get { return ToolStrip.Items; } }
		public ToolStripLayoutStyle LayoutStyle
		{
			get { return ToolStrip.LayoutStyle; }
			set { ToolStrip.LayoutStyle = value; }
		}//eop
		/// <summary>
		/// A transparent panel shows the background of the strip it stands in.
		/// </summary>
		public bool Transparent
		{
			get { return _bTransparent; }
			set { _bTransparent = value; ToolStrip.BackColor = ( value ? Color.Transparent : SystemColors.Control ); }
		}//eop
		public bool UseStandardLayout { get; set; }
		public ToolStripBorderStyle BorderStyle { get; set; }
		/// <summary>
		/// The items side by side, or one under another in a vertical layout, with the caption.
		/// </summary>
		public override Size GetPreferredSize( Size constrainingSize )
		{
			bool bVertical = ( LayoutStyle == ToolStripLayoutStyle.VerticalStackWithOverflow );
			Size objSize = Size.Empty;
			foreach( ToolStripItem objItem in Items )
			{
				Size objItemSize = objItem.GetPreferredSize( constrainingSize ) + objItem.Margin.Size;
				objSize = ( bVertical ? new Size( Math.Max( objSize.Width, objItemSize.Width ), objSize.Height + objItemSize.Height )
					: new Size( objSize.Width + objItemSize.Width, Math.Max( objSize.Height, objItemSize.Height ) ) );
			}//end foreach
			return objSize + ToolStrip.Padding.Size;
		}//eom
		/// <summary>
		/// The panel's strip fills the whole item.
		/// </summary>
		protected override void OnBoundsChanged()
		{
			base.OnBoundsChanged();
			ToolStrip.Size = Size;
		}//eom
	}//eoc

	/// <summary>
	/// The strip inside a panel item. ShowCaption writes the panel's text under its items.
	/// </summary>
	public class PanelToolStrip : System.Windows.Forms.ToolStrip
	{
		private bool _bShowCaption;
		public PanelToolStrip()
		{
			GripStyle = ToolStripGripStyle.Hidden;
			Dock = DockStyle.None;
			CanOverflow = false;
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );
		}
		public bool ShowCaption
		{
			get { return _bShowCaption; }
			set
			{
				_bShowCaption = value;
				Padding = new Padding( Padding.Left, Padding.Top, Padding.Right, ( value ? Font.Height : 0 ) );
				Invalidate();
			}
		}//eop
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			if( _bShowCaption )
			{
				TextRenderer.DrawText( e.Graphics, Text, Font, new Rectangle( 0, Height - Font.Height, Width, Font.Height ),
					ForeColor, TextFormatFlags.HorizontalCenter );
			}//end if
		}//eom
	}//eoc

	/// <summary>
	/// A track bar standing in a tool strip.
	/// </summary>
	public class TrackBarItem : ToolStripControlHost
	{
		public event EventHandler ValueChanged;
		public TrackBarItem() : base( new TrackBar() )
		{
			TrackBar.TickStyle = TickStyle.None;
			TrackBar.ValueChanged += TrackBar_ValueChanged;
		}
		public TrackBar TrackBar { get { return (TrackBar)Control; } }
		public int Minimum
		{
			get { return TrackBar.Minimum; }
			set { TrackBar.Minimum = value; }
		}//eop
		public int Maximum
		{
			get { return TrackBar.Maximum; }
			set { TrackBar.Maximum = value; }
		}//eop
		public int Value
		{
			get { return TrackBar.Value; }
			set { TrackBar.Value = value; }
		}//eop
		private void TrackBar_ValueChanged( object sender, EventArgs e )
		{
			if( ValueChanged != null )
			{
				ValueChanged( this, e );
			}//end if
		}//eom
	}//eoc

	public class ToolTipPart
	{
		private string _tText = string.Empty;
		public string Text
		{
			get { return _tText; }
			set { _tText = value; }
		}//eop
		public bool Hidden { get; set; }
	}//eoc

	public class ToolTipInfo
	{
		private readonly ToolTipPart _objHeader = new ToolTipPart();
		private readonly ToolTipPart _objBody = new ToolTipPart();
		private readonly ToolTipPart _objFooter = new ToolTipPart();
		public ToolTipPart Header { get { return _objHeader; } }
		public ToolTipPart Body { get { return _objBody; } }
		public ToolTipPart Footer { get { return _objFooter; } }
		public bool Separator { get; set; }
	}//eoc

	/// <summary>
	/// Shows the header text of a ToolTipInfo as the tool tip of a control or tool strip item.
	/// </summary>
	public class SuperToolTip : Component
	{
		private readonly ToolTip _objToolTip = new ToolTip();
		public SuperToolTip( Form pobjOwner )
		{
			pobjOwner.Disposed += delegate { _objToolTip.Dispose(); };
		}
		public void SetToolTip( Control pobjControl, ToolTipInfo pobjInfo )
		{
			_objToolTip.SetToolTip( pobjControl, ( pobjInfo.Header.Hidden ? null : pobjInfo.Header.Text ) );
		}//eom
		public void SetToolTip( ToolStripItem pobjItem, ToolTipInfo pobjInfo )
		{
			pobjItem.ToolTipText = ( pobjInfo.Header.Hidden ? null : pobjInfo.Header.Text );
		}//eom
	}//eoc

	/// <summary>
	/// Alt and an item's letter clicks that item, or gives the focus to a hosted control such as a
	/// text box.
	/// </summary>
	public class SuperAccelerator : Component
	{
		private readonly Dictionary<Keys, ToolStripItem> _objItems = new Dictionary<Keys, ToolStripItem>();
		public SuperAccelerator( Form pobjOwner )
		{
			pobjOwner.KeyPreview = true;
			pobjOwner.KeyDown += Owner_KeyDown;
		}
		public void SetAccelerator( ToolStripItem pobjItem, string ptKey )
		{
			_objItems[(Keys)char.ToUpperInvariant( ptKey[0] )] = pobjItem;
		}//eom
		private void Owner_KeyDown( object sender, KeyEventArgs e )
		{
			ToolStripItem objItem;
			if( e.Alt == false || e.Control || _objItems.TryGetValue( e.KeyCode, out objItem ) == false )
			{
				return;
			}//end if
			if( objItem is ToolStripControlHost )
			{
				( (ToolStripControlHost)objItem ).Control.Focus();
			}//end if
			else
			{
				objItem.PerformClick();
			}//end else
			e.Handled = true;
		}//eom
	}//eoc

	public class TrackBarEx : TrackBar
	{
		public int TimerInterval { get; set; }
	}//eoc

	public class NumericUpDownExt : NumericUpDown
	{
		public Color BorderColor { get; set; }
		public Syncfusion.Windows.Forms.VisualStyle VisualStyle { get; set; }
	}//eoc

	public class CheckBoxAdv : CheckBox, ISupportInitialize
	{
		public Color BorderColor { get; set; }
		public Color GradientEnd { get; set; }
		public Color GradientStart { get; set; }
		public Color HotBorderColor { get; set; }
		public Size ImageCheckBoxSize { get; set; }
		public Color ShadowColor { get; set; }
		public Point ShadowOffset { get; set; }
		public CheckBoxAdvStyle Style { get; set; }
		public bool ThemesEnabled { get; set; }
		private CheckState _eRaisedState = CheckState.Unchecked;
		void ISupportInitialize.BeginInit() { SuspendLayout(); }
		void ISupportInitialize.EndInit() { ResumeLayout(); }
		/// <summary>
		/// Checking or clearing the box, in code too, changes its check state: CheckStateChanged is
		/// raised once for each new state.
		/// </summary>
		protected override void OnCheckedChanged( EventArgs e )
		{
			base.OnCheckedChanged( e );
			OnCheckStateChanged( e );
		}//eom
		protected override void OnCheckStateChanged( EventArgs e )
		{
			if( CheckState != _eRaisedState )
			{
				_eRaisedState = CheckState;
				base.OnCheckStateChanged( e );
			}//end if
		}//eom
	}//eoc

	public class TextBoxExt : TextBox
	{
		public Border3DStyle Border3DStyle { get; set; }
		public string OverflowIndicatorToolTipText { get; set; }
		public bool ThemesEnabled { get; set; }
	}//eoc

	/// <summary>
	/// Draws its tabs in the Internet Explorer 7 look; named by TabControlAdv.TabStyle.
	/// </summary>
	public class TabRendererIE7
	{
	}//eoc

	public class TabControlAdv : TabControl, ISupportInitialize
	{
		public Font ActiveTabFont { get; set; }
		public BorderStyle BorderStyle { get; set; }
		public Color TabPanelBackColor { get; set; }
		public Type TabStyle { get; set; }
		void ISupportInitialize.BeginInit() { SuspendLayout(); }
		void ISupportInitialize.EndInit() { ResumeLayout(); }
	}//eoc

	public class TabPageAdv : TabPage
	{
		public Font TabFont { get; set; }
		public bool ThemesEnabled { get; set; }
	}//eoc
}//eon
