// Stand-in for Telerik UI for ASP.NET AJAX (Telerik.Web.UI), which is not served: plain Web Forms
// controls with only the members this project calls. No AJAX: every request is a full postback, and
// RadAjaxPanel writes its ResponseScripts into the page as scripts.
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
	public class RadLabel : Label { }

	public class RadTextBox : TextBox { }

	public class RadComboBox : DropDownList { }

	public class RadAjaxLoadingPanel : Panel { }

	public class RadAjaxPanel : Panel
	{
		public StringCollection ResponseScripts { get; } = new StringCollection();

		protected override void RenderChildren(HtmlTextWriter writer)
		{
			base.RenderChildren(writer);
			foreach (string Script in ResponseScripts)
				writer.Write("<script type=\"text/javascript\">" + Script + "</script>");
		}
	}
}
