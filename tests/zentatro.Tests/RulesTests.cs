/*
 * Checks Mask.ApplyMask on fixed cases, and RepeaterPagerControler.ControlPagesButtons against a
 * 47-row stock table.
 */
using System.Linq;
using System.Web.UI.WebControls;
using Xunit;
using zentatro.DataProviders;

namespace zentatro.Tests
{
	public class RulesTests
	{
		/// <summary>
		/// In the short phone case, the mask loses its lead until eight 9s remain: "(99) 9999-9999"
		/// becomes "9999-9999", giving "3333-4444". "-5" keeps its text because '-' is not in the
		/// mask, and eleven digits exceed the ten 9s.
		/// </summary>
		[Theory]
		[InlineData("1133334444", "(99) 9999-9999", "NUMBER", "(11) 3333-4444")]
		[InlineData("33334444", "(99) 9999-9999", "NUMBER", "3333-4444")]
		[InlineData("12345678000190", "99.999.999/9999-99", "TEXT", "12.345.678/0001-90")]
		[InlineData("12.345.678/0001-90", "99.999.999/9999-99", "TEXT", "12.345.678/0001-90")]
		[InlineData("12345", "99.999.999/9999-99", "TEXT", "12.345")]
		[InlineData("são paulo", "@!", "TEXT", "SÃO PAULO")]
		[InlineData("-5", "9999999999", "NUMBER", "-5")]
		[InlineData("12345678901", "9999999999", "NUMBER", "12345678901")]
		[InlineData("", "9999999999", "NUMBER", "")]
		public void ApplyMaskFormatsWhatFitsTheMask(string Text, string Mask, string Type, string Expected)
		{
			Assert.Equal(Expected, zentatro.Mask.ApplyMask(Text, Mask, Type));
		}

		[Fact]
		public void PagerGoesToTheLastPageShowsItsButtonsAndHidesOnOnePage()
		{
			WebHost.Dao.Execute("DELETE FROM tb_estoque");
			for (int i = 0; i < 47; i++)
				WebHost.Dao.Execute("INSERT INTO tb_estoque (ESTOQUE_DESCRICAO) VALUES ('item " + i + "')");
			GeneralDataProvider Provider = new GeneralDataProvider(WebHost.Dao, "tb_estoque", "ESTOQUE_ID");
			Panel Pager = new Panel();
			// Nine buttons: first, previous, five page numbers, next and last.
			for (int i = 0; i < 9; i++)
				Pager.Controls.Add(new Button());
			Button[] Buttons = Pager.Controls.OfType<Button>().ToArray();

			int Page = -1;
			// 47 rows at 15 a page make (47 + 14) / 15 = 4 pages, so page -1 becomes 3, which
			// holds 2 rows. The window starts at max(0, min(1, -1)) = 0. Button "5" is hidden
			// because page index 4 does not exist, and both page 3 and next are disabled.
			Assert.Equal(2, RepeaterPagerControler.ControlPagesButtons(Pager, 5, 15, ref Page, true, true, Provider).Rows.Count);
			Assert.Equal(3, Page);
			Assert.True(Pager.Visible);
			Assert.Equal(new[] { "F", "P", "0", "1", "2", "3", "4", "N", "L" }, Buttons.Select(b => b.CommandArgument));
			Assert.Equal(new[] { "<<", "<", "1", "2", "3", "4", "5", ">", ">>" }, Buttons.Select(b => b.Text));
			Assert.Equal(new[] { true, true, true, true, true, true, false, true, true }, Buttons.Select(b => b.Visible));
			Assert.Equal(new[] { true, true, true, true, true, false, true, false, true }, Buttons.Select(b => b.Enabled));

			Page = 9;
			// At 2 a page there are 24 pages, so page 9 gives a window starting at max(0, min(9 -
			// 2, 24 - 5)) = 7. FirstLast false hides the outer buttons.
			RepeaterPagerControler.ControlPagesButtons(Pager, 5, 2, ref Page, false, true, Provider);
			Assert.Equal(new[] { "7", "8", "9", "10", "11" }, Buttons.Skip(2).Take(5).Select(b => b.CommandArgument));
			Assert.False(Buttons[0].Visible || Buttons[8].Visible);

			// With FiltroAtual set so that one row matches, there is a single page and the pager
			// hides.
			Provider.FiltroAtual = "ESTOQUE_DESCRICAO = 'item 3'";
			Page = 0;
			Assert.Single(RepeaterPagerControler.ControlPagesButtons(Pager, 5, 15, ref Page, true, true, Provider).Rows);
			Assert.False(Pager.Visible);
		}
	}
}
