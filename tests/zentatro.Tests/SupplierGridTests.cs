/*
 * Drives the general supplier grid page through posted requests and reads the results back from
 * the HTML. It covers paging, sorting and filtering, filters by function, editing, inserting and
 * deleting rows, and refusing an insert without a name. Control names follow the grid's item
 * order: command item i0, header i1, filter row i2, an open insert row i3, then the data rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace zentatro.Tests
{
	public class SupplierGridTests
	{
		private const string Page = "Listagem_Geral_de_Fornecedores.aspx";

		/// <summary>
		/// Names are zero-padded so that text order matches numeric order.
		/// </summary>
		private static WebHost Suppliers(int Count)
		{
			WebHost.Dao.Execute("DELETE FROM tb_fornecedor");
			for (int i = 1; i <= Count; i++)
				WebHost.Dao.Execute("INSERT INTO tb_fornecedor (FOR_RAZAO_SOCIAL, FOR_CNPJ, FOR_INS_ESTADUAL, FOR_INS_MUNICIPAL, FOR_TELEFONE) VALUES ('Fornecedor " + i.ToString("00") + "', '12345678000190', '111', 222, 1133334444)");
			return new WebHost().Get(Page);
		}

		/// <summary>
		/// The grid's data rows: the name prefix of the row's controls, then the texts of its cells.
		/// </summary>
		private static List<string[]> Rows(WebHost Web)
		{
			// Only rows whose first cell is an Editar link match, so header, filter, pager and
			// edit or insert rows are skipped. Cells holding links give no text.
			return Regex.Matches(Web.Body, "<tr id=\"Grid1_(i\\d+)\">\\s*<td><a id=\"[^\"]+\" href=\"[^\"]+\">Editar</a></td>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
				.Select(m => new[] { "Grid1$" + m.Groups[1].Value + "$" }.Concat(Regex.Matches(m.Groups[2].Value, "<td>([^<]*)</td>").Cast<Match>().Select(c => HttpUtility.HtmlDecode(c.Groups[1].Value))).ToArray()).ToList();
		}

		private static string[] Names(WebHost Web)
		{
			return Rows(Web).Select(r => r[2]).ToArray();
		}

		private static string Pager(WebHost Web, string Button)
		{
			// Pager item IDs move with the number of rows above them, so the button's full name is
			// read from the page.
			return Regex.Match(Web.Body, "Grid1\\$i\\d+\\$" + Button).Value;
		}

		[Fact]
		public void ListsPagesSortsAndFilters()
		{
			WebHost Web = Suppliers(12);
			Assert.Equal(10, Rows(Web).Count);
			Assert.Contains("Página 1 de 2", Web.Body);
			Assert.DoesNotContain("PageSizeComboBox", Web.Body);

			// 12 rows at 10 a page make 2 pages, and Next shows the last two.
			Web.PostBack(Pager(Web, "Next"));
			Assert.Equal(new[] { "Fornecedor 11", "Fornecedor 12" }, Names(Web));

			// The first click on the name header sorts ascending and keeps page 2. The second
			// sorts descending, so page 2 then holds 02 and 01.
			Web.PostBack("Grid1$i1$s2");
			Assert.Equal(new[] { "Fornecedor 11", "Fornecedor 12" }, Names(Web));
			Web.PostBack("Grid1$i1$s2");
			Assert.Equal(new[] { "Fornecedor 02", "Fornecedor 01" }, Names(Web));

			// Contains "1" keeps 01, 10, 11 and 12, still descending, and filtering returns to
			// page 1.
			Web.PostBack("Grid1$i2$f2", "Grid1$i2$v2", "1", "Grid1$i2$f2", "Contains");
			Assert.Equal(new[] { "Fornecedor 12", "Fornecedor 11", "Fornecedor 10", "Fornecedor 01" }, Names(Web));
			Assert.Contains("Página 1 de 1", Web.Body);
		}

		/// <summary>
		/// IsNull finds Alfa's NULL site. NotEqualTo SP is expected to leave out Gama's NULL UF as
		/// well as Alfa.
		/// </summary>
		[Theory]
		[InlineData("Contains", 2, "et", "Beta")]
		[InlineData("EqualTo", 6, "20", "Beta")]
		[InlineData("NotEqualTo", 11, "SP", "Beta")]
		[InlineData("IsNull", 16, "", "Alfa")]
		public void FiltersAColumnByItsFunction(string Function, int Column, string Value, string Expected)
		{
			WebHost.Dao.Execute("DELETE FROM tb_fornecedor");
			WebHost.Dao.Execute("INSERT INTO tb_fornecedor (FOR_RAZAO_SOCIAL, FOR_INS_MUNICIPAL, FOR_UF, FOR_SITE) VALUES ('Alfa', 10, 'SP', NULL), ('Beta', 20, 'RJ', 'b.com'), ('Gama', 30, NULL, 'g.com')");
			WebHost Web = new WebHost().Get(Page);
			Web.PostBack("Grid1$i2$f" + Column, "Grid1$i2$v" + Column, Value, "Grid1$i2$f" + Column, Function);
			Assert.Equal(new[] { Expected }, Names(Web));
		}

		[Fact]
		public void EditsInsertsAndDeletesRows()
		{
			WebHost Web = Suppliers(11);
			string Row = Rows(Web)[0][0];
			// c0 is the edit-command column's button: Edit on a shown row, and Update once the row
			// is in edit mode.
			Web.PostBack(Row + "c0");
			Assert.Contains("value=\"(11) 3333-4444\"", Web.Body);
			Web.PostBack(Row + "c0", Row + "GridColumn2", "Alterado", Row + "GridColumn13", "(11) 3333-5555");
			Assert.Equal("Alterado", Names(Web)[0]);
			// The phone is typed masked and is expected to be stored as the bare number.
			Assert.Equal(1133335555L, WebHost.Dao.Select("SELECT FOR_TELEFONE FROM tb_fornecedor WHERE FOR_RAZAO_SOCIAL = 'Alterado'").Rows[0][0]);

			Web.PostBack("Grid1$i0$c");
			// InitInsert opens the insert row as i3, whose c0 is the Inserir button.
			Web.PostBack("Grid1$i3$c0", "Grid1$i3$GridColumn2", "Novo", "Grid1$i3$GridColumn4", "11.222.333/0001-44", "Grid1$i3$GridColumn5", "55", "Grid1$i3$GridColumn6", "66");
			Assert.Equal(1, WebHost.Dao.Select("SELECT * FROM tb_fornecedor WHERE FOR_RAZAO_SOCIAL = 'Novo' AND FOR_INS_MUNICIPAL = 66").Rows.Count);

			Web.PostBack(Pager(Web, "Last"));
			Assert.Equal(new[] { "Fornecedor 11", "Novo" }, Names(Web));
			Web.PostBack("Grid1$i0$c");
			// c18 is the delete button's ID in that column; each deletion rebinds the grid, so
			// rows are read again from the page.
			Web.PostBack(Rows(Web)[1][0] + "c18");
			Assert.Equal(new[] { "Fornecedor 11" }, Names(Web));
			Web.PostBack(Rows(Web)[0][0] + "c18");
			Assert.Contains("Página 1 de 1", Web.Body);
			Assert.Equal(10, Rows(Web).Count);
			Assert.Equal(10L, WebHost.Dao.Select("SELECT COUNT(*) FROM tb_fornecedor").Rows[0][0]);
		}

		[Fact]
		public void RefusesAnInsertWithAnEmptyRequiredField()
		{
			WebHost Web = Suppliers(1);
			Web.PostBack("Grid1$i0$c");
			// The name field GridColumn2 is left out, so the insert is refused, the typed values
			// stay in the form and the table keeps its one row.
			Web.PostBack("Grid1$i3$c0", "Grid1$i3$GridColumn3", "Sem razão", "Grid1$i3$GridColumn4", "1", "Grid1$i3$GridColumn5", "2", "Grid1$i3$GridColumn6", "3");
			Assert.Contains("RAZAO_SOCIAL não pode ser vazio!", HttpUtility.HtmlDecode(Web.Body));
			Assert.Contains("value=\"Sem razão\"", HttpUtility.HtmlDecode(Web.Body));
			Assert.Equal(1L, WebHost.Dao.Select("SELECT COUNT(*) FROM tb_fornecedor").Rows[0][0]);
		}
	}
}
