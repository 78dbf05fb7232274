/*
 * Builds a window with three gradient buttons stacked 74 pixels apart; clicking either of the
 * first two shows that button's text in a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColorButtonApp
{
	public class MainForm : Form
	{
		private ColorButton colorButton1;
		private ColorButton colorButton2;
		private ColorButton colorButton3;
		private System.ComponentModel.IContainer components = null;
		
		public MainForm()
		{
			InitializeComponent();
		}
		
		void ColorButton1Click(object sender, EventArgs e)
		{
			MessageBox.Show(colorButton1.Text);
		}
		
		void ColorButton2Click(object sender, EventArgs e)
		{
			MessageBox.Show(colorButton2.Text);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Layout stays suspended while the buttons are set up and is resumed once all three are
		/// added.
		/// </summary>
		private void InitializeComponent()
		{
            this.colorButton1 = new ColorButton();
            this.colorButton2 = new ColorButton();
            this.colorButton3 = new ColorButton();
            this.SuspendLayout();
            // CorBotao
            this.colorButton1.Color1 = Color.White;
			this.colorButton1.Color2 = Color.Black;
			this.colorButton1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 204);
			this.colorButton1.ForeColor = Color.Red;
			this.colorButton1.Location = new Point(12, 12);
			this.colorButton1.Name = "colorButton1";
			this.colorButton1.Size = new Size(169, 68);
			this.colorButton1.TabIndex = 0;
			this.colorButton1.Text = "colorButton1";
			colorButton1.Click += new EventHandler(ColorButton1Click);
            // CorBotao
			this.colorButton2.Color1 = Color.White;
			this.colorButton2.Color2 = Color.Blue;
			this.colorButton2.Location = new Point(12, 86);
			this.colorButton2.Name = "colorButton2";
			this.colorButton2.Size = new Size(169, 68);
			this.colorButton2.TabIndex = 1;
			this.colorButton2.Text = "colorButton2";
			colorButton2.Click += new EventHandler(ColorButton2Click);
            // CorBotao
			this.colorButton3.Color1 = Color.White;
			this.colorButton3.Color2 = Color.Purple;
			this.colorButton3.Location = new Point(12, 160);
			this.colorButton3.Name = "colorButton3";
			this.colorButton3.Size = new Size(169, 68);
			this.colorButton3.TabIndex = 2;
			this.colorButton3.Text = "colorButton3";
            // MainForm
            this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(196, 243);
			this.Controls.Add(this.colorButton3);
			this.Controls.Add(this.colorButton2);
			this.Controls.Add(this.colorButton1);
			this.Name = "MainForm";
			this.Text = "ColorButtonApp";
			this.ResumeLayout(false);
		}
	}
}
