<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="ExcelFilesdelete" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = ExcelFiles_delete; %>
<h2><%= p.Language.Phrase("Delete") %> <%= p.Language.TablePhrase("ExcelFiles", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<p><a href="ExcelFileslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
</asp:Content>
