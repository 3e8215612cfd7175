<%@ Page Language="C#" Inherits="zentatro.DataPages.Listagem_Geral_de_Fornecedores" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
	<meta charset="utf-8" />
	<title>Listagem Geral de Fornecedores</title>
	<script type="text/javascript" src="Scripts/zentatro.js"></script>
</head>
<body>
	<form id="Form1" runat="server">
		<telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
			<h2><asp:Label ID="labModuleTitle" runat="server" Text="Listagem Geral de Fornecedores" /></h2>
			<div id="Div1" runat="server">
				<telerik:RadGrid ID="Grid1" runat="server" PageSize="10" OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource"
					OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound" OnItemCommand="Grid1_ItemCommand"
					OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
					<MasterTableView DataKeyNames="FOR_ID" CommandItemDisplay="Top">
						<Columns>
							<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
							<telerik:GridBoundColumn UniqueName="GridColumn1" DataField="FOR_ID" HeaderText="Código" />
							<telerik:GridBoundColumn UniqueName="GridColumn2" DataField="FOR_RAZAO_SOCIAL" HeaderText="Razão social" />
							<telerik:GridBoundColumn UniqueName="GridColumn3" DataField="FOR_FANTASIA" HeaderText="Fantasia" />
							<telerik:GridBoundColumn UniqueName="GridColumn4" DataField="FOR_CNPJ" HeaderText="CNPJ" />
							<telerik:GridBoundColumn UniqueName="GridColumn5" DataField="FOR_INS_ESTADUAL" HeaderText="Inscrição estadual" />
							<telerik:GridBoundColumn UniqueName="GridColumn6" DataField="FOR_INS_MUNICIPAL" HeaderText="Inscrição municipal" />
							<telerik:GridBoundColumn UniqueName="GridColumn7" DataField="FOR_TIPO_LOGRADOURO" HeaderText="Tipo logradouro" />
							<telerik:GridBoundColumn UniqueName="GridColumn8" DataField="FOR_ENDERECO" HeaderText="Endereço" />
							<telerik:GridBoundColumn UniqueName="GridColumn9" DataField="FOR_BAIRRO" HeaderText="Bairro" />
							<telerik:GridBoundColumn UniqueName="GridColumn10" DataField="FOR_CIDADE" HeaderText="Cidade" />
							<telerik:GridBoundColumn UniqueName="GridColumn11" DataField="FOR_UF" HeaderText="UF" />
							<telerik:GridBoundColumn UniqueName="GridColumn12" DataField="FOR_CEP" HeaderText="CEP" />
							<telerik:GridBoundColumn UniqueName="GridColumn13" DataField="FOR_TELEFONE" HeaderText="Telefone" />
							<telerik:GridBoundColumn UniqueName="GridColumn14" DataField="FOR_CONTATO" HeaderText="Contato" />
							<telerik:GridBoundColumn UniqueName="GridColumn15" DataField="FOR_EMAIL" HeaderText="E-mail" />
							<telerik:GridBoundColumn UniqueName="GridColumn16" DataField="FOR_SITE" HeaderText="Site" />
							<telerik:GridBoundColumn UniqueName="GridColumn17" DataField="FOR_OBSERVACAO" HeaderText="Observação" />
							<telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" />
						</Columns>
					</MasterTableView>
				</telerik:RadGrid>
			</div>
			<asp:Label ID="labError" runat="server" ForeColor="Red" />
		</telerik:RadAjaxPanel>
		<telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
	</form>
</body>
</html>
