<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="_default" %>
<asp:Content ContentPlaceHolderID="Content" runat="server"></asp:Content>
