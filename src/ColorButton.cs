/*
 * Draws a custom button as a gradient-filled rectangle with a one-pixel border and centred text,
 * whose look follows the mouse. The mouse overrides move a private state between normal, hover and
 * pressed and call Invalidate, so OnPaint later picks one of three paint helpers from that state.
 * Changing either color or the text also invalidates, so the new look shows on the next paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ColorButtonApp
{
	public class ColorButton : Control
	{
		private Color m_color1 = Color.White;
		private Color m_color2 = Color.Blue;
		private LinearGradientMode mode;
		private LinearGradientBrush brush;
		/// <summary>
		/// Starts at Normal; only the four mouse overrides change it and only OnPaint reads it.
		/// </summary>
		private State CurrentState = ColorButton.State.Normal;
		
		public ColorButton()
		{
			// Controle Inicializado
			InitializeComponent();
		}
		
		enum State
		{
			Normal, MouseOver, MouseClicked
		}
		
		public Color Color1
		{
			get {
				return m_color1;
			}
			set {
				m_color1 = value;
				Invalidate();
			}
		}
		
		public Color Color2
		{
			get {
				return m_color2;
			}
			set {
				m_color2 = value;
				Invalidate();
			}
		}
		
		public override string Text
		{
			get {
				return base.Text;
			}
			set {
				base.Text = value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// The paint helpers read mode, so it must be set here before any of them runs.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Configura pintura em modo "Vertical"
			mode = LinearGradientMode.Vertical;
			
			SizeF SZ = e.Graphics.MeasureString(this.Text, this.Font);
			// Centres the measured text; for a 169x68 button with text measuring 80x14, x = 84 -
			// 40 = 44 and y = 34 - 7 = 27.
			int x = (Size.Width / 2) - (int)(SZ.Width / 2);
            int y = (Size.Height / 2) - (int)(SZ.Height / 2);
            
			switch (CurrentState)
			{
				case State.Normal:
					PaintNormalState(e.Graphics);
					break;
					
				case State.MouseOver:
					PaintHoverState(e.Graphics);
					break;
					
				case State.MouseClicked:
					PaintClickedState(e.Graphics);
					break;
			}
			
			// The text is drawn after the fill so it stays on top, shifted one pixel right and
			// down from the centred point.
			using (SolidBrush textBrush = new SolidBrush(ForeColor))
				e.Graphics.DrawString(Text, Font, textBrush, x + 1, y + 1);
		}
		
		protected void PaintNormalState(Graphics g)
		{
			// Insets the area by one pixel on each side; for 169x68 this gives (1, 1, 167, 66), so
			// the border drawn from it stays inside the control.
			Rectangle rectclientrect = new Rectangle(ClientRectangle.X + 1,
			                                         ClientRectangle.Y + 1,
			                                         ClientRectangle.Width - 2,
			                                         ClientRectangle.Height - 2);
			                                              
		   	// In the normal state the vertical fill runs from Color1 at the top to Color2 at the
		   	// bottom.
		   	brush = new LinearGradientBrush(rectclientrect, m_color1, m_color2, mode); // Configurando gradiente da cor do botão modo Asc
		   	g.FillRectangle(brush, rectclientrect); // Preenche o retângulo com o gradiente
		   	brush.Dispose();

			// Desenha a borda do botão
			using (Pen pen = new Pen(m_color2, 1))
				g.DrawRectangle(pen, rectclientrect);
		}
		
		protected void PaintHoverState(Graphics g)
		{
			Rectangle rectclientrect = new Rectangle(ClientRectangle.X + 1,
			                                         ClientRectangle.Y + 1,
			                                         ClientRectangle.Width - 2,
			                                         ClientRectangle.Height - 2);
			                                              
		   	// Swapping the colors reverses the gradient, so hover shows Color2 at the top.
		   	brush = new LinearGradientBrush(rectclientrect, m_color2, m_color1, mode); // Configurando gradiente da cor do botão
		   	g.FillRectangle(brush, rectclientrect); // Preenche o retângulo com o gradiente
		   	brush.Dispose();

			// Desenha a borda do botão
			using (Pen pen = new Pen(m_color2, 1))
				g.DrawRectangle(pen, rectclientrect);
		}
		
		protected void PaintClickedState(Graphics g)
		{
			Rectangle rectclientrect = new Rectangle(ClientRectangle.X + 1,
			                                         ClientRectangle.Y + 1,
			                                         ClientRectangle.Width - 2,
			                                         ClientRectangle.Height - 2);
			                                              
		   	// Passing Color2 for both ends gives a solid fill for the pressed state.
		   	brush = new LinearGradientBrush(rectclientrect, m_color2, m_color2, mode); // Configurando gradiente da cor do botão
		   	g.FillRectangle(brush, rectclientrect); // Preenche o retângulo com o gradiente
		   	brush.Dispose();

			// Desenha a borda do botão
			using (Pen pen = new Pen(m_color2, 1))
				g.DrawRectangle(pen, rectclientrect);
		}
		
		/// <summary>
		/// Each mouse override sets the state before invalidating, so the repaint sees the new
		/// state; the base call still raises the event.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			CurrentState = State.Normal;
			Invalidate();
			base.OnMouseLeave(e);
		}
		
		protected override void OnMouseEnter(EventArgs e)
		{
			CurrentState = State.MouseOver;
			Invalidate();
			base.OnMouseEnter(e);
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			CurrentState = State.MouseClicked;
			Invalidate();
			base.OnMouseDown(e);
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Releasing the mouse button returns to the hover look, not the normal one.
			CurrentState = State.MouseOver;
			Invalidate();
			base.OnMouseUp(e);
		}

        private System.ComponentModel.IContainer components = null;

   		/// <summary>
   		/// Disposes the container only when disposing and it is set, then lets the base class
   		/// release the control.
   		/// </summary>
   		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        
        private void InitializeComponent()
        {
        	this.Name = "ColorButton";
        }
	}
}
