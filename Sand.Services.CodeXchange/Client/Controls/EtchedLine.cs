using System.Windows.Forms;

namespace Sand.Services.CodeXchange.Client.Controls
{
	/// <summary>
	/// Draws one 3D edge of its bounds, such as an etched line under a dialog's banner.
	/// </summary>
	public class EtchedLine : Control
	{
		private Border3DSide m_BorderSide = Border3DSide.Bottom;
		private Border3DStyle m_BorderStyle = Border3DStyle.Etched;

		public EtchedLine()
		{
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public Border3DSide BorderSide
		{
			get { return m_BorderSide; }
			set { m_BorderSide = value; Invalidate(); }
		}

		public Border3DStyle BorderStyle
		{
			get { return m_BorderStyle; }
			set { m_BorderStyle = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, m_BorderStyle, m_BorderSide);
		}
	}
}
