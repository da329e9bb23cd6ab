// Stands in for the maker's Common library, which cannot be had: the licence agreement and About
// dialogs that Form1 shows.
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Common
{
	/// <summary>
	/// Shows the agreement with Accept and Decline. Accept returns OK and is kept for this user
	/// under HKEY_CURRENT_USER\Software\company\product; Decline or closing returns Cancel.
	/// </summary>
	public class Eula : Form
	{
		static readonly string keyPath = @"HKEY_CURRENT_USER\Software\" + Application.CompanyName + @"\" + Application.ProductName;

		public Eula(string text)
		{
			Text = Application.ProductName + " - License agreement";
			ClientSize = new Size(520, 400);
			StartPosition = FormStartPosition.CenterScreen;
			TextBox textBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n") };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
			Button decline = new Button { Text = "Decline", DialogResult = DialogResult.Cancel };
			Button accept = new Button { Text = "Accept", DialogResult = DialogResult.OK };
			accept.Click += delegate { Registry.SetValue(keyPath, "EulaAccepted", 1); };
			buttons.Controls.Add(decline);
			buttons.Controls.Add(accept);
			Controls.Add(textBox);
			Controls.Add(buttons);
			AcceptButton = accept;
			CancelButton = decline;
			ActiveControl = accept;
		}

		public bool AlreadyAccepted
		{
			get { return Registry.GetValue(keyPath, "EulaAccepted", null) != null; }
		}
	}

	/// <summary>
	/// Shows the product, its version, the licence and the vendor's links.
	/// </summary>
	public class About : Form
	{
		public class Info
		{
			public string LicenseInfo;
			public string WebsiteLabel;
			public string WebsiteUrl;
			public string FacebookLabel;
			public string FacebookUrl;
			public string TwitterLabel;
			public string TwitterUrl;
			public string BuyLicenseLabel;
			public string BuyLicenseUrl;
		}

		FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };

		public About(Info info)
		{
			Text = "About " + Application.ProductName;
			ClientSize = new Size(320, 200);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			panel.Controls.Add(new Label { AutoSize = true, Text = Application.ProductName + " v" + Application.ProductVersion });
			panel.Controls.Add(new Label { AutoSize = true, Text = info.LicenseInfo });
			AddLink(info.WebsiteLabel, info.WebsiteUrl);
			AddLink(info.FacebookLabel, info.FacebookUrl);
			AddLink(info.TwitterLabel, info.TwitterUrl);
			AddLink(info.BuyLicenseLabel, info.BuyLicenseUrl);
			Controls.Add(panel);
		}

		void AddLink(string label, string url)
		{
			LinkLabel link = new LinkLabel { AutoSize = true, Text = label };
			link.LinkClicked += delegate { Process.Start(url); };
			panel.Controls.Add(link);
		}
	}
}
