/*
 * Collapsible panel whose top-docked title label switches it between its full height and just the
 * label's height. A left-button release on the label flips Expanded, whose setter runs
 * OnExpandedChanged: the panel is resized first, then ExpandedChanged subscribers are notified,
 * then everything repaints. The label's Paint handler draws the whole header (chevrons, hover
 * edge, optional icon and stored title), and the mouse enter and leave handlers keep a hover flag
 * that this drawing reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sand.Services.CodeXchange.Client.Controls
{
    public class ExplorerGroup : Panel
    {
        #region | Fields |

        /// <summary>
        /// Chevron area begins this many pixels left of the label's right edge; the hover box in
        /// DrawChevronEdge shares that origin.
        /// </summary>
        private const int CHEVRON_X_PADDING = 22;
        /// <summary>
        /// Top inset for the chevrons, also reused as the left and top inset for the icon and the
        /// icon-less title.
        /// </summary>
        private const int CHEVRON_Y_PADDING = 4;
        /// <summary>
        /// Backing delegate for ExpandedChanged; null while nobody subscribes, which
        /// OnExpandedChanged checks.
        /// </summary>
        private EventHandler m_ExpandedChanged;

        /// <summary>
        /// Full height, captured only when collapsing and restored on expand; 0 until then.
        /// </summary>
        private int m_PanelHeight;
        private bool m_Expanded = true;
        /// <summary>
        /// Set by the label's mouse enter, cleared by either leave handler; selects the hover edge
        /// and label back colour while painting.
        /// </summary>
        private bool m_MouseIsOverTitle = false;
        /// <summary>
        /// Title drawn on the header; the label's own Text is left unset here.
        /// </summary>
        private string m_Title = String.Empty;
        private Bitmap m_Icon = null;

        private System.ComponentModel.IContainer components;

        protected System.Windows.Forms.Label TitleLabel;

        #endregion

        #region | Constructors |

        /// <summary>
        /// Default Constructor
        /// Initializes the components and 
        /// the title label control
        /// </summary>
        public ExplorerGroup() 
        {
            // The container must exist before InitializeComponent and is what Dispose releases.
            components = new System.ComponentModel.Container();
            InitializeComponent();
        }

        #endregion

        #region | Events |

        public event EventHandler ExpandedChanged
        {
            add { m_ExpandedChanged += value; }
            remove { m_ExpandedChanged -= value; }
        }

        private void TitleLabel_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the left button toggles, and only when the release point lies inside the
            // label's bounds rectangle.
            if (e.Button == MouseButtons.Left && TitleLabel.Bounds.Contains(e.X, e.Y))
                Expanded = !Expanded;
        }

        /// <summary>
        /// Clears hover state when the pointer leaves the panel, not only the label.
        /// </summary>
        private void ExplorerGroup_MouseLeave(object sender, EventArgs e)
        {
            TitleLabel.Cursor = Cursors.Default;
            m_MouseIsOverTitle = false;
            TitleLabel.Refresh();
        }

        private void TitleLabel_MouseLeave(object sender, EventArgs e)
        {
            TitleLabel.Cursor = Cursors.Default;
            m_MouseIsOverTitle = false;
            TitleLabel.Refresh();
        }

        private void TitleLabel_MouseEnter(object sender, EventArgs e)
        {
            TitleLabel.Cursor = Cursors.Hand;
            m_MouseIsOverTitle = true;
            TitleLabel.Refresh();
        }

        private void TitleLabel_Paint(object sender, PaintEventArgs e)
        {
            DrawHeader(e.Graphics);
        }

        #endregion

        #region | Properties |

        [Category("Appearance"), Description("The text contained in the control")]
        [Browsable(true)]
        public override string Text
        {
            get { return m_Title; }
            set 
            { 
                // Refresh repaints the panel and its child label so the new title is drawn.
                m_Title = value;
                Refresh();
            }
        }

        [Category("Appearance"), Browsable(true), Description("Determines whether the panel's contents are shown or not"), DefaultValue(true)]
        public bool Expanded
        {
            get { return m_Expanded; }
            set
            {
                // There is no equality check, so assigning the current value still resizes, raises
                // ExpandedChanged and repaints.
                m_Expanded = value;
                OnExpandedChanged();
            }
        }

        [Category("Appearance"), Browsable(true), Description("")]
        public Bitmap Icon
        {
            get { return m_Icon; }
            set
            {
                m_Icon = value;
                this.Refresh();
            }
        }

        #endregion

        #region | Private |

        private void ChangeExpansionDisplay()
        {
            // If the panel is expanded then set the height to the
            // original panel height, once one was remembered - else, unless
            // it is already collapsed, remember the height and shrink the
            // panel to its title
            if (m_Expanded)
            {
                // Example: a 150-pixel panel with a 24-pixel label collapses to 24 and stores 150;
                // expanding restores 150. Before any collapse the stored value is 0 and the height
                // stays as it is.
                if (m_PanelHeight > 0)
                    Height = m_PanelHeight;
            }
            else if (Height != TitleLabel.Height)
            {
                m_PanelHeight = Height;
                Height = TitleLabel.Height;
            }
        }

        private Rectangle HeaderBounds
        {
            get
            {
                return new Rectangle(0, 0, TitleLabel.Bounds.Width, TitleLabel.Bounds.Height);
            }
        }

        #endregion

        #region | Protected |

        protected void OnExpandedChanged()
        {
            // Resizing comes before the event so handlers see the new height.
            ChangeExpansionDisplay();
            if (m_ExpandedChanged != null)
                m_ExpandedChanged(this, EventArgs.Empty);
            Refresh();
        }

        private void DrawChevrons(Graphics g, int x, int y, int offset)
        {
            // Collapsed draws two downward-pointing chevrons (negative offset), expanded two
            // upward-pointing ones, each pair stacked offset pixels apart.
            if (!Expanded)
            {
                DrawChevron(g, x + offset + 1, y + offset, -offset);
                DrawChevron(g, x + offset + 1, y + (2 * offset), -offset);
            }
            else
            {
                DrawChevron(g, x + offset + 1, y + (2 * offset), offset);
                DrawChevron(g, x + offset + 1, y + (3 * offset), offset);
            }
        }

        private void DrawChevron(Graphics g, int x, int y, int offset)
        {
            using (Pen p = new Pen(Color.White))
            {
                // Left end, apex moved vertically by the offset, right end; width is twice the
                // absolute offset. With offset -3 at (184, 10) the points are (184,10), (187,13),
                // (190,10).
                Point[] points = new Point[] { 
                    new Point(x, y), 
                    new Point(x + Math.Abs(offset), y - offset), 
                    new Point(x + (2 * Math.Abs(offset)), y) 
                };
                g.DrawLines(p, points);
            }
        }

        protected void DrawHeader(Graphics graphics)
        {
            // Example with a 200-pixel-wide label at top 0: x = 178, y = 4; offsetRec sits at
            // (180, 7), so the chevron offset is 12 / 4 = 3 and chevrons start at x 184.
            int x = TitleLabel.Bounds.Right - CHEVRON_X_PADDING;
            int y = TitleLabel.Bounds.Top + CHEVRON_Y_PADDING;

            Rectangle rect = new Rectangle(x, y, 12, 12);
            Rectangle offsetRec = new Rectangle((x + rect.Width / 3 - 2), y + 3, 12, 12);
            DrawChevrons(graphics, offsetRec.X, offsetRec.Y, offsetRec.Width / 4);

            // Chevrons first, then hover edge, icon and title on top.
            DrawChevronEdge(graphics);
            DrawHeaderIcon(graphics);
            DrawHeaderTitle(graphics);

            if (m_MouseIsOverTitle)
            {
                TitleLabel.BackColor = SystemColors.ActiveCaption;
            }
            else
            {
                TitleLabel.BackColor = SystemColors.AppWorkspace;
            }
        }

        protected void DrawHeaderTitle(Graphics graphics)
        {
            using (Brush brush = new SolidBrush(SystemColors.ActiveCaptionText))
            {
                // Bold variant of the panel's Font, not the label's Tahoma font; disposed after
                // the single draw.
                using (Font boldFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold))
                {
                    // With an icon the title starts at x 20, past the icon drawn at (4, 4);
                    // without one it starts at the 4-pixel inset.
                    if (m_Icon != null)
                    {
                        graphics.DrawString(m_Title, 
                            boldFont, 
                            brush, 
                            20, 
                            CHEVRON_Y_PADDING, 
                            StringFormat.GenericDefault);
                    }
                    else
                    {
                        graphics.DrawString(m_Title, 
                            boldFont, 
                            brush, 
                            CHEVRON_Y_PADDING,
                            CHEVRON_Y_PADDING, 
                            StringFormat.GenericDefault);
                    }
                }
            }
        }

        protected void DrawHeaderIcon(Graphics graphics)
        {
            if (m_Icon != null)
                graphics.DrawImage(m_Icon, CHEVRON_Y_PADDING, CHEVRON_Y_PADDING);
        }

        private void DrawChevronEdge(Graphics graphics)
        {
            // Only while hovering: an 18 by 16 box at the chevron origin, light on top and left,
            // dark on right and bottom, giving a raised button look.
            if (m_MouseIsOverTitle)
            {
                Rectangle bounds = TitleLabel.Bounds;
                int x = bounds.Right - CHEVRON_X_PADDING;
                int y = bounds.Top + CHEVRON_Y_PADDING;

                Pen lightPen = new Pen(SystemColors.ControlLightLight);
                Pen darkPen = new Pen(Color.DarkGray);

                Rectangle rec = new Rectangle(x, y, 18, 16);
                graphics.DrawLine(lightPen, x, y, x, y + rec.Height);
                graphics.DrawLine(lightPen, x, y, x + rec.Width, y);
                graphics.DrawLine(darkPen, x + rec.Width, y, x + rec.Width, y + rec.Height);
                graphics.DrawLine(darkPen, x + rec.Width, y + rec.Height, x, y + rec.Height);
                lightPen.Dispose();
                darkPen.Dispose();
            }
        }
        #endregion

        #region | Component Designer generated code |
        /// <summary>
        /// The label is docked to the top and its paint, mouse enter, mouse up and mouse leave
        /// events are wired here, plus the panel's own mouse leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.TitleLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // TitleLabel
            //
            this.TitleLabel.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.TitleLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.TitleLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.TitleLabel.Location = new System.Drawing.Point(17, 17);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(200, 24);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TitleLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.TitleLabel_Paint);
            this.TitleLabel.MouseEnter += new System.EventHandler(this.TitleLabel_MouseEnter);
            this.TitleLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleLabel_MouseUp);
            this.TitleLabel.MouseLeave += new System.EventHandler(this.TitleLabel_MouseLeave);
            //
            // ExplorerGroup
            //
            this.Controls.Add(this.TitleLabel);
            this.MouseLeave += new System.EventHandler(this.ExplorerGroup_MouseLeave);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Disposes the container created in the constructor, then runs the panel's base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
    }
}
