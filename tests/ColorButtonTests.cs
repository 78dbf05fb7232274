/*
 * Tests a WinForms app's ColorButton controls through reflection. They call protected event
 * handlers directly, draw each button to an off-screen bitmap, and compare sampled pixels with
 * expected colours within a tolerance. Some steps block inside a message loop: starting the app,
 * or a click that opens a message box. For those, a WinForms Timer is started first, and its tick
 * runs inside that loop, records what is open and closes it so the blocking call returns.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ColorButtonApp.Tests
{
	public class ColorButtonTests
	{
		/// <summary>
		/// Covers non-public instance and static members, so one flag set reaches the protected
		/// handlers, the private Main and a private field.
		/// </summary>
		const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic;

		static void Call(Control control, string method, EventArgs argument)
		{
			// Runs a handler such as OnMouseEnter directly, so the control reacts without real
			// mouse input.
			control.GetType().GetMethod(method, Hidden).Invoke(control, new object[] { argument });
		}

		static ColorButton Button(Form form, string name)
		{
			return (ColorButton)form.Controls[name];
		}

		/// <summary>Top and bottom of the painted face, a few pixels in from the left edge.</summary>
		static Color[] Face(ColorButton button)
		{
			using (var bitmap = new Bitmap(button.Width, button.Height))
			{
				button.DrawToBitmap(bitmap, new Rectangle(Point.Empty, button.Size));
				// Samples x=5 at y=3 and y=Height-4; for a button 23 pixels high, that is rows 3
				// and 19.
				return new[] { bitmap.GetPixel(5, 3), bitmap.GetPixel(5, button.Height - 4) };
			}
		}

		static void AssertNear(Color expected, Color actual)
		{
			// Sums the absolute RGB differences; expected Blue (0,0,255) against painted
			// (10,10,230) gives 45, which passes.
			int distance = Math.Abs(expected.R - actual.R) + Math.Abs(expected.G - actual.G) + Math.Abs(expected.B - actual.B);
			Assert.True(distance < 60, "expected near " + expected + ", painted " + actual);
		}

		static void AssertFace(ColorButton button, Color top, Color bottom)
		{
			var face = Face(button);
			AssertNear(top, face[0]);
			AssertNear(bottom, face[1]);
		}

		[Fact]
		public void StartOpensTitledWindowWithThreeGradientButtonsAndClosingEndsIt()
		{
			string title = null;
			Color[][] faces = null;
			// The tick runs inside the message loop that Main starts, because Main does not return
			// until the form closes.
			var timer = new Timer { Interval = 300 };
			timer.Tick += delegate {
				timer.Stop();
				var form = Application.OpenForms.OfType<MainForm>().Single();
				title = form.Text;
				faces = new[] { "colorButton1", "colorButton2", "colorButton3" }.Select(name => Face(Button(form, name))).ToArray();
				form.Close();
			};
			timer.Start();
			var program = typeof(MainForm).Assembly.GetType("ColorButtonApp.Program");
			// Returns only after form.Close in the tick ends the loop, so the asserts below check
			// values the tick captured.
			program.GetMethod("Main", Hidden).Invoke(null, new object[] { new string[0] });

			Assert.Empty(Application.OpenForms);
			Assert.Equal("ColorButtonApp", title);
			AssertNear(Color.White, faces[0][0]);
			AssertNear(Color.Black, faces[0][1]);
			AssertNear(Color.White, faces[1][0]);
			AssertNear(Color.Blue, faces[1][1]);
			AssertNear(Color.White, faces[2][0]);
			AssertNear(Color.Purple, faces[2][1]);
		}

		[Fact]
		public void ShadingFollowsEnterPressReleaseLeave()
		{
			using (var form = new MainForm())
			{
				form.Show();
				var button = Button(form, "colorButton2");
				var mouse = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);

				Call(button, "OnMouseEnter", EventArgs.Empty);
				// On hover the gradient is reversed from the resting white-over-blue that appears
				// after leave; pressing makes the whole face blue.
				AssertFace(button, Color.Blue, Color.White);
				Call(button, "OnMouseDown", mouse);
				AssertFace(button, Color.Blue, Color.Blue);
				Call(button, "OnMouseUp", mouse);
				AssertFace(button, Color.Blue, Color.White);
				Call(button, "OnMouseLeave", EventArgs.Empty);
				AssertFace(button, Color.White, Color.Blue);
			}
		}

		/// <summary>Clicks the button; a timer reads and closes any message box that the click opens.</summary>
		static string ClickAndReadMessage(MainForm form, string name)
		{
			string message = null;
			var timer = new Timer { Interval = 300 };
			timer.Tick += delegate {
				timer.Stop();
				// ToArray takes a snapshot, because closing a box changes OpenForms while it is
				// being enumerated.
				foreach (var box in Application.OpenForms.Cast<Form>().Where(open => open != form).ToArray())
				{
					message = (string)box.GetType().GetField("msgbox_text", Hidden).GetValue(box);
					box.Close();
				}
			};
			timer.Start();
			// If no box opens, the call returns before the tick, the timer is stopped below and
			// message stays null.
			Call(Button(form, name), "OnClick", EventArgs.Empty);
			timer.Stop();
			return message;
		}

		[Fact]
		public void ClickShowsCaptionForFirstTwoButtonsOnly()
		{
			using (var form = new MainForm())
			{
				form.Show();
				Assert.Equal("colorButton1", ClickAndReadMessage(form, "colorButton1"));
				Assert.Equal("colorButton2", ClickAndReadMessage(form, "colorButton2"));
				Assert.Null(ClickAndReadMessage(form, "colorButton3"));
			}
		}

		[Fact]
		public void SettingColoursOrTextRepaintsShownButton()
		{
			using (var form = new MainForm())
			{
				form.Show();
				var button = Button(form, "colorButton3");
				int invalidated = 0;
				button.Invalidated += delegate { invalidated++; };

				button.Color1 = Color.Yellow;
				// Each colour or text assignment on a shown button is expected to raise exactly
				// one Invalidated.
				Assert.Equal(1, invalidated);
				button.Color2 = Color.Green;
				Assert.Equal(2, invalidated);
				AssertFace(button, Color.Yellow, Color.Green);
				button.Text = "relabelled";
				Assert.Equal(3, invalidated);
			}
		}
	}
}
