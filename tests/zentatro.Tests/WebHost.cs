/*
 * Hosts the ASP.NET site under src in a separate application domain and feeds it built GET and
 * POST requests, so tests exercise real pages without a web server. WebHost locates the site,
 * creates the shared Host once, and keeps the status, Location and body of the last response.
 * PostBack rebuilds the form from that body, so Get must come before any PostBack. Request
 * supplies the form body and captures the status and Location header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace zentatro.Tests
{
	/// <summary>
	/// Runs the real pages of src/ in process, as the web server does, and keeps the last response.
	/// </summary>
	public class WebHost
	{
		private static Host Server;

		public static readonly COMPONENTS.Dao Dao = new COMPONENTS.Dao("Server=127.0.0.1;Database=gcm;User ID=zentatro;Password=zentatro");

		public int Status;
		public string Location;
		public string Body;

		public WebHost()
		{
			if (Server != null)
				return;
			// Walks up from the test output folder to the first directory holding src/web.config;
			// trimming the slash makes GetDirectoryName drop a whole folder, not just the trailing
			// separator.
			string Tests = AppDomain.CurrentDomain.BaseDirectory, WebRoot = Tests;
			while (!File.Exists(Path.Combine(WebRoot, "src", "web.config")))
				WebRoot = Path.GetDirectoryName(WebRoot.TrimEnd('/'));
			WebRoot = Path.Combine(WebRoot, "src");
			// The Host type is loaded in the site's domain, which resolves assemblies from the
			// site's bin folder.
			File.Copy(Path.Combine(Tests, "zentatro.Tests.dll"), Path.Combine(WebRoot, "bin", "zentatro.Tests.dll"), true);
			Server = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", WebRoot);
		}

		public WebHost Get(string Page)
		{
			return Send(Page, null);
		}

		/// <summary>
		/// Posts the page shown last back to itself, as __doPostBack(Target) does, with Fields typed in.
		/// </summary>
		public WebHost PostBack(string Target, params string[] Fields)
		{
			Dictionary<string, string> Form = new Dictionary<string, string>();
			// Hidden and text inputs, such as the view state, are carried over with decoded
			// values; Fields are name/value pairs applied on top, e.g. ("txtPesquisa", "mrt").
			foreach (Match Input in Regex.Matches(Body, "<input type=\"(?:hidden|text)\"([^>]*)>"))
				Form[Regex.Match(Input.Value, " name=\"([^\"]+)\"").Groups[1].Value] = HttpUtility.HtmlDecode(Regex.Match(Input.Value, " value=\"([^\"]*)\"").Groups[1].Value);
			Form["__EVENTTARGET"] = Target;
			Form["__EVENTARGUMENT"] = "";
			for (int i = 0; i < Fields.Length; i += 2)
				Form[Fields[i]] = Fields[i + 1];
			return Send(Regex.Match(Body, "<form method=\"post\" action=\"([^\"]+)\"").Groups[1].Value,
				string.Join("&", Form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value))));
		}

		private WebHost Send(string Page, string Form)
		{
			string[] Response = Server.Process(Page, Form);
			Status = int.Parse(Response[0]);
			Location = Response[1];
			Body = Response[2];
			// Any other status fails the test, with the page body as the message.
			Assert.True(Status == 200 || Status == 302, Body);
			return this;
		}

		/// <summary>
		/// The texts of the spans whose ids name the given labels, in page order.
		/// </summary>
		public List<string> Labels(string Pattern)
		{
			// Pattern is a regex alternation of control names; an id ending in _Label6_0 matches
			// because the name sits between an underscore and a row index.
			return Regex.Matches(Body, "<span id=\"[^\"]*_(" + Pattern + ")_\\d+\">([^<]*)</span>").Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[2].Value)).ToList();
		}
	}

	public class Host : MarshalByRefObject
	{
		public string[] Process(string Page, string Form)
		{
			StringWriter Output = new StringWriter();
			Request Request = new Request(Page, Form, Output);
			HttpRuntime.ProcessRequest(Request);
			// Only strings cross back to the calling domain.
			return new string[] { Request.Status.ToString(), Request.Location, Output.ToString() };
		}

		public override object InitializeLifetimeService()
		{
			// Null gives the remoting lease no expiry, so the static proxy stays usable for the
			// whole run.
			return null;
		}
	}

	public class Request : SimpleWorkerRequest
	{
		private readonly byte[] Form;
		public int Status = 200;
		public string Location;

		public Request(string Page, string Form, TextWriter Output) : base(Page, "", Output)
		{
			this.Form = Form == null ? null : Encoding.UTF8.GetBytes(Form);
		}

		public override string GetHttpVerbName()
		{
			return Form == null ? "GET" : "POST";
		}

		public override string GetKnownRequestHeader(int index)
		{
			// Declaring a URL-encoded body lets ASP.NET parse it into Request.Form.
			if (Form != null && index == HeaderContentType)
				return "application/x-www-form-urlencoded";
			if (Form != null && index == HeaderContentLength)
				return Form.Length.ToString();
			return base.GetKnownRequestHeader(index);
		}

		public override byte[] GetPreloadedEntityBody()
		{
			return Form;
		}

		public override bool IsEntireEntityBodyIsPreloaded()
		{
			return true;
		}

		public override void SendStatus(int statusCode, string statusDescription)
		{
			Status = statusCode;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			// Other response headers are discarded.
			if (index == HeaderLocation)
				Location = value;
		}
	}
}
