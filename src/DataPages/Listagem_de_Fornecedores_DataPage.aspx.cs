/*
 * Lists supplier records in a paged repeater, filtered by one search box, and sends the user to an
 * edit page for a chosen row. OnInit wires the Ajax panel, the error label and a Load handler. On
 * postback, DataPage_Load finds which repeater row raised the event and moves the data provider to
 * that row's record. The button and pager handlers then run, and OnLoadComplete rebuilds the
 * filter and binds the current page. The page number, and a map from each repeater item's ID to a
 * "FOR_ID=n" key, are kept in ViewState so they survive between postbacks.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Collections;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using zentatro;
using zentatro.DataProviders;
using COMPONENTS.Data;
using Telerik.Web;
using Telerik.Web.UI;

namespace zentatro.DataPages
{
	/// <summary>
	/// IRequiresSessionState is a marker interface that gives this handler read/write access to
	/// session state.
	/// </summary>
	public class Listagem_de_Fornecedores : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
	{
		
		/// <summary>
		/// Created in CreateProvider. Its Repeater1RepeaterProvider supplies the list filter, the
		/// paging source and the record that the row buttons read. Its MainProvider supplies the
		/// browsing item in LoadItemFromControl.
		/// </summary>
		protected zentatro.DataProviders.Listagem_de_FornecedoresPageProvider PageProvider;
		
		//Used controls:
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.ScriptManager MainScriptManager;
		protected System.Web.UI.WebControls.Label labModuleTitle;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
		protected Telerik.Web.UI.RadLabel Label1;
		protected Telerik.Web.UI.RadTextBox txtPesquisa;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ___DIVtxtPesquisa;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.Button __Pager1__Button1;
		protected System.Web.UI.WebControls.Button __Pager1__Button2;
		protected System.Web.UI.WebControls.Button __Pager1__Button3;
		protected System.Web.UI.WebControls.Button __Pager1__Button4;
		protected System.Web.UI.WebControls.Button __Pager1__Button5;
		protected System.Web.UI.WebControls.Button __Pager1__Button6;
		protected System.Web.UI.WebControls.Button __Pager1__Button7;
		protected System.Web.UI.WebControls.Button __Pager1__Button8;
		protected System.Web.UI.WebControls.Button __Pager1__Button9;
		/// <summary>
		/// Container handed to RepeaterPagerControler.ControlPagesButtons. The __Pager1__ButtonN
		/// controls above carry the CommandArgument values that __Pager1__Click reads.
		/// </summary>
		protected System.Web.UI.WebControls.Panel Pager1;
		protected System.Web.UI.WebControls.Label labError;
		protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
		protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		
		#region " User Properties "
		
		/// <summary>
		/// Search text copied from txtPesquisa in InitializeAlias. StartListControls wraps the
		/// value last stored here in % signs for every LIKE condition, so an empty value gives the
		/// pattern "%%".
		/// </summary>
		public string PesquisaValorField = "";
		/// <summary>
		/// Numeric columns fall back to 0 and text columns to "" when InitializeAlias cannot read
		/// or parse them.
		/// </summary>
		public long FOR_IDField = 0;
		public string FOR_RAZAO_SOCIALField = "";
		public string FOR_FANTASIAField = "";
		public string FOR_CNPJField = "";
		public string FOR_INS_ESTADUALField = "";
		public long FOR_INS_MUNICIPALField = 0;
		public string FOR_ENDERECOField = "";
		public string FOR_BAIRROField = "";
		public string FOR_CIDADEField = "";
		public string FOR_UFField = "";
		public string FOR_CEPField = "";
		public long FOR_TELEFONEField = 0;
		public string FOR_CONTATOField = "";
		public string FOR_EMAILField = "";
		public string FOR_SITEField = "";
		public string FOR_TIPO_LOGRADOUROField = "";
		public string FOR_OBSERVACAOField = "";
		#endregion
		
		public override string FormID { get { return "28557"; } }
		
		public override string TableName { get { return "tb_fornecedor"; } }
		
		public override string DatabaseName { get { return "gcm"; } }
		
		public override string PageName { get { return "Listagem_de_Fornecedores.aspx"; } }
		
		public override string ProjectID { get { return "1E7059CF"; } }
		
		public override string TableParameters { get { return "false"; } }
		
		/// <summary>
		/// Because this is false, OnInit and ClearFields call DisableEnableContros(false) while the
		/// page is browsing.
		/// </summary>
		public override bool PageInsert { get { return false; } }
		
		/// <summary>
		/// Each read calls the validation method again, so the answer reflects the state at the
		/// moment of the read.
		/// </summary>
		public override bool CanEdit { get { return UpdateValidation(); } }
		
		public override bool CanInsert { get { return InsertValidation(); } }
		
		public override bool CanDelete { get { return DeleteValidation(); } }
	
		/// <summary>
		/// Always true here. Row visibility is gated separately by Utility.CheckAllowView in
		/// StartListControls.
		/// </summary>
		public override bool CanView { get { return true; } }

		public override bool OpenInEditMode { get { return false; } }
		
		public override void CreateProvider()
		{
			this.PageProvider = new zentatro.DataProviders.Listagem_de_FornecedoresPageProvider(this);
		}
		
		/// <summary>
		/// Empty; DefinePageContent calls it between applying the search box mask and the base
		/// call.
		/// </summary>
		private void InitializePageContent()
		{
		}

		/// <summary>
		/// AjaxPanel and ErrorLabel are assigned before base.OnInit, and the Load handler is
		/// attached before base.OnInit runs.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			this.AjaxPanel = MainAjaxPanel;
			if(IsPostBack) {
				// On every postback, queues a client call to InitializeClient 100 ms after the
				// response, so client-side setup runs again after an Ajax update.
				this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
			}
			this.ErrorLabel = labError;
				// PageInsert is constant false, so this branch runs on every request.
				if(!this.PageInsert)
					this.DisableEnableContros(false);
			Load += new System.EventHandler(DataPage_Load);
			base.OnInit(e);
		}
		
		/// <summary>
		/// Replaces Repeater1Index with an empty table, sets the provider filter, builds the
		/// current page through the pager helper and binds the repeater. Once this runs, the index
		/// holds only keys for rows bound in this request.
		/// </summary>
		private void StartListControls()
		{
			this.Repeater1Index = new Hashtable();
				this.PageProvider.Repeater1RepeaterProvider.DataProvider.PrepareSelectCountCommands();
			// "1 = 2" is never true, so no rows come back, but paging and binding still run and
			// render an empty list.
			if (!Utility.CheckAllowView(this)) {
				this.PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
			} else {
				// Builds six LIKE conditions joined by OR, over razão social, fantasia, CNPJ,
				// inscrição estadual, cidade and UF. The five opening parentheses nest each
				// earlier pair before the next OR. For a search of "SP", each condition compares
				// its column with ToSql of "%SP%".
				try {
					//Filter
					
	this.PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "(((((" + 
		this.Dao.PoeColAspas("FOR_RAZAO_SOCIAL") + " LIKE " + this.Dao.ToSql("%" + this.PesquisaValorField + "%", FieldType.String) +
		" ) or  " +
		this.Dao.PoeColAspas("FOR_FANTASIA") + " LIKE " + this.Dao.ToSql("%" + this.PesquisaValorField + "%", FieldType.String) +
		" ) or  " +
		this.Dao.PoeColAspas("FOR_CNPJ") + " LIKE " + this.Dao.ToSql("%" + this.PesquisaValorField + "%", FieldType.String) +
		" ) or  " +
		this.Dao.PoeColAspas("FOR_INS_ESTADUAL") + " LIKE " + this.Dao.ToSql("%" + this.PesquisaValorField + "%", FieldType.String) +
		" ) or  " +
		this.Dao.PoeColAspas("FOR_CIDADE") + " LIKE " + this.Dao.ToSql("%" + this.PesquisaValorField + "%", FieldType.String) +
		" ) or  " +
		this.Dao.PoeColAspas("FOR_UF") + " LIKE " + this.Dao.ToSql("%" + this.PesquisaValorField + "%", FieldType.String);
				} catch {
					// Any exception while building the filter leaves the list empty rather than
					// unfiltered.
					this.PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
				}
			}
//Pager TOP
		int Repeater1currentPage = Repeater1_PageNumber;
		// The page number goes in by reference. The "L" pager command stores -1, so whatever page
		// this call settles on is written back to ViewState in the next line.
		Repeater1.DataSource = RepeaterPagerControler.ControlPagesButtons(this.Pager1, 5, 15, ref Repeater1currentPage, true, true, this.PageProvider.Repeater1RepeaterProvider.DataProvider);
		Repeater1_PageNumber = Repeater1currentPage;
			// A new page object is created for each request, so this attaches one handler per
			// request before DataBind raises ItemDataBound for every item.
			Repeater1.ItemDataBound += Repeater1_ItemDataBound;
			Repeater1.DataBind();
		}
		
		/// <summary>
		/// Zero-based page index kept in ViewState. It reads 0 when nothing has been stored yet.
		/// </summary>
		public int Repeater1_PageNumber
		{
			get 
			{
				if ((this.ViewState["Repeater1_PageNumber"] != null))
					return ((int)(this.ViewState["Repeater1_PageNumber"]));
				else
					return 0;
			}
			set
			{
				this.ViewState["Repeater1_PageNumber"] = value;
			}
		}
		
		/// <summary>
		/// Runs after Load and before OnLoadComplete, so the page set here is the one
		/// StartListControls binds in the same request.
		/// </summary>
		public void __Pager1__Click(object sender, System.EventArgs e)
		{
			int __page;
			// Letter commands are upper-cased, so "f" and "F" both mean first page.
			switch (((System.Web.UI.WebControls.Button)(sender)).CommandArgument.ToUpper())
			{
				case "F":
					Repeater1_PageNumber = 0;
					break;
				case "P":
					// Previous stops at 0. Next has no upper bound here and relies on the pager
					// helper to settle the page.
					if (Repeater1_PageNumber > 0)
						Repeater1_PageNumber--;
					break;
				case "N":
					Repeater1_PageNumber++;
					break;
				case "L":
					Repeater1_PageNumber = -1;
					break;
				default:
					// A numeric argument such as "3" sets page 3 directly. A non-numeric, unknown
					// argument leaves the page unchanged.
					if (int.TryParse(((System.Web.UI.WebControls.Button)(sender)).CommandArgument, out __page))
					{
						Repeater1_PageNumber = __page;
					}
					break;
			}
		}
		
		/// <summary>
		/// Maps a repeater item UniqueID to a key string such as "FOR_ID=42", stored in ViewState.
		/// It is null until StartListControls first sets it. DataPage_Load reads it before
		/// StartListControls replaces it, so a postback sees the keys from the previous render.
		/// </summary>
		public Hashtable Repeater1Index
		{
			get 
			{
				if ((this.ViewState["Repeater1Index"] != null))
				{
					return ((Hashtable)(this.ViewState["Repeater1Index"]));
				}
				return null;
			}
			set
			{
				this.ViewState["Repeater1Index"] = value;
			}
		}
		
		private void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			// DataItem may be a DataRowView or a DataRow. Header and footer items have none, so dr
			// stays null for them.
			object ODataRow = e.Item.DataItem;
			if (ODataRow is DataRowView)
				ODataRow = ((DataRowView)(ODataRow)).Row;
			DataRow dr = ODataRow as DataRow;
			if (dr != null)
			{
				// Moves the provider to this row, then records the row's key under the item's
				// UniqueID. For example, FOR_ID 42 is stored as "FOR_ID=42".
				DataListProviderSinc(dr, null, this.PageProvider.Repeater1RepeaterProvider.DataProvider);
				Repeater1Index[e.Item.UniqueID] = ("FOR_ID=" + dr["FOR_ID"].ToString());
			}
				
			// Item and AlternatingItem templates use different label IDs (3, 6, 9… versus 4, 7,
			// 10…), so two branches fill the same columns into different controls.
			switch (e.Item.ItemType)
			{
				case ListItemType.Header:
					break;
				case ListItemType.Item:
					if (dr != null) {
					//Managing the MaskedTextBox
							Telerik.Web.UI.RadLabel ctrlLabel3Item = e.Item.FindControl("Label3") as Telerik.Web.UI.RadLabel;
							ctrlLabel3Item.Text = dr["FOR_ID"].ToString();
							// Angle brackets become entities so column text renders as text. Masks
							// are applied after this escaping.
							ctrlLabel3Item.Text = ctrlLabel3Item.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							// Only FOR_ID, CNPJ, inscrição municipal, cidade and telefone get a
							// mask. The other columns are shown as escaped text only.
							ctrlLabel3Item.Text = zentatro.Mask.ApplyMask(ctrlLabel3Item.Text , "9999999999" , "NUMBER");
							Telerik.Web.UI.RadLabel ctrlLabel6Item = e.Item.FindControl("Label6") as Telerik.Web.UI.RadLabel;
							ctrlLabel6Item.Text = dr["FOR_RAZAO_SOCIAL"].ToString();
							ctrlLabel6Item.Text = ctrlLabel6Item.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							Telerik.Web.UI.RadLabel ctrlLabel9Item = e.Item.FindControl("Label9") as Telerik.Web.UI.RadLabel;
							ctrlLabel9Item.Text = dr["FOR_FANTASIA"].ToString();
							ctrlLabel9Item.Text = ctrlLabel9Item.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							Telerik.Web.UI.RadLabel ctrlLabel12Item = e.Item.FindControl("Label12") as Telerik.Web.UI.RadLabel;
							ctrlLabel12Item.Text = dr["FOR_CNPJ"].ToString();
							ctrlLabel12Item.Text = ctrlLabel12Item.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							ctrlLabel12Item.Text = zentatro.Mask.ApplyMask(ctrlLabel12Item.Text , "99.999.999/9999-99" , "TEXT");
							Telerik.Web.UI.RadLabel ctrlLabel15Item = e.Item.FindControl("Label15") as Telerik.Web.UI.RadLabel;
							ctrlLabel15Item.Text = dr["FOR_INS_ESTADUAL"].ToString();
							ctrlLabel15Item.Text = ctrlLabel15Item.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							Telerik.Web.UI.RadLabel ctrlLabel18Item = e.Item.FindControl("Label18") as Telerik.Web.UI.RadLabel;
							ctrlLabel18Item.Text = dr["FOR_INS_MUNICIPAL"].ToString();
							ctrlLabel18Item.Text = ctrlLabel18Item.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							ctrlLabel18Item.Text = zentatro.Mask.ApplyMask(ctrlLabel18Item.Text , "999999999999999" , "NUMBER");
							Telerik.Web.UI.RadLabel ctrlLabel21Item = e.Item.FindControl("Label21") as Telerik.Web.UI.RadLabel;
							ctrlLabel21Item.Text = dr["FOR_CIDADE"].ToString();
							ctrlLabel21Item.Text = ctrlLabel21Item.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							ctrlLabel21Item.Text = zentatro.Mask.ApplyMask(ctrlLabel21Item.Text , "@!" , "TEXT");
							Telerik.Web.UI.RadLabel ctrlLabel24Item = e.Item.FindControl("Label24") as Telerik.Web.UI.RadLabel;
							ctrlLabel24Item.Text = dr["FOR_UF"].ToString();
							ctrlLabel24Item.Text = ctrlLabel24Item.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							Telerik.Web.UI.RadLabel ctrlLabel27Item = e.Item.FindControl("Label27") as Telerik.Web.UI.RadLabel;
							ctrlLabel27Item.Text = dr["FOR_TELEFONE"].ToString();
							ctrlLabel27Item.Text = ctrlLabel27Item.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							ctrlLabel27Item.Text = zentatro.Mask.ApplyMask(ctrlLabel27Item.Text , "(99) 9999-9999" , "NUMBER");
					}
					break;
				case ListItemType.AlternatingItem:
					// Mirrors the Item branch for the alternating template's labels.
					if (dr != null) {
					//Managing the MaskedTextBox
							Telerik.Web.UI.RadLabel ctrlLabel4AlternatingItem = e.Item.FindControl("Label4") as Telerik.Web.UI.RadLabel;
							ctrlLabel4AlternatingItem.Text = dr["FOR_ID"].ToString();
							ctrlLabel4AlternatingItem.Text = ctrlLabel4AlternatingItem.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							ctrlLabel4AlternatingItem.Text = zentatro.Mask.ApplyMask(ctrlLabel4AlternatingItem.Text , "9999999999" , "NUMBER");
							Telerik.Web.UI.RadLabel ctrlLabel7AlternatingItem = e.Item.FindControl("Label7") as Telerik.Web.UI.RadLabel;
							ctrlLabel7AlternatingItem.Text = dr["FOR_RAZAO_SOCIAL"].ToString();
							ctrlLabel7AlternatingItem.Text = ctrlLabel7AlternatingItem.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							Telerik.Web.UI.RadLabel ctrlLabel10AlternatingItem = e.Item.FindControl("Label10") as Telerik.Web.UI.RadLabel;
							ctrlLabel10AlternatingItem.Text = dr["FOR_FANTASIA"].ToString();
							ctrlLabel10AlternatingItem.Text = ctrlLabel10AlternatingItem.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							Telerik.Web.UI.RadLabel ctrlLabel13AlternatingItem = e.Item.FindControl("Label13") as Telerik.Web.UI.RadLabel;
							ctrlLabel13AlternatingItem.Text = dr["FOR_CNPJ"].ToString();
							ctrlLabel13AlternatingItem.Text = ctrlLabel13AlternatingItem.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							ctrlLabel13AlternatingItem.Text = zentatro.Mask.ApplyMask(ctrlLabel13AlternatingItem.Text , "99.999.999/9999-99" , "TEXT");
							Telerik.Web.UI.RadLabel ctrlLabel16AlternatingItem = e.Item.FindControl("Label16") as Telerik.Web.UI.RadLabel;
							ctrlLabel16AlternatingItem.Text = dr["FOR_INS_ESTADUAL"].ToString();
							ctrlLabel16AlternatingItem.Text = ctrlLabel16AlternatingItem.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							Telerik.Web.UI.RadLabel ctrlLabel19AlternatingItem = e.Item.FindControl("Label19") as Telerik.Web.UI.RadLabel;
							ctrlLabel19AlternatingItem.Text = dr["FOR_INS_MUNICIPAL"].ToString();
							ctrlLabel19AlternatingItem.Text = ctrlLabel19AlternatingItem.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							ctrlLabel19AlternatingItem.Text = zentatro.Mask.ApplyMask(ctrlLabel19AlternatingItem.Text , "999999999999999" , "NUMBER");
							Telerik.Web.UI.RadLabel ctrlLabel22AlternatingItem = e.Item.FindControl("Label22") as Telerik.Web.UI.RadLabel;
							ctrlLabel22AlternatingItem.Text = dr["FOR_CIDADE"].ToString();
							ctrlLabel22AlternatingItem.Text = ctrlLabel22AlternatingItem.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							ctrlLabel22AlternatingItem.Text = zentatro.Mask.ApplyMask(ctrlLabel22AlternatingItem.Text , "@!" , "TEXT");
							Telerik.Web.UI.RadLabel ctrlLabel25AlternatingItem = e.Item.FindControl("Label25") as Telerik.Web.UI.RadLabel;
							ctrlLabel25AlternatingItem.Text = dr["FOR_UF"].ToString();
							ctrlLabel25AlternatingItem.Text = ctrlLabel25AlternatingItem.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							Telerik.Web.UI.RadLabel ctrlLabel28AlternatingItem = e.Item.FindControl("Label28") as Telerik.Web.UI.RadLabel;
							ctrlLabel28AlternatingItem.Text = dr["FOR_TELEFONE"].ToString();
							ctrlLabel28AlternatingItem.Text = ctrlLabel28AlternatingItem.Text.Replace("<", "&lt;").Replace(">", "&gt;");
							ctrlLabel28AlternatingItem.Text = zentatro.Mask.ApplyMask(ctrlLabel28AlternatingItem.Text , "(99) 9999-9999" , "NUMBER");
					}
					break;
			}
		}
		
		public override void ResetRepeaterList()
		{
			// Returns to the first page. The next StartListControls call binds from page 0.
			Repeater1_PageNumber = 0;
		}
		
		/// <summary>
		/// Writes no control values into Item. Its effect is to refresh the alias fields and
		/// AliasVariables from Item and the search box.
		/// </summary>
		public override void UpdateItemFromControl(GeneralDataProviderItem Item)
		{

			if(this.PageState != FormStateEnum.Browsing && Page.IsPostBack) {
			}
			InitializeAlias(Item);
		}
		
		public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
		{
			// When not browsing, the fresh item from GetDataProviderItem is kept. When browsing,
			// it is replaced by the main provider's record at PageNumber.
			GeneralDataProviderItem Item = this.PageProvider.GetDataProviderItem(this.DataProvider);
			if (this.PageState != FormStateEnum.Browsing) {
			}
			else {
				Item = this.PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber, FormPositioningEnum.None);
			}
			if(EnableValidation){
				InitializeAlias(Item);
			// Auxiliary tables are filled only in Insert state, and before Validate runs.
			if (this.PageState == FormStateEnum.Insert)
				FillAuxiliarTables();
				this.PageProvider.Validate(Item);
			}
			// Errors are collected only for a non-null item. A null item is still returned to the
			// caller.
			if(Item != null)
				this.PageErrors.Add(Item.Errors);
			return Item;
		}
		
		public override void DefineMask()
		{
		}

		public override void DefineStartScripts()
		{

Utility.SetControlTabOnEnter(this.txtPesquisa);
}
		
		/// <summary>
		/// Empty, so the calls from OnInit, ClearFields and PageEdit change no controls on this
		/// page.
		/// </summary>
		public override void DisableEnableContros(bool Action)
		{
		}
		
		public override void ClearFields(bool ShouldClearFields)
		{
			// The flag is ignored. The only effect is to choose between disabling controls
			// (browsing) and enabling them (any other state).
			if(ShouldClearFields){}
			if(!this.PageInsert && this.PageState == FormStateEnum.Browsing)
				DisableEnableContros(false);
			else
				DisableEnableContros(true);
		}
		
		public override void ShowInitialValues()
		{
			
		}
		
		public override void PageEdit()
		{
			// Controls are enabled before the base edit logic runs.
			this.DisableEnableContros(true);
			base.PageEdit();
		}
		
		public override void ShowFormulas()
		{
			// Escapes angle brackets in the label's current text so it shows literally.
			this.Label1.Text = this.Label1.Text.Replace("<", "&lt;");
			this.Label1.Text = this.Label1.Text.Replace(">", "&gt;");
			
		}

		public override void DefinePageContent(GeneralDataProviderItem Item)
		{
			// The mask on the search box is applied first, then page content, then base
			// processing.
			ApplyMasks(this.txtPesquisa);
			InitializePageContent();
			base.DefinePageContent(Item);
		}
		
		public override void InitializeAlias(GeneralDataProviderItem Item)
		{
			// A new dictionary is created on each call, so every Add below inserts its key once
			// and no Add throws for a duplicate.
			this.PageProvider.AliasVariables = new System.Collections.Generic.Dictionary<string, object>();
			this.PageProvider.AliasVariables.Clear();
			// Each value is read in its own try block. One missing or unparsable column falls back
			// to its default without affecting the others. A null Item makes every column fall
			// back while the search text is still read.
			try {
				{
					this.PesquisaValorField = this.txtPesquisa.Text;
				}
			} catch {
				this.PesquisaValorField = "";
			}
			try {
				{
					// long.Parse with a format provider accepts only an optional sign and digits
					// around whitespace. Formatted text with a group separator, such as "1.234",
					// throws, and the field becomes 0.
					this.FOR_IDField = long.Parse (Item["FOR_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
				}
			} catch {
				this.FOR_IDField = 0;
			}
			try {
				{
					this.FOR_RAZAO_SOCIALField = Item["FOR_RAZAO_SOCIAL"].GetFormattedValue();
				}
			} catch {
				this.FOR_RAZAO_SOCIALField = "";
			}
			try {
				{
					this.FOR_FANTASIAField = Item["FOR_FANTASIA"].GetFormattedValue();
				}
			} catch {
				this.FOR_FANTASIAField = "";
			}
			try {
				{
					this.FOR_CNPJField = Item["FOR_CNPJ"].GetFormattedValue();
				}
			} catch {
				this.FOR_CNPJField = "";
			}
			try {
				{
					this.FOR_INS_ESTADUALField = Item["FOR_INS_ESTADUAL"].GetFormattedValue();
				}
			} catch {
				this.FOR_INS_ESTADUALField = "";
			}
			try {
				{
					this.FOR_INS_MUNICIPALField = long.Parse (Item["FOR_INS_MUNICIPAL"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
				}
			} catch {
				this.FOR_INS_MUNICIPALField = 0;
			}
			try {
				{
					this.FOR_ENDERECOField = Item["FOR_ENDERECO"].GetFormattedValue();
				}
			} catch {
				this.FOR_ENDERECOField = "";
			}
			try {
				{
					this.FOR_BAIRROField = Item["FOR_BAIRRO"].GetFormattedValue();
				}
			} catch {
				this.FOR_BAIRROField = "";
			}
			try {
				{
					this.FOR_CIDADEField = Item["FOR_CIDADE"].GetFormattedValue();
				}
			} catch {
				this.FOR_CIDADEField = "";
			}
			try {
				{
					this.FOR_UFField = Item["FOR_UF"].GetFormattedValue();
				}
			} catch {
				this.FOR_UFField = "";
			}
			try {
				{
					this.FOR_CEPField = Item["FOR_CEP"].GetFormattedValue();
				}
			} catch {
				this.FOR_CEPField = "";
			}
			try {
				{
					this.FOR_TELEFONEField = long.Parse (Item["FOR_TELEFONE"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
				}
			} catch {
				this.FOR_TELEFONEField = 0;
			}
			try {
				{
					this.FOR_CONTATOField = Item["FOR_CONTATO"].GetFormattedValue();
				}
			} catch {
				this.FOR_CONTATOField = "";
			}
			try {
				{
					this.FOR_EMAILField = Item["FOR_EMAIL"].GetFormattedValue();
				}
			} catch {
				this.FOR_EMAILField = "";
			}
			try {
				{
					this.FOR_SITEField = Item["FOR_SITE"].GetFormattedValue();
				}
			} catch {
				this.FOR_SITEField = "";
			}
			try {
				{
					this.FOR_TIPO_LOGRADOUROField = Item["FOR_TIPO_LOGRADOURO"].GetFormattedValue();
				}
			} catch {
				this.FOR_TIPO_LOGRADOUROField = "";
			}
			try {
				{
					this.FOR_OBSERVACAOField = Item["FOR_OBSERVACAO"].GetFormattedValue();
				}
			} catch {
				this.FOR_OBSERVACAOField = "";
			}

			this.PageProvider.AliasVariables.Add("PesquisaValorField", this.PesquisaValorField);
			this.PageProvider.AliasVariables.Add("FOR_IDField", this.FOR_IDField);
			this.PageProvider.AliasVariables.Add("FOR_RAZAO_SOCIALField", this.FOR_RAZAO_SOCIALField);
			this.PageProvider.AliasVariables.Add("FOR_FANTASIAField", this.FOR_FANTASIAField);
			this.PageProvider.AliasVariables.Add("FOR_CNPJField", this.FOR_CNPJField);
			this.PageProvider.AliasVariables.Add("FOR_INS_ESTADUALField", this.FOR_INS_ESTADUALField);
			this.PageProvider.AliasVariables.Add("FOR_INS_MUNICIPALField", this.FOR_INS_MUNICIPALField);
			this.PageProvider.AliasVariables.Add("FOR_ENDERECOField", this.FOR_ENDERECOField);
			this.PageProvider.AliasVariables.Add("FOR_BAIRROField", this.FOR_BAIRROField);
			this.PageProvider.AliasVariables.Add("FOR_CIDADEField", this.FOR_CIDADEField);
			this.PageProvider.AliasVariables.Add("FOR_UFField", this.FOR_UFField);
			this.PageProvider.AliasVariables.Add("FOR_CEPField", this.FOR_CEPField);
			this.PageProvider.AliasVariables.Add("FOR_TELEFONEField", this.FOR_TELEFONEField);
			this.PageProvider.AliasVariables.Add("FOR_CONTATOField", this.FOR_CONTATOField);
			this.PageProvider.AliasVariables.Add("FOR_EMAILField", this.FOR_EMAILField);
			this.PageProvider.AliasVariables.Add("FOR_SITEField", this.FOR_SITEField);
			this.PageProvider.AliasVariables.Add("FOR_TIPO_LOGRADOUROField", this.FOR_TIPO_LOGRADOUROField);
			this.PageProvider.AliasVariables.Add("FOR_OBSERVACAOField", this.FOR_OBSERVACAOField);
			// The page itself is exposed to the provider under "BasePage", alongside the field
			// values.
			this.PageProvider.AliasVariables.Add("BasePage", this);
		}
		
		#region "BOTÕES LISTADOS"

		#region "Button2_OnClick"
		/// <summary>
		/// Relies on DataPage_Load having moved the repeater provider to the clicked row's record.
		/// For FOR_ID 42 it navigates to "Cadastro_de_Fornecedor.aspx?ParamFor=42".
		/// </summary>
		protected void ___Button2_OnClick(object sender, EventArgs e)
		{
			bool Ok = true;
			try {
				try {
					// Convert.ToInt32 throws OverflowException for an id outside the int range.
					// That exception, like any other here, reaches the outer catch and is shown
					// through PageErrors.
					PageNavigate("Cadastro_de_Fornecedor.aspx?ParamFor=" + Convert.ToInt32(this.PageProvider.Repeater1RepeaterProvider.DataProvider.Item["FOR_ID"].GetValue()).ToString());
				}
				catch (Exception)
				{
					throw;
				}
			} 
			catch (Exception ex)
			{
				Ok = false;
				this.PageErrors.Add("Error", ex.Message);
				ShowErrors();
			}
		}
		#endregion"Button2_OnClick"

		#region "Button3_OnClick"
		/// <summary>
		/// Same target and parameter as ___Button2_OnClick, taken from the provider's current
		/// record.
		/// </summary>
		protected void ___Button3_OnClick(object sender, EventArgs e)
		{
			bool Ok = true;
			try {
				try {
					PageNavigate("Cadastro_de_Fornecedor.aspx?ParamFor=" + Convert.ToInt32(this.PageProvider.Repeater1RepeaterProvider.DataProvider.Item["FOR_ID"].GetValue()).ToString());
				}
				catch (Exception)
				{
					throw;
				}
			} 
			catch (Exception ex)
			{
				Ok = false;
				this.PageErrors.Add("Error", ex.Message);
				ShowErrors();
			}
		}
		#endregion"Button3_OnClick"
		#endregion"BOTÕES LISTADOS"
		
		protected override void OnLoadComplete(EventArgs e)
		{ 
			// Binding here, after postback events, means the list reflects pager clicks made in
			// this request. It also comes after DataPage_Load has used the previous
			// Repeater1Index.
			StartListControls();
			base.OnLoadComplete(e);
		}

		/// <summary>
		/// Positions the provider in one of two ways. A DataRow is located directly. Any other
		/// value is looked up in the index, and its stored key string is turned into name/value
		/// pairs for FindRecord. A value absent from the index leaves the provider where it was.
		/// </summary>
		public void DataListProviderSinc(Object LineIndex, Hashtable Repeaterindex, zentatro.DataProviders.GeneralDataProvider Provider)
		{
			if (LineIndex is DataRow)
			{
				Provider.LocateRecordByRow((DataRow)(LineIndex));
			}
			else
			{
				if ((Repeaterindex.Count > 0) && Repeaterindex.ContainsKey(LineIndex))
				{
					System.Collections.Generic.Dictionary<string, object> I = new System.Collections.Generic.Dictionary<string, object>();
					// Pairs are separated by '§'. For example, "FOR_ID=42" becomes one entry,
					// FOR_ID → "42".
					foreach (string Str in Repeaterindex[LineIndex].ToString().Split('§'))
					{
						// Splits at the first '=', so a value may itself contain '='.
						I.Add(Str.Substring(0, Str.IndexOf("=")), Str.Substring(Str.IndexOf("=") + 1));
					}
					Provider.FindRecord(I);
				}
			}
		}
		
		/// <summary>
		/// On postback, finds which control raised the event. When that control sits inside
		/// Repeater1, positions the provider on that row's record before the click handlers run.
		/// </summary>
		private void DataPage_Load(object sender, EventArgs e)
		{
			if (IsPostBack)
			{
				string strTargetID = Request["__EVENTTARGET"];
				int j = strTargetID.LastIndexOf("$");
				//EXECUÇÃO DO UPDATE PANEL
				if (j == -1) {
					strTargetID = Request["__EVENTARGUMENT"];
					int i = strTargetID.LastIndexOf("|TargetControl:");
					if (i > -1) {
						// The marker "|TargetControl:" is 15 characters long. For
						// "a|TargetControl:Repeater1$ctl01$Button2|b", the substring starts at
						// i+15 and runs to the next '|'. Without a following '|', it runs to the
						// end.
						j = (strTargetID.IndexOf("|", i + 1) > -1 ? strTargetID.IndexOf("|", i + 1) - 15 - i : strTargetID.Length - 15 - i);
						strTargetID = strTargetID.Substring(i + 15, j);
					}
				}
				j = strTargetID.LastIndexOf("$");
				
				//Botões clicados List Repeater1
				if (strTargetID.StartsWith("Repeater1$") && j != -1)
				{
					// The record is displayed before the provider is repositioned to the clicked
					// row.
					PageShow(FormPositioningEnum.None);
					string Rep = strTargetID.Substring(0, j);
					// Drops trailing segments until one '$' is left, to match the item keys. For
					// example, "Repeater1$ctl03$Panel$Button2" becomes "Repeater1$ctl03".
					while (Rep.Count(c => c.Equals('$')) > 1)
						Rep = Rep.Substring(0, Rep.LastIndexOf("$"));
					DataListProviderSinc(Rep, Repeater1Index, this.PageProvider.Repeater1RepeaterProvider.DataProvider);
				}
				
			}
		}
		
		public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
		{
			// Server command requests are all handled by the local command handler.
			ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
		}
		
		protected System.Web.Profile.DefaultProfile Profile {
			get {
				// Exposes the request's profile as the DefaultProfile type.
				return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}
		
		protected ASP.global_asax ApplicationInstance {
			get {
				// Exposes the running application object as the site's Global.asax class.
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}
	}
}
