/*
 * Drives the warehouse list page and the stock query page through WebHost against the database.
 * Each test first seeds its table directly with Dao. It then loads the page and chains postbacks
 * for paging, searching and opening a row. Results are checked through the repeater's span texts
 * from Labels, and the opening step through either a script in the body or a redirect.
 */
using Xunit;

namespace zentatro.Tests
{
	public class WarehouseAndStockTests
	{
		[Fact]
		public void WarehouseListsPagesSearchesAndNavigatesToTheItem()
		{
			// Of the 31 rows, the first 30 fill page one, leaving only row 31 for the second page;
			// row 31 alone has reference MRT-9, which the search for "mrt" finds.
			WebHost.Dao.Execute("DELETE FROM tb_almoxarifado");
			for (int i = 1; i <= 31; i++)
				WebHost.Dao.Execute("INSERT INTO tb_almoxarifado (ALM_DESCRICAO, ALM_TIPO, ALM_REFERENCIA, ALM_QTDE) VALUES ('parafuso " + i + "', 'ferragem', '" + (i == 31 ? "MRT-9" : "PRF") + "', " + i + ")");
			WebHost Web = new WebHost().Get("Almoxarifado___Listagem.aspx");
			Assert.Equal(30, Web.Labels("Label6|Label7").Count);
			Assert.Equal("PARAFUSO 1", Web.Labels("Label6")[0]);
			// The page shows the stored lowercase description and type in capitals.
			Assert.Equal("FERRAGEM", Web.Labels("Label18")[0]);

			Web.PostBack("__Pager1__Button4");
			Assert.Equal(new[] { "PARAFUSO 31" }, Web.Labels("Label6|Label7"));

			Web.PostBack("Button1", "txtPesquisa", "mrt");
			Assert.Equal(new[] { "PARAFUSO 31" }, Web.Labels("Label6|Label7"));

			Web.PostBack("Repeater1$ctl01$Button2");
			// ALM_ID is assigned by the database, so the expected link is built from the stored
			// value.
			long Id = (long)WebHost.Dao.Select("SELECT ALM_ID FROM tb_almoxarifado WHERE ALM_REFERENCIA = 'MRT-9'").Rows[0][0];
			Assert.Contains("<script type=\"text/javascript\">NavigateTargetByReference('Cadastro_de_Almoxarifado.aspx?Param_ALM_ID=" + Id + "','WindowHome'", Web.Body);

			// 3000000000 exceeds Int32.MaxValue (2147483647), so opening this row makes the page
			// show the Int32 overflow message. The table is truncated before the assertion, so a
			// failing assertion leaves no rows behind.
			WebHost.Dao.Execute("INSERT INTO tb_almoxarifado (ALM_ID, ALM_DESCRICAO) VALUES (3000000000, 'martelo')");
			Web.PostBack("Button1", "txtPesquisa", "martelo").PostBack("Repeater1$ctl01$Button2");
			WebHost.Dao.Execute("TRUNCATE TABLE tb_almoxarifado");
			Assert.Contains(">Value was either too large or too small for an Int32.<br/></span>", Web.Body);
		}

		[Fact]
		public void StockListsSearchesAndOpensTheItem()
		{
			WebHost.Dao.Execute("DELETE FROM tb_estoque");
			for (int i = 1; i <= 16; i++)
				WebHost.Dao.Execute("INSERT INTO tb_estoque (ESTOQUE_DESCRICAO, ESTOQUE_REFERENCIA, ESTOQUE_QTDE, ESTOQUE_N_CONTROLE) VALUES ('" + (i % 2 == 0 ? "papel " : "caneta ") + i + "', 'REF" + i + "', " + i + ", " + (100 + i) + ")");
			WebHost Web = new WebHost().Get("Controle_de_Estoque___Consulta.aspx");
			Assert.Equal(15, Web.Labels("Label15|Label16").Count);
			Assert.Equal("101", Web.Labels("Label6")[0]);

			Web.PostBack("Button1", "txtPesquisa", "papel");
			Assert.Equal(8, Web.Labels("Label15|Label16").Count);
			Assert.Equal("papel 4", Web.Labels("Label16")[0]);

			Web.PostBack("Repeater1$ctl02$Button5");
			long Id = (long)WebHost.Dao.Select("SELECT ESTOQUE_ID FROM tb_estoque WHERE ESTOQUE_DESCRICAO = 'papel 4'").Rows[0][0];
			// Unlike the warehouse page, opening an item here answers with a 302 redirect.
			Assert.Equal(302, Web.Status);
			Assert.EndsWith("Cadastro_de_Estoque.aspx?Param_ID_ESTOQUE=" + Id, Web.Location);

			WebHost.Dao.Execute("INSERT INTO tb_estoque (ESTOQUE_ID, ESTOQUE_DESCRICAO) VALUES (3000000000, 'lapis')");
			// The last response was the redirect, so the page is loaded again before searching for
			// the oversized id.
			Web = new WebHost().Get("Controle_de_Estoque___Consulta.aspx").PostBack("Button1", "txtPesquisa", "lapis").PostBack("Repeater1$ctl01$Button4");
			WebHost.Dao.Execute("TRUNCATE TABLE tb_estoque");
			Assert.Contains(">Value was either too large or too small for an Int32.<br/></span>", Web.Body);
		}
	}
}
