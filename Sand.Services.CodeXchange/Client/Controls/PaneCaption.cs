/*
 * Paints a caption strip that fills its client area with the system's active or inactive caption
 * color and draws the caption text on top, left-aligned, vertically centered and cut with an
 * ellipsis when it is too long. Each property setter stores its value and invalidates the control,
 * so the next paint shows the change.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Sand.Services.CodeXchange.Client.Controls
{
	/// <summary>
	/// Clickable caption bar, drawn highlighted when both Active and AllowActive are set.
	/// </summary>
	public class PaneCaption : Control
	{
		private string m_Caption = string.Empty;
		private bool m_Active = false;
		private bool m_AllowActive = true;

		public PaneCaption()
		{
			// UserPaint, AllPaintingInWmPaint and DoubleBuffer let OnPaint draw the whole control
			// in one buffered pass without a separate background erase, and ResizeRedraw repaints
			// on every size change so the text stays centered.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			this.Cursor = Cursors.Hand;
		}

		public string Caption
		{
			get { return m_Caption; }
			set { m_Caption = value; Invalidate(); }
		}

		public bool Active
		{
			get { return m_Active; }
			set { m_Active = value; Invalidate(); }
		}

		public bool AllowActive
		{
			get { return m_AllowActive; }
			set { m_AllowActive = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// With AllowActive false the caption keeps the inactive colors whatever Active holds.
			bool highlighted = m_Active && m_AllowActive;
			Color back = highlighted ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
			Color fore = highlighted ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
			using (Brush backBrush = new SolidBrush(back))
				e.Graphics.FillRectangle(backBrush, this.ClientRectangle);
			TextRenderer.DrawText(e.Graphics, m_Caption, this.Font, this.ClientRectangle, fore,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}
}
