/*
 * Code-behind for a paged, searchable list of rows from the tb_almoxarifado table. Each row has
 * buttons that open Cadastro_de_Almoxarifado.aspx for that row's ALM_ID. OnInit wires the AJAX
 * panel, the error label and the Load handler. On a postback, DataPage_Load works out which
 * repeater row raised the event and makes that row's record current in the repeater's data
 * provider. ASP.NET then runs the pager and button click handlers, and OnLoadComplete rebuilds the
 * search filter, picks the page, rebinds the repeater and refills the row index. The row index and
 * the page number are kept in ViewState, so they carry over from one render to the next request.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using Telerik.Web.UI;
using COMPONENTS.Data;

using zentatro;
using zentatro.DataPages;
using zentatro.DataProviders;

namespace zentatro.DataPages
{
    /// <summary>
    /// List page bound to the "gcm" database. Instances of it always need session state.
    /// </summary>
    public class Almoxarifado___Listagem : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
    {
        #region Fields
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
        protected System.Web.UI.WebControls.Panel Pager1;
        protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
        protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        protected System.Web.UI.WebControls.Label labError;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        /// <summary>
        /// Created by CreateProvider. Its Repeater1RepeaterProvider.DataProvider holds the list's
        /// filter, its paging source and the current row that the click handlers read.
        /// </summary>
        protected zentatro.DataProviders.Almoxarifado___ListagemPageProvider PageProvider;

        /// <summary>
        /// Text typed in the search box, copied in by InitializeAlias. StartListControls puts it
        /// inside three LIKE patterns.
        /// </summary>
        public string PesquisaValorField = "";
        /// <summary>
        /// Values of the current record, refreshed by InitializeAlias. A value that is missing or
        /// can't be parsed falls back to 0 or "".
        /// </summary>
        public long ALM_IDField = 0L;
        public string ALM_DESCRICAOField = "";
        public long ALM_DEPARTAMENTOField = 0L;
        public long ALM_GRUPOField = 0L;
        public long ALM_SUBGRUPOField = 0L;
        public string ALM_MODELOField = "";
        public string ALM_MARCAField = "";
        public string ALM_TIPOField = "";
        public long ALM_FORNECEDORField = 0L;
        public long ALM_N_PATRIMONIOField = 0L;
        public string ALM_REFERENCIAField = "";
        public long ALM_QTDEField = 0L;
        public double ALM_VALORField = 0d;
        public long ALM_MINIMOField = 0L;
        public long ALM_MAXIMOField = 0L;
        public string ALM_OBSERVACAOField = "";
        #endregion

        #region Properties
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Fixed identifiers returned to the base page. TableParameters is the string "false", not
        /// a bool.
        /// </summary>
        public override string FormID
        {
            get { return "28590"; }
        }
        
        public override string TableName
        {
            get { return "tb_almoxarifado"; }
        }
        
        public override string DatabaseName
        {
            get { return "gcm"; }
        }
        
        public override string PageName
        {
            get { return "Almoxarifado___Listagem.aspx"; }
        }
        
        public override string ProjectID
        {
            get { return "1E7059CF"; }
        }
        
        public override string TableParameters
        {
            get { return "false"; }
        }
        
        public override bool PageInsert
        {
            get { return false; }
        }
        
        /// <summary>
        /// Re-evaluated on each read, because the validation methods run again every time.
        /// </summary>
        public override bool CanEdit
        {
           get { return UpdateValidation(); }
        }
        
        public override bool CanInsert
        {
           get { return InsertValidation(); }
        }
        
        public override bool CanDelete
        {
           get { return DeleteValidation(); }
        }

        public override bool CanView
        {
           get { return true; }
        }
        
        public override bool OpenInEditMode
        {
           get { return false; }
        }
        #endregion


	    #region Custom Methods

	    public override void CreateProvider()
	    {
	        PageProvider = new zentatro.DataProviders.Almoxarifado___ListagemPageProvider(this);
	    }
	    
	    
	    private void InitializePageContent()
	    {
	    }


        protected override void OnInit(EventArgs e)
        {
            // Set before base.OnInit so the base page can already use the panel and the label
            // during its own init.
            AjaxPanel = MainAjaxPanel;
            ErrorLabel = labError;

            // On partial postbacks the client init script is queued again, with a 100 ms delay, in
            // the AJAX response.
            if (IsPostBack) AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
			if (!PageInsert) DisableEnableContros(false);
			
			// DataPage_Load must run during Load, which comes before the postback click handlers,
			// so the clicked row's record is current when they read ALM_ID.
			this.Load += new System.EventHandler(this.DataPage_Load);
            base.OnInit(e);
        }
        
        /// <summary>
        /// Maps each repeater item's UniqueID (e.g. "Repeater1$ctl02") to a key string such as
        /// "ALM_ID=5". Kept in ViewState so the next postback can resolve a click to a record.
        /// Returns null until StartListControls has run once.
        /// </summary>
        public Hashtable Repeater1Index
        {
            get {if (ViewState["Repeater1Index"] != null) {return (Hashtable)(ViewState["Repeater1Index"]);} else return null; }
            set { ViewState["Repeater1Index"] = value; }
        }
        
        /// <summary>
        /// Rebuilds the filter, picks the page and rebinds the repeater. It runs from
        /// OnLoadComplete, after the click handlers, so pager changes apply in the same request.
        /// </summary>
        private void StartListControls()
	    {
	        // A new index on every bind, so it only holds rows of the page being rendered.
	        Repeater1Index = new Hashtable();
	        PageProvider.Repeater1RepeaterProvider.DataProvider.PrepareSelectCountCommands();
	        
	        
	        // Without view permission, the always-false filter "1 = 2" returns an empty list.
	        if (!Utility.CheckAllowView(this))
	        {
	            PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
	        }
	        else
	        {
	            try
	            {
	                // The filter matches a row when ALM_DESCRICAO, ALM_TIPO or ALM_REFERENCIA
	                // contains the search text. For example, a search of "cabo" becomes LIKE
	                // '%cabo%' on each column, and an empty search gives "%%", which matches any
	                // non-null value.
	                PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "((" + Dao.PoeColAspas("ALM_DESCRICAO") + " LIKE " + (Dao.ToSql("%" + PesquisaValorField + "%")) + " ) or  " + Dao.PoeColAspas("ALM_TIPO") + " LIKE " + (Dao.ToSql("%" + PesquisaValorField + "%")) + " ) or  " + Dao.PoeColAspas("ALM_REFERENCIA") + " LIKE " + (Dao.ToSql("%" + PesquisaValorField + "%")) + "";            }
	            catch
	            {
	                // If building the filter throws, the list shows no rows rather than an
	                // unfiltered list.
	                PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
	            }
	        }
	        
	        // The page number goes in by ref. Whatever value the call leaves in it is written back
	        // to ViewState, including the -1 set by the "L" pager button.
	        int Param_PageNumber = Repeater1_PageNumber;
	        Repeater1.DataSource = RepeaterPagerControler.ControlPagesButtons(Pager1, 5, 30, ref Param_PageNumber, true, true, PageProvider.Repeater1RepeaterProvider.DataProvider);
	        Repeater1_PageNumber = Param_PageNumber;
	        // The handler is attached on each bind because StartListControls runs on every
	        // request.
	        Repeater1.ItemDataBound += new RepeaterItemEventHandler(Repeater1_ItemDataBound);
	        Repeater1.DataBind();
	    }

        /// <summary>
        /// Zero-based page index of the repeater. It reads 0 when ViewState has no value.
        /// </summary>
        public int Repeater1_PageNumber
        {
            get {if (ViewState["Repeater1_PageNumber"] != null) return (Int32)ViewState["Repeater1_PageNumber"]; else return 0;}
            set {ViewState["Repeater1_PageNumber"] = value;}
        }

        /// <summary>
        /// Only changes the stored page number. The new page is bound later, by StartListControls
        /// in OnLoadComplete.
        /// </summary>
        public void __Pager1__Click(Object sender, EventArgs e)
        {
            int Param_PageNumber;
            // Letters are upper-cased, so "f" and "F" both mean first page.
            switch (((Button)sender).CommandArgument.ToUpper())
            {
                case "F":
                    Repeater1_PageNumber = 0;
                    break;

                case "P":
                    // "P" stops at page 0. "N" has no upper bound here.
                    if (Repeater1_PageNumber > 0) Repeater1_PageNumber -= 1;
                    break;

                case "N":
                    Repeater1_PageNumber += 1;
                    break;

                case "L":
                    Repeater1_PageNumber = -1;
                    break;

                // A numeric argument jumps to that page. A non-numeric one leaves the page
                // unchanged.
                default:
                    if (Int32.TryParse(((Button)sender).CommandArgument, out Param_PageNumber))
                    {
                        Repeater1_PageNumber = Param_PageNumber;
                    }
                    break;
            }
        }

		/// <summary>
		/// Fills the labels of each bound row and records the row's key in Repeater1Index for later
		/// click resolution.
		/// </summary>
		private void Repeater1_ItemDataBound(Object sender, RepeaterItemEventArgs e)
		{
			Object Item = e.Item.DataItem;
			// A DataView binding yields DataRowView items. They are unwrapped so both binding
			// styles reach the same DataRow path.
			if (Item is DataRowView) Item = ((DataRowView)Item).Row;

			DataRow r = Item as DataRow;
			if (r != null)
			{
				// Moves the provider's current record to this row while it is bound.
				DataListProviderSinc(r,null, PageProvider.Repeater1RepeaterProvider.DataProvider);
                // The key format is "FIELD=value". DataListProviderSinc later splits it back on
                // "=", and several pairs are joined with '§'.
                Repeater1Index[e.Item.UniqueID] = "ALM_ID=" + r["ALM_ID"];
			}
			
			// Header and any item without a DataRow get no label filling.
			switch (e.Item.ItemType)
			{
				case ListItemType.Header:
					break;
					
                // Item and AlternatingItem templates use different label IDs (Label3 versus
                // Label4, and so on), so each branch looks up its own controls.
                case ListItemType.Item:

				    if (r != null)
				    {
				        RadLabel LabelAlm_Id = e.Item.FindControl("Label3") as RadLabel;
				        LabelAlm_Id.Text = r["ALM_ID"].ToString();	
				        // Angle brackets are escaped before masking, so column text is shown
				        // literally instead of as markup.
				        LabelAlm_Id.Text = LabelAlm_Id.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Id.Text = Mask.ApplyMask(LabelAlm_Id.Text,"9999999999","NUMBER");

				        RadLabel LabelAlm_Descricao = e.Item.FindControl("Label6") as RadLabel;
				        LabelAlm_Descricao.Text = r["ALM_DESCRICAO"].ToString();	
				        LabelAlm_Descricao.Text = LabelAlm_Descricao.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Descricao.Text = Mask.ApplyMask(LabelAlm_Descricao.Text,"@!","TEXT");

				        RadLabel LabelAlm_Departamento = e.Item.FindControl("Label9") as RadLabel;
				        LabelAlm_Departamento.Text = r["ALM_DEPARTAMENTO"].ToString();	
				        LabelAlm_Departamento.Text = LabelAlm_Departamento.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Departamento.Text = Mask.ApplyMask(LabelAlm_Departamento.Text,"9999999999","NUMBER");

				        RadLabel LabelAlm_Grupo = e.Item.FindControl("Label12") as RadLabel;
				        LabelAlm_Grupo.Text = r["ALM_GRUPO"].ToString();	
				        LabelAlm_Grupo.Text = LabelAlm_Grupo.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Grupo.Text = Mask.ApplyMask(LabelAlm_Grupo.Text,"9999999999","NUMBER");

				        RadLabel LabelAlm_Subgrupo = e.Item.FindControl("Label15") as RadLabel;
				        LabelAlm_Subgrupo.Text = r["ALM_SUBGRUPO"].ToString();	
				        LabelAlm_Subgrupo.Text = LabelAlm_Subgrupo.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Subgrupo.Text = Mask.ApplyMask(LabelAlm_Subgrupo.Text,"9999999999","NUMBER");

				        RadLabel LabelAlm_Tipo = e.Item.FindControl("Label18") as RadLabel;
				        LabelAlm_Tipo.Text = r["ALM_TIPO"].ToString();	
				        LabelAlm_Tipo.Text = LabelAlm_Tipo.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Tipo.Text = Mask.ApplyMask(LabelAlm_Tipo.Text,"@!","TEXT");

				        RadLabel LabelAlm_N_patrimonio = e.Item.FindControl("Label21") as RadLabel;
				        LabelAlm_N_patrimonio.Text = r["ALM_N_PATRIMONIO"].ToString();	
				        LabelAlm_N_patrimonio.Text = LabelAlm_N_patrimonio.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        // The patrimony number gets a longer numeric mask than the other numeric
				        // columns.
				        LabelAlm_N_patrimonio.Text = Mask.ApplyMask(LabelAlm_N_patrimonio.Text,"9999999999999999999","NUMBER");

				        RadLabel LabelAlm_Referencia = e.Item.FindControl("Label24") as RadLabel;
				        LabelAlm_Referencia.Text = r["ALM_REFERENCIA"].ToString();	
				        LabelAlm_Referencia.Text = LabelAlm_Referencia.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Referencia.Text = Mask.ApplyMask(LabelAlm_Referencia.Text,"@!","TEXT");

				        RadLabel LabelAlm_Qtde = e.Item.FindControl("Label27") as RadLabel;
				        LabelAlm_Qtde.Text = r["ALM_QTDE"].ToString();	
				        LabelAlm_Qtde.Text = LabelAlm_Qtde.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Qtde.Text = Mask.ApplyMask(LabelAlm_Qtde.Text,"9999999999","NUMBER");
				        
				    }
				    
                    break;
                case ListItemType.AlternatingItem:
				    // Same columns, masks and escaping as the Item branch, but with the
				    // alternating template's label IDs.
				    if (r != null)
				    {
				        RadLabel LabelAlm_Id = e.Item.FindControl("Label4") as RadLabel;
				        LabelAlm_Id.Text = r["ALM_ID"].ToString();	
				        LabelAlm_Id.Text = LabelAlm_Id.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Id.Text = Mask.ApplyMask(LabelAlm_Id.Text,"9999999999","NUMBER");

				        RadLabel LabelAlm_Descricao = e.Item.FindControl("Label7") as RadLabel;
				        LabelAlm_Descricao.Text = r["ALM_DESCRICAO"].ToString();	
				        LabelAlm_Descricao.Text = LabelAlm_Descricao.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Descricao.Text = Mask.ApplyMask(LabelAlm_Descricao.Text,"@!","TEXT");

				        RadLabel LabelAlm_Departamento = e.Item.FindControl("Label10") as RadLabel;
				        LabelAlm_Departamento.Text = r["ALM_DEPARTAMENTO"].ToString();	
				        LabelAlm_Departamento.Text = LabelAlm_Departamento.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Departamento.Text = Mask.ApplyMask(LabelAlm_Departamento.Text,"9999999999","NUMBER");

				        RadLabel LabelAlm_Grupo = e.Item.FindControl("Label13") as RadLabel;
				        LabelAlm_Grupo.Text = r["ALM_GRUPO"].ToString();	
				        LabelAlm_Grupo.Text = LabelAlm_Grupo.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Grupo.Text = Mask.ApplyMask(LabelAlm_Grupo.Text,"9999999999","NUMBER");

				        RadLabel LabelAlm_Subgrupo = e.Item.FindControl("Label16") as RadLabel;
				        LabelAlm_Subgrupo.Text = r["ALM_SUBGRUPO"].ToString();	
				        LabelAlm_Subgrupo.Text = LabelAlm_Subgrupo.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Subgrupo.Text = Mask.ApplyMask(LabelAlm_Subgrupo.Text,"9999999999","NUMBER");

				        RadLabel LabelAlm_Tipo = e.Item.FindControl("Label19") as RadLabel;
				        LabelAlm_Tipo.Text = r["ALM_TIPO"].ToString();	
				        LabelAlm_Tipo.Text = LabelAlm_Tipo.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Tipo.Text = Mask.ApplyMask(LabelAlm_Tipo.Text,"@!","TEXT");

				        RadLabel LabelAlm_N_patrimonio = e.Item.FindControl("Label22") as RadLabel;
				        LabelAlm_N_patrimonio.Text = r["ALM_N_PATRIMONIO"].ToString();	
				        LabelAlm_N_patrimonio.Text = LabelAlm_N_patrimonio.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_N_patrimonio.Text = Mask.ApplyMask(LabelAlm_N_patrimonio.Text,"9999999999999999999","NUMBER");

				        RadLabel LabelAlm_Referencia = e.Item.FindControl("Label25") as RadLabel;
				        LabelAlm_Referencia.Text = r["ALM_REFERENCIA"].ToString();	
				        LabelAlm_Referencia.Text = LabelAlm_Referencia.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Referencia.Text = Mask.ApplyMask(LabelAlm_Referencia.Text,"@!","TEXT");

				        RadLabel LabelAlm_Qtde = e.Item.FindControl("Label28") as RadLabel;
				        LabelAlm_Qtde.Text = r["ALM_QTDE"].ToString();	
				        LabelAlm_Qtde.Text = LabelAlm_Qtde.Text.Replace("<", "&lt;").Replace(">", "&gt;");	
				        LabelAlm_Qtde.Text = Mask.ApplyMask(LabelAlm_Qtde.Text,"9999999999","NUMBER");
				        
				    }
				    
                    break;
			}
		}
		
		
        /// <summary>
        /// Sends the list back to the first page, e.g. when the base page resets the listing.
        /// </summary>
        public override void ResetRepeaterList()
        {
            Repeater1_PageNumber = 0;
        }


        /// <summary>
        /// There are no editable controls to copy, so the method only refreshes the alias values
        /// from Item.
        /// </summary>
        public override void UpdateItemFromControl(GeneralDataProviderItem Item)
		{
            if (PageState != FormStateEnum.SELECT && IsPostBack)
            {
            }
            
			InitializeAlias(Item);
		}


		/// <summary>
		/// In SELECT state, the item is re-read at the current PageNumber instead of being taken
		/// from controls. Validation errors, if any, are added to PageErrors.
		/// </summary>
		public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
		{
			GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);
			
			if (PageState != FormStateEnum.SELECT)
			{
			}
			else
			{
			    Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.GO);
			}

			if (EnableValidation)
			{
				InitializeAlias(Item);

				// Auxiliary tables are only filled when validating an update.
				if (PageState == FormStateEnum.UPDATE) FillAuxiliarTables();

				PageProvider.Validate(Item);
			}
			
			// Item may be null if the selection found no record. Then no errors are added.
			if (Item != null) PageErrors.Add(Item.Errors);

			return Item;
		}
		
		
		public override void DefineMask()
		{
		}
		
		
		public override void DefineStartScripts()
		{
		    // Enter in the search box moves focus as Tab would.
		    Utility.SetControlTabOnEnter(txtPesquisa);
		}



		public override void DisableEnableContros(bool Action)
		{
		}
		
		
		/// <summary>
		/// No fields exist to clear. Only the enabled state changes: controls stay disabled while
		/// browsing (SELECT) on a page that doesn't insert.
		/// </summary>
		public override void ClearFields(bool ShouldClearFields)
		{
		    if (ShouldClearFields)
		    {
		    }
		    
		    if (!PageInsert && PageState == FormStateEnum.SELECT) DisableEnableContros(false);
		    else DisableEnableContros(true);
		}



		public override void ShowInitialValues()
		{
		}
		
		
		/// <summary>
		/// Controls are enabled before the base edit logic runs.
		/// </summary>
		public override void PageEdit()
		{
		    DisableEnableContros(true);
		    base.PageEdit();
		}
        
        
        /// <summary>
        /// Escapes angle brackets in Label1 so its text shows literally.
        /// </summary>
        public override void ShowFormulas()
        {
			Label1.Text = Label1.Text.Replace("<", "&lt;");
			Label1.Text = Label1.Text.Replace(">", "&gt;");
        }


        public override void DefinePageContent(GeneralDataProviderItem Item)
        {
            // The search box mask is applied before the base class fills the page content.
            ApplyMasks(txtPesquisa);
            
            InitializePageContent();
            base.DefinePageContent(Item);
        }



		/// <summary>
		/// Copies the search text and each ALM_ field of Item into the page fields, then publishes
		/// them, together with this page as "BasePage", in PageProvider.AliasVariables. A fresh
		/// dictionary each call means each key is added exactly once.
		/// </summary>
		public override void InitializeAlias(GeneralDataProviderItem Item)
		{
	
		    PageProvider.AliasVariables = new Dictionary<string, object>();
	
		    PageProvider.AliasVariables.Clear();

			try {PesquisaValorField = txtPesquisa.Text; } catch {PesquisaValorField = "";};
			// Numbers are parsed with the current culture, so separators follow the request's
			// culture. A null Item or a bad value yields 0.
			try {ALM_IDField = long.Parse(Item["ALM_ID"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch {ALM_IDField = 0;};
			try {ALM_DESCRICAOField = Item["ALM_DESCRICAO"].GetFormattedValue(); } catch {ALM_DESCRICAOField = "";};
			try {ALM_DEPARTAMENTOField = long.Parse(Item["ALM_DEPARTAMENTO"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch {ALM_DEPARTAMENTOField = 0;};
			try {ALM_GRUPOField = long.Parse(Item["ALM_GRUPO"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch {ALM_GRUPOField = 0;};
			try {ALM_SUBGRUPOField = long.Parse(Item["ALM_SUBGRUPO"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch {ALM_SUBGRUPOField = 0;};
			try {ALM_MODELOField = Item["ALM_MODELO"].GetFormattedValue(); } catch {ALM_MODELOField = "";};
			try {ALM_MARCAField = Item["ALM_MARCA"].GetFormattedValue(); } catch {ALM_MARCAField = "";};
			try {ALM_TIPOField = Item["ALM_TIPO"].GetFormattedValue(); } catch {ALM_TIPOField = "";};
			try {ALM_FORNECEDORField = long.Parse(Item["ALM_FORNECEDOR"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch {ALM_FORNECEDORField = 0;};
			try {ALM_N_PATRIMONIOField = long.Parse(Item["ALM_N_PATRIMONIO"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch {ALM_N_PATRIMONIOField = 0;};
			try {ALM_REFERENCIAField = Item["ALM_REFERENCIA"].GetFormattedValue(); } catch {ALM_REFERENCIAField = "";};
			try {ALM_QTDEField = long.Parse(Item["ALM_QTDE"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch {ALM_QTDEField = 0;};
			try {ALM_VALORField = double.Parse(Item["ALM_VALOR"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch {ALM_VALORField = 0;};
			try {ALM_MINIMOField = long.Parse(Item["ALM_MINIMO"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch {ALM_MINIMOField = 0;};
			try {ALM_MAXIMOField = long.Parse(Item["ALM_MAXIMO"].GetFormattedValue(), CultureInfo.CurrentCulture); } catch {ALM_MAXIMOField = 0;};
			try {ALM_OBSERVACAOField = Item["ALM_OBSERVACAO"].GetFormattedValue(); } catch {ALM_OBSERVACAOField = "";};

			PageProvider.AliasVariables.Add("PesquisaValorField", PesquisaValorField);
			PageProvider.AliasVariables.Add("ALM_IDField", ALM_IDField);
			PageProvider.AliasVariables.Add("ALM_DESCRICAOField", ALM_DESCRICAOField);
			PageProvider.AliasVariables.Add("ALM_DEPARTAMENTOField", ALM_DEPARTAMENTOField);
			PageProvider.AliasVariables.Add("ALM_GRUPOField", ALM_GRUPOField);
			PageProvider.AliasVariables.Add("ALM_SUBGRUPOField", ALM_SUBGRUPOField);
			PageProvider.AliasVariables.Add("ALM_MODELOField", ALM_MODELOField);
			PageProvider.AliasVariables.Add("ALM_MARCAField", ALM_MARCAField);
			PageProvider.AliasVariables.Add("ALM_TIPOField", ALM_TIPOField);
			PageProvider.AliasVariables.Add("ALM_FORNECEDORField", ALM_FORNECEDORField);
			PageProvider.AliasVariables.Add("ALM_N_PATRIMONIOField", ALM_N_PATRIMONIOField);
			PageProvider.AliasVariables.Add("ALM_REFERENCIAField", ALM_REFERENCIAField);
			PageProvider.AliasVariables.Add("ALM_QTDEField", ALM_QTDEField);
			PageProvider.AliasVariables.Add("ALM_VALORField", ALM_VALORField);
			PageProvider.AliasVariables.Add("ALM_MINIMOField", ALM_MINIMOField);
			PageProvider.AliasVariables.Add("ALM_MAXIMOField", ALM_MAXIMOField);
			PageProvider.AliasVariables.Add("ALM_OBSERVACAOField", ALM_OBSERVACAOField);
			// Lets provider-side logic reach back to this page instance.
			PageProvider.AliasVariables.Add("BasePage", this);
		}
		#endregion

        #region Event Handlers

        /// <summary>
        /// Opens the registration page for the current repeater record in the "WindowHome" target.
        /// DataPage_Load has already made the clicked row current.
        /// </summary>
        protected void ___Button2_OnClick(Object sender, EventArgs e)
        {
            bool Ok = true;
            
            try
            {
                try
                {
                    // ALM_ID is converted to Int32 for the URL, e.g. 42 gives
                    // "Cadastro_de_Almoxarifado.aspx?Param_ALM_ID=42". A failed conversion falls
                    // through to the error path below.
                    string[] __Targets = { "Cadastro_de_Almoxarifado.aspx?Param_ALM_ID="+Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["ALM_ID"].GetValue()).ToString() };
                    for (int __i = 0; __i < __Targets.Length; __i++)
                    {
                        string Redirect = __Targets[__i];
                        // On a first load the navigation is a startup script. On a postback it has
                        // to be queued in the AJAX response, because the page isn't fully
                        // re-rendered.
                        if (!IsPostBack)
                        {
                            ClientScript.RegisterStartupScript(this.GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + Redirect + "','WindowHome', { Modal: false, Center: true });</script>");
                        }
                        else
                        {
                            AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + Redirect + "','WindowHome', { Modal: false, Center: true });");
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user through the page error display rather than
                // thrown.
                Ok = false;
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }

        /// <summary>
        /// Does the same as ___Button2_OnClick: it opens the same page for the current record.
        /// </summary>
        protected void ___Button3_OnClick(Object sender, EventArgs e)
        {
            bool Ok = true;
            
            try
            {
                try
                {
                    string[] __Targets = { "Cadastro_de_Almoxarifado.aspx?Param_ALM_ID="+Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["ALM_ID"].GetValue()).ToString() };
                    for (int __i = 0; __i < __Targets.Length; __i++)
                    {
                        string Redirect = __Targets[__i];
                        if (!IsPostBack)
                        {
                            ClientScript.RegisterStartupScript(this.GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + Redirect + "','WindowHome', { Modal: false, Center: true });</script>");
                        }
                        else
                        {
                            AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + Redirect + "','WindowHome', { Modal: false, Center: true });");
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                Ok = false;
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }


        #endregion

#region Life Cycle

		
        /// <summary>
        /// Runs after the postback click handlers, so the list is bound with the page number and
        /// record state they left.
        /// </summary>
        protected override void OnLoadComplete(EventArgs e)
        {
            StartListControls();
            
            base.OnLoadComplete(e);
        }

		/// <summary>
		/// Makes a record current in Provider. It uses a DataRow directly when given one. Otherwise
		/// it treats LineIndex as a repeater item UniqueID and looks up its key string in
		/// Repeaterindex.
		/// </summary>
		public void DataListProviderSinc(object LineIndex, Hashtable Repeaterindex, GeneralDataProvider Provider)
		{
			if (LineIndex is DataRow)
			{
				Provider.LocateRecordByRow((DataRow)LineIndex);
			}
			else
			{
				// Unknown UniqueIDs, or an empty index, leave the provider position unchanged.
				if ((Repeaterindex.Count > 0) && (Repeaterindex.ContainsKey(LineIndex)))
				{
					Dictionary<string, object> Index = new Dictionary<string, object>();
					// For example, "ALM_ID=5" becomes { "ALM_ID": "5" }. Each '§'-separated part
					// is split at its first "=" only, so values may themselves contain "=".
					string[] Fields = Repeaterindex[LineIndex].ToString().Split('§');
					foreach (string Field in Fields) { Index.Add(Field.Substring(0, Field.IndexOf("=")), Field.Substring(Field.IndexOf("=") + 1)); }

					Provider.FindRecord(Index);
				}
			}
		}
		
        /// <summary>
        /// On postback, finds which repeater row raised the event and syncs the provider to it
        /// before the click handlers run.
        /// </summary>
        private void DataPage_Load(object sender, EventArgs e)
        {
            
            if (IsPostBack)
            {
				string TargetCtl = Request["__EVENTTARGET"];
				// A target without "$" is not a naming-container path, so the control ID is taken
				// from the "|TargetControl:" segment of the event argument instead.
				int Ind = TargetCtl.LastIndexOf("$");
				if (Ind == -1)
				{
					TargetCtl = Request["__EVENTARGUMENT"];
					int IndTC = TargetCtl.LastIndexOf("|TargetControl:");
					if (IndTC > -1)
					{
						// 15 is the length of "|TargetControl:". Ind becomes the length of the ID
						// up to the next "|" or to the end. For
						// "a|TargetControl:Repeater1$ctl02$B|z", the ID is "Repeater1$ctl02$B".
						Ind = TargetCtl.IndexOf("|", IndTC + 1) > -1 ? TargetCtl.IndexOf("|", IndTC + 1) - 15 - IndTC : TargetCtl.Length - 15 - IndTC;
						TargetCtl = TargetCtl.Substring(IndTC + 15, Ind);
					}
				}

				int Ind2 = TargetCtl.LastIndexOf("$");
				// Only events from inside Repeater1 are handled. PageShow runs first, and then the
				// provider is positioned on the row.
				if (TargetCtl.StartsWith("Repeater1$") && (Ind2 != -1))
				{
					PageShow(FormPositioningEnum.GO);
					// Dropping the last segment and trimming to one "$" gives the item's UniqueID.
					// For example, "Repeater1$ctl02$inner$Button2" becomes "Repeater1$ctl02$inner"
					// and then "Repeater1$ctl02", which matches the keys stored in ItemDataBound.
					string findcl = TargetCtl.Substring(0, Ind2);
					while (findcl.Count(c => c.Equals('$')) > 1) findcl = findcl.Substring(0, findcl.LastIndexOf("$"));
					DataListProviderSinc(findcl, Repeater1Index, PageProvider.Repeater1RepeaterProvider.DataProvider);
				}
			}
        }

        #endregion


        /// <summary>
        /// Server command requests are handled by the local command logic.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }

	}
}
