/*
 * Drives the real Form1 against a local HTTP listener. The static constructor points Mono's
 * registry at a fresh temporary folder, starts the listener and makes it the default web proxy, so
 * each GET the program makes is answered from the served dictionary by URL path. Run answers modal
 * dialogs from a timer while an action runs and collects their texts. Start serves the current
 * version so that opening a form leaves at most the agreement to answer. The tests share served
 * and the registry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace WhyIGotInfected.Tests
{
	/// <summary>
	/// Form1's jobs on the real Form1 and stubs/ library: the vendor's files are served by a
	/// listener here, reached as the program reaches them, through the proxy.
	/// </summary>
	public class Form1Tests
	{
		const string VersionFile = "/softs/wigi/version.txt";
		const string PluginsFile = "/softs/wigi/plugins.txt";
		/// <summary>
		/// Path to body for the listener; tests change it between steps, so a missing path means a
		/// 404.
		/// </summary>
		static readonly ConcurrentDictionary<string, string> served = new ConcurrentDictionary<string, string>();
		static readonly string currentVersion = typeof(Form1).Assembly.GetName().Version.ToString();

		static Form1Tests()
		{
			// Mono keeps HKEY_LOCAL_MACHINE in this folder; it must be set before the registry is first read.
			string registry = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(registry);
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
			// Binding to port 0 lets the system pick a free port, which is released at once for
			// the HttpListener to take.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			HttpListener listener = new HttpListener();
			// The * host accepts a proxied request whatever host name its URL carries.
			listener.Prefixes.Add("http://*:" + port + "/");
			listener.Start();
			// A background thread, so the endless serve loop does not keep the test process alive.
			new Thread(Serve) { IsBackground = true }.Start(listener);
			// WebClient uses this default proxy, so requests for the vendor's URLs reach the
			// listener instead.
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
		}

		static void Serve(object listener)
		{
			while (true)
			{
				HttpListenerContext context = ((HttpListener)listener).GetContext();
				string body;
				// Only the path is looked up, so the vendor's host name never matters; an unknown
				// path leaves body null.
				served.TryGetValue(context.Request.Url.AbsolutePath, out body);
				// A 404 makes DownloadString throw a WebException, which HttpGetFile turns into an
				// empty string.
				if (body == null)
					context.Response.StatusCode = 404;
				else
				{
					byte[] bytes = Encoding.UTF8.GetBytes(body);
					context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				}
				// Closing ends the response so the client sees the whole body.
				context.Response.Close();
			}
		}

		static T Member<T>(Form1 form, string name)
		{
			// A field name not found makes GetField return null, and GetValue then throws.
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		static IEnumerable<Control> All(Control parent)
		{
			// Depth-first, each control before its children, so dialog texts come out in layout
			// order.
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
		}

		/// <summary>
		/// Runs action, answering the modal dialogs it opens: the agreement with the button named
		/// eulaButton, any other by closing it. Returns the others' caption and texts.
		/// </summary>
		static List<string> Run(Action action, string eulaButton)
		{
			List<string> seen = new List<string>();
			// A Windows Forms timer ticks on the UI thread's message loop, which keeps pumping
			// while the action sits in a ShowDialog call.
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
					// The agreement's buttons carry a DialogResult, so clicking one closes it;
					// Accept also writes the registry value.
					if (dialog is Common.Eula)
						All(dialog).OfType<Button>().First(b => b.Text == eulaButton).PerformClick();
					else if (dialog != null)
					{
						// The caption comes first, so callers can check a dialog with StartsWith.
						seen.Add(string.Join("\n", new[] { dialog.Text }.Concat(All(dialog).Select(c => c.Text))));
						dialog.Close();
					}
				};
				timer.Start();
				// Disposing the timer right after the action stops any further ticks.
				action();
			}
			return seen;
		}

		static Form1 Start()
		{
			// With the served version equal to the running one, the startup check finds nothing
			// newer and shows no box.
			served[VersionFile] = currentVersion;
			Form1 form = new Form1();
			Assert.Empty(Run(form.Show, "Accept"));
			return form;
		}

		[Fact]
		public void StartShowsTheMainWindow()
		{
			// Never shown, so no dialog has to be answered.
			using (Form1 form = new Form1())
			{
				Assert.Equal("WIGI v" + currentVersion + " Vendor", form.Text);
				Assert.Equal(new[] { "&File", "?" }, Member<MenuStrip>(form, "menuStrip1").Items.Cast<ToolStripItem>().Select(i => i.Text));
				Assert.Equal("Plugins", Member<TabPage>(form, "tabPagePlugins").Text);
				Assert.Equal(new[] { "Name", "Current", "Latest", "Outdated", "Link" }, Member<ListView>(form, "listViewPlugins").Columns.Cast<ColumnHeader>().Select(c => c.Text));
				Assert.Equal("Scan", Member<Button>(form, "buttonScanPlugins").Text);
			}
		}

		[Fact]
		public void AgreementClosesOnDeclineAndIsRememberedOnAccept()
		{
			// Under the test host, Application's company and product names are the stubs assembly's.
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\Stubs", false);
			served[VersionFile] = currentVersion;
			Form1 declined = new Form1();
			// Declining closes the main window, which disposes it because it was shown modelessly.
			Run(declined.Show, "Decline");
			Assert.True(declined.IsDisposed);
			Form1 accepted = new Form1();
			Run(accepted.Show, "Accept");
			Assert.True(accepted.Visible);
			accepted.Close();
			// Not asked again: Decline would close it.
			Form1 again = new Form1();
			Run(again.Show, "Decline");
			Assert.True(again.Visible);
			again.Close();
		}

		[Fact]
		public void StartupCheckSpeaksOnlyOfANewerVersion()
		{
			// With no version file the check reads an empty string, which fails to parse, and the
			// silent startup check says nothing.
			served.TryRemove(VersionFile, out _);
			Form1 form = new Form1();
			Assert.Empty(Run(form.Show, "Accept"));
			form.Close();
			served[VersionFile] = "99.0.0.0";
			form = new Form1();
			Assert.StartsWith("Update available", Run(form.Show, "Accept").Single());
			form.Close();
		}

		[Fact]
		public void MenuCheckSaysUpToDateOrFailed()
		{
			using (Form1 form = Start())
			{
				ToolStripMenuItem check = Member<ToolStripMenuItem>(form, "checkForUpdatesToolStripMenuItem");
				// The menu check is not silent, so an up-to-date result is shown too.
				Assert.StartsWith("Up to date", Run(check.PerformClick, "Accept").Single());
				served.TryRemove(VersionFile, out _);
				Assert.StartsWith("Update check failed", Run(check.PerformClick, "Accept").Single());
			}
		}

		[Fact]
		public void AboutShowsVersionLicenseAndLinks()
		{
			using (Form1 form = Start())
			{
				// Single asserts that the About box is the only dialog opened.
				string about = Run(Member<ToolStripMenuItem>(form, "aboutToolStripMenuItem").PerformClick, "Accept").Single();
				Assert.Contains(" v", about);
				foreach (string text in new[] { "License: FREE", "vendor.example", "Follow us on Facebook", "Follow us on Twitter", "Buy us a beer" })
					Assert.Contains(text, about);
			}
		}

		[Fact]
		public void ExitClosesTheProgram()
		{
			Form1 form = Start();
			Member<ToolStripMenuItem>(form, "exitToolStripMenuItem").PerformClick();
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void ScanListsEachProductFoundWithItsVerdict()
		{
			// Native Firefox at 46.0.1 is behind the listed 52.0, so its row is Yes and red.
			Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Mozilla\Mozilla Firefox", "", "46.0.1");
			// The 32-bit view, read through the Wow6432Node path, gives the separate Firefox (x86)
			// row.
			Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Mozilla\Mozilla Firefox", "", "52.0");
			// Present in the registry but absent from the list, so its row shows Error.
			Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer", "Version", "11.0.9600.18617");
			Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\JavaSoft\Java Runtime Environment", "Java8FamilyVersion", "1.8.0_121");
			// Stored with commas; the row is expected to show 24.0.0.221.
			Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Macromedia\FlashPlayerPlugin", "CurrentVersion", "24,0,0,221");
			// The line with no '=' and the one ending in '=' are skipped, else Firefox would lose
			// its version; a repeated key keeps its last value. No Internet Explorer key is listed.
			served[PluginsFile] = Environment.OSVersion.Platform + "=NONE\nno version here\nFirefox=52.0\nFirefox=\nJava=1.8.0_111\nJava=1.8.0_121\nAdobeFlash=24.0.0.221\n";
			using (Form1 form = Start())
			{
				Button scan = Member<Button>(form, "buttonScanPlugins");
				scan.PerformClick();
				var worker = Member<System.ComponentModel.BackgroundWorker>(form, "bwPlugins");
				DateTime deadline = DateTime.Now.AddSeconds(30);
				// The worker's Invoke calls block until the UI thread runs them, so messages are
				// pumped while waiting.
				while (worker.IsBusy && DateTime.Now < deadline)
					Application.DoEvents();
				// One more pass runs messages still queued when the worker stopped being busy.
				Application.DoEvents();
				// Each row becomes its first four columns, without the link, plus its foreground
				// colour name.
				string[] rows = Member<ListView>(form, "listViewPlugins").Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(s => s.Text)) + "|" + i.ForeColor.Name).ToArray();
				Assert.EndsWith("||No|Green", rows[0]);
				Assert.Equal(new[]
				{
					"Firefox|46.0.1|52.0|Yes|Red",
					"Firefox (x86)|52.0|52.0|No|Green",
					"Internet Explorer|11.0.9600.18617|Error|-|Black",
					"Java 8|1.8.0_121|1.8.0_121|No|Green",
					"Adobe Flash Plugin|24.0.0.221|24.0.0.221|No|Green",
				}, rows.Skip(1));
				Assert.True(scan.Enabled);
				// After a scan the button is enabled again and the progress bar is back at 0.
				Assert.Equal(0, Member<ProgressBar>(form, "progressBarPlugins").Value);
			}
		}

		[Fact]
		public void DoubleClickOpensTheRowsLink()
		{
			// A script stands in for the browser: the row's link is started as it is.
			string script = Path.GetTempFileName();
			// The script writes a marker file when run, which proves the link was started.
			File.WriteAllText(script, "#!/bin/sh\necho opened > " + script + ".opened\n");
			// Execute permission lets the script's path be started directly as a program.
			System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
			using (Form1 form = Start())
			{
				ListView list = Member<ListView>(form, "listViewPlugins");
				// Selected, so the double-click acts on this row.
				list.Items.Add(Form1.CreateLVItemPlugin(new StringDictionary(), "Test", "Test", "1.0", script)).Selected = true;
				// OnDoubleClick is protected, so it is invoked by reflection to raise DoubleClick
				// without a mouse.
				typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
			}
			DateTime deadline = DateTime.Now.AddSeconds(10);
			// The started process runs independently, so the marker is polled for up to 10
			// seconds.
			while (!File.Exists(script + ".opened") && DateTime.Now < deadline)
				Thread.Sleep(50);
			Assert.True(File.Exists(script + ".opened"));
		}

		/// <summary>
		/// Cases: no listed key gives Error; NONE gives No only when nothing is installed; a newer
		/// listed version gives Yes; 46.0.1 installed against 46.0 gives No; equal underscore
		/// builds give No and differing ones give Yes.
		/// </summary>
		[Theory]
		[InlineData(null, "1.0", "Error", "-", "Black")]
		[InlineData("NONE", "", "", "No", "Green")]
		[InlineData("NONE", "1.0", "", "Yes", "Red")]
		[InlineData("46.0.2", "46.0.1", "46.0.2", "Yes", "Red")]
		[InlineData("46.0", "46.0.1", "46.0", "No", "Green")]
		[InlineData("1.8.0_45", "1.8.0_45", "1.8.0_45", "No", "Green")]
		[InlineData("1.8.0_45", "1.8.0_51", "1.8.0_45", "Yes", "Red")]
		public void RowJudgesTheVersionAgainstTheList(string listed, string build, string latest, string outdated, string color)
		{
			StringDictionary sd = new StringDictionary();
			// A null listed value leaves the key out of the dictionary altogether.
			if (listed != null)
				sd.Add("Key", listed);
			ListViewItem row = Form1.CreateLVItemPlugin(sd, "Name", "Key", build, "http://link.example/");
			// The link is kept unchanged as the fifth column.
			Assert.Equal(new[] { "Name", build, latest, outdated, "http://link.example/" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
			Assert.Equal(color, row.ForeColor.Name);
		}
	}
}
