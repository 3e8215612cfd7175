namespace zentatro.DataPages
{
	public partial class Controle_de_Estoque___Consulta
	{
		protected Telerik.Web.UI.RadLabel Label1;
		protected Telerik.Web.UI.RadTextBox txtPesquisa;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.Panel Pager1;
		protected System.Web.UI.WebControls.Label labError;
		protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
	}
}
