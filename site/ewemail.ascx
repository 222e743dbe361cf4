<%@ Control Language="C#" Inherits="_ewemail" %>
<form method="post">
<table class="ewTable">
<tr><td><%= ParentPage.Language.Phrase("EmailFormSender") %></td><td><input type="text" name="sender" size="30" /></td></tr>
<tr><td><%= ParentPage.Language.Phrase("EmailFormRecipient") %></td><td><input type="text" name="recipient" size="30" /></td></tr>
<tr><td><%= ParentPage.Language.Phrase("EmailFormSubject") %></td><td><input type="text" name="subject" size="30" /></td></tr>
<tr><td><%= ParentPage.Language.Phrase("EmailFormMessage") %></td><td><textarea name="message" cols="40" rows="5"></textarea></td></tr>
</table>
<input type="submit" value="<%= ParentPage.Language.Phrase("SendEmailBtn") %>" />
</form>
