/*
 * Draws a section heading panel: its Text at the top-left, an etched horizontal rule from the end
 * of the text to the right edge, and an optional image at ImageLocation. All drawing happens in
 * OnPaintBackground. Every appearance setter calls Invalidate, so a change is repainted at once,
 * and the double buffering set in the constructor keeps those repaints from flickering.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Sand.Services.CodeXchange.Client.Controls
{
	/// <summary>
	/// We need this custom control for categorizing our Option pages
	/// </summary>
	[DefaultProperty("Text")]
	public class OptionSectionPanel : Panel
	{
		// properties
		// Good for backwards compatibility : Control does not have an Image property
		private Point _imageLocation;
		/// <summary>
		/// Fixed colours for the etched rule, with no property to change them: the shadow line is
		/// drawn first and the highlight line one pixel below it.
		/// </summary>
		private Color _highlight = Color.FromKnownColor ( KnownColor.ControlLightLight );
		private Color _shadow    = Color.FromKnownColor ( KnownColor.ControlDark );
		private Image _image     = null;
		private System.ComponentModel.IContainer components = null;
		
		// default contructor
		public OptionSectionPanel()
		{
			// Puts the image 20 pixels below the top edge unless ImageLocation is changed.
			_imageLocation = new Point ( 0, 20 );
			this.SetStyle ( ControlStyles.DoubleBuffer, true );
			InitializeComponent();
		}

		// dispose used resources
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// paint the background
		protected override void OnPaintBackground ( PaintEventArgs pe )
		{
			base.OnPaintBackground ( pe );
			
			StringFormat fmt = new StringFormat ( StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap );
			Graphics g       = pe.Graphics;
			// Measuring a trailing space with MeasureTrailingSpaces leaves a gap between the text
			// and the rule, and NoWrap keeps the heading on one line, so sz.Width is where the
			// rule starts.
			SizeF sz         = g.MeasureString ( Text + " ", this.Font, this.Width, fmt );
			// The rule sits at half the text height; for example, a 14-pixel-high heading gives
			// lines at y = 7 and y = 8.
			float mid        = sz.Height / 2;
			Brush hiBrush    = new SolidBrush ( _highlight );
			Pen hiPen        = new Pen ( hiBrush, 1 );
			Brush shBrush    = new SolidBrush ( _shadow );
			Pen shPen        = new Pen ( shBrush, 1 );

			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			g.DrawString ( Text, this.Font, SystemBrushes.FromSystemColor ( this.ForeColor ), new PointF ( 0, 0 ), fmt );
			g.DrawLine ( shPen,  sz.Width, mid,     this.Width, mid );
			g.DrawLine ( hiPen,  sz.Width, mid + 1, this.Width, mid + 1);

			if ( _image != null )
				g.DrawImage ( _image, _imageLocation.X, _imageLocation.Y, _image.Width, _image.Height );
			// The format, pens and brushes are created on each paint and disposed here; the image
			// is left alone.
			fmt.Dispose();
			hiPen.Dispose();
			shPen.Dispose();
			hiBrush.Dispose();
			shBrush.Dispose();
		}

		#region properties

		// Text from Panel needs to be set to visible
		[Localizable ( true ), Category ( "Appearance" ), Browsable ( true ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ), DefaultValue ( null ),]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; Invalidate (); }
		}

		// image should display in panel
		[Browsable ( true ), Category ( "Appearance" ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ), DefaultValue ( null )]
		public Image Image
		{
			get { return _image; }
			set { _image = value; Invalidate (); }
		}

		[Category ( "Layout" ), Browsable ( true ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible )]
		public Point ImageLocation
		{
			get { return _imageLocation; }
			set { _imageLocation = value; Invalidate (); }
		}
		#endregion

		#region Designer generated code
		private void InitializeComponent()
		{
			this.Size = new System.Drawing.Size(220, 150);
		}
		#endregion
	}
}
