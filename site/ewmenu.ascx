<%@ Control Language="C#" Inherits="ewmenu" %>
<%= (RootMenu != null) ? RootMenu.Render() : "" %>
