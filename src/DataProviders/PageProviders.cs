using System;

namespace zentatro.DataProviders
{
	public class Listagem_de_FornecedoresPageProvider : GeneralPageProvider
	{
		public GeneralProvider Repeater1RepeaterProvider;

		public Listagem_de_FornecedoresPageProvider(IGeneralDataProvider Page) : base(Page, "tb_fornecedor", "FOR_ID")
		{
			Repeater1RepeaterProvider = new GeneralProvider(new GeneralDataProvider(Page.Dao, "tb_fornecedor", "FOR_ID"));
		}
	}

	public class Almoxarifado___ListagemPageProvider : GeneralPageProvider
	{
		public GeneralProvider Repeater1RepeaterProvider;

		public Almoxarifado___ListagemPageProvider(IGeneralDataProvider Page) : base(Page, "tb_almoxarifado", "ALM_ID")
		{
			Repeater1RepeaterProvider = new GeneralProvider(new GeneralDataProvider(Page.Dao, "tb_almoxarifado", "ALM_ID"));
		}
	}

	public class Controle_de_Estoque___ConsultaPageProvider : GeneralPageProvider
	{
		public GeneralProvider Repeater1RepeaterProvider;

		public Controle_de_Estoque___ConsultaPageProvider(IGeneralDataProvider Page) : base(Page, "tb_estoque", "ESTOQUE_ID")
		{
			Repeater1RepeaterProvider = new GeneralProvider(new GeneralDataProvider(Page.Dao, "tb_estoque", "ESTOQUE_ID"));
		}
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
			foreach (string Name in new string[] { "RAZAO_SOCIAL", "CNPJ", "INS_ESTADUAL", "INS_MUNICIPAL" })
				if (Item["FOR_" + Name].GetFormattedValue().Trim() == "")
					Item.Errors.Add("FOR_" + Name, Name + " não pode ser vazio!");
		}
	}
}
