/*
 * Drives Form1 as a user would and checks its output by reading its private fields through
 * reflection. Each test starts from a fresh form after deleting the trial's registry key, sets
 * text or focus, clicks buttons or raises protected events, and pumps messages so the form's
 * handlers run before assertions. Modal dialogs are caught by the Shown helper and returned as
 * text. Tests run one at a time because they share that registry key and the process's open forms.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BradeTor.VisualTrigPC.Tests
{
	public class Form1Tests : IDisposable
	{
		private Form1 form;

		public Form1Tests()
		{
			// Passing false means no exception when the key is already absent. With it gone, the
			// first test reads 10 after one Form1 and 9 after another.
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\VisualTrig", false);
			this.form = new Form1();
			this.form.Show();
			// Pumps the messages queued by showing the form, so it settles before a test reads or
			// drives controls.
			Application.DoEvents();
		}

		public void Dispose()
		{
			this.form.Dispose();
		}

		private T Get<T>(string name)
		{
			// Reads a private instance field by name. A misspelled name gives a null FieldInfo and
			// a NullReferenceException. For double fields the cast unboxes the value.
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.form);
		}

		private string Text(string name)
		{
			return Get<Control>(name).Text;
		}

		private void Focus(string name)
		{
			Get<Control>(name).Focus();
			// Lets the focus handlers run now. The test on two angles depends on leaving an edit
			// showing its dialog at this point.
			Application.DoEvents();
		}

		// Types into a spinner's edit box, which checks the entry against its range only when left.
		private void Type(string spinner, string text)
		{
			Focus(spinner);
			// Only the child TextBox gets the text, so the spinner's value is not updated from it
			// yet.
			foreach(Control edit in Get<Control>(spinner).Controls)
			{
				if(edit is TextBox) edit.Text = text;
			}
		}

		private static void Raise(Control control, string method, EventArgs e)
		{
			// Calls the protected On* method, firing the event as a real click or tap would.
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		// Runs the action and returns "caption: message" of each modal window it shows,
		// closing each one outside the timer's tick, which does not fire again until it returns.
		private static string Shown(Action action)
		{
			// Stays null when nothing modal appears, which is what Assert.Null checks.
			string shown = null;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// Iterates over a copy, not the live OpenForms collection.
				foreach(Form open in new ArrayList(Application.OpenForms))
				{
					if(!open.Modal) continue;
					// The private field that holds a message box's text. Other modal forms fall
					// back to their type name.
					FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					// Two dialogs produce "A: one | B: two".
					shown = (shown == null ? "" : shown + " | ") + open.Text + ": " + (text == null ? open.GetType().Name : text.GetValue(open));
					// Posted, so Close runs after this tick returns, inside the dialog's own
					// message loop.
					open.BeginInvoke(new MethodInvoker(open.Close));
				}
			};
			timer.Start();
			// A modal dialog pumps messages while it is open, so the timer ticks while action is
			// still running.
			action();
			timer.Dispose();
			return shown;
		}

		private void Tab(int index)
		{
			Get<TabControl>("tabControl1").SelectedIndex = index;
			Application.DoEvents();
		}

		private string Click(string button)
		{
			return Shown(() => Get<Button>(button).PerformClick());
		}

		[Fact]
		public void StartCountsDownTheTrialAndCalculatesEveryTab()
		{
			int process = 0;
			Assert.True(new UtilRegistry().GetValue("VisualTrig", "Process", ref process));
			Assert.Equal(10, process);
			Assert.Equal("3.46 m2", Text("lblTrigArea"));
			Assert.Equal("0.35 m3", Text("lblVolume"));
			Assert.Equal("2000", Text("txtRise"));
			Assert.Equal("4000", Text("txtDiagonal"));
			Assert.Equal("Vertical Height 500", Text("lblAnglesHeight"));
			new Form1().Dispose();
			new UtilRegistry().GetValue("VisualTrig", "Process", ref process);
			Assert.Equal(9, process);
		}

		[Fact]
		public void TrialEndShowsRegistration()
		{
			new UtilRegistry().SetValue("VisualTrig", "Process", 0);
			string shown = Shown(() => new Form1().Dispose());
			Assert.Equal("Visual Trig: Rego", shown);
		}

		[Fact]
		public void SquareFromBaseAndRise()
		{
			// Base 3000 and rise 4000: the diagonal is sqrt(9e6+16e6)=5000 and the bottom angle is
			// atan(4000/3000)=53.1°. The area is 0.5×3×4=6.00 m2, and at 100 mm thick that gives
			// 0.60 m3.
			Get<TextBox>("txtLength").Text = "3000";
			Focus("txtRise");
			Get<TextBox>("txtRise").Text = "4000";
			Assert.Null(Click("btnCalc"));
			Assert.Equal("5000", Text("txtDiagonal"));
			Assert.Equal("53.1", Text("txtBottomAngle"));
			Assert.Equal("36.9", Text("txtTopAngle"));
			Assert.Equal("6.00 m2", Text("lblTrigArea"));
			Assert.Equal("0.60 m3", Text("lblVolume"));
			Assert.StartsWith("Diagonal = Sqrt( 4000 ^2 + 3000 ^2 )", Text("lblFormulas"));
		}

		[Fact]
		public void SquareOtherPairsAndShape()
		{
			// The second shape doubles the starting triangle: 2×3.464=6.93 m2.
			Get<RadioButton>("rbTriangleS").Checked = true;
			Assert.Equal("6.93 m2", Text("lblTrigArea"));
			Assert.Equal("0.69 m3", Text("lblVolume"));
			Get<NumericUpDown>("nudBottomAngle").Value = 45;
			Assert.Equal("3464", Text("txtRise"));
			Focus("txtDiagonal");
			// With diagonal 5000 and top angle 60: base 5000·sin60=4330 and rise 5000·cos60=2500.
			Get<TextBox>("txtDiagonal").Text = "5000";
			Focus("txtTopAngle");
			Get<TextBox>("txtTopAngle").Text = "60";
			Click("btnCalc");
			Assert.Equal("2500", Text("txtRise"));
			Assert.Equal("4330", Text("txtLength"));
			Assert.StartsWith("Base = 5000 X sin(60)", Text("lblFormulas"));
		}

		[Fact]
		public void SquareErrors()
		{
			Get<TextBox>("txtBottomAngle").Text = "90";
			Assert.Equal("Angle to Large: Angle must be less than 90", Click("btnCalc"));
			Get<TextBox>("txtTriangleThick").Text = "x";
			Assert.Equal("Inavlid thickness: Invalid thickness", Click("btnCalc"));
			Get<TextBox>("txtTriangleThick").Text = "100";
			Focus("txtDiagonal");
			Get<TextBox>("txtDiagonal").Text = "3000";
			// 3000 is shorter than the current length of 3464.
			Assert.StartsWith("Diagonal to short: Diagonal must be longer than Length", Click("btnCalc"));
			Focus("txtRise");
			Get<TextBox>("txtDiagonal").Text = "";
			Get<TextBox>("txtLength").Text = "";
			Assert.StartsWith("2 values needed", Click("btnCalc"));
			Focus("txtTopAngle");
			Get<TextBox>("txtTopAngle").Text = "50";
			Get<TextBox>("txtRise").Text = "2000";
			// Leaving the second angle edit while both angles hold values raises the dialog. The
			// calculation then uses top angle 50 and rise 2000: 2000·tan50=2384.
			Assert.Equal("1 Angle Only: Cannot calculate from 2 Angles", Shown(() => Focus("txtBottomAngle")));
			Assert.Null(Click("btnCalc"));
			Assert.Equal("2384", Text("txtLength"));
		}

		[Fact]
		public void AnglesFromAngleAndFromAcross()
		{
			Tab(1);
			// With sides of 1000: 2·1000·sin45=1414 across. 1732 across gives 2·asin(0.866)=120°,
			// height 1000·cos60=500 and area 0.5·1732·500 mm2 = 0.43 m2.
			Get<NumericUpDown>("nudAnglesAngle").Value = 90;
			Assert.Equal("1414", Text("txtAnglesAcross"));
			Focus("txtAnglesAcross");
			Get<TextBox>("txtAnglesAcross").Text = "1732";
			Click("btnAngleCalc");
			Assert.Equal("120", Text("nudAnglesAngle"));
			Assert.Equal("Vertical Height 500", Text("lblAnglesHeight"));
			Assert.Equal("Area 0.43 m2", Text("lblAnglesArea"));
			Assert.Contains("1,732 across", Shown(() => Raise(Get<Control>("llExplainAngles"), "OnClick", EventArgs.Empty)));
		}

		[Fact]
		public void AnglesErrors()
		{
			Tab(1);
			Get<TextBox>("txtAnglesUp").Text = "x";
			Assert.Equal("Inavlid side: Invalid side entry", Click("btnAngleCalc"));
			Get<TextBox>("txtAnglesUp").Text = "1000";
			Focus("txtAnglesAcross");
			Get<TextBox>("txtAnglesAcross").Text = "2500";
			// 2500 is over twice the 1000 side. The test also expects the across edit to be reset
			// to 1000.
			Assert.StartsWith("Inavlid Across: Across measurement must be less than 2000", Click("btnAngleCalc"));
			Assert.Equal("1000", Text("txtAnglesAcross"));
			Type("nudAnglesAngle", "200");
			Assert.Equal("Inavlid Angle: Angle must be a number less than 180", Click("btnAngleCalc"));
		}

		[Fact]
		public void CirclesFiguresTableAndCell()
		{
			Tab(2);
			// Defaults are radius 2000 and 60°. Circumference 2π·2000=12,566, arc 12,566/6=2,094,
			// chord 2·2000·sin30=2,000 and the rest 10,472.
			Assert.Null(Click("btnCircleClac"));
			Assert.Equal("Total Circumference 12,566", Text("lblCircumference"));
			Assert.Equal("Around 2,094", Text("llAroundBow"));
			Assert.Equal("Across 2,000", Text("llChordLength"));
			Assert.Equal("Around 10,472", Text("llAroundLower"));
			string[] table = { "circleGreenArea", "circleRedArea", "circleBlueArea", "circleTotalArea", "sliceArea", "sphereGreenVol", "sphereRedVol", "sphereBlueVol", "sphereTotalVol", "pieTotalVol" };
			// Circle 12.57 m2. Slice 12.57/6=2.09. Red triangle 0.5·2·2·sin60=1.73, blue
			// 2.09−1.73=0.36, green 12.57−2.09=10.47. Sphere (4/3)π·8=33.51. Pie 12.57 m2 × 0.1 m
			// = 1.26.
			string[] figures = { "10.47", "1.73", "0.36", "12.57", "2.09", "31.27", "1.81", "0.43", "33.51", "1.26" };
			for(int i = 0; i < table.Length; i++)
			{
				Assert.Equal(figures[i], Get<double>(table[i]).ToString("N2"));
			}
			Control cells = Get<Control>("pbCircleResults");
			// A tap at 90% of the width and 5/8 of the height lands in the sphere-total cell.
			MouseEventArgs tap = new MouseEventArgs(MouseButtons.Left, 1, cells.Width * 9 / 10, cells.Height * 5 / 8, 0);
			Assert.Equal("Sphere Total Volume: Total Volume of Sphere (Green, Red and Blue parts) = 33.5102 m3", Shown(() => Raise(cells, "OnMouseDown", tap)));
			// 2·2000·sin45=2,828.
			Get<NumericUpDown>("nudCircleAngle").Value = 90;
			Assert.Equal("Across 2,828", Text("llChordLength"));
		}

		[Fact]
		public void CirclesErrors()
		{
			Tab(2);
			Get<TextBox>("txtCircleRadius").Text = "x";
			Assert.StartsWith("Error: Radius input error", Click("btnCircleClac"));
			Get<TextBox>("txtCircleRadius").Text = "2000";
			Get<TextBox>("txtPieDepth").Text = "x";
			Assert.StartsWith("Error: Pie Depth input error", Click("btnCircleClac"));
			Get<TextBox>("txtPieDepth").Text = "100";
			Type("nudCircleAngle", "200");
			Assert.StartsWith("Error: Angle input error", Click("btnCircleClac"));
		}

		[Fact]
		public void HelpShowsCurrentFigures()
		{
			Assert.StartsWith("Visual Trig: Visual Trig Calculator", Shown(() => Get<MenuItem>("menuTopHelp").PerformClick()));
			Assert.StartsWith("Trigonometry: If we know any 2 sides", Shown(() => Raise(Get<Control>("llTrigExplain"), "OnClick", EventArgs.Empty)));
			Tab(2);
			Get<TextBox>("txtCircleRadius").Text = "1000";
			Click("btnCircleClac");
			// With radius 1000, the 60° arc is 1000·π/3=1,047.
			Assert.Equal("Ark Length: Distance round the outside of the arc (blue part) = 1,047", Shown(() => Raise(Get<Control>("llAroundBow"), "OnClick", EventArgs.Empty)));
		}

		[Fact]
		public void InputPanelResizesTabs()
		{
			Control tabs = Get<Control>("tabControl1");
			int height = tabs.Height;
			Tab(2);
			Focus("txtCircleRadius");
			// The test expects the tabs to match the panel's VisibleDesktop height while a text
			// edit has focus. Focusing a button must restore the original height.
			Assert.Equal(Get<Microsoft.WindowsCE.Forms.InputPanel>("inputPanel1").VisibleDesktop.Height, tabs.Height);
			Assert.NotEqual(height, tabs.Height);
			Focus("btnCircleClac");
			Assert.Equal(height, tabs.Height);
		}
	}
}
