<%@ Page Language="C#" %>
<%@ Import Namespace="IXLAZO.Fw.Web.Configuration.Sql" %>
<script runat="server">
    // トークンチェックありの画面(App_Data/Page.config)。同じトークンでの再送信は不正な画面遷移になります。
    void Save_Click(object sender, EventArgs e) {
        Result.Text = "SAVED: " + Server.HtmlEncode(Text.Text)
            + " (" + Server.HtmlEncode(SqlConfiguration.GetSql("InsertMessage")) + ")";
    }
</script>
<html>
<body>
  <form id="f" runat="server">
    <asp:TextBox ID="Text" runat="server" />
    <asp:Button ID="Save" runat="server" Text="Save" OnClick="Save_Click" />
    <asp:Label ID="Result" runat="server" />
  </form>
</body>
</html>
