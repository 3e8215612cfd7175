<%@ Page Language="C#" Inherits="zentatro.DataPages.Listagem_de_Fornecedores" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
	<meta charset="utf-8" />
	<title>Listagem de Fornecedores</title>
	<script type="text/javascript" src="Scripts/zentatro.js"></script>
</head>
<body>
	<form id="Form1" runat="server">
		<telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
			<h2><asp:Label ID="labModuleTitle" runat="server" Text="Listagem de Fornecedores" /></h2>
			<div id="Div1" runat="server">
				<telerik:RadLabel ID="Label1" runat="server" Text="Pesquisa:" />
				<span id="___DIVtxtPesquisa" runat="server"><telerik:RadTextBox ID="txtPesquisa" runat="server" /></span>
				<asp:Button ID="Button1" runat="server" Text="Pesquisar" UseSubmitBehavior="false" />
			</div>
			<asp:Repeater ID="Repeater1" runat="server">
				<HeaderTemplate><table border="1"><tr><th>Código</th><th>Razão social</th><th>Fantasia</th><th>CNPJ</th><th>Inscrição estadual</th><th>Inscrição municipal</th><th>Cidade</th><th>UF</th><th>Telefone</th><th></th></tr></HeaderTemplate>
				<ItemTemplate>
				<tr><td><telerik:RadLabel ID="Label3" runat="server" /></td><td><telerik:RadLabel ID="Label6" runat="server" /></td><td><telerik:RadLabel ID="Label9" runat="server" /></td><td><telerik:RadLabel ID="Label12" runat="server" /></td><td><telerik:RadLabel ID="Label15" runat="server" /></td><td><telerik:RadLabel ID="Label18" runat="server" /></td><td><telerik:RadLabel ID="Label21" runat="server" /></td><td><telerik:RadLabel ID="Label24" runat="server" /></td><td><telerik:RadLabel ID="Label27" runat="server" /></td><td><asp:Button ID="Button2" runat="server" Text="Abrir" UseSubmitBehavior="false" OnClick="___Button2_OnClick" /></td></tr>
				</ItemTemplate>
				<AlternatingItemTemplate>
				<tr><td><telerik:RadLabel ID="Label4" runat="server" /></td><td><telerik:RadLabel ID="Label7" runat="server" /></td><td><telerik:RadLabel ID="Label10" runat="server" /></td><td><telerik:RadLabel ID="Label13" runat="server" /></td><td><telerik:RadLabel ID="Label16" runat="server" /></td><td><telerik:RadLabel ID="Label19" runat="server" /></td><td><telerik:RadLabel ID="Label22" runat="server" /></td><td><telerik:RadLabel ID="Label25" runat="server" /></td><td><telerik:RadLabel ID="Label28" runat="server" /></td><td><asp:Button ID="Button3" runat="server" Text="Abrir" UseSubmitBehavior="false" OnClick="___Button3_OnClick" /></td></tr>
				</AlternatingItemTemplate>
				<FooterTemplate></table></FooterTemplate>
			</asp:Repeater>
			<asp:Panel ID="Pager1" runat="server">
				<asp:Button ID="__Pager1__Button1" runat="server" UseSubmitBehavior="false" OnClick="__Pager1__Click" />
				<asp:Button ID="__Pager1__Button2" runat="server" UseSubmitBehavior="false" OnClick="__Pager1__Click" />
				<asp:Button ID="__Pager1__Button3" runat="server" UseSubmitBehavior="false" OnClick="__Pager1__Click" />
				<asp:Button ID="__Pager1__Button4" runat="server" UseSubmitBehavior="false" OnClick="__Pager1__Click" />
				<asp:Button ID="__Pager1__Button5" runat="server" UseSubmitBehavior="false" OnClick="__Pager1__Click" />
				<asp:Button ID="__Pager1__Button6" runat="server" UseSubmitBehavior="false" OnClick="__Pager1__Click" />
				<asp:Button ID="__Pager1__Button7" runat="server" UseSubmitBehavior="false" OnClick="__Pager1__Click" />
				<asp:Button ID="__Pager1__Button8" runat="server" UseSubmitBehavior="false" OnClick="__Pager1__Click" />
				<asp:Button ID="__Pager1__Button9" runat="server" UseSubmitBehavior="false" OnClick="__Pager1__Click" />
			</asp:Panel>
			<asp:Label ID="labError" runat="server" ForeColor="Red" />
		</telerik:RadAjaxPanel>
		<telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
	</form>
</body>
</html>
