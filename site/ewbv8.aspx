<%@ Page Language="C#" Inherits="ewbv8" %>
