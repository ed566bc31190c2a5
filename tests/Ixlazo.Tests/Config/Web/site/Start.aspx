<%@ Page Language="C#" %>
<script runat="server">
    void Go_Click(object sender, EventArgs e) { Response.Redirect("Form.aspx"); }
</script>
<html><body><form id="f" runat="server"><asp:Button ID="Go" runat="server" Text="Go" OnClick="Go_Click" /></form></body></html>
