/*
 * Serves a web page that lists rows of the tb_fornecedor table in a Telerik RadGrid, with
 * server-side paging, sorting and filtering, and with insert, update and delete done inside the
 * grid. The page-level form has no editable controls of its own: PageInsert is false and the
 * overrides for masks, start scripts and control enabling are empty. Grid events carry the work.
 * Grid_NeedDataSource turns column filters and sort expressions into a filter and an order-by on
 * the grid provider and fetches one page. Grid1_ItemCreated puts masks and client validation on
 * the edit row's text boxes. The update, insert and delete handlers build Hashtables of values and
 * keys, call the provider, then either cancel the grid command with the provider's errors or
 * redisplay the page. InitializeAlias copies the current item's fields into the public ...Field
 * members and into PageProvider.AliasVariables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using zentatro.DataProviders;

namespace zentatro.DataPages {
    
    
    /// <summary>
    /// Listagem_Geral_de_Fornecedores class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public class Listagem_Geral_de_Fornecedores : GeneralDataPage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Head1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        /// <summary>
        /// MainScriptManager control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.ScriptManager MainScriptManager;
        
        /// <summary>
        /// labModuleTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labModuleTitle;
        
        /// <summary>
        /// Div1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        
        /// <summary>
        /// Grid1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadGrid Grid1;
        
        /// <summary>
        /// labError control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labError;
        
        /// <summary>
        /// ___Form1_AjaxLoading control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
        
        /// <summary>
        /// MainAjaxPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        
        /// <summary>
        /// Form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Gets the Profile property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected global::System.Web.Profile.DefaultProfile Profile {
            // The cast throws InvalidCastException if the context profile is not a DefaultProfile.
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Gets the ApplicationInstance property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// PageProvider control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::zentatro.DataProviders.Listagem_Geral_de_FornecedoresPageProvider PageProvider;
        /// <summary>
        /// These overrides give GeneralDataPage this page's fixed identity: form, table, database,
        /// page name and project keys, each a constant string.
        /// </summary>
        public override string FormID {
            get {
                return "23716";
            }
        }
        
        public override string TableName {
            get {
                return "tb_fornecedor";
            }
        }
        
        public override string DatabaseName {
            get {
                return "gcm";
            }
        }
        
        public override string PageName {
            get {
                return "Listagem_Geral_de_Fornecedores.aspx";
            }
        }
        
        public override string ProjectID {
            get {
                return "1E7059CF";
            }
        }
        
        /// <summary>
        /// This returns the string "false", not a bool, because the property is typed as string.
        /// </summary>
        public override string TableParameters {
            get {
                return "false";
            }
        }
        
        /// <summary>
        /// OnInit and ClearFields read this value; because it is false, OnInit always calls
        /// DisableEnableContros(false).
        /// </summary>
        public override bool PageInsert {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// The three permission properties are evaluated again on every read by calling the
        /// inherited validation methods, so their result can change during a request. CanView alone
        /// is fixed at true.
        /// </summary>
        public override bool CanEdit {
            get {
                return this.UpdateValidation();
            }
        }
        
        public override bool CanInsert {
            get {
                return this.InsertValidation();
            }
        }
        
        public override bool CanDelete {
            get {
                return this.DeleteValidation();
            }
        }
        
        public override bool CanView {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// A false value means the page does not start in edit mode.
        /// </summary>
        public override bool OpenInEditMode {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// PageProvider is assigned only here. InitializeAlias, LoadItemFromControl,
        /// LoadItemFromGridControl and GetGridProvider all dereference it, so this must run before
        /// any of them.
        /// </summary>
        public override void CreateProvider() {
				PageProvider = new Listagem_Geral_de_FornecedoresPageProvider(this);
        }
        
        /// <summary>
        /// Initializes page content.
        /// </summary>
        private void InitializePageContent() {
        }
        
        /// <summary>
        /// Rebinds the grid starting from its first page.
        /// </summary>
        public override void GridRebind() {

            // The grid returns to its first page before reloading. With DataSource cleared, Rebind
            // raises NeedDataSource, so Grid_NeedDataSource queries page 0 again with the current
            // filters and sorts.
            Grid1.CurrentPageIndex = 0;
            Grid1.DataSource = null;
            Grid1.Rebind();
        }
        
        protected override void OnInit(System.EventArgs e) {
            // AjaxPanel and ErrorLabel are set before base.OnInit at the end, so the base page's
            // initialization already sees them.
            this.AjaxPanel = this.MainAjaxPanel;
            if (this.IsPostBack) {
                // The InitializeClient call is queued only on postbacks, while
                // RegisterClientValidateScript is queued on every request. Both are delayed 100 ms
                // through setTimeout.
                this.MainAjaxPanel.ResponseScripts.Add(@"setTimeout(""InitializeClient();"",100);");
            }
            this.MainAjaxPanel.ResponseScripts.Add(@"setTimeout(""RegisterClientValidateScript();"",100);");
            ErrorLabel = labError;

						// PageInsert is constant false, so this call always runs, and
						// DisableEnableContros is empty on this page.
						if (!PageInsert) DisableEnableContros(false);

            base.OnInit(e);
        }
        
        /// <summary>
        /// Updates Item with data from controls.
        /// </summary>
        /// <param name="Item">General Data Provider Item to be updated.</param>
        public override void UpdateItemFromControl(zentatro.DataProviders.GeneralDataProviderItem Item) {
					// No control values are copied into Item in any state. The method's only
					// effect is to rebuild the aliases from Item.
					if(PageState != FormStateEnum.DESIGN && IsPostBack)
					{						
					}
            this.InitializeAlias(Item);
        }
        
        /// <summary>
        /// Loads Item from data collected in PageProvider.
        /// </summary>
        /// <param name="EnableValidation">Turns on validation.</param>
        public override zentatro.DataProviders.GeneralDataProviderItem LoadItemFromControl(bool EnableValidation) {
            // Outside DESIGN state, Item keeps what GetDataProviderItem returned for DataProvider.
            zentatro.DataProviders.GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);

            if (PageState != FormStateEnum.DESIGN) {
            }
            else {
                // In DESIGN state, Item is replaced by the record at PageNumber read at the
                // current position from the main provider.
                Item = this.PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, 
																																							FormPositioningEnum.SelectCurrentPosition);
						}
            // Aliases are loaded before Validate runs, so AliasVariables reflect this Item during
            // validation. Auxiliary tables are filled only in INSERT state, also before
            // validation.
            if (EnableValidation) {
                // If Item is null here, every field read in InitializeAlias throws and is caught,
                // so all aliases fall back to 0 or the empty string.
                this.InitializeAlias(Item);
                    
										// Fill Auxiliar Tables
										if(PageState == FormStateEnum.INSERT)
										{
											FillAuxiliarTables();
										}
                    PageProvider.Validate(Item);
            }

            // A null Item adds no errors and is returned as null.
            if(Item != null)
							PageErrors.Add(Item.Errors);

            return Item;
        }
        
        /// <summary>
        /// No page-level masks are defined here. Masks for the grid's edit row are applied in
        /// Grid1_ItemCreated.
        /// </summary>
        public override void DefineMask() {
        }
        
        /// <summary>
        /// Defines scripts to be executed at the begining of Web Form load.
        /// </summary>
        /// <remarks>
        /// Registered scripts are supposed to be found in the page ASPX file. Therefore this
        /// function is typically used to set scripts functions on page controls properties
        /// such as onclick.
        /// </remarks>
        public override void DefineStartScripts() {
        }
        
        /// <summary>
        /// This is empty, so the calls from OnInit, ClearFields and PageEdit change no controls on
        /// this page.
        /// </summary>
        public override void DisableEnableContros(bool Action) {
        }
        
        /// <summary>
        /// The ShouldClearFields branch does nothing, so only PageState decides the result. Since
        /// PageInsert is false, the DESIGN state leads to DisableEnableContros(false) and any other
        /// state leads to DisableEnableContros(true).
        /// </summary>
        public override void ClearFields(bool ShouldClearFields) {
            // Controls collection may be in state prior to last search.
            // If fields should not be cleared, then repopulate controls with data from current record. 
						if (ShouldClearFields) {
            }

						if (!PageInsert && PageState == FormStateEnum.DESIGN) DisableEnableContros(false);
            else DisableEnableContros(true);
        }

        public override void ShowInitialValues() {
        }

        /// <summary>
        /// Puts Web Form into edit mode.
        /// </summary>
				public override void PageEdit() {
            // Controls are enabled before the base class switches the form into edit mode.
            DisableEnableContros(true);
                        
            base.PageEdit();
        }

        public override void ShowFormulas() {
        }
        /// <summary>
        /// InitializePageContent is empty, so this passes Item straight to the base implementation.
        /// </summary>
        public override void DefinePageContent(zentatro.DataProviders.GeneralDataProviderItem Item) {
            InitializePageContent();
            base.DefinePageContent(Item);
        }
        /// <summary>
        /// Defines alias mapping.
        /// </summary>
        public override void InitializeAlias(zentatro.DataProviders.GeneralDataProviderItem Item) {
            // A new dictionary is made on each call because every Add below would throw
            // ArgumentException on a key left over from an earlier call.
            this.PageProvider.AliasVariables = new Dictionary<string, object>();
            this.PageProvider.AliasVariables.Clear();

						// Load current record fields into script variables 
						// for calculations and validations.
            try { FOR_IDField = long.Parse( Item["FOR_ID"].GetFormattedValue(),System.Globalization.CultureInfo.CurrentCulture); }
            catch { FOR_IDField = 0 ; }
            // Each field is read in its own try block, so a missing field, a null Item or a failed
            // parse resets only that field. String fields fall back to "" and the three long
            // fields fall back to 0.
            try { FOR_RAZAO_SOCIALField = Item["FOR_RAZAO_SOCIAL"].GetFormattedValue(); }
            catch { FOR_RAZAO_SOCIALField = ""; }
            try { FOR_FANTASIAField = Item["FOR_FANTASIA"].GetFormattedValue(); }
            catch { FOR_FANTASIAField = ""; }
            try { FOR_CNPJField = Item["FOR_CNPJ"].GetFormattedValue(); }
            catch { FOR_CNPJField = ""; }
            try { FOR_INS_ESTADUALField = Item["FOR_INS_ESTADUAL"].GetFormattedValue(); }
            catch { FOR_INS_ESTADUALField = ""; }
            // The mask on this column allows 15 digits, which fits in a long. A value with any
            // non-digit character, or one above 9223372036854775807, makes long.Parse throw, and
            // the field becomes 0.
            try { FOR_INS_MUNICIPALField = long.Parse( Item["FOR_INS_MUNICIPAL"].GetFormattedValue(),System.Globalization.CultureInfo.CurrentCulture); }
            catch { FOR_INS_MUNICIPALField = 0 ; }
            try { FOR_ENDERECOField = Item["FOR_ENDERECO"].GetFormattedValue(); }
            catch { FOR_ENDERECOField = ""; }
            try { FOR_BAIRROField = Item["FOR_BAIRRO"].GetFormattedValue(); }
            catch { FOR_BAIRROField = ""; }
            try { FOR_CIDADEField = Item["FOR_CIDADE"].GetFormattedValue(); }
            catch { FOR_CIDADEField = ""; }
            try { FOR_UFField = Item["FOR_UF"].GetFormattedValue(); }
            catch { FOR_UFField = ""; }
            try { FOR_CEPField = Item["FOR_CEP"].GetFormattedValue(); }
            catch { FOR_CEPField = ""; }
            // long.Parse with the current culture accepts only an optional sign and digits plus
            // surrounding spaces. A formatted value such as "(11) 2345-6789" throws
            // FormatException, so FOR_TELEFONEField becomes 0.
            try { FOR_TELEFONEField = long.Parse( Item["FOR_TELEFONE"].GetFormattedValue(),System.Globalization.CultureInfo.CurrentCulture); }
            catch { FOR_TELEFONEField = 0 ; }
            try { FOR_CONTATOField = Item["FOR_CONTATO"].GetFormattedValue(); }
            catch { FOR_CONTATOField = ""; }
            try { FOR_EMAILField = Item["FOR_EMAIL"].GetFormattedValue(); }
            catch { FOR_EMAILField = ""; }
            try { FOR_SITEField = Item["FOR_SITE"].GetFormattedValue(); }
            catch { FOR_SITEField = ""; }
            try { FOR_TIPO_LOGRADOUROField = Item["FOR_TIPO_LOGRADOURO"].GetFormattedValue(); }
            catch { FOR_TIPO_LOGRADOUROField = ""; }
            try { FOR_OBSERVACAOField = Item["FOR_OBSERVACAO"].GetFormattedValue(); }
            catch { FOR_OBSERVACAOField = ""; }

						// Load fields into script variable container.
            this.PageProvider.AliasVariables.Add("FOR_IDField", FOR_IDField);
            // The dictionary keys equal the member names, so consumers of AliasVariables can look
            // up a value by the member's name.
            this.PageProvider.AliasVariables.Add("FOR_RAZAO_SOCIALField", FOR_RAZAO_SOCIALField);
            this.PageProvider.AliasVariables.Add("FOR_FANTASIAField", FOR_FANTASIAField);
            this.PageProvider.AliasVariables.Add("FOR_CNPJField", FOR_CNPJField);
            this.PageProvider.AliasVariables.Add("FOR_INS_ESTADUALField", FOR_INS_ESTADUALField);
            this.PageProvider.AliasVariables.Add("FOR_INS_MUNICIPALField", FOR_INS_MUNICIPALField);
            this.PageProvider.AliasVariables.Add("FOR_ENDERECOField", FOR_ENDERECOField);
            this.PageProvider.AliasVariables.Add("FOR_BAIRROField", FOR_BAIRROField);
            this.PageProvider.AliasVariables.Add("FOR_CIDADEField", FOR_CIDADEField);
            this.PageProvider.AliasVariables.Add("FOR_UFField", FOR_UFField);
            this.PageProvider.AliasVariables.Add("FOR_CEPField", FOR_CEPField);
            this.PageProvider.AliasVariables.Add("FOR_TELEFONEField", FOR_TELEFONEField);
            this.PageProvider.AliasVariables.Add("FOR_CONTATOField", FOR_CONTATOField);
            this.PageProvider.AliasVariables.Add("FOR_EMAILField", FOR_EMAILField);
            this.PageProvider.AliasVariables.Add("FOR_SITEField", FOR_SITEField);
            this.PageProvider.AliasVariables.Add("FOR_TIPO_LOGRADOUROField", FOR_TIPO_LOGRADOUROField);
            this.PageProvider.AliasVariables.Add("FOR_OBSERVACAOField", FOR_OBSERVACAOField);
            // The page itself is stored under "BasePage", which gives code holding the aliases a
            // reference to this page object.
            this.PageProvider.AliasVariables.Add("BasePage", this);
        }
        /// <summary>
        /// Executes callback function.
        /// </summary>
        /// <param name="CommandName">Name of client script function to handle this callback.</param>
        /// <param name="TargetName">Function specific string.</param>
        /// <param name="Parameters">Function specific arguments.</param>
        /// <remarks>
        /// CommandName, TargetName and Parameters are supposed to be included in client eventHandle.
        /// The form of the event handle call will be:
        /// DoEventHandle(CommandName, TargetName, Parameters)
        /// 
        /// Either CommandName or TargetName are used to indicate process name.
        /// Parameters is supposed to be a string array.
        /// 
        /// For backwards compatibility the parameter-list can also be empty, or filled with only 1 or 2 parameters.
        /// The meaning of the parameters is then identical to the BASEPAGE.js created function DoEventHandle.
        /// </remarks>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters) {
            // Every command goes to ExecuteLocalCommandRequest with its arguments unchanged.
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }
        
        /// <summary>
        /// Returns a GeneralDataProviderItem object containing fields of a given grid row.
        /// </summary>
        /// <param name="EnableValidation">Defines whether validation should be executed or not.</param> 
        /// <param name="GridId">Identification number of the grid to load the item from.</param>
        /// <returns>GeneralDataProviderItem containing current grid row data.</returns> 
        /// <remarks>Typically, the developer must fill GridFill method using this returned object.
        /// If the item is already initialized no new item is created and the same object is used.
        /// </remarks>
        public override zentatro.DataProviders.GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId) {
            // Any GridId other than "Grid1" matches no case, so the method returns null.
            zentatro.DataProviders.GeneralDataProviderItem Item = null;

						switch(GridId)
						{
							case "Grid1": 
								// An item the grid provider already holds is reused rather than
								// replaced. A new one is obtained only when the provider has none.
								if(this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.DataProvider.Item == null)
								{
									Item = this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GetDataProviderItem();
								}
								else
								{
									Item = this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.DataProvider.Item;
								}
							
								// This runs before the copy below. For the 17 fields copied
								// afterwards, the values left in Item are the ones from GridData.
								this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.RaiseSetRelationFields(this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider, Item);

            // Each of the 17 FOR_ fields is copied from the provider's GridData under the same
            // key. The order differs from InitializeAlias, but each key is handled on its own.
            Item.SetFieldValue(Item["FOR_ID"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_ID"]);
            Item.SetFieldValue(Item["FOR_RAZAO_SOCIAL"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_RAZAO_SOCIAL"]);
            Item.SetFieldValue(Item["FOR_FANTASIA"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_FANTASIA"]);
            Item.SetFieldValue(Item["FOR_CNPJ"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_CNPJ"]);
            Item.SetFieldValue(Item["FOR_INS_ESTADUAL"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_INS_ESTADUAL"]);
            Item.SetFieldValue(Item["FOR_INS_MUNICIPAL"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_INS_MUNICIPAL"]);
            Item.SetFieldValue(Item["FOR_TIPO_LOGRADOURO"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_TIPO_LOGRADOURO"]);
            Item.SetFieldValue(Item["FOR_ENDERECO"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_ENDERECO"]);
            Item.SetFieldValue(Item["FOR_BAIRRO"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_BAIRRO"]);
            Item.SetFieldValue(Item["FOR_CIDADE"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_CIDADE"]);
            Item.SetFieldValue(Item["FOR_UF"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_UF"]);
            Item.SetFieldValue(Item["FOR_CEP"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_CEP"]);
            Item.SetFieldValue(Item["FOR_TELEFONE"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_TELEFONE"]);
            Item.SetFieldValue(Item["FOR_CONTATO"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_CONTATO"]);
            Item.SetFieldValue(Item["FOR_EMAIL"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_EMAIL"]);
            Item.SetFieldValue(Item["FOR_SITE"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_SITE"]);
            Item.SetFieldValue(Item["FOR_OBSERVACAO"], this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.GridData["FOR_OBSERVACAO"]);

								// The grid provider's aliases are built from the filled Item
								// before its optional validation, mirroring the order used for the
								// page in LoadItemFromControl.
								this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.InitializeAlias(Item);
								if(EnableValidation)
								{
									this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider.Validate(Item);
			 					}
								break;
						}

            return Item;
        }

        /// <summary> 
        /// Applies grid operations permissions to grid controls.
				/// </summary> 
        public override void setGridPerm() {
            // Set CUD grid commands permissions.
            if (!this.PageOperations.AllowInsert) Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;

            // The edit column is expected at index 0 and is hidden only when it really is a
            // GridEditCommandColumn and updates are not allowed.
            if (Grid1.Columns[0] is GridEditCommandColumn && !this.PageOperations.AllowUpdate) Grid1.Columns[0].Visible = false;

            // The last column is hidden only if it is a GridButtonColumn whose CommandName is
            // "Delete" and deletes are not allowed. Any other last column stays visible.
            if ((Grid1.Columns.Count > 0) && Grid1.Columns[Grid1.Columns.Count - 1] is GridButtonColumn &&
								(Grid1.Columns[Grid1.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete" && !this.PageOperations.AllowDelete)
                Grid1.Columns[Grid1.Columns.Count - 1].Visible = false;
        }
		
        /// <summary>
        /// Occurs when a new item is created on the Grid1.
        /// </summary>
        protected void Grid1_ItemCreated(object sender, GridItemEventArgs e) {
            // Edit command column modifications.
            if (e.Item is GridEditableItem && e.Item.IsInEditMode) {
								// The width toggles on each edit-mode creation. A visible column
								// at width 20 becomes 70. At width 70 the else branch sets it back
								// to 20, and a hidden column is always set to 20.
								if (Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && this.PageOperations.AllowUpdate) {
                    if ((Grid1.Columns[0].HeaderStyle.Width == 20) && Grid1.Columns[0].Visible)
                        Grid1.Columns[0].HeaderStyle.Width = 70;
                    else Grid1.Columns[0].HeaderStyle.Width = 20;
                }

                // Each editor is looked up by its unique name, GridColumn1 to GridColumn17. Every
                // one of them must be a GridTextBoxColumnEditor, otherwise the "as" cast gives
                // null and reading TextBoxControl throws NullReferenceException.
                GridEditableItem item = (GridEditableItem)e.Item; 

                // Item 0 Validação
                    TextBox textBoxFOR_ID = (item.EditManager.GetColumnEditor("GridColumn1") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_ID.Width = 50;
										// For the digit patterns the length argument equals the
										// pattern's length: 10 here, 18 for CNPJ, 15 for
										// INS_MUNICIPAL, 9 for CEP and 14 for TELEFONE. The "@!"
										// columns get separate lengths of 50 or 25.
										Mask.SetMask(textBoxFOR_ID, "9999999999", 10, true);
										// Every masked box gets the same three steps: an onblur
										// handler, an isGrid marker attribute, then ApplyMasks.
										textBoxFOR_ID.Attributes.Add("onblur", "OnMaskBlur();");
										textBoxFOR_ID.Attributes.Add("isGrid", "true");
										this.ApplyMasks(textBoxFOR_ID);
                // Item 1 Validação
                    TextBox textBoxFOR_RAZAO_SOCIAL = (item.EditManager.GetColumnEditor("GridColumn2") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_RAZAO_SOCIAL.Width = 128;
										// Four columns are required: RAZAO_SOCIAL, CNPJ,
										// INS_ESTADUAL and INS_MUNICIPAL. Each names a client
										// function GridColumnN_Validation plus a message. The
										// jQuery validationEngine is attached to #Grid1 once all
										// boxes are set up.
										textBoxFOR_RAZAO_SOCIAL.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn2_Validation]]");
										textBoxFOR_RAZAO_SOCIAL.Attributes.Add("data-validation-message", "RAZAO_SOCIAL não pode ser vazio!");
                // Item 2 Validação
                    TextBox textBoxFOR_FANTASIA = (item.EditManager.GetColumnEditor("GridColumn3") as GridTextBoxColumnEditor).TextBoxControl;
										// Several columns only get a width, with no mask or
										// validation: FANTASIA, TIPO_LOGRADOURO, UF, EMAIL, SITE
										// and OBSERVACAO.
										textBoxFOR_FANTASIA.Width = 152;
                // Item 3 Validação
                    TextBox textBoxFOR_CNPJ = (item.EditManager.GetColumnEditor("GridColumn4") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_CNPJ.Width = 97;
										textBoxFOR_CNPJ.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn4_Validation]]");
										textBoxFOR_CNPJ.Attributes.Add("data-validation-message", "CNPJ não pode ser vazio!");
										// CNPJ is the one column with both a required-field rule
										// and a mask.
										Mask.SetMask(textBoxFOR_CNPJ, "99.999.999/9999-99", 18, false);
										textBoxFOR_CNPJ.Attributes.Add("onblur", "OnMaskBlur();");
										textBoxFOR_CNPJ.Attributes.Add("isGrid", "true");
										this.ApplyMasks(textBoxFOR_CNPJ);
                // Item 4 Validação
                    TextBox textBoxFOR_INS_ESTADUAL = (item.EditManager.GetColumnEditor("GridColumn5") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_INS_ESTADUAL.Width = 78;
										textBoxFOR_INS_ESTADUAL.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn5_Validation]]");
										textBoxFOR_INS_ESTADUAL.Attributes.Add("data-validation-message", "INS_ESTADUAL não pode ser vazio!");
                // Item 5 Validação
                    TextBox textBoxFOR_INS_MUNICIPAL = (item.EditManager.GetColumnEditor("GridColumn6") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_INS_MUNICIPAL.Width = 78;
										textBoxFOR_INS_MUNICIPAL.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn6_Validation]]");
										textBoxFOR_INS_MUNICIPAL.Attributes.Add("data-validation-message", "INS_MUNICIPAL não pode ser vazio!");
										Mask.SetMask(textBoxFOR_INS_MUNICIPAL, "999999999999999", 15, true);
										textBoxFOR_INS_MUNICIPAL.Attributes.Add("onblur", "OnMaskBlur();");
										textBoxFOR_INS_MUNICIPAL.Attributes.Add("isGrid", "true");
										this.ApplyMasks(textBoxFOR_INS_MUNICIPAL);
                // Item 6 Validação
                    TextBox textBoxFOR_TIPO_LOGRADOURO = (item.EditManager.GetColumnEditor("GridColumn7") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_TIPO_LOGRADOURO.Width = 78;
                // Item 7 Validação
                    TextBox textBoxFOR_ENDERECO = (item.EditManager.GetColumnEditor("GridColumn8") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_ENDERECO.Width = 78;
										Mask.SetMask(textBoxFOR_ENDERECO, "@!", 50, false);
										textBoxFOR_ENDERECO.Attributes.Add("onblur", "OnMaskBlur();");
										textBoxFOR_ENDERECO.Attributes.Add("isGrid", "true");
										this.ApplyMasks(textBoxFOR_ENDERECO);
                // Item 8 Validação
                    TextBox textBoxFOR_BAIRRO = (item.EditManager.GetColumnEditor("GridColumn9") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_BAIRRO.Width = 78;
										Mask.SetMask(textBoxFOR_BAIRRO, "@!", 50, false);
										textBoxFOR_BAIRRO.Attributes.Add("onblur", "OnMaskBlur();");
										textBoxFOR_BAIRRO.Attributes.Add("isGrid", "true");
										this.ApplyMasks(textBoxFOR_BAIRRO);
                // Item 9 Validação
                    TextBox textBoxFOR_CIDADE = (item.EditManager.GetColumnEditor("GridColumn10") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_CIDADE.Width = 78;
										Mask.SetMask(textBoxFOR_CIDADE, "@!", 50, false);
										textBoxFOR_CIDADE.Attributes.Add("onblur", "OnMaskBlur();");
										textBoxFOR_CIDADE.Attributes.Add("isGrid", "true");
										this.ApplyMasks(textBoxFOR_CIDADE);
                // Item 10 Validação
                    TextBox textBoxFOR_UF = (item.EditManager.GetColumnEditor("GridColumn11") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_UF.Width = 78;
                // Item 11 Validação
                    TextBox textBoxFOR_CEP = (item.EditManager.GetColumnEditor("GridColumn12") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_CEP.Width = 78;
										Mask.SetMask(textBoxFOR_CEP, "99999-999", 9, false);
										textBoxFOR_CEP.Attributes.Add("onblur", "OnMaskBlur();");
										textBoxFOR_CEP.Attributes.Add("isGrid", "true");
										this.ApplyMasks(textBoxFOR_CEP);
                // Item 12 Validação
                    TextBox textBoxFOR_TELEFONE = (item.EditManager.GetColumnEditor("GridColumn13") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_TELEFONE.Width = 78;
										Mask.SetMask(textBoxFOR_TELEFONE, "(99) 9999-9999", 14, true);
										textBoxFOR_TELEFONE.Attributes.Add("onblur", "OnMaskBlur();");
										textBoxFOR_TELEFONE.Attributes.Add("isGrid", "true");
										this.ApplyMasks(textBoxFOR_TELEFONE);
                // Item 13 Validação
                    TextBox textBoxFOR_CONTATO = (item.EditManager.GetColumnEditor("GridColumn14") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_CONTATO.Width = 78;
										Mask.SetMask(textBoxFOR_CONTATO, "@!", 25, false);
										textBoxFOR_CONTATO.Attributes.Add("onblur", "OnMaskBlur();");
										textBoxFOR_CONTATO.Attributes.Add("isGrid", "true");
										this.ApplyMasks(textBoxFOR_CONTATO);
                // Item 14 Validação
                    TextBox textBoxFOR_EMAIL = (item.EditManager.GetColumnEditor("GridColumn15") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_EMAIL.Width = 78;
                // Item 15 Validação
                    TextBox textBoxFOR_SITE = (item.EditManager.GetColumnEditor("GridColumn16") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_SITE.Width = 78;
                // Item 16 Validação
                    TextBox textBoxFOR_OBSERVACAO = (item.EditManager.GetColumnEditor("GridColumn17") as GridTextBoxColumnEditor).TextBoxControl;
										textBoxFOR_OBSERVACAO.Width = 78;
								//Grid validation.
								this.MainAjaxPanel.ResponseScripts.Add(@"jQuery(""#Grid1"").validationEngine();");




	 		// This hook runs only for editable items in edit mode, after all edit-row controls are
	 		// configured.
	 		GridItemCreatedFinished(sender, e);
            }
        }
        
        protected void Grid1_ItemDataBound(object sender, GridItemEventArgs e) {
            // The page-size combo and its label are hidden, so users cannot change PageSize.
            // Grid_NeedDataSource passes that fixed size to SelectItems. The pager template must
            // contain both controls, since the direct casts are not checked for null.
            if (e.Item is GridPagerItem) {
                GridPagerItem pagerItem = (GridPagerItem)e.Item;

                RadComboBox combo = (RadComboBox)pagerItem.FindControl("PageSizeComboBox");
                combo.Visible = false;

                Label label2 = (Label)pagerItem.FindControl("ChangePageSizeLabel");
                label2.Visible = false;
            }


            // Focus goes to the first control in the cell of column index 1 of the insert row,
            // because index 0 holds the edit command column.
            if (e.Item is GridDataInsertItem  && e.Item.OwnerTableView.IsItemInserted) {
                GridDataInsertItem insertItem = (GridDataInsertItem)e.Item;
                if (Grid1.Columns.Count > 0 && insertItem[Grid1.Columns[1]].Controls.Count > 0)
                    insertItem[Grid1.Columns[1]].Controls[0].Focus();
            }
        }
        
        
        /// <summary>
        /// Occurs when an item on Grid1 executes one of its commands.
        /// </summary>
        protected void Grid1_ItemCommand(object source, GridCommandEventArgs e) {
            RadGrid currGrid = (RadGrid) source;
            
            // Opening an insert closes open edit rows, and opening an edit clears the insert flag.
            // Together they keep the insert row and edit rows from being open at the same time.
            if (e.CommandName == "InitInsert")
                currGrid.MasterTableView.ClearEditItems();

            if (e.CommandName == "Edit")
                e.Item.OwnerTableView.IsItemInserted = false;
            
            // Every other expanded row is collapsed, so at most the clicked row stays expanded.
            if (e.CommandName == "ExpandCollapse") {
                foreach (GridItem gridItem in e.Item.OwnerTableView.Items) {
                    if (gridItem.Expanded && gridItem != e.Item)
                        gridItem.Expanded = false;
                }
            }

            // For the four export commands, paging is turned off so the export holds all rows
            // rather than the current page, and the file opens in a new window.
            if ((e.CommandName == "ExportToWord") || (e.CommandName == "ExportToPdf") ||
                 (e.CommandName == "ExportToExcel") || (e.CommandName == "ExportToCsv")) {
                currGrid.AllowPaging = false;
                currGrid.ExportSettings.IgnorePaging = true;
                currGrid.ExportSettings.OpenInNewWindow = true;
            }

            if (e.CommandName == "Filter") {
                // The argument pair holds the filter function name in First and the column's
                // unique name in Second. Enum.Parse throws ArgumentException for a name that is
                // not a GridKnownFunction. The function set here is read by Grid_NeedDataSource.
                Pair args = (Pair)e.CommandArgument;
                currGrid.MasterTableView.Columns.FindByUniqueName(args.Second.ToString()).CurrentFilterFunction = (GridKnownFunction)System.Enum.Parse(typeof(GridKnownFunction),args.First.ToString());
            
            }
        }

        /// <summary>
        /// This maps a .NET type name, as given by DataType.Name, to the field type that Dao.ToSql
        /// expects. For example, "Int64" becomes LONG_INT, and "Decimal" and "Double" both become
        /// FLOAT. "String", "Int16" and any unknown name fall to STRING.
        /// </summary>
        protected COMPONENTS.Data.FieldType ReplaceDataType(string dataType)
        {
					switch(dataType)
					{
						case "Binary":
							return COMPONENTS.Data.FieldType.BYTEARRAY;
						case "Boolean":
							return COMPONENTS.Data.FieldType.BOOL;
						case "DateTime":
							return COMPONENTS.Data.FieldType.DATETIME;
						case "Decimal":
						case "Double":
							return COMPONENTS.Data.FieldType.FLOAT;
						case "Int32":
							return COMPONENTS.Data.FieldType.INTEGER;
						case "Int64":
						case "Long":
							return COMPONENTS.Data.FieldType.LONG_INT;
						case "Memo":
							return COMPONENTS.Data.FieldType.MEMO;
						default:
							return COMPONENTS.Data.FieldType.STRING;
					}
        }

				public override void  RefreshOnNavigation()
				{
          // Navigating away closes any open edit row and the insert row.
          Grid1.MasterTableView.ClearEditItems();
          Grid1.MasterTableView.IsItemInserted = false;
				}

        /// <summary>
        /// Occurs when grid filter control is created.
        /// </summary>
        protected void Grid_Init(object sender, EventArgs e) {

            // The grid filter menu loses its Between and NotBetween entries.
            RadGrid currGrid = (RadGrid) sender;

            // Remove unsupported filtering operations. 
            GridFilterMenu menu = currGrid.FilterMenu;
            int i = 0;
            // The index advances only when nothing was removed, because RemoveAt shifts later
            // items down. For the menu [A, Between, NotBetween, B], Between is removed at i=1,
            // NotBetween moves to index 1 and is removed on the next check, then A and B stay.
            while (i < menu.Items.Count)
            {
                if (menu.Items[i].Value == "Between" || menu.Items[i].Value == "NotBetween")
                {
                    menu.Items.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }
        
        /// <summary>
        /// Occurs when grid requests data.
        /// </summary>
        protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e) {
            // Each column's current filter adds one condition, joined by " AND ". For example,
            // Contains "abc" on one column and EqualTo 5 on another gives "colA LIKE '%abc%' AND
            // colB = 5", with quoting and literals produced by Dao. Columns whose function matches
            // no case add nothing.
            int virtualItemCount = 0;
            string defaultFilter = "";
            
            RadGrid currGrid = (RadGrid) source;     
			
            
            foreach(GridColumn column in currGrid.MasterTableView.Columns) {
                switch (column.CurrentFilterFunction.ToString()) {
                    case "Contains":
                        // The separator is added only when a condition already exists, so the
                        // filter never begins with AND.
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        // Contains wraps the value in % on both sides. StartsWith appends %, and
                        // EndsWith prepends it. The SQL literal type comes from the column's data
                        // type through ReplaceDataType.
                        defaultFilter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " LIKE " + Dao.ToSql("%" + column.CurrentFilterValue + "%",ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    case "DoesNotContain":
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        defaultFilter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " NOT LIKE " + Dao.ToSql("%" + column.CurrentFilterValue + "%",ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    case "StartsWith":
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        defaultFilter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " LIKE " + Dao.ToSql(column.CurrentFilterValue + "%",ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    case "EndsWith":
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        defaultFilter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " LIKE " + Dao.ToSql("%" + column.CurrentFilterValue,ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    case "EqualTo":
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        defaultFilter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " = " + Dao.ToSql(column.CurrentFilterValue,ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    case "NotEqualTo":
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        // NotEqualTo negates the equality with a leading Not rather than <>, and
                        // uses the field name exactly as GetActiveDataField returns it.
                        defaultFilter += "Not " + ((GridEditableColumn)column).GetActiveDataField() + " = " + Dao.ToSql(column.CurrentFilterValue,ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    case "GreaterThan":
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        defaultFilter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " > " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    case "LessThan":
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        defaultFilter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " < " + Dao.ToSql(column.CurrentFilterValue,ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    case "GreaterThanOrEqualTo":
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        defaultFilter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " >= " + Dao.ToSql(column.CurrentFilterValue,ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    case "LessThanOrEqualTo":
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        defaultFilter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " <= " + Dao.ToSql(column.CurrentFilterValue,ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;
                    case "IsEmpty":
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        // The empty and null tests compare against '' or use IS NULL / IS NOT
                        // NULL, and ignore the filter value.
                        defaultFilter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " = ''";
                        break;
                    case "NotIsEmpty":
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        defaultFilter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " <> ''";
                        break;
                    case "IsNull":
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        defaultFilter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " IS NULL ";
                        break;
                    case "NotIsNull":
                        if (!string.IsNullOrEmpty(defaultFilter))
                            defaultFilter += " AND ";
                        defaultFilter += Dao.PoeColAspas(((GridEditableColumn)column).GetActiveDataField()) + " IS NOT NULL ";
                        break;
                }              
				
            }

            // When any condition was built, the grid's own FilterExpression is cleared and the
            // condition goes to the provider's InitialFilter. When none was built, InitialFilter
            // is left as it was.
            if (defaultFilter != "") {
                currGrid.MasterTableView.FilterExpression = "";
                this.GetGridProvider(currGrid).DataProvider.InitialFilter = defaultFilter;
            }
            
            if (currGrid.MasterTableView.SortExpressions.Count > 0) {
                string sortExp = "";
                foreach (GridSortExpression sortItem in currGrid.MasterTableView.SortExpressions) {
                    // Each sort expression adds "column order, " and the last two characters are
                    // then cut. For Name ascending and City descending, "Name ASC, City DESC, "
                    // becomes "Name ASC, City DESC". With no sort expressions, OrderBy is left
                    // unchanged.
                    sortExp = sortExp + this.GetGridProvider(currGrid).DataProvider.Dao.PoeColAspas(sortItem.FieldName) + " " + sortItem.SortOrderAsString() + ", ";
                }
                this.GetGridProvider(currGrid).DataProvider.OrderBy = sortExp.Remove(sortExp.Length - 2);
            }
            
            // The provider returns only the rows of the current page and reports the total count
            // through the out parameter. That total goes into VirtualItemCount, so the pager
            // counts pages from all rows rather than the rows returned.
            currGrid.DataSource = this.GetGridProvider(currGrid).DataProvider.SelectItems(currGrid.CurrentPageIndex, 
                                                  currGrid.PageSize,
                                                  out virtualItemCount);
            currGrid.VirtualItemCount = virtualItemCount;

        }
        
        /// <summary>
        /// Occurs when Grid1 sends an update command.
        /// </summary>
        protected void Grid_UpdateCommand(object source, GridCommandEventArgs e) {
            GridEditableItem editableItem = (GridEditableItem)e.Item; 
            RadGrid Grid = (RadGrid) source;

						 
						// Item1 holds the edited values with the grid keys added, and Item2 holds
						// the original key values. Only Item1 passes through
						// DefineGridInsertValues.
						Tuple<Hashtable, Hashtable> tuple = FillGridValues(editableItem,Grid);
		    
            GetGridProvider(Grid).UpdateItem(
										this, Grid.ID, 
										this.DefineGridInsertValues(Grid.ID, tuple.Item1), 
										tuple.Item2);

			      // Provider errors cancel the command, which keeps the edit row open, and are
			      // copied into PageErrors. On success the grid reloads and the page is shown
			      // again at the current position.
			      if (GetGridProvider(Grid).PageErrors != null) {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
            {
                Grid.DataSource = null;
                Grid.Rebind();
                PageShow(FormPositioningEnum.SelectCurrentPosition, true);
            }
        }
        
        /// <summary>
        /// Occurs when Grid1 sends an insert command.
        /// </summary>
        protected void Grid_InsertCommand(object source, GridCommandEventArgs e) {
            GridEditableItem editableItem = (GridEditableItem)e.Item; 
            RadGrid Grid = (RadGrid) source;
            
            Hashtable updatedValues = new Hashtable();
            // An insert has no original row, so only the extracted cell values are sent, with no
            // key table.
            e.Item.OwnerTableView.ExtractValuesFromItem(updatedValues, editableItem);
						            
			      GetGridProvider(Grid).InsertItem(this, Grid.ID, this.DefineGridInsertValues(Grid.ID, updatedValues));

            if (GetGridProvider(Grid).PageErrors != null) {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
                PageShow(FormPositioningEnum.SelectCurrentPosition, true);
        }
				
        /// <summary>
        /// Occurs when a Grid1 sends a delete command.
        /// </summary>
        protected void Grid_DeleteCommand(object source, GridCommandEventArgs e) {
            RadGrid Grid = (RadGrid) source;
						
            // Only the clicked row is deleted, because DeleteAllItems is false.
            DeleteGrid(Grid, false, (GridEditableItem)e.Item);

            if (GetGridProvider(Grid).PageErrors != null) {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
                PageShow(FormPositioningEnum.SelectCurrentPosition, true);
        }   
				
        /// <summary>
        /// Delete all itens that have foreign keys linked with the current record.
        /// </summary> 
        public override void DeleteChildItens() {
            // No child deletion of its own is done here; the base implementation runs unchanged.
            base.DeleteChildItens();
        }

        /// <summary>
        /// Deletes all item from given grid. 
        /// </summary>
        public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem) {    
            int index = 0;

            if (!DeleteAllItems) {
                // In single mode the loop below starts at the clicked row's index, deletes that
                // one row, and breaks.
                index = SingleItem.ItemIndex;
            }
            else {
                // If all items should be deleted, set the current Grid data source to null and rebind it.
                // This will make sure all data will be loaded, not only the data in the current page.
                Grid.DataSource = null;
                Grid.CurrentPageIndex = 0;
                // In all-items mode the grid first reloads from page 0.
                Grid.Rebind();
            }
            
            // In all-items mode each pass deletes every row on the current page from index 0, then
            // resets to page 0 and reloads, so the next pass sees the rows that remain. An error
            // does not stop the rest of its pass, but the while condition stops any further pass.
            // If PageErrors already has entries on entry, nothing is deleted.
            while (Grid.Items.Count != 0 && PageErrors.Count == 0) { 
                //We only delete item from the first up to the last without trying to accesss other pages.
                for (int i = index; i < Grid.MasterTableView.Items.Count; i++) {
									GridEditableItem editableItem = Grid.MasterTableView.Items[i] as GridEditableItem;
						
									// Delete uses the same key tables as update: new values with
									// keys, and original keys by provider field name.
									Tuple<Hashtable, Hashtable> tuple = FillGridValues(editableItem,Grid);
		    
                  GetGridProvider(Grid).DeleteItem(
											this, Grid.ID, 
											tuple.Item1, 
											tuple.Item2);

                  if (GetGridProvider(Grid).PageErrors != null)
                      PageErrors.Add(GetGridProvider(Grid).PageErrors);

                    if (!DeleteAllItems)
                        break;
                }
                
                Grid.DataSource = null;
                if (DeleteAllItems)
                    Grid.CurrentPageIndex = 0;

                //If user has deleted the last record on the page, sets the currentpage back one index.
                if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0)
                    Grid.CurrentPageIndex = Grid.CurrentPageIndex - 1;
                
                Grid.Rebind();
                if (!DeleteAllItems)
                    return;
            }
        }

				private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
				{
					// PK starts with the cell values extracted from the row. OLD starts as a
					// shallow clone of them and is then corrected with the original key values.
					Hashtable PK = new Hashtable();
					Hashtable OLD = new Hashtable();

            editableItem.OwnerTableView.ExtractValuesFromItem(PK, editableItem);
						// If the update or delete is done by keys deifferent from the primary key, 
						// we need to add the old keys values to fix the primary key.
						OLD = PK.Clone() as Hashtable;
					
            // Adds the primary_key that can be different from keys
					foreach(string GridKey in Grid.MasterTableView.DataKeyNames)
					{
							// This finds the key of the provider item field whose Name equals the
							// grid key. Every DataKeyName must match such a field; otherwise
							// localKey is null, and the Hashtable calls below throw
							// ArgumentNullException.
							var result = from pair in GetGridProvider(Grid).DataProvider.Item.Fields
												where pair.Value.Name == GridKey
												select pair.Key;

							string localKey = 	result.FirstOrDefault();

							// A key already extracted as a cell value keeps the edited value in
							// PK. OLD always gets the original key value. For example, if FOR_ID
							// is edited from 5 to 7, PK["FOR_ID"] is 7 while OLD under the
							// matching field key is 5.
							if(!PK.ContainsKey(GridKey))
									PK.Add(GridKey, editableItem.GetDataKeyValue(GridKey));

							if(!OLD.ContainsKey(localKey))
							{
								OLD.Add(localKey, editableItem.GetDataKeyValue(GridKey));
							}
							else
							{
								OLD[localKey] = editableItem.GetDataKeyValue(GridKey);
							}
					}

					return new Tuple<Hashtable, Hashtable>(PK, OLD);
				}

        /// <summary>
        /// Only "Grid1" maps to a provider. Any other ID returns null, so callers that reach
        /// through to DataProvider need Grid1.
        /// </summary>
        public override zentatro.DataProviders.GeneralGridProvider GetGridProvider(RadGrid Grid) {

				switch(Grid.ID)
				{
					case "Grid1" : 
							return this.PageProvider.TB_FORNECEDOR_Grid_Grid1Provider;
				}
					return null;
		}

        /// <summary>
        /// These public members hold the current record's values as last loaded by InitializeAlias.
        /// The three long members become 0 and the strings become "" whenever a read fails.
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
	}
}
