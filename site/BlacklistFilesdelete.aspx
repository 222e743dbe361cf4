<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="BlacklistFilesdelete" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = BlacklistFiles_delete; %>
<h2><%= p.Language.Phrase("Delete") %> <%= p.Language.TablePhrase("BlacklistFiles", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<p><a href="BlacklistFileslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
</asp:Content>
