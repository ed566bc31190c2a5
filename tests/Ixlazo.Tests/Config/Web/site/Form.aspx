<%@ Page Language="C#" %>
<script runat="server">
    void Save_Click(object sender, EventArgs e) { Result.Text = "SAVED"; }
</script>
<html><body><form id="f" runat="server"><asp:Button ID="Save" runat="server" Text="Save" OnClick="Save_Click" /><asp:Label ID="Result" runat="server" /></form></body></html>
