<%@ Page Language="C#" %>
<script runat="server">
    // 入口の画面(トークンチェックなし)。リダイレクト先の Form.aspx にはトークンが付きます。
    void Start_Click(object sender, EventArgs e) {
        Response.Redirect("Form.aspx");
    }
</script>
<html>
<body>
  <form id="f" runat="server">
    <h1>Ixlazo web example</h1>
    <asp:Button ID="Start" runat="server" Text="Start" OnClick="Start_Click" />
  </form>
</body>
</html>
