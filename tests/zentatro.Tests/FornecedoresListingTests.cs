/*
 * Drives the supplier listing page through requests against the database. Seventeen suppliers fill
 * one page of fifteen and a second page of two. CNPJ and phone are shown masked and the city
 * upper-cased. A search narrows the list, and opening a row answers with a redirect carrying its
 * ID. A row whose ID is beyond Int32 shows the overflow message on the page.
 */
using Xunit;

namespace zentatro.Tests
{
	public class FornecedoresListingTests
	{
		[Fact]
		public void ListsPagesSearchesAndOpensASupplier()
		{
			WebHost.Dao.Execute("DELETE FROM tb_fornecedor");
			for (int i = 1; i <= 17; i++)
				WebHost.Dao.Execute("INSERT INTO tb_fornecedor (FOR_RAZAO_SOCIAL, FOR_CNPJ, FOR_CIDADE, FOR_UF, FOR_TELEFONE) VALUES ('Fornecedor " + i + "', '12345678000190', '" + (i == 16 ? "Campinas" : "Santos") + "', 'SP', 1133334444)");
			WebHost Web = new WebHost().Get("Listagem_de_Fornecedores.aspx");
			Assert.Equal(15, Web.Labels("Label6|Label7").Count);
			Assert.Equal("12.345.678/0001-90", Web.Labels("Label12")[0]);
			Assert.Equal("(11) 3333-4444", Web.Labels("Label27")[0]);
			Assert.Equal("SANTOS", Web.Labels("Label21")[0]);

			Web.PostBack("__Pager1__Button4");
			Assert.Equal(new[] { "Fornecedor 16", "Fornecedor 17" }, Web.Labels("Label6|Label7"));

			Web.PostBack("Button1", "txtPesquisa", "campinas");
			Assert.Equal(new[] { "Fornecedor 16" }, Web.Labels("Label6|Label7"));

			Web.PostBack("Repeater1$ctl01$Button2");
			long Id = (long)WebHost.Dao.Select("SELECT FOR_ID FROM tb_fornecedor WHERE FOR_CIDADE = 'Campinas'").Rows[0][0];
			Assert.Equal(302, Web.Status);
			Assert.EndsWith("Cadastro_de_Fornecedor.aspx?ParamFor=" + Id, Web.Location);

			// 3000000000 exceeds Int32.MaxValue (2147483647), so opening this row is expected to
			// show .NET's OverflowException message.
			WebHost.Dao.Execute("INSERT INTO tb_fornecedor (FOR_ID, FOR_RAZAO_SOCIAL, FOR_CIDADE) VALUES (3000000000, 'Fornecedor 18', 'Itu')");
			Web = new WebHost().Get("Listagem_de_Fornecedores.aspx").PostBack("Button1", "txtPesquisa", "itu").PostBack("Repeater1$ctl01$Button2");
			// The table is emptied before the assertion, so the oversized row is gone even when
			// the check fails.
			WebHost.Dao.Execute("TRUNCATE TABLE tb_fornecedor");
			Assert.Contains(">Value was either too large or too small for an Int32.<br/></span>", Web.Body);
		}
	}
}
