using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Net.Configuration;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using TransClient.Properties;
using TransClient.TransWebservice;

namespace TransClient.UI
{
	public class FormInfo : Form
	{
		/// <summary>
		/// Null when the configuration has no system.net group of type NetSectionGroup; the
		/// handlers check for that case.
		/// </summary>
		private DefaultProxySection _defaultProxy;
		private Configuration _config;
		/// <summary>
		/// Set by the checkbox's Click handler and cleared after each save; CheckedChanged does
		/// nothing while it is false.
		/// </summary>
		private bool _isUserClick;

		private IContainer components;
		private Label lbl_name;
		private Label lbl_description;
		private Label lbl_version;
		private Label lbl_component;
		private ListView listView_components;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Button btn_ok;
		private Button btn_info;
		private Label lbl_copyright;
		private LinkLabel link_eltevo;
		private LinkLabel link_ws;
		private SuperTooltip superTooltip1;
		private PictureBox pictureBox1;
		private GroupBox groupBox1;
		private SuperTooltip superTooltip2;
		private LinkLabel iconCreditsLinks;
		private Label label1;
		private CheckBoxX useDefaultProxy;

		public FormInfo()
		{
			InitializeComponent();

			// ConfigurationUserLevel.None opens the executable's own .config file, and the later
			// Save writes back to that same file.
			_config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			// The section group is read by its name: Mono does not implement NetSectionGroup.GetSectionGroup.
			_defaultProxy = (_config.GetSectionGroup("system.net") as NetSectionGroup)?.DefaultProxy;
			useDefaultProxy.Checked = IsDefaultProxySet();
		}

		private void FormInfo_Load(object sender, EventArgs e)
		{
			// Both attributes must be declared on the assembly, since their properties are read
			// without a null check.
			AssemblyCopyrightAttribute copyRight =
				(AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(
					Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));

			AssemblyDescriptionAttribute assemblyDescription =
				(AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(
					Assembly.GetExecutingAssembly(), typeof(AssemblyDescriptionAttribute));

			lbl_description.Text = assemblyDescription.Description;

			Version v = Assembly.GetExecutingAssembly().GetName().Version;
			lbl_version.Text = string.Format("{0}.{1}.{2}.{3}", v.Major, v.Minor, v.Build, v.Revision);

			lbl_copyright.Text = copyRight.Copyright;
			lbl_name.Text = "trans.eltevo.net";

			// The client is created only to read its configured service Url.
			translkvnet service = new translkvnet();
			PrepareLinks(service.Url);

			//Auflistung der Assembly und der zugehörigen Version:

			AssemblyName[] anames = Assembly.GetExecutingAssembly().GetReferencedAssemblies();

			foreach (AssemblyName an in anames)
			{
				// Each row shows the assembly name in the first column and its referenced version
				// as a subitem in the second.
				listView_components.Items.Add(an.Name).SubItems.Add(an.Version.ToString());
			}
		}

		private bool IsDefaultProxySet()
		{
			// IsPresent is true only when defaultProxy is actually written in the file, not merely
			// filled with default values.
			return _defaultProxy != null && _defaultProxy.ElementInformation.IsPresent && _defaultProxy.Enabled;
		}

		private void PrepareLinks(string transUrl)
		{
			link_ws.Text = transUrl;
			// Links[0] is the label's default link; its LinkData is the string that LinkClicked
			// passes to Process.Start.
			link_ws.Links[0].LinkData = transUrl;

			link_eltevo.Text = "Musterverein Beispielland";
			link_eltevo.Links[0].LinkData = @"https://www.verein.example/";
			// Start and length index into iconCreditsLinks.Text and must follow any change to it.
			// For example, "  Icon Credits:" plus CRLF is 17 characters, and "Icons made by " adds
			// 14, so "Freepik" starts at 31 with length 7.
			iconCreditsLinks.Links.Add(31, 7, "https://www.flaticon.com/authors/freepik");
			// "Freepik" ends at 38, and "  and " adds 6, so "DinosoftLabs" starts at 44 with
			// length 12.
			iconCreditsLinks.Links.Add(44, 12, "https://www.flaticon.com/authors/dinosoftlabs");
			iconCreditsLinks.Links.Add(63, 16, "https://www.flaticon.com");
			iconCreditsLinks.Links.Add(97, 25, "http://creativecommons.org/licenses/by/3.0/");
		}

		private void btn_info_Click(object sender, EventArgs e)
		{
			// Starts the system information tool by its file name alone.
			Process.Start("MSInfo32.exe");
		}

		/// <summary>
		/// Every link must carry a string in LinkData, because it is cast and then started as a
		/// process.
		/// </summary>
		private void LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start((string)e.Link.LinkData);
		}

