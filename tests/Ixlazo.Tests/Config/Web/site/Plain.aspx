<%@ Page Language="C#" %>
<html><body><form id="f" runat="server"></form></body></html>
