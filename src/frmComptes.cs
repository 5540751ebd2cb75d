/*
 * Builds the whole user interface of the accounts program as thirteen 240x270 panels stacked on
 * one form, all hidden at creation, and forwards nearly every user action to a MyApplication
 * object that receives the form and decides which panel to show. The constructor runs every
 * Create_panel method, then InitializeComponent for the menu, toolbar, input panel and image
 * holders, and only then creates MyAppli, so every control already exists when it gets the form.
 * Load hands control to MyAppli.requestPageFirst. A few rules are enforced here directly: amount
 * boxes accept only digits, backspace and one decimal separator. The From and For boxes of a
 * transfer can never hold the same participant. Each Coef/Value radio pair stays opposite. The R
 * buttons fill a row with the expense total minus the amount MyAppli computes for the other rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Printing;

namespace NosComptes
{
	/// <summary>
	/// Description résumée de frmComptes.
	/// </summary>
	public class frmComptes : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fields are grouped by the panel that holds them, and the prefix tells which one: PD for
		/// panelDemo, PC and LC for panelComptes, LR for panelLR, B for panelBilan, and CG, CP,
		/// CP1, CD, CD1_1, CD1_2, CD1_3, CT and CT1 for the panel with the same suffix. Public
		/// fields can be read and set from outside the form; private ones are used only inside this
		/// class.
		/// </summary>
		public System.Windows.Forms.Panel panelDemo;
		private System.Windows.Forms.Label PDlabel1;
		private System.Windows.Forms.Label PDlabel2;
		private System.Windows.Forms.Label PDlabel3;
		/// <summary>
		/// Page listing the accounts; one tap on a row opens that account through
		/// lstComptes_ItemActivate, and the context menu offers Rename and Delete.
		/// </summary>
		public System.Windows.Forms.Panel panelComptes;
		private System.Windows.Forms.PictureBox PCpbBanniere;
		private System.Windows.Forms.Label labelC1;
		/// <summary>
		/// Single-column list of account names; it is public, so its rows can be filled from
		/// outside the form.
		/// </summary>
		public System.Windows.Forms.ListView lstComptes;
		private System.Windows.Forms.ColumnHeader Compte;
		/// <summary>
		/// Free text label under the account list, created with a placeholder and public so its
		/// text can be set from outside.
		/// </summary>
		public System.Windows.Forms.Label LCinfo;
		/// <summary>
		/// Context menu of the account list, holding LCmir (Rename) and LCmis (Delete); both only
		/// forward to MyAppli.
		/// </summary>
		private System.Windows.Forms.ContextMenu LCcm;
		private System.Windows.Forms.MenuItem LCmir;
		private System.Windows.Forms.MenuItem LCmis;
		/// <summary>
		/// One name prompt shared by two uses, naming a new account and renaming one, so its title
		/// LRlb and its box LRtb are public and filled per use.
		/// </summary>
		public System.Windows.Forms.Panel panelLR;
		private System.Windows.Forms.PictureBox LRpbBanniere;
		public System.Windows.Forms.Label LRlb;
		public System.Windows.Forms.PictureBox LRpb;
		public System.Windows.Forms.TextBox LRtb;
		/// <summary>
		/// General page of the open account: its name, a free description and the report button.
		/// Leaving it through a tab first calls MyAppli.saveDescriptionIfNeeded.
		/// </summary>
		public System.Windows.Forms.Panel panelCompteG;
		/// <summary>
		/// The four tabs of an account page, stacked at x=0 in 67-pixel steps (0, 67, 134, 201), so
		/// together they fill 268 of the page's 270 pixels. The P, D and T pages repeat the same
		/// strip with their own four boxes.
		/// </summary>
		private System.Windows.Forms.PictureBox CGpbGeneral;
		private System.Windows.Forms.PictureBox CGpbParticipants;
		private System.Windows.Forms.PictureBox CGpbDepenses;
		private System.Windows.Forms.PictureBox CGpbTransferts;
		private System.Windows.Forms.Label CGlabel1;
		/// <summary>
		/// Shows the open account's name next to the bold "Acc :" label; public so the name can be
		/// written from outside.
		/// </summary>
		public System.Windows.Forms.Label CGlblCompte;
		private System.Windows.Forms.PictureBox CGpictureBox1;
		private System.Windows.Forms.Label CGlabel2;
		/// <summary>
		/// Multiline description; each key pressed in it is reported to
		/// MyAppli.tbDescription_KeyPress.
		/// </summary>
		public System.Windows.Forms.TextBox CGtbDescription;
		public System.Windows.Forms.Button CGbtnBilan;
		private System.Windows.Forms.Label CGlabel3;
		/// <summary>
		/// Participants page of the open account, with a name/coef list and Add, Modify and Delete
		/// buttons.
		/// </summary>
		public System.Windows.Forms.Panel panelCompteP;
		private System.Windows.Forms.PictureBox CPpbGeneral;
		private System.Windows.Forms.PictureBox CPpbParticipants;
		private System.Windows.Forms.PictureBox CPpbDepenses;
		private System.Windows.Forms.PictureBox CPpbTransferts;
		private System.Windows.Forms.Label CPlabel1;
		/// <summary>
		/// Two columns, name and coef; the selection handler in this form enables Modify and Delete
		/// only while a row is selected.
		/// </summary>
		public System.Windows.Forms.ListView CPlvP;
		private System.Windows.Forms.ColumnHeader CPNom;
		private System.Windows.Forms.ColumnHeader CPPart;
		private System.Windows.Forms.Button CPbtnAjouterP;
		private System.Windows.Forms.Button CPbtnModifierP;
		private System.Windows.Forms.Button CPbtnSupprimerP;
		/// <summary>
		/// Expenses page of the open account: a date/comment/value list and its Add, Modify and
		/// Delete buttons.
		/// </summary>
		public System.Windows.Forms.Panel panelCompteD;
		private System.Windows.Forms.PictureBox CDpbGeneral;
		private System.Windows.Forms.PictureBox CDpbParticipants;
		private System.Windows.Forms.PictureBox CDpbDepenses;
		private System.Windows.Forms.PictureBox CDpbTransferts;
		private System.Windows.Forms.Label CDlabel1;
		public System.Windows.Forms.ListView CDlvD;
		private System.Windows.Forms.ColumnHeader CDDate;
		private System.Windows.Forms.ColumnHeader CDLibelle;
		private System.Windows.Forms.ColumnHeader CDValeur;
		private System.Windows.Forms.Button CDbtnAjouterD;
		private System.Windows.Forms.Button CDbtnModifierD;
		private System.Windows.Forms.Button CDbtnSupprimerD;
		/// <summary>
		/// First of the three expense editor pages: date, comment and total amount, with a
		/// "&gt;&gt;" button to step two.
		/// </summary>
		public System.Windows.Forms.Panel panelCompteD1_1;
		private System.Windows.Forms.PictureBox CD1_1_pbBanniereD;
		public System.Windows.Forms.Label CD1_1_label1;
		private System.Windows.Forms.PictureBox CD1_1_pictureBox1;
		private System.Windows.Forms.Label CD1_1_label2;
		private System.Windows.Forms.Label CD1_1_label3;
		private System.Windows.Forms.Label CD1_1_label4;
		/// <summary>
		/// Used only for its location and size: the date picker takes its place and the box is then
		/// removed from its panel, so it is never displayed.
		/// </summary>
		public System.Windows.Forms.TextBox CD1_1_tbDate;
		/// <summary>
		/// Date picker shown at the place of CD1_1_tbDate; public so the expense date can be read
		/// and set from outside.
		/// </summary>
		public DateTimePickerControl.DateTimePicker CD1_1_m_picker;
		public System.Windows.Forms.TextBox CD1_1_tbLibelle;
		/// <summary>
		/// Total of the expense. Every R button on steps two and three converts this box's text, so
		/// it must hold a number when they are pressed.
		/// </summary>
		public System.Windows.Forms.TextBox CD1_1_tbPrix;
		private System.Windows.Forms.Button CD1_1_b1goto2;
		/// <summary>
		/// Second expense step, "Who paid": three participant rows, each entered either as a
		/// coefficient or as a value depending on the radio pair.
		/// </summary>
		public System.Windows.Forms.Panel panelCompteD1_2;
		private System.Windows.Forms.PictureBox CD1_2_pbBanniereD;
		public System.Windows.Forms.Label CD1_2_label1;
		private System.Windows.Forms.PictureBox CD1_2_pictureBox1;
		private System.Windows.Forms.Label CD1_2_qap;
		private System.Windows.Forms.Label CD1_2_label3;
		/// <summary>
		/// Coef/Value pair for step two; their handlers keep exactly one of them checked and ask
		/// MyAppli to redraw the rows.
		/// </summary>
		public System.Windows.Forms.RadioButton CD1_2_rbPart;
		public System.Windows.Forms.RadioButton CD1_2_rbValeur;
		/// <summary>
		/// Row labels at y=66, 86 and 106, one row every 20 pixels; all start hidden.
		/// </summary>
		public System.Windows.Forms.Label CD1_2_lblP1;
		public System.Windows.Forms.Label CD1_2_lblP2;
		public System.Windows.Forms.Label CD1_2_lblP3;
		/// <summary>
		/// Each NumericUpDown sits on the very same rectangle as the TextBox of its row (148, y,
		/// 72x16), so a row offers either a coefficient or a value, never both at once.
		/// </summary>
		public System.Windows.Forms.NumericUpDown CD1_2_nud1;
		public System.Windows.Forms.NumericUpDown CD1_2_nud2;
		public System.Windows.Forms.NumericUpDown CD1_2_nud3;
		/// <summary>
		/// Value boxes of step two; they use the amount key filter, so only digits, backspace and a
		/// single decimal separator get in.
		/// </summary>
		public System.Windows.Forms.TextBox CD1_2_tb1;
		public System.Windows.Forms.TextBox CD1_2_tb2;
		public System.Windows.Forms.TextBox CD1_2_tb3;
		public System.Windows.Forms.Label CD1_2_lblR;
		/// <summary>
		/// R buttons, one per row at x=224; each fills its row's value box with the remainder
		/// computed from the total.
		/// </summary>
		public System.Windows.Forms.Button CD1_2_btnR1;
		public System.Windows.Forms.Button CD1_2_btnR2;
		public System.Windows.Forms.Button CD1_2_btnR3;
		public System.Windows.Forms.TextBox[] CD1_2_lTB;
		private System.Windows.Forms.Button CD1_2_b2goto1;
		private System.Windows.Forms.Button CD1_2_b2goto3;
		/// <summary>
		/// Third expense step, "Who profited": the same rows, radio pair and R buttons as step two,
		/// but with only a "&lt;&lt;" button back.
		/// </summary>
		public System.Windows.Forms.Panel panelCompteD1_3;
		private System.Windows.Forms.PictureBox CD1_3_pbBanniereD;
		public System.Windows.Forms.Label CD1_3_label1;
		private System.Windows.Forms.PictureBox CD1_3_pictureBox1;
		private System.Windows.Forms.Label CD1_3_qab;
		private System.Windows.Forms.Label CD1_3_label3;
		public System.Windows.Forms.RadioButton CD1_3_rbPart;
		public System.Windows.Forms.RadioButton CD1_3_rbValeur;
		public System.Windows.Forms.Label CD1_3_lblP1;
		public System.Windows.Forms.Label CD1_3_lblP2;
		public System.Windows.Forms.Label CD1_3_lblP3;
		public System.Windows.Forms.NumericUpDown CD1_3_nud1;
		public System.Windows.Forms.NumericUpDown CD1_3_nud2;
		public System.Windows.Forms.NumericUpDown CD1_3_nud3;
		public System.Windows.Forms.TextBox CD1_3_tb1;
		public System.Windows.Forms.TextBox CD1_3_tb2;
		public System.Windows.Forms.TextBox CD1_3_tb3;
		public System.Windows.Forms.Label CD1_3_lblR;
		public System.Windows.Forms.Button CD1_3_btnR1;
		public System.Windows.Forms.Button CD1_3_btnR2;
		public System.Windows.Forms.Button CD1_3_btnR3;
		public System.Windows.Forms.TextBox[] CD1_3_lTB;
		private System.Windows.Forms.Button CD1_3_b3goto2;
		/// <summary>
		/// Transfers page of the open account, with a date/comment/value list and Add, Modify and
		/// Delete buttons.
		/// </summary>
		public System.Windows.Forms.Panel panelCompteT;
		private System.Windows.Forms.PictureBox CTpbGeneral;
		private System.Windows.Forms.PictureBox CTpbParticipants;
		private System.Windows.Forms.PictureBox CTpbDepenses;
		private System.Windows.Forms.PictureBox CTpbTransferts;
		private System.Windows.Forms.Label CTlabel1;
		public System.Windows.Forms.ListView CTlvT;
		private System.Windows.Forms.ColumnHeader CTDate;
		private System.Windows.Forms.ColumnHeader CTLibelle;
		private System.Windows.Forms.ColumnHeader CTValeur;
		/// <summary>
		/// Unlike the participant and expense buttons, the transfer buttons are public, and their
		/// enabling on selection is left to MyAppli.onLstTransfertsSelected instead of being done
		/// in this form.
		/// </summary>
		public System.Windows.Forms.Button CTbtnAjouterT;
		public System.Windows.Forms.Button CTbtnModifierT;
		public System.Windows.Forms.Button CTbtnSupprimerT;
		/// <summary>
		/// Participant editor: a name box and the default coefficient.
		/// </summary>
		public System.Windows.Forms.Panel panelCompteP1;
		private System.Windows.Forms.PictureBox CP1pbBanniereP;
		public System.Windows.Forms.Label CP1lb;
		private System.Windows.Forms.PictureBox CP1pictureBox1;
		public System.Windows.Forms.TextBox CP1tb;
		private System.Windows.Forms.Label CP1label1;
		/// <summary>
		/// Default coefficient, from 0 up to the control's default maximum, starting at 1.
		/// </summary>
		public System.Windows.Forms.NumericUpDown CP1nud;
		/// <summary>
		/// Transfer editor: date, comment, amount and the From and For participants.
		/// </summary>
		public System.Windows.Forms.Panel panelCompteT1;
		private System.Windows.Forms.PictureBox CT1pbBanniereT;
		public System.Windows.Forms.Label CT1label6;
		private System.Windows.Forms.PictureBox CT1pictureBox1;
		/// <summary>
		/// Like the expense date box, only lends its location and size to CT1m_picker and is then
		/// removed from the panel.
		/// </summary>
		private System.Windows.Forms.TextBox CT1tbDate;
		public System.Windows.Forms.TextBox CT1tbLibelle;
		private System.Windows.Forms.Label CT1label1;
		private System.Windows.Forms.Label CT1label2;
		private System.Windows.Forms.Label CT1label4;
		public System.Windows.Forms.TextBox CT1tbMontant;
		private System.Windows.Forms.Label CT1label3;
		private System.Windows.Forms.Label CT1label5;
		public DateTimePickerControl.DateTimePicker CT1m_picker;
		/// <summary>
		/// From and For participants of a transfer; cbDe_SelectedIndexChanged and
		/// cbA_SelectedIndexChanged keep them from holding the same index.
		/// </summary>
		public System.Windows.Forms.ComboBox CT1cbDe;
		public System.Windows.Forms.ComboBox CT1cbA;
		/// <summary>
		/// Report page: the account name and a multiline box for the computed report.
		/// </summary>
		public System.Windows.Forms.Panel panelBilan;
		private System.Windows.Forms.PictureBox BpbBanniere;
		private System.Windows.Forms.Label Blabel1;
		public System.Windows.Forms.Label BlblCompte;
		public System.Windows.Forms.TextBox Btb;
		/// <summary>
		/// "New" entry, the only item of the form's main menu; it asks MyAppli for a new account.
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Soft input panel of the device; AllTextBox_GotFocus enables it when a text box takes the
		/// focus.
		/// </summary>
		public Microsoft.WindowsCE.Forms.InputPanel ip;
		/// <summary>
		/// Form-level picture boxes built in InitializeComponent whose images sit under resource
		/// keys that the Create_panel methods read again by the same names, for tabs, separator
		/// lines and banners.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.PictureBox pictureBox8;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.PictureBox pictureBox10;
		private System.Windows.Forms.PictureBox banniere;
		/// <summary>
		/// Last accepted indices of the From and For boxes, used to undo a choice that would make
		/// both boxes equal. Both start at -1, as the boxes do, and are changed only by the two
		/// SelectedIndexChanged handlers.
		/// </summary>
		private int oldindice_de = -1, oldindice_a = -1; 
		/// <summary>
		/// True while the right button is down on the accounts list: under Mono the context
		/// menu's right click also raises ItemActivate, before MouseUp.
		/// </summary>
		private bool rightClickC;
		/// <summary>
		/// The four "S" images are the look of the tab of the page being shown: each page puts its
		/// own tab's S image at its position and gives that box no Click handler, while the other
		/// three tabs use pictureBox10, 7, 8 and 9.
		/// </summary>
		private System.Windows.Forms.PictureBox pbGeneralS;
		private System.Windows.Forms.PictureBox pbParticipantsS;
		private System.Windows.Forms.PictureBox pbDepensesS;
		private System.Windows.Forms.PictureBox pbTransfertsS;
		/// <summary>
		/// Toolbar docked at the bottom, holding a single button, tbbAnnuler, at index 0.
		/// </summary>
		private System.Windows.Forms.ToolBar tb;
		private System.Windows.Forms.ImageList il;
		/// <summary>
		/// Starts hidden; public so it can be shown from outside, and its click reaches
		/// MyAppli.tbbAnnuler_Click.
		/// </summary>
		public System.Windows.Forms.ToolBarButton tbbAnnuler;
		private System.Windows.Forms.PictureBox banniereP;
		private System.Windows.Forms.PictureBox banniereD;
		private System.Windows.Forms.PictureBox banniereT;
		private System.Windows.Forms.PictureBox banniereG;
		
		/// <summary>
		/// Application object that drives the panels; created in the constructor after every
		/// control exists, and almost every handler below only forwards to it.
		/// </summary>
		MyApplication MyAppli;
		/// <summary>
		/// First character of the current culture's decimal separator as a number, compared with
		/// KeyChar in tbMontant_KeyPress; with a comma separator it holds 44, with a point 46.
		/// </summary>
		int ids;
		/// <summary>
		/// Full decimal separator string of the current culture, searched in an amount box's text
		/// to refuse a second separator.
		/// </summary>
		string sep_ds;
		/// <summary>
		/// Shown when an amount box read on OK or by a remainder button holds no number.
		/// </summary>
		const string AmountNotANumber = "Amounts must be numbers !";

		/// <summary>
		/// Builds the thirteen panels first, then the designer controls, then MyAppli; the panel
		/// methods only add controls to the form and need nothing from InitializeComponent.
		/// </summary>
		public frmComptes()
		{
			// Create all the forms by code
			ResourceManager resources = new ResourceManager(typeof(frmComptes));
			// Each Create_panel method builds one page, leaves it hidden and adds it to
			// this.Controls.
			Create_panelDemo(resources);
			Create_panelComptes(resources);
			Create_panelLR(resources);
			Create_panelCompteG(resources);
			Create_panelCompteP(resources);
			Create_panelCompteP1(resources);
			Create_panelCompteD(resources);
			Create_panelCompteD1_1(resources);
			Create_panelCompteD1_2(resources);
			Create_panelCompteD1_3(resources);
			Create_panelCompteT(resources);
			Create_panelCompteT1(resources);
			Create_panelBilan(resources);

			// Adds the menu, input panel, toolbar and the hidden image holders, and sizes the
			// client area to the 270-pixel pages plus the toolbar height.
			InitializeComponent();

			// Create the main object for the application
			MyAppli = new MyApplication(this);

			// Numeric separator
			System.Globalization.NumberFormatInfo fmt = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
			sep_ds = fmt.NumberDecimalSeparator;
			ids = sep_ds[0];
		}

		/// <summary>
		/// Only the base disposal runs; there is no extra cleanup in this form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Form creation by code

		// Panel1: Demo version
		private void Create_panelDemo(ResourceManager resources)
		{
			// Demo notice page, only fixed labels and no handlers; it is public, so showing it is
			// decided outside this method.
			panelDemo = new System.Windows.Forms.Panel();
			PDlabel1 = new System.Windows.Forms.Label();
			PDlabel2 = new System.Windows.Forms.Label();
			PDlabel3 = new System.Windows.Forms.Label();
			// 
			// label1
			// 
			PDlabel1.Location = new System.Drawing.Point(8, 0);
			PDlabel1.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold);
			PDlabel1.Size = new System.Drawing.Size(224, 32);
			PDlabel1.Text = "NosComptes 1.03";
			// 
			// label2
			// 
			PDlabel2.Location = new System.Drawing.Point(168, 32);
			PDlabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
			PDlabel2.Size = new System.Drawing.Size(56, 16);
			PDlabel2.Text = "Sample Soft";
			// 
			// L3
			// 
			PDlabel3.Location = new System.Drawing.Point(24, 80);
			PDlabel3.Size = new System.Drawing.Size(192, 112);
			// The "\n" pairs split the label into three short paragraphs inside its 192x112 box.
			PDlabel3.Text = "This is a demonstration version\n\nVisit: http://www.sample-soft.example/\n\nto buy the full version";
			// 
			// panelDemo
			// 
			panelDemo.Size = new System.Drawing.Size(240, 270);
			panelDemo.Controls.Add(PDlabel1);
			panelDemo.Controls.Add(PDlabel2);
			panelDemo.Controls.Add(PDlabel3);
			// Like every other page, it starts hidden; which page is visible is decided through
			// MyAppli, starting with requestPageFirst on Load.
			this.panelDemo.Visible = false;
			this.Controls.Add(panelDemo);
		}

		// Panel2: List of accounts
		private void Create_panelComptes(ResourceManager resources)
		{
			// Account list page: banner, title, the list with its context menu and an info label.
			panelComptes = new System.Windows.Forms.Panel();
			PCpbBanniere = new System.Windows.Forms.PictureBox();
			labelC1 = new System.Windows.Forms.Label();
			lstComptes = new System.Windows.Forms.ListView();
			Compte = new System.Windows.Forms.ColumnHeader();
			LCinfo = new System.Windows.Forms.Label();
			LCcm = new System.Windows.Forms.ContextMenu();
			LCmir = new System.Windows.Forms.MenuItem();
			LCmis = new System.Windows.Forms.MenuItem();
			// 
			// pictureBoxC1
			// 
			PCpbBanniere.Image = ((System.Drawing.Image)(resources.GetObject("banniere.Image")));
			PCpbBanniere.Location = new System.Drawing.Point(0, 0);
			// Pages share one layout: a 20-pixel strip on the left (banner or tabs), a title at
			// x=28, y=2, and content from x=20 or 28 across the remaining 220 pixels.
			PCpbBanniere.Size = new System.Drawing.Size(20, 270);
			// 
			// labelC1
			// 
			labelC1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			labelC1.ForeColor = System.Drawing.SystemColors.Highlight;
			labelC1.Location = new System.Drawing.Point(28, 2);
			labelC1.Size = new System.Drawing.Size(204, 16);
			labelC1.Text = "Accounts list";
			// 
			// listView1
			// 
			lstComptes.Location = new System.Drawing.Point(20, 20);
			lstComptes.Size = new System.Drawing.Size(220, 160);
			lstComptes.View = System.Windows.Forms.View.Details;
			// Attaching the menu to the list makes Rename and Delete available on the list itself.
			lstComptes.ContextMenu = LCcm;
			// With OneClick a single tap raises ItemActivate and opens the account, which is why
			// the right button must be tracked by lstComptes_MouseDown and MouseUp.
			lstComptes.Activation = ItemActivation.OneClick;
			lstComptes.ItemActivate += new System.EventHandler(lstComptes_ItemActivate);
			lstComptes.MouseDown += new System.Windows.Forms.MouseEventHandler(lstComptes_MouseDown);
			lstComptes.MouseUp += new System.Windows.Forms.MouseEventHandler(lstComptes_MouseUp);
			lstComptes.Columns.Add(Compte);
			Compte.Text = "Account";
			// 205 of the list's 220 pixels, the same total width as the participant columns
			// (167+38) and the expense and transfer columns (60+93+52).
			Compte.Width = 205;
			// 
			// L1
			// 
			LCinfo.Location = new System.Drawing.Point(28, 196);
			LCinfo.Size = new System.Drawing.Size(204, 48);
			// Placeholder text; the label is public so real text can be set from outside.
			LCinfo.Text = "<info>";
			// 
			// LCcm
			// 
			LCcm.MenuItems.Add(LCmir);
			LCcm.MenuItems.Add(LCmis);
			LCmir.Text = "Rename";
			// Both menu items only forward to MyAppli, which acts on the account concerned.
			LCmir.Click += new System.EventHandler(LCmir_Click);
			LCmis.Text = "Delete";
			LCmis.Click += new System.EventHandler(LCmis_Click);
			// 
			// panelC1
			// 
			panelComptes.Size = new System.Drawing.Size(240, 270);
			panelComptes.Controls.Add(PCpbBanniere);
			panelComptes.Controls.Add(labelC1);
			panelComptes.Controls.Add(lstComptes);
			panelComptes.Controls.Add(LCinfo);
			panelComptes.Visible = false;
			this.Controls.Add(panelComptes);
		}

		// Panel3: Ask for a name (for a new account or to rename it)
		private void Create_panelLR(ResourceManager resources)
		{
			// Name prompt page: banner, title, a one-pixel separator line and the name box.
			panelLR = new System.Windows.Forms.Panel();
			LRpbBanniere = new System.Windows.Forms.PictureBox();
			LRlb = new System.Windows.Forms.Label();
			LRpb = new System.Windows.Forms.PictureBox();
			LRtb = new System.Windows.Forms.TextBox();
			// 
			// banniereSH
			// 
			LRpbBanniere.Image = ((System.Drawing.Image)(resources.GetObject("banniere.Image")));
			LRpbBanniere.Location = new System.Drawing.Point(0, 0);
			LRpbBanniere.Size = new System.Drawing.Size(20, 270);
			// 
			// label1
			// 
			LRlb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			LRlb.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			LRlb.Location = new System.Drawing.Point(28, 2);
			LRlb.Size = new System.Drawing.Size(188, 16);
			LRlb.Text = "<text>";
			// 
			// pictureBox1
			// 
			LRpb.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
			LRpb.Location = new System.Drawing.Point(20, 20);
			LRpb.Size = new System.Drawing.Size(220, 1);
			// 
			// textBox1
			// 
			LRtb.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			LRtb.Location = new System.Drawing.Point(28, 48);
			LRtb.Size = new System.Drawing.Size(204, 24);
			LRtb.Text = "<name>";
			// Focusing the name box raises the soft input panel, like every other text box wired
			// to AllTextBox_GotFocus.
			LRtb.GotFocus += new System.EventHandler(this.AllTextBox_GotFocus);
			// 
			// panelLR
			// 
			panelLR.Size = new System.Drawing.Size(240, 270);
			panelLR.Controls.Add(LRpbBanniere);
			panelLR.Controls.Add(LRlb);
			panelLR.Controls.Add(LRpb);
			panelLR.Controls.Add(LRtb);
			panelLR.Visible = false;
			this.Controls.Add(panelLR);
		}

		// Panel4: Compte actif
		private void Create_panelCompteG(ResourceManager resources)
		{
			// General page of an account: four tabs, account name, description, report button and
			// a help label.
			panelCompteG = new System.Windows.Forms.Panel();
			CGpbGeneral = new System.Windows.Forms.PictureBox();
			CGpbParticipants = new System.Windows.Forms.PictureBox();
			CGpbDepenses = new System.Windows.Forms.PictureBox();
			CGpbTransferts = new System.Windows.Forms.PictureBox();
			CGlabel1 = new System.Windows.Forms.Label();
			CGlblCompte = new System.Windows.Forms.Label();
			CGpictureBox1 = new System.Windows.Forms.PictureBox();
			CGlabel2 = new System.Windows.Forms.Label();
			CGtbDescription = new System.Windows.Forms.TextBox();
			CGbtnBilan = new System.Windows.Forms.Button();
			CGlabel3 = new System.Windows.Forms.Label();
			// 
			// pictureBoxG1
			// 
			CGpbGeneral.Image = ((System.Drawing.Image)(resources.GetObject("pbGeneralS.Image")));
			CGpbGeneral.Location = new System.Drawing.Point(0, 0);
			CGpbGeneral.Size = new System.Drawing.Size(20, 67);
			// 
			// pictureBoxG2
			// 
			CGpbParticipants.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
			CGpbParticipants.Location = new System.Drawing.Point(0, 67);
			CGpbParticipants.Size = new System.Drawing.Size(20, 67);
			// Each tab handler saves the description before changing page.
			CGpbParticipants.Click += new System.EventHandler(this.CGpbParticipants_Click);
			// 
			// pictureBoxG3
			// 
			CGpbDepenses.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
			CGpbDepenses.Location = new System.Drawing.Point(0, 134);
			CGpbDepenses.Size = new System.Drawing.Size(20, 67);
			CGpbDepenses.Click += new System.EventHandler(this.CGpbDepenses_Click);
			// 
			// pictureBoxG4
			// 
			CGpbTransferts.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
			CGpbTransferts.Location = new System.Drawing.Point(0, 201);
			CGpbTransferts.Size = new System.Drawing.Size(20, 67);
			CGpbTransferts.Click += new System.EventHandler(this.CGpbTransferts_Click);
			// 
			// label1
			// 
			CGlabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			CGlabel1.ForeColor = System.Drawing.SystemColors.Highlight;
			CGlabel1.Location = new System.Drawing.Point(28, 2);
			CGlabel1.Size = new System.Drawing.Size(40, 16);
			CGlabel1.Text = "Acc :";
			// 
			// label2
			// 
			CGlblCompte.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
			CGlblCompte.Location = new System.Drawing.Point(68, 2);
			CGlblCompte.Size = new System.Drawing.Size(164, 16);
			CGlblCompte.Text = "<nom du compte>";
			// 
			// pictureBox1
			// 
			CGpictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			CGpictureBox1.Location = new System.Drawing.Point(20, 20);
			CGpictureBox1.Size = new System.Drawing.Size(220, 1);
			// 
			// CGlabel2
			// 
			CGlabel2.Location = new System.Drawing.Point(28, 32);
			CGlabel2.Size = new System.Drawing.Size(204, 16);
			CGlabel2.Text = "Description";
			// 
			// CGtbDescription
			// 
			CGtbDescription.Location = new System.Drawing.Point(20, 48);
			// Multiline box with a vertical scroll bar, so a long description stays reachable in
			// its 220x96 area.
			CGtbDescription.Multiline = true;
			CGtbDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			CGtbDescription.Size = new System.Drawing.Size(220, 96);
			CGtbDescription.Text = "";
			CGtbDescription.GotFocus += new System.EventHandler(this.AllTextBox_GotFocus);
			// Every key pressed in the description is reported, without the key itself, to MyAppli
			// through tbDescription_KeyPress.
			CGtbDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDescription_KeyPress);
			// 
			// CGbtnBilan
			// 
			CGbtnBilan.Location = new System.Drawing.Point(70, 156);
			CGbtnBilan.Size = new System.Drawing.Size(120, 24);
			CGbtnBilan.Text = "Compute report";
			// Report computation is left entirely to MyAppli.onBilanC_Click.
			CGbtnBilan.Click += new System.EventHandler(this.CGbtnBilan_Click);
			// 
			// CGlabel3
			// 
			CGlabel3.Location = new System.Drawing.Point(28, 192);
			CGlabel3.Size = new System.Drawing.Size(204, 64);
			CGlabel3.Text = "Tabs at the left side are used to create participants, expenses and transfers between participants";
			// 
			// panelCompteG
			// 
			panelCompteG.Size = new System.Drawing.Size(240, 270);
			panelCompteG.Controls.Add(CGpbGeneral);
			panelCompteG.Controls.Add(CGpbParticipants);
			panelCompteG.Controls.Add(CGpbDepenses);
			panelCompteG.Controls.Add(CGpbTransferts);
			panelCompteG.Controls.Add(CGlabel1);
			panelCompteG.Controls.Add(CGlblCompte);
			panelCompteG.Controls.Add(CGpictureBox1);
			panelCompteG.Controls.Add(CGlabel2);
			panelCompteG.Controls.Add(CGtbDescription);
			panelCompteG.Controls.Add(CGbtnBilan);
			panelCompteG.Controls.Add(CGlabel3);
			panelCompteG.Visible = false;
			this.Controls.Add(panelCompteG);
		}

		// Panel5: Participants of the active account
		private void Create_panelCompteP(ResourceManager resources)
		{
			// Participants page: four tabs, title, participant list and three buttons.
			panelCompteP = new System.Windows.Forms.Panel();
			CPpbGeneral = new System.Windows.Forms.PictureBox();
			CPpbParticipants = new System.Windows.Forms.PictureBox();
			CPpbDepenses = new System.Windows.Forms.PictureBox();
			CPpbTransferts = new System.Windows.Forms.PictureBox();
			CPlabel1 = new System.Windows.Forms.Label();
			CPlvP = new System.Windows.Forms.ListView();
			CPNom = new System.Windows.Forms.ColumnHeader();
			CPPart = new System.Windows.Forms.ColumnHeader();
			CPbtnAjouterP = new System.Windows.Forms.Button();
			CPbtnModifierP = new System.Windows.Forms.Button();
			CPbtnSupprimerP = new System.Windows.Forms.Button();
			// 
			// pictureBoxP1
			// 
			CPpbGeneral.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
			CPpbGeneral.Location = new System.Drawing.Point(0, 0);
			CPpbGeneral.Size = new System.Drawing.Size(20, 67);
			CPpbGeneral.Click += new System.EventHandler(this.CPpbGeneral_Click);
			// 
			// pictureBoxP2
			// 
			CPpbParticipants.Image = ((System.Drawing.Image)(resources.GetObject("pbParticipantsS.Image")));
			CPpbParticipants.Location = new System.Drawing.Point(0, 67);
			CPpbParticipants.Size = new System.Drawing.Size(20, 67);
			// 
			// pictureBoxP3
			// 
			CPpbDepenses.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
			CPpbDepenses.Location = new System.Drawing.Point(0, 134);
			CPpbDepenses.Size = new System.Drawing.Size(20, 67);
			CPpbDepenses.Click += new System.EventHandler(this.CPpbDepenses_Click);
			// 
			// pictureBoxP4
			// 
			CPpbTransferts.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
			CPpbTransferts.Location = new System.Drawing.Point(0, 201);
			CPpbTransferts.Size = new System.Drawing.Size(20, 67);
			CPpbTransferts.Click += new System.EventHandler(this.CPpbTransferts_Click);
			// 
			// label1
			// 
			CPlabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			CPlabel1.ForeColor = System.Drawing.SystemColors.Highlight;
			CPlabel1.Location = new System.Drawing.Point(28, 2);
			CPlabel1.Size = new System.Drawing.Size(204, 16);
			CPlabel1.Text = "Participants list";
			// 
			// CPlvP
			// 
			CPlvP.Columns.Add(CPNom);
			CPlvP.Columns.Add(CPPart);
			// Full row selection lets a tap anywhere on the row select the participant.
			CPlvP.FullRowSelect = true;
			CPlvP.Location = new System.Drawing.Point(20, 20);
			CPlvP.Size = new System.Drawing.Size(220, 208);
			CPlvP.View = System.Windows.Forms.View.Details;
			// Selection changes enable or disable Modify and Delete.
			CPlvP.SelectedIndexChanged += new System.EventHandler(this.CPlvP_SelectedIndexChanged);
			// 
			// CPNom
			// 
			CPNom.Text = "Name";
			CPNom.Width = 167;
			// 
			// CPPart
			// 
			CPPart.Text = "Coef";
			CPPart.Width = 38;
			// 
			// CPbtnAjouterP
			// 
			CPbtnAjouterP.Location = new System.Drawing.Point(20, 236);
			CPbtnAjouterP.Size = new System.Drawing.Size(68, 24);
			CPbtnAjouterP.Text = "Add ...";
			CPbtnAjouterP.Click += new System.EventHandler(this.btnAjouterP_Click);
			// 
			// CPbtnModifierP
			// 
			CPbtnModifierP.Location = new System.Drawing.Point(89, 236);
			CPbtnModifierP.Size = new System.Drawing.Size(68, 24);
			CPbtnModifierP.Text = "Modify ...";
			// Modify and Delete start disabled because the list starts with nothing selected.
			CPbtnModifierP.Enabled = false;
			CPbtnModifierP.Click += new System.EventHandler(this.btnModifierP_Click);
			// 
			// CPbtnSupprimerP
			// 
			CPbtnSupprimerP.Location = new System.Drawing.Point(158, 236);
			CPbtnSupprimerP.Size = new System.Drawing.Size(82, 24);
			CPbtnSupprimerP.Text = "Delete ...";
			CPbtnSupprimerP.Enabled = false;
			CPbtnSupprimerP.Click += new System.EventHandler(this.btnSupprimerP_Click);
			// 
			// panelCompteP
			// 
			panelCompteP.Size = new System.Drawing.Size(240, 270);
			panelCompteP.Controls.Add(CPpbGeneral);
			panelCompteP.Controls.Add(CPpbParticipants);
			panelCompteP.Controls.Add(CPpbDepenses);
			panelCompteP.Controls.Add(CPpbTransferts);
			panelCompteP.Controls.Add(CPlabel1);
			panelCompteP.Controls.Add(CPlvP);
			panelCompteP.Controls.Add(CPbtnAjouterP);
			panelCompteP.Controls.Add(CPbtnModifierP);
			panelCompteP.Controls.Add(CPbtnSupprimerP);
			panelCompteP.Visible = false;
			this.Controls.Add(panelCompteP);
		}

		// Panel6: Depenses of the active account
		private void Create_panelCompteD(ResourceManager resources)
		{
			// Expenses page: four tabs, title, the expense list and three buttons.
			panelCompteD = new System.Windows.Forms.Panel();
			CDpbGeneral = new System.Windows.Forms.PictureBox();
			CDpbParticipants = new System.Windows.Forms.PictureBox();
			CDpbDepenses = new System.Windows.Forms.PictureBox();
			CDpbTransferts = new System.Windows.Forms.PictureBox();
			CDlabel1 = new System.Windows.Forms.Label();
			CDlvD = new System.Windows.Forms.ListView();
			CDDate = new System.Windows.Forms.ColumnHeader();
			CDLibelle = new System.Windows.Forms.ColumnHeader();
			CDValeur = new System.Windows.Forms.ColumnHeader();
			CDbtnAjouterD = new System.Windows.Forms.Button();
			CDbtnModifierD = new System.Windows.Forms.Button();
			CDbtnSupprimerD = new System.Windows.Forms.Button();
			// 
			// pictureBoxD1
			// 
			CDpbGeneral.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
			CDpbGeneral.Location = new System.Drawing.Point(0, 0);
			CDpbGeneral.Size = new System.Drawing.Size(20, 67);
			CDpbGeneral.Click += new System.EventHandler(this.CDpbGeneral_Click);
			// 
			// pictureBoxD2
			// 
			CDpbParticipants.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
			CDpbParticipants.Location = new System.Drawing.Point(0, 67);
			CDpbParticipants.Size = new System.Drawing.Size(20, 67);
			CDpbParticipants.Click += new System.EventHandler(this.CDpbParticipants_Click);
			// 
			// pictureBoxD3
			// 
			CDpbDepenses.Image = ((System.Drawing.Image)(resources.GetObject("pbDepensesS.Image")));
			CDpbDepenses.Location = new System.Drawing.Point(0, 134);
			CDpbDepenses.Size = new System.Drawing.Size(20, 67);
			// 
			// pictureBoxD4
			// 
			CDpbTransferts.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
			CDpbTransferts.Location = new System.Drawing.Point(0, 201);
			CDpbTransferts.Size = new System.Drawing.Size(20, 67);
			CDpbTransferts.Click += new System.EventHandler(this.CDpbTransferts_Click);
			// 
			// label1
			// 
			CDlabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			CDlabel1.ForeColor = System.Drawing.SystemColors.Highlight;
			CDlabel1.Location = new System.Drawing.Point(28, 2);
			CDlabel1.Size = new System.Drawing.Size(204, 16);
			CDlabel1.Text = "Expenses list";
			// 
			// CDlvD
			// 
			CDlvD.Columns.Add(CDDate);
			CDlvD.Columns.Add(CDLibelle);
			CDlvD.Columns.Add(CDValeur);
			CDlvD.FullRowSelect = true;
			CDlvD.Location = new System.Drawing.Point(20, 20);
			CDlvD.Size = new System.Drawing.Size(220, 208);
			CDlvD.View = System.Windows.Forms.View.Details;
			// A smaller font than elsewhere so three columns fit in 205 pixels.
			CDlvD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
			CDlvD.SelectedIndexChanged += new System.EventHandler(this.CDlvD_SelectedIndexChanged);
			// 
			// CDDate
			// 
			CDDate.Text = "Date";
			CDDate.Width = 60;
			// 
			// CDLibelle
			// 
			CDLibelle.Text = "Comment";
			CDLibelle.Width = 93;
			// 
			// CDValeur
			// 
			CDValeur.Text = "Value";
			// Values are right aligned so their digits line up.
			CDValeur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			CDValeur.Width = 52;
			// 
			// CDbtnAjouterD
			// 
			CDbtnAjouterD.Location = new System.Drawing.Point(20, 236);
			CDbtnAjouterD.Size = new System.Drawing.Size(68, 24);
			CDbtnAjouterD.Text = "Add ...";
			CDbtnAjouterD.Click += new System.EventHandler(this.btnAjouterD_Click);
			// 
			// CDbtnModifierD
			// 
			CDbtnModifierD.Location = new System.Drawing.Point(89, 236);
			CDbtnModifierD.Size = new System.Drawing.Size(68, 24);
			CDbtnModifierD.Text = "Modify ...";
			// Modify and Delete start disabled and follow the selection through
			// CDlvD_SelectedIndexChanged.
			CDbtnModifierD.Enabled = false;
			CDbtnModifierD.Click += new System.EventHandler(this.btnModifierD_Click);
			// 
			// CDbtnSupprimerD
			// 
			CDbtnSupprimerD.Location = new System.Drawing.Point(158, 236);
			CDbtnSupprimerD.Size = new System.Drawing.Size(82, 24);
			CDbtnSupprimerD.Text = "Delete ...";
			CDbtnSupprimerD.Enabled = false;
			CDbtnSupprimerD.Click += new System.EventHandler(this.btnSupprimerD_Click);
			// 
			// panelCompteD
			// 
			panelCompteD.Size = new System.Drawing.Size(240, 270);
			panelCompteD.Controls.Add(CDpbGeneral);
			panelCompteD.Controls.Add(CDpbParticipants);
			panelCompteD.Controls.Add(CDpbDepenses);
			panelCompteD.Controls.Add(CDpbTransferts);
			panelCompteD.Controls.Add(CDlabel1);
			panelCompteD.Controls.Add(CDlvD);
			panelCompteD.Controls.Add(CDbtnAjouterD);
			panelCompteD.Controls.Add(CDbtnModifierD);
			panelCompteD.Controls.Add(CDbtnSupprimerD);
			panelCompteD.Visible = false;
			this.Controls.Add(panelCompteD);
		}

		// Panel7: Depense: step1,Date, Name and value
		private void Create_panelCompteD1_1(ResourceManager resources)
		{
			// Expense step one: date picker, comment, total and a ">>" button to step two.
			panelCompteD1_1 = new System.Windows.Forms.Panel();
			CD1_1_pbBanniereD = new System.Windows.Forms.PictureBox();
			CD1_1_label1 = new System.Windows.Forms.Label();
			CD1_1_pictureBox1 = new System.Windows.Forms.PictureBox();
			CD1_1_b1goto2 = new System.Windows.Forms.Button();
			CD1_1_label2 = new System.Windows.Forms.Label();
			CD1_1_label3 = new System.Windows.Forms.Label();
			CD1_1_label4 = new System.Windows.Forms.Label();
			CD1_1_tbLibelle = new System.Windows.Forms.TextBox();
			CD1_1_tbDate = new System.Windows.Forms.TextBox();
			CD1_1_tbPrix = new System.Windows.Forms.TextBox();
			// 
			// bannierD1
			// 
			CD1_1_pbBanniereD.Image = ((System.Drawing.Image)(resources.GetObject("banniereD.Image")));
			CD1_1_pbBanniereD.Location = new System.Drawing.Point(0, 0);
			CD1_1_pbBanniereD.Size = new System.Drawing.Size(20, 268);
			// 
			// label1
			// 
			CD1_1_label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			CD1_1_label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			// Title starts at x=64 to leave room on its left for the "<<" button that steps two
			// and three place at x=28.
			CD1_1_label1.Location = new System.Drawing.Point(64, 2);
			CD1_1_label1.Size = new System.Drawing.Size(144, 16);
			CD1_1_label1.Text = "<titre>";
			// 
			// pictureBox1
			// 
			CD1_1_pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			CD1_1_pictureBox1.Location = new System.Drawing.Point(20, 20);
			CD1_1_pictureBox1.Size = new System.Drawing.Size(220, 1);
			// 
			// label2
			// 
			CD1_1_label2.Location = new System.Drawing.Point(28, 48);
			CD1_1_label2.Size = new System.Drawing.Size(72, 16);
			CD1_1_label2.Text = "Comment";
			// 
			// label3
			// 
			CD1_1_label3.Location = new System.Drawing.Point(28, 24);
			CD1_1_label3.Size = new System.Drawing.Size(72, 16);
			CD1_1_label3.Text = "Date";
			// 
			// label4
			// 
			CD1_1_label4.Location = new System.Drawing.Point(28, 72);
			CD1_1_label4.Size = new System.Drawing.Size(72, 16);
			CD1_1_label4.Text = "Amount";
			// 
			// textBox1
			// 
			CD1_1_tbLibelle.Location = new System.Drawing.Point(108, 48);
			CD1_1_tbLibelle.Size = new System.Drawing.Size(124, 20);
			CD1_1_tbLibelle.Text = "";
			CD1_1_tbLibelle.GotFocus += new System.EventHandler(this.AllTextBox_GotFocus);
			// 
			// textBoxD11
			// 
			CD1_1_tbDate.Location = new System.Drawing.Point(108, 24);
			CD1_1_tbDate.Size = new System.Drawing.Size(124, 20);
			CD1_1_tbDate.Text = "";
			// 
			// textBoxD12
			// 
			CD1_1_tbPrix.Location = new System.Drawing.Point(108, 72);
			CD1_1_tbPrix.Size = new System.Drawing.Size(124, 20);
			CD1_1_tbPrix.Text = "";
			CD1_1_tbPrix.GotFocus += new System.EventHandler(this.AllTextBox_GotFocus);
			// The total uses the amount key filter, the same one used by every amount box of steps
			// two and three and of the transfer editor.
			CD1_1_tbPrix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMontant_KeyPress);
			// 
			// D11goto2
			// 
			CD1_1_b1goto2.Location = new System.Drawing.Point(208, 2);
			CD1_1_b1goto2.Size = new System.Drawing.Size(32, 16);
			CD1_1_b1goto2.Text = ">>";
			// Moving to step two is left to MyAppli.GoToDepense2.
			CD1_1_b1goto2.Click += new System.EventHandler(this.btn_1goto2_Click);
			// 
			// panelCompteD1_1
			// 
			panelCompteD1_1.Size = new System.Drawing.Size(240, 270);
			panelCompteD1_1.Controls.Add(CD1_1_pbBanniereD);
			panelCompteD1_1.Controls.Add(CD1_1_label1);
			panelCompteD1_1.Controls.Add(CD1_1_pictureBox1);
			panelCompteD1_1.Controls.Add(CD1_1_label2);
			panelCompteD1_1.Controls.Add(CD1_1_label3);
			panelCompteD1_1.Controls.Add(CD1_1_label4);
			panelCompteD1_1.Controls.Add(CD1_1_tbLibelle);
			panelCompteD1_1.Controls.Add(CD1_1_tbDate);
			panelCompteD1_1.Controls.Add(CD1_1_tbPrix);
			panelCompteD1_1.Controls.Add(CD1_1_b1goto2);
			panelCompteD1_1.Visible = false;
			// Replace D11tb_date by a picker
			CD1_1_m_picker = new DateTimePickerControl.DateTimePicker();
			this.CD1_1_m_picker.Location = CD1_1_tbDate.Location;
			this.CD1_1_m_picker.Size = CD1_1_tbDate.Size;
			this.CD1_1_m_picker.Format = DateTimePickerControl.DateTimePickerFormat.Short;
			CD1_1_tbDate.Parent.Controls.Add(CD1_1_m_picker);
			CD1_1_tbDate.Parent.Controls.Remove(CD1_1_tbDate);
			// The panel is added to the form only after the swap, so the form never shows the
			// plain date box.
			this.Controls.Add(panelCompteD1_1);
		}

		// Panel8: Depense: step2, name each participant
		private void Create_panelCompteD1_2(ResourceManager resources)
		{
			// Expense step two, "Who paid": radio pair, three rows of label, coefficient, value
			// box and R button, a help label and the two arrows.
			panelCompteD1_2 = new System.Windows.Forms.Panel();
			CD1_2_pbBanniereD = new System.Windows.Forms.PictureBox();
			CD1_2_label1 = new System.Windows.Forms.Label();
			CD1_2_pictureBox1 = new System.Windows.Forms.PictureBox();
			CD1_2_qap = new System.Windows.Forms.Label();
			CD1_2_label3 = new System.Windows.Forms.Label();
			CD1_2_rbPart = new System.Windows.Forms.RadioButton();
			CD1_2_rbValeur = new System.Windows.Forms.RadioButton();
			CD1_2_lblP1 = new System.Windows.Forms.Label();
			CD1_2_lblP2 = new System.Windows.Forms.Label();
			CD1_2_lblP3 = new System.Windows.Forms.Label();
			CD1_2_nud1 = new System.Windows.Forms.NumericUpDown();
			CD1_2_nud2 = new System.Windows.Forms.NumericUpDown();
			CD1_2_nud3 = new System.Windows.Forms.NumericUpDown();
			CD1_2_tb1 = new System.Windows.Forms.TextBox();
			CD1_2_tb2 = new System.Windows.Forms.TextBox();
			CD1_2_tb3 = new System.Windows.Forms.TextBox();
			CD1_2_lblR = new System.Windows.Forms.Label();
			CD1_2_btnR1 = new System.Windows.Forms.Button();
			CD1_2_btnR2 = new System.Windows.Forms.Button();
			CD1_2_btnR3 = new System.Windows.Forms.Button();
			CD1_2_b2goto1 = new System.Windows.Forms.Button();
			CD1_2_b2goto3 = new System.Windows.Forms.Button();
			// 
			// bannierD2
			// 
			CD1_2_pbBanniereD.Image = ((System.Drawing.Image)(resources.GetObject("banniereD.Image")));
			CD1_2_pbBanniereD.Location = new System.Drawing.Point(0, 0);
			CD1_2_pbBanniereD.Size = new System.Drawing.Size(20, 268);
			// 
			// label1
			// 
			CD1_2_label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			CD1_2_label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			CD1_2_label1.Location = new System.Drawing.Point(64, 2);
			CD1_2_label1.Size = new System.Drawing.Size(144, 16);
			CD1_2_label1.Text = "<titre>";
			// 
			// pictureBox2
			// 
			CD1_2_pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			CD1_2_pictureBox1.Location = new System.Drawing.Point(20, 20);
			CD1_2_pictureBox1.Size = new System.Drawing.Size(220, 1);
			// 
			// labelD21
			// 
			CD1_2_qap.Location = new System.Drawing.Point(28, 28);
			CD1_2_qap.Size = new System.Drawing.Size(104, 16);
			CD1_2_qap.Text = "Who paid :";
			// 
			// labelD22
			// 
			CD1_2_label3.Location = new System.Drawing.Point(28, 46);
			CD1_2_label3.Size = new System.Drawing.Size(60, 20);
			CD1_2_label3.Text = "By:";
			// 
			// radioButton1
			// 
			CD1_2_rbPart.Location = new System.Drawing.Point(120, 42);
			CD1_2_rbPart.Size = new System.Drawing.Size(48, 20);
			CD1_2_rbPart.Text = "Coef";
			// Both radio handlers mirror each other and call MyAppli.CD1_2_updateDisplay, which
			// decides which rows and boxes are shown.
			CD1_2_rbPart.CheckedChanged += new System.EventHandler(this.CD1_2_rbPart_CheckedChanged);
			// 
			// radioButton2
			// 
			CD1_2_rbValeur.Location = new System.Drawing.Point(176, 42);
			CD1_2_rbValeur.Size = new System.Drawing.Size(56, 20);
			CD1_2_rbValeur.Text = "Value";
			CD1_2_rbValeur.CheckedChanged += new System.EventHandler(this.CD1_2_rbValeur_CheckedChanged);
			// 
			// labelD24
			// 
			CD1_2_lblP1.Location = new System.Drawing.Point(28, 66);
			CD1_2_lblP1.Size = new System.Drawing.Size(116, 16);
			// Labels, spinners, value boxes and R buttons all start hidden; nothing in this form
			// makes them visible.
			CD1_2_lblP1.Visible = false;
			// 
			// labelD25
			// 
			CD1_2_lblP2.Location = new System.Drawing.Point(28, 86);
			CD1_2_lblP2.Size = new System.Drawing.Size(116, 16);
			CD1_2_lblP2.Visible = false;
			// 
			// labelD26
			// 
			CD1_2_lblP3.Location = new System.Drawing.Point(28, 106);
			CD1_2_lblP3.Size = new System.Drawing.Size(116, 16);
			CD1_2_lblP3.Visible = false;
			// 
			// numericUpDown1
			// 
			CD1_2_nud1.Location = new System.Drawing.Point(148, 66);
			CD1_2_nud1.Size = new System.Drawing.Size(72, 16);
			CD1_2_nud1.Visible = false;
			// 
			// numericUpDown2
			// 
			CD1_2_nud2.Location = new System.Drawing.Point(148, 86);
			CD1_2_nud2.Size = new System.Drawing.Size(72, 16);
			CD1_2_nud2.Visible = false;
			// 
			// numericUpDown3
			// 
			CD1_2_nud3.Location = new System.Drawing.Point(148, 106);
			CD1_2_nud3.Size = new System.Drawing.Size(72, 16);
			CD1_2_nud3.Visible = false;
			// 
			// textBox1
			// 
			CD1_2_tb1.Location = new System.Drawing.Point(148, 66);
			CD1_2_tb1.Size = new System.Drawing.Size(72, 16);
			CD1_2_tb1.Text = "";
			CD1_2_tb1.Visible = false;
			CD1_2_tb1.GotFocus += new System.EventHandler(this.AllTextBox_GotFocus);
			// Amount key filter on each value box of the row.
			CD1_2_tb1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMontant_KeyPress);
			// 
			// textBox2
			// 
			CD1_2_tb2.Location = new System.Drawing.Point(148, 86);
			CD1_2_tb2.Size = new System.Drawing.Size(72, 16);
			CD1_2_tb2.Text = "";
			CD1_2_tb2.Visible = false;
			CD1_2_tb2.GotFocus += new System.EventHandler(this.AllTextBox_GotFocus);
			CD1_2_tb2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMontant_KeyPress);
			// 
			// textBox3
			// 
			CD1_2_tb3.Location = new System.Drawing.Point(148, 106);
			CD1_2_tb3.Size = new System.Drawing.Size(72, 16);
			CD1_2_tb3.Text = "";
			CD1_2_tb3.Visible = false;
			CD1_2_tb3.GotFocus += new System.EventHandler(this.AllTextBox_GotFocus);
			CD1_2_tb3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMontant_KeyPress);
			// 
			// button1
			// 
			CD1_2_btnR1.Location = new System.Drawing.Point(224, 66);
			CD1_2_btnR1.Size = new System.Drawing.Size(16, 16);
			CD1_2_btnR1.Text = "R";
			CD1_2_btnR1.Visible = false;
			CD1_2_btnR1.Click += new System.EventHandler(this.CD1_2_btnR1_Click);
			// 
			// button2
			// 
			CD1_2_btnR2.Location = new System.Drawing.Point(224, 86);
			CD1_2_btnR2.Size = new System.Drawing.Size(16, 16);
			CD1_2_btnR2.Text = "R";
			CD1_2_btnR2.Visible = false;
			CD1_2_btnR2.Click += new System.EventHandler(this.CD1_2_btnR2_Click);
			// 
			// button3
			// 
			CD1_2_btnR3.Location = new System.Drawing.Point(224, 106);
			CD1_2_btnR3.Size = new System.Drawing.Size(16, 16);
			CD1_2_btnR3.Text = "R";
			CD1_2_btnR3.Visible = false;
			CD1_2_btnR3.Click += new System.EventHandler(this.CD1_2_btnR3_Click);
			// 
			// label1
			// 
			CD1_2_lblR.Location = new System.Drawing.Point(28, 200);
			CD1_2_lblR.Size = new System.Drawing.Size(204, 72);
			// Help text for the R buttons; the label is 72 pixels tall, which at y=200 runs two
			// pixels past the 270-pixel page.
			CD1_2_lblR.Text = "The 'R' button affects the remaining value to the participant";
			// 
			// b2D1goto2
			// 
			CD1_2_b2goto1.Location = new System.Drawing.Point(28, 2);
			CD1_2_b2goto1.Size = new System.Drawing.Size(32, 16);
			CD1_2_b2goto1.Text = "<<";
			// "<<" returns to step one through MyAppli.BackToDepense1, ">>" goes on to step three
			// through GoToDepense3.
			CD1_2_b2goto1.Click += new System.EventHandler(this.btn_2goto1_Click);
			// 
			// b2D1goto2
			// 
			CD1_2_b2goto3.Location = new System.Drawing.Point(208, 2);
			CD1_2_b2goto3.Size = new System.Drawing.Size(32, 16);
			CD1_2_b2goto3.Text = ">>";
			CD1_2_b2goto3.Click += new System.EventHandler(this.btn_2goto3_Click);
			// 
			// panelCompteD1_2
			// 
			panelCompteD1_2.Size = new System.Drawing.Size(240, 270);
			panelCompteD1_2.Controls.Add(CD1_2_pbBanniereD);
			panelCompteD1_2.Controls.Add(CD1_2_label1);
			panelCompteD1_2.Controls.Add(CD1_2_pictureBox1);
			panelCompteD1_2.Controls.Add(CD1_2_qap);
			panelCompteD1_2.Controls.Add(CD1_2_label3);
			panelCompteD1_2.Controls.Add(CD1_2_rbPart);
			panelCompteD1_2.Controls.Add(CD1_2_rbValeur);
			panelCompteD1_2.Controls.Add(CD1_2_lblP1);
			panelCompteD1_2.Controls.Add(CD1_2_lblP2);
			panelCompteD1_2.Controls.Add(CD1_2_lblP3);
			panelCompteD1_2.Controls.Add(CD1_2_nud1);
			panelCompteD1_2.Controls.Add(CD1_2_nud2);
			panelCompteD1_2.Controls.Add(CD1_2_nud3);
			panelCompteD1_2.Controls.Add(CD1_2_tb1);
			panelCompteD1_2.Controls.Add(CD1_2_tb2);
			panelCompteD1_2.Controls.Add(CD1_2_tb3);
			panelCompteD1_2.Controls.Add(CD1_2_btnR1);
			panelCompteD1_2.Controls.Add(CD1_2_btnR2);
			panelCompteD1_2.Controls.Add(CD1_2_btnR3);
			panelCompteD1_2.Controls.Add(CD1_2_lblR);
			panelCompteD1_2.Controls.Add(CD1_2_b2goto1);
			panelCompteD1_2.Controls.Add(CD1_2_b2goto3);
			panelCompteD1_2.Visible = false;
			this.Controls.Add(panelCompteD1_2);
		}

		// Panel9: Depense: step3, name each participant people who profited
		private void Create_panelCompteD1_3(ResourceManager resources)
		{
			// Expense step three, "Who profited": same controls and positions as step two, with
			// CD1_3_ handlers and only a "<<" arrow.
			panelCompteD1_3 = new System.Windows.Forms.Panel();
			CD1_3_pbBanniereD = new System.Windows.Forms.PictureBox();
			CD1_3_label1 = new System.Windows.Forms.Label();
			CD1_3_pictureBox1 = new System.Windows.Forms.PictureBox();
			CD1_3_qab = new System.Windows.Forms.Label();
			CD1_3_label3 = new System.Windows.Forms.Label();
			CD1_3_rbPart = new System.Windows.Forms.RadioButton();
			CD1_3_rbValeur = new System.Windows.Forms.RadioButton();
			CD1_3_lblP1 = new System.Windows.Forms.Label();
			CD1_3_lblP2 = new System.Windows.Forms.Label();
			CD1_3_lblP3 = new System.Windows.Forms.Label();
			CD1_3_nud1 = new System.Windows.Forms.NumericUpDown();
			CD1_3_nud2 = new System.Windows.Forms.NumericUpDown();
			CD1_3_nud3 = new System.Windows.Forms.NumericUpDown();
			CD1_3_tb1 = new System.Windows.Forms.TextBox();
			CD1_3_tb2 = new System.Windows.Forms.TextBox();
			CD1_3_tb3 = new System.Windows.Forms.TextBox();
			CD1_3_lblR = new System.Windows.Forms.Label();
			CD1_3_btnR1 = new System.Windows.Forms.Button();
			CD1_3_btnR2 = new System.Windows.Forms.Button();
			CD1_3_btnR3 = new System.Windows.Forms.Button();
			CD1_3_b3goto2 = new System.Windows.Forms.Button();
			// 
			// bannierD3
			// 
			CD1_3_pbBanniereD.Image = ((System.Drawing.Image)(resources.GetObject("banniereD.Image")));
			CD1_3_pbBanniereD.Location = new System.Drawing.Point(0, 0);
			CD1_3_pbBanniereD.Size = new System.Drawing.Size(20, 268);
			// 
			// label1
			// 
			CD1_3_label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			CD1_3_label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			CD1_3_label1.Location = new System.Drawing.Point(64, 2);
			CD1_3_label1.Size = new System.Drawing.Size(144, 16);
			CD1_3_label1.Text = "<titre>";
			// 
			// pictureBox3
			// 
			CD1_3_pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			CD1_3_pictureBox1.Location = new System.Drawing.Point(20, 20);
			CD1_3_pictureBox1.Size = new System.Drawing.Size(220, 1);
			// 
			// labelD31
			// 
			CD1_3_qab.Location = new System.Drawing.Point(28, 28);
			CD1_3_qab.Size = new System.Drawing.Size(104, 16);
			CD1_3_qab.Text = "Who profited:";
			// 
			// labelD32
			// 
			CD1_3_label3.Location = new System.Drawing.Point(28, 46);
			CD1_3_label3.Size = new System.Drawing.Size(60, 20);
			CD1_3_label3.Text = "By:";
			// 
			// radioButton1
			// 
			CD1_3_rbPart.Location = new System.Drawing.Point(120, 42);
			CD1_3_rbPart.Size = new System.Drawing.Size(48, 20);
			CD1_3_rbPart.Text = "Coef";
			// This pair calls MyAppli.CD1_3_updateDisplay instead of the step two version.
			CD1_3_rbPart.CheckedChanged += new System.EventHandler(this.CD1_3_rbPart_CheckedChanged);
			// 
			// radioButton2
			// 
			CD1_3_rbValeur.Location = new System.Drawing.Point(176, 42);
			CD1_3_rbValeur.Size = new System.Drawing.Size(56, 20);
			CD1_3_rbValeur.Text = "Value";
			CD1_3_rbValeur.CheckedChanged += new System.EventHandler(this.CD1_3_rbValeur_CheckedChanged);
			// 
			// labelD34
			// 
			CD1_3_lblP1.Location = new System.Drawing.Point(28, 66);
			CD1_3_lblP1.Size = new System.Drawing.Size(116, 16);
			CD1_3_lblP1.Visible = false;
			// 
			// labelD35
			// 
			CD1_3_lblP2.Location = new System.Drawing.Point(28, 86);
			CD1_3_lblP2.Size = new System.Drawing.Size(116, 16);
			CD1_3_lblP2.Visible = false;
			// 
			// labelD36
			// 
			CD1_3_lblP3.Location = new System.Drawing.Point(28, 106);
			CD1_3_lblP3.Size = new System.Drawing.Size(116, 16);
			CD1_3_lblP3.Visible = false;
			// 
			// numericUpDown1
			// 
			CD1_3_nud1.Location = new System.Drawing.Point(148, 66);
			CD1_3_nud1.Size = new System.Drawing.Size(72, 16);
			CD1_3_nud1.Visible = false;
			// 
			// numericUpDown2
			// 
			CD1_3_nud2.Location = new System.Drawing.Point(148, 86);
			CD1_3_nud2.Size = new System.Drawing.Size(72, 16);
			CD1_3_nud2.Visible = false;
			// 
			// numericUpDown3
			// 
			CD1_3_nud3.Location = new System.Drawing.Point(148, 106);
			CD1_3_nud3.Size = new System.Drawing.Size(72, 16);
			CD1_3_nud3.Visible = false;
			// 
			// textBox1
			// 
			CD1_3_tb1.Location = new System.Drawing.Point(148, 66);
			CD1_3_tb1.Size = new System.Drawing.Size(72, 16);
			CD1_3_tb1.Text = "";
			CD1_3_tb1.Visible = false;
			CD1_3_tb1.GotFocus += new System.EventHandler(this.AllTextBox_GotFocus);
			CD1_3_tb1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMontant_KeyPress);
			// 
			// textBox2
			// 
			CD1_3_tb2.Location = new System.Drawing.Point(148, 86);
			CD1_3_tb2.Size = new System.Drawing.Size(72, 16);
			CD1_3_tb2.Text = "";
			CD1_3_tb2.Visible = false;
			CD1_3_tb2.GotFocus += new System.EventHandler(this.AllTextBox_GotFocus);
			CD1_3_tb2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMontant_KeyPress);
			// 
			// textBox3
			// 
			CD1_3_tb3.Location = new System.Drawing.Point(148, 106);
			CD1_3_tb3.Size = new System.Drawing.Size(72, 16);
			CD1_3_tb3.Text = "";
			CD1_3_tb3.Visible = false;
			CD1_3_tb3.GotFocus += new System.EventHandler(this.AllTextBox_GotFocus);
			CD1_3_tb3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMontant_KeyPress);
			// 
			// button1
			// 
			CD1_3_btnR1.Location = new System.Drawing.Point(224, 66);
			CD1_3_btnR1.Size = new System.Drawing.Size(16, 16);
			CD1_3_btnR1.Text = "R";
			CD1_3_btnR1.Visible = false;
			CD1_3_btnR1.Click += new System.EventHandler(this.CD1_3_btnR1_Click);
			// 
			// button2
			// 
			CD1_3_btnR2.Location = new System.Drawing.Point(224, 86);
			CD1_3_btnR2.Size = new System.Drawing.Size(16, 16);
			CD1_3_btnR2.Text = "R";
			CD1_3_btnR2.Visible = false;
			CD1_3_btnR2.Click += new System.EventHandler(this.CD1_3_btnR2_Click);
			// 
			// button3
			// 
			CD1_3_btnR3.Location = new System.Drawing.Point(224, 106);
			CD1_3_btnR3.Size = new System.Drawing.Size(16, 16);
			CD1_3_btnR3.Text = "R";
			CD1_3_btnR3.Visible = false;
			CD1_3_btnR3.Click += new System.EventHandler(this.CD1_3_btnR3_Click);
			// 
			// label1
			// 
			CD1_3_lblR.Location = new System.Drawing.Point(28, 200);
			CD1_3_lblR.Size = new System.Drawing.Size(204, 72);
			CD1_3_lblR.Text = "The 'R' button affects the remaining value to the participant";
			// 
			// b3D1goto2
			// 
			CD1_3_b3goto2.Location = new System.Drawing.Point(28, 2);
			CD1_3_b3goto2.Size = new System.Drawing.Size(32, 16);
			CD1_3_b3goto2.Text = "<<";
			// The only way off this page in the form is back to step two through
			// MyAppli.BackToDepense2.
			CD1_3_b3goto2.Click += new System.EventHandler(this.btn_3goto2_Click);
			// 
			// panelCompteD1_3
			// 
			panelCompteD1_3.Size = new System.Drawing.Size(240, 270);
			panelCompteD1_3.Controls.Add(CD1_3_pbBanniereD);
			panelCompteD1_3.Controls.Add(CD1_3_label1);
			panelCompteD1_3.Controls.Add(CD1_3_pictureBox1);
			panelCompteD1_3.Controls.Add(CD1_3_qab);
			panelCompteD1_3.Controls.Add(CD1_3_label3);
			panelCompteD1_3.Controls.Add(CD1_3_rbPart);
			panelCompteD1_3.Controls.Add(CD1_3_rbValeur);
			panelCompteD1_3.Controls.Add(CD1_3_lblP1);
			panelCompteD1_3.Controls.Add(CD1_3_lblP2);
			panelCompteD1_3.Controls.Add(CD1_3_lblP3);
			panelCompteD1_3.Controls.Add(CD1_3_nud1);
			panelCompteD1_3.Controls.Add(CD1_3_nud2);
			panelCompteD1_3.Controls.Add(CD1_3_nud3);
			panelCompteD1_3.Controls.Add(CD1_3_tb1);
			panelCompteD1_3.Controls.Add(CD1_3_tb2);
			panelCompteD1_3.Controls.Add(CD1_3_tb3);
			panelCompteD1_3.Controls.Add(CD1_3_btnR1);
			panelCompteD1_3.Controls.Add(CD1_3_btnR2);
			panelCompteD1_3.Controls.Add(CD1_3_btnR3);
			panelCompteD1_3.Controls.Add(CD1_3_lblR);
			panelCompteD1_3.Controls.Add(CD1_3_b3goto2);
			panelCompteD1_3.Visible = false;
			this.Controls.Add(panelCompteD1_3);
		}

		// Panel10: Transfers of the active account
		private void Create_panelCompteT(ResourceManager resources)
		{
			// Transfers page: four tabs, title, the transfer list and three buttons.
			panelCompteT = new System.Windows.Forms.Panel();
			CTpbGeneral = new System.Windows.Forms.PictureBox();
			CTpbParticipants = new System.Windows.Forms.PictureBox();
			CTpbDepenses = new System.Windows.Forms.PictureBox();
			CTpbTransferts = new System.Windows.Forms.PictureBox();
			CTlabel1 = new System.Windows.Forms.Label();
			CTlvT = new System.Windows.Forms.ListView();
			CTDate = new System.Windows.Forms.ColumnHeader();
			CTLibelle = new System.Windows.Forms.ColumnHeader();
			CTValeur = new System.Windows.Forms.ColumnHeader();
			CTbtnAjouterT = new System.Windows.Forms.Button();
			CTbtnModifierT = new System.Windows.Forms.Button();
			CTbtnSupprimerT = new System.Windows.Forms.Button();
			// 
			// pictureBoxT1
			// 
			CTpbGeneral.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
			CTpbGeneral.Location = new System.Drawing.Point(0, 0);
			CTpbGeneral.Size = new System.Drawing.Size(20, 67);
			CTpbGeneral.Click += new System.EventHandler(this.CTpbGeneral_Click);
			// 
			// pictureBoxT2
			// 
			CTpbParticipants.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
			CTpbParticipants.Location = new System.Drawing.Point(0, 67);
			CTpbParticipants.Size = new System.Drawing.Size(20, 67);
			CTpbParticipants.Click += new System.EventHandler(this.CTpbParticipants_Click);
			// 
			// pictureBoxT3
			// 
			CTpbDepenses.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
			CTpbDepenses.Location = new System.Drawing.Point(0, 134);
			CTpbDepenses.Size = new System.Drawing.Size(20, 67);
			CTpbDepenses.Click += new System.EventHandler(this.CTpbDepenses_Click);
			// 
			// pictureBoxT4
			// 
			CTpbTransferts.Image = ((System.Drawing.Image)(resources.GetObject("pbTransfertsS.Image")));
			CTpbTransferts.Location = new System.Drawing.Point(0, 201);
			CTpbTransferts.Size = new System.Drawing.Size(20, 67);
			// 
			// label1
			// 
			CTlabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			CTlabel1.ForeColor = System.Drawing.SystemColors.Highlight;
			CTlabel1.Location = new System.Drawing.Point(28, 2);
			CTlabel1.Size = new System.Drawing.Size(204, 16);
			CTlabel1.Text = "Transfers list";
			// 
			// CTlvT
			// 
			CTlvT.Columns.Add(CTDate);
			CTlvT.Columns.Add(CTLibelle);
			CTlvT.Columns.Add(CTValeur);
			CTlvT.FullRowSelect = true;
			CTlvT.Location = new System.Drawing.Point(20, 20);
			CTlvT.Size = new System.Drawing.Size(220, 208);
			CTlvT.View = System.Windows.Forms.View.Details;
			CTlvT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
			// Unlike the participant and expense lists, the selection is reported to MyAppli
			// instead of toggling the buttons here.
			CTlvT.SelectedIndexChanged += new System.EventHandler(this.CTlvT_SelectedIndexChanged);
			// 
			// CTDate
			// 
			CTDate.Text = "Date";
			CTDate.Width = 60;
			// 
			// CTLibelle
			// 
			CTLibelle.Text = "Comment";
			CTLibelle.Width = 93;
			// 
			// CTValeur
			// 
			CTValeur.Text = "Value";
			CTValeur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			CTValeur.Width = 52;
			// 
			// CTbtnAjouterT
			// 
			CTbtnAjouterT.Location = new System.Drawing.Point(20, 236);
			CTbtnAjouterT.Size = new System.Drawing.Size(68, 24);
			CTbtnAjouterT.Text = "Add ...";
			CTbtnAjouterT.Click += new System.EventHandler(this.btnAjouterT_Click);
			// 
			// CTbtnModifierT
			// 
			CTbtnModifierT.Location = new System.Drawing.Point(89, 236);
			CTbtnModifierT.Size = new System.Drawing.Size(68, 24);
			CTbtnModifierT.Text = "Modify ...";
			CTbtnModifierT.Enabled = false;
			CTbtnModifierT.Click += new System.EventHandler(this.btnModifierT_Click);
			// 
			// CTbtnSupprimerT
			// 
			CTbtnSupprimerT.Location = new System.Drawing.Point(158, 236);
			CTbtnSupprimerT.Size = new System.Drawing.Size(82, 24);
			CTbtnSupprimerT.Text = "Delete ...";
			CTbtnSupprimerT.Enabled = false;
			CTbtnSupprimerT.Click += new System.EventHandler(this.btnSupprimerT_Click);
			// 
			// panelCompteT
			// 
			panelCompteT.Size = new System.Drawing.Size(240, 270);
			panelCompteT.Controls.Add(CTpbGeneral);
			panelCompteT.Controls.Add(CTpbParticipants);
			panelCompteT.Controls.Add(CTpbDepenses);
			panelCompteT.Controls.Add(CTpbTransferts);
			panelCompteT.Controls.Add(CTlabel1);
			panelCompteT.Controls.Add(CTlvT);
			panelCompteT.Controls.Add(CTbtnAjouterT);
			panelCompteT.Controls.Add(CTbtnModifierT);
			panelCompteT.Controls.Add(CTbtnSupprimerT);
			panelCompteT.Visible = false;
			this.Controls.Add(panelCompteT);
		}

		// Panel11: Transfers, step1, from who and for who
		private void Create_panelCompteT1(ResourceManager resources)
		{
			// Transfer editor: date picker, comment, amount, and From/For combo boxes; its picker
			// is created with the other controls, not during the swap.
			panelCompteT1 = new System.Windows.Forms.Panel();
			CT1pbBanniereT = new System.Windows.Forms.PictureBox();
			CT1label6 = new System.Windows.Forms.Label();
			CT1pictureBox1 = new System.Windows.Forms.PictureBox();
			CT1label1 = new System.Windows.Forms.Label();
			CT1tbMontant = new System.Windows.Forms.TextBox();
			CT1label2 = new System.Windows.Forms.Label();
			CT1tbDate = new System.Windows.Forms.TextBox();
			CT1label4 = new System.Windows.Forms.Label();
			CT1tbLibelle = new System.Windows.Forms.TextBox();
			CT1label3 = new System.Windows.Forms.Label();
			CT1cbDe = new System.Windows.Forms.ComboBox();
			CT1label5 = new System.Windows.Forms.Label();
			CT1cbA = new System.Windows.Forms.ComboBox();
			CT1m_picker = new DateTimePickerControl.DateTimePicker();
			// 
			// bannierT
			// 
			CT1pbBanniereT.Image = ((System.Drawing.Image)(resources.GetObject("banniereT.Image")));
			CT1pbBanniereT.Location = new System.Drawing.Point(0, 0);
			CT1pbBanniereT.Size = new System.Drawing.Size(20, 268);
			// 
			// label6
			// 
			CT1label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			CT1label6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			CT1label6.Location = new System.Drawing.Point(28, 2);
			CT1label6.Size = new System.Drawing.Size(128, 16);
			CT1label6.Text = "<titre>";
			// 
			// pictureBox4
			// 
			CT1pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			CT1pictureBox1.Location = new System.Drawing.Point(20, 20);
			CT1pictureBox1.Size = new System.Drawing.Size(220, 1);
			// 
			// label1
			// 
			CT1label1.Location = new System.Drawing.Point(28, 72);
			CT1label1.Size = new System.Drawing.Size(52, 16);
			CT1label1.Text = "Amount";
			// 
			// textBox1
			// 
			CT1tbMontant.Location = new System.Drawing.Point(88, 72);
			CT1tbMontant.Size = new System.Drawing.Size(144, 20);
			CT1tbMontant.Text = "";
			CT1tbMontant.GotFocus += new System.EventHandler(this.AllTextBox_GotFocus);
			// Transfer amounts get the same key filter as expense amounts.
			CT1tbMontant.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMontant_KeyPress);
			// 
			// label2
			// 
			CT1label2.Location = new System.Drawing.Point(28, 24);
			CT1label2.Size = new System.Drawing.Size(52, 16);
			CT1label2.Text = "Date";
			// 
			// textBox2
			// 
			CT1tbDate.Location = new System.Drawing.Point(88, 24);
			CT1tbDate.Size = new System.Drawing.Size(144, 20);
			CT1tbDate.Text = "";
			// 
			// label4
			// 
			CT1label4.Location = new System.Drawing.Point(28, 48);
			CT1label4.Size = new System.Drawing.Size(60, 16);
			CT1label4.Text = "Comment";
			// 
			// textBox3
			// 
			CT1tbLibelle.Location = new System.Drawing.Point(88, 48);
			CT1tbLibelle.Size = new System.Drawing.Size(144, 20);
			CT1tbLibelle.Text = "";
			CT1tbLibelle.GotFocus += new System.EventHandler(this.AllTextBox_GotFocus);
			// 
			// label3
			// 
			CT1label3.Location = new System.Drawing.Point(28, 96);
			CT1label3.Size = new System.Drawing.Size(40, 16);
			CT1label3.Text = "From :";
			// 
			// comboBox1
			// 
			CT1cbDe.Location = new System.Drawing.Point(28, 112);
			CT1cbDe.Size = new System.Drawing.Size(204, 21);
			// Each combo box's handler checks against the other box and undoes a choice that would
			// make them equal.
			CT1cbDe.SelectedIndexChanged += new System.EventHandler(this.cbDe_SelectedIndexChanged);
			// 
			// label5
			// 
			CT1label5.Location = new System.Drawing.Point(28, 136);
			CT1label5.Size = new System.Drawing.Size(40, 16);
			CT1label5.Text = "For :";
			// 
			// comboBox2
			// 
			CT1cbA.Location = new System.Drawing.Point(28, 152);
			CT1cbA.Size = new System.Drawing.Size(204, 21);
			CT1cbA.SelectedIndexChanged += new System.EventHandler(this.cbA_SelectedIndexChanged);
			// 
			// panelCompteT1
			// 
			panelCompteT1.Size = new System.Drawing.Size(240, 270);
			panelCompteT1.Controls.Add(CT1pbBanniereT);
			panelCompteT1.Controls.Add(CT1label6);
			panelCompteT1.Controls.Add(CT1pictureBox1);
			panelCompteT1.Controls.Add(CT1label1);
			panelCompteT1.Controls.Add(CT1tbMontant);
			panelCompteT1.Controls.Add(CT1label2);
			panelCompteT1.Controls.Add(CT1tbDate);
			panelCompteT1.Controls.Add(CT1label4);
			panelCompteT1.Controls.Add(CT1tbLibelle);
			panelCompteT1.Controls.Add(CT1label3);
			panelCompteT1.Controls.Add(CT1cbDe);
			panelCompteT1.Controls.Add(CT1label5);
			panelCompteT1.Controls.Add(CT1cbA);
			panelCompteT1.Visible = false;
			// Replace T1tb_date by a picker
			this.CT1m_picker.Location = CT1tbDate.Location;
			this.CT1m_picker.Size = CT1tbDate.Size;
			this.CT1m_picker.Format = DateTimePickerControl.DateTimePickerFormat.Short;
			CT1tbDate.Parent.Controls.Add(CT1m_picker);
			CT1tbDate.Parent.Controls.Remove(CT1tbDate);
			// Done!
			this.Controls.Add(panelCompteT1);
		}

		// Panel12: Participant (name and default coef)
		private void Create_panelCompteP1(ResourceManager resources)
		{
			// Participant editor: title, name box and default coefficient.
			panelCompteP1 = new System.Windows.Forms.Panel();
			CP1pbBanniereP = new System.Windows.Forms.PictureBox();
			CP1lb = new System.Windows.Forms.Label();
			CP1pictureBox1 = new System.Windows.Forms.PictureBox();
			CP1tb = new System.Windows.Forms.TextBox();
			CP1label1 = new System.Windows.Forms.Label();
			CP1nud = new System.Windows.Forms.NumericUpDown();
			// 
			// bannierP
			// 
			CP1pbBanniereP.Image = ((System.Drawing.Image)(resources.GetObject("banniereP.Image")));
			CP1pbBanniereP.Location = new System.Drawing.Point(0, 0);
			CP1pbBanniereP.Size = new System.Drawing.Size(20, 268);
			// 
			// label1
			// 
			CP1lb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			CP1lb.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			CP1lb.Location = new System.Drawing.Point(28, 2);
			CP1lb.Size = new System.Drawing.Size(188, 16);
			CP1lb.Text = "<label1>";
			// 
			// pictureBox1
			// 
			CP1pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			CP1pictureBox1.Location = new System.Drawing.Point(20, 20);
			CP1pictureBox1.Size = new System.Drawing.Size(220, 1);
			// 
			// textBox2
			// 
			CP1tb.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			CP1tb.Location = new System.Drawing.Point(28, 48);
			CP1tb.Size = new System.Drawing.Size(204, 23);
			CP1tb.Text = "<textBox1>";
			CP1tb.GotFocus += new System.EventHandler(this.AllTextBox_GotFocus);
			// 
			// label2
			// 
			CP1label1.Location = new System.Drawing.Point(28, 88);
			CP1label1.Size = new System.Drawing.Size(104, 16);
			CP1label1.Text = "Default coef:";
			// 
			// numericUpDown1
			// 
			CP1nud.Location = new System.Drawing.Point(148, 88);
			// Decimal built from four zero ints, that is 0; Value below is built from {1,0,0,0},
			// that is 1.
			CP1nud.Minimum = new System.Decimal(new int[] {
															  0,
															  0,
															  0,
															  0});
			CP1nud.Size = new System.Drawing.Size(84, 20);
			CP1nud.Value = new System.Decimal(new int[] {
															1,
															0,
															0,
															0});
			// 
			// panelCompteP1
			// 
			panelCompteP1.Size = new System.Drawing.Size(240, 270);
			panelCompteP1.Controls.Add(CP1pbBanniereP);
			panelCompteP1.Controls.Add(CP1lb);
			panelCompteP1.Controls.Add(CP1pictureBox1);
			panelCompteP1.Controls.Add(CP1tb);
			panelCompteP1.Controls.Add(CP1label1);
			panelCompteP1.Controls.Add(CP1nud);
			panelCompteP1.Visible = false;
			this.Controls.Add(panelCompteP1);
		}

		// Panel12: Bilan (affichage des comptes)
		private void Create_panelBilan(ResourceManager resources)
		{
			// Report page: banner, "Report of:" title, account name and the report box.
			panelBilan = new System.Windows.Forms.Panel();
			BpbBanniere = new System.Windows.Forms.PictureBox();
			Blabel1 = new System.Windows.Forms.Label();
			BlblCompte = new System.Windows.Forms.Label();
			Btb = new System.Windows.Forms.TextBox();
			// 
			// pictureBoxB1
			// 
			BpbBanniere.Image = ((System.Drawing.Image)(resources.GetObject("banniereP.Image")));
			BpbBanniere.Location = new System.Drawing.Point(0, 0);
			BpbBanniere.Size = new System.Drawing.Size(20, 270);
			// 
			// labelB1
			// 
			Blabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			Blabel1.ForeColor = System.Drawing.SystemColors.Highlight;
			Blabel1.Location = new System.Drawing.Point(28, 2);
			Blabel1.Size = new System.Drawing.Size(56, 16);
			Blabel1.Text = "Report of:";
			// 
			// labelB2
			// 
			BlblCompte.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
			BlblCompte.Location = new System.Drawing.Point(84, 2);
			BlblCompte.Size = new System.Drawing.Size(150, 16);
			BlblCompte.Text = "<compte>";
			// 
			// textBoxBillan
			// 
			Btb.Location = new System.Drawing.Point(20, 24);
			Btb.Size = new System.Drawing.Size(220, 240);
			Btb.Multiline = true;
			// Courier New is fixed width, so every character of the report takes the same room.
			Btb.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			// 
			// panelBilan
			// 
			panelBilan.Size = new System.Drawing.Size(240, 270);
			panelBilan.Controls.Add(BpbBanniere);
			panelBilan.Controls.Add(Blabel1);
			panelBilan.Controls.Add(BlblCompte);
			panelBilan.Controls.Add(Btb);
			panelBilan.Visible = false;
			this.Controls.Add(panelBilan);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Méthode requise pour la création du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmComptes));
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.ip = new Microsoft.WindowsCE.Forms.InputPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pbGeneralS = new System.Windows.Forms.PictureBox();
			this.pbParticipantsS = new System.Windows.Forms.PictureBox();
			this.pbDepensesS = new System.Windows.Forms.PictureBox();
			this.pbTransfertsS = new System.Windows.Forms.PictureBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			this.pictureBox10 = new System.Windows.Forms.PictureBox();
			this.banniere = new System.Windows.Forms.PictureBox();
			this.tb = new System.Windows.Forms.ToolBar();
			this.tbbAnnuler = new System.Windows.Forms.ToolBarButton();
			this.il = new System.Windows.Forms.ImageList();
			this.banniereP = new System.Windows.Forms.PictureBox();
			this.banniereD = new System.Windows.Forms.PictureBox();
			this.banniereT = new System.Windows.Forms.PictureBox();
			this.banniereG = new System.Windows.Forms.PictureBox();
			this.Controls.Add(this.banniereG);
			this.Controls.Add(this.banniereT);
			this.Controls.Add(this.banniereD);
			this.Controls.Add(this.banniereP);
			this.Controls.Add(this.banniere);
			this.Controls.Add(this.pictureBox10);
			this.Controls.Add(this.pictureBox9);
			this.Controls.Add(this.pictureBox8);
			this.Controls.Add(this.pictureBox7);
			this.Controls.Add(this.pictureBox6);
			this.Controls.Add(this.pbTransfertsS);
			this.Controls.Add(this.pbDepensesS);
			this.Controls.Add(this.pbParticipantsS);
			this.Controls.Add(this.pbGeneralS);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.tb);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Text = "NosComptes";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmComptes_Closing);
			this.Load += new System.EventHandler(this.frmComptes_Load);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "New";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 24);
			this.pictureBox1.Size = new System.Drawing.Size(240, 1);
			this.pictureBox1.Visible = false;
			// 
			// pbGeneralS
			// 
			this.pbGeneralS.Image = ((System.Drawing.Image)(resources.GetObject("pbGeneralS.Image")));
			this.pbGeneralS.Location = new System.Drawing.Point(144, 32);
			this.pbGeneralS.Size = new System.Drawing.Size(20, 67);
			this.pbGeneralS.Visible = false;
			// 
			// pbParticipantsS
			// 
			this.pbParticipantsS.Image = ((System.Drawing.Image)(resources.GetObject("pbParticipantsS.Image")));
			this.pbParticipantsS.Location = new System.Drawing.Point(168, 32);
			this.pbParticipantsS.Size = new System.Drawing.Size(20, 67);
			this.pbParticipantsS.Visible = false;
			// 
			// pbDepensesS
			// 
			this.pbDepensesS.Image = ((System.Drawing.Image)(resources.GetObject("pbDepensesS.Image")));
			this.pbDepensesS.Location = new System.Drawing.Point(192, 32);
			this.pbDepensesS.Size = new System.Drawing.Size(20, 67);
			this.pbDepensesS.Visible = false;
			// 
			// pbTransfertsS
			// 
			this.pbTransfertsS.Image = ((System.Drawing.Image)(resources.GetObject("pbTransfertsS.Image")));
			this.pbTransfertsS.Location = new System.Drawing.Point(216, 32);
			this.pbTransfertsS.Size = new System.Drawing.Size(20, 67);
			this.pbTransfertsS.Visible = false;
			// 
			// pictureBox6
			// 
			this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
			this.pictureBox6.Location = new System.Drawing.Point(8, 224);
			this.pictureBox6.Size = new System.Drawing.Size(224, 1);
			this.pictureBox6.Visible = false;
			// 
			// pictureBox7
			// 
			this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
			this.pictureBox7.Location = new System.Drawing.Point(168, 104);
			this.pictureBox7.Size = new System.Drawing.Size(20, 67);
			this.pictureBox7.Visible = false;
			// 
			// pictureBox8
			// 
			this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
			this.pictureBox8.Location = new System.Drawing.Point(192, 104);
			this.pictureBox8.Size = new System.Drawing.Size(20, 67);
			this.pictureBox8.Visible = false;
			// 
			// pictureBox9
			// 
			this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
			this.pictureBox9.Location = new System.Drawing.Point(216, 104);
			this.pictureBox9.Size = new System.Drawing.Size(20, 67);
			this.pictureBox9.Visible = false;
			// 
			// pictureBox10
			// 
			this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
			this.pictureBox10.Location = new System.Drawing.Point(144, 104);
			this.pictureBox10.Size = new System.Drawing.Size(20, 67);
			this.pictureBox10.Visible = false;
			// 
			// banniere
			// 
			this.banniere.Image = ((System.Drawing.Image)(resources.GetObject("banniere.Image")));
			this.banniere.Size = new System.Drawing.Size(20, 270);
			// 
			// tb
			// 
			this.il.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.il.ImageSize = new System.Drawing.Size(16, 16);
			this.tb.Buttons.Add(this.tbbAnnuler);
			this.tb.ImageList = il;
			this.tb.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tb_ButtonClick);
			// On the device the toolbar sits in the bottom bar, under the 240x270 pages.
			this.tb.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ClientSize = new System.Drawing.Size(240, 270 + this.tb.Height);
			// 
			// tbbAnnuler
			// 
			this.tbbAnnuler.ImageIndex = 0;
			this.tbbAnnuler.Visible = false;
			// 
			// banniereP
			// 
			this.banniereP.Image = ((System.Drawing.Image)(resources.GetObject("banniereP.Image")));
			this.banniereP.Location = new System.Drawing.Point(24, 0);
			this.banniereP.Size = new System.Drawing.Size(20, 268);
			// 
			// banniereD
			// 
			this.banniereD.Image = ((System.Drawing.Image)(resources.GetObject("banniereD.Image")));
			this.banniereD.Location = new System.Drawing.Point(48, 0);
			this.banniereD.Size = new System.Drawing.Size(20, 268);
			// 
			// banniereT
			// 
			this.banniereT.Image = ((System.Drawing.Image)(resources.GetObject("banniereT.Image")));
			this.banniereT.Location = new System.Drawing.Point(80, 0);
			this.banniereT.Size = new System.Drawing.Size(20, 268);
			// 
			// banniereG
			// 
			this.banniereG.Image = ((System.Drawing.Image)(resources.GetObject("banniereG.Image")));
			this.banniereG.Location = new System.Drawing.Point(104, 0);
			this.banniereG.Size = new System.Drawing.Size(20, 268);
		}

		/// <summary>
		/// Point d'entrée principal de l'application.
		/// </summary>
		static void Main()
		{
			// The constructor builds every panel and MyAppli before the message loop starts; Load
			// then shows the first page.
			Application.Run(new frmComptes());
		}
		#endregion

		/// <summary>
		/// Shared by every text box wired to GotFocus: enabling the input panel brings the soft
		/// keyboard up. Nothing in this form disables it again; ip is public.
		/// </summary>
		private void AllTextBox_GotFocus(object sender, System.EventArgs e)
		{
			this.ip.Enabled = true;
		}
		#region frmComptes

		// Load
		private void frmComptes_Load(object sender, System.EventArgs e)
		{
			// The first visible page is chosen by MyAppli once the form has loaded.
			MyAppli.requestPageFirst();
		}

		// Closing
		private void frmComptes_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The close is cancelled whenever MyAppli.onFrmClosing returns false, or when an amount
			// box holds no number (an emptied box, or a lone separator).
			try
			{
				if (!MyAppli.onFrmClosing())
					e.Cancel = true;
			}
			catch (FormatException)
			{
				// The cursor is set back to the default before the message, in case a wait cursor
				// was left on when the exception broke out.
				Cursor.Current = Cursors.Default;
				MessageBox.Show(AmountNotANumber);
				e.Cancel = true;
			}
		}
		#endregion

		#region C
		/// <summary>
		/// Rename and Delete only forward; which account they act on is decided by MyAppli.
		/// </summary>
		private void LCmir_Click(object sender, System.EventArgs e)
		{
			MyAppli.onRenommerC_Click();
		}

		private void LCmis_Click(object sender, System.EventArgs e)
		{
			MyAppli.onSupprimerC_Click();
		}

		private void lstComptes_ItemActivate(object sender, System.EventArgs e)
		{
			// Sequence on the accounts list: MouseDown with the right button sets the flag, the
			// ItemActivate that follows is ignored, and MouseUp clears it. A left tap sets the
			// flag to false, so the account opens.
			if (!rightClickC)
				MyAppli.onEditerC_Click();
		}

		private void lstComptes_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Set on every press, not only right ones, so a left press after a right one always
			// opens the account.
			rightClickC = e.Button == MouseButtons.Right;
		}

		private void lstComptes_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			rightClickC = false;
		}

		/// <summary>
		/// "New" menu entry: creating the account, including the name prompt, is left to
		/// MyAppli.onNewC_Click.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			MyAppli.onNewC_Click();
		}
		#endregion

		#region C1
		private void CGbtnBilan_Click(object sender, System.EventArgs e)
		{
			MyAppli.onBilanC_Click();
		}

		private void CGpbParticipants_Click(object sender, System.EventArgs e)
		{
			// Saving first keeps an edited description from being lost when the General page is
			// left; the other pages' tab handlers do not save, as they have no description.
			MyAppli.saveDescriptionIfNeeded();
			MyAppli.requestPageParticipants();
		}

		private void CGpbDepenses_Click(object sender, System.EventArgs e)
		{
			MyAppli.saveDescriptionIfNeeded();
			MyAppli.requestPageDepenses();
		}

		private void CGpbTransferts_Click(object sender, System.EventArgs e)
		{
			MyAppli.saveDescriptionIfNeeded();
			MyAppli.requestPageTransferts();
		}
		#endregion

		#region P
		/// <summary>
		/// Tabs on the participant page only ask MyAppli for the requested page.
		/// </summary>
		private void CPpbGeneral_Click(object sender, System.EventArgs e)
		{
			MyAppli.requestPageGeneral();
		}

		private void CPpbDepenses_Click(object sender, System.EventArgs e)
		{
			MyAppli.requestPageDepenses();
		}

		private void CPpbTransferts_Click(object sender, System.EventArgs e)
		{
			MyAppli.requestPageTransferts();
		}

		private void CPlvP_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Zero selected rows disables both buttons; any selection enables both, so they never
			// act without a row.
			if (this.CPlvP.SelectedIndices.Count == 0)
			{
				// Aucune sélection => modifier/supprimer désactivés
				this.CPbtnModifierP.Enabled = false;
				this.CPbtnSupprimerP.Enabled = false;
			}
			else
			{
				// Supprimer/Modifier activés
				this.CPbtnModifierP.Enabled = true;
				this.CPbtnSupprimerP.Enabled = true;
			}
		}

		private void btnAjouterP_Click(object sender, System.EventArgs e)
		{
			MyAppli.onBtnAjouterPClick();
		}

		private void btnModifierP_Click(object sender, System.EventArgs e)
		{
			MyAppli.onBtnModifierPClick();
		}

		private void btnSupprimerP_Click(object sender, System.EventArgs e)
		{
			MyAppli.onBtnSupprimerPClick();
		}
		#endregion

		#region D
		private void CDpbGeneral_Click(object sender, System.EventArgs e)
		{
			MyAppli.requestPageGeneral();
		}

		private void CDpbParticipants_Click(object sender, System.EventArgs e)
		{
			MyAppli.requestPageParticipants();
		}

		private void CDpbTransferts_Click(object sender, System.EventArgs e)
		{
			MyAppli.requestPageTransferts();
		}

		/// <summary>
		/// Same rule as the participant list: Modify and Delete are enabled only while a row is
		/// selected.
		/// </summary>
		private void CDlvD_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.CDlvD.SelectedIndices.Count == 0)
			{
				// Aucune sélection => modifier/supprimer désactivés
				this.CDbtnModifierD.Enabled = false;
				this.CDbtnSupprimerD.Enabled = false;
			}
			else
			{
				// Supprimer/Modifier activés
				this.CDbtnModifierD.Enabled = true;
				this.CDbtnSupprimerD.Enabled = true;
			}
		}

		private void btnAjouterD_Click(object sender, System.EventArgs e)
		{
			MyAppli.onBtnAjouterDClick();
		}

		private void btnModifierD_Click(object sender, System.EventArgs e)
		{
			MyAppli.onBtnModifierDClick();
		}

		private void btnSupprimerD_Click(object sender, System.EventArgs e)
		{
			MyAppli.onBtnSupprimerDClick();
		}

		/// <summary>
		/// The step arrows only forward; checks made on the way between steps belong to MyAppli.
		/// </summary>
		private void btn_1goto2_Click(object sender, System.EventArgs e)
		{
			MyAppli.GoToDepense2();
		}

		private void btn_2goto1_Click(object sender, System.EventArgs e)
		{
			MyAppli.BackToDepense1();
		}

		private void btn_2goto3_Click(object sender, System.EventArgs e)
		{
			MyAppli.GoToDepense3();
		}

		private void btn_3goto2_Click(object sender, System.EventArgs e)
		{
			MyAppli.BackToDepense2();
		}
		#endregion

		#region T
		private void CTpbGeneral_Click(object sender, System.EventArgs e)
		{
			MyAppli.requestPageGeneral();
		}

		private void CTpbParticipants_Click(object sender, System.EventArgs e)
		{
			MyAppli.requestPageParticipants();
		}

		private void CTpbDepenses_Click(object sender, System.EventArgs e)
		{
			MyAppli.requestPageDepenses();
		}

		/// <summary>
		/// Transfer buttons are enabled or disabled by MyAppli, not here.
		/// </summary>
		private void CTlvT_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			MyAppli.onLstTransfertsSelected();
		}

		private void btnAjouterT_Click(object sender, System.EventArgs e)
		{
			MyAppli.onBtnAjouterTClick();
		}

		private void btnModifierT_Click(object sender, System.EventArgs e)
		{
			MyAppli.onBtnModifierTClick();
		}

		private void btnSupprimerT_Click(object sender, System.EventArgs e)
		{
			MyAppli.onBtnSupprimerTClick();
		}

		private void tbMontant_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs kpe)
		{
			// Handled set to true drops the character. With a comma separator (44): '5' (53)
			// passes, 'a' (97) and '-' (45) are dropped, backspace (8) passes, and a comma passes
			// only while the box has none, so "3,5" cannot become "3,5,". A point is dropped in
			// that culture, since it is neither a digit nor the separator.
			int keyValue = kpe.KeyChar;
			// Touche accpetée : 0-9 (48-57) et backspace (0x08)
			if ((keyValue < 48 || keyValue > 57) && keyValue!=0x08 && keyValue!=ids)
				kpe.Handled = true;
			// Séparateur déc: uniquement si pas déjà saisi
			else if (keyValue==ids) 
				kpe.Handled = (((System.Windows.Forms.Control)sender).Text.IndexOf(sep_ds) > -1);
		}

		private void cbDe_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rule kept: From and For never hold the same participant. Example: For holds index 2
			// and From was 0; picking 2 in From sets it back to 0. Setting SelectedIndex raises
			// this handler again with 0, which differs from For and is saved again. If From was
			// still empty (-1), it goes back to empty.
			int indice = this.CT1cbDe.SelectedIndex;
			// Two empty boxes (-1) are no clash.
			if (indice >= 0 && indice==this.CT1cbA.SelectedIndex)
				this.CT1cbDe.SelectedIndex = this.oldindice_de;
			else this.oldindice_de = indice;
		}

		private void cbA_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Same rule as cbDe seen from the For box. Code that sets both boxes to the same index
			// will see the second box fall back to its last accepted index.
			int indice = this.CT1cbA.SelectedIndex;
			// Two empty boxes (-1) are no clash.
			if (indice >= 0 && indice==this.CT1cbDe.SelectedIndex)
				this.CT1cbA.SelectedIndex = this.oldindice_a;
			else this.oldindice_a = indice;
		}
		#endregion

		#region D1-2
		private void CD1_2_rbPart_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking one box unchecks the other, whose own handler then sets this one to the
			// value it already has, so no further event follows. As a result
			// MyAppli.CD1_2_updateDisplay runs twice for one click.
			CD1_2_rbValeur.Checked = !CD1_2_rbPart.Checked;
			MyAppli.CD1_2_updateDisplay();

		}

		private void CD1_3_rbPart_CheckedChanged(object sender, System.EventArgs e)
		{
			// Step three version of the same pairing, redrawn through MyAppli.CD1_3_updateDisplay.
			CD1_3_rbValeur.Checked = !CD1_3_rbPart.Checked;
			MyAppli.CD1_3_updateDisplay();
		}

		private void CD1_2_rbValeur_CheckedChanged(object sender, System.EventArgs e)
		{
			CD1_2_rbPart.Checked = !CD1_2_rbValeur.Checked;
			MyAppli.CD1_2_updateDisplay();
		}

		private void CD1_3_rbValeur_CheckedChanged(object sender, System.EventArgs e)
		{
			CD1_3_rbPart.Checked = !CD1_3_rbValeur.Checked;
			MyAppli.CD1_3_updateDisplay();
		}

		private void CD1_2_btnR1_Click(object sender, System.EventArgs e)
		{
			try { CD1_2_tb1.Text = MyConvert.ToFrmString(Convert.ToDouble(CD1_1_tbPrix.Text) - MyAppli.CD1_2_AdditionneSaufCourant(0)); }
			catch (FormatException) { MessageBox.Show(AmountNotANumber); }
		}

		private void CD1_2_btnR2_Click(object sender, System.EventArgs e)
		{
			// Same remainder for the second row, index 1.
			try { CD1_2_tb2.Text = MyConvert.ToFrmString(Convert.ToDouble(CD1_1_tbPrix.Text) - MyAppli.CD1_2_AdditionneSaufCourant(1)); }
			catch (FormatException) { MessageBox.Show(AmountNotANumber); }
		}

		private void CD1_2_btnR3_Click(object sender, System.EventArgs e)
		{
			// Same remainder for the third row, index 2.
			try { CD1_2_tb3.Text = MyConvert.ToFrmString(Convert.ToDouble(CD1_1_tbPrix.Text) - MyAppli.CD1_2_AdditionneSaufCourant(2)); }
			catch (FormatException) { MessageBox.Show(AmountNotANumber); }
		}

		private void CD1_3_btnR1_Click(object sender, System.EventArgs e)
		{
			// Step three version: the same total from step one minus
			// MyAppli.CD1_3_AdditionneSaufCourant for the first row.
			try { CD1_3_tb1.Text = MyConvert.ToFrmString(Convert.ToDouble(CD1_1_tbPrix.Text) - MyAppli.CD1_3_AdditionneSaufCourant(0)); }
			catch (FormatException) { MessageBox.Show(AmountNotANumber); }
		}
		private void CD1_3_btnR2_Click(object sender, System.EventArgs e)
		{
			try { CD1_3_tb2.Text = MyConvert.ToFrmString(Convert.ToDouble(CD1_1_tbPrix.Text) - MyAppli.CD1_3_AdditionneSaufCourant(1)); }
			catch (FormatException) { MessageBox.Show(AmountNotANumber); }
		}
		private void CD1_3_btnR3_Click(object sender, System.EventArgs e)
		{
			try { CD1_3_tb3.Text = MyConvert.ToFrmString(Convert.ToDouble(CD1_1_tbPrix.Text) - MyAppli.CD1_3_AdditionneSaufCourant(2)); }
			catch (FormatException) { MessageBox.Show(AmountNotANumber); }
		}

		private void tb_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// The toolbar has one button, so index 0 is always tbbAnnuler; any other index does
			// nothing.
			int Index = this.tb.Buttons.IndexOf(e.Button);
			if (Index==0)
				MyAppli.tbbAnnuler_Click();
		}
		#endregion

		/// <summary>
		/// KeyPress comes before the character reaches the box, so at this moment the description
		/// text does not yet hold the key being typed; the handler is public, unlike the others.
		/// </summary>
		public void tbDescription_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs kpe)
		{
			MyAppli.tbDescription_KeyPress();
		}
	}
}
