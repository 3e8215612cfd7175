/*
 * Ties each page to its table and key column through the provider constructors. The repeater pages
 * get a second data provider over the same table, and the supplier grid page gets a grid provider
 * whose validation requires four supplier fields.
 */
namespace zentatro.DataProviders
{
	/// <summary>
	/// The provider of a listing page: its main provider and the one of its repeater, over one table.
	/// </summary>
	public class RepeaterPageProvider : GeneralPageProvider
	{
		/// <summary>
		/// This is a separate instance from MainProvider's, so its filters, order and Item do not
		/// affect the main provider.
		/// </summary>
		public GeneralProvider Repeater1RepeaterProvider;

		public RepeaterPageProvider(IGeneralDataProvider Page, string TableName, string KeyName) : base(Page, TableName, KeyName)
		{
			Repeater1RepeaterProvider = new GeneralProvider(new GeneralDataProvider(Page.Dao, TableName, KeyName));
		}
	}

	public class Listagem_de_FornecedoresPageProvider : RepeaterPageProvider
	{
		public Listagem_de_FornecedoresPageProvider(IGeneralDataProvider Page) : base(Page, "tb_fornecedor", "FOR_ID") { }
	}

	public class Almoxarifado___ListagemPageProvider : RepeaterPageProvider
	{
		public Almoxarifado___ListagemPageProvider(IGeneralDataProvider Page) : base(Page, "tb_almoxarifado", "ALM_ID") { }
	}

	public class Controle_de_Estoque___ConsultaPageProvider : RepeaterPageProvider
	{
		public Controle_de_Estoque___ConsultaPageProvider(IGeneralDataProvider Page) : base(Page, "tb_estoque", "ESTOQUE_ID") { }
	}

	public class Listagem_Geral_de_FornecedoresPageProvider : GeneralPageProvider
	{
		public GeneralGridProvider TB_FORNECEDOR_Grid_Grid1Provider;

		public Listagem_Geral_de_FornecedoresPageProvider(IGeneralDataProvider Page) : base(Page, "tb_fornecedor", "FOR_ID")
		{
			TB_FORNECEDOR_Grid_Grid1Provider = new TB_FORNECEDORGridProvider(new GeneralDataProvider(Page.Dao, "tb_fornecedor", "FOR_ID"));
		}
	}

	/// <summary>
	/// Grid1's provider: the fields that a supplier can't have empty.
	/// </summary>
	public class TB_FORNECEDORGridProvider : GeneralGridProvider
	{
		public TB_FORNECEDORGridProvider(GeneralDataProvider DataProvider) : base(DataProvider) { }

		public override void Validate(GeneralDataProviderItem Item)
		{
			// Each short name is checked as "FOR_" plus the name, and a null value counts as
			// empty. The error is keyed by the full field name while the message uses the short
			// name. A missing column throws from the indexer.
			foreach (string Name in new string[] { "RAZAO_SOCIAL", "CNPJ", "INS_ESTADUAL", "INS_MUNICIPAL" })
				if (Item["FOR_" + Name].GetFormattedValue().Trim() == "")
					Item.Errors.Add("FOR_" + Name, Name + " não pode ser vazio!");
		}
	}
}
