/*
 * Base ASP.NET page for data forms: it connects to the database named by DatabaseName, builds its
 * provider in OnInit and runs the display cycle. On the first request it can enter edit mode and
 * then calls PageShow; on a postback it reloads the item from the controls instead. PageState and
 * PageNumber live in ViewState, so they survive postbacks. Errors collected in PageErrors are
 * written, HTML-encoded, to ErrorLabel during PreRender.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using zentatro.DataProviders;

namespace zentatro.DataPages
{
	/// <summary>
	/// Browsing and its aliases are zero, which is also the state PageState returns when ViewState
	/// holds nothing.
	/// </summary>
	public enum FormStateEnum { Browsing, SELECT = Browsing, NORMAL = Browsing, DESIGN = Browsing, UPDATE, Insert, INSERT = Insert }

	public class PageOperations
	{
		public bool AllowInsert;
		public bool AllowUpdate;
		public bool AllowDelete;
	}

	/// <summary>
	/// Base of the data pages: provider, state, errors and the life cycle that shows the page.
	/// </summary>
	public abstract class GeneralDataPage : Page, IGeneralDataProvider
	{
		private COMPONENTS.Dao _Dao;

		public RadAjaxPanel AjaxPanel;
		public Label ErrorLabel;
		/// <summary>
		/// ShowErrors prints one line per key, and several messages under one key come out joined
		/// with commas.
		/// </summary>
		public NameValueCollection PageErrors = new NameValueCollection();

		public abstract string FormID { get; }
		public abstract string TableName { get; }
		public abstract string DatabaseName { get; }
		public abstract string PageName { get; }
		public abstract string ProjectID { get; }
		public abstract string TableParameters { get; }
		public abstract bool PageInsert { get; }
		public abstract bool CanEdit { get; }
		public abstract bool CanInsert { get; }
		public abstract bool CanDelete { get; }
		public abstract bool CanView { get; }
		public abstract bool OpenInEditMode { get; }

		public GeneralDataProvider DataProvider { get; set; }

		public COMPONENTS.Dao Dao
		{
			// Created on first use and reused for the rest of the request; DatabaseName must name
			// an entry under connectionStrings.
			get { return _Dao ?? (_Dao = new COMPONENTS.Dao(ConfigurationManager.ConnectionStrings[DatabaseName].ConnectionString)); }
		}

		public FormStateEnum PageState
		{
			// Defaults to Browsing until a value is stored.
			get { return ViewState["PageState"] == null ? FormStateEnum.Browsing : (FormStateEnum)ViewState["PageState"]; }
			set { ViewState["PageState"] = value; }
		}

		public int PageNumber
		{
			get { return ViewState["PageNumber"] == null ? 0 : (int)ViewState["PageNumber"]; }
			set { ViewState["PageNumber"] = value; }
		}

		public PageOperations PageOperations
		{
			// Built fresh from the abstract permissions on each read, so changes to the returned
			// object are lost.
			get { return new PageOperations { AllowInsert = CanInsert, AllowUpdate = CanEdit, AllowDelete = CanDelete }; }
		}

		public abstract void CreateProvider();
		public abstract void UpdateItemFromControl(GeneralDataProviderItem Item);
		public abstract GeneralDataProviderItem LoadItemFromControl(bool EnableValidation);
		public abstract void DefineMask();
		public abstract void DefineStartScripts();
		public abstract void DisableEnableContros(bool Action);
		public abstract void ClearFields(bool ShouldClearFields);
		public abstract void ShowInitialValues();
		public abstract void ShowFormulas();
		public abstract void InitializeAlias(GeneralDataProviderItem Item);
		public abstract void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters);

		public virtual void ResetRepeaterList() { }
		public virtual void GridRebind() { }
		public virtual void setGridPerm() { }
		public virtual void RefreshOnNavigation() { }
		public virtual void DeleteChildItens() { }
		public virtual void FillAuxiliarTables() { }
		public virtual void ExecuteLocalCommandRequest(string CommandName, string TargetName, string[] Parameters) { }
		public virtual GeneralGridProvider GetGridProvider(RadGrid Grid) { return null; }
		public virtual GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId) { return null; }

		public virtual void PageEdit()
		{
			PageState = FormStateEnum.UPDATE;
		}

		public virtual void DefinePageContent(GeneralDataProviderItem Item)
		{
			if (PageState == FormStateEnum.Insert)
				ShowInitialValues();
		}

		public virtual Hashtable DefineGridInsertValues(string GridId, Hashtable Values)
		{
			return Values;
		}

		public bool UpdateValidation() { return true; }

		public bool InsertValidation() { return true; }

		public bool DeleteValidation() { return true; }

		protected override void OnInit(EventArgs e)
		{
			// CreateProvider runs before base.OnInit, so the provider exists before the page's
			// Init handlers run.
			CreateProvider();
			base.OnInit(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// On the first request, OpenInEditMode sets UPDATE before PageShow so
			// DefinePageContent sees it; a postback only refreshes the item from the controls.
			if (!IsPostBack)
			{
				if (OpenInEditMode)
					PageEdit();
				PageShow(FormPositioningEnum.None);
			}
			else
				UpdateItemFromControl(LoadItemFromControl(false));
			// Runs on every request, after the item has been shown or refreshed.
			setGridPerm();
		}

		protected override void OnPreRender(EventArgs e)
		{
			// Runs in PreRender so that errors added by postback event handlers, which run after
			// Load, are also shown.
			ShowErrors();
			base.OnPreRender(e);
		}

		/// <summary>
		/// Shows the current record: refreshes the alias values from the controls and defines the page content.
		/// </summary>
		public void PageShow(FormPositioningEnum Positioning, bool ShouldClearFields = false)
		{
			// Order matters: ClearFields runs before the controls are read, so a cleared form
			// loads an empty item, and DefinePageContent runs after UpdateItemFromControl.
			RefreshOnNavigation();
			ClearFields(ShouldClearFields);
			GeneralDataProviderItem Item = LoadItemFromControl(false);
			UpdateItemFromControl(Item);
			DefinePageContent(Item);
			ShowFormulas();
			DefineStartScripts();
			DefineMask();
		}

		public void ShowErrors()
		{
			// Without ErrorLabel the errors stay unshown; the text is rebuilt from empty on each
			// call.
			if (ErrorLabel == null)
				return;
			ErrorLabel.Text = "";
			foreach (string Key in PageErrors)
				ErrorLabel.Text += HttpUtility.HtmlEncode(PageErrors[Key]) + "<br/>";
		}

		public void PageNavigate(string Url)
		{
			// Passing false keeps the response from ending, so the rest of the page cycle still
			// runs.
			Response.Redirect(Url, false);
		}

		public void PageNavigate(string[] Parameters)
		{
			// Only the first parameter is used as the URL.
			PageNavigate(Parameters[0]);
		}

		/// <summary>
		/// Shows the text of a text box through the mask that Mask.SetMask put on it.
		/// </summary>
		public void ApplyMasks(Control Control)
		{
			TextBox Box = Control as TextBox;
			// Only text boxes marked by Mask.SetMask are formatted; data-numeric selects NUMBER,
			// which fills from the right, and otherwise TEXT is used.
			if (Box != null && Box.Attributes["data-mask"] != null)
				Box.Text = Mask.ApplyMask(Box.Text, Box.Attributes["data-mask"], Box.Attributes["data-numeric"] == null ? "TEXT" : "NUMBER");
		}

		public void GridItemCreatedFinished(object sender, GridItemEventArgs e)
		{
			// Every text box in the created grid item moves the focus to the next field on Enter.
			foreach (TableCell Cell in e.Item.Cells)
				foreach (Control Editor in Cell.Controls)
					if (Editor is TextBox)
						Utility.SetControlTabOnEnter((TextBox)Editor);
		}
	}
}
