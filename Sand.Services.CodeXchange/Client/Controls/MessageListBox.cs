using System;
using System.Web.Services;
using System.Drawing;
using System.Windows.Forms;

namespace Sand.Services.CodeXchange.Client.Controls
{
	/// <summary>
	/// List box that draws comments below a header row.
	/// </summary>
	public class MessageListBox : ListBox
	{
		private const int WM_ERASEBKGND = 0x0014;

		private Bitmap		m_bmpItem;
		private Font		m_fontHeader;
		private Graphics	m_graphics;
		private StringFormat m_format;

		public MessageListBox()
		{		
			// the items are drawn by this control
			this.DrawMode = DrawMode.OwnerDrawVariable;

			// string format of rows
			m_format = new StringFormat();
			m_format.Trimming = StringTrimming.EllipsisCharacter;

			// header font
			m_fontHeader = new Font("tahoma", this.Font.Size, FontStyle.Bold);
		}

		// create the offscreen bitmap for an item
		private void CreateOffscreenGraphics(int index)
		{
			// get the bounds of the item
			if(index >= 0 && index < this.Items.Count)
			{
				Rectangle rect = this.GetItemRectangle(index);

				// The bitmap and its Graphics are shared by all rows and rebuilt only when the row
				// size changes; header and body rows differ in height, so drawing alternates them.
				if (m_bmpItem == null || 
					m_bmpItem.Width != rect.Width|| m_bmpItem.Height != rect.Height) 
				{
					// clean up.
					if(m_bmpItem != null)
						m_bmpItem.Dispose();	

					// get it ready to be used;
					m_bmpItem = new Bitmap(rect.Width, rect.Height); 

					// clean up.
					if(m_graphics != null)
						m_graphics.Dispose();
					
					m_graphics = Graphics.FromImage(m_bmpItem);		// convert it to a graphics object so we can use them functions
				}
			}
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem (e);

			if(e.Index >= 0)
			{
				if(e.Index == 0)
					e.ItemHeight = this.Font.Height + Consts.Buffer * 2 + Consts.Buffer;
				else
					e.ItemHeight = this.Font.Height * 3 + Consts.Buffer * 5;
			}
		}		

		#region Properties		
		////////////////////////////////////////////////////
		/// Comments
		///
		public CodeXchangeService.Comment[] Comments
		{
			set
			{
				// clear our existing list
				Clear();
				
				// create our list items
				foreach(CodeXchangeService.Comment comment in value)
					this.Items.Add(comment);
			}
		}

		public void Clear()
		{
			this.Items.Clear();
			// Index 0 is always a placeholder that OnMeasureItem and OnDrawItem treat as the
			// header row, so real comments start at index 1.
			this.Items.Add(new CodeXchangeService.Comment());
			this.Invalidate();
		}
		
		#endregion

		#region Drawing Methods

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem (e);

			if(e.Index < 0 || e.Index >=this.Items.Count)
				return;
			
			// create our offline graphics
			CreateOffscreenGraphics(e.Index);
			
			// erase the last item						
			m_graphics.Clear(SystemColors.Window);		

			// header
			if(e.Index == 0)
				DrawHeader(m_graphics, e.Bounds.Width, e.Bounds.Height);		
			else
				DrawRow(m_graphics, e.Bounds.Width, e.Bounds.Height, (CodeXchangeService.Comment)Items[e.Index]);
		
			// draw the image onto the item
			e.Graphics.DrawImage(m_bmpItem, e.Bounds.Left, e.Bounds.Top, m_bmpItem.Width, m_bmpItem.Height);
		}

		private void DrawHeader(Graphics g, int width, int height)
		{
			g.DrawString("Subject/Comment", m_fontHeader, SystemBrushes.ControlText, Consts.Buffer, height - m_fontHeader.Height - Consts.Buffer);
			
			// Below this width the date and user columns would overlap the subject, so they are
			// left out.
			if(width > Consts.DrawRightSideWidth)
			{
				g.DrawString("Comment Date", m_fontHeader, SystemBrushes.ControlText, width - Consts.RightBuffer, height - m_fontHeader.Height - Consts.Buffer);	
				// The user column sits one column width left of the date column, at width minus
				// 240.
				g.DrawString("User", m_fontHeader, SystemBrushes.ControlText, width - Consts.RightBuffer -Consts.RightBuffer, height - m_fontHeader.Height - Consts.Buffer);	
			}
			
			g.DrawLine(Pens.LightGray, 0, height - 1, width, height - 1);
		}

		private void DrawRow(Graphics g, int width, int height, CodeXchangeService.Comment item)
		{			
			g.DrawString(item.Subject, m_fontHeader, Brushes.DarkOrange, Consts.Buffer, Consts.Buffer);
			
			if(width >Consts.DrawRightSideWidth)
			{
				g.DrawString(item.Date.ToShortDateString(), this.Font, Brushes.DarkGray, width - Consts.RightBuffer, Consts.Buffer);
				g.DrawString(item.AuthorFriendlyName, this.Font, Brushes.LightSteelBlue, width - Consts.RightBuffer - Consts.RightBuffer, Consts.Buffer);
			}
			
			// The preview starts below the subject line and gets exactly two lines; longer text is
			// cut with an ellipsis by m_format.
			RectangleF drawarea = new RectangleF(Consts.Buffer, this.Font.Height + Consts.Buffer * 3, width - Consts.Buffer * 2, this.Font.Height * 2);
			g.DrawString(item.Text, this.Font, SystemBrushes.ControlText, drawarea, m_format);
			
			// divider
			g.DrawLine(Pens.LightGray, 0, height - 1, width, height - 1);
		}

		#endregion

		protected override void WndProc(ref Message m)
		{
			// see if there any extra area below this, since we will have autosize off, this is possible
			if(m.Msg == WM_ERASEBKGND)
			{
				if(this.Items.Count > 0)
				{
					Rectangle last = this.GetItemRectangle(this.Items.Count-1);

					// make sure the last item is on the screen...
					if(last.Bottom != 0 && last.Bottom < this.DisplayRectangle.Bottom)
					{
						// if so lets fill that area with the listbox background color
						Graphics g= Graphics.FromHwnd(this.Handle);
						g.FillRectangle(SystemBrushes.Window, this.DisplayRectangle.Left, last.Bottom, this.DisplayRectangle.Width, this.DisplayRectangle.Bottom - last.Bottom);
						g.Dispose();
					}
				}
			}
			else
				base.WndProc (ref m);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				m_fontHeader.Dispose();
				m_format.Dispose();
				if(m_graphics != null)
					m_graphics.Dispose();
				if(m_bmpItem != null)
					m_bmpItem.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// Column positions depend on the width, so every row must be redrawn after a resize.
			this.Invalidate();
		}

		private class Consts
		{
			public const int Buffer = 4;
			public const int RightBuffer = 120;
			public const int DrawRightSideWidth = 360;
		}
	}
}
