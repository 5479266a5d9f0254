/*
 * Turns a ComboBox into a fully self-drawn, non-editable drop-down list. OnPaint fills the face
 * and draws the selected text, the DrawItem handler paints each list entry, and WndProc draws the
 * border, the button area and the arrow after the base control has handled WM_PAINT. The mouse and
 * focus handlers switch the border between BorderColorHover and the colour last set from outside.
 * Each handler raises _BorderColorChangedByEvent just before assigning BorderColor, and the setter
 * clears it again, so the remembered colour survives the temporary changes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Valdalix.UI.Controls
{
    public class AdvancedComboBox : ComboBox
    {
        private const string DesignerCategory = @"Advanced Customizations by Valdalix";

        #region Farben

        [System.ComponentModel.Category(DesignerCategory)]
        [System.ComponentModel.Description("Hintergrundfarbe des Randes.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), @"Gray")]
        public System.Drawing.Color BorderColor
        {
            get
            {
                return _BorderColor;
            }
            set
            {
                _BorderColor = value;
                
                // Only an assignment made while the flag is false, from the designer or other
                // code, updates the colour to restore. Clearing the flag afterwards makes the next
                // outside assignment count as direct again.
                if (!this._BorderColorChangedByEvent)
                    this._BorderColorOrig = value;
                this._BorderColorChangedByEvent = false;
            }
        }

        [System.ComponentModel.Category(DesignerCategory)]
        [System.ComponentModel.Description("Schriftfarbe, wenn das Control disabled ist.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), @"Gray")]
        public System.Drawing.Color ForeColorDisabled { get; set; } = System.Drawing.Color.Gray;

        [System.ComponentModel.Category(DesignerCategory)]
        [System.ComponentModel.Description("Hintergrundfarbe des Randes beim Maushover.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), @"Gray")]
        public System.Drawing.Color BorderColorHover { get; set; } = System.Drawing.Color.Gray;

        [System.ComponentModel.Category(DesignerCategory)]
        [System.ComponentModel.Description("Hintergrundfarbe der hervorgehobenen Menüitems.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), @"Highlight")]
        public System.Drawing.Color HighlightColor { get; set; } = System.Drawing.SystemColors.Highlight;

        [System.ComponentModel.Category(DesignerCategory)]
        [System.ComponentModel.Description("Hintergrundfarbe des Dropdownbuttons (rechter Button).")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), @"LightGray")]
        public System.Drawing.Color DropdownButtonColor { get; set; } = System.Drawing.Color.LightGray;

        [System.ComponentModel.Category(DesignerCategory)]
        [System.ComponentModel.Description("Hintergrundfarbe des Pfeils im Dropdownbutton (rechter Button).")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), @"Black")]
        public System.Drawing.Color ArrowBrush { get; set; } = System.Drawing.Color.Black;

        [System.ComponentModel.Category(DesignerCategory)]
        [System.ComponentModel.Description("Hintergrundfarbe des Pfeils im Dropdownbutton (rechter Button) bei aufgeklappter Liste.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), @"Black")]
        public System.Drawing.Color ArrowBrushPressed { get; set; } = System.Drawing.Color.Black;

        #endregion

        #region Settings

        [System.ComponentModel.Category(DesignerCategory)]
        [System.ComponentModel.Description("Färbt den Hintergrund der Combobox ein, wenn das Control aktiv ist.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Boolean), @"true")]
        public bool DoColorBackground { get; set; } = true;

        [System.ComponentModel.Category(DesignerCategory)]
        [System.ComponentModel.Description("Färbt den Hintergrund des Dropdownbuttons (rechter Button) ein.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Boolean), @"true")]
        public bool DoColorDropdownButton { get; set; } = true;

        #endregion

        #region CTor

        public AdvancedComboBox()
        {
            // UserPaint sends painting to OnPaint, while the double-buffer styles draw off-screen
            // first so the fill and text do not flicker.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            // OwnerDrawFixed makes the list raise DrawItem once per visible entry, which
            // AdvancedComboBox_DrawItem handles.
            DrawMode = DrawMode.OwnerDrawFixed;
            FlatStyle = FlatStyle.Flat;
            // With DropDownList there is no edit box, so Text is always the selected item's text,
            // which OnPaint draws itself.
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawItem += AdvancedComboBox_DrawItem;
        }

        #endregion

        #region Member

        private System.Drawing.Color _BorderColor = System.Drawing.Color.Gray;

        /// <summary>
        /// Set to true by a mouse or focus handler right before it assigns BorderColor; the setter
        /// reads it and clears it.
        /// </summary>
        private bool _BorderColorChangedByEvent = false;

        /// <summary>
        /// The border colour most recently assigned from outside; mouse leave, focus gain and focus
        /// loss restore it.
        /// </summary>
        private System.Drawing.Color _BorderColorOrig = System.Drawing.Color.Gray;

        #endregion

        #region Override

        protected override void OnPaint(PaintEventArgs e)
        {
            Brush brush = null;

            // When this is false, nothing is filled here, and the face keeps whatever the buffer
            // already held.
            if(DoColorBackground)
            {
                if (this.Focused)
                    brush = new SolidBrush(HighlightColor);
                else
                    brush = new SolidBrush(this.BackColor);

                System.Drawing.Rectangle fillRectangle = new System.Drawing.Rectangle(0, 0, this.Width, this.Height);
                e.Graphics.FillRectangle(brush, fillRectangle);
                brush.Dispose();
            }

            if (this.Enabled)
                brush = new SolidBrush(this.ForeColor);
            else
                brush = new SolidBrush(this.ForeColorDisabled);

            SizeF textSize = e.Graphics.MeasureString(this.Text, this.Font);
            // Text is drawn at the left edge and centred vertically. For example, with Height 21
            // and a measured height of 15.6, the cast happens before the division, so y = 10 -
            // 15/2 = 10 - 7 = 3.
            e.Graphics.DrawString(this.Text, this.Font, brush, new Point(0, this.Height / 2 - (int)textSize.Height / 2));
            brush.Dispose();
        }

        void AdvancedComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no entry to draw, and Items[-1] would throw.
            if (e.Index < 0) return;

            // While the control is unfocused, this handler leaves entries unpainted.
            if (!this.Focused)
                return;

            // The handler is attached only in the constructor, so sender is this control.
            ComboBox cmb = sender as ComboBox;
            
            Brush brush = null;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                brush = new SolidBrush(HighlightColor);
            }
            else
            {
                brush = new SolidBrush(cmb.BackColor);
            }

            e.Graphics.FillRectangle(brush, e.Bounds);
            brush.Dispose();

            // Entry text uses ForeColor even when the control is disabled and is placed at the
            // top-left corner of the entry's bounds.
            using (Brush foreBrush = new SolidBrush(cmb.ForeColor))
                e.Graphics.DrawString(cmb.Items[e.Index].ToString(), e.Font, foreBrush, new Point(e.Bounds.X, e.Bounds.Y));
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The base call runs first so the border and arrow drawn below land on top of what the
            // system painted.
            base.WndProc(ref m);

            // #F On Paint Event.
            if (m.Msg == 0x000F)
            {
                // The drawing happens on a fresh Graphics for the window, outside any
                // PaintEventArgs, so this code disposes it itself.
                Graphics graphics = this.CreateGraphics();

                // Randfarbe.
                Pen pen = new Pen(this.BorderColor, 2);
                graphics.DrawRectangle(pen, this.ClientRectangle);

                GraphicsPath path;
                PointF point1, point2, point3;
                Brush brush;

                // Wenn Dropdownbutton gefärbt werden soll.
                if(DoColorDropdownButton)
                {
                    // Dropdownbutton ausmalen.
                    System.Drawing.Rectangle r2 = new System.Drawing.Rectangle(this.Width - 18, 1, 17, this.Height - 2);
                    using (Brush buttonBrush = new System.Drawing.SolidBrush(DropdownButtonColor))
                        graphics.FillRectangle(buttonBrush, r2);
                }

                // Dropdownbutton zeichnen.
                path = new GraphicsPath();
                // With Width 120 and Height 21, integer division gives the points (107,8), (114,8)
                // and (111,11): a triangle 7 wide and 3 high pointing down. FillPath closes the
                // open figure before filling it.
                point1 = new PointF(this.Width - 13, (this.Height - 5) / 2);
                point2 = new PointF(this.Width - 6, (this.Height - 5) / 2);
                point3 = new PointF(this.Width - 9, (this.Height + 2) / 2);
                path.AddLine(point1, point2);
                path.AddLine(point2, point3);
                // Set before FillPath so the arrow's slanted edges are antialiased.
                graphics.SmoothingMode = SmoothingMode.HighQuality;

                // While the list is open, the arrow takes the pressed colour; the choice is made
                // on each WM_PAINT.
                if (DroppedDown)
                    brush = new SolidBrush(ArrowBrushPressed);
                else
                    brush = new SolidBrush(ArrowBrush);

                graphics.FillPath(brush, path);

                brush.Dispose();
                path.Dispose();
                pen.Dispose();
                graphics.Dispose();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            this._BorderColorChangedByEvent = true;
            // Because the flag is raised first, the hover colour does not replace
            // _BorderColorOrig. The setter does not repaint, so the new colour appears on the next
            // WM_PAINT.
            this.BorderColor = this.BorderColorHover;
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);

            // Reapplies the hover colour in case a focus change, such as a click, restored the
            // original while the pointer was inside.
            this._BorderColorChangedByEvent = true;
            // The hover colour stays while the mouse rests on the control.
            this.BorderColor = this.BorderColorHover;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            // Gaining or losing focus drops any hover colour in favour of the remembered one.
            this._BorderColorChangedByEvent = true;
            this.BorderColor = this._BorderColorOrig;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            this._BorderColorChangedByEvent = true;
            this.BorderColor = this._BorderColorOrig;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Leaving restores the colour last set from outside, so the next outside assignment
            // starts from a plain state.
            this._BorderColorChangedByEvent = true;
            this.BorderColor = this._BorderColorOrig;
        }

        #endregion
    }
}