		private void useDefaultProxy_CheckedChanged(object sender, EventArgs e)
		{
			// Only a change that follows this control's Click is acted on. The constructor sets
			// Checked while _isUserClick is still false, so loading the current state neither
			// saves nor offers a restart.
			if(!_isUserClick)
			{
				return;
			}

			if(_defaultProxy != null)
			{
				// The proxy change is written to the executable's configuration file, which
				// _config was opened from in the constructor. If the section group was missing,
				// nothing changes, but Save still runs.
				_defaultProxy.Enabled = useDefaultProxy.Checked;
				// Enabled and UseDefaultCredentials always take the same value, both following the
				// checkbox.
				_defaultProxy.UseDefaultCredentials = useDefaultProxy.Checked;
			}

			// Save with no arguments writes back only the sections that were modified.
			_config.Save();
			// The flag is cleared before the restart prompt, so each later change again needs its
			// own click.
			ResetUserClickIdentifier();

			if(MessageBox.Show("Um die Proxy-Einstellungen zu aktivieren, muss trans.eltevo.net neugestartet werden.\nJetzt neustarten?",
				"Aktivieren der  Proxy-Einstellungen",
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				// Restarting makes the program read the saved proxy setting again when it starts.
				Application.Restart();
			}
		}

		private void ResetUserClickIdentifier()
		{
			_isUserClick = false;
		}

		private void useDefaultProxy_Click(object sender, EventArgs e)
		{
			// The flag stays set until the next CheckedChanged saves and clears it.
			_isUserClick = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The base call disposes the form and its child controls.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires the handlers: one LinkClicked method serves all three link
		/// labels, and btn_ok closes the dialog through its DialogResult.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbl_name = new Label();
			this.lbl_description = new Label();
			this.lbl_version = new Label();
			this.lbl_component = new Label();
			this.listView_components = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.btn_ok = new Button();
			this.btn_info = new Button();
			this.lbl_copyright = new Label();
			this.link_eltevo = new LinkLabel();
			this.link_ws = new LinkLabel();
			this.superTooltip1 = new SuperTooltip();
			this.pictureBox1 = new PictureBox();
			this.groupBox1 = new GroupBox();
			this.superTooltip2 = new SuperTooltip();
			this.iconCreditsLinks = new LinkLabel();
			this.label1 = new Label();
			this.useDefaultProxy = new CheckBoxX();
			((ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// lbl_name
			// 
			this.lbl_name.AutoSize = true;
			this.lbl_name.Location = new Point(9, 98);
			this.lbl_name.Name = "lbl_name";
			this.lbl_name.Size = new Size(47, 13);
			this.lbl_name.TabIndex = 1;
			this.lbl_name.Text = "<Name>";
			// 
			// lbl_description
			// 
			this.lbl_description.AutoSize = true;
			this.lbl_description.Location = new Point(9, 124);
			this.lbl_description.Name = "lbl_description";
			this.lbl_description.Size = new Size(70, 13);
			this.lbl_description.TabIndex = 2;
			this.lbl_description.Text = "<description>";
			// 
			// lbl_version
			// 
			this.lbl_version.AutoSize = true;
			this.lbl_version.Location = new Point(9, 148);
			this.lbl_version.Name = "lbl_version";
			this.lbl_version.Size = new Size(53, 13);
			this.lbl_version.TabIndex = 3;
			this.lbl_version.Text = "<version>";
			// 
			// lbl_component
			// 
			this.lbl_component.AutoSize = true;
			this.lbl_component.Location = new Point(12, 177);
			this.lbl_component.Name = "lbl_component";
			this.lbl_component.Size = new Size(133, 13);
			this.lbl_component.TabIndex = 4;
			this.lbl_component.Text = "Verwendete Komponenten";
			// 
			// listView_components
			// 
			this.listView_components.Columns.AddRange(new ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2});
			this.listView_components.FullRowSelect = true;
			this.listView_components.GridLines = true;
			this.listView_components.HideSelection = false;
			this.listView_components.Location = new Point(12, 193);
			this.listView_components.Name = "listView_components";
			this.listView_components.Size = new Size(350, 143);
			this.listView_components.TabIndex = 5;
			this.listView_components.UseCompatibleStateImageBehavior = false;
			this.listView_components.View = View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 169;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Version";
			this.columnHeader2.Width = 146;
			// 
			// btn_ok
			// 
			this.btn_ok.DialogResult = DialogResult.Cancel;
			this.btn_ok.Location = new Point(274, 342);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.Size = new Size(88, 23);
			this.btn_ok.TabIndex = 6;
			this.btn_ok.Text = "OK";
			this.btn_ok.UseVisualStyleBackColor = true;
			// 
			// btn_info
			// 
			this.btn_info.Location = new Point(274, 371);
			this.btn_info.Name = "btn_info";
			this.btn_info.Size = new Size(88, 23);
			this.btn_info.TabIndex = 7;
			this.btn_info.Text = "System Info...";
			this.btn_info.UseVisualStyleBackColor = true;
			this.btn_info.Click += new EventHandler(this.btn_info_Click);
			// 
			// lbl_copyright
			// 
			this.lbl_copyright.AutoSize = true;
			this.lbl_copyright.Dock = DockStyle.Bottom;
			this.lbl_copyright.Location = new Point(0, 518);
			this.lbl_copyright.Name = "lbl_copyright";
			this.lbl_copyright.Size = new Size(62, 13);
			this.lbl_copyright.TabIndex = 8;
			this.lbl_copyright.Text = "<copyright>";
			// 
			// link_eltevo
			// 
			this.link_eltevo.AutoSize = true;
			this.link_eltevo.Location = new Point(9, 384);
			this.link_eltevo.Name = "link_eltevo";
			this.link_eltevo.Size = new Size(33, 13);
			this.link_eltevo.TabIndex = 9;
			this.link_eltevo.TabStop = true;
			this.link_eltevo.Text = "<eltevo>";
			this.link_eltevo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkClicked);
			// 
			// link_ws
			// 
			this.link_ws.AutoSize = true;
			this.link_ws.Location = new Point(9, 425);
			this.link_ws.Name = "link_ws";
			this.link_ws.Size = new Size(32, 13);
			this.link_ws.TabIndex = 10;
			this.link_ws.TabStop = true;
			this.link_ws.Text = "<ws>";
			this.link_ws.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkClicked);
			// 
			// superTooltip1
			// 
			this.superTooltip1.DefaultFont = new Font("Tahoma", 8.25F);
			this.superTooltip1.DefaultTooltipSettings = new SuperTooltipInfo("", "", "", null, null, eTooltipColor.Gray);
			this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.superTooltip1.MinimumTooltipSize = new Size(150, 50);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = Color.White;
			this.pictureBox1.Image = Resources.Bild_LKVnet_klein_grün;
			this.pictureBox1.Location = new Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Padding = new Padding(15);
			this.pictureBox1.Size = new Size(350, 65);
			this.pictureBox1.TabIndex = 11;
			this.pictureBox1.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new Point(12, 88);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(350, 2);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			// 
			// superTooltip2
			// 
			this.superTooltip2.DefaultTooltipSettings = new SuperTooltipInfo("", "", "", null, null, eTooltipColor.Gray);
			this.superTooltip2.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			// 
			// iconCreditsLinks
			// 
			this.iconCreditsLinks.AutoSize = true;
			this.iconCreditsLinks.LinkArea = new LinkArea(0, 0);
			this.iconCreditsLinks.Location = new Point(9, 454);
			this.iconCreditsLinks.Name = "iconCreditsLinks";
			this.iconCreditsLinks.Size = new Size(203, 52);
			this.iconCreditsLinks.TabIndex = 13;
			this.iconCreditsLinks.Text = "  Icon Credits:\r\nIcons made by Freepik  and DinosoftLabs\r\nfrom www.flaticon.com are licensed by\r\nCreative Commons BY 3.0";
			this.iconCreditsLinks.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkClicked);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(16, 409);
			this.label1.Name = "label1";
			this.label1.Size = new Size(92, 13);
			this.label1.TabIndex = 14;
			this.label1.Text = "Webservice-URL:";
			// 
			// useDefaultProxy
			// 
			this.useDefaultProxy.BackgroundStyle.CornerType = eCornerType.Square;
			this.useDefaultProxy.Location = new Point(12, 342);
			this.useDefaultProxy.Name = "useDefaultProxy";
			this.useDefaultProxy.Size = new Size(150, 23);
			this.useDefaultProxy.Style = eDotNetBarStyle.StyleManagerControlled;
			this.superTooltip1.SetSuperTooltip(this.useDefaultProxy, new SuperTooltipInfo("System-Proxy verwenden", "", "Mit Aktivierung dieser Funktion verwendet Trans den standardmäßig für dieses System konfigurierten Proxy-Server.", null, null, eTooltipColor.Gray));
			this.useDefaultProxy.TabIndex = 15;
			this.useDefaultProxy.Text = "System-Proxy verwenden";
			this.useDefaultProxy.CheckedChanged += new EventHandler(this.useDefaultProxy_CheckedChanged);
			this.useDefaultProxy.Click += new EventHandler(this.useDefaultProxy_Click);
			// 
			// FormInfo
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(364, 531);
			this.Controls.Add(this.useDefaultProxy);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.iconCreditsLinks);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.link_ws);
			this.Controls.Add(this.link_eltevo);
			this.Controls.Add(this.lbl_copyright);
			this.Controls.Add(this.btn_info);
			this.Controls.Add(this.btn_ok);
			this.Controls.Add(this.listView_components);
			this.Controls.Add(this.lbl_component);
			this.Controls.Add(this.lbl_version);
			this.Controls.Add(this.lbl_description);
			this.Controls.Add(this.lbl_name);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(380, 465);
			this.Name = "FormInfo";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "trans.eltevo.net";
			this.Load += new EventHandler(this.FormInfo_Load);
			((ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
