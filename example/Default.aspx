<%@ Page Language="C#" %>
<%@ Register Assembly="myControl" Namespace="myControl" TagPrefix="my" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        string page = Request.QueryString["page"];
        Pager.CurrentPage = page == null ? 1 : int.Parse(page);
    }
</script>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>PagionControl</title>
</head>
<body>
    <my:PagionControl ID="Pager" runat="server" CountPage="195" PageShowRow="10" PageName="Default.aspx" PageUrl="page=" />
</body>
</html>
