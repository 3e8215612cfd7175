/*
 * Searches a stock table by free text and lists the matching rows in a paged repeater, where each
 * row offers buttons that open Cadastro_de_Estoque.aspx for that row's ESTOQUE_ID. On each
 * postback, DataPage_Load runs first: it decodes which control raised the event and, if it is a
 * repeater row, uses the row-key map saved in ViewState to move the repeater's data provider back
 * onto that row. The click handlers then read the row's id from that provider. OnLoadComplete
 * rebuilds the filter from PesquisaValorField and rebinds the repeater, which also rebuilds the
 * row-key map. The page number and the row-key map are both kept in ViewState between requests.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using zentatro.DataProviders;
using zentatro;
using COMPONENTS;
using COMPONENTS.Data;
using RadLabel = Telerik.Web.UI.RadLabel;

namespace zentatro.DataPages
{
    public partial class Controle_de_Estoque___Consulta : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Assigned only by CreateProvider; every member below that touches the repeater or aliases
        /// goes through it.
        /// </summary>
        protected Controle_de_Estoque___ConsultaPageProvider PageProvider;

        /// <summary>
        /// Copies of the search text and of the current item's columns, filled by InitializeAlias
        /// and mirrored into PageProvider.AliasVariables; each keeps its "" or 0 default whenever a
        /// value is missing or fails to parse.
        /// </summary>
        public string PesquisaValorField = "";
        public System.Int64 ESTOQUE_IDField = 0;
        public string ESTOQUE_DESCRICAOField = "";
        public System.Int64 ESTOQUE_GRUPOField = 0;
        public System.Int64 ESTOQUE_SUBGRUPOField = 0;
        public string ESTOQUE_MODELOField = "";
        public string ESTOQUE_MARCAField = "";
        public string ESTOQUE_TIPOField = "";
        public System.Int64 ESTOQUE_FORNECEDORField = 0;
        public System.Int64 ESTOQUE_N_CONTROLEField = 0;
        public System.Int64 ESTOQUE_N_PATRIMONIOField = 0;
        public string ESTOQUE_REFERENCIAField = "";
        public System.Int64 ESTOQUE_QTDEField = 0;
        public double ESTOQUE_VALORField = 0;
        public System.Int64 ESTOQUE_MINIMOField = 0;
        public System.Int64 ESTOQUE_MAXIMOField = 0;
        public string ESTOQUE_OBSERVACAOField = "";
        public System.Int64 ESTOQUE_DEPARTAMENTOField = 0;
        
        public override string FormID
        {
            get { return "23708"; }
        }

        public override string TableName
        {
            get { return "tb_estoque"; }
        }

        public override string DatabaseName
        {
            get { return "gcm"; }
        }

        public override string PageName
        {
            get { return "Controle_de_Estoque___Consulta.aspx"; }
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
        /// Edit, insert and delete rights come from the base validation methods, while viewing is
        /// always allowed.
        /// </summary>
        public override bool CanEdit
        {
            get { return UpdateValidation();  }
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

        public override void CreateProvider()
        {
            PageProvider = new Controle_de_Estoque___ConsultaPageProvider(this);
        }

        private void InitializePageContent()
        {
         
        }

        /// <summary>
        /// Runs before Load, so DataPage_Load is subscribed in time for this request's Load event.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            AjaxPanel = MainAjaxPanel;
            if (IsPostBack)
            {
                // On postbacks the client init script is queued to run again 100 ms after the Ajax
                // response.
                AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }
            ErrorLabel = labError;

            // PageInsert is always false here, so controls start disabled.
            if (!PageInsert)
                DisableEnableContros(false);
            Load += DataPage_Load;

            base.OnInit(e);
        }

        #region ControlList
        /// <summary>
        /// Called once per request from OnLoadComplete, after postback events have changed the page
        /// number or search text. The list is therefore bound with the state those events left
        /// behind.
        /// </summary>
        private void StartListControls()
        {
            #region repeater1
            // Starts a fresh row-key map before binding; ItemDataBound fills it, and the next
            // postback's DataPage_Load reads it back from ViewState.
            Repeater1Index = new System.Collections.Hashtable();
            PageProvider.Repeater1RepeaterProvider.DataProvider.PrepareSelectCountCommands();
            if (!Utility.CheckAllowView(this))
            {
                // "1 = 2" matches no row, so a user without view rights gets an empty list rather
                // than an error.
                PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";    
            }
            else
            {
                try
                {
                    // Matches rows whose ESTOQUE_DESCRICAO or ESTOQUE_REFERENCIA contains the
                    // search text anywhere. For example, a search of "cab" gives LIKE '%cab%' on
                    // both columns. An empty search gives '%%', which matches every non-null
                    // value. If building the filter throws, the empty "1 = 2" filter is used
                    // instead.
                    PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "(" + Dao.PoeColAspas("ESTOQUE_DESCRICAO") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", FieldType.TYPE_STRING) + " ) or  " + Dao.PoeColAspas("ESTOQUE_REFERENCIA") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", FieldType.TYPE_STRING);
                }
                catch
                {
                    PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
                }
            }
            // The page number goes by ref into ControlPagesButtons, and whatever value it leaves
            // is written back to ViewState. That covers the -1 set by the "L" pager button.
            int pageNumber = Repeater1_PageNumber;
            Repeater1.DataSource = RepeaterPagerControler.ControlPagesButtons(Pager1, 5, 15, ref pageNumber, true, true, PageProvider.Repeater1RepeaterProvider.DataProvider);
            Repeater1_PageNumber = pageNumber;
            // The handler is attached just before DataBind so that every bound item passes through
            // it; the page object is new each request, so it is added once per request.
            Repeater1.ItemDataBound += Repeater1_ItemDataBound;
            Repeater1.DataBind();
#endregion

           
        }
         /// <summary>
         /// Zero-based page index kept in ViewState across postbacks; reads 0 when nothing is
         /// stored yet.
         /// </summary>
         public int Repeater1_PageNumber
        {
            set { ViewState["Repeater1_PageNumber"] = value; }
            get { if (ViewState["Repeater1_PageNumber"] != null) return (int)ViewState["Repeater1_PageNumber"]; else return 0; }
        }

        /// <summary>
        /// Pager command arguments: "F" goes to page 0, "P" steps back but not below 0, "N" steps
        /// forward with no upper bound checked here, "L" stores -1, and any other numeric argument
        /// jumps to that page. The change takes effect because StartListControls binds later in the
        /// same request.
        /// </summary>
        public void __Pager1__Click( object sender, EventArgs e )
        {
            int tempPageNumber;
            switch (((Button)sender).CommandArgument.ToUpper())
            {
                case "F":
                    Repeater1_PageNumber = 0;
                    break;
                case "P":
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
                    // Arguments that match no letter and don't parse as an integer leave the page
                    // unchanged.
                    if (int.TryParse(((Button)sender).CommandArgument, out tempPageNumber))
                    {
                        Repeater1_PageNumber = tempPageNumber;
                    }
                    break;
            }
        }

                    /// <summary>
                    /// Maps each repeater item's UniqueID to a "column=value" key string for its
                    /// row; null until StartListControls first creates it.
                    /// </summary>
                    public System.Collections.Hashtable Repeater1Index
            {
                set { ViewState["Repeater1Index"] = value; }
                get
                {
                    if (ViewState["Repeater1Index"] != null)
                    {
                        return (System.Collections.Hashtable)ViewState["Repeater1Index"];
                    }
                    else 
                        return null;
                }
            }
            
                    /// <summary>
                    /// Fires once per bound item. For data rows it moves the provider onto the row
                    /// and records the row's key. It then fills the row's labels from the DataRow.
                    /// </summary>
                    void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            object dataItem = e.Item.DataItem;

            // DataView-backed sources hand out DataRowView, so it is unwrapped to the underlying
            // DataRow; header and footer items have no DataItem and keep dataRow null.
            if (dataItem is DataRowView)
                dataItem = ((DataRowView)dataItem).Row;

            System.Data.DataRow dataRow = dataItem as System.Data.DataRow;
            
            if (dataRow != null)
            {
                // A DataRow is passed with a null index, which DataListProviderSinc handles in its
                // first branch without touching the map.
                DataListProviderSinc(dataRow, null, PageProvider.Repeater1RepeaterProvider.DataProvider);
                // For example, a row with ESTOQUE_ID 42 bound as item "Repeater1$ctl03" stores
                // "ESTOQUE_ID=42" under that key. This is the string DataPage_Load later splits to
                // find the row.
                Repeater1Index[e.Item.UniqueID] = "ESTOQUE_ID=" + dataRow["ESTOQUE_ID"].ToString();
            }

            switch (e.Item.ItemType)
            {
                case ListItemType.Header:
                    break;
                case ListItemType.Item:
                    if (dataRow != null)
                    {
                        
            // Normal items use labels 3 to 27 and alternating items use labels 4 to 28, with the
            // same nine columns in both. In each case the text first has < and > replaced by
            // entities; the seven numeric columns then get the "NUMBER" mask, while
            // ESTOQUE_DESCRICAO and ESTOQUE_REFERENCIA are only escaped.
            RadLabel TypedValue6 = e.Item.FindControl( "Label6" ) as RadLabel;
            
            TypedValue6.Text = dataRow["ESTOQUE_N_CONTROLE"].ToString();
            TypedValue6.Text = TypedValue6.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue6.Text = Mask.ApplyMask( TypedValue6.Text, "9999999999", "NUMBER" );
                RadLabel TypedValue9 = e.Item.FindControl( "Label9" ) as RadLabel;
            
            TypedValue9.Text = dataRow["ESTOQUE_N_PATRIMONIO"].ToString();
            TypedValue9.Text = TypedValue9.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue9.Text = Mask.ApplyMask( TypedValue9.Text, "9999999999", "NUMBER" );
                RadLabel TypedValue12 = e.Item.FindControl( "Label12" ) as RadLabel;
            
            TypedValue12.Text = dataRow["ESTOQUE_DEPARTAMENTO"].ToString();
            TypedValue12.Text = TypedValue12.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue12.Text = Mask.ApplyMask( TypedValue12.Text, "9999999999", "NUMBER" );
                RadLabel TypedValue15 = e.Item.FindControl( "Label15" ) as RadLabel;
            
            TypedValue15.Text = dataRow["ESTOQUE_DESCRICAO"].ToString();
            TypedValue15.Text = TypedValue15.Text.Replace("<","&lt;").Replace(">","&gt;");
                RadLabel TypedValue18 = e.Item.FindControl( "Label18" ) as RadLabel;
            
            TypedValue18.Text = dataRow["ESTOQUE_GRUPO"].ToString();
            TypedValue18.Text = TypedValue18.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue18.Text = Mask.ApplyMask( TypedValue18.Text, "9999999999", "NUMBER" );
                RadLabel TypedValue21 = e.Item.FindControl( "Label21" ) as RadLabel;
            
            TypedValue21.Text = dataRow["ESTOQUE_SUBGRUPO"].ToString();
            TypedValue21.Text = TypedValue21.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue21.Text = Mask.ApplyMask( TypedValue21.Text, "9999999999", "NUMBER" );
                RadLabel TypedValue24 = e.Item.FindControl( "Label24" ) as RadLabel;
            
            TypedValue24.Text = dataRow["ESTOQUE_REFERENCIA"].ToString();
            TypedValue24.Text = TypedValue24.Text.Replace("<","&lt;").Replace(">","&gt;");
                RadLabel TypedValue27 = e.Item.FindControl( "Label27" ) as RadLabel;
            
            TypedValue27.Text = dataRow["ESTOQUE_QTDE"].ToString();
            TypedValue27.Text = TypedValue27.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue27.Text = Mask.ApplyMask( TypedValue27.Text, "9999999999", "NUMBER" );
                RadLabel TypedValue3 = e.Item.FindControl( "Label3" ) as RadLabel;
            
            TypedValue3.Text = dataRow["ESTOQUE_ID"].ToString();
            TypedValue3.Text = TypedValue3.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue3.Text = Mask.ApplyMask( TypedValue3.Text, "9999999999", "NUMBER" );
                    }
                    break;
                case ListItemType.AlternatingItem:
                    // Same columns as the Item branch, written to the alternating template's
                    // labels.
                    if (dataRow != null)
            {
                
            RadLabel TypedValue4 = e.Item.FindControl( "Label4" ) as RadLabel;
            
            TypedValue4.Text = dataRow["ESTOQUE_ID"].ToString();
            TypedValue4.Text = TypedValue4.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue4.Text = Mask.ApplyMask( TypedValue4.Text, "9999999999", "NUMBER" );
                RadLabel TypedValue7 = e.Item.FindControl( "Label7" ) as RadLabel;
            
            TypedValue7.Text = dataRow["ESTOQUE_N_CONTROLE"].ToString();
            TypedValue7.Text = TypedValue7.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue7.Text = Mask.ApplyMask( TypedValue7.Text, "9999999999", "NUMBER" );
                RadLabel TypedValue10 = e.Item.FindControl( "Label10" ) as RadLabel;
            
            TypedValue10.Text = dataRow["ESTOQUE_N_PATRIMONIO"].ToString();
            TypedValue10.Text = TypedValue10.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue10.Text = Mask.ApplyMask( TypedValue10.Text, "9999999999", "NUMBER" );
                RadLabel TypedValue13 = e.Item.FindControl( "Label13" ) as RadLabel;
            
            TypedValue13.Text = dataRow["ESTOQUE_DEPARTAMENTO"].ToString();
            TypedValue13.Text = TypedValue13.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue13.Text = Mask.ApplyMask( TypedValue13.Text, "9999999999", "NUMBER" );
                RadLabel TypedValue16 = e.Item.FindControl( "Label16" ) as RadLabel;
            
            TypedValue16.Text = dataRow["ESTOQUE_DESCRICAO"].ToString();
            TypedValue16.Text = TypedValue16.Text.Replace("<","&lt;").Replace(">","&gt;");
                RadLabel TypedValue19 = e.Item.FindControl( "Label19" ) as RadLabel;
            
            TypedValue19.Text = dataRow["ESTOQUE_GRUPO"].ToString();
            TypedValue19.Text = TypedValue19.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue19.Text = Mask.ApplyMask( TypedValue19.Text, "9999999999", "NUMBER" );
                RadLabel TypedValue22 = e.Item.FindControl( "Label22" ) as RadLabel;
            
            TypedValue22.Text = dataRow["ESTOQUE_SUBGRUPO"].ToString();
            TypedValue22.Text = TypedValue22.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue22.Text = Mask.ApplyMask( TypedValue22.Text, "9999999999", "NUMBER" );
                RadLabel TypedValue25 = e.Item.FindControl( "Label25" ) as RadLabel;
            
            TypedValue25.Text = dataRow["ESTOQUE_REFERENCIA"].ToString();
            TypedValue25.Text = TypedValue25.Text.Replace("<","&lt;").Replace(">","&gt;");
                RadLabel TypedValue28 = e.Item.FindControl( "Label28" ) as RadLabel;
            
            TypedValue28.Text = dataRow["ESTOQUE_QTDE"].ToString();
            TypedValue28.Text = TypedValue28.Text.Replace("<","&lt;").Replace(">","&gt;");
            TypedValue28.Text = Mask.ApplyMask( TypedValue28.Text, "9999999999", "NUMBER" );
                    }
                    break;
            }
        }
        
                    /// <summary>
                    /// Sends the list back to the first page; the next StartListControls binds page
                    /// 0.
                    /// </summary>
                    public override void ResetRepeaterList()
            {
                Repeater1_PageNumber = 0;
            }
#endregion

        /// <summary>
        /// Only refreshes the alias fields and dictionary from the given item.
        /// </summary>
        public override void UpdateItemFromControl(GeneralDataProviderItem Item)
        {
            if (PageState != FormStateEnum.NORMAL && IsPostBack)
            {

            }

            InitializeAlias(Item);
        }
        
        /// <summary>
        /// In the NORMAL state the item is replaced by the main provider's record at PageNumber; in
        /// any other state the item built by GetDataProviderItem is kept.
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
        {
            GeneralDataProviderItem Item;

            #region Initial Item Setup

            Item = PageProvider.GetDataProviderItem(DataProvider);
            if (PageState != FormStateEnum.NORMAL)
            {
            }
            else
                Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, zentatro.DataProviders.FormPositioningEnum.SELECTION);
            #endregion

            #region Validate Item
            // Aliases are refreshed before validation so that PageProvider.Validate sees the
            // current search text and column values. Auxiliary tables are filled only in the
            // SELECT state.
            if (EnableValidation)
            {
                InitializeAlias(Item);
                if (PageState == FormStateEnum.SELECT)
                    FillAuxiliarTables();
                PageProvider.Validate(Item);
            }
            #endregion
            // Validation errors carried on the item are collected for display; a null item adds
            // nothing.
            if (Item != null) PageErrors.Add(Item.Errors);

            return Item;
        }

        public override void DefineMask()
        {
        }
        
        public override void DefineStartScripts()
        {
            Utility.SetControlTabOnEnter(txtPesquisa);
        }

        public override void DisableEnableContros(bool Action)
        {
        }

        /// <summary>
        /// Controls stay disabled in the NORMAL state because PageInsert is false; any other state
        /// enables them.
        /// </summary>
        public override void ClearFields(bool ShouldClearFields)
        {
            if (ShouldClearFields)
            {
            }
            if ((!PageInsert) && (PageState == FormStateEnum.NORMAL))
                DisableEnableContros(false);
            else
                DisableEnableContros(true);
        }

        public override void ShowInitialValues()
        {
        }

        /// <summary>
        /// Controls are enabled before the base edit logic runs, so that logic works on enabled
        /// controls.
        /// </summary>
        public override void PageEdit()
        {
            DisableEnableContros(true);
            base.PageEdit();
        }

        /// <summary>
        /// Escapes angle brackets in Label1's text so they show literally rather than as markup.
        /// </summary>
        public override void ShowFormulas()
        {
            Label1.Text = Label1.Text.Replace("<", "&lt;");
            Label1.Text = Label1.Text.Replace(">", "&gt;");
        }

        /// <summary>
        /// The search box mask is applied before the base class fills the page content.
        /// </summary>
        public override void DefinePageContent(GeneralDataProviderItem Item)
        {
            ApplyMasks(txtPesquisa);
            InitializePageContent();
            base.DefinePageContent(Item);
        }

        /// <summary>
        /// Rebuilds the alias dictionary from scratch on each call, so the Add calls below can't
        /// hit duplicate keys left from an earlier call.
        /// </summary>
        public override void InitializeAlias(GeneralDataProviderItem Item)
        {
            PageProvider.AliasVariables = new System.Collections.Generic.Dictionary<string, object>();
            PageProvider.AliasVariables.Clear();
            try
            {
                PesquisaValorField = txtPesquisa.Text;
            }
            catch
            {
                PesquisaValorField = "";
            }
            try
            {
                // Each numeric column is parsed from its formatted text with the current culture
                // and falls back to 0 on any exception, such as a missing column or text that
                // doesn't parse. Int64.Parse here accepts no group separators, so a formatted
                // "1,234" ends up as 0.
                ESTOQUE_IDField = Int64.Parse(Item["ESTOQUE_ID"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch
            {
                ESTOQUE_IDField = 0;
            }
            try
            {
                ESTOQUE_DESCRICAOField = Item["ESTOQUE_DESCRICAO"].GetFormattedValue();
            }
            catch
            {
                ESTOQUE_DESCRICAOField = "";
            }
            try
            {
                ESTOQUE_GRUPOField = Int64.Parse(Item["ESTOQUE_GRUPO"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch
            {
                ESTOQUE_GRUPOField = 0;
            }
            try
            {
                ESTOQUE_SUBGRUPOField = Int64.Parse(Item["ESTOQUE_SUBGRUPO"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch
            {
                ESTOQUE_SUBGRUPOField = 0;
            }
            try
            {
                ESTOQUE_MODELOField = Item["ESTOQUE_MODELO"].GetFormattedValue();
            }
            catch
            {
                ESTOQUE_MODELOField = "";
            }
            try
            {
                ESTOQUE_MARCAField = Item["ESTOQUE_MARCA"].GetFormattedValue();
            }
            catch
            {
                ESTOQUE_MARCAField = "";
            }
            try
            {
                ESTOQUE_TIPOField = Item["ESTOQUE_TIPO"].GetFormattedValue();
            }
            catch
            {
                ESTOQUE_TIPOField = "";
            }
            try
            {
                ESTOQUE_FORNECEDORField = Int64.Parse(Item["ESTOQUE_FORNECEDOR"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch
            {
                ESTOQUE_FORNECEDORField = 0;
            }
            try
            {
                ESTOQUE_N_CONTROLEField = Int64.Parse(Item["ESTOQUE_N_CONTROLE"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch
            {
                ESTOQUE_N_CONTROLEField = 0;
            }
            try
            {
                ESTOQUE_N_PATRIMONIOField = Int64.Parse(Item["ESTOQUE_N_PATRIMONIO"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch
            {
                ESTOQUE_N_PATRIMONIOField = 0;
            }
            try
            {
                ESTOQUE_REFERENCIAField = Item["ESTOQUE_REFERENCIA"].GetFormattedValue();
            }
            catch
            {
                ESTOQUE_REFERENCIAField = "";
            }
            try
            {
                ESTOQUE_QTDEField = Int64.Parse(Item["ESTOQUE_QTDE"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch
            {
                ESTOQUE_QTDEField = 0;
            }
            try
            {
                // Double.Parse with a culture accepts group and decimal separators. Under a
                // culture using ',' for decimals and '.' for groups, "1.234,50" becomes 1234.5.
                ESTOQUE_VALORField = Double.Parse(Item["ESTOQUE_VALOR"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch
            {
                ESTOQUE_VALORField = 0;
            }
            try
            {
                ESTOQUE_MINIMOField = Int64.Parse(Item["ESTOQUE_MINIMO"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch
            {
                ESTOQUE_MINIMOField = 0;
            }
            try
            {
                ESTOQUE_MAXIMOField = Int64.Parse(Item["ESTOQUE_MAXIMO"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch
            {
                ESTOQUE_MAXIMOField = 0;
            }
            try
            {
                ESTOQUE_OBSERVACAOField = Item["ESTOQUE_OBSERVACAO"].GetFormattedValue();
            }
            catch
            {
                ESTOQUE_OBSERVACAOField = "";
            }
            try
            {
                ESTOQUE_DEPARTAMENTOField = Int64.Parse(Item["ESTOQUE_DEPARTAMENTO"].GetFormattedValue(), CultureInfo.CurrentCulture);
            }
            catch
            {
                ESTOQUE_DEPARTAMENTOField = 0;
            }
            PageProvider.AliasVariables.Add("PesquisaValorField", PesquisaValorField);
            PageProvider.AliasVariables.Add("ESTOQUE_IDField", ESTOQUE_IDField);
            PageProvider.AliasVariables.Add("ESTOQUE_DESCRICAOField", ESTOQUE_DESCRICAOField);
            PageProvider.AliasVariables.Add("ESTOQUE_GRUPOField", ESTOQUE_GRUPOField);
            PageProvider.AliasVariables.Add("ESTOQUE_SUBGRUPOField", ESTOQUE_SUBGRUPOField);
            PageProvider.AliasVariables.Add("ESTOQUE_MODELOField", ESTOQUE_MODELOField);
            PageProvider.AliasVariables.Add("ESTOQUE_MARCAField", ESTOQUE_MARCAField);
            PageProvider.AliasVariables.Add("ESTOQUE_TIPOField", ESTOQUE_TIPOField);
            PageProvider.AliasVariables.Add("ESTOQUE_FORNECEDORField", ESTOQUE_FORNECEDORField);
            PageProvider.AliasVariables.Add("ESTOQUE_N_CONTROLEField", ESTOQUE_N_CONTROLEField);
            PageProvider.AliasVariables.Add("ESTOQUE_N_PATRIMONIOField", ESTOQUE_N_PATRIMONIOField);
            PageProvider.AliasVariables.Add("ESTOQUE_REFERENCIAField", ESTOQUE_REFERENCIAField);
            PageProvider.AliasVariables.Add("ESTOQUE_QTDEField", ESTOQUE_QTDEField);
            PageProvider.AliasVariables.Add("ESTOQUE_VALORField", ESTOQUE_VALORField);
            PageProvider.AliasVariables.Add("ESTOQUE_MINIMOField", ESTOQUE_MINIMOField);
            PageProvider.AliasVariables.Add("ESTOQUE_MAXIMOField", ESTOQUE_MAXIMOField);
            PageProvider.AliasVariables.Add("ESTOQUE_OBSERVACAOField", ESTOQUE_OBSERVACAOField);
            PageProvider.AliasVariables.Add("ESTOQUE_DEPARTAMENTOField", ESTOQUE_DEPARTAMENTOField);
            // The page itself is exposed to alias consumers under "BasePage".
            PageProvider.AliasVariables.Add("BasePage", this);
        }

        /// <summary>
        /// Reads ESTOQUE_ID from the repeater provider's current item, which DataPage_Load moved
        /// onto the clicked row before this event ran. The id is then passed to
        /// Cadastro_de_Estoque.aspx as Param_ID_ESTOQUE.
        /// </summary>
        protected void ___Button4_OnClick(object sender, EventArgs e)
        {
                                    bool success = true;
            Exception onError = null;
            try
            {
                // Convert.ToInt32 throws if the id is null-like or beyond the Int32 range; that
                // exception, like any from navigation, is caught below and shown as a page error.
                String[] parameters = { "Cadastro_de_Estoque.aspx?Param_ID_ESTOQUE=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["ESTOQUE_ID"].GetValue())};
                PageNavigate(parameters); 
           }
            catch (Exception ex)
            {
                success = false;
                onError = ex;
            }

            if (!success)
            {
                PageErrors.Add("Error",onError.Message);
                ShowErrors();
            }   
        }
         /// <summary>
         /// Same navigation as Button4's handler, producing the same target URL for the row's
         /// ESTOQUE_ID.
         /// </summary>
         protected void ___Button5_OnClick(object sender, EventArgs e)
        {
                                    bool success = true;
            Exception onError = null;
            try
            {
                String[] parameters = { "Cadastro_de_Estoque.aspx?Param_ID_ESTOQUE=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["ESTOQUE_ID"].GetValue())};
                PageNavigate(parameters); 
           }
            catch (Exception ex)
            {
                success = false;
                onError = ex;
            }

            if (!success)
            {
                PageErrors.Add("Error",onError.Message);
                ShowErrors();
            }   
        }

       

         /// <summary>
         /// Binds the list after all postback events, so the pager and search changes made during
         /// them are applied.
         /// </summary>
         protected override void OnLoadComplete(EventArgs e)
        {
            StartListControls();
            base.OnLoadComplete(e);
        }
        /// <summary>
        /// Moves Provider onto one record. A DataRow is located directly. Any other LineIndex is
        /// looked up in Repeaterindex, and its "name=value" pairs, separated by '§', become the
        /// filter for FindRecord. A key not in the map, or an empty map, leaves the provider where
        /// it is.
        /// </summary>
        public void DataListProviderSinc(object LineIndex, System.Collections.Hashtable Repeaterindex, GeneralDataProvider Provider)
        {
            if (LineIndex is System.Data.DataRow)
            {
                Provider.LocateRecordByRow((System.Data.DataRow)LineIndex);
            }
            else
            {
                if ((Repeaterindex.Count > 0) && Repeaterindex.ContainsKey(LineIndex))
                {
                    System.Collections.Generic.Dictionary<string, object> FilterField = new System.Collections.Generic.Dictionary<string, object>();
                    // With the single pair written by ItemDataBound, "ESTOQUE_ID=42" gives one
                    // filter entry: ESTOQUE_ID mapped to the string "42".
                    string[] Filters = Repeaterindex[LineIndex].ToString().Split(new char[] { '§' });
                    foreach (String Filter in Filters)
                    {
                        // The pair is cut at the first '=', so a value containing '=' keeps its
                        // remaining characters intact.
                        FilterField.Add(Filter.Substring(0, Filter.IndexOf("=")), Filter.Substring(Filter.IndexOf("=") + 1));
                    }
                    Provider.FindRecord(FilterField);
                }
            }
        }

         /// <summary>
         /// Runs before control event handlers, so the provider is already on the clicked row when
         /// Button4 or Button5 reads it.
         /// </summary>
         void DataPage_Load(object sender, EventArgs e)
        {
             if (IsPostBack)
            {
                // The raising control normally comes from __EVENTTARGET in
                // "Repeater1$ctl03$Button4" form. When that holds no '$', the name is taken from
                // the "|TargetControl:" part of __EVENTARGUMENT.
                String target = Request["__EVENTTARGET"];
                int lastIndex = target.LastIndexOf("$");
                if( lastIndex == -1)
                {
                    target = (Request["__EVENTARGUMENT"]);
                    int innerControlIndex = target.LastIndexOf("|TargetControl:");
                    if( innerControlIndex > -1 ) {
                        // 15 is the length of "|TargetControl:", and the result is the length of
                        // the name that follows, up to the next '|' or the end. For example, in
                        // "x|TargetControl:Repeater1$ctl01$Button4|y" the marker is at 1, the name
                        // starts at 16 and the next '|' is at 39, so the length is 39 - 15 - 1 =
                        // 23.
                        lastIndex =  target.IndexOf("|",innerControlIndex + 1) > -1 ? target.IndexOf("|",innerControlIndex + 1) - 15 - innerControlIndex : target.Length - 15 - innerControlIndex;
                        target = target.Substring(innerControlIndex+15, lastIndex);
                    }
                }
                int lastIndex1 = target.LastIndexOf("$");
                // Only events raised from inside Repeater1 trigger re-positioning; other postbacks
                // leave the provider alone.
                if ((target.StartsWith("Repeater1$")) && (lastIndex1 != -1))
                {
                    PageShow(zentatro.DataProviders.FormPositioningEnum.SELECTION);
                    // The trailing control name is dropped, and further segments are trimmed until
                    // one '$' is left, so "Repeater1$ctl03$Panel$Button4" becomes
                    // "Repeater1$ctl03". That matches the item UniqueID key stored by
                    // ItemDataBound.
                    String ControlId = target.Substring(0, lastIndex1);
                    while (ControlId.Count(c => c.Equals('$')) > 1) ControlId = ControlId.Substring(0, ControlId.LastIndexOf("$"));
                    DataListProviderSinc(ControlId, Repeater1Index, PageProvider.Repeater1RepeaterProvider.DataProvider);
                }
            }
        }

        /// <summary>
        /// Server commands are all routed to the local command handler with unchanged arguments.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }
    }
}
