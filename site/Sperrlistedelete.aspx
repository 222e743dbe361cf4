<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Sperrlistedelete" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Sperrliste_delete; %>
<h2><%= p.Language.Phrase("Delete") %> <%= p.Language.TablePhrase("Sperrliste", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<p><a href="Sperrlistelist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
</asp:Content>
