/*
 * A PictureBox whose Text chooses what it paints: known command names draw a white vector icon
 * centred in the control, and any other non-empty text is drawn centred in ForeColor. Setting Text
 * invalidates the control, so the next OnPaint call redraws it. OnPaint passes the control's
 * centre to one private draw method per icon. Most icons scale with symbolSize, while the Panel
 * and Exit icons use fixed pixel offsets.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SensorDemoNET35
{
    class UserPictureBox : PictureBox
    {
        /// <summary>
        /// Backing store for Text; it is kept here rather than in the base class so the setter can
        /// force a repaint.
        /// </summary>
        private string text;
        /// <summary>
        /// Edge length in pixels of the Play and Stop icons; the other icons derive their bar
        /// lengths and heights from it.
        /// </summary>
        private int symbolSize = 32;

        public override string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                // Without invalidation, a changed Text would only appear after some other repaint.
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Empty text paints only what the base PictureBox draws.
            if (Text != string.Empty)
            {
                // Matching is exact and case-sensitive, so "play" falls through to the default
                // text rendering.
                switch (Text)
                {
                    case "Play":
                        this.drawPlay(this.Width / 2, this.Height / 2, e.Graphics);
                        break;
                    case "Stop":
                        this.drawStop(this.Width / 2, this.Height / 2, e.Graphics);
                        break;
                    case "Prev":
                        this.drawPrev(this.Width / 2, this.Height / 2, e.Graphics);
                        break;
                    case "Next":
                        this.drawNext(this.Width / 2, this.Height / 2, e.Graphics);
                        break;
                    case "Eject":
                        this.drawEject(this.Width / 2, this.Height / 2, e.Graphics);
                        break;
                    case "List":
                        this.drawList(this.Width / 2, this.Height / 2, e.Graphics);
                        break;
                    case "Panel":
                        this.drawPanel(this.Width / 2, this.Height / 2, e.Graphics);
                        break;
                    case "Minimize":
                        this.drawMinimize(this.Width / 2, this.Height / 2, e.Graphics);
                        break;
                    case "Exit":
                        this.drawExit(this.Width / 2, this.Height / 2, e.Graphics);
                        break;
                    default:
                        // Centring subtracts the measured string size from the client size and
                        // halves it; text wider than the control gets a negative x and is clipped
                        // at both edges.
                        SizeF textLen = e.Graphics.MeasureString(this.Text, this.Font);
                        using (SolidBrush brush = new SolidBrush(this.ForeColor))
                            e.Graphics.DrawString(this.Text, this.Font,
                                    brush,
                                    (this.ClientSize.Width - textLen.Width) / 2,
                                    (this.ClientSize.Height - textLen.Height) / 2);
                        break;
                }
            }
        }

        #region Draw Control Functions
        private void drawPlay(int x, int y, Graphics g)
        {
            // The icon is shifted one pixel right and down from the centre passed in, as are Stop,
            // Next and Prev.
            x = x + 1;
            y = y + 1;

            // With a 64x48 control, the shifted centre is (33,25), giving a right-pointing
            // triangle with corners (17,41), (49,25) and (17,9).
            Point pt1 = new Point(x - symbolSize / 2, y + symbolSize / 2);
            Point pt2 = new Point(x + symbolSize / 2, y);
            Point pt3 = new Point(x - symbolSize / 2, y - symbolSize / 2);

            Point[] pts = { pt1, pt2, pt3 };

            g.FillPolygon(new SolidBrush(Color.White), pts);
        }

        private void drawStop(int x, int y, Graphics g)
        {
            x = x + 1;
            y = y + 1;

            // This fills a 32x32 square whose top-left corner sits half a side up and left of the
            // shifted centre.
            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x - symbolSize / 2, y - symbolSize / 2, symbolSize, symbolSize));
        }

        private void drawNext(int x, int y, Graphics g)
        {
            x = x + 1;
            y = y + 1;

            // The first triangle spans x-9 to x-1, and the second spans x-1 to x+6, so the two
            // share an edge. A 2-pixel bar follows at x+6, and all three parts are symbolSize
            // tall.
            Point pt1 = new Point(x - 9, y + symbolSize / 2);
            Point pt2 = new Point(x - 1, y);
            Point pt3 = new Point(x - 9, y - symbolSize / 2);
            Point[] pts = { pt1, pt2, pt3 };
            g.FillPolygon(new SolidBrush(Color.White), pts);

            pt1 = new Point(x - 1, y + symbolSize / 2);
            pt2 = new Point(x + 6, y);
            pt3 = new Point(x - 1, y - symbolSize / 2);
            pts = new Point[]{ pt1, pt2, pt3 };
            g.FillPolygon(new SolidBrush(Color.White), pts);

            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x + 6, y - symbolSize / 2, 2, symbolSize));
        }

        private void drawPrev(int x, int y, Graphics g)
        {
            x = x + 1;
            y = y + 1;

            // Next mirrored about the centre: the triangles point left, ending at x-6, and the bar
            // covers x-9 to x-8.
            Point pt1 = new Point(x + 9, y + symbolSize / 2);
            Point pt2 = new Point(x + 1, y);
            Point pt3 = new Point(x + 9, y - symbolSize / 2);
            Point[] pts = { pt1, pt2, pt3 };
            g.FillPolygon(new SolidBrush(Color.White), pts);

            pt1 = new Point(x + 1, y + symbolSize / 2);
            pt2 = new Point(x - 6, y);
            pt3 = new Point(x + 1, y - symbolSize / 2);
            pts = new Point[]{ pt1, pt2, pt3 };
            g.FillPolygon(new SolidBrush(Color.White), pts);

            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x - 9, y - symbolSize / 2, 2, symbolSize));
        }

        private void drawEject(int x, int y, Graphics g)
        {
            // There is no one-pixel shift here. The triangle's apex is half a symbol above the
            // centre, and its 32-pixel base lies on the centre line.
            Point pt1 = new Point(x, y - symbolSize / 2);
            Point pt2 = new Point(x - symbolSize / 2, y);
            Point pt3 = new Point(x + symbolSize / 2, y);
            Point[] pts = { pt1, pt2, pt3 };
            g.FillPolygon(new SolidBrush(Color.White), pts);

            // The 30-pixel-wide, 3-pixel-tall bar starts 3 pixels below the triangle's base, with
            // one pixel of inset on each side.
            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x - symbolSize / 2 + 1, y + 3,
                                            symbolSize - 2, 3));
        }

        private void drawList(int x, int y, Graphics g)
        {
            // Three 2-pixel lines start at y-6, y-1 and y+4, a 5-pixel pitch, so the group spans
            // y-6 to y+6.
            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x - symbolSize / 2 + 1, y - 6,
                                            symbolSize - 2, 2));

            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x - symbolSize / 2 + 1, y - 1,
                                            symbolSize - 2, 2));

            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x - symbolSize / 2 + 1, y + 4,
                                            symbolSize - 2, 2));
        }

        private void drawPanel(int x, int y, Graphics g)
        {
            // This is a 3x3 grid of 4x4 squares on a 5-pixel pitch, with a 1-pixel gap between
            // squares. The grid covers x-7 to x+7 and y-6 to y+8, independent of symbolSize.
            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x - 7, y - 6, 4, 4));

            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x - 2, y - 6, 4, 4));

            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x + 3, y - 6, 4, 4));

            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x - 7, y - 1, 4, 4));

            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x - 2, y - 1, 4, 4));

            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x + 3, y - 1, 4, 4));

            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x - 7, y + 4, 4, 4));

            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x - 2, y + 4, 4, 4));

            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x + 3, y + 4, 4, 4));
        }

        private void drawMinimize(int x, int y, Graphics g)
        {
            // With symbolSize 32, this outlines a 14x14 square from (x-7,y-7). The 14x3 bar
            // starting at y+4 then overlaps the outline's lower edge.
            g.DrawRectangle(new Pen(Color.White, 1),
                            x - 7, y - 7,
                            symbolSize / 2 - 2, symbolSize / 2 - 2);

            g.FillRectangle(new SolidBrush(Color.White),
                            new Rectangle(x - 7, y + 4,
                                          symbolSize / 2 - 2, 3));
        }

        private void drawExit(int x, int y, Graphics g)
        {
            // The two 2-pixel-wide diagonals cross at the centre and form an X within a 14-pixel
            // square.
            g.DrawLine(new Pen(Color.White, 2), x - 7, y - 7, x + 7, y + 7);
            g.DrawLine(new Pen(Color.White, 2), x + 7, y - 7, x - 7, y + 7);
        }
        #endregion
    }
}
