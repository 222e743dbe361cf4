<%@ Page Language="C#" Inherits="_forbidden" %>
