/*
 * Implements a single-form geometry calculator for a Windows CE device, with three tabs: a
 * right-triangle solver, an isosceles apex-angle solver and a circle sector calculator. Each tab
 * works the same way. Its boxes are read into double fields, a Calc method derives the missing
 * values, and a Draw method repaints a Bitmap that the constructor created once and hands to a
 * PictureBox. On the triangle tab, which boxes are editable records which two values the user
 * supplied: the focus handlers flip ReadOnly through the oldBox/currentBox pair, and CalcTriangle
 * picks a formula from that pattern. The constructor runs a registration check before any control
 * exists, and focus events toggle the soft input panel, which resizes the tab control.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace BradeTor.VisualTrigPC 
{
	public class Form1 : System.Windows.Forms.Form {
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabCircles;
		private System.Windows.Forms.TabPage tabAngles;
		private System.Windows.Forms.MenuItem menuTopHelp;
		private System.Windows.Forms.TabPage tabTrig;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDiagonal;
		private System.Windows.Forms.PictureBox pbTrig;
		private System.Windows.Forms.Button btnCalc;
		private System.Windows.Forms.TextBox txtRise;
		private System.Windows.Forms.TextBox txtLength;
		private System.Windows.Forms.MainMenu mainMenu1;

		/// <summary>
		/// Triangle tab values. Sides are in box units, treated as millimetres for area and volume,
		/// and angles are in degrees. The Read methods fill them and every successful Calc method
		/// overwrites them.
		/// </summary>
		private double diagonal;
		private double rise;
		private double length;
		private double topAngle;
		private double bottomAngle;
		private double anglesOtherAngle;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		private double RAD;
		private int TabOriginalHeight;
		private Intelliprog.Windows.Forms.LinkLabel llTrigExplain;
		private System.Drawing.Rectangle VisibleRect;
		public static System.Text.RegularExpressions.Regex regAngle;
		public static System.Text.RegularExpressions.Regex regDigit;
		private Intelliprog.Windows.Forms.LinkLabel llAroundBow;
		private Intelliprog.Windows.Forms.LinkLabel llChordLength;
		private System.Windows.Forms.Button btnCircleClac;
		private System.Windows.Forms.PictureBox pbBow;
		private System.Windows.Forms.TextBox txtCircleRadius;
		private System.Windows.Forms.PictureBox pbCircle;
		/// <summary>
		/// Circle tab results. Areas are computed in square millimetres until CalcCircle rescales
		/// them to square metres and the volumes to cubic metres; the link handlers and the results
		/// grid read them afterwards.
		/// </summary>
		private double sliceArea;
		private double chordLength;
		private double aroundBow;
		private double aroundLower;
		private double circleGreenArea;
		private double circleRedArea;
		private double circleBlueArea;
		private double circleTotalArea;
		private double sphereGreenVol;
		private double sphereRedVol;
		private double sphereBlueVol;
		private double sphereTotalVol;
		private double pieGreenVol;
		private double pieRedVol;
		private double pieBlueVol;
		private double pieTotalVol;
		private int cicleResultsWidth;
		private int cicleResultsHeight;
		private int colInc;
		private int rowInc;
		private double triangleThick;
		/// <summary>
		/// Holds a triangle box name, one of the strings TurnOffOldBox switches on: the box
		/// unlocked before currentBox, and the next one to be locked.
		/// </summary>
		private string oldBox;
		private System.Windows.Forms.Button btnAngleCalc;
		private System.Windows.Forms.TextBox txtAnglesUp;
		private System.Windows.Forms.TextBox txtAnglesAcross;
		private System.Windows.Forms.PictureBox pbAngles;
		/// <summary>
		/// The triangle box most recently unlocked by a focus handler. The top- and bottom-angle
		/// handlers check it to refuse a second angle.
		/// </summary>
		private string currentBox;
		/// <summary>
		/// Angles tab values: anglesUp is each of the two equal sides, anglesAcross the base
		/// between their ends, anglesAngle the apex in degrees and anglesOtherAngle each base
		/// angle.
		/// </summary>
		private double anglesAngle;
		private double anglesUp;
		private Intelliprog.Windows.Forms.LinkLabel llExplainAngles;
		private double anglesAcross;
		private Bitmap bmpCircle;
		private Bitmap bmpAngle;
		private Bitmap bmpTrig;
		private Bitmap bmpCircleResults;
		private System.Windows.Forms.NumericUpDown nudAnglesAngle;
		private System.Windows.Forms.NumericUpDown nudCircleAngle;
		private System.Windows.Forms.Label lblAnglesAngle;
		/// <summary>
		/// The sector angle in whole degrees from 1 to 180, read from the spinner text by
		/// CalcCircle and printed inside the circle by DrawCircle.
		/// </summary>
		private double circleAngle;
		private System.Windows.Forms.Panel pnlCircleResult;
		private System.Windows.Forms.NumericUpDown nudBottomAngle;
		private System.Windows.Forms.TextBox txtTopAngle;
		private System.Windows.Forms.TextBox txtBottomAngle;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblVolume;
		private System.Windows.Forms.TextBox txtTriangleThick;
		private System.Windows.Forms.RadioButton rbTriangleT;
		private System.Windows.Forms.RadioButton rbTriangleS;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblAnglesArea;
		private System.Windows.Forms.Label lblAnglesHeight;
		private System.Windows.Forms.Label lblCircumference;
		private System.Windows.Forms.Label lblTrigArea;
		private Intelliprog.Windows.Forms.LinkLabel llAroundLower;
		private System.Windows.Forms.PictureBox pbCircleResults;
		private System.Windows.Forms.TextBox txtPieDepth;
		private Intelliprog.Windows.Forms.LinkLabel llPieDepth;

		/// <summary>
		/// Millimetre depth for the pie volumes. It starts at 100 to match the depth box's designer
		/// text and keeps its last valid value when the box fails regDigit.
		/// </summary>
		private double pieDepth =100;		
		private System.Drawing.Color shapeColor;
		private Intelliprog.Windows.Forms.LinkLabel llCircleResultsExplain;
		private System.Windows.Forms.PictureBox pbSphere;
		private System.Windows.Forms.PictureBox pbPie;
		private Intelliprog.Windows.Forms.LinkLabel llSphere;
		private Intelliprog.Windows.Forms.LinkLabel llPie;
		private System.Windows.Forms.Label lblFormulas;

		/// <summary>
		/// Records which pair of inputs the last triangle solve used, so DisplayFormulas can show
		/// matching formulas. Each Calc method sets it after UpdateValues; before any solve it
		/// holds its default, BotAngleLength.
		/// </summary>
		private enum TrigType {BotAngleLength, BotAngleRise, BotAngleDiagonal, LengthRise, LengthTopAngle, LengthDiagonal, RiseTopAngle, RiseDiagonal, DiagonalTopAngle};
		Form1.TrigType trigType;
		/// <summary>
		/// Set by CheckAngle before the controls exist; the constructor uses it only to decide
		/// whether the form shows a minimize box.
		/// </summary>
		private bool rok = false;

		public Form1() 
		{
			// CheckAngle runs before InitializeComponent, so the registration state is settled
			// before any control is built; it may show a modal dialog or call Application.Exit.
			CheckAngle();
			// Required for Win Form Designer support
			InitializeComponent();

			if (rok)
				this.MinimizeBox = true;
			else
				this.MinimizeBox = false;

			// set all tabpages to form backcolor
			for(int i=0; i<this.tabControl1.TabPages.Count; i++)
			{
				// The Draw methods clear their bitmaps with this.BackColor, so giving every page
				// the same colour makes the drawings blend into the page.
				this.tabControl1.TabPages[i].BackColor = this.BackColor; 			
			}

			// Degrees per radian. Angles are kept in degrees, divided by RAD before Math.Sin or
			// Math.Tan, and multiplied by it after Math.Atan or Math.Asin.
			RAD = 57.29578;
			
			// circle results	
			this.pbCircleResults.MouseDown +=new MouseEventHandler(pbCircleResults_MouseDown);
			this.cicleResultsWidth = this.pbCircleResults.Width;
			this.cicleResultsHeight = this.pbCircleResults.Height;
			// The results bitmap is split into a grid of 5 columns by 4 rows. DrawCircleResults
			// draws at multiples of these steps and the MouseDown handler divides by them; with
			// the designed 240x56 box, colInc is 48 and rowInc 14.
			this.colInc = this.cicleResultsWidth/5;				// 5 columns
			this.rowInc = this.cicleResultsHeight/4;			// 4 rows

			// Each drawing surface gets one Bitmap sized to its PictureBox at startup. The Draw
			// methods repaint it in place and reassign it, so a later change to a PictureBox size
			// is not reflected in its bitmap.
			this.bmpCircle = new Bitmap(this.pbCircle.Width,this.pbCircle.Height);
			this.bmpAngle = new Bitmap(this.pbAngles.Width,this.pbAngles.Height);
			this.bmpTrig = new Bitmap(this.pbTrig.Width,this.pbTrig.Height);
			this.bmpCircleResults = new Bitmap(this.pbCircleResults.Width,this.pbCircleResults.Height);
			// Pure green is the shared fill for the circle's green part, the triangle, the angle
			// shape and the results table. The panel and link label behind the lower arc text use
			// it too, so that label reads as part of the green region.
			this.shapeColor = Color.FromArgb(0,255,0);		
			this.pnlCircleResult.BackColor = shapeColor;
			this.llAroundLower.BackColor = shapeColor;	

			// move txtAnglesAcross to middle
			this.txtAnglesAcross.Left = this.pbAngles.Left + (this.pbAngles.Width/2) - (this.txtAnglesAcross.Width/2);

			// Saved so inputPanel1_EnabledChanged can restore the full height when the soft input
			// panel closes.
			this.TabOriginalHeight = this.tabControl1.Height;
			this.VisibleRect = inputPanel1.VisibleDesktop;
			//validate edits
			Form1.regAngle = new Regex(@"^[1-9]\d?\.?\d?\d?${1,4}"); //allow decemal 0.1 to 99.99
			// Matches one to six digits and nothing else: empty text, a minus sign or a decimal
			// point fails, while 0 passes. CalcTriangle and CalcCircle test with it before
			// converting.
			Form1.regDigit = new Regex(@"^\d{1,6}$"); // whole numbers only
					
			// Images are loaded by manifest resource name, which must match the embedded
			// resource's full name exactly.
			this.pbBow.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("BradeTor.VisualTrigPC.Bow.gif"));
			this.pbSphere.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("BradeTor.VisualTrigPC.sphere.gif"));
			this.pbPie.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("BradeTor.VisualTrigPC.pie.gif"));
			
			// Seeds the triangle edit state. Length is the box the user is editing, matching
			// txtLength being unlocked in the designer, and BottomAngle is the box TurnOffOldBox
			// will lock first.
			this.oldBox = "BottomAngle";
			this.currentBox = "Length";
			// A side of 1000 at 120 degrees gives a base of 2 x 1000 x sin 60 = 1732, consistent
			// with the designer text; CalcAngles still re-reads the boxes.
			this.anglesUp = 1000;
			this.anglesAngle = 120;
			this.anglesAcross = 1732;
			this.anglesOtherAngle = 30;
			// Only the angles and triangle tabs are solved at startup; the circle tab is computed
			// when it is first selected.
			this.CalcAngles();
			// With the designer defaults, length 3464 and the bottom angle 30 are the two unlocked
			// boxes. CalcLengthBottomAngle gives rise = tan 30 x 3464, about 2000, and diagonal
			// about 4000, which matches the designer text.
			this.CalcTriangle();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
				base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuTopHelp = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabTrig = new System.Windows.Forms.TabPage();
			this.lblFormulas = new System.Windows.Forms.Label();
			this.lblTrigArea = new System.Windows.Forms.Label();
			this.rbTriangleS = new System.Windows.Forms.RadioButton();
			this.rbTriangleT = new System.Windows.Forms.RadioButton();
			this.lblVolume = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtTriangleThick = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtBottomAngle = new System.Windows.Forms.TextBox();
			this.txtTopAngle = new System.Windows.Forms.TextBox();
			this.nudBottomAngle = new System.Windows.Forms.NumericUpDown();
			this.llTrigExplain = new Intelliprog.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.txtDiagonal = new System.Windows.Forms.TextBox();
			this.pbTrig = new System.Windows.Forms.PictureBox();
			this.btnCalc = new System.Windows.Forms.Button();
			this.txtRise = new System.Windows.Forms.TextBox();
			this.txtLength = new System.Windows.Forms.TextBox();
			this.tabAngles = new System.Windows.Forms.TabPage();
			this.lblAnglesHeight = new System.Windows.Forms.Label();
			this.lblAnglesArea = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.nudAnglesAngle = new System.Windows.Forms.NumericUpDown();
			this.llExplainAngles = new Intelliprog.Windows.Forms.LinkLabel();
			this.btnAngleCalc = new System.Windows.Forms.Button();
			this.lblAnglesAngle = new System.Windows.Forms.Label();
			this.txtAnglesUp = new System.Windows.Forms.TextBox();
			this.txtAnglesAcross = new System.Windows.Forms.TextBox();
			this.pbAngles = new System.Windows.Forms.PictureBox();
			this.tabCircles = new System.Windows.Forms.TabPage();
			this.llPie = new Intelliprog.Windows.Forms.LinkLabel();
			this.llSphere = new Intelliprog.Windows.Forms.LinkLabel();
			this.pbPie = new System.Windows.Forms.PictureBox();
			this.pbSphere = new System.Windows.Forms.PictureBox();
			this.llCircleResultsExplain = new Intelliprog.Windows.Forms.LinkLabel();
			this.llPieDepth = new Intelliprog.Windows.Forms.LinkLabel();
			this.txtPieDepth = new System.Windows.Forms.TextBox();
			this.pbCircleResults = new System.Windows.Forms.PictureBox();
			this.lblCircumference = new System.Windows.Forms.Label();
			this.nudCircleAngle = new System.Windows.Forms.NumericUpDown();
			this.llAroundBow = new Intelliprog.Windows.Forms.LinkLabel();
			this.llChordLength = new Intelliprog.Windows.Forms.LinkLabel();
			this.btnCircleClac = new System.Windows.Forms.Button();
			this.pnlCircleResult = new System.Windows.Forms.Panel();
			this.llAroundLower = new Intelliprog.Windows.Forms.LinkLabel();
			this.pbBow = new System.Windows.Forms.PictureBox();
			this.txtCircleRadius = new System.Windows.Forms.TextBox();
			this.pbCircle = new System.Windows.Forms.PictureBox();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuTopHelp);
			// 
			// menuTopHelp
			// 
			this.menuTopHelp.Text = "About";
			this.menuTopHelp.Click += new System.EventHandler(this.menuTopHelp_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabTrig);
			this.tabControl1.Controls.Add(this.tabAngles);
			this.tabControl1.Controls.Add(this.tabCircles);
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(240, 270);
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabTrig
			// 
			this.tabTrig.Controls.Add(this.lblFormulas);
			this.tabTrig.Controls.Add(this.lblTrigArea);
			this.tabTrig.Controls.Add(this.rbTriangleS);
			this.tabTrig.Controls.Add(this.rbTriangleT);
			this.tabTrig.Controls.Add(this.lblVolume);
			this.tabTrig.Controls.Add(this.label4);
			this.tabTrig.Controls.Add(this.txtTriangleThick);
			this.tabTrig.Controls.Add(this.label3);
			this.tabTrig.Controls.Add(this.txtBottomAngle);
			this.tabTrig.Controls.Add(this.txtTopAngle);
			this.tabTrig.Controls.Add(this.nudBottomAngle);
			this.tabTrig.Controls.Add(this.llTrigExplain);
			this.tabTrig.Controls.Add(this.label1);
			this.tabTrig.Controls.Add(this.txtDiagonal);
			this.tabTrig.Controls.Add(this.pbTrig);
			this.tabTrig.Controls.Add(this.btnCalc);
			this.tabTrig.Controls.Add(this.txtRise);
			this.tabTrig.Controls.Add(this.txtLength);
			this.tabTrig.Location = new System.Drawing.Point(4, 4);
			this.tabTrig.Size = new System.Drawing.Size(232, 244);
			this.tabTrig.Text = "Square";
			// 
			// lblFormulas
			// 
			this.lblFormulas.ForeColor = System.Drawing.Color.Navy;
			this.lblFormulas.Location = new System.Drawing.Point(0, 186);
			this.lblFormulas.Size = new System.Drawing.Size(232, 60);
			this.lblFormulas.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblTrigArea
			// 
			this.lblTrigArea.Location = new System.Drawing.Point(2, 147);
			this.lblTrigArea.Size = new System.Drawing.Size(71, 14);
			// 
			// rbTriangleS
			// 
			this.rbTriangleS.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
			this.rbTriangleS.Location = new System.Drawing.Point(172, 146);
			this.rbTriangleS.Size = new System.Drawing.Size(53, 16);
			this.rbTriangleS.Text = "Square";
			// 
			// rbTriangleT
			// 
			this.rbTriangleT.Checked = true;
			this.rbTriangleT.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
			this.rbTriangleT.Location = new System.Drawing.Point(172, 124);
			this.rbTriangleT.Size = new System.Drawing.Size(57, 16);
			this.rbTriangleT.Text = "Triangle";
			this.rbTriangleT.CheckedChanged += new System.EventHandler(this.rbTriangleT_CheckedChanged);
			// 
			// lblVolume
			// 
			this.lblVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
			this.lblVolume.ForeColor = System.Drawing.Color.Red;
			this.lblVolume.Location = new System.Drawing.Point(192, 2);
			this.lblVolume.Size = new System.Drawing.Size(47, 12);
			this.lblVolume.Text = "100";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(166, 2);
			this.label4.Size = new System.Drawing.Size(24, 12);
			this.label4.Text = "thick";
			// 
			// txtTriangleThick
			// 
			this.txtTriangleThick.Location = new System.Drawing.Point(126, 0);
			this.txtTriangleThick.MaxLength = 4;
			this.txtTriangleThick.Size = new System.Drawing.Size(39, 20);
			this.txtTriangleThick.Text = "100";
			this.txtTriangleThick.LostFocus += new System.EventHandler(this.HideSip);
			this.txtTriangleThick.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Side_KeyPress);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(90, 2);
			this.label3.Size = new System.Drawing.Size(40, 12);
			this.label3.Text = "Volume";
			// 
			// txtBottomAngle
			// 
			this.txtBottomAngle.Location = new System.Drawing.Point(208, 96);
			this.txtBottomAngle.MaxLength = 4;
			this.txtBottomAngle.Size = new System.Drawing.Size(32, 20);
			this.txtBottomAngle.Text = "30";
			this.txtBottomAngle.LostFocus += new System.EventHandler(this.HideSip);
			this.txtBottomAngle.GotFocus += new System.EventHandler(this.txtBottomAngle_GotFocus);
			this.txtBottomAngle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Angle_KeyPress);
			// 
			// txtTopAngle
			// 
			this.txtTopAngle.Location = new System.Drawing.Point(52, 0);
			this.txtTopAngle.MaxLength = 4;
			this.txtTopAngle.ReadOnly = true;
			this.txtTopAngle.Size = new System.Drawing.Size(32, 20);
			this.txtTopAngle.Text = "60";
			this.txtTopAngle.LostFocus += new System.EventHandler(this.HideSip);
			this.txtTopAngle.GotFocus += new System.EventHandler(this.txtTopAngle_GotFocus);
			this.txtTopAngle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Angle_KeyPress);
			// 
			// nudBottomAngle
			// 
			this.nudBottomAngle.Location = new System.Drawing.Point(214, 74);
			this.nudBottomAngle.Maximum = new decimal(new int[] {
																														89,
																														0,
																														0,
																														0});
			this.nudBottomAngle.Minimum = new decimal(new int[] {
																														1,
																														0,
																														0,
																														0});
			this.nudBottomAngle.Size = new System.Drawing.Size(20, 20);
			this.nudBottomAngle.Value = new decimal(new int[] {
																													30,
																													0,
																													0,
																													0});
			this.nudBottomAngle.GotFocus += new System.EventHandler(this.nudBottomAngle_GotFocus);
			this.nudBottomAngle.ValueChanged += new System.EventHandler(this.nudBottomAngle_ValueChanged);
			// 
			// llTrigExplain
			// 
			this.llTrigExplain.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.llTrigExplain.LinkBehavior = Intelliprog.Windows.Forms.LinkBehavior.NeverUnderline;
			this.llTrigExplain.LinkData = "http://www.vendor.example";
			this.llTrigExplain.Location = new System.Drawing.Point(4, 4);
			this.llTrigExplain.Size = new System.Drawing.Size(40, 14);
			this.llTrigExplain.Text = "Explain";
			this.llTrigExplain.Click += new System.EventHandler(this.llTrigExplain_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(2, 133);
			this.label1.Size = new System.Drawing.Size(30, 12);
			this.label1.Text = "Area";
			// 
			// txtDiagonal
			// 
			this.txtDiagonal.BackColor = System.Drawing.SystemColors.Window;
			this.txtDiagonal.Location = new System.Drawing.Point(136, 45);
			this.txtDiagonal.MaxLength = 5;
			this.txtDiagonal.ReadOnly = true;
			this.txtDiagonal.Size = new System.Drawing.Size(48, 20);
			this.txtDiagonal.Text = "4000";
			this.txtDiagonal.LostFocus += new System.EventHandler(this.HideSip);
			this.txtDiagonal.GotFocus += new System.EventHandler(this.txtDiagonal_GotFocus);
			this.txtDiagonal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Side_KeyPress);
			// 
			// pbTrig
			// 
			this.pbTrig.Location = new System.Drawing.Point(52, 20);
			this.pbTrig.Size = new System.Drawing.Size(156, 96);
			// 
			// btnCalc
			// 
			this.btnCalc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.btnCalc.Location = new System.Drawing.Point(75, 140);
			this.btnCalc.Size = new System.Drawing.Size(79, 26);
			this.btnCalc.Text = "Calculate";
			this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
			// 
			// txtRise
			// 
			this.txtRise.BackColor = System.Drawing.SystemColors.Window;
			this.txtRise.Location = new System.Drawing.Point(2, 56);
			this.txtRise.MaxLength = 5;
			this.txtRise.ReadOnly = true;
			this.txtRise.Size = new System.Drawing.Size(48, 20);
			this.txtRise.Text = "2000";
			this.txtRise.LostFocus += new System.EventHandler(this.HideSip);
			this.txtRise.GotFocus += new System.EventHandler(this.txtRise_GotFocus);
			this.txtRise.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Side_KeyPress);
			// 
			// txtLength
			// 
			this.txtLength.BackColor = System.Drawing.SystemColors.Window;
			this.txtLength.Location = new System.Drawing.Point(94, 118);
			this.txtLength.MaxLength = 5;
			this.txtLength.Size = new System.Drawing.Size(48, 20);
			this.txtLength.Text = "3464";
			this.txtLength.LostFocus += new System.EventHandler(this.HideSip);
			this.txtLength.GotFocus += new System.EventHandler(this.txtLength_GotFocus);
			this.txtLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Side_KeyPress);
			// 
			// tabAngles
			// 
			this.tabAngles.Controls.Add(this.lblAnglesHeight);
			this.tabAngles.Controls.Add(this.lblAnglesArea);
			this.tabAngles.Controls.Add(this.label6);
			this.tabAngles.Controls.Add(this.nudAnglesAngle);
			this.tabAngles.Controls.Add(this.llExplainAngles);
			this.tabAngles.Controls.Add(this.btnAngleCalc);
			this.tabAngles.Controls.Add(this.lblAnglesAngle);
			this.tabAngles.Controls.Add(this.txtAnglesUp);
			this.tabAngles.Controls.Add(this.txtAnglesAcross);
			this.tabAngles.Controls.Add(this.pbAngles);
			this.tabAngles.Location = new System.Drawing.Point(4, 4);
			this.tabAngles.Size = new System.Drawing.Size(232, 244);
			this.tabAngles.Text = "Angles";
			// 
			// lblAnglesHeight
			// 
			this.lblAnglesHeight.Location = new System.Drawing.Point(37, 177);
			this.lblAnglesHeight.Size = new System.Drawing.Size(158, 14);
			this.lblAnglesHeight.Text = "Height";
			this.lblAnglesHeight.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblAnglesArea
			// 
			this.lblAnglesArea.Location = new System.Drawing.Point(71, 158);
			this.lblAnglesArea.Size = new System.Drawing.Size(91, 14);
			this.lblAnglesArea.Text = "Area";
			this.lblAnglesArea.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(2, 3);
			this.label6.Size = new System.Drawing.Size(33, 12);
			this.label6.Text = "Sides";
			// 
			// nudAnglesAngle
			// 
			this.nudAnglesAngle.Location = new System.Drawing.Point(158, 0);
			this.nudAnglesAngle.Maximum = new decimal(new int[] {
																														180,
																														0,
																														0,
																														0});
			this.nudAnglesAngle.Minimum = new decimal(new int[] {
																														1,
																														0,
																														0,
																														0});
			this.nudAnglesAngle.Size = new System.Drawing.Size(66, 20);
			this.nudAnglesAngle.Value = new decimal(new int[] {
																													120,
																													0,
																													0,
																													0});
			this.nudAnglesAngle.GotFocus += new System.EventHandler(this.nudAnglesAngle_GotFocus);
			this.nudAnglesAngle.ValueChanged += new System.EventHandler(this.nudAnglesAngle_ValueChanged);
			// 
			// llExplainAngles
			// 
			this.llExplainAngles.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.llExplainAngles.LinkBehavior = Intelliprog.Windows.Forms.LinkBehavior.NeverUnderline;
			this.llExplainAngles.LinkData = "http://www.vendor.example";
			this.llExplainAngles.Location = new System.Drawing.Point(160, 130);
			this.llExplainAngles.Size = new System.Drawing.Size(40, 15);
			this.llExplainAngles.Text = "Explain";
			this.llExplainAngles.Click += new System.EventHandler(this.llExplainAngles_Click);
			// 
			// btnAngleCalc
			// 
			this.btnAngleCalc.Location = new System.Drawing.Point(8, 126);
			this.btnAngleCalc.Text = "Calc";
			this.btnAngleCalc.Click += new System.EventHandler(this.btnAngleCalc_Click);
			// 
			// lblAnglesAngle
			// 
			this.lblAnglesAngle.Location = new System.Drawing.Point(100, 6);
			this.lblAnglesAngle.Size = new System.Drawing.Size(33, 14);
			this.lblAnglesAngle.Text = "120";
			this.lblAnglesAngle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// txtAnglesUp
			// 
			this.txtAnglesUp.Location = new System.Drawing.Point(35, 0);
			this.txtAnglesUp.MaxLength = 5;
			this.txtAnglesUp.ReadOnly = true;
			this.txtAnglesUp.Size = new System.Drawing.Size(50, 20);
			this.txtAnglesUp.Text = "1000";
			this.txtAnglesUp.LostFocus += new System.EventHandler(this.HideSip);
			this.txtAnglesUp.GotFocus += new System.EventHandler(this.AnglesTextBox_GotFocus);
			this.txtAnglesUp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Side_KeyPress);
			// 
			// txtAnglesAcross
			// 
			this.txtAnglesAcross.Location = new System.Drawing.Point(91, 126);
			this.txtAnglesAcross.MaxLength = 5;
			this.txtAnglesAcross.ReadOnly = true;
			this.txtAnglesAcross.Size = new System.Drawing.Size(50, 20);
			this.txtAnglesAcross.Text = "1732";
			this.txtAnglesAcross.LostFocus += new System.EventHandler(this.HideSip);
			this.txtAnglesAcross.GotFocus += new System.EventHandler(this.AnglesTextBox_GotFocus);
			this.txtAnglesAcross.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Side_KeyPress);
			// 
			// pbAngles
			// 
			this.pbAngles.Location = new System.Drawing.Point(6, 20);
			this.pbAngles.Size = new System.Drawing.Size(220, 106);
			// 
			// tabCircles
			// 
			this.tabCircles.Controls.Add(this.llPie);
			this.tabCircles.Controls.Add(this.llSphere);
			this.tabCircles.Controls.Add(this.pbPie);
			this.tabCircles.Controls.Add(this.pbSphere);
			this.tabCircles.Controls.Add(this.llCircleResultsExplain);
			this.tabCircles.Controls.Add(this.llPieDepth);
			this.tabCircles.Controls.Add(this.txtPieDepth);
			this.tabCircles.Controls.Add(this.pbCircleResults);
			this.tabCircles.Controls.Add(this.lblCircumference);
			this.tabCircles.Controls.Add(this.nudCircleAngle);
			this.tabCircles.Controls.Add(this.llAroundBow);
			this.tabCircles.Controls.Add(this.llChordLength);
			this.tabCircles.Controls.Add(this.btnCircleClac);
			this.tabCircles.Controls.Add(this.pnlCircleResult);
			this.tabCircles.Controls.Add(this.pbBow);
			this.tabCircles.Controls.Add(this.txtCircleRadius);
			this.tabCircles.Controls.Add(this.pbCircle);
			this.tabCircles.Location = new System.Drawing.Point(4, 4);
			this.tabCircles.Size = new System.Drawing.Size(232, 244);
			this.tabCircles.Text = "Circles";
			// 
			// llPie
			// 
			this.llPie.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.llPie.LinkBehavior = Intelliprog.Windows.Forms.LinkBehavior.NeverUnderline;
			this.llPie.LinkData = "http://www.vendor.example";
			this.llPie.Location = new System.Drawing.Point(208, 136);
			this.llPie.Size = new System.Drawing.Size(16, 12);
			this.llPie.Text = "Pie";
			this.llPie.Click += new System.EventHandler(this.llPie_Click);
			// 
			// llSphere
			// 
			this.llSphere.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.llSphere.LinkBehavior = Intelliprog.Windows.Forms.LinkBehavior.NeverUnderline;
			this.llSphere.LinkData = "http://www.vendor.example";
			this.llSphere.Location = new System.Drawing.Point(4, 136);
			this.llSphere.Size = new System.Drawing.Size(36, 14);
			this.llSphere.Text = "Sphere";
			this.llSphere.Click += new System.EventHandler(this.llSphere_Click);
			// 
			// pbPie
			// 
			this.pbPie.Location = new System.Drawing.Point(194, 150);
			this.pbPie.Size = new System.Drawing.Size(41, 40);
			// 
			// pbSphere
			// 
			this.pbSphere.Location = new System.Drawing.Point(2, 150);
			this.pbSphere.Size = new System.Drawing.Size(38, 36);
			// 
			// llCircleResultsExplain
			// 
			this.llCircleResultsExplain.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.llCircleResultsExplain.LinkBehavior = Intelliprog.Windows.Forms.LinkBehavior.NeverUnderline;
			this.llCircleResultsExplain.LinkData = "http://www.vendor.example";
			this.llCircleResultsExplain.Location = new System.Drawing.Point(1, 192);
			this.llCircleResultsExplain.Size = new System.Drawing.Size(38, 12);
			this.llCircleResultsExplain.Text = "Explain";
			this.llCircleResultsExplain.Click += new System.EventHandler(this.llCircleResultsExplain_Click);
			// 
			// llPieDepth
			// 
			this.llPieDepth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.llPieDepth.LinkBehavior = Intelliprog.Windows.Forms.LinkBehavior.NeverUnderline;
			this.llPieDepth.LinkData = "http://www.vendor.example";
			this.llPieDepth.Location = new System.Drawing.Point(190, 48);
			this.llPieDepth.Size = new System.Drawing.Size(47, 12);
			this.llPieDepth.Text = "Pie Depth";
			this.llPieDepth.Click += new System.EventHandler(this.llPieDepth_Click);
			// 
			// txtPieDepth
			// 
			this.txtPieDepth.Location = new System.Drawing.Point(186, 28);
			this.txtPieDepth.MaxLength = 5;
			this.txtPieDepth.Size = new System.Drawing.Size(48, 20);
			this.txtPieDepth.Text = "100";
			// 
			// pbCircleResults
			// 
			this.pbCircleResults.Location = new System.Drawing.Point(0, 194);
			this.pbCircleResults.Size = new System.Drawing.Size(240, 56);
			// 
			// lblCircumference
			// 
			this.lblCircumference.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
			this.lblCircumference.Location = new System.Drawing.Point(37, 178);
			this.lblCircumference.Size = new System.Drawing.Size(158, 10);
			this.lblCircumference.Text = "Total Circumference";
			this.lblCircumference.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// nudCircleAngle
			// 
			this.nudCircleAngle.Location = new System.Drawing.Point(173, 4);
			this.nudCircleAngle.Maximum = new decimal(new int[] {
																														180,
																														0,
																														0,
																														0});
			this.nudCircleAngle.Minimum = new decimal(new int[] {
																														1,
																														0,
																														0,
																														0});
			this.nudCircleAngle.Size = new System.Drawing.Size(61, 20);
			this.nudCircleAngle.Value = new decimal(new int[] {
																													60,
																													0,
																													0,
																													0});
			this.nudCircleAngle.GotFocus += new System.EventHandler(this.ShowSip);
			this.nudCircleAngle.ValueChanged += new System.EventHandler(this.nudCircleAngle_ValueChanged);
			// 
			// llAroundBow
			// 
			this.llAroundBow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.llAroundBow.LinkBehavior = Intelliprog.Windows.Forms.LinkBehavior.NeverUnderline;
			this.llAroundBow.LinkData = "http://www.vendor.example";
			this.llAroundBow.Location = new System.Drawing.Point(81, 0);
			this.llAroundBow.Size = new System.Drawing.Size(103, 12);
			this.llAroundBow.Text = "Around";
			this.llAroundBow.Click += new System.EventHandler(this.llAroundBow_Click);
			// 
			// llChordLength
			// 
			this.llChordLength.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.llChordLength.LinkBehavior = Intelliprog.Windows.Forms.LinkBehavior.NeverUnderline;
			this.llChordLength.LinkData = "http://www.vendor.example";
			this.llChordLength.Location = new System.Drawing.Point(2, 11);
			this.llChordLength.Size = new System.Drawing.Size(75, 11);
			this.llChordLength.Text = "Across";
			this.llChordLength.Click += new System.EventHandler(this.llChordLength_Click);
			// 
			// btnCircleClac
			// 
			this.btnCircleClac.Location = new System.Drawing.Point(199, 68);
			this.btnCircleClac.Size = new System.Drawing.Size(38, 20);
			this.btnCircleClac.Text = "Calc";
			this.btnCircleClac.Click += new System.EventHandler(this.btnCircleClac_Click);
			// 
			// pnlCircleResult
			// 
			this.pnlCircleResult.BackColor = System.Drawing.Color.Green;
			this.pnlCircleResult.Controls.Add(this.llAroundLower);
			this.pnlCircleResult.Location = new System.Drawing.Point(66, 128);
			this.pnlCircleResult.Size = new System.Drawing.Size(100, 20);
			// 
			// llAroundLower
			// 
			this.llAroundLower.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.llAroundLower.LinkBehavior = Intelliprog.Windows.Forms.LinkBehavior.NeverUnderline;
			this.llAroundLower.LinkData = "http://www.vendor.example";
			this.llAroundLower.Size = new System.Drawing.Size(100, 14);
			this.llAroundLower.Text = "Around";
			this.llAroundLower.Click += new System.EventHandler(this.llAroundLower_Click);
			// 
			// pbBow
			// 
			this.pbBow.Size = new System.Drawing.Size(81, 12);
			// 
			// txtCircleRadius
			// 
			this.txtCircleRadius.Location = new System.Drawing.Point(136, 96);
			this.txtCircleRadius.MaxLength = 5;
			this.txtCircleRadius.Size = new System.Drawing.Size(48, 20);
			this.txtCircleRadius.Text = "2000";
			this.txtCircleRadius.LostFocus += new System.EventHandler(this.HideSip);
			this.txtCircleRadius.GotFocus += new System.EventHandler(this.ShowSip);
			this.txtCircleRadius.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Side_KeyPress);
			// 
			// pbCircle
			// 
			this.pbCircle.Location = new System.Drawing.Point(36, 16);
			this.pbCircle.Size = new System.Drawing.Size(160, 160);
			// 
			// inputPanel1
			// 
			this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
			// 
			// Form1
			// 
			this.BackColor = System.Drawing.Color.FromArgb(225, 225, 210);
			this.ClientSize = new System.Drawing.Size(240, 264);
			this.Controls.Add(this.tabControl1);
			this.Menu = this.mainMenu1;
			this.Text = "Visual Trig";

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main() 
		{
			// Starts the message loop on a new Form1, whose constructor runs the registration
			// check before the window appears.
			Application.Run(new Form1());
		}


		private void menuExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The soft input panel is enabled on the triangle tab and disabled on the others.
			// Changing it fires inputPanel1_EnabledChanged, which resizes the tab control.
			inputPanel1.Enabled = (this.tabControl1.SelectedIndex == 0);
			// Index 2 is tabCircles, the third page added. Its results are not computed at
			// startup, so it is recalculated on every visit.
			if(this.tabControl1.SelectedIndex == 2)
			{
				this.CalcCircle();
			}
		}

		private void menuTopHelp_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Visual Trig Calculator\n\rCopyright © 2003\n\r\n\rBradeTor","Visual Trig",MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);	
		}

		/// <summary>
		/// Wired to GotFocus of the radius box and the circle angle spinner.
		/// </summary>
		private void ShowSip(object sender, System.EventArgs e)
		{
			inputPanel1.Enabled = true;
		}

		/// <summary>
		/// Parameterless form used by the triangle focus handlers after they unlock a box.
		/// </summary>
		private void ShowSip2()
		{
			inputPanel1.Enabled = true;
		}

		/// <summary>
		/// Wired to LostFocus of every text box except the pie depth box, which has no handlers.
		/// </summary>
		private void HideSip(object sender, System.EventArgs e)
		{
			inputPanel1.Enabled = false;
		}

		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			// Both branches refresh VisibleRect from the panel. When it closes, the tab control
			// returns to its saved height; when it opens, the tab control shrinks to the visible
			// desktop height so the panel does not cover the controls.
			if(!inputPanel1.Enabled)
			{
				this.VisibleRect = inputPanel1.VisibleDesktop;
				this.tabControl1.Height = this.TabOriginalHeight;			
			}
			else
			{
				this.VisibleRect = inputPanel1.VisibleDesktop;
				this.tabControl1.Height = this.VisibleRect.Height;
			}
		}

		// Trig Module
		private void btnCalc_Click(object sender, System.EventArgs e)
		{
			this.CalcTriangle();
		}

		/// <summary>
		/// Solves the right triangle from whichever two boxes are supplied. Thickness is validated
		/// first. The boxes are then tried in the fixed order length, rise, diagonal, bottom angle,
		/// top angle to find a first value, and each branch searches the remaining boxes for a
		/// partner; every pair routes to one Calc method, which updates the fields and the display.
		/// A failed first read returns early, and a missing partner shows the two-values message.
		/// </summary>
		private void CalcTriangle()
		{
			// Setting Value to a different number raises nudBottomAngle_ValueChanged, which calls
			// CalcTriangle again.
			if((bottomAngle%1) > 0) nudBottomAngle.Value = Math.Round(nudBottomAngle.Value);

			if(regDigit.IsMatch(txtTriangleThick.Text))
			{
				this.triangleThick = Convert.ToDouble(txtTriangleThick.Text) ;
			}
			else
			{
				MessageBox.Show("Invalid thickness", "Inavlid thickness", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				txtTriangleThick.Focus();
				return;
			}
			// A box counts as supplied only when it is unlocked and non-empty; locked boxes hold
			// earlier results.
			if(!txtLength.ReadOnly && txtLength.Text.Length > 0)
			{
				// ReadThick re-reads the thickness parsed above. A failure in either read stops
				// the solve.
				if(!ReadLength() || !ReadThick()) return;
				if(!txtRise.ReadOnly && txtRise.Text.Length > 0)
				{
					if(ReadRise()) CalcLengthRise();
				}
				else if(!txtDiagonal.ReadOnly && txtDiagonal.Text.Length > 0)
				{
					if(ReadDiagonal()) CalcLengthDiagonal();
				}
				else if(!txtTopAngle.ReadOnly)
				{
					if(ReadTopAngle()) CalcLengthTopAngle();
				}
				else if(!txtBottomAngle.ReadOnly)
				{
					if(ReadBottomAngle()) CalcLengthBottomAngle();
				}
				else
				{
					// Reached when length is the only unlocked, non-empty box, for example after
					// the user cleared the other box.
					ShowMessage2Needded();
					return;
				}
				
			}
			else if(!txtRise.ReadOnly && txtRise.Text.Length > 0)
			{
				if(!ReadRise()) return;
				if(!txtLength.ReadOnly && txtLength.Text.Length > 0)
				{
					if(ReadLength()) CalcLengthRise();	
				}
				else if(!txtDiagonal.ReadOnly && txtDiagonal.Text.Length > 0)
				{
					if(ReadDiagonal()) CalcRiseDiagonal();	
				}
				else if(!txtTopAngle.ReadOnly)
				{
					if(ReadTopAngle()) CalcRiseTopAngle();	
				}
				else if(!txtBottomAngle.ReadOnly && txtBottomAngle.Text.Length > 0)
				{
					if(ReadBottomAngle()) CalcRiseBottomAngle();	
				}
				else
				{
					ShowMessage2Needded();
					return;
				}
			}
			else if(!txtDiagonal.ReadOnly && txtDiagonal.Text.Length > 0)
			{
				if(!ReadDiagonal()) return;
				if(!txtLength.ReadOnly && txtLength.Text.Length > 0)
				{
					if(ReadLength()) CalcLengthDiagonal();	
				}
				else if(!txtRise.ReadOnly && txtRise.Text.Length > 0)
				{
					if(ReadRise()) CalcRiseDiagonal();	
				}
				else if(!txtTopAngle.ReadOnly)
				{
					if(ReadTopAngle()) CalcDiagonalTopAngle();	
				}
				else if(!txtBottomAngle.ReadOnly && txtBottomAngle.Text.Length > 0)
				{
					if(ReadBottomAngle()) CalcDiagonalBottomAngle();	
				}
				else
				{
					ShowMessage2Needded();
					return;
				}
			}
			else if(!txtBottomAngle.ReadOnly && txtBottomAngle.Text.Length > 0)
			{
				if(!ReadBottomAngle()) return;
				if(!txtLength.ReadOnly && txtLength.Text.Length > 0)
				{
					if(ReadLength()) CalcLengthBottomAngle();	
				}
				else if(!txtRise.ReadOnly && txtRise.Text.Length > 0)
				{
					if(ReadRise()) CalcRiseBottomAngle();	
				}
				else if(!txtDiagonal.ReadOnly && txtDiagonal.Text.Length > 0)
				{
					if(ReadDiagonal()) CalcDiagonalBottomAngle();	
				}
				else
				{
					ShowMessage2Needded();
					return;
				}
			}
			else if(!txtTopAngle.ReadOnly && txtTopAngle.Text.Length > 0)
			{
				if(!ReadTopAngle()) return;
				if(!txtLength.ReadOnly && txtLength.Text.Length > 0)
				{
					if(ReadLength()) CalcLengthTopAngle();	
				}
				else if(!txtRise.ReadOnly && txtRise.Text.Length > 0)
				{
					if(ReadRise()) CalcRiseTopAngle();	
				}
				else if(!txtDiagonal.ReadOnly && txtDiagonal.Text.Length > 0)
				{
					if(ReadDiagonal()) CalcDiagonalTopAngle();	
				}
				else
				{
					ShowMessage2Needded();
					return;
				}
			}

			// Runs after any branch that did not return, so a partner read that fails leaves the
			// formulas of the previous solve on screen.
			DisplayFormulas();
		}

		/// <summary>
		/// Parses the box into topAngle. A parse failure shows a warning, focuses and selects the
		/// box, and returns false; a parsed value of zero or less returns false without a message.
		/// The field keeps the parsed value even when false is returned.
		/// </summary>
		private bool ReadTopAngle()
		{
			try
			{
				this.topAngle = Convert.ToDouble(this.txtTopAngle.Text);
				return (topAngle > 0.0);
			}
			catch
			{
				ShowInvalid("angle");
				txtTopAngle.Focus();
				txtTopAngle.SelectAll();
				return false;
			}
		}

		/// <summary>
		/// Same pattern as ReadTopAngle, for the bottom angle.
		/// </summary>
		private bool ReadBottomAngle()
		{
			try
			{
				this.bottomAngle = Convert.ToDouble(this.txtBottomAngle.Text);
				return (bottomAngle > 0.0);
			}
			catch
			{
				ShowInvalid("angle");
				txtBottomAngle.Focus();
				txtBottomAngle.SelectAll();
				return false;
			}
		}

		/// <summary>
		/// Same pattern, for the diagonal; the caller decides whether it is long enough.
		/// </summary>
		private bool ReadDiagonal()
		{
			try
			{
				this.diagonal = Convert.ToDouble(this.txtDiagonal.Text);
				return (diagonal > 0.0);
			}
			catch
			{
				ShowInvalid("diagonal");
				txtDiagonal.Focus();
				txtDiagonal.SelectAll();
				return false;
			}
		}

		/// <summary>
		/// Same pattern, for the length, reported as 'base' in the warning.
		/// </summary>
		private bool ReadLength()
		{
			try
			{
				this.length = Convert.ToDouble(this.txtLength.Text);
				return (length > 0.0);
			}
			catch
			{
				ShowInvalid("base");
				txtLength.Focus();
				txtLength.SelectAll();
				return false;
			}
		}

		/// <summary>
		/// Same pattern, for the rise.
		/// </summary>
		private bool ReadRise()
		{
			try
			{
				this.rise = Convert.ToDouble(this.txtRise.Text);
				return (rise > 0.0);
			}
			catch
			{
				ShowInvalid("rise");
				txtRise.Focus();
				txtRise.SelectAll();
				return false;
			}
		}

		/// <summary>
		/// Same pattern, for the thickness, reported as 'depth' in the warning.
		/// </summary>
		private bool ReadThick()
		{
			try
			{
				this.triangleThick = Convert.ToDouble(this.txtTriangleThick.Text);
				return (triangleThick > 0.0);
			}
			catch
			{
				ShowInvalid("depth");
				txtTriangleThick.Focus();
				txtTriangleThick.SelectAll();
				return false;
			}
		}

		private void ShowInvalid(string name)
		{
			// The message and the caption are both built from the name passed by the caller.
			MessageBox.Show("Invalid " + name + " entry", "Inavlid " + name, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
		}


		private void ShowMessage2Needded()
		{
			MessageBox.Show("We need 2 values to calculate. Tap a side or angle box, enter a value , then tap in another textbox (not 2 angles), enter a value and tap 'Calculate'", "2 values needed", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
		}

		// Shown after the tap on the other angle box is done, with the focus back on the angle being entered
		private void ShowMessage1Angle()
		{
			// The focus goes back to whichever angle box is current before the message appears.
			if(currentBox == "TopAngle")
				this.txtTopAngle.Focus();
			else
				this.txtBottomAngle.Focus();
			MessageBox.Show("Cannot calculate from 2 Angles", "1 Angle Only", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
		}

		private void UpdateValues()
		{
			// Sides are treated as millimetres: length x rise / (1000 x 1000) gives square metres,
			// halved for the triangle but not the rectangle. For example, 3464 by 2000 as a
			// triangle gives 3.464 m2.
			double TotalArea; // in square metres;
			if(rbTriangleT.Checked)
			{
				TotalArea = (this.length*this.rise)/2 / (1000*1000);
			}
			else
			{
				TotalArea = (this.length*this.rise) / (1000*1000);
			}
			double TotalVol; // in cubic metres;
			// Thickness / 1000 converts millimetres to metres, so 3.464 m2 at 100 thick gives
			// 0.3464, shown as 0.35 m3.
			TotalVol = TotalArea * (triangleThick/1000);
			this.lblVolume.Text = TotalVol.ToString("N2") + " m3";
			this.lblTrigArea.Text = TotalArea.ToString("N2") + " m2";
			// Every box is rewritten, including the ones the user typed, so all of them show the
			// rounded results: sides as whole numbers, angles to one decimal.
			this.txtDiagonal.Text = diagonal.ToString("F0");
			this.txtLength.Text = length.ToString("F0");
			this.txtRise.Text = rise.ToString("F0");
			this.txtTopAngle.Text = Math.Round(topAngle,1).ToString();
			this.txtBottomAngle.Text = Math.Round(bottomAngle,1).ToString();
			// Drawn last, because DrawTriangle also moves the boxes to fit the new shape.
			DrawTriangle();
		}

		/// <summary>
		/// Draws the shape with its right angle at the bottom left, scaled to fit pbTrig. If the
		/// shape is relatively wider than the box, the length sets the scale; otherwise the rise
		/// does.
		/// </summary>
		private void DrawTriangle()
		{
			double objectWidth = pbTrig.Width;
			double objectHeight = pbTrig.Height;
			double scale;

			// Example: the box is 156x96, a ratio of 1.625. Length 3464 and rise 2000 give a ratio
			// of 1.732, which is larger, so scale = 3464/156, about 22.2, giving drawLength 156
			// and drawHeight 90.
			if((this.length/this.rise) > (objectWidth/objectHeight))
				scale = length / objectWidth;
			else
				scale = rise / objectHeight;

			int drawHeight = Convert.ToInt32(rise / scale);
			int drawLength = Convert.ToInt32(length / scale);

			int width = Convert.ToInt32(objectWidth);
			int height = Convert.ToInt32(objectHeight);
			int top = pbTrig.Top;
			int left = pbTrig.Left;

			// The boxes are placed in tab page coordinates, offset from pbTrig. The top-angle box
			// sits above the apex, and the rise box sits beside the vertical side only when
			// drawHeight exceeds 18. The bottom-angle box goes at the far end of the base, the
			// length box is centred under the base when it fits, and the diagonal box sits by the
			// hypotenuse midpoint.
			txtTopAngle.Top = top + height - drawHeight - 20;
			if(drawHeight > 18)txtRise.Top = top + height - drawHeight/2 - 10;
			txtBottomAngle.Left = left + drawLength;
			if(drawLength > txtLength.Width)txtLength.Left = left + drawLength/2 - txtLength.Width/2;
			txtDiagonal.Top = top + height - (drawHeight/2) - txtDiagonal.Height;
			txtDiagonal.Left = left + (drawLength/2);

			SolidBrush backBrush = new SolidBrush(this.BackColor);
			SolidBrush frontBrush = new SolidBrush(this.shapeColor);
			SolidBrush blackBrush = new SolidBrush(Color.Black);
			Pen blackPen = new Pen(Color.Black);

			// Draws into the reused bmpTrig; the full background fill erases the previous shape.
			Graphics graphicsObject = Graphics.FromImage(bmpTrig);
			
			graphicsObject.FillRectangle(backBrush,0,0,width,height);
			
			// The vertices are the bottom-left corner, the top of the vertical side and the far
			// end of the base. Y grows downward, so height - drawHeight is the apex.
			Point[] myPolygon = 
				{
					new Point(0, height ),
					new Point(0, height - drawHeight ),
					new Point(drawLength, height)
				};     	

			// The triangle option fills the polygon; the square option fills a rectangle and draws
			// its diagonal.
			if(rbTriangleT.Checked)
				graphicsObject.FillPolygon(frontBrush,myPolygon);
			else
			{
				graphicsObject.FillRectangle(frontBrush,0,height-drawHeight,drawLength,height);
				graphicsObject.DrawLine(blackPen,0,height-drawHeight,drawLength,height);
			}

			Font drawFont = new Font("Verdana", 10, FontStyle.Regular);
			// A small square and the '90' text at the bottom-left corner mark the right angle.
			graphicsObject.DrawLine(blackPen,0,height-14,16,height-14);
			graphicsObject.DrawLine(blackPen,16,height,16,height-14);
			graphicsObject.DrawString("90",drawFont,blackBrush,1,height-16);

			//Dispose of objects
			blackPen.Dispose();
			blackBrush.Dispose();
			drawFont.Dispose();
			backBrush.Dispose();
			frontBrush.Dispose();
			blackBrush.Dispose();
			graphicsObject.Dispose();
			pbTrig.Image = bmpTrig;
		}

		/// <summary>
		/// Keeps at most two triangle boxes unlocked. It locks the box named by oldBox, then makes
		/// the current box the old one. The focus handlers call it before naming and unlocking the
		/// tapped box. Example: with oldBox BottomAngle and currentBox Length, tapping Rise locks
		/// the bottom angle, oldBox becomes Length, and Length and Rise stay editable.
		/// </summary>
		private void TurnOffOldBox()
		{
			switch(oldBox)
			{
				case "Diagonal":
					this.txtDiagonal.ReadOnly = true;
					break;
				case "Length":
					this.txtLength.ReadOnly = true;
					break;
				case "Rise":
					this.txtRise.ReadOnly = true;
					break;
				case "BottomAngle":
					this.txtBottomAngle.ReadOnly = true;
					break;
				case "TopAngle":
					this.txtTopAngle.ReadOnly = true;
					break;

			}
			oldBox = currentBox;
		}

		// Textbox focus handlers for direct edit
		private void txtDiagonal_GotFocus(object sender, System.EventArgs e)
		{
			// Only a locked box starts a swap, so tapping back and forth between the two unlocked
			// boxes keeps both of them open.
			if(this.txtDiagonal.ReadOnly)
			{
				TurnOffOldBox();
				currentBox = "Diagonal";
				this.txtDiagonal.ReadOnly = false;
				ShowSip2();
			}
		}

		private void txtTopAngle_GotFocus(object sender, System.EventArgs e)
		{
			if(this.txtTopAngle.ReadOnly)
			{
				// Two angles cannot form the pair. If the bottom angle is the current box, the tap
				// is refused, and the message is queued with BeginInvoke so it runs after this
				// focus event has finished. If the bottom angle is the old box instead,
				// TurnOffOldBox locks it, so the pair still holds only one angle.
				if(currentBox == "BottomAngle")
				{
					this.BeginInvoke(new MethodInvoker(this.ShowMessage1Angle));
					return;
				}
				TurnOffOldBox();
				currentBox = "TopAngle";
				this.txtTopAngle.ReadOnly = false;
				ShowSip2();
			}
		}

		private void txtRise_GotFocus(object sender, System.EventArgs e)
		{
			if(this.txtRise.ReadOnly)
			{
				TurnOffOldBox();
				currentBox = "Rise";
				this.txtRise.ReadOnly = false;
				ShowSip2();
			}
		}

		private void txtLength_GotFocus(object sender, System.EventArgs e)
		{
			if(this.txtLength.ReadOnly)
			{
				TurnOffOldBox();
				currentBox = "Length";
				this.txtLength.ReadOnly = false;
				ShowSip2();
			}
		}

		private void txtBottomAngle_GotFocus(object sender, System.EventArgs e)
		{
			if(this.txtBottomAngle.ReadOnly)
			{
				// Mirror of the check in txtTopAngle_GotFocus.
				if(currentBox == "TopAngle")
				{
					this.BeginInvoke(new MethodInvoker(this.ShowMessage1Angle));
					return;
				}
				TurnOffOldBox();
				currentBox = "BottomAngle";
				this.txtBottomAngle.ReadOnly = false;
				ShowSip2();
			}
		}
		
		/// <summary>
		/// Pythagoras gives the diagonal, atan(rise/length) in degrees gives the bottom angle, and
		/// the top angle is its complement. For example, length 3464 and rise 2000 give a diagonal
		/// of about 4000 and a bottom angle of about 30.0.
		/// </summary>
		private void CalcLengthRise()
		{
			this.diagonal = Math.Sqrt((rise*rise)+(length*length));
			this.bottomAngle = Math.Atan(rise/length) * RAD;
			this.topAngle = 90.0 - bottomAngle;
			UpdateValues();
			// CalcTriangle's DisplayFormulas reads this after the Calc method returns.
			this.trigType = Form1.TrigType.LengthRise;
		}

		private void CalcLengthDiagonal()
		{
			// The diagonal must exceed the length, or diagonal squared minus length squared is
			// zero or negative. The message proposes length + 1 as the smallest accepted value,
			// for example 3465 for a length of 3464.
			if(diagonal > length)
			{
				this.rise = Math.Sqrt((diagonal*diagonal)-(length*length));
				this.bottomAngle = Math.Atan(rise/length) * RAD;
				this.topAngle = 90.0 - bottomAngle;
				UpdateValues();
				this.trigType = Form1.TrigType.LengthDiagonal;
			}
			else
			{
				MessageBox.Show("Diagonal must be longer than Length\n(" + (length+1).ToString("N0") + " or longer)", "Diagonal to short", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				txtDiagonal.Focus();
			}
		}

		/// <summary>
		/// The complement of the top angle is used as the bottom angle, then rise = tan(bottom) x
		/// length. The Read method already refused angles of zero or less; this test refuses 90 and
		/// above.
		/// </summary>
		private void CalcLengthTopAngle()
		{
			if(topAngle < 90.0)
			{
				bottomAngle = 90.0 - topAngle;
				rise = Math.Tan(bottomAngle/RAD) * length;
				diagonal = Math.Sqrt((rise*rise)+(length*length));
				UpdateValues();
				this.trigType = Form1.TrigType.LengthTopAngle;
			}
			else
			{
				ShowMessageAngleToLarge();
				txtTopAngle.Focus();
			}
		}

		/// <summary>
		/// For example, a bottom angle of 45 with length 1000 gives rise 1000 and a diagonal of
		/// about 1414.
		/// </summary>
		private void CalcLengthBottomAngle()
		{
			if(bottomAngle < 90.0)
			{
				topAngle = 90.0 - bottomAngle;
				rise = Math.Tan(bottomAngle/RAD) * length;
				diagonal = Math.Sqrt((rise*rise)+(length*length));
				UpdateValues();
				this.trigType = Form1.TrigType.BotAngleLength;
			}
			else
			{
				ShowMessageAngleToLarge();
				txtBottomAngle.Focus();
			}
		}

		/// <summary>
		/// For example, rise 3000 with diagonal 5000 gives length 4000 and a bottom angle of about
		/// 36.9.
		/// </summary>
		private void CalcRiseDiagonal()
		{
			if(diagonal > rise)
			{
				this.length = Math.Sqrt((diagonal*diagonal)-(rise*rise));
				this.bottomAngle = Math.Atan(rise/length) * RAD;
				this.topAngle = 90.0 - bottomAngle;
				UpdateValues();
				this.trigType = Form1.TrigType.RiseDiagonal;
			}
			else
			{
				MessageBox.Show("Diagonal must be longer than Rise\n(" + (rise+1).ToString("N0") + " or longer)", "Diagonal to Short", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				txtDiagonal.Focus();				
			}
		}

		/// <summary>
		/// length = rise / tan(bottom). For example, a top angle of 60 with rise 1000 gives a
		/// bottom angle of 30 and a length of about 1732.
		/// </summary>
		private void CalcRiseTopAngle()
		{
			if(topAngle < 90.0)
			{
				bottomAngle = 90.0 - topAngle;
				length = rise / Math.Tan(bottomAngle/RAD);
				diagonal = Math.Sqrt((rise*rise)+(length*length));
				UpdateValues();
				this.trigType = Form1.TrigType.RiseTopAngle;
			}
			else
			{
				ShowMessageAngleToLarge();
				txtTopAngle.Focus();
			}
		}

		/// <summary>
		/// Same as CalcRiseTopAngle, except that the bottom angle is the entered value.
		/// </summary>
		private void CalcRiseBottomAngle()
		{
			if(bottomAngle < 90.0)
			{
				topAngle = 90.0 - bottomAngle;
				length = rise / Math.Tan(bottomAngle/RAD);
				diagonal = Math.Sqrt((rise*rise)+(length*length));
				UpdateValues();
				this.trigType = Form1.TrigType.BotAngleRise;
			}
			else
			{
				ShowMessageAngleToLarge();
				txtBottomAngle.Focus();
			}
		}

		/// <summary>
		/// rise = sin(bottom) x diagonal, and the length follows by Pythagoras. For example,
		/// diagonal 2000 with a top angle of 60 gives rise 1000 and length about 1732.
		/// </summary>
		private void CalcDiagonalTopAngle()
		{
			if(topAngle < 90.0)
			{
				bottomAngle = 90.0 - topAngle;
				rise = Math.Sin(bottomAngle/RAD) * diagonal;
				length = Math.Sqrt((diagonal*diagonal)-(rise*rise));
				UpdateValues();
				this.trigType = Form1.TrigType.DiagonalTopAngle;
			}
			else
			{
				ShowMessageAngleToLarge();
				txtTopAngle.Focus();
			}
		}

		/// <summary>
		/// Same as CalcDiagonalTopAngle, starting from the entered bottom angle.
		/// </summary>
		private void CalcDiagonalBottomAngle()
		{
			if(bottomAngle < 90.0)
			{
				topAngle = 90.0 - bottomAngle;
				rise = Math.Sin(bottomAngle/RAD) * diagonal;
				length = Math.Sqrt((diagonal*diagonal)-(rise*rise));
				UpdateValues();
				this.trigType = Form1.TrigType.BotAngleDiagonal;
			}
			else
			{
				ShowMessageAngleToLarge();
				txtBottomAngle.Focus();
			}
		}

		private void ShowMessageAngleToLarge()
		{
			MessageBox.Show("Angle must be less than 90", "Angle to Large", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Filters keys for the whole-number boxes. Anything but a digit or backspace is swallowed,
		/// and so is a 0 typed into an empty box, so values cannot start with zero.
		/// </summary>
		private void Side_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8) //8 is backspace
			{
				e.Handled = true; //supress non number
			}
			System.Windows.Forms.TextBox tb = (System.Windows.Forms.TextBox)sender;
			if((tb.Text.Length == 0) && (e.KeyChar == '0')) e.Handled = true; // supress leading 0
		}

		/// <summary>
		/// Same as Side_KeyPress but also allows the decimal point, so an angle like 30.5 can be
		/// typed. Text with two points fails later, in ReadTopAngle or ReadBottomAngle.
		/// </summary>
		private void Angle_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.') //8 is backspace
			{
				e.Handled = true; //supress non number
			}
			System.Windows.Forms.TextBox tb = (System.Windows.Forms.TextBox)sender;
			if((tb.Text.Length == 0) && (e.KeyChar == '0')) e.Handled = true; // supress leading 0
		}

		private void llTrigExplain_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("If we know any 2 sides, or 1 side and 1 angle (not just 2 angles), we can calculate the rest. Enter values in any 2 boxes (except both angles) and tap 'Calculate' or tap and hold Up and Down arrows at bottom angle", "Trigonometry", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		private void rbTriangleT_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only rbTriangleT is wired, but its CheckedChanged fires whichever option is picked
			// because the two are exclusive. Only the area, volume and drawing change, so no
			// re-solve is needed.
			UpdateValues();
		}

		/// <summary>
		/// Lets the spinner drive a solve with the bottom angle as one of the pair. If the top
		/// angle was unlocked, it is locked, the bottom angle opened and a side chosen as partner:
		/// length if it was locked, otherwise rise. If only the bottom angle was locked, it is
		/// opened. The spinner value is then copied into the box and CalcTriangle runs.
		/// </summary>
		private void nudBottomAngle_ValueChanged(object sender, System.EventArgs e)
		{
			if(!this.txtTopAngle.ReadOnly) // Bottom and Top angles cannot be editable
			{
				this.txtTopAngle.ReadOnly = true;
				this.txtBottomAngle.ReadOnly = false;
				TurnOffOldBox();
				currentBox = "BottomAngle";
				if(this.txtLength.ReadOnly)
				{
					TurnOffOldBox();
					currentBox = "Length";
					this.txtLength.ReadOnly = false;
				}
				else
				{
					TurnOffOldBox();
					currentBox = "Rise";
					this.txtRise.ReadOnly = false;
				}
			}
			else if(this.txtBottomAngle.ReadOnly)
			{
				TurnOffOldBox();
				currentBox = "BottomAngle";
				this.txtBottomAngle.ReadOnly = false;
			}

			this.txtBottomAngle.Text = nudBottomAngle.Value.ToString();
			CalcTriangle();
		}

		private void nudBottomAngle_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				// Syncs the spinner to the typed bottom angle so the arrows step from it. Text
				// that will not convert, or a value outside 1 to 89, is dropped by the empty
				// catch; a different valid value raises ValueChanged and so a solve.
				nudBottomAngle.Value = Convert.ToDecimal(txtBottomAngle.Text);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes a three-line formula explanation for the last solve into lblFormulas. Current
		/// field values are inserted with default double formatting, so calculated values may show
		/// many decimals.
		/// </summary>
		private void DisplayFormulas()
		{
			switch(trigType)
			{
				case Form1.TrigType.BotAngleDiagonal:
					lblFormulas.Text = "Base = " + diagonal + " X cos(" + bottomAngle + ")\nTop Angle = 90 - " + bottomAngle + "\nRise = " + diagonal + " X sin(" + bottomAngle + ")";
					break;
				case Form1.TrigType.BotAngleLength:
					lblFormulas.Text = "Rise = tan(" + bottomAngle + ") X " + length + "\nTop Angle = 90 - " + bottomAngle + "\nDiagonal = " + length + " / cos(" + bottomAngle + ")";
					break;
				case Form1.TrigType.BotAngleRise:
					lblFormulas.Text = "Base = " + rise + " / tan(" + bottomAngle + ")\nTop Angle = 90 - " + bottomAngle + "\nDiagonal = " + rise + " / sin(" + bottomAngle + ")";
					break;
				case Form1.TrigType.DiagonalTopAngle:
					lblFormulas.Text = "Base = " + diagonal + " X sin(" + topAngle + ")\nBottom Angle = 90 - " + topAngle + "\nRise = " + diagonal + " X cos(" + topAngle + ")";
					break;
				case Form1.TrigType.LengthDiagonal:
					lblFormulas.Text = "Rise = Sqrt( " + diagonal + " ^2 - " + length + " ^2 )\nTop Angle = arcsin(" + length + " / " + diagonal + ")\nBottom Angle = arccos(" + length + " / " + diagonal + ")";
					break;
				case Form1.TrigType.LengthRise:
					lblFormulas.Text = "Diagonal = Sqrt( " + rise + " ^2 + " + length + " ^2 )\nTop Angle = arctan(" + length + " / " + rise + ")\nBottom Angle = arctan(" + rise + " / " + length + ")";
					break;
				case Form1.TrigType.LengthTopAngle:
					lblFormulas.Text = "Rise = " + length + " / tan(" + topAngle + ")\nBottom Angle = 90 - " + topAngle + "\nDiagonal = " + length + " / sin(" + topAngle + ")";
					break;
				case Form1.TrigType.RiseDiagonal:
					lblFormulas.Text = "Base = Sqrt( " + diagonal + " ^2 - " + rise + " ^2 )\nTop Angle = arccos(" + rise + " / " + diagonal + ")\nBottom Angle = arcsin(" + rise + " / " + diagonal + ")";
					break;
				case Form1.TrigType.RiseTopAngle:
					lblFormulas.Text = "Base = " + rise + " X tan(" + topAngle + ")\nBottom Angle = 90 - " + topAngle + "\nDiagonal = " + rise + " / cos(" + topAngle + ")";
					break;
			}
		}
	
		// Circles module
		private void btnCircleClac_Click(object sender, System.EventArgs e)
		{
			this.CalcCircle();
		}

		/// <summary>
		/// Reads the radius, pie depth and sector angle, draws the circle, then derives every
		/// length, area and volume on the circle tab. Green is the circle outside the sector, red
		/// the triangle from the centre to the chord, and blue the segment between chord and arc,
		/// so red plus blue is the sector area, sliceArea.
		/// </summary>
		private void CalcCircle()
		{
			double radius;
			if(regDigit.IsMatch(this.txtCircleRadius.Text))
			{
				radius = Convert.ToDouble(this.txtCircleRadius.Text);
			}
			else
			{
				ShowCircleRadiusError();
				return;
			}
			// An invalid depth shows a warning but does not stop the calculation; pieDepth keeps
			// its previous value.
			if(regDigit.IsMatch(this.txtPieDepth.Text))
			{
				pieDepth = Convert.ToDouble(this.txtPieDepth.Text);
			}
			else
			{
				MessageBox.Show("Pie Depth input error\n\n\r\rOnly numbers between 1 and 999999","Error",MessageBoxButtons.OK,MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				txtPieDepth.Focus();
			}

			// Rounding the spinner raises its ValueChanged handler when the value differs, which
			// re-enters CalcCircle.
			if((circleAngle%1) > 0) nudCircleAngle.Value = Math.Round(nudCircleAngle.Value);

			try
			{
				// Text that will not parse is reset from Value and ends the calculation. Above 180
				// it is clamped to 180 and also ends, so no results change on either error.
				circleAngle = Convert.ToDouble(this.nudCircleAngle.Text) ;
			}
			catch
			{
				ShowCircleAngleError();
				nudCircleAngle.Text = nudCircleAngle.Value.ToString("F0");
				return;
			}
			if(circleAngle > 180)
			{
				circleAngle = 180;
				ShowCircleAngleError();
				nudCircleAngle.Text = "180";
				return;
			}
			// Drawn before the numbers are computed. DrawCircle takes the angle and also prints
			// circleAngle.
			this.DrawCircle(circleAngle);

			// Example with radius 2000 and angle 60: circumference is 12566, total area 12,566,371
			// mm2, the slice a sixth of that (2,094,395), the arc 2094, the lower arc 10472 and
			// the chord 2000.
			double circumference = Math.Round(radius * 2 * Math.PI);
			circleTotalArea = Math.PI * (radius*radius);
			// circleAngle is a double, so 360/circleAngle is not integer division; 60 degrees
			// gives 6.
			sliceArea = circleTotalArea / (360/circleAngle);
			double arcAngle = circleAngle/RAD;
			aroundBow = Math.Round(arcAngle * radius);
			aroundLower = circumference - aroundBow;
			circleGreenArea = circleTotalArea - sliceArea;
			chordLength = Math.Round(Math.Sin(arcAngle/2)*radius*2);
			//Triangle area = sides multiplied by / 2, bottom=chord length, sides = radius, angle between = half the circle angle
			circleBlueArea = sliceArea - ((radius*radius*Math.Sin(arcAngle))/2);
			// Red is therefore exactly the triangle between the two radii and the chord. With
			// radius 2000 at 60 degrees, red is about 1,732,051 mm2 and blue about 362,344 mm2.
			circleRedArea = sliceArea - circleBlueArea;

			// Pie Volumes
			double pieFactor = 1e-09; // square mm by pie depth to cubic metres factor
			double areaFactor = 1e-06; // square mm to square metres factor
			double sphereFactor = 1e-09; // sphere volume factor
			// Pie volumes use the areas while they are still in square millimetres: mm2 x depth in
			// mm x 1e-9 gives m3. For example, 12,566,371 mm2 at depth 100 gives about 1.26 m3.
			pieGreenVol = circleGreenArea * pieDepth * pieFactor;
			pieRedVol = circleRedArea * pieDepth * pieFactor;
			pieBlueVol = circleBlueArea * pieDepth * pieFactor;
			pieTotalVol = circleTotalArea * pieDepth * pieFactor;

			// converting to square metres
			circleTotalArea *= areaFactor;
			// Converted only after the pie volumes, which need the square-millimetre values. At
			// radius 2000, total becomes 12.57, green 10.47, red 1.73 and blue 0.36 m2.
			sliceArea *= areaFactor;
			circleRedArea *= areaFactor;
			circleBlueArea *= areaFactor;
			circleGreenArea *= areaFactor;

			// Sphere Volumes
			sphereTotalVol = 4.188779732810879 * Math.Pow(radius,3);
			// Distance from the centre to the chord, by Pythagoras from the radius and half the
			// chord; radius 2000 and chord 2000 give about 1732. chordLength was already rounded,
			// so it is used as a whole number.
			double redHeight = Math.Sqrt(Math.Pow(radius,2) - Math.Pow(chordLength/2,2));
			sphereRedVol = 1.0471974464768425 * Math.Pow(chordLength/2,2) * redHeight; 
			// The blue cap height is whatever of the radius lies beyond the chord; 2000 - 1732 =
			// 268 in the example.
			double blueHeight = radius - redHeight;
			double capRadius = chordLength/2;
			// The spherical cap formula with half the chord as cap radius; the example gives about
			// 431 million mm3, or 0.43 m3.
			sphereBlueVol = (Math.PI/6)*((3*Math.Pow(capRadius,2))+Math.Pow(blueHeight,2))*blueHeight; 
			// Green is what remains of the sphere once red and blue are removed.
			sphereGreenVol = sphereTotalVol - sphereRedVol - sphereBlueVol;
			// Scaled from cubic millimetres to cubic metres only after green is derived, so all
			// four share the same scale.
			sphereTotalVol *= sphereFactor;
			sphereGreenVol *= sphereFactor;
			sphereRedVol *= sphereFactor;
			sphereBlueVol *= sphereFactor;

			this.lblCircumference.Text = "Total Circumference " + circumference.ToString("N0");
			this.llAroundBow.Text = "Around " + aroundBow.ToString("N0");
			this.llChordLength.Text = "Across " + chordLength.ToString("N0");
			this.llAroundLower.Text = "Around " + aroundLower.ToString("N0");

			this.DrawCircleResults();
		}

		/// <summary>
		/// Paints the results table into bmpCircleResults. Row 0 holds the column headings and
		/// column 0 the row headings; columns 1 to 3 are coloured like the circle's parts, and
		/// column 4 holds the totals. Cells sit at multiples of colInc and rowInc, the same values
		/// the MouseDown handler divides by, so the drawn cells and the tap targets line up.
		/// </summary>
		private void DrawCircleResults()
		{
			int col1 = this.colInc;
			int col2 = this.colInc*2;
			int col3 = this.colInc*3;
			int col4 = this.colInc*4;
			int row1 = this.rowInc;
			int row2 = this.rowInc*2;
			int row3 = this.rowInc*3;

			SolidBrush backBrush = new SolidBrush(this.BackColor);
			SolidBrush GreenBrush = new SolidBrush(this.shapeColor);
			SolidBrush RedBrush = new SolidBrush(Color.FromArgb(255,60,60));
			SolidBrush BlueBrush = new SolidBrush(Color.FromArgb(60,60,255));
			SolidBrush blackBrush = new SolidBrush(Color.Black);
			Pen blackPen = new Pen(Color.Black);

			Graphics graphicsObject = Graphics.FromImage(bmpCircleResults);

			graphicsObject.FillRectangle(backBrush,0,0,this.cicleResultsWidth,this.cicleResultsHeight);
			// Only rows 1 to 3 of columns 1 to 3 are coloured; the header row and the total column
			// keep the background.
			graphicsObject.FillRectangle(GreenBrush,col1,row1,this.colInc,this.rowInc*3);
			graphicsObject.FillRectangle(RedBrush,col2,row1,this.colInc,this.rowInc*3);
			graphicsObject.FillRectangle(BlueBrush,col3,row1,this.colInc,this.rowInc*3);
			graphicsObject.DrawRectangle(blackPen,0,row1,col4+this.colInc,this.rowInc*3);
			graphicsObject.DrawLine(blackPen, 0,row2,col4+this.colInc,row2);
			graphicsObject.DrawLine(blackPen, 0,row3,col4+this.colInc,row3);

			Font drawFont = new Font("Verdana",7,FontStyle.Regular);
			graphicsObject.DrawString("Green",drawFont,blackBrush,col1,0);
			graphicsObject.DrawString("Red",drawFont,blackBrush,col2,0);
			graphicsObject.DrawString("Blue",drawFont,blackBrush,col3,0);
			graphicsObject.DrawString("Total",drawFont,blackBrush,col4,0);
			graphicsObject.DrawString("Area m2",drawFont,blackBrush,2,row1);
			graphicsObject.DrawString("Spherem3",drawFont,blackBrush,2,row2);
			graphicsObject.DrawString("Pie m3",drawFont,blackBrush,2,row3);
			graphicsObject.DrawString(circleGreenArea.ToString("N2"),drawFont,blackBrush,col1+2,row1);
			graphicsObject.DrawString(circleRedArea.ToString("N2"),drawFont,blackBrush,col2+2,row1);
			graphicsObject.DrawString(circleBlueArea.ToString("N2"),drawFont,blackBrush,col3+2,row1);
			graphicsObject.DrawString(circleTotalArea.ToString("N2"),drawFont,blackBrush,col4+2,row1);
			graphicsObject.DrawString(sphereGreenVol.ToString("N2"),drawFont,blackBrush,col1+2,row2);
			graphicsObject.DrawString(sphereRedVol.ToString("N2"),drawFont,blackBrush,col2+2,row2);
			graphicsObject.DrawString(sphereBlueVol.ToString("N2"),drawFont,blackBrush,col3+2,row2);
			graphicsObject.DrawString(sphereTotalVol.ToString("N2"),drawFont,blackBrush,col4+2,row2);
			graphicsObject.DrawString(pieGreenVol.ToString("N2"),drawFont,blackBrush,col1+2,row3);
			graphicsObject.DrawString(pieRedVol.ToString("N2"),drawFont,blackBrush,col2+2,row3);
			graphicsObject.DrawString(pieBlueVol.ToString("N2"),drawFont,blackBrush,col3+2,row3);
			graphicsObject.DrawString(pieTotalVol.ToString("N2"),drawFont,blackBrush,col4+2,row3);
			this.pbCircleResults.Image = bmpCircleResults;

			//Dispose of objects
			drawFont.Dispose();
			backBrush.Dispose();
			GreenBrush.Dispose();
			RedBrush.Dispose();
			BlueBrush.Dispose();
			blackBrush.Dispose();
			blackPen.Dispose();
			graphicsObject.Dispose();	
		}

		private void ShowCircleRadiusError()
		{
			MessageBox.Show("Radius input error\n\n\r\rOnly numbers between 1 and 999999","Error",MessageBoxButtons.OK,MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			txtCircleRadius.Focus();
		}

		private void ShowCircleAngleError()
		{
			MessageBox.Show("Angle input error\n\n\r\rOnly numbers between 1 and 180","Error",MessageBoxButtons.OK,MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			nudCircleAngle.Focus();
		}

		private void llSliceArea_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Area of whole slice, from centre to outside (red and blue parts) = " + sliceArea.ToString("N2") + " m2", "Area of Slice", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		private void llAroundBow_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Distance round the outside of the arc (blue part) = " + aroundBow.ToString("N0"), "Ark Length", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		private void llChordLength_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Chord Length, (distance straight across bottom of blue part) = " + chordLength.ToString("N0"), "Chord Length", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		private void llAroundLower_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Distance round the outside of the lower part of circle (Green part) = " + aroundLower.ToString("N0"), "Ark Length", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		private void llCircleAreaLower_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Area of lower part (Green part) = " + circleGreenArea.ToString("N2") + " m2", "Area of lower part", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		private void llPieDepth_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Thicknes or Depth of circle (pie) to calculate volume in cubic meters", "Thickness of Circle (pie)", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		private void llCircleResultsExplain_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Area of Circle Green, Red and Blue parts in square metres\nVolume of sphere parts in cubic metres\nVolume of Pie (Cylinder) in cubic metres\nRadius is in millimetres", "Results", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		private void llSphere_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Spherical volumes of each part are displayed in 2nd row of results table. Tap individual cells for details","Spheres",MessageBoxButtons.OK,MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		private void llPie_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Volume of Pie (or Cylinder) are displayed in 3rd row of results table. Tap individual cells for details", "Pie - Cylinder", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Paints the green circle, then the red triangle and the blue segment for the sector,
		/// centred on straight up. Y grows downward, so 270 degrees points up, and the sector spans
		/// 270 - angle/2 to 270 + angle/2, for example 240 to 300 for 60 degrees.
		/// </summary>
		private void DrawCircle(double angle)
		{
			int objectWidth = pbCircle.Width;
			int centreY = objectWidth/2;
			int centreX = objectWidth/2;
			int drawWidth = objectWidth;
			int drawHeight = objectWidth;
			double startAngle = 0;
			double endAngle = 0;

			SolidBrush backBrush = new SolidBrush(this.BackColor);
			SolidBrush frontBrush = new SolidBrush(this.shapeColor);
			SolidBrush blueBrush = new SolidBrush(Color.FromArgb(50,0,255));
			SolidBrush redBrush = new SolidBrush(Color.FromArgb(255,0,50));
			SolidBrush blackBrush = new SolidBrush(Color.Black);
			Pen blackPen = new Pen(Color.Black);

			Graphics graphicsObject = Graphics.FromImage(bmpCircle);
			
			graphicsObject.FillRectangle(backBrush,0,0,objectWidth,objectWidth);
			// Inset by one pixel so the outline stays inside the bitmap.
			graphicsObject.FillEllipse(frontBrush,1,1,drawWidth-2, drawHeight-2);

			startAngle = 270 - angle/2;
			endAngle  = startAngle + angle;
			// The triangle's far edge is the chord, and FillBow fills from that chord out to the
			// arc, so together they cover the sector.
			this.FillSlice(graphicsObject, redBrush,centreX,centreY,drawWidth,drawHeight, startAngle,endAngle);
			this.FillBow(graphicsObject, blueBrush,centreX,centreY,drawWidth,drawHeight, startAngle,endAngle);

			graphicsObject.DrawLine(blackPen,centreX,centreY,drawWidth,centreY);

			Font drawFont = new Font("Verdana", 8, FontStyle.Regular);
			graphicsObject.DrawString("Radius mm",drawFont,blackBrush,centreX-35,centreY+4);
			graphicsObject.DrawString("Angle", drawFont, blackBrush, centreX-15,centreY-36);
			// The angle text is centred by allowing 8 pixels per character of the spinner's text.
			graphicsObject.DrawString(circleAngle.ToString(),drawFont,blackBrush,centreX-(this.nudCircleAngle.Text.Length*8/2),centreY-22);
			pbCircle.Image = bmpCircle;

			//Dispose of objects
			drawFont.Dispose();
			backBrush.Dispose();
			frontBrush.Dispose();
			blueBrush.Dispose();
			redBrush.Dispose();
			blackBrush.Dispose();
			blackPen.Dispose();
			graphicsObject.Dispose();
		}

		/// <summary>
		/// Fills the triangle from the centre (x, y) to the circle points at startAngle and
		/// sweepAngle, both in degrees. DrawCircle passes startAngle + angle as sweepAngle, so it
		/// is used as an absolute end angle.
		/// </summary>
		private void FillSlice(Graphics graphicsObject, SolidBrush solidBrush, int x, int y, int width, int height, double startAngle, double sweepAngle)
		{
			#region Declarations
			double[] xPoints = new double[2];
			double[] yPoints = new double[2];
            #endregion

            #region Core
                
			// Do an assignment here so that startAngle is not modified by this method.
			double localStartAngle = startAngle;

			// Calculate the starting points for the sector fill.
			xPoints[0] = x + System.Math.Cos(localStartAngle * (System.Math.PI/180)) * (width/2);
			yPoints[0] = y + System.Math.Sin(localStartAngle * (System.Math.PI/180)) * (height/2);

			// Calculate the end points for the sector fill.
			xPoints[1] = x + System.Math.Cos(sweepAngle * (System.Math.PI/180)) * (width/2);
			yPoints[1] = y + System.Math.Sin(sweepAngle * (System.Math.PI/180)) * (height/2);

			Point[] vertexList =
			{
				new Point(x, y),
				new Point((int)xPoints[0], (int)yPoints[0]),
				new Point((int)xPoints[1], (int)yPoints[1])
			};

			//Draw the sector fill.
			graphicsObject.FillPolygon(solidBrush, vertexList);
            #endregion
		}

		/// <summary>
		/// Approximates the circular segment with a polygon. It takes 21 arc points from startAngle
		/// in 20 equal steps, plus a last point computed directly at sweepAngle so rounding in the
		/// stepped angle cannot leave the end short. FillPolygon closes the shape from the last
		/// point back to the first, and that closing edge is the chord.
		/// </summary>
		private void FillBow(Graphics graphicsObject, SolidBrush solidBrush, int x, int y, int width, int height, double startAngle, double sweepAngle)
		{
			#region Declarations
			double[] xPoints = new double[22];
			double[] yPoints = new double[22];
            #endregion

            #region Core
            // For 240 to 300 degrees the step is 3 degrees.
            Double angleInc = (sweepAngle-startAngle)/20;
			double localStartAngle = startAngle;
			int i;

			for(i=0; i<=20; i++)
			{
				xPoints[i] = x + System.Math.Cos(localStartAngle * (System.Math.PI/180)) * (width/2);
				yPoints[i] = y + System.Math.Sin(localStartAngle * (System.Math.PI/180)) * (height/2);
				localStartAngle += angleInc;
			}
			xPoints[21] = x + System.Math.Cos(sweepAngle * (System.Math.PI/180)) * (width/2);
			yPoints[21] = y + System.Math.Sin(sweepAngle * (System.Math.PI/180)) * (height/2);

			Point[] vertexList =
				{
					new Point((int)xPoints[0], (int)yPoints[0]),
					new Point((int)xPoints[1], (int)yPoints[1]),
					new Point((int)xPoints[2], (int)yPoints[2]),
					new Point((int)xPoints[3], (int)yPoints[3]),
					new Point((int)xPoints[4], (int)yPoints[4]),
					new Point((int)xPoints[5], (int)yPoints[5]),
					new Point((int)xPoints[6], (int)yPoints[6]),
					new Point((int)xPoints[7], (int)yPoints[7]),
					new Point((int)xPoints[8], (int)yPoints[8]),
					new Point((int)xPoints[9], (int)yPoints[9]),
					new Point((int)xPoints[10], (int)yPoints[10]),
					new Point((int)xPoints[11], (int)yPoints[11]),
					new Point((int)xPoints[12], (int)yPoints[12]),
					new Point((int)xPoints[13], (int)yPoints[13]),
					new Point((int)xPoints[14], (int)yPoints[14]),
					new Point((int)xPoints[15], (int)yPoints[15]),
					new Point((int)xPoints[16], (int)yPoints[16]),
					new Point((int)xPoints[17], (int)yPoints[17]),
					new Point((int)xPoints[18], (int)yPoints[18]),
					new Point((int)xPoints[19], (int)yPoints[19]),
					new Point((int)xPoints[20], (int)yPoints[20]),
					new Point((int)xPoints[21], (int)yPoints[21])
				};

			graphicsObject.FillPolygon(solidBrush, vertexList);
            #endregion
		}

		private void nudCircleAngle_ValueChanged(object sender, System.EventArgs e)
		{
			this.nudCircleAngle.Text = this.nudCircleAngle.Value.ToString(); // the calculation reads the text, which follows the value only after this event
			this.CalcCircle();
			// Closes the soft input panel that the spinner's GotFocus handler opened.
			this.inputPanel1.Enabled = false;
		}

		private void pbCircleResults_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The tap becomes a cell by integer division, keyed as row then column. With colInc 48
			// and rowInc 14, a tap at (100, 30) gives key '22', the red sphere volume. Header
			// cells and the row-heading column have no case and do nothing.
			string xToString = (e.X / this.colInc).ToString();
			string yToString = (e.Y / this.rowInc).ToString();
			switch(yToString + xToString)
			{
				case "11":
					MessageBox.Show("Area of lower Green part of Circle = " + circleGreenArea.ToString("N4") + " m2","Greean Area",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					break;
				case "12":
					MessageBox.Show("Area of Red part of Circle = " + circleRedArea.ToString("N4") + " m2","Red Area",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					break;
				case "13":
					MessageBox.Show("Area of Blue part of Circle = " + circleBlueArea.ToString("N4") + " m2","Blue Area",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					break;
				case "14":
					MessageBox.Show("Total area of Circle (Green, Red and Blue parts) = " + circleTotalArea.ToString("N4") + " m2","Total Area",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					break;
				case "21":
					MessageBox.Show("Volume of lower Green part of Sphere = " + sphereGreenVol.ToString("N4") + " m3","Sphere Greean Volume",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					break;
				case "22":
					MessageBox.Show("Volume of Red part of Sphere = " + sphereRedVol.ToString("N4") + " m3","Sphere Red Volume",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					break;
				case "23":
					MessageBox.Show("Volume of Blue part of Sphere = " + sphereBlueVol.ToString("N4") + " m3","Sphere Blue Volume",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					break;
				case "24":
					MessageBox.Show("Total Volume of Sphere (Green, Red and Blue parts) = " + sphereTotalVol.ToString("N4") + " m3","Sphere Total Volume",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					break;
				case "31":
					MessageBox.Show("Volume of lower Green part of Pie-Cylinder at " + pieDepth.ToString("N0") + " mm thick = " + pieGreenVol.ToString("N4") + " m3","Pie Greean Volume",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					break;
				case "32":
					MessageBox.Show("Volume of Red part of Pie-Cylinder at " + pieDepth.ToString("N0") + " mm thick = " + pieRedVol.ToString("N4") + " m3","Pie Red Volume",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					break;
				case "33":
					MessageBox.Show("Volume of Blue part of Pie-Cylinder at " + pieDepth.ToString("N0") + " mm thick = " + pieBlueVol.ToString("N4") + " m3","Pie Blue Volume",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					break;
				case "34":
					MessageBox.Show("Total Volume of Pie-Cylinder (Green, Red and Blue parts) at " + pieDepth.ToString("N0") + " mm thick = " + pieTotalVol.ToString("N4") + " m3","Pie Total Volume",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					break;
			}
		}

		private void btnAngleCalc_Click(object sender, System.EventArgs e)
		{
			this.CalcAngles();
		}

		/// <summary>
		/// Solves the isosceles triangle whose equal sides anglesUp meet at apex anglesAngle, with
		/// anglesAcross as the base. If the spinner or the side box is the editable input, the base
		/// is computed from angle and side; otherwise the base was edited and the apex is computed.
		/// The base angles, height and area follow.
		/// </summary>
		private void CalcAngles()
		{
			if(!ValidateAnglesInput()) return;

			// The GotFocus handlers leave exactly one of the three inputs unlocked, so these tests
			// identify the value the user last changed.
			if(!nudAnglesAngle.ReadOnly) SetAcross(); // user updated angle
			else if(!txtAnglesUp.ReadOnly) SetAcross(); // user updated up measurement
			else SetAngle(); // user updated across measurement

			// The two base angles share what remains of 180; an apex of 120 leaves 30 each.
			anglesOtherAngle = (180.0 - anglesAngle)/2;
			this.lblAnglesAngle.Text = anglesAngle.ToString();

			// The height from the apex to the base is tan(base angle) x half base: 866 x tan 30 is
			// about 500. The area is then 500 x 866 / 1e6, about 0.43 m2.
			double height = Math.Tan(anglesOtherAngle/RAD) * (anglesAcross/2.0);
			double area = (height*(anglesAcross/2.0))/1000000;
			this.lblAnglesArea.Text = "Area " + area.ToString("N2") + " m2";
			this.lblAnglesHeight.Text = "Vertical Height " + height.ToString("N0");

			DrawAngle(height);
		}

		/// <summary>
		/// base = 2 x side x sin(apex/2), rounded to a whole number; a side of 1000 at 120 gives
		/// 1732.
		/// </summary>
		private void SetAcross()
		{
			double tempAngle = anglesAngle/RAD;
			this.anglesAcross = Math.Round(Math.Sin(tempAngle/2) * anglesUp * 2);
			this.txtAnglesAcross.Text = anglesAcross.ToString("F0");
		}

		/// <summary>
		/// Inverse of SetAcross: apex = 2 x asin(half base / side) in degrees. For example, base
		/// 1000 with side 1000 gives 2 x 30 = 60. Validation keeps the base at or below twice the
		/// side, so the asin argument stays within 1.
		/// </summary>
		private void SetAngle()
		{
			double tempAngle = (anglesAcross/2)/anglesUp;
			tempAngle = Math.Asin(tempAngle)* RAD;
			tempAngle = tempAngle * 2;
			anglesAngle = tempAngle;
			this.nudAnglesAngle.Text = anglesAngle.ToString("F0");
		}

		/// <summary>
		/// Reads the apex from the spinner text and both sides from their boxes. It returns false
		/// after a message when any value cannot be parsed or the apex exceeds 180. Other
		/// out-of-range values are corrected in place and it still returns true.
		/// </summary>
		private bool ValidateAnglesInput()
		{
			if((anglesAngle%1) > 0) nudAnglesAngle.Value = Math.Round(nudAnglesAngle.Value);

			try
			{
				this.anglesAngle = Convert.ToDouble(this.nudAnglesAngle.Text);
			}
			catch
			{
				ShowInvalidAnglesAngle();
				nudAnglesAngle.Focus();
				nudAnglesAngle.Text = nudAnglesAngle.Value.ToString("F0");
				return false;
			}
			if(anglesAngle > 180)
			{
				ShowInvalidAnglesAngle();
				nudAnglesAngle.Text = "180";
				return false;
			}

			try
			{
				this.anglesUp = Convert.ToDouble(this.txtAnglesUp.Text);
			}
			catch
			{
				ShowInvalid("side");
				txtAnglesUp.Focus();
				txtAnglesUp.SelectAll();
				return false;
			}

			try
			{
				this.anglesAcross = Convert.ToDouble(this.txtAnglesAcross.Text);
			}
			catch
			{
				ShowInvalid("base");
				txtAnglesAcross.Focus();
				txtAnglesAcross.SelectAll();
				return false;
			}

			// A base longer than twice the side is replaced by the side length. With side 1000, a
			// base of 2500 becomes 1000, which SetAngle turns into an apex of 60 when the base box
			// is the edited one.
			if(anglesAcross > (anglesUp * 2))
			{
				MessageBox.Show("Across measurement must be less than " + (anglesUp*2).ToString("F0") + "\n(Length X 2)", "Inavlid Across", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				txtAnglesAcross.Focus();
				anglesAcross = anglesUp;
				txtAnglesAcross.Text = anglesUp.ToString("F0");
			}
			// Zeros are raised to 1, so SetAngle's division by anglesUp stays finite.
			if(anglesUp == 0) 
			{
				anglesUp = 1;
				txtAnglesUp.Text = "1";
			}
			if(anglesAcross == 0) 
			{
				anglesAcross = 1;
				txtAnglesAcross.Text = "1";
			}
			return true;
		}

		private void ShowInvalidAnglesAngle()
		{
			MessageBox.Show("Angle must be a number less than 180", "Inavlid Angle", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Shared by the side and base boxes. A locked box is unlocked only after all three inputs
		/// are locked, so the tapped one is the single editable input. The soft input panel opens
		/// either way.
		/// </summary>
		private void AnglesTextBox_GotFocus(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TextBox temp = (System.Windows.Forms.TextBox)sender;
			if(temp.ReadOnly)
			{
				AnglesSetReadOnly();
				temp.ReadOnly = false;
			}
			this.inputPanel1.Enabled = true;
		}

		private void AnglesSetReadOnly()
		{
			txtAnglesUp.ReadOnly = true;
			txtAnglesAcross.ReadOnly = true;
			nudAnglesAngle.ReadOnly = true;
		}

		private void llExplainAngles_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Measure down each side of top angle " + anglesUp.ToString("N0") + " and with an angle of " + anglesAngle.ToString("F0") + " degrees it will be " + anglesAcross.ToString("N0") + " across\nChange any measurement and tap 'Calc' to find the others, or tap and hold up and down arrows in angle box", "Angles", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		private void nudAnglesAngle_ValueChanged(object sender, System.EventArgs e)
		{
			this.nudAnglesAngle.Text = this.nudAnglesAngle.Value.ToString(); // the calculation reads the text, which follows the value only after this event
			CalcAngles();
		}

		private void nudAnglesAngle_GotFocus(object sender, System.EventArgs e)
		{
			// Same single-editable-input rule as AnglesTextBox_GotFocus, but without opening the
			// panel.
			if(nudAnglesAngle.ReadOnly)
			{
				AnglesSetReadOnly();
				nudAnglesAngle.ReadOnly = false;
			}
		}

		/// <summary>
		/// Draws the triangle with its apex at the top centre of pbAngles. With y growing downward,
		/// 90 degrees points straight down, and the sides run at 90 +/- apex/2. The sides are drawn
		/// at a fixed 110 pixels, half the box width, not scaled to anglesUp; an apex of 120 puts
		/// the corners at y 55.
		/// </summary>
		private void DrawAngle(double anglesHeight)
		{
			int objectWidth = pbAngles.Width;
			int centreX = objectWidth/2;
			int top = 0;
			int drawWidth = objectWidth;
			int drawHeight = objectWidth;
			double startAngle = 0;
			double endAngle = 0;

			SolidBrush backBrush = new SolidBrush(this.BackColor);
			SolidBrush frontBrush = new SolidBrush(this.shapeColor);
			SolidBrush blackBrush = new SolidBrush(Color.Black);

			Graphics graphicsObject = Graphics.FromImage(bmpAngle);
			
			graphicsObject.FillRectangle(backBrush,0,0,objectWidth,objectWidth);

			startAngle = 90 - anglesAngle/2;
			endAngle  = startAngle + anglesAngle;

			int[] xPoints = new int[2];
			int[] yPoints = new int[2];

			// Calculate the starting points for the sector fill.
			xPoints[0] = Convert.ToInt32(centreX + Math.Cos(startAngle * (Math.PI/180)) * (drawWidth/2));
			yPoints[0] = Convert.ToInt32(Math.Sin(startAngle * (Math.PI/180)) * (drawHeight/2));

			// Calculate the end points for the sector fill.
			xPoints[1] = Convert.ToInt32(centreX + Math.Cos(endAngle * (Math.PI/180)) * (drawWidth/2));
			yPoints[1] = Convert.ToInt32(Math.Sin(endAngle * (Math.PI/180)) * (drawHeight/2));

			Point[] vertexList =
				{
					new Point(centreX, top ),
					new Point(xPoints[0], yPoints[0]),
					new Point(xPoints[1], yPoints[1])
				};     	
			graphicsObject.FillPolygon(frontBrush,vertexList);

			Font drawFont = new Font("Verdana", 8, FontStyle.Regular);

			Pen blackPen = new Pen(Color.Black);
			int diagonalHeight;
			// The lower corner's y is clamped to the 106-pixel box height when placing the base
			// box and the side label, because a narrow apex reaches past the box.
			if(yPoints[1] < this.pbAngles.Height)
				diagonalHeight = yPoints[1];
			else diagonalHeight = this.pbAngles.Height;

			// Below 28 degrees the corners are close together, so the base-angle labels are offset
			// from the centre line. Above 170 the shape is nearly flat: every label sits on the
			// top row and the base box keeps its previous position.
			if(anglesAngle < 28)
			{
				graphicsObject.DrawString(anglesOtherAngle.ToString(),drawFont, blackBrush, centreX-27, yPoints[0]-16);
				graphicsObject.DrawString(anglesOtherAngle.ToString(),drawFont, blackBrush, centreX+1, yPoints[1]-16);
				graphicsObject.DrawString(anglesHeight.ToString("F0"), drawFont, blackBrush, centreX+1, yPoints[0]/2-4+(yPoints[0]/10));
				txtAnglesAcross.Top = pbAngles.Top + diagonalHeight + 2;
				graphicsObject.DrawString(anglesUp.ToString("F0"), drawFont, blackBrush, xPoints[1]+((centreX-xPoints[1])/2)-10, diagonalHeight/2-6);
			}
			else if(anglesAngle > 170)
			{
				graphicsObject.DrawString(anglesOtherAngle.ToString(),drawFont, blackBrush, xPoints[0]-25, 0);
				graphicsObject.DrawString(anglesOtherAngle.ToString(),drawFont, blackBrush, xPoints[1]+4, 0);
				graphicsObject.DrawString(anglesHeight.ToString("F0"), drawFont, blackBrush, centreX+1, 0);
				graphicsObject.DrawString(anglesUp.ToString("F0"), drawFont, blackBrush, xPoints[1]+((centreX-xPoints[1])/2)-10, 0);
			}
			else
			{
				graphicsObject.DrawString(anglesOtherAngle.ToString(),drawFont, blackBrush, xPoints[0]-25, yPoints[0]-12);
				graphicsObject.DrawString(anglesOtherAngle.ToString(),drawFont, blackBrush, xPoints[1]+4, yPoints[1]-12);
				graphicsObject.DrawString(anglesHeight.ToString("F0"), drawFont, blackBrush, centreX+1, yPoints[0]/2-4+(yPoints[0]/10));
				txtAnglesAcross.Top = pbAngles.Top + diagonalHeight + 2;
				graphicsObject.DrawString(anglesUp.ToString("F0"), drawFont, blackBrush, xPoints[1]+((centreX-xPoints[1])/2)-10, diagonalHeight/2-6);
			}
			// The height line runs from the apex to just above the corner level.
			graphicsObject.DrawLine(blackPen,centreX,top,centreX, yPoints[1]-2);

			//Dispose of objects
			drawFont.Dispose();
			blackPen.Dispose();
			backBrush.Dispose();
			frontBrush.Dispose();
			blackBrush.Dispose();
			graphicsObject.Dispose();

			pbAngles.Image = bmpAngle;
		}	
	
		/// <summary>
		/// Runs at startup, before the controls exist, and decides whether the form opens. It reads
		/// values under a VisualTrig key through UtilRegistry and writes initial values when
		/// Process cannot be read. An accepted stored marker, or a key file whose Base64 contents
		/// equal the expected string, sets rok. Otherwise a stored counter is decremented, and at
		/// zero a registration dialog is shown modally and the application exits.
		/// </summary>
		private void CheckAngle()
		{
			UtilRegistry VTPCreg = new UtilRegistry();
	
			string process = "X";
			if(!VTPCreg.GetValue("VisualTrig","Process", ref process))
			{
				VTPCreg.SetValue("VisualTrig","Status","0100100");
				VTPCreg.SetValue("VisualTrig","Process",11);
			}
	
			if(process == "Left 44") // key in registy
			{
				rok = true;
				return;
			}
			string hardcode = "REGISTRATION_KEY_PLACEHOLDER";
			// When the key file matches, the marker is stored and the file is deleted, ignoring
			// any delete error.
			if(hardcode == GetKey())
			{
				VTPCreg.SetValue("VisualTrig","Status","Left 44");
				try{File.Delete(@"\My Documents\VTPCRego.tit");}catch{}
				rok = true;
				return;
			}
			int counter=0;
			
			if(!VTPCreg.GetValue("VisualTrig","Process", ref counter))
			{
				Application.Exit();
			}
				
			// Each start with a positive counter decrements it by one and lets the form open.
			if(counter > 0) 
			{
				counter--;
				VTPCreg.SetValue("VisualTrig","Process",counter);
				return;
			}
			
			Rego frm = new Rego();
			frm.ShowDialog();
			Application.Exit();
		}

		/// <summary>
		/// Returns the key file's whole contents as a Base64 string for comparison in CheckAngle,
		/// or "X" when the file does not exist.
		/// </summary>
		private string GetKey()
		{
			string filepath = @"\My Documents\VTPCRego.tit";

			if(!File.Exists(filepath))
			{
				return "X";
			}
			FileStream fs;
			byte[] b = null;
			try
			{
				fs = new FileStream(filepath, FileMode.Open, FileAccess.Read);
				b = new Byte[fs.Length];
				fs.Read(b,0,(int)fs.Length);
				fs.Close();
			}
			catch
			{
				MessageBox.Show("Error reading Registration key file");
				Application.Exit();
			}
			string text = null;
			try
			{
				text = Convert.ToBase64String(b,0,b.Length);
			}
			catch
			{
				Application.Exit();
			}
			return text;
		}
	}
}
