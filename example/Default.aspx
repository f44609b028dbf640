<%@ Page Language="C#" %>
<%@ Register Assembly="MyWebPart" Namespace="MyWebPart" TagPrefix="my" %>
<%-- Plays SharePoint's page: the PlaceHolder stands for the web part zone and renders the part's
     child controls, since Mono's WebPart can't render its own frame. --%>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        Zone.SetRenderMethodDelegate((writer, container) =>
        {
            foreach (Control control in ((Control)FinancniProgramy).Controls)
            {
                control.RenderControl(writer);
            }
        });
    }
</script>
<!DOCTYPE html>
<html>
<head><title>Finanční programy</title></head>
<body>
    <form runat="server">
        <asp:PlaceHolder ID="Zone" runat="server">
            <my:WebPart1 ID="FinancniProgramy" runat="server" />
        </asp:PlaceHolder>
    </form>
</body>
</html>
