using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;
using zentatro.DataPages;
using zentatro.DataProviders;

namespace zentatro
{
	public static class Utility
	{
		public static bool CheckAllowView(GeneralDataPage Page)
		{
			return Page.CanView;
		}

		/// <summary>
		/// Makes Enter in the control move the focus to the next field instead of posting the form.
		/// </summary>
		public static void SetControlTabOnEnter(WebControl Control)
		{
			Control.Attributes["onkeydown"] = "if (event.keyCode == 13) { var f = this.form.elements, i = Array.prototype.indexOf.call(f, this) + 1; " +
				"while (f[i] && f[i].type == 'hidden') i++; if (f[i]) f[i].focus(); return false; }";
		}
	}

	public static class Mask
	{
		/// <summary>
		/// Formats Text by Mask: "9" takes a digit, "@!" upper-cases, other characters are literal.
		/// A NUMBER fills the mask from the right, a TEXT from the left; text that does not fit is left as it is.
		/// </summary>
		public static string ApplyMask(string Text, string Mask, string Type)
		{
			if (Mask.StartsWith("@!"))
				return Text.ToUpper();
			string Digits = "";
			foreach (char Character in Text)
			{
				if (char.IsDigit(Character))
					Digits += Character;
				else if (Mask.IndexOf(Character) < 0)
					return Text;
			}
			if (Digits.Length == 0 || Digits.Length > Mask.Count(c => c == '9'))
				return Text;
			if (Type == "NUMBER" && Digits.Length < Mask.Count(c => c == '9'))
			{
				while (Mask.Count(c => c == '9') > Digits.Length)
					Mask = Mask.Substring(Mask.IndexOf('9') + 1);
				Mask = Mask.Substring(Mask.IndexOf('9'));
			}
			StringBuilder Result = new StringBuilder();
			int Next = 0;
			foreach (char Character in Mask)
			{
				if (Next == Digits.Length)
					break;
				Result.Append(Character == '9' ? Digits[Next++] : Character);
			}
			return Result.ToString();
		}

		/// <summary>
		/// Puts Mask on the text box for editing; the client's OnMaskBlur applies it.
		/// </summary>
		public static void SetMask(TextBox TextBox, string Mask, int MaxLength, bool Numeric)
		{
			TextBox.MaxLength = MaxLength;
			TextBox.Attributes["data-mask"] = Mask;
			if (Numeric)
				TextBox.Attributes["data-numeric"] = "true";
		}
	}

	public static class RepeaterPagerControler
	{
		/// <summary>
		/// Selects the rows of page PageNumber (-1 or past the end: the last page) and sets the pager's
		/// buttons: first, previous, PageButtons page numbers, next, last; the pager hides when there is one page.
		/// </summary>
		public static DataTable ControlPagesButtons(Panel Pager, int PageButtons, int PageSize, ref int PageNumber, bool FirstLast, bool PreviousNext, GeneralDataProvider Provider)
		{
			int Count;
			DataTable Rows = Provider.SelectItems(Math.Max(PageNumber, 0), PageSize, out Count);
			int Pages = Math.Max(1, (Count + PageSize - 1) / PageSize);
			if (PageNumber < 0 || PageNumber >= Pages)
			{
				PageNumber = Pages - 1;
				Rows = Provider.SelectItems(PageNumber, PageSize, out Count);
			}
			List<Button> Buttons = Pager.Controls.OfType<Button>().ToList();
			SetButton(Buttons[0], "<<", "F", FirstLast, true);
			SetButton(Buttons[1], "<", "P", PreviousNext, PageNumber > 0);
			int First = Math.Max(0, Math.Min(PageNumber - PageButtons / 2, Pages - PageButtons));
			for (int i = 0; i < PageButtons; i++)
				SetButton(Buttons[2 + i], (First + i + 1).ToString(), (First + i).ToString(), First + i < Pages, First + i != PageNumber);
			SetButton(Buttons[2 + PageButtons], ">", "N", PreviousNext, PageNumber < Pages - 1);
			SetButton(Buttons[3 + PageButtons], ">>", "L", FirstLast, true);
			Pager.Visible = Pages > 1;
			return Rows;
		}

		private static void SetButton(Button Button, string Text, string CommandArgument, bool Visible, bool Enabled)
		{
			Button.Text = Text;
			Button.CommandArgument = CommandArgument;
			Button.Visible = Visible;
			Button.Enabled = Enabled;
		}
	}
}
