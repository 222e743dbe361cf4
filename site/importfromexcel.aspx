<%@ Page Language="C#" Inherits="_importfromexcel" %>
